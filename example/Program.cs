/*
 * Builds a small lunch menu by hand and prints it to the console through PrintUtils, then prints a
 * hex dump of six bytes. The menu has one group, which holds a pizza with two timed cook events
 * and a garlic bread with none. The Mode helper keeps the cook-mode entries inside each event
 * short.
 */
using System;
using System.Collections.Generic;
using ChefCommPlus.BusinessObjects;
using ChefCommPlus.Memento;
using ChefCommPlus.Utilities;

namespace Example
{
    public class Program
    {
        static CookModeMemento Mode(String type, int percentPower)
        {
            return new CookModeMemento { Type = type, PercentPower = percentPower };
        }

        public static void Main()
        {
            // CookTime is in seconds. The tests' printouts show it as minutes, a colon, then
            // seconds without zero padding, so 150 prints as "2:30".
            ItemMemento pizza = new ItemMemento
            {
                Name = "Large Pizza",
                DisplayNames = PrintUtils.BuildDisplayNameList("Large Pizza"),
                Recipe = new RecipeMemento
                {
                    IRCookTemperatureEntry = new TemperatureEntry { TableIndex = 3, Fahrenheit = 500, Celsius = 260 },
                    CookTime = 150,
                    EventArray = new EventMemento[]
                    {
                        new EventMemento { PercentTime = 40, CookModesArray = new[] { Mode("Fan", 80), Mode("IR", 50) } },
                        new EventMemento { PercentTime = 60, CookModesArray = new[] { Mode("Fan", 100), Mode("IR", 70) } }
                    }
                }
            };
            ItemMemento bread = new ItemMemento
            {
                Name = "Garlic Bread",
                DisplayNames = PrintUtils.BuildDisplayNameList("Garlic Bread"),
                Recipe = new RecipeMemento { CookTime = 65, EventArray = new EventMemento[0] }
            };
            // IRIdleTemp is left null. The tests show that the printer skips that line and goes
            // on, while a null CookTemp would end the printout with an error line.
            MenuMemento menu = new MenuMemento
            {
                Name = "Lunch",
                CookTemp = new TemperatureEntry { TableIndex = 1, Fahrenheit = 450, Celsius = 232 },
                Items = new List<ItemMemento>
                {
                    new ItemMemento
                    {
                        Name = "Mains",
                        DisplayNames = new List<String> { "Mains" },
                        ItemArray = new[] { pizza, bread }
                    }
                }
            };

            PrintUtils.PrintMenuMemento(menu, Console.Out);
            Console.WriteLine();
            // With four bytes per row, the six bytes fill a row of four and then a row of two.
            PrintUtils.printArrayContents(new Byte[] { 0x01, 0x0A, 0x7F, 0xFF, 0x10, 0x20 }, 4);
        }
    }
}
