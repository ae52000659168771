/*
 * Pairs a prefix string with a unit system and cannot be changed after it is built. Instances are
 * created only through GetFromString, which returns null for a null or empty string instead of
 * throwing. Equality compares both the prefix and the unit. The == operator handles null operands
 * itself before it calls Equals.
 */
using System;
using ValvoNia.Base.Enums;

namespace ValvoNia.Base
{
    public class ProfilePrefix
    {
        //
        // This class is immutable, do not add setters or public properties that may alter internal state
        //

        private string prefix;
        /// <summary>
        /// Holds Unite.Null only until the constructor finishes, which either replaces it or
        /// throws.
        /// </summary>
        private Unite unit = Unite.Null;
        public string Value { get { return prefix; } }
        public Unite Unit { get { return unit; } }

        /*
         **************************************************************************
         *																          *
         *							PRIVATE FUNCTIONS							  *
         *																          *
         **************************************************************************
         */

        private ProfilePrefix(string prefix, Unite unit)
        {
            // GetFromString already filters out empty strings, so this check only guards direct
            // calls from inside this class.
            if (string.IsNullOrEmpty(prefix))
                throw new ArgumentNullException("Prefix is null");

            // Only Imperial and Metrique are accepted; Unite.Null or any other value throws, so
            // every constructed instance carries a real unit system.
            if (unit == Unite.Imperial || unit == Unite.Metrique)
            {
                this.prefix = prefix;
                this.unit = unit;
                return;
            }

            throw new ArgumentOutOfRangeException("Unit is not correct");
        }

        /*
         **************************************************************************
         *																          *
         *							PUBLIC FUNCTIONS							  *
         *																          *
         **************************************************************************
         */

        #region Public
        public override string ToString()
        {
            return prefix;
        }

        public override int GetHashCode()
        {
            // Hashes only the prefix, so equal instances always hash alike. A metric and an
            // imperial prefix with the same text share a hash but are not equal.
            return prefix.GetHashCode();
        }

        public override bool Equals(Object obj)
        {
            if (obj is ProfilePrefix)
            {
                ProfilePrefix profilPrefix = (ProfilePrefix)obj;
                // Example: "HEA" in Metrique and "HEA" in Imperial are not equal because their
                // units differ.
                return profilPrefix.Value == prefix && profilPrefix.Unit == Unit;
            }
            return false;
        }
        #endregion

        /*
         **************************************************************************
         *																          *
         *						STATIC PUBLIC FUNCTIONS							  *
         *																          *
         **************************************************************************
         */

        public static ProfilePrefix GetFromString(string prefixString, Unite unit = Unite.Metrique)
        {
            // Empty input gives null rather than an exception, so callers must check the result
            // for null.
            if (string.IsNullOrEmpty(prefixString))
                return null;

            // The unit defaults to Metrique when the caller gives none. Passing Unite.Null here
            // makes the constructor throw ArgumentOutOfRangeException.
            return new ProfilePrefix(prefixString, unit);
        }

        /*
         **************************************************************************
         *																          *
         *					STATIC PUBLIC OVERLOADED FUNCTIONS					  *
         *																          *
         **************************************************************************
         */

        #region Static Operator Functions

        public static bool operator ==(ProfilePrefix obj1, ProfilePrefix obj2)
        {
            // The casts to object force a reference comparison. Using == on ProfilePrefix here
            // would call this operator again and recurse.
            if ((object)obj1 == null && (object)obj2 == null)
                return true;

            if ((object)obj1 == null && (object)obj2 != null)
                return false;

            if ((object)obj1 != null && (object)obj2 == null)
                return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(ProfilePrefix obj1, ProfilePrefix obj2)
        {
            // Defined through == so that null handling stays in one place.
            return !(obj1 == obj2);
        }
        #endregion
    }
}
