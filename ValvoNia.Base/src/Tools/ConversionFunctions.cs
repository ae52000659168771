using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Text;
using ValvoNia.Base.Enums;

namespace ValvoNia.Base.Tools
{
    /// <summary>
    /// Conversions between the stored metric values (millimetres, kilograms) and the imperial
    /// ones (inches, pounds), the feet-and-inches texts, and the tolerant reading and writing of
    /// numbers.
    /// </summary>
    public static partial class ConversionFunctions
    {
        /// <summary>Millimetres in one inch.</summary>
        private const double MmPerInch = 25.4;

        /// <summary>Kilograms in one pound.</summary>
        private const double KgPerPound = 0.45359237;

        /// <summary>Metres in one foot.</summary>
        private const double MPerFoot = 0.3048;

        /// <summary>Square millimetres in one square inch.</summary>
        private const double Mm2PerInch2 = MmPerInch * MmPerInch;

        /// <summary>Cubic millimetres in one cubic inch.</summary>
        private const double Mm3PerInch3 = MmPerInch * MmPerInch * MmPerInch;

        /// <summary>Kilometres in one mile.</summary>
        private const double KmPerMile = 1.609344;

        private const string Base36Digits = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ";

        public static double MmToInches(this double mm)
        {
            return mm / MmPerInch;
        }

        public static double InchesToMm(this double inches)
        {
            return inches * MmPerInch;
        }

        public static double FeetToMm(double feet)
        {
            return feet * 12 * MmPerInch;
        }

        /// <summary>
        /// Kilograms to pounds (the value shown to an imperial user).
        /// </summary>
        public static double SetWeight(this double kg)
        {
            return kg / KgPerPound;
        }

        /// <summary>
        /// Pounds back to kilograms (the value stored).
        /// </summary>
        public static double GetWeight(double pounds)
        {
            return pounds * KgPerPound;
        }

        /// <summary>
        /// Kilograms to pounds for the rates (per hour, per year).
        /// </summary>
        public static double SetWeight2(double kg)
        {
            return kg / KgPerPound;
        }

        public static double GetWeight2(double pounds)
        {
            return pounds * KgPerPound;
        }

        /// <summary>mm² to in².</summary>
        public static double SetArea(double mm2)
        {
            return mm2 / Mm2PerInch2;
        }

        public static double GetArea(double inch2)
        {
            return inch2 * Mm2PerInch2;
        }

        /// <summary>Section, mm² to in².</summary>
        public static double SetSection(double mm2)
        {
            return mm2 / Mm2PerInch2;
        }

        public static double GetSection(double inch2)
        {
            return inch2 * Mm2PerInch2;
        }

        /// <summary>mm³ to in³.</summary>
        public static double SetVolume(double mm3)
        {
            return mm3 / Mm3PerInch3;
        }

        public static double GetVolume(double inch3)
        {
            return inch3 * Mm3PerInch3;
        }

        /// <summary>kg/m to lbs/ft.</summary>
        public static double SetPoidLineaire(double kgPerM)
        {
            return kgPerM / KgPerPound * MPerFoot;
        }

        public static double GetPoidLineaire(double lbsPerFt)
        {
            return lbsPerFt * KgPerPound / MPerFoot;
        }

        /// <summary>mm²/m to in²/ft.</summary>
        public static double SetSurfaceLineaire(double mm2PerM)
        {
            return mm2PerM / Mm2PerInch2 * MPerFoot;
        }

        public static double GetSurfaceLineaire(double inch2PerFt)
        {
            return inch2PerFt * Mm2PerInch2 / MPerFoot;
        }

        /// <summary>kg/mm² to lbs/in².</summary>
        public static double SetPoidsSurfacique(double kgPerMm2)
        {
            return kgPerMm2 / KgPerPound * Mm2PerInch2;
        }

        /// <summary>Cutting speed, m/min to ft/min.</summary>
        public static double SetVitesseCoupe(double mPerMin)
        {
            return mPerMin / MPerFoot;
        }

        public static double GetVitesseCoupe(double ftPerMin)
        {
            return ftPerMin * MPerFoot;
        }

        /// <summary>Transport distance, km to miles.</summary>
        public static double SetDistance(double km)
        {
            return km / KmPerMile;
        }

        public static double GetDistance(double miles)
        {
            return miles * KmPerMile;
        }

        /// <summary>
        /// Reads a number written with a dot or a comma as decimal sign; blank or unreadable text
        /// gives 0.
        /// </summary>
        public static double StringToDouble(this string text)
        {
            double value;
            if (string.IsNullOrWhiteSpace(text)) return 0;
            if (double.TryParse(text.Trim().Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out value))
            {
                return value;
            }
            return 0;
        }

        /// <summary>
        /// Reads a whole number; blank or unreadable text gives 0.
        /// </summary>
        public static int StringToInt(this string text)
        {
            int value;
            if (string.IsNullOrWhiteSpace(text)) return 0;
            return int.TryParse(text.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : 0;
        }

        /// <summary>
        /// Writes value rounded to nbDecimal decimals, all of them written, with separator as
        /// decimal sign.
        /// </summary>
        public static string DoubleToString(double value, int nbDecimal, string separator = ".")
        {
            if (nbDecimal < 0) nbDecimal = 0;
            string text = System.Math.Round(value, nbDecimal, MidpointRounding.AwayFromZero).ToString("F" + nbDecimal, CultureInfo.InvariantCulture);
            return separator == "." ? text : text.Replace(".", separator);
        }

        public static bool IsNullOrDbNull(object value)
        {
            return value == null || value == DBNull.Value;
        }

        /// <summary>
        /// A value read from the database as a number: null or DBNull give 0.
        /// </summary>
        public static double ZeroSiNull(this object value)
        {
            if (IsNullOrDbNull(value)) return 0;
            return ToDouble(value);
        }

        /// <summary>
        /// A value read from the database as a text: null or DBNull give an empty text.
        /// </summary>
        public static string EmptySiNull(this object value)
        {
            if (IsNullOrDbNull(value)) return string.Empty;
            return value.ToString();
        }

        /// <summary>
        /// A value read from the database as a number, with a dot or a comma as decimal sign;
        /// null, DBNull or unreadable values give 0.
        /// </summary>
        public static double ToDouble(object value)
        {
            if (IsNullOrDbNull(value)) return 0;
            if (value is IConvertible && !(value is string))
            {
                try
                {
                    return Convert.ToDouble(value, CultureInfo.InvariantCulture);
                }
                catch (Exception)
                {
                    return 0;
                }
            }
            return StringToDouble(value.ToString());
        }

        /// <summary>
        /// Writes value in base 36 (digits then upper-case letters).
        /// </summary>
        public static string ToBase36(long value)
        {
            return ConvertToBase(value, 36);
        }

        /// <summary>
        /// Writes value in the given base (2 to 36), with digits then upper-case letters.
        /// </summary>
        public static string ConvertToBase(long value, int toBase)
        {
            if (toBase < 2 || toBase > Base36Digits.Length) throw new ArgumentOutOfRangeException(nameof(toBase));
            if (value == 0) return "0";
            bool negative = value < 0;
            ulong rest = negative ? (ulong)(-(value + 1)) + 1 : (ulong)value;
            StringBuilder text = new StringBuilder();
            while (rest > 0)
            {
                text.Insert(0, Base36Digits[(int)(rest % (ulong)toBase)]);
                rest /= (ulong)toBase;
            }
            if (negative) text.Insert(0, '-');
            return text.ToString();
        }

        /// <summary>
        /// Reads a base 36 text (letters in either case); a character that is no base 36 digit
        /// throws FormatException.
        /// </summary>
        public static long FromBase36(string text)
        {
            text = (text ?? string.Empty).Trim().ToUpperInvariant();
            bool negative = text.StartsWith("-");
            if (negative) text = text.Substring(1);
            if (text.Length == 0) throw new FormatException("Empty base 36 text");
            long value = 0;
            foreach (char c in text)
            {
                int digit = Base36Digits.IndexOf(c);
                if (digit < 0) throw new FormatException("'" + c + "' is no base 36 digit");
                value = checked(value * 36 + digit);
            }
            return negative ? -value : value;
        }

        /// <summary>
        /// The denominator of the inch fractions for a rounding setting (ImperialRound): 1 gives
        /// eighths, 2 sixteenths, 3 thirty-seconds, 4 sixty-fourths; 0 (none) gives 0.
        /// </summary>
        private static int FractionDenominator(int round)
        {
            if (round <= 0) return 0;
            return 1 << (System.Math.Min(round, 4) + 2);
        }

        /// <summary>
        /// Snaps a length in millimetres to the nearest inch fraction of the rounding setting;
        /// with no rounding the value is kept.
        /// </summary>
        public static double SetFraction(double mm, int round)
        {
            int den = FractionDenominator(round);
            if (den == 0) return mm;
            return System.Math.Round(mm / MmPerInch * den, MidpointRounding.AwayFromZero) / den * MmPerInch;
        }

        public static string SetPiedPouce(this double mm)
        {
            return SetPiedPouce(mm, 2, Param.UnitRnd);
        }

        public static string SetPiedPouce(double mm, int precision)
        {
            return SetPiedPouce(mm, precision, Param.UnitRnd);
        }

        /// <summary>
        /// Writes a length in millimetres as feet and inches: 469.9 gives 1'-6 1/2" (rounded to
        /// sixteenths), 12.7 gives 1/2". With a rounding setting (ImperialRound) the inches get the
        /// nearest fraction of it; without, they are written with up to precision decimals
        /// (1'-6.25").
        /// </summary>
        public static string SetPiedPouce(double mm, int precision, int round)
        {
            if (double.IsNaN(mm) || double.IsInfinity(mm)) return string.Empty;
            string sign = mm < 0 ? "-" : string.Empty;
            double inches = System.Math.Abs(mm) / MmPerInch;
            long feet;
            string inchText;
            int den = FractionDenominator(round);
            if (den > 0)
            {
                long units = (long)System.Math.Round(inches * den, MidpointRounding.AwayFromZero);
                feet = units / (12L * den);
                long rest = units % (12L * den);
                long whole = rest / den;
                long num = rest % den;
                long d = den;
                while (num > 0 && num % 2 == 0)
                {
                    num /= 2;
                    d /= 2;
                }
                if (num == 0) inchText = whole.ToString(CultureInfo.InvariantCulture);
                else if (whole == 0 && feet == 0) inchText = num + "/" + d;
                else inchText = whole + " " + num + "/" + d;
            }
            else
            {
                if (precision < 0) precision = 0;
                double rounded = System.Math.Round(inches, precision, MidpointRounding.AwayFromZero);
                feet = (long)System.Math.Floor(rounded / 12);
                double rest = System.Math.Round(rounded - feet * 12, precision, MidpointRounding.AwayFromZero);
                inchText = rest.ToString("0." + new string('#', precision), CultureInfo.InvariantCulture);
            }
            if (sign.Length > 0 && feet == 0 && inchText == "0") sign = string.Empty;
            return sign + (feet > 0 ? feet.ToString(CultureInfo.InvariantCulture) + "'-" : string.Empty) + inchText + "\"";
        }

        /// <summary>
        /// Reads a feet-and-inches text into millimetres: 1'-6 1/2", 1' 6.5", 18", 6 1/2, 1/2, or
        /// the plain form "feet inches fraction" (1 6 1/2). A number alone is in inches; two
        /// numbers are feet and inches unless the second is a fraction. Unreadable text gives 0.
        /// </summary>
        public static double GetPiedPouce(this string text)
        {
            double mm;
            return TryReadPiedPouce(text, out mm) ? mm : 0;
        }

        /// <summary>
        /// True when GetPiedPouce can read the text.
        /// </summary>
        public static bool CanBePiedPouce(string text)
        {
            double mm;
            return TryReadPiedPouce(text, out mm);
        }

        private static bool TryReadPiedPouce(string text, out double mm)
        {
            mm = 0;
            if (string.IsNullOrWhiteSpace(text)) return false;
            string s = text.Trim().Replace("\"", " ").Replace("''", " ").Trim();
            bool negative = s.StartsWith("-");
            if (negative) s = s.Substring(1).Trim();
            if (s.Length == 0) return false;
            double feet = 0;
            int quote = s.IndexOf('\'');
            if (quote >= 0)
            {
                string feetText = s.Substring(0, quote).Trim();
                if (!TryReadNumber(feetText, out feet)) return false;
                s = s.Substring(quote + 1).Trim();
                if (s.StartsWith("-")) s = s.Substring(1).Trim();
            }
            string[] parts = s.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            double inches = 0;
            if (quote < 0 && parts.Length == 3)
            {
                double whole, fraction;
                if (!TryReadNumber(parts[0], out feet) || !TryReadNumber(parts[1], out whole) || !TryReadFraction(parts[2], out fraction)) return false;
                inches = whole + fraction;
            }
            else if (parts.Length == 2)
            {
                double first, second;
                if (!TryReadNumber(parts[0], out first)) return false;
                if (TryReadFraction(parts[1], out second))
                {
                    inches = first + second;
                }
                else if (quote < 0 && TryReadNumber(parts[1], out second))
                {
                    feet = first;
                    inches = second;
                }
                else
                {
                    return false;
                }
            }
            else if (parts.Length == 1)
            {
                if (!TryReadFraction(parts[0], out inches) && !TryReadNumber(parts[0], out inches)) return false;
            }
            else if (parts.Length != 0)
            {
                return false;
            }
            mm = (feet * 12 + inches) * MmPerInch;
            if (negative) mm = -mm;
            return true;
        }

        /// <summary>
        /// A length read from a text in the given unit, in millimetres: feet and inches for
        /// imperial, a plain number otherwise; blank or unreadable text gives defaultValue.
        /// </summary>
        public static double GetValueImperialOrMetrique(Unite unit, string text, double defaultValue)
        {
            double value;
            if (string.IsNullOrWhiteSpace(text)) return defaultValue;
            if (unit == Unite.Imperial)
            {
                return TryReadPiedPouce(text, out value) ? value : defaultValue;
            }
            return TryReadNumber(text.Trim(), out value) ? value : defaultValue;
        }

        /// <summary>
        /// Reads a tinyint (0 to 255); blank, unreadable or out-of-range text gives 0.
        /// </summary>
        public static byte StringToTinyint(string text)
        {
            byte value;
            if (string.IsNullOrWhiteSpace(text)) return 0;
            return byte.TryParse(text.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : (byte)0;
        }

        /// <summary>
        /// The parts of a text cut at separator, each trimmed, empty ones left out.
        /// </summary>
        public static List<string> StringToListString(string text, char separator)
        {
            List<string> list = new List<string>();
            if (string.IsNullOrEmpty(text)) return list;
            foreach (string part in text.Split(separator))
            {
                if (part.Trim().Length > 0) list.Add(part.Trim());
            }
            return list;
        }

        /// <summary>
        /// The text with its accented letters written without their accents (é gives e).
        /// </summary>
        public static string convertWithoutAccent(string text)
        {
            if (string.IsNullOrEmpty(text)) return text;
            StringBuilder result = new StringBuilder(text.Length);
            foreach (char c in text.Normalize(NormalizationForm.FormD))
            {
                if (CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark) result.Append(c);
            }
            return result.ToString().Normalize(NormalizationForm.FormC);
        }

        /// <summary>
        /// A duration in seconds.
        /// </summary>
        public static int GetSeconds(int hours, int minutes, int seconds)
        {
            return hours * 3600 + minutes * 60 + seconds;
        }

        /// <summary>
        /// The number format of texts that other programs and filters read: a dot as decimal sign,
        /// whatever the culture of the thread.
        /// </summary>
        public static NumberFormatInfo NumberFormatInfo()
        {
            return CultureInfo.InvariantCulture.NumberFormat;
        }

        /// <summary>
        /// Rounds value up at its digits-th decimal (1.231 at 2 gives 1.24); with awayFromZero a
        /// negative value is rounded away from zero too (-1.231 gives -1.24), else towards it.
        /// </summary>
        public static double RoundCeiling(double value, int digits, bool awayFromZero)
        {
            double factor = System.Math.Pow(10, digits);
            // The product is first rounded far below the wanted decimal, so that 1.2 * 100 taken as
            // 120.00000000000001 does not go up to 121.
            if (awayFromZero && value < 0)
            {
                return -System.Math.Ceiling(System.Math.Round(-value * factor, 9)) / factor;
            }
            return System.Math.Ceiling(System.Math.Round(value * factor, 9)) / factor;
        }

        /// <summary>
        /// The bytes of a text (UTF-8).
        /// </summary>
        public static byte[] StringToByte(this string text)
        {
            return text == null ? null : System.Text.Encoding.UTF8.GetBytes(text);
        }

        /// <summary>
        /// The text of bytes written by StringToByte.
        /// </summary>
        public static string ByteToString(this byte[] bytes)
        {
            return bytes == null ? null : System.Text.Encoding.UTF8.GetString(bytes);
        }

        /// <summary>
        /// Compresses bytes (gzip) for storing in the database.
        /// </summary>
        public static byte[] ByteZip(this byte[] bytes)
        {
            if (bytes == null) return null;
            using (MemoryStream output = new MemoryStream())
            {
                using (GZipStream zip = new GZipStream(output, CompressionMode.Compress))
                {
                    zip.Write(bytes, 0, bytes.Length);
                }
                return output.ToArray();
            }
        }

        /// <summary>
        /// The bytes that ByteZip compressed; null when the bytes are not compressed ones.
        /// </summary>
        public static byte[] ByteUnzip(this byte[] bytes)
        {
            if (bytes == null) return null;
            try
            {
                using (GZipStream zip = new GZipStream(new MemoryStream(bytes), CompressionMode.Decompress))
                using (MemoryStream output = new MemoryStream())
                {
                    zip.CopyTo(output);
                    return output.ToArray();
                }
            }
            catch (InvalidDataException)
            {
                return null;
            }
            catch (IOException)
            {
                // Mono reports bytes that are not gzip data as an IOException.
                return null;
            }
        }

        /// <summary>
        /// Draws a metafile on a bitmap of its size, over the background colour.
        /// </summary>
        public static Bitmap ConvertMetafileToBitmap(Metafile metafile, Color background)
        {
            Bitmap bitmap = new Bitmap(metafile.Width, metafile.Height);
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                graphics.Clear(background);
                graphics.DrawImage(metafile, 0, 0, metafile.Width, metafile.Height);
            }
            return bitmap;
        }

        private static bool TryReadNumber(string text, out double value)
        {
            return double.TryParse(text.Replace(',', '.'), NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out value);
        }

        private static bool TryReadFraction(string text, out double value)
        {
            value = 0;
            string[] parts = text.Split('/');
            int num, den;
            if (parts.Length != 2
                || !int.TryParse(parts[0], NumberStyles.None, CultureInfo.InvariantCulture, out num)
                || !int.TryParse(parts[1], NumberStyles.None, CultureInfo.InvariantCulture, out den)
                || den == 0)
            {
                return false;
            }
            value = (double)num / den;
            return true;
        }
    }
}
