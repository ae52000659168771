using System;
using ValvoNia.Base.Tools;

namespace Jalvavel.Interfaces.Ralnenex.Import.FileBLM
{
    /// <summary>
    /// The measure readers of the bill-of-materials rows (written from Part and Profile, their callers; no piece holds them).
    /// </summary>
    static class FileUtilities
    {
        /// <summary>
        /// A feet-and-inches text (1'-6 1/2", 1-6 1/2, 6 1/2, 1/2) in millimetres; unreadable text gives 0, which the
        /// callers take as "no value".
        /// </summary>
        public static double Imperial2Metric(string value)
        {
            if (string.IsNullOrWhiteSpace(value))
                return 0.0;
            return ConversionFunctions.GetPiedPouce(value.Trim().Replace('-', ' '));
        }

        /// <summary>
        /// A size of two measures "A X B" (a slot's diameter and length, a square's two sides) in millimetres; false
        /// when it does not hold two readable measures.
        /// </summary>
        public static bool Imperial2Metric(string value, out double first, out double second)
        {
            first = second = 0.0;
            if (string.IsNullOrWhiteSpace(value))
                return false;
            var parts = value.ToUpper().Split('X');
            if (parts.Length != 2)
                return false;
            first = Imperial2Metric(parts[0]);
            second = Imperial2Metric(parts[1]);
            return first > 0.0 && second > 0.0;
        }

        /// <summary>
        /// The usual (workable) bolt gauge of an angle leg of the given size in inches, in millimetres; 0 for a size
        /// with no usual gauge, which the callers replace by a quarter of the leg.
        /// </summary>
        public static double GetGaugeForShape(int legInches)
        {
            double gauge;
            switch (legInches)
            {
                case 8: gauge = 4.5; break;
                case 7: gauge = 4.0; break;
                case 6: gauge = 3.5; break;
                case 5: gauge = 3.0; break;
                case 4: gauge = 2.5; break;
                case 3: gauge = 1.75; break;
                case 2: gauge = 1.125; break;
                case 1: gauge = 0.625; break;
                default: return 0.0;
            }
            return gauge * 25.4;
        }
    }
}
