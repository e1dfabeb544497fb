/*
 * Opens a small window that lists each command-line argument as a text history entry and shows the
 * last hotkey press. Each text is hashed with SHA-256 and passed to ClipboardHistoryEntry. A text
 * that the constructor rejects with ArgumentException adds a line to the report instead. The rows
 * are filled in the form's Load handler. The hook holds Control+Alt+V while the form runs and is
 * disposed once Application.Run returns.
 */
namespace ClipMe.Example
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Security.Cryptography;
    using System.Text;
    using System.Windows.Forms;
    using ClipMe.Common;
    using ClipMe.Localization;
    using ClipMe.Model;
    using ClipMe.WinForms.UI;


    /// <summary>
    /// Shows the texts given on the command line as clipboard history entries, and the hotkey
    /// Control+Alt+V when it is pressed.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main(string[] texts)
        {
            List<ClipboardHistoryEntry> entries = new List<ClipboardHistoryEntry>();
            StringBuilder report = new StringBuilder();
            foreach (string text in texts)
            {
                try
                {
                    // BitConverter.ToString writes the 32 hash bytes as hyphen-separated hex
                    // pairs, giving 95 characters.
                    string hash = BitConverter.ToString(SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes(text)));
                    // The key is entries.Count, so accepted texts get 0, 1, 2 and so on. A
                    // rejected text adds nothing, so the next accepted text takes the key it would
                    // have had.
                    entries.Add(new ClipboardHistoryEntry(entries.Count, text, EntryType.Text, text.Length, hash));
                }
                catch (ArgumentException exception)
                {
                    // The message may span lines, so newlines become spaces and each rejection
                    // fills one report line.
                    report.AppendLine(String.Format("\"{0}\" rejected: {1}", text, exception.Message.Replace(Environment.NewLine, " ")));
                }
            }

            Form form = new Form { Text = "ClipMe.Example", Size = new Size(500, 300) };
            ListViewEx list = new ListViewEx { Dock = DockStyle.Fill, View = View.Details, SmallImageList = new ImageList() };
            // GetContentSize sums the sizes of the accepted entries, here each text's length. For
            // example, "ab" and "cde" show Total: 5.
            Label status = new Label { Dock = DockStyle.Bottom, AutoSize = true, Text = report + "Total: " + entries.GetContentSize() };
            Label pressed = new Label { Dock = DockStyle.Bottom, Text = "Press Control+Alt+V" };
            MenuStrip menu = new MenuStrip();
            menu.Items.Add(new ToolStripImage(SystemIcons.Information.ToBitmap()));
            form.Controls.AddRange(new Control[] { list, status, pressed, menu });

            list.SmallImageList.Images.Add(SystemIcons.Information.ToBitmap());
            list.Columns.Add(Strings.ColumnNameData, 250);
            list.Columns.Add(Strings.ColumnNameType, 80);
            list.Columns.Add(Strings.ColumnNameSize, 80);
            // The list's handle is made once the form has its own: made earlier, Mono hides the column headers.
            form.Load += (sender, e) =>
            {
                list.SetExtendedListViewStyle(ListViewEx.LVS_EX_SUBITEMIMAGES, ListViewEx.LVS_EX_SUBITEMIMAGES);
                foreach (ClipboardHistoryEntry entry in entries)
                {
                    list.Items.Add(new ListViewItem(new[] { entry.Data, entry.EntryType.ToString(), entry.FileSize.ToString() }));
                    // Count - 1 is the index of the row just added.
                    list.ChangeColumnTypeToImage(list.Items.Count - 1, 1, 0);
                }
            };

            using (KeyboardHook hook = new KeyboardHook())
            {
                // The label is changed through ExecuteOnUIThread, which LibraryTests show runs the
                // action on the form's thread.
                hook.KeyPressed += (sender, e) => form.ExecuteOnUIThread(() => pressed.Text = e.Modifier + " + " + e.Key);
                // The combination is live before the window shows. Leaving the using disposes the
                // hook, which releases it, as DisposeReleasesEveryCombination checks.
                hook.RegisterHotKey(ModifierKeys.Control | ModifierKeys.Alt, Keys.V);
                Application.Run(form);
            }
        }
    }
}
