using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ChefCommPlus.Memento;
using System.IO;
using ChefCommPlus.BusinessObjects;
using System.IO.Ports;

namespace ChefCommPlus.Utilities
{
    /// <summary>
    /// Static helpers that write byte arrays, cooking events and menu trees as text to the console
    /// or to a caller-supplied writer; none of them flush or close the writer they are given.
    /// </summary>
    public class PrintUtils
    {
        #region Printing Arrays

        /// <summary>
        /// Each byte is written in uppercase hex without zero padding, so 0x0A prints as "A" and
        /// 0xFF as "FF", each followed by a space, all on one line.
        /// </summary>
        public static void printArrayContents(Byte[] byteArray)
        {
            foreach (Byte b in byteArray)
            {
                Console.Write("{0} ", b.ToString("X"));
            }
            Console.WriteLine();
        }

        /// <summary>
        /// Wraps after every bytesPerLine bytes; if bytesPerLine is zero or negative the counter
        /// never matches after its increment, so everything stays on one line.
        /// </summary>
        public static void printArrayContents(Byte[] byteArray, int bytesPerLine)
        {
            int numBytes = 0;
            int numLines = 0;
            foreach (Byte b in byteArray)
            {
                Console.Write("{0} ", b.ToString("X"));
                numBytes++;
                if (numBytes == bytesPerLine)
                {
                    numLines++;
                    numBytes = 0;
                    Console.WriteLine();
                    // Adds a blank line after every eighth full line, so with 16 bytes per line
                    // the dump falls into blocks of 128 bytes.
                    if (numLines % 8 == 0) Console.WriteLine();
                }
            }
            // This newline is always written, so when the length is an exact multiple of
            // bytesPerLine an empty line follows the last full line; for 20 bytes at 16 per line
            // you get one line of 16, then a line of 4.
            Console.WriteLine();
        }

        /// <summary>
        /// Same layout as the console overload above, but written to the given StreamWriter.
        /// </summary>
        public static void printEventArrayContents(Byte[] byteArray, int bytesPerLine, StreamWriter sw)
        {
            int numBytes = 0;
            int numLines = 0;
            foreach (Byte b in byteArray)
            {
                sw.Write("{0} ", b.ToString("X"));
                numBytes++;
                if (numBytes == bytesPerLine)
                {
                    numLines++;
                    numBytes = 0;
                    sw.WriteLine();
                    if (numLines % 8 == 0) sw.WriteLine();
                }
            }
            sw.WriteLine();
        }

        /// <summary>
        /// Events are numbered from 1 and written back to back with no line break between them, so
        /// the totals text lands on the same line as the last event; eventTimes must hold at least
        /// two values, read as high and low.
        /// </summary>
        public static void printRecipeEvents(EventMemento[] eventArray, int[] eventTimes, StreamWriter sw)
        {
            int i = 1;
            foreach (EventMemento ev in eventArray)
            {
                sw.Write("    Event[{0}]: ", i++);
                sw.Write("%Time={0} ", ev.PercentTime);
                foreach (CookModeMemento mode in ev.CookModesArray)
                {
                    sw.Write("%{0}={1} ", mode.Type, mode.PercentPower);
                }
            }
            sw.WriteLine("    TotalTimeHigh={0}, TotalTimeLow={1}", eventTimes[0], eventTimes[1]);
        }
        /// <summary>
        /// Same event format as the overload above, but each event ends its own line and no totals
        /// are written.
        /// </summary>
        public static void printRecipeEvents(EventMemento[] eventArray,StreamWriter sw)
        {
            int i = 1;
            foreach (EventMemento ev in eventArray)
            {
                sw.Write("    Event[{0}]: ", i++);
                sw.Write("%Time={0} ", ev.PercentTime);
                foreach (CookModeMemento mode in ev.CookModesArray)
                {
                    sw.Write("%{0}={1} ", mode.Type, mode.PercentPower);
                }
                sw.WriteLine();
            }
        }
        #endregion
        #region Build and print display names
        /// <summary>
        /// Joins the names with single spaces and no trailing space; an empty list gives an empty
        /// string.
        /// </summary>
        public static string BuildDisplayNameString(List<String> itemNames)
        {
            StringBuilder sb = new StringBuilder();
            int i = 0;
            foreach (String s in itemNames)
            {
                sb.Append(s);
                i++;
                // Comparing the running count with Count skips the separator after the last name.
                if (i < itemNames.Count) sb.Append(" ");
            }
            return sb.ToString();
        }

        /// <summary>
        /// Split with a count of 2 breaks only at the first space, so "Chicken Wings Large" gives
        /// "Chicken" and "Wings Large"; a leading space yields an empty first entry.
        /// </summary>
        public static List<String> BuildDisplayNameList(String itemName)
        {
            char[] delims = { ' ' };  // whitespace char
            // A null itemName throws here, since nothing checks it.
            String[] names = itemName.Split(delims, 2);

            List<String> displayNames = new List<String>();
            foreach (String s in names) displayNames.Add(s);
            return displayNames;
        }

        /// <summary>
        /// The revision line is written outside any try block, so a null revision or model throws
        /// to the caller; the menu itself goes through the TextWriter overload below.
        /// </summary>
        public static void PrintMenuMemento(MenuMemento myMenu, OvenRevision revision, StreamWriter sw)
        {
            sw.WriteLine("   OvenRevision: |{0}|  OvenModel: |{1}|", revision.RevisionID, revision.OvenModel.OvenModelID);
            PrintMenuMemento(myMenu, sw);
        }


        // Print MenuMemento directly to stream.
        public static void PrintMenuMementoOld(MenuMemento myMenu, TextWriter sw)
        {
            // Any exception ends the dump partway; lines already written stay, and one error line
            // is appended.
            try
            {
                sw.WriteLine("   Name: |{0}|", myMenu.Name);
                sw.WriteLine("   CookTempIndex: |i={0}|{1}F|{2}C ", myMenu.CookTemp.TableIndex,
                        myMenu.CookTemp.Fahrenheit, myMenu.CookTemp.Celsius);

                if (myMenu.IRIdleTemp != null)
                {
                    sw.WriteLine("   IdleIRTemp: |i={0}|{1}F|{2}C ", myMenu.IRIdleTemp.TableIndex,
                                myMenu.IRIdleTemp.Fahrenheit, myMenu.IRIdleTemp.Celsius);
                }

                int idx = 1;
                // This version assumes exactly two levels, groups holding recipes, and reads
                // Recipe on every second-level item without a null check.
                foreach (ItemMemento im in myMenu.Items)
                {
                    sw.Write("   Group[{0}]: name=|{1}|  displayNames=", idx++, im.Name);
                    foreach (String item in im.DisplayNames)
                    {
                        sw.Write("|{0}| ", item);
                    }
                    sw.WriteLine("");

                    int idx2 = 1;
                    foreach (ItemMemento im2 in im.ItemArray)
                    {
                        sw.Write("      Recipe[{0}]: name=|{1}|  displayNames=", idx2++, im2.Name);
                        foreach (String item in im2.DisplayNames)
                        {
                            sw.Write("|{0}| ", item);
                        }
                        sw.WriteLine("");

                        // Print recipe specific data
                        if (im2.Recipe.IRCookTemperatureEntry != null)
                            sw.WriteLine("         IRCookTemp: |i={0}|{1}F|{2}C ", im2.Recipe.IRCookTemperatureEntry.TableIndex,
                                        im2.Recipe.IRCookTemperatureEntry.Fahrenheit, im2.Recipe.IRCookTemperatureEntry.Celsius);
                        if (im2.Recipe.OscRackOn) sw.WriteLine("         OSC Rack: ON");

                        // CookTime is treated as seconds; 125 prints as "2:5" because seconds are
                        // not zero-padded.
                        int minutes = im2.Recipe.CookTime / 60;
                        int seconds = im2.Recipe.CookTime % 60;
                        sw.WriteLine("         CookTime: |{0}:{1}|", minutes, seconds);

                        int i = 1;
                        foreach (EventMemento ev in im2.Recipe.EventArray)
                        {
                            sw.Write("           Event: |{0}|", i++);
                            sw.Write(" %Time: |{0}|", ev.PercentTime);
                            foreach (CookModeMemento mode in ev.CookModesArray) sw.Write(" %{0}: |{1}|", mode.Type, mode.PercentPower);
                            sw.WriteLine();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                sw.WriteLine("Error printing MenuMemento: " + e.Message);
            }
        }

        // Print MenuMemento directly to stream.
        public static void PrintMenuMemento(MenuMemento myMenu, TextWriter sw)
        {
            // Unlike the two-level version, this one walks any depth through PrintItemMemento,
            // whose exceptions also land in this catch.
            try
            {
                sw.WriteLine("Name: |{0}|", myMenu.Name);
                sw.WriteLine("CookTempIndex: |i={0}|{1}F|{2}C ", myMenu.CookTemp.TableIndex,
                        myMenu.CookTemp.Fahrenheit, myMenu.CookTemp.Celsius);

                if (myMenu.IRIdleTemp != null)
                {
                    sw.WriteLine("IdleIRTemp: |i={0}|{1}F|{2}C ", myMenu.IRIdleTemp.TableIndex,
                                myMenu.IRIdleTemp.Fahrenheit, myMenu.IRIdleTemp.Celsius);
                }

                int idx = 1;
                foreach (ItemMemento im in myMenu.Items)
                {
                    // Top-level items start at level 1 (labelled Group) and are numbered from 1.
                    PrintItemMemento(im, 1, idx++, sw);

                }
            }
            catch (Exception e)
            {
                sw.WriteLine("Error printing MenuMemento: " + e.Message);
            }
        }

        /// <summary>
        /// Recursive: each item's header is indented by its level, and numbering restarts at 1
        /// under every parent; levels beyond 3 are labelled "??".
        /// </summary>
        static void PrintItemMemento(ItemMemento item, int level, int idx, TextWriter sw)
        {
            // Three spaces per level, so a level-2 Recipe is indented by six spaces.
            String pad = "".PadRight(3*level, ' ');
            String objName = "??";
            if (level == 1) objName = "Group";
            else if (level == 2) objName = "Recipe";
            else if (level == 3) objName = "Quantity";

            sw.WriteLine("");
            sw.Write("{0}{1}[{2}]: name=|{3}|  displayNames=", pad, objName, idx, item.Name);
            foreach (String n in item.DisplayNames)
            {
                sw.Write("|{0}| ", n);
            }
            sw.WriteLine();

            // An item with a Recipe is printed as a leaf; the return means its ItemArray is never
            // visited.
            if (item.Recipe != null)
            {
                PrintRecipeMemento(item.Recipe, level, sw);
                return;
            }

            int j = 1;
            // Children are printed one level deeper, so a Group's items become Recipes and theirs
            // become Quantities.
            foreach (ItemMemento im in item.ItemArray)
            {
                PrintItemMemento(im, level + 1, j++, sw);
            }
        }

        /// <summary>
        /// Recipe lines share the owning item's indent, while events are pushed three spaces
        /// further in.
        /// </summary>
        static void PrintRecipeMemento(RecipeMemento recipe, int level, TextWriter sw)
        {
            // Print recipe specific data
            String pad = "".PadRight(3*level, ' ');
            if (recipe.IRCookTemperatureEntry != null)
                sw.WriteLine("{0}IRCookTemp: |i={1}|{2}F|{3}C ", pad, recipe.IRCookTemperatureEntry.TableIndex,
                                recipe.IRCookTemperatureEntry.Fahrenheit, recipe.IRCookTemperatureEntry.Celsius);

            // For CookTime 90 this gives 1 and 30, printed as "1:30".
            int minutes = recipe.CookTime / 60;
            int seconds = recipe.CookTime % 60;
            sw.WriteLine("{0}CookTime: |{1}:{2}|", pad, minutes, seconds);

            // OSC Rack is written after CookTime here, the reverse of the order in
            // PrintMenuMementoOld.
            if (recipe.OscRackOn) sw.WriteLine("{0}OSC Rack: ON", pad);

            int i = 1;
            // Events are numbered from 1, and each event's cook modes are written on that event's
            // line.
            foreach (EventMemento ev in recipe.EventArray)
            {
                sw.Write("{0}   Event: |{1}|", pad, i++);
                sw.Write(" %Time: |{0}|", ev.PercentTime);
                foreach (CookModeMemento mode in ev.CookModesArray) sw.Write(" %{0}: |{1}|", mode.Type, mode.PercentPower);
                sw.WriteLine();
            }
        }
    #endregion
    }
}
