using System;
using System.IO;

using Microsoft.Win32;

using ClipMe.Common.Log;

namespace ClipMe.Common
{
    public static class ApplicationManager
    {
        private const string ApplicationName = "ClipMe";

        private const string StartupRegistryKey = @"Software\Microsoft\Windows\CurrentVersion\Run";

        /// <summary>
        /// The folder of this application under the user's application-data folder.
        /// </summary>
        internal static string ApplicationDataFolder
        {
            get
            {
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), ApplicationName);
            }
        }

        internal static string ApplicationLogFileName
        {
            get
            {
                return Path.Combine(ApplicationDataFolder, ApplicationName + ".log");
            }
        }

        /// <summary>
        /// Adds (true) or removes (false) the start-up entry that holds the program's path. A
        /// failure is logged and reported as false.
        /// </summary>
        public static bool StartWithWindows(bool enable)
        {
            try
            {
                using (RegistryKey runKey = Registry.CurrentUser.CreateSubKey(StartupRegistryKey))
                {
                    if (enable)
                    {
                        runKey.SetValue(ApplicationName, Path.GetFullPath(Environment.GetCommandLineArgs()[0]));
                    }
                    else
                    {
                        runKey.DeleteValue(ApplicationName, false);
                    }
                }

                return true;
            }
            catch (Exception exception)
            {
                LogManager.Instance.ErrorException(exception);
                return false;
            }
        }
    }
}
