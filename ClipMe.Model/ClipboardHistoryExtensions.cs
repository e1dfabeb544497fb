/*
 * Totals the file sizes of a sequence of history entries as a long, giving 0 for an empty sequence
 * and throwing for a null one.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ClipMe.Model
{
    public static class ClipboardHistoryExtensions
    {
        #region ClipboardHistoryEntry List methods

        public static long GetContentSize(this IEnumerable<ClipboardHistoryEntry> source)
        {
            if (source == null)
            {
                throw new ArgumentException("Invalid parameter", "source");
            }

            return source.Sum(item => item.FileSize);
        }

        #endregion
    }
}
