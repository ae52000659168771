/*
 * Represents a dot-separated path of FEKey parts, such as "MENU.ITEM", which is parsed from text
 * and turned back into the same text. Parse splits on '.', passes each part to FEKey.FromString
 * and wraps any failure in a FormatException. TryParse turns that failure into false with Empty.
 * Equality compares the parts in order, and the hash comes from the joined text, so equal keys
 * hash alike.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.DbUtils.Translations
{
    public partial class ComposedFEKey : IEnumerable<FEKey>
    {
        // Maximaal 512 tekens
        public const int MaxLength = 512;
        private static readonly char FEKeySepCharacter = '.';

        private readonly FEKey[] Keys;
        private int Length_;

        /// <summary>
        /// A shared zero-part key that Parse returns for null or blank input and TryParse returns
        /// when parsing fails; its text is "".
        /// </summary>
        public static readonly ComposedFEKey Empty = new ComposedFEKey(Array.Empty<FEKey>());

        public FEKey this[int index] => Keys[index];
        public int Count => Keys.Length;


        public override string ToString()
        {
            // Each part's text is joined with '.', so parts "A" and "B" give "A.B", the same form
            // Parse reads.
            return String.Join(FEKeySepCharacter, Keys);
        }

        public override int GetHashCode()
        {
            return ToString().GetHashCode();
        }

        public override bool Equals(object? obj)
        {
            // The loop runs at most once and acts as a type-checked block. A non-ComposedFEKey
            // skips it, and the break on a length mismatch falls through to return false.
            for (var composed = obj as ComposedFEKey; composed != null; composed = null)
            {
                if (Keys.Length != composed.Keys.Length)
                    break;


                for (var i = 0; i < Keys.Length; i++)
                {
                    // FEKey's == compares the parts' text values, not their references.
                    if (Keys[i] != composed.Keys[i])
                        return false;
                }

                return true;
            }
            return false;
        }


        public IEnumerator<FEKey> GetEnumerator()
        {
            return ((IEnumerable<FEKey>)Keys).GetEnumerator();
        }



        public static implicit operator string(ComposedFEKey composedKey)
        {
            return composedKey.ToString();
        }

        public static implicit operator ComposedFEKey(string keyString)
        {
            return Parse(keyString);
        }

        public static bool operator ==(ComposedFEKey left, ComposedFEKey right)
        {
            if (left is null && right is null) return true;
            if (left is null || right is null) return false;
            return left.Equals(right);
        }

        public static bool operator !=(ComposedFEKey left, ComposedFEKey right)
        {
            return !(left == right);
        }

        public static ComposedFEKey Parse(string keyString)
        {
            if (keyString is null) return Empty;

            keyString = keyString.Trim();

            if (keyString == string.Empty) return Empty;

            try
            {
                // A doubled or trailing dot, as in "A..B", leaves an empty part that FEKey
                // rejects, so the whole parse fails.
                var textParts = keyString.Split(FEKeySepCharacter);

                List<FEKey> keyParts = [];
                foreach (var part in textParts)
                    keyParts.Add(FEKey.FromString(part));

                return new ComposedFEKey(keyParts.ToArray());
            }
            catch (Exception e)
            {
                throw new FormatException($"Ongeldige samengestelde translation key: {keyString}; " + e.Message, e);
            }
        }

        public static bool TryParse(string keyString, out ComposedFEKey composedKey)
        {
            try
            {
                // Any exception from Parse is caught, so invalid text never escapes from here.
                composedKey = Parse(keyString);
                return true;
            }
            catch
            {
                composedKey = ComposedFEKey.Empty;
                return false;
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
