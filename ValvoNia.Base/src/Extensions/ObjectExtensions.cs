/*
 * Converts untyped values into strings, numbers, booleans, dates, enums, bitmaps and unit enums,
 * and reads XML serialization names off properties by reflection. Most numeric, date and string
 * converters follow one pattern: a NullOrDbNull check returns the fallback, the value's ToString
 * text goes through a TryParse, and a catch-all turns any exception into the fallback, so those
 * converters do not throw. The enum converters differ: a default of the wrong type raises
 * ArgumentException, and a parse failure is rethrown when no default was given. Every method is
 * static and keeps no state, so calls can come in any order.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;

namespace ValvoNia.Base.Extensions
{
    public static partial class ObjectExtensions
    {
        /// <summary>
        /// Plain null tests, so a chain of checks reads as calls on the value.
        /// </summary>
        public static bool IsNull(this Object value)
        {
            return value == null;
        }

        public static bool IsNotNull(this Object value)
        {
            return value != null;
        }

        public static String ToTrim(this Object value)
        {
            return value.ToTrimmedString();
        }

        /// <summary>
        /// Unlike ToStringValue there is no catch here, and trimming keeps whitespace-only text as
        /// an empty string rather than null, so "  " gives "".
        /// </summary>
        public static String ToTrimNullable(this Object value)
        {
            if (value.IsNullOrDbNull()) { return null; }
            return Convert.ToString(value).Trim();
        }

        /// <summary>
        /// The text or value is parsed as Unite with Metrique as the default, so only a value that
        /// parses to Imperial gives inches; null, empty or unparsable input falls back to Metrique
        /// and gives millimetres.
        /// </summary>
        public static UOM ToUOM(this Object value)
        {
            return value.ToEnumVal<Unite>(Unite.Metrique) == Unite.Imperial
                       ? UOM.@in
                       : UOM.mm;
        }

        /// <summary>
        /// Same choice as ToUOM but for weight: only Imperial gives pounds, everything else,
        /// including bad input, gives kilograms.
        /// </summary>
        public static UOW ToUOW(this Object value)
        {
            return value.ToEnumVal<Unite>(Unite.Metrique) == Unite.Imperial
                       ? UOW.lb
                       : UOW.kg;

        }

        public static T ToEnumVal<T>(this Object parameter)
        {
            return (T)parameter.ToEnumVal(typeof(T), null);
        }

        public static T ToEnumVal<T>(this Object parameter, T defaultValue)
        {
            return (T)parameter.ToEnumVal(typeof(T), defaultValue);
        }

        /// <summary>
        /// The type check sits outside the try, so a default whose runtime type differs from
        /// enumType always escapes as ArgumentException. Enum.Parse also accepts numeric text, so
        /// "2" yields the member with value 2 whether or not it is defined.
        /// </summary>
        public static Object ToEnumVal(this Object parameter, Type enumType, Object defaultValue = null)
        {
            if (defaultValue != null)
            {
                if (defaultValue.GetType() != enumType) { throw new ArgumentException(); }
            }
            try
            {
                // With a null default this branch falls through, and parsing the null value then
                // fails in the catch below, which rethrows because there is no default.
                if (parameter.NullOrDbNull())
                {
                    if (defaultValue != null)
                    {
                        return defaultValue;
                    }
                }

                if (parameter is string)
                {
                    if (String.IsNullOrEmpty((String)parameter))
                    {
                        return defaultValue;
                    }
                }
                // Parse failures land in the catch: with a default the caller gets it back,
                // otherwise the original exception is rethrown unchanged.
                return Enum.Parse(enumType, parameter.ToString());
            }
            catch
            {
                if (defaultValue != null) { return defaultValue; }
                throw;
            }
        }

        /// <summary>
        /// propertyName must name a public property of the runtime type, or GetProperty yields null
        /// and the call throws. The property name itself is returned when no XmlAttribute is
        /// present or its AttributeName is empty.
        /// </summary>
        public static String GetXmlAttributeName(this Object obj, String propertyName)
        {
            var attrib = (XmlAttributeAttribute[])obj.GetType().GetProperty(propertyName).GetCustomAttributes(typeof(XmlAttributeAttribute), false);
            return attrib.Length == 0 || String.IsNullOrEmpty(attrib[0].AttributeName)
                       ? propertyName
                       : attrib[0].AttributeName;
        }

        public static String GetXmlElementName(this Object obj, String propertyName)
        {
            var attrib = (XmlElementAttribute[])obj.GetType().GetProperty(propertyName).GetCustomAttributes(typeof(XmlElementAttribute), false);
            return attrib.Length == 0 || String.IsNullOrEmpty(attrib[0].ElementName)
                       ? propertyName
                       : attrib[0].ElementName;
        }

        /// <summary>
        /// Unlike the two methods above, a present attribute's ElementName is returned as set, with
        /// no fallback to the property name when it is empty.
        /// </summary>
        public static String GetXmlArrayAttributeName(this Object obj, String propertyName)
        {
            var attrib = (XmlArrayAttribute[])obj.GetType().GetProperty(propertyName).GetCustomAttributes(typeof(XmlArrayAttribute), false);
            return attrib.Length == 0
                       ? propertyName
                       : attrib[0].ElementName;
        }

        public static String GetXmlArrayItemAttributeName(this Object obj, String propertyName)
        {
            var attrib = (XmlArrayItemAttribute[])obj.GetType().GetProperty(propertyName).GetCustomAttributes(typeof(XmlArrayItemAttribute), false);
            return attrib.Length == 0
                       ? propertyName
                       : attrib[0].ElementName;
        }

        /// <summary>
        /// Instance ToString() always wins overload resolution, so this extension is reached only
        /// when a string argument is passed; a non-null value ignores the default, even if its own
        /// text is empty.
        /// </summary>
        public static String ToString(this Object parametre, String defaultValue)
        {
            return parametre == null
                       ? defaultValue
                       : parametre.ToString();
        }

        public static byte ToByte(this Object parametre, byte defaultValue = 0)
        {
            try
            {
                if (parametre.NullOrDbNull()) { return defaultValue; }
                byte returnval;
                // Parsing uses the current culture and the byte range, so "42" gives 42 while
                // "300" or "-1" return the default.
                if (byte.TryParse(parametre.ToString(), out returnval))
                {
                    return returnval;
                }
                return defaultValue;
            }
            catch
            {
                return defaultValue;
            }
        }
        /// <summary>
        /// DebuggerStepThrough makes the debugger step over this body instead of into it.
        /// </summary>
        [DebuggerStepThrough]
        public static int ToInt32(this Object parametre, int defaultValue = 0)
        {
            try
            {
                if (parametre.NullOrDbNull()) { return defaultValue; }
                int returnval;
                // No rounding happens: a double 12.5 becomes "12.5", which int.TryParse rejects,
                // so the default is returned.
                if (int.TryParse(parametre.ToString(), out returnval))
                {
                    return returnval;
                }
                return defaultValue;
            }
            catch
            {
                return defaultValue;
            }
        }
        [DebuggerStepThrough]
        public static int? ToInt32Nullable(this Object parametre)
        {
            try
            {
                if (parametre.NullOrDbNull()) { return null; }
                int returnval;
                // Text that does not parse as an int gives null, keeping it apart from a real
                // zero.
                if (int.TryParse(parametre.ToString(), out returnval))
                {
                    return returnval;
                }
                return null;
            }
            catch
            {
                return default(Int32?);
            }
        }

        [DebuggerStepThrough]
        public static long ToInt64(this Object parametre, int defaultValue = 0)
        {
            try
            {
                if (parametre.NullOrDbNull()) { return defaultValue; }
                long returnval;
                if (long.TryParse(parametre.ToString(), out returnval))
                {
                    return returnval;
                }
                return defaultValue;
            }
            catch
            {
                return defaultValue;
            }
        }

        public static Boolean ToBoolean(this Object parametre, Boolean defaultValue = false)
        {
            try
            {
                // A real Boolean is returned before the null check. Otherwise only text "0" or "1"
                // is accepted, so int 1 gives true, while "true" throws InvalidCastException and
                // the catch returns the default.
                if (parametre is Boolean) { return (Boolean)parametre; }
                if (parametre.NullOrDbNull()) { return defaultValue; }
                if (parametre.ToString() == "0") { return false; }
                if (parametre.ToString() == "1") { return true; }
                throw new InvalidCastException();
            }
            catch
            {
                return defaultValue;
            }
        }

        [DebuggerStepThrough]
        public static Decimal ToDecimal(this Object parametre, Decimal defaultValue = 0)
        {
            try
            {
                if (parametre.NullOrDbNull()) { return defaultValue; }
                Decimal returnval;
                // Decimal.TryParse runs in the current culture, so the accepted decimal separator
                // depends on the thread's culture.
                if (Decimal.TryParse(parametre.ToString(), out returnval))
                {
                    return returnval;
                }
                return defaultValue;
            }
            catch
            {
                return defaultValue;
            }
        }

        [DebuggerStepThrough]
        public static Double ToDoubleEx(this Object parametre, Double defaultValue = 0)
        {
            try
            {
                if (parametre.NullOrDbNull()) { return defaultValue; }
                Double returnval;
                // Commas are turned into dots before an invariant parse, so "1,5" and "1.5" both
                // give 1.5 in any culture; "1.234,5" becomes "1.234.5" and returns the default.
                if (Double.TryParse(parametre.ToString().Replace(',', '.'), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out returnval))
                {
                    return returnval;
                }
                return defaultValue;
            }
            catch
            {
                return defaultValue;
            }
        }

        [DebuggerStepThrough]
        public static Double ToDouble(this Object parametre, Double defaultValue = 0)
        {
            try
            {
                if (parametre.NullOrDbNull()) return defaultValue;
                Double returnval;
                if (Double.TryParse(parametre.ToString(), out returnval))
                {
                    return returnval;
                }
                return defaultValue;
            }
            catch
            {
                return defaultValue;
            }
        }
       
        public static double? ToDoubleNullable(this Object objectValue)
        {
            try
            {
                if (objectValue.NullOrDbNull()) { return default(Double?); }
                Double returnval;
                if (Double.TryParse(objectValue.ToString().Replace(',', '.'), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out returnval))
                {
                    return returnval;
                }
                return default(Double?);
            }
            catch
            {
                return default(Double?);
            }
        }

        [DebuggerStepThrough]
        public static Bitmap ToBitmap(this Object parametre, Bitmap defaultValue = null)
        {
            try
            {
                if (!parametre.IsNullOrDbNull())
                {
                    // Only byte arrays are decoded; any other type, including an existing Bitmap,
                    // returns the default, and bytes GDI+ cannot decode throw inside the try and
                    // return the default too.
                    if (parametre is Byte[])
                    {
                        // The stream stays open because GDI+ reads from it for the life of the Bitmap.
                        var ms = new MemoryStream((Byte[])parametre);
                        return new Bitmap(ms, true);
                    }
                }
                return defaultValue;
            }
            catch
            {
                return defaultValue;
            }
        }

        public static T ToEnumType<T>(this Object parametre, T defaultValue)
        {
            return (T)parametre.ToEnumType(typeof(T), defaultValue);
        }

        public static T ToEnumType<T>(this Object parametre)
        {
            return (T)parametre.ToEnumType(typeof(T), null);
        }

        /// <summary>
        /// Works like ToEnumVal, but a Nullable enum type is unwrapped after the default check, and
        /// Profile_Category gets its own character-based conversion.
        /// </summary>
        public static Object ToEnumType(this Object parametre, Type enumType, Object defaultValue = null)
        {
            if (defaultValue != null)
            {
                if (defaultValue.GetType() != enumType) { throw new ArgumentException(); }
            }
            try
            {
                if (parametre.NullOrDbNull())
                {
                    if (defaultValue != null)
                    {
                        return defaultValue;
                    }
                }

                if (parametre is string)
                {
                    if (String.IsNullOrEmpty((String)parametre))
                    {
                        return defaultValue;
                    }
                }
                if (Nullable.GetUnderlyingType(enumType) != null)
                {
                    enumType = Nullable.GetUnderlyingType(enumType);
                }
                if (enumType == typeof(Profile_Category))
                {
                    if (parametre is Profile_Category) { return parametre; }
                    // The first character's code becomes the enum value with no defined-value
                    // check, so "B12" casts code 66; empty strings already returned above.
                    return (Profile_Category)parametre.ToString()[0];
                }
                return Enum.Parse(enumType, parametre.ToString());
            }
            catch
            {
                if (defaultValue != null) { return defaultValue; }
                throw;
            }
        }

        public static DateTime? ToDateTimeNullable(this Object parametre)
        {
            try
            {
                // Convert.ToDateTime parses strings in the current culture; a value it cannot
                // convert, such as an int, throws and yields null.
                if (!parametre.NullOrDbNull()) { return Convert.ToDateTime(parametre); }
            }
            catch
            {
                return null;
            }
            return null;
        }

        public static DateTime ToDateTime(this Object parametre, Boolean fallbackMin = true)
        {
            try
            {
                // fallbackMin picks MinValue or MaxValue, and the same choice is used both for a
                // null value and for one that fails conversion.
                if (parametre.NullOrDbNull()) { return fallbackMin ? DateTime.MinValue : DateTime.MaxValue; }
                return Convert.ToDateTime(parametre);
            }
            catch
            {
                return fallbackMin ? DateTime.MinValue : DateTime.MaxValue;
            }
        }

        /// <summary>
        /// This method has no try/catch, so an exception raised inside, for example by ToString,
        /// reaches the caller.
        /// </summary>
        public static Profile_Category ToProfileCategory(this Object parametre, Profile_Category defaultCategory = Profile_Category.Null)
        {
            if (parametre.IsNullOrDbNull()) { return defaultCategory; }
            if (parametre is Profile_Category)
            {
                return (Profile_Category)parametre;
            }
            if (parametre.ToString().Length == 0) { return defaultCategory; }
            // The first character's code is the candidate enum value, checked with Enum.IsDefined,
            // so a character matching no member returns the default instead of an undefined value.
            int resultValue = parametre.ToString().ToCharArray()[0];
            if (Enum.IsDefined(typeof(Profile_Category), resultValue))
            {
                return (Profile_Category)resultValue;
            }
            return defaultCategory;
        }

        /// <summary>
        /// Same parsing as ToInt64, but the default is itself an Int64.
        /// </summary>
        public static Int64 ToLong(this Object parametre, Int64 defaultValue = 0)
        {
            try
            {
                if (parametre.NullOrDbNull()) { return defaultValue; }
                Int64 returnval;
                if (Int64.TryParse(parametre.ToString(), out returnval))
                {
                    return returnval;
                }
                return defaultValue;
            }
            catch
            {
                return defaultValue;
            }
        }
        public static Boolean IsNullOrDbNull(this Object parametre)
        {
            return CompareFunctions.NullOrDbNull(parametre);

        }
        // The negation under the name another version's pieces call (NormeLin.Plm Part_Row).
        public static Boolean IsNotNullOrDbNull(this Object parametre) => !IsNullOrDbNull(parametre);

        public static String ToStringValue(this Object parametre, String defaultValue = null)
        {
            try
            {
                if (parametre.IsNullOrDbNull()) { return defaultValue; }
                // Whitespace-only text is trimmed to an empty string rather than replaced by the
                // default.
                return parametre.ToString().Trim();
            }
            catch
            {
                return defaultValue;
            }
        }

    }
}
