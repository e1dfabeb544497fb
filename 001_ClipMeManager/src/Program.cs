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

            Application.Run(new SettingsWindow());

            UserSettings.Instance.Save();
            HotKeysHook.Dispose();
        }
    }
}
