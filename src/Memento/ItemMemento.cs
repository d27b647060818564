/*
 * A menu node with display names, child items and an optional recipe; the nesting can go to any
 * depth.
 */
using System;
using System.Collections.Generic;

namespace ChefCommPlus.Memento
{
    public class ItemMemento
    {
        public String Name { get; set; }
        public List<String> DisplayNames { get; set; }
        public ItemMemento[] ItemArray { get; set; }
        public RecipeMemento Recipe { get; set; }
    }
}
