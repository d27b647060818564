/*
 * Cooking settings for one item: IR temperature, rack flag, cook time in seconds and timed events.
 */
using ChefCommPlus.BusinessObjects;

namespace ChefCommPlus.Memento
{
    public class RecipeMemento
    {
        public TemperatureEntry IRCookTemperatureEntry { get; set; }
        public bool OscRackOn { get; set; }
        public int CookTime { get; set; }
        public EventMemento[] EventArray { get; set; }
    }
}
