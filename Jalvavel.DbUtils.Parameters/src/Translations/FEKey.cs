using System;
using System.Collections.Generic;

namespace Jalvavel.DbUtils.Translations
{
    // Dit object representeert 1 element van een ComposedFEKey.
    public class FEKey
    {
        // Dit zijn de characters die bij deze translation key mogen en moeten gebruikt worden
        // Stem af met front-end
        // Het minus teken wordt niet toegelaten zodat we deze in de toekomst eventueel kunnen gebruiken om 
        // meerdere items te kunnen nesten.
        private static readonly HashSet<char> ValidChars = new HashSet<char>
        { 
            'A', 'B', 'C', 'D', 'E', 'F', 'G', 'H', 'I', 'J',
            'K', 'L', 'M', 'N', 'O', 'P', 'Q', 'R', 'S', 'T',
            'U', 'V', 'W', 'X', 'Y', 'Z', '_'
        };

        /// <summary>
        /// Holds the trimmed value and, after construction, only characters from ValidChars, so it
        /// never contains the separator used by ComposedFEKey.
        /// </summary>
        private string Key;

        private FEKey(string value)
        {
            if (value == null)
                throw new ArgumentNullException(nameof(value));

            // Surrounding whitespace is dropped before validation, so " AB " is stored as "AB".
            // Inner whitespace is rejected.
            value = value.Trim();
            if (value.Length == 0)
                throw new ArgumentException($"Een geldige translation key moet minimaal 1 teken lang zijn.", nameof(value));

            foreach (var @char in value)
            {
                // Only A to Z and underscore pass. Lower case, digits and the dot all throw with
                // the offending character in the message.
                if (ValidChars.Contains(@char)) continue;
                throw new ArgumentException($"Een geldige translation key bevat geen karakter '{@char}'.", nameof(value));
            }

            Key = value;
        }



        public string Value => Key;

        public override string ToString()
        {
            return Key.ToString();
        }

        public override int GetHashCode()
        {
            // Matches Equals and ==, which all compare on the stored text, so equal keys hash
            // alike.
            return Key.GetHashCode();
        }

        public override bool Equals(object? obj)
        {
            var key = obj as FEKey;
            return key is not null && Value.Equals(key.Value);
        }

        public static implicit operator string(FEKey key) => key.Key;
        /// <summary>
        /// Throws ArgumentNullException or ArgumentException, not FormatException, for invalid
        /// text.
        /// </summary>
        public static implicit operator FEKey(string value) => FromString(value);

        public static bool operator ==(FEKey left, FEKey right)
        {
            if (left is null && right is null) return true;
            if (left is null || right is null) return false;
            return left.Value == right.Value;
        }

        public static bool operator !=(FEKey left, FEKey right)
        {
            return !(left == right);
        }

        public static FEKey FromString(string value)
        {
            return new FEKey(value);
        }
    }
}
