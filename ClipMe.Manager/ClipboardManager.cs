namespace ClipMe.Manager {
    using System.Media;

    /// <summary>
    /// Tells the user about clipboard changes.
    /// </summary>
    internal static class ClipboardManager {
        /// <summary>
        /// Plays the system's notification sound.
        /// </summary>
        public static void NotifyClipboardChangedBySound() {
            SystemSounds.Asterisk.Play();
        }
    }
}
