/*
 * Holds one named, typed field value and turns it into an SQL literal: numbers are reparsed and
 * written as plain digits, and strings are quoted with any embedded apostrophes doubled.
 */
using System;
using System.Data;
using System.Globalization;

namespace Jalvavel.Forms.Data.FileData
{
    public class FileItemProperty
    {
        public string Name { get; private set; }
        public int Index { get; private set; }
        public DbType Type { get; private set; } = DbType.String;
        public string Value { get; set; }

        /// <summary>
        /// Index is the field's position, and a negative position is rejected; a name that is null,
        /// empty or only whitespace throws.
        /// </summary>
        public FileItemProperty(string name, int index, DbType type)
        {
            if (string.IsNullOrEmpty(name) || string.IsNullOrWhiteSpace(name))
                throw new ArgumentNullException(nameof(name));
            if (index < 0)
                throw new ArgumentOutOfRangeException(nameof(index));
            Name = name;
            Index = index;
            Type = type;
            Value = null;
        }

        /// <summary>
        /// Builds a property without a position, marked by Index -1, that carries its value from
        /// the start.
        /// </summary>
        public FileItemProperty(string name, DbType type, string value)
        {
            if (string.IsNullOrEmpty(name) || string.IsNullOrWhiteSpace(name))
                throw new ArgumentNullException(nameof(name));
            if (Index < 0)
                throw new ArgumentOutOfRangeException(nameof(Index));
            Name = name;
            Index = -1;
            Type = type;
            Value = value;
        }

        /// <summary>
        /// Numbers are parsed with the current culture and written back in invariant form, so "1,5"
        /// under a comma-decimal culture becomes "1.5". Unparsable or null text yields "0". Any
        /// other DbType, DateTime included, throws.
        /// </summary>
        public string GetDataBaseValue()
        {
            switch (Type)
            {
                case DbType.Double:
                    double doubleValue = 0;
                    if (double.TryParse(Value, out doubleValue))
                        return doubleValue.ToString(CultureInfo.InvariantCulture);
                    return 0.ToString();
                case DbType.Int32:
                    int intValue = 0;
                    if (int.TryParse(Value, out intValue))
                        return intValue.ToString();
                    return 0.ToString();
                case DbType.String:
                    // For example, O'Brien becomes 'O''Brien', and a null Value becomes ''.
                    return "'" + Value?.Replace("'", "''") + "'";
                default:
                    throw new InvalidOperationException("Unknown DbType");
            }
        }
    }
}
