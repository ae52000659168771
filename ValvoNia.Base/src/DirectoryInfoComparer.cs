using System;
using System.Collections.Generic;
using System.IO;

namespace ValvoNia.Base
{
    /// <summary>
    /// Represents equality comparer for DirectoryInfo class.
    /// </summary>
    public class DirectoryInfoComparer : IEqualityComparer<DirectoryInfo>
    {
        #region Public Properties

        /// <summary>
        /// Represents instance of <see cref="DirectoryInfoComparer"/>.
        /// </summary>
        public static readonly DirectoryInfoComparer Default;

        #endregion

        #region Private Constant Properties

        /// <summary>
        /// Represents non case sensitive string comparer.
        /// </summary>
        private static readonly StringComparer stringComparer;

        /// <summary>
        /// Represents trim characters.
        /// </summary>
        private static readonly char[] trimChars;

        #endregion

        #region Constructor

        /// <summary>
        /// Default constructor.
        /// </summary>
        private DirectoryInfoComparer() { }

        #endregion

        #region Public Methods

        /// <summary>
        /// Determines whether the specified object instances are considered equal.
        /// </summary>
        /// <param name="x"><see cref="DirectoryInfo"/> object to compare.</param>
        /// <param name="y"><see cref="DirectoryInfo"/> object to compare.</param>
        /// <returns>True if the objects are considered equal, false if they are not.</returns>
        public bool Equals(DirectoryInfo x, DirectoryInfo y)
        {
            if (object.ReferenceEquals(x, y))
                return true;

            // Paths differing only in case or in trailing backslashes are equal, e.g. "C:\Data\"
            // and "c:\data" compare equal; a null against a non-null is never equal.
            return x == null || y == null ? false :
                stringComparer.Equals(x.FullName.TrimEnd(trimChars), y.FullName.TrimEnd(trimChars));
        }

        /// <summary>
        /// Returns a hash code for the specified object
        /// </summary>
        /// <param name="obj"><see cref="DirectoryInfo"/> value.</param>
        /// <returns>Hash code.</returns>
        public int GetHashCode(DirectoryInfo obj)
        {
            var valid = obj != null;

            // Rejects null before reading FullName, so dictionary and set lookups fail with an
            // argument error instead of a null dereference.
            if (!valid) 
                throw new ArgumentNullException();
            // Hashes the same trimmed, case-insensitive form used by Equals, so paths that compare
            // equal always land in the same bucket.
            return stringComparer.GetHashCode(obj.FullName.TrimEnd(trimChars));
        }

        #endregion

        /// <summary>
        /// Default is created before the comparer and trim characters are assigned; this is
        /// harmless only because the constructor reads neither field.
        /// </summary>
        static DirectoryInfoComparer()
        {
            Default = new DirectoryInfoComparer();
            stringComparer = StringComparer.OrdinalIgnoreCase;
            // Only backslashes are trimmed, so a path ending in a forward slash still compares
            // unequal to the same path without it.
            trimChars = new char[] { '\\' };
        }

    }
}
