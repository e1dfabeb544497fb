using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using ClipMe.Common;
using ClipMe.Manager;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ClipMe.Tests
{
    /// <summary>
    /// Starts the program as a user does and drives its window.
    /// </summary>
    internal static class Ui
    {
        /// <summary>
        /// Forgets the loaded settings and deletes the settings file, as on a first start.
        /// </summary>
        internal static void FirstStart()
        {
            File.Delete(UserSettings.SettingsFileName);
            Restart();
        }

        /// <summary>
        /// Forgets the loaded settings, so the next start loads them from the file.
        /// </summary>
        internal static void Restart()
        {
            typeof(UserSettings).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }

        /// <summary>
        /// Runs Program.Main; drive gets its window once it is shown, and closes it after.
        /// </summary>
        internal static void RunProgram(Action<SettingsWindow> drive)
        {
            Exception failure = null;
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                SettingsWindow window = Application.OpenForms.OfType<SettingsWindow>().FirstOrDefault();
                if (window == null || !window.Visible)
                {
                    return;
                }

                timer.Stop();
                try
                {
                    drive(window);
                }
                catch (Exception exception)
                {
                    failure = exception;
                }

                window.Close();
            };
            timer.Start();
            Program.Main();
            timer.Dispose();
            if (failure != null)
            {
                ExceptionDispatchInfo.Capture(failure).Throw();
            }
        }

        internal static T Find<T>(Control window, string name) where T : Control
        {
            return (T) window.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// Raises KeyUp on the control as a key released in it does.
        /// </summary>
        internal static void KeyUp(Control control, Keys key)
        {
            typeof(Control).GetMethod("OnKeyUp", BindingFlags.NonPublic | BindingFlags.Instance)
                           .Invoke(control, new object[] { new KeyEventArgs(key) });
        }

        /// <summary>
        /// Runs action and returns the texts of the message boxes it showed, each closed at once.
        /// </summary>
        internal static List<string> MessageBoxesDuring(Action action)
        {
            List<string> texts = new List<string>();
            using (Timer timer = new Timer { Interval = 20 })
            {
                timer.Tick += (sender, e) =>
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(form => form.GetType().Name == "MessageBoxForm").ToList())
                    {
                        texts.Add((string) box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                        box.Close();
                    }
                };
                timer.Start();
                action();
            }

            return texts;
        }
    }
}
