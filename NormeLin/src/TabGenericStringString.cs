/*
 * Two-string value pair whose equality compares both strings by value; the debugger displays both
 * strings.
 */
using System.Diagnostics;

namespace NormeLin
{
    [DebuggerDisplay("String1={this.String1}, String2={this.String2}")]
    public class TabGenericStringString : ITabGenericStringString
    {
        public string String1 { get; }
        public string String2 { get; }
        public TabGenericStringString(string string1, string string2)
        {
            this.String1 = string1;
            this.String2 = string2;
        }

        /// <summary>
        /// Every instance returns 0, which stays consistent with Equals: equal pairs always share a
        /// hash code, and hashed collections tell entries apart through Equals alone.
        /// </summary>
        public override int GetHashCode()
        {
            return 0;
        }

        /// <summary>
        /// Null and objects of another type are never equal. String == compares by value, so two
        /// null strings also match.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            var other = obj as TabGenericStringString;
            if (other == null)
                return false;

            return this.String1 == other.String1
                && this.String2 == other.String2;
        }
    }
}
