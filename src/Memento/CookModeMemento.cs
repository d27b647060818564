/*
 * Names one cook mode and its power as a percentage.
 */
using System;

namespace ChefCommPlus.Memento
{
    public class CookModeMemento
    {
        public String Type { get; set; }
        public int PercentPower { get; set; }
    }
}
