/*
 * Produces the text spellings an imperial or metric dimension such as "1 1/4 x 3" can take.
 * DimensionVariants splits the value on x or X, expands each imperial piece through
 * ImperialVariants, and joins every combination with every separator spelling through Multiply.
 * ImperialVariants(string) converts the text to millimetres with MilimetersFromImperial, then back
 * to inches as decimal and fractional strings. The shared Precision field decides, in both the
 * decimal and the fraction steps, when a remainder counts as zero.
 */
namespace Jalvavel.Interfaces.SollaVio.Tools
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;

    public static class Standardize
    {
        /// <summary>
        /// Tolerance in inches shared by every call; a fractional part at or below it is treated as
        /// whole. It starts at zero, so any nonzero remainder counts until a caller sets it.
        /// </summary>
        public static decimal Precision;

        /// <summary>
        /// For two imperial pieces with a and b spellings the result holds a × 6 × b strings,
        /// ordered by the first piece. Metric pieces are kept only as trimmed text. Input with no
        /// pieces, such as "x", leaves the seed entry alone, and a null input throws.
        /// </summary>
        public static List<string> DimensionVariants(string original, bool metric = false)
        {
            var splitedOriginal = original.Split(new char[] { 'x', 'X' }, StringSplitOptions.RemoveEmptyEntries);
            var variants = new List<string>[splitedOriginal.Length];
            for (var i = 0; i < splitedOriginal.Length; i++)
            {
                if (!metric)
                    variants[i] = ImperialVariants(splitedOriginal[i]);
                else
                    variants[i] = new List<string>() { splitedOriginal[i].Trim() };
            }

            // Separators are added only between pieces, never before the first.
            var splitVariants = new List<string>() { "*", "x", "X", " * ", " x ", " X " };
            var result = new List<string>() { "" };
            for (var i = 0; i < splitedOriginal.Length; i++)
            {
                if (i != 0)
                    result = Multiply(result, splitVariants);
                result = Multiply(result, variants[i]);
            }

            return result;
        }

        /// <summary>
        /// Every entry of a followed by every entry of b, so the count is a.Count × b.Count and an
        /// empty b empties the result.
        /// </summary>
        private static List<string> Multiply(List<string> a, List<string> b)
        {
            var result = new List<string>();
            foreach (var a1 in a)
                foreach (var b1 in b)
                    result.Add(a1 + b1);

            return result;
        }

        /// <summary>
        /// Round-trips the text through millimetres, so "1-1/4", "1 1/4" and "1.25" all yield the
        /// same list.
        /// </summary>
        public static List<string> ImperialVariants(string imperialValue)
        {
            return ImperialVariants(MilimetersFromImperial(imperialValue));
        }

        public static List<string> ImperialVariants(decimal milimetres)
        {
            var result = new List<string>();
            var inches = milimetres / 25.4M;
            var fractional = inches - Math.Truncate(inches);

            // The # placeholder drops a leading zero, so 12.7 mm (0.5 in) gives ".500", ".50" and
            // ".5"; whole values get one spelling with no decimals.
            if (fractional > Precision)
            {
                result.Add(string.Format(new CultureInfo("en-US", false), @"{0:#.000}", inches));
                result.Add(string.Format(new CultureInfo("en-US", false), @"{0:#.00}", inches));
                result.Add(string.Format(new CultureInfo("en-US", false), @"{0:#.0}", inches));
            }
            else
                result.Add(string.Format(new CultureInfo("en-US", false), @"{0:#}", inches));

            var fraction = "";
            if (fractional > Precision)
            {
                // Doubles the remainder and the denominator until the remainder is whole; for 0.5
                // one step gives 1.0 over 2, hence "1/2". The loop exits once the denominator
                // passes 64, so 128 is the largest tried, and because it stops at the first whole
                // result, with zero Precision the fraction is in lowest terms.
                var denominator = 1;
                do
                {
                    fractional *= 2;
                    denominator *= 2;
                } while (fractional - Math.Truncate(fractional) > Precision && denominator <= 64);

                // With zero Precision a remainder that never becomes whole, such as a third, adds
                // no fraction form.
                if (fractional - Math.Truncate(fractional) <= Precision)
                    fraction = string.Format("{0}/{1}", Math.Truncate(fractional), denominator);
            }

            if(fraction.Length > 0)
            {
                // compound fraction with whole inches, e.g. 1 1/4, add hyphen
                if (Math.Truncate(inches) > 0)
                {
                    result.Add(string.Format("{0} {1}", Math.Truncate(inches), fraction));
                    result.Add(string.Format("{0}-{1}", Math.Truncate(inches), fraction));
                }
                else // no whole inches in this representation, e.g. 1/2 or 3/4
                    result.Add(string.Format("{0}", fraction));
            }

            return result;
        }

        /// <summary>
        /// The local fraction holds the whole-inch text and remainder the rest. Tracing "1 1/4":
        /// fraction "1", remainder "1/4", giving 25.4 + 6.35 = 31.75. Parts that fail to parse add
        /// nothing, so unreadable text gives 0.
        /// </summary>
        public static decimal MilimetersFromImperial(string imperialValue)
        {
            var separatorChars = new char[] { ' ', '-', '.' };
            //string hold whole and fractional parts of imperial value to be converted to milimeters
            string wholeNumberPart = "";
            string fraction = null;
            string remainder = null;
            bool numerator = false; // indicates that a fraction sign was found

            // trim leading and trailing white spaces from input
            imperialValue = imperialValue.Trim();
            var value = imperialValue;

            // parse input one character at a time
            for (int i = 0; i < value.Length; i++)
            {
                // A separator moves the text read so far into fraction and starts a new segment;
                // with several separators only the segment before the last one counts as whole
                // inches. A '.' leaves numerator as it was.
                if (Array.Exists(separatorChars, element => element == value[i]))
                {
                    fraction = wholeNumberPart;
                    wholeNumberPart = "";

                    //checking the decimal to account for when a fraction and decimal are used
                    if (value[i] != '.')
                        numerator = false;
                    continue;
                }
                if (value[i] == '/')
                {
                    numerator = true;
                    // Making fraction non-null sends a bare "3/4" into remainder rather than whole
                    // inches, giving 3 × 25.4 / 4 = 19.05; the slash itself is still appended
                    // below for the later split.
                    if (fraction == null)
                        fraction = "";
                }

                wholeNumberPart += value[i].ToString();
            }
            // With no separator and no slash the whole text is whole inches, e.g. "12" gives
            // 304.8, and the decimal branch then adds 0.
            if (fraction == null)
                fraction = wholeNumberPart;
            else
                remainder = wholeNumberPart;

            //initial calculation of answer in milimetres, before fractional part added
            var milimetres = 0.0M;
            if (fraction.Length > 0)
                if (int.TryParse(fraction, out int inches))
                    milimetres += (decimal)inches * 25.4M;

            // A slash segment needs exactly two parts and a positive denominator; otherwise
            // remainder is read as digits after "0.", so "2.5" adds 0.5 × 25.4 to 50.8 for 63.5.
            if (numerator && remainder != null)
            {
                var frac = remainder.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
                if (frac.Length == 2)
                    if(int.TryParse(frac[0], out int numerat))
                    {
                        if (int.TryParse(frac[1], out int denominat) && denominat > 0)
                            milimetres += ((decimal)numerat * 25.4M) / denominat;
                    }
            }
            else if (decimal.TryParse(@"0." + (remainder is null ? "0" : remainder), NumberStyles.Number, CultureInfo.InvariantCulture, out decimal imperial))
                milimetres += imperial * 25.4M;

            return milimetres;
        }
    }
}
