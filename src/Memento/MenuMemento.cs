/*
 * Root of a menu tree: a name, two temperature entries and top-level items, which the printers
 * label as groups.
 */
using System;
using System.Collections.Generic;
using ChefCommPlus.BusinessObjects;

namespace ChefCommPlus.Memento
{
    public class MenuMemento
    {
        public String Name { get; set; }
        public TemperatureEntry CookTemp { get; set; }
        public TemperatureEntry IRIdleTemp { get; set; }
        public IList<ItemMemento> Items { get; set; }
    }
}
