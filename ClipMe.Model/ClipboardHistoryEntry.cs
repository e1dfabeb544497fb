/*
 * Holds one clipboard history item's key, content, type, file size and unique hash, and refuses
 * construction when the key is negative, the content or hash is blank, or the type is None. The
 * constructor validates all arguments before assigning any property, so a failed check leaves no
 * object behind.
 */
using System;
using System.Collections.Generic;
using ClipMe.Common;
using ClipMe.Localization;

namespace ClipMe.Model
{
    public class ClipboardHistoryEntry
    {
        #region Constructors

        public ClipboardHistoryEntry(int key, string data, EntryType entryType,
            long fileSize, string uniqueHash)
        {
            // Check input parameters for Key, Data, EntryType and Unique hash.
            CheckParameters(key, data, entryType, fileSize, uniqueHash);

            Key = key;
            Data = data;
            EntryType = entryType;
            FileSize = fileSize;
            UniqueHash = uniqueHash;
        }

        private void CheckParameters(int key, string data, EntryType entryType, long fileSize,
            string uniqueHash)
        {
            // Failures are collected instead of thrown at the first one, so a single exception
            // reports every bad argument; for example, key -1 with data "  " yields "key, data".
            List<string> invalidParameters = new List<string>();

            if (key < 0)
            {
                invalidParameters.Add("key");
            }

            if (String.IsNullOrWhiteSpace(data))
            {
                invalidParameters.Add("data");
            }

            // Check for entry type
            if (entryType == EntryType.None)
            {
                invalidParameters.Add("entryType");
            }

            // Check unique hash
            if (String.IsNullOrWhiteSpace(uniqueHash))
            {
                invalidParameters.Add("uniqueHash");
            }

            // Check validation
            if (invalidParameters.Count > 0)
            {
                string invalidParameterString = String.Join(", ", invalidParameters);
                // The joined names become the exception's parameter name, next to the localized
                // message text.
                throw new ArgumentException(
                    Strings.InvalidParameter,
                    invalidParameterString);
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Setters are public and do not rerun the constructor's checks.
        /// </summary>
        public int Key { get; set; }

        public string Data { get; set; }

        public long FileSize { get; set; }

        public string UniqueHash { get; set; }

        public EntryType EntryType { get; set; }

        #endregion
    }
}
