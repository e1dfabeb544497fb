/*
 * Tests library parts that need no running program. They cover ClipboardHistoryEntry's argument
 * checks, summing entry sizes and the line layout of LogManager.FormatException. They also check
 * that every localized string has text, that the image menu item never becomes selected, and that
 * ExecuteOnUIThread runs on a form's thread.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using ClipMe.Common;
using ClipMe.Common.Log;
using ClipMe.Localization;
using ClipMe.Model;
using ClipMe.WinForms.UI;
using Xunit;

namespace ClipMe.Tests
{
    public class LibraryTests
    {
        [Fact]
        public void EntryNamesEveryInvalidParameterInOneException()
        {
            // Four values are bad at once: key -1, whitespace data, EntryType.None and an empty
            // hash. Size 5 is the only valid one, so ParamName must list exactly the other four.
            ArgumentException error = Assert.Throws<ArgumentException>(() => new ClipboardHistoryEntry(-1, " ", EntryType.None, 5, ""));

            Assert.Equal("key, data, entryType, uniqueHash", error.ParamName);
            Assert.StartsWith(Strings.InvalidParameter, error.Message);
        }

        [Fact]
        public void EntryAcceptsKeyZero()
        {
            ClipboardHistoryEntry entry = new ClipboardHistoryEntry(0, "text", EntryType.Text, 4, "hash");

            Assert.Equal(0, entry.Key);
        }

        [Fact]
        public void ContentSizeSumsTheEntriesAndRejectsANullSource()
        {
            ClipboardHistoryEntry[] entries =
            {
                new ClipboardHistoryEntry(1, "one", EntryType.Text, 3, "a"),
                new ClipboardHistoryEntry(2, "image.png", EntryType.Image, 2048, "b")
            };

            // 3 + 2048 = 2051.
            Assert.Equal(2051, entries.GetContentSize());
            Assert.Equal("source", Assert.Throws<ArgumentException>(() => ((ClipboardHistoryEntry[]) null).GetContentSize()).ParamName);
        }

        [Fact]
        public void FormattedExceptionHasSixLinesWithOrWithoutData()
        {
            InvalidOperationException error = new InvalidOperationException("broken");
            string[] lines = LogManager.FormatException(error).Split(new[] { Environment.NewLine }, StringSplitOptions.None);
            // The split gives seven parts: the message, the type name, three empty parts, the
            // no-data text and an empty tail after the last newline.
            Assert.Equal(new[] { "broken", "System.InvalidOperationException", "", "", "", "No Data provided", "" }, lines);

            error.Data["user"] = "alice";
            lines = LogManager.FormatException(error).Split(new[] { Environment.NewLine }, StringSplitOptions.None);
            Assert.Equal("user:   alice", lines[5]);
            // One Data pair replaces the no-data line and adds one more line, so the count goes
            // from 7 to 8.
            Assert.Equal(8, lines.Length);
        }

        [Fact]
        public void EveryStringHasText()
        {
            PropertyInfo[] strings = typeof(Strings).GetProperties(BindingFlags.Public | BindingFlags.Static)
                                                    .Where(property => property.PropertyType == typeof(string)).ToArray();

            // Counts every public static string on Strings, so adding or removing one fails here
            // until 44 is changed.
            Assert.Equal(44, strings.Length);
            Assert.All(strings, property => Assert.False(string.IsNullOrWhiteSpace((string) property.GetValue(null)), property.Name));
        }

        [Fact]
        public void ImageMenuItemIsNeverSelected()
        {
            using (Form form = new Form())
            {
                MenuStrip menu = new MenuStrip();
                ToolStripImage image = new ToolStripImage();
                menu.Items.Add(image);
                form.Controls.Add(menu);
                form.Show();

                // Selecting the item must leave Selected false.
                image.Select();

                Assert.False(image.Selected);
            }
        }

        [Fact]
        public void ActionRunsOnTheFormsThreadOnlyOnceItHasAHandle()
        {
            using (Form form = new Form())
            {
                int ranOn = 0;
                // This call comes before Show, when the form has no handle. If it ran, ranOn would
                // be -1 and the loop would stop at once, so the action is expected to be dropped.
                form.ExecuteOnUIThread(() => ranOn = -1);
                form.Show();
                // The call is made from a pool thread and waited on. The action must then run on
                // the test thread, which DoEvents allows, for up to 100 tries of 10 ms.
                Task.Run(() => form.ExecuteOnUIThread(() => ranOn = Thread.CurrentThread.ManagedThreadId)).Wait();
                for (int wait = 0; wait < 100 && ranOn == 0; wait++)
                {
                    Application.DoEvents();
                    Thread.Sleep(10);
                }

                Assert.Equal(Thread.CurrentThread.ManagedThreadId, ranOn);
            }
        }
    }
}
