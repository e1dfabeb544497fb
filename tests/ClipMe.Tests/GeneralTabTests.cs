/*
 * Drives the General tab of the preferences window through Ui and checks what reaches the settings
 * file, the current user's Run key and the log. xUnit runs the constructor before every test, so
 * each test starts with no settings file and no loaded settings. Ui.Restart between two RunProgram
 * calls makes the second start read the file that the first start's Save wrote. The last test
 * instead runs the program as a separate mono process with its own HOME.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ClipMe.Common;
using ClipMe.Manager;
using Microsoft.Win32;
using Xunit;

namespace ClipMe.Tests
{
    public class GeneralTabTests
    {
        /// <summary>
        /// These are the General-tab boxes that each map to one boolean in UserSettings. The first
        /// test ticks all five and expects all five to be stored.
        /// </summary>
        private static readonly string[] SettingBoxes =
        {
            "checkBoxStartWithWindows", "checkBoxCheckForNewVersionOnStartup", "checkBoxUseAudioNotification",
            "checkBoxFixedClipboardHistory", "checkBoxSaveHistory"
        };

        public GeneralTabTests()
        {
            Ui.FirstStart();
        }

        /// <summary>
        /// Returns the value stored under the name ClipMe, or null when it is absent. CreateSubKey
        /// opens the key and makes it if it is missing, so the read also works on a clean registry.
        /// </summary>
        private static object StartupEntry()
        {
            using (RegistryKey run = Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Windows\CurrentVersion\Run"))
            {
                return run.GetValue("ClipMe");
            }
        }

        [Fact]
        public void TickedBoxesAreStoredSavedAndShownAtTheNextStart()
        {
            Ui.RunProgram(window =>
            {
                Assert.EndsWith(" - Preferences", window.Text);
                Assert.Equal("General", Ui.Find<TabPage>(window, "tabPageGeneral").Text);
                Assert.Equal("Hot keys", Ui.Find<TabPage>(window, "tabPageHotKeys").Text);
                Assert.Equal("Audio message", Ui.Find<CheckBox>(window, "checkBoxUseAudioNotification").Text);
                Assert.All(SettingBoxes, name => Assert.False(Ui.Find<CheckBox>(window, name).Checked));

                foreach (string name in SettingBoxes)
                {
                    Ui.Find<CheckBox>(window, name).Checked = true;
                }
            });

            // Load reads the file rather than Instance, so this checks what Main's Save wrote when
            // the window closed.
            UserSettings saved = UserSettings.Load();
            Assert.True(saved.StartWithWindows && saved.CheckForNewVersionOnStartup && saved.UseAudioNotification
                        && saved.FixedClipboard && saved.SaveHistory);

            Ui.Restart();
            Ui.RunProgram(window => Assert.All(SettingBoxes, name => Assert.True(Ui.Find<CheckBox>(window, name).Checked)));
        }

        [Fact]
        public void StartupBoxWritesAndRemovesTheRunEntry()
        {
            Ui.RunProgram(window =>
            {
                CheckBox startup = Ui.Find<CheckBox>(window, "checkBoxStartWithWindows");
                startup.Checked = true;
                // The value is the full path that StartWithWindows writes, so File.Exists shows
                // that a real path was stored.
                Assert.True(File.Exists((string) StartupEntry()));

                startup.Checked = false;
                Assert.Null(StartupEntry());
                // Unticking must also clear the stored setting, not only remove the registry
                // entry.
                Assert.False(UserSettings.Instance.StartWithWindows);
            });
        }

        [Fact]
        public void IgnoreBoxesEditTheIgnoredTypesWithoutRepeatingStoredOnes()
        {
            Ui.RunProgram(window =>
            {
                // Ticking and then unticking Text must leave only File, so each box both adds and
                // removes its own type.
                Ui.Find<CheckBox>(window, "checkBoxIgnoreSavingText").Checked = true;
                Ui.Find<CheckBox>(window, "checkBoxIgnoreSavingFile").Checked = true;
                Ui.Find<CheckBox>(window, "checkBoxIgnoreSavingText").Checked = false;
            });
            Assert.Equal(new[] { EntryType.File }, UserSettings.Load().IgnoreEntryTypes.ToArray());

            Ui.Restart();
            Ui.RunProgram(window =>
            {
                Assert.True(Ui.Find<CheckBox>(window, "checkBoxIgnoreSavingFile").Checked);
                Assert.False(Ui.Find<CheckBox>(window, "checkBoxIgnoreSavingImage").Checked);
            });
            // The boxes set from the loaded file must not add the stored File a second time when
            // the window shows.
            Assert.Equal(new[] { EntryType.File }, UserSettings.Load().IgnoreEntryTypes.ToArray());
        }

        [Fact]
        public void StartupEntryThatCannotBeWrittenLeavesALineInTheLog()
        {
            // The registry lives under ~/.mono, here a plain file; the stored setting is on, so
            // opening the window asks for the entry.
            string home = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            string folder = Path.Combine(home, ".config", "ClipMe");
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(home, ".mono"), "");
            File.WriteAllText(Path.Combine(folder, "UserSettings.xml"), "<UserSettings><StartWithWindows>true</StartWithWindows></UserSettings>");
            string log = Path.Combine(folder, "ClipMe.log");

            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + typeof(Program).Assembly.Location + "\"") { UseShellExecute = false };
            start.EnvironmentVariables["HOME"] = home;
            // Mono resolves ApplicationData to XDG_CONFIG_HOME, or to HOME/.config when that
            // variable is unset. Removing it puts the settings and the log in the folder made
            // above.
            start.EnvironmentVariables.Remove("XDG_CONFIG_HOME");
            using (Process program = Process.Start(start))
            {
                // Polls up to 300 times at 100 ms, about 30 seconds, for the log file to appear.
                // The program keeps running afterwards, so it is killed rather than awaited.
                for (int wait = 0; wait < 300 && !File.Exists(log); wait++)
                {
                    Thread.Sleep(100);
                }

                program.Kill();
                program.WaitForExit();
            }

            string[] lines = File.ReadAllLines(log);
            // The first log line starts with the level. The exception's type name is expected as a
            // whole line, like the second line of LogManager.FormatException.
            Assert.StartsWith("[Error]", lines[0]);
            Assert.Contains("System.IO.IOException", lines);
        }
    }
}
