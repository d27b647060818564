/*
 * One temperature in both scales, with its table index.
 */
namespace ChefCommPlus.BusinessObjects
{
    public class TemperatureEntry
    {
        public int TableIndex { get; set; }
        public int Fahrenheit { get; set; }
        public int Celsius { get; set; }
    }
}
