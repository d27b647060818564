/*
 * One recipe event: a time percentage and its cook modes.
 */
namespace ChefCommPlus.Memento
{
    public class EventMemento
    {
        public int PercentTime { get; set; }
        public CookModeMemento[] CookModesArray { get; set; }
    }
}
