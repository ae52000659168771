/*
 * Wraps a single translation key string that is trimmed, 1 to 50 characters long and unchanged by
 * ToUpper. Parse is the public way in, and it also backs the implicit conversion from string. Any
 * rule broken in the private constructor becomes a FormatException. Equality and hashing use the
 * stored text.
 */
using System;

namespace Jalvavel.DbUtils.Translations
{
    public class Key
    {
        // Maximaal 50 tekens
        public const int MaxLength = 50;

        private string Value_;

        private Key(string value)
        {
            if (value == null)
                throw new ArgumentNullException(nameof(value));

            // Trimming comes first, so "  AB  " is stored as "AB" and the length limit counts only
            // the trimmed characters.
            value = value.Trim();
            if (value.Length == 0)
                throw new ArgumentException($"Een geldige translation key moet minimaal 1 teken lang zijn.", nameof(value));

            if (value.Length > MaxLength)
                throw new ArgumentException($"Een geldige translation key mag niet langer zijn dan {MaxLength} tekens.", nameof(value));

            // Only characters that ToUpper would change are rejected: "Ab" fails, while digits,
            // '.' and '_' pass.
            if (value.ToUpper() != value)
                throw new ArgumentException($"Gebruik enkel hoofdletters in een translationkey.", nameof(value));

            Value_ = value;
        }

        public string Value => Value_;

        public override string ToString()
        {
            return Value_.ToString();
        }

        public override int GetHashCode()
        {
            return Value_.GetHashCode();
        }

        public override bool Equals(object? obj)
        {
            var key = obj as Key;
            // This is ordinal string equality, so two keys are equal only when their trimmed text
            // matches exactly.
            return key is not null && Value.Equals(key.Value);
        }

        public static implicit operator string(Key key) => key.Value_;
        public static implicit operator Key(string value) => Parse(value);

        public static bool operator ==(Key left, Key right)
        {
            if (left is null && right is null) return true;
            if (left is null || right is null) return false;
            return left.Value == right.Value;
        }

        public static bool operator !=(Key left, Key right)
        {
            return !(left == right);
        }

        public static Key Parse(string value)
        {
            try
            {
                return new Key(value);
            }
            catch (Exception e)
            {
                // The original ArgumentException or ArgumentNullException is kept as the inner
                // exception.
                throw new FormatException("Ongeldige tranlation key.", innerException: e);
            }
        }
    }
}
