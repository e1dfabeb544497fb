/*
 * Holds the user's preferences as one object that XmlSerializer reads and writes. The first read
 * of Instance calls Load and keeps the result, so every later caller shares that object. Save
 * writes whatever that object holds at the moment it is called, so changes are persisted only by
 * that call.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace ClipMe.Common
{
    /// <summary>
    /// The user's settings, loaded from the settings file when it exists and saved by the program
    /// when it exits.
    /// </summary>
    public class UserSettings
    {
        private static UserSettings _instance = null;

        private static readonly XmlSerializer Serializer = new XmlSerializer(typeof(UserSettings));

        public static UserSettings Instance
        {
            get
            {
                // Only the first read touches the file. A file changed afterwards is not seen
                // until _instance is cleared, which the tests do through reflection.
                return _instance ?? (_instance = Load());
            }
        }

        internal static string SettingsFileName
        {
            get
            {
                return Path.Combine(ApplicationManager.ApplicationDataFolder, "UserSettings.xml");
            }
        }

        public bool StartWithWindows { get; set; }

        public bool CheckForNewVersionOnStartup { get; set; }

        public bool UseAudioNotification { get; set; }

        public bool FixedClipboard { get; set; }

        public bool SaveHistory { get; set; }

        public List<EntryType> IgnoreEntryTypes { get; set; } = new List<EntryType>();

        // Key1 and Key2 are modifiers (Control 2, Shift 4), Key3 is the key code: Control+Shift+O.
        public Hotkey OpenManagerHotkey { get; set; } = new Hotkey { Key1 = 2, Key2 = 4, Key3 = 'O' };

        // Control+Shift+E.
        public Hotkey EnabledHotkey { get; set; } = new Hotkey { Key1 = 2, Key2 = 4, Key3 = 'E' };

        internal static UserSettings Load()
        {
            if (!File.Exists(SettingsFileName))
            {
                return new UserSettings();
            }

            using (FileStream stream = File.OpenRead(SettingsFileName))
            {
                // XmlSerializer builds the object through its constructor, so elements missing
                // from the file keep their initializer values. For example, a file holding only
                // StartWithWindows still gets both Control+Shift hotkeys.
                return (UserSettings) Serializer.Deserialize(stream);
            }
        }

        public void Save()
        {
            // File.Create does not make missing folders, and on a first start this folder may not
            // exist yet.
            Directory.CreateDirectory(ApplicationManager.ApplicationDataFolder);
            using (FileStream stream = File.Create(SettingsFileName))
            {
                Serializer.Serialize(stream, this);
            }
        }

        /// <summary>
        /// Kept as plain ints so they serialize as numbers. Program.Main ORs Key1 and Key2 into
        /// ModifierKeys and casts Key3 to Keys.
        /// </summary>
        public class Hotkey
        {
            public int Key1 { get; set; }

            public int Key2 { get; set; }

            public int Key3 { get; set; }
        }
    }
}
