/*
 * Pins down the exact text PrintUtils writes, captured from the console through ToConsole, from a
 * StreamWriter through ToStream, or from a StringWriter directly, and compares it with lines built
 * by Lines. The builders Events, Item, Menu and PizzaGroup make small memento trees that several
 * facts share, and Menu always uses the same name and temperatures. The facts cover hex dumps,
 * recipe events, display-name splitting, the nested and the older flat menu layouts, the revision
 * header, and how errors end a printout.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ChefCommPlus.BusinessObjects;
using ChefCommPlus.Memento;
using Xunit;

namespace ChefCommPlus.Utilities.Tests
{
    public class PrintUtilsTests
    {
        /// <summary>
        /// The runtime's default NullReferenceException text. The printers append the caught
        /// exception's message after "Error printing MenuMemento: ", so expected error lines are
        /// built from it.
        /// </summary>
        static readonly String NullMessage = new NullReferenceException().Message;

        /// <summary>
        /// Adds a trailing newline so the expected text matches output written with WriteLine. An
        /// empty element stands for a blank line.
        /// </summary>
        static String Lines(params String[] lines)
        {
            return String.Join(Environment.NewLine, lines) + Environment.NewLine;
        }

        /// <summary>
        /// Console.Out is process-wide. The finally block puts the original writer back even if
        /// print throws, so later output does not land in this StringWriter.
        /// </summary>
        static String ToConsole(Action print)
        {
            TextWriter original = Console.Out;
            StringWriter sw = new StringWriter();
            Console.SetOut(sw);
            try
            {
                print();
            }
            finally
            {
                Console.SetOut(original);
            }
            return sw.ToString();
        }

        /// <summary>
        /// Disposing the StreamWriter flushes its buffer into the MemoryStream before ToArray reads
        /// it, and ToArray still works on the closed stream. The writer's default UTF-8 encoding
        /// writes no byte-order mark, so the decoded text starts with the output itself.
        /// </summary>
        static String ToStream(Action<StreamWriter> print)
        {
            MemoryStream ms = new MemoryStream();
            using (StreamWriter sw = new StreamWriter(ms))
            {
                print(sw);
            }
            return System.Text.Encoding.UTF8.GetString(ms.ToArray());
        }

        /// <summary>
        /// Two events, the first with two modes and the second with one. Several facts rely on this
        /// exact content.
        /// </summary>
        static EventMemento[] Events()
        {
            return new[]
            {
                new EventMemento
                {
                    PercentTime = 40,
                    CookModesArray = new[] { new CookModeMemento { Type = "Fan", PercentPower = 80 }, new CookModeMemento { Type = "IR", PercentPower = 50 } }
                },
                new EventMemento { PercentTime = 60, CookModesArray = new[] { new CookModeMemento { Type = "MW", PercentPower = 100 } } }
            };
        }

        /// <summary>
        /// DisplayNames come from BuildDisplayNameList, so "Large Pizza" becomes "Large" and
        /// "Pizza". Without child items, ItemArray is an empty array, not null.
        /// </summary>
        static ItemMemento Item(String name, RecipeMemento recipe, params ItemMemento[] items)
        {
            return new ItemMemento { Name = name, DisplayNames = PrintUtils.BuildDisplayNameList(name), Recipe = recipe, ItemArray = items };
        }

        static MenuMemento Menu(params ItemMemento[] groups)
        {
            return new MenuMemento
            {
                Name = "Lunch",
                CookTemp = new TemperatureEntry { TableIndex = 1, Fahrenheit = 450, Celsius = 232 },
                IRIdleTemp = new TemperatureEntry { TableIndex = 2, Fahrenheit = 300, Celsius = 149 },
                Items = new List<ItemMemento>(groups)
            };
        }

        /// <summary>
        /// A group with no recipe holding one item with a recipe. Its CookTime of 125 seconds
        /// prints as "2:5", and OscRackOn prints "OSC Rack: ON".
        /// </summary>
        static ItemMemento PizzaGroup()
        {
            RecipeMemento recipe = new RecipeMemento
            {
                IRCookTemperatureEntry = new TemperatureEntry { TableIndex = 3, Fahrenheit = 500, Celsius = 260 },
                OscRackOn = true,
                CookTime = 125,
                EventArray = Events()
            };
            return Item("Pizzas", null, Item("Large Pizza", recipe));
        }

        [Fact]
        public void HexDumpToConsole()
        {
            Byte[] bytes = new Byte[17];
            // Fills the array with 1 to 17, one byte more than two full blocks of eight rows at
            // two bytes per row.
            for (int i = 0; i < bytes.Length; i++) bytes[i] = (Byte)(i + 1);

            // Hex is upper case and unpadded, and the default row width fits all three bytes on
            // one line.
            Assert.Equal(Lines("5 A FF "), ToConsole(() => PrintUtils.printArrayContents(new Byte[] { 5, 10, 255 })));
            // At two bytes per row, a blank line follows every eighth row, so 0x11 starts a new
            // block after sixteen bytes.
            Assert.Equal(Lines("1 2 ", "3 4 ", "5 6 ", "7 8 ", "9 A ", "B C ", "D E ", "F 10 ", "", "11 "),
                ToConsole(() => PrintUtils.printArrayContents(bytes, 2)));
        }

        [Fact]
        public void HexDumpToStream()
        {
            // At one byte per row the stream version also breaks after eight rows, and unlike the
            // console version it ends with an extra blank line after the last row.
            Assert.Equal(Lines("1 ", "A ", "1F ", "20 ", "0 ", "FF ", "7 ", "8 ", "", "10 ", ""),
                ToStream(sw => PrintUtils.printEventArrayContents(new Byte[] { 1, 10, 31, 32, 0, 255, 7, 8, 16 }, 1, sw)));
        }

        [Fact]
        public void RecipeEvents()
        {
            // With a totals array everything goes on one line, and only its first two elements are
            // printed; the third, 9, never appears.
            Assert.Equal(Lines("    Event[1]: %Time=40 %Fan=80 %IR=50     Event[2]: %Time=60 %MW=100     TotalTimeHigh=1, TotalTimeLow=44"),
                ToStream(sw => PrintUtils.printRecipeEvents(Events(), new[] { 1, 44, 9 }, sw)));
            // Without totals, each event gets its own line, ending in a space.
            Assert.Equal(Lines("    Event[1]: %Time=40 %Fan=80 %IR=50 ", "    Event[2]: %Time=60 %MW=100 "),
                ToStream(sw => PrintUtils.printRecipeEvents(Events(), sw)));
            // A totals array with fewer than two elements throws IndexOutOfRangeException, and the
            // exception is not caught.
            Assert.Throws<IndexOutOfRangeException>(() => ToStream(sw => PrintUtils.printRecipeEvents(Events(), new[] { 1 }, sw)));
        }

        [Fact]
        public void DisplayNames()
        {
            Assert.Equal("Large Pepperoni Pizza", PrintUtils.BuildDisplayNameString(new List<String> { "Large", "Pepperoni", "Pizza" }));
            Assert.Equal("", PrintUtils.BuildDisplayNameString(new List<String>()));
            // Splits only at the first space, so "Pepperoni Pizza" stays one entry. A leading
            // space yields an empty first entry.
            Assert.Equal(new List<String> { "Large", "Pepperoni Pizza" }, PrintUtils.BuildDisplayNameList("Large Pepperoni Pizza"));
            Assert.Equal(new List<String> { "Calzone" }, PrintUtils.BuildDisplayNameList("Calzone"));
            Assert.Equal(new List<String> { "", "Calzone" }, PrintUtils.BuildDisplayNameList(" Calzone"));
        }

        [Fact]
        public void NestedMenu()
        {
            RecipeMemento wings = new RecipeMemento { CookTime = 90, EventArray = new EventMemento[0] };
            // Nests three levels under Sides. Only the innermost item, Six, has a recipe, and its
            // CookTime of 90 seconds prints as "1:30".
            MenuMemento menu = Menu(PizzaGroup(), Item("Sides", null, Item("Chicken Wings", null, Item("Six", wings))));
            StringWriter sw = new StringWriter();
            PrintUtils.PrintMenuMemento(menu, sw);
            // Header lines are not indented and each level adds three spaces. Levels are labelled
            // Group, Recipe and Quantity, each preceded by a blank line. Six has no IR
            // temperature, no rack flag and no events, so only its CookTime line is printed.
            Assert.Equal(Lines(
                "Name: |Lunch|",
                "CookTempIndex: |i=1|450F|232C ",
                "IdleIRTemp: |i=2|300F|149C ",
                "",
                "   Group[1]: name=|Pizzas|  displayNames=|Pizzas| ",
                "",
                "      Recipe[1]: name=|Large Pizza|  displayNames=|Large| |Pizza| ",
                "      IRCookTemp: |i=3|500F|260C ",
                "      CookTime: |2:5|",
                "      OSC Rack: ON",
                "         Event: |1| %Time: |40| %Fan: |80| %IR: |50|",
                "         Event: |2| %Time: |60| %MW: |100|",
                "",
                "   Group[2]: name=|Sides|  displayNames=|Sides| ",
                "",
                "      Recipe[1]: name=|Chicken Wings|  displayNames=|Chicken| |Wings| ",
                "",
                "         Quantity[1]: name=|Six|  displayNames=|Six| ",
                "         CookTime: |1:30|"), sw.ToString());
        }

        [Fact]
        public void MenuWithRevisionHeader()
        {
            OvenRevision revision = new OvenRevision { RevisionID = "R7", OvenModel = new OvenModel { OvenModelID = "M2" } };
            // Menu() with no groups prints only the header lines, after the revision line.
            String text = ToStream(sw => PrintUtils.PrintMenuMemento(Menu(), revision, sw));
            Assert.Equal(Lines("   OvenRevision: |R7|  OvenModel: |M2|", "Name: |Lunch|", "CookTempIndex: |i=1|450F|232C ", "IdleIRTemp: |i=2|300F|149C "), text);
        }

        [Fact]
        public void OldFlatMenu()
        {
            StringWriter sw = new StringWriter();
            // The flat layout indents the header, prints no blank lines, prints OSC Rack before
            // CookTime, and indents events by eleven spaces instead of nine.
            PrintUtils.PrintMenuMementoOld(Menu(PizzaGroup()), sw);
            Assert.Equal(Lines(
                "   Name: |Lunch|",
                "   CookTempIndex: |i=1|450F|232C ",
                "   IdleIRTemp: |i=2|300F|149C ",
                "   Group[1]: name=|Pizzas|  displayNames=|Pizzas| ",
                "      Recipe[1]: name=|Large Pizza|  displayNames=|Large| |Pizza| ",
                "         IRCookTemp: |i=3|500F|260C ",
                "         OSC Rack: ON",
                "         CookTime: |2:5|",
                "           Event: |1| %Time: |40| %Fan: |80| %IR: |50|",
                "           Event: |2| %Time: |60| %MW: |100|"), sw.ToString());
        }

        [Fact]
        public void MenuErrorsEndThePrintout()
        {
            // A null CookTemp throws after the Name line. The exception is caught and turned into
            // an error line, and nothing after it is printed.
            MenuMemento noCookTemp = Menu();
            noCookTemp.CookTemp = null;
            StringWriter nested = new StringWriter();
            PrintUtils.PrintMenuMemento(noCookTemp, nested);
            Assert.Equal(Lines("Name: |Lunch|", "Error printing MenuMemento: " + NullMessage), nested.ToString());

            // A null IRIdleTemp only drops its line. An item at the recipe level with no recipe
            // makes the flat printer fail right after that item's header, unlike the nested
            // printer, where Chicken Wings had none.
            MenuMemento noRecipe = Menu(Item("Pizzas", null, Item("Large Pizza", null)));
            noRecipe.IRIdleTemp = null;
            StringWriter old = new StringWriter();
            PrintUtils.PrintMenuMementoOld(noRecipe, old);
            Assert.Equal(Lines(
                "   Name: |Lunch|",
                "   CookTempIndex: |i=1|450F|232C ",
                "   Group[1]: name=|Pizzas|  displayNames=|Pizzas| ",
                "      Recipe[1]: name=|Large Pizza|  displayNames=|Large| |Pizza| ",
                "Error printing MenuMemento: " + NullMessage), old.ToString());

            MemoryStream ms = new MemoryStream();
            StreamWriter header = new StreamWriter(ms);
            // With OvenModel null, the revision overload lets the NullReferenceException escape
            // instead of writing an error line.
            Assert.Throws<NullReferenceException>(() => PrintUtils.PrintMenuMemento(Menu(), new OvenRevision { RevisionID = "R7" }, header));
            // Flushing first makes the zero-length check meaningful: it shows no header text was
            // written before the exception, not just that it sat in the writer's buffer.
            header.Flush();
            Assert.Equal(0, ms.Length);
        }

        [Fact]
        public void ItemBelowQuantityIsLabelledUnknown()
        {
            RecipeMemento recipe = new RecipeMemento { CookTime = 5, EventArray = new EventMemento[0] };
            // D sits one level below Quantity and is labelled "??", indented twelve spaces. A
            // CookTime of 5 prints as "0:5". EndsWith checks only the tail of the output.
            MenuMemento menu = Menu(Item("A", null, Item("B", null, Item("C", null, Item("D", recipe)))));
            menu.IRIdleTemp = null;
            StringWriter sw = new StringWriter();
            PrintUtils.PrintMenuMemento(menu, sw);
            Assert.EndsWith(Lines("", "            ??[1]: name=|D|  displayNames=|D| ", "            CookTime: |0:5|"), sw.ToString());
        }
    }
}
