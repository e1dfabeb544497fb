namespace ClipMe.Manager {
    using System;
    using System.Windows.Forms;
    using ClipMe.Common;
    using ClipMe.WinForms.UI;

    /// <summary>
    /// Starts the program, whose window is the preferences window.
    /// </summary>
    internal static class Program {
        /// <summary>
        /// The hook that holds the program's global hotkeys.
        /// </summary>
        internal static KeyboardHook HotKeysHook { get; private set; }

        [STAThread]
        internal static void Main() {
            Application.EnableVisualStyles();
            HotKeysHook = new KeyboardHook();
            // The stored hotkeys, in the form that every SettingsWindow handler registers them.
            foreach (UserSettings.Hotkey hotkey in new[] { UserSettings.Instance.OpenManagerHotkey, UserSettings.Instance.EnabledHotkey }) {
                HotKeysHook.RegisterHotKey((ModifierKeys) (hotkey.Key1 | hotkey.Key2), (Keys) hotkey.Key3);
            }

            Application.Run(new SettingsWindow());

            UserSettings.Instance.Save();
            HotKeysHook.Dispose();
        }
    }
}
