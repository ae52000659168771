using System;

namespace Jalvavel.Cad.Lib.Helpers
{
    /// <summary>
    /// Numeric helpers shared by the CAD libraries.
    /// </summary>
    public static class MathHelper
    {
        /// <summary>
        /// An angle in degrees, in radians (063's bent sections read their flange angles in degrees).
        /// </summary>
        public static double DegreesToRadians(double degrees)
        {
            return degrees * Math.PI / 180.0;
        }

        /// <summary>
        /// Rounds to the given number of decimals, midpoints away from zero.
        /// </summary>
        public static double Round(double value, int decimals)
        {
            return Math.Round(value, decimals, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Rounds to the nearest multiple of precision (for 1e-06, to six decimals).
        /// </summary>
        public static double Round(this double value, double precision)
        {
            if (precision <= 0)
                return value;
            // A power of ten rounds to its number of decimals, which keeps the result free of
            // binary noise; any other precision rounds to its nearest multiple.
            double digits = -Math.Log10(precision);
            int decimals = (int)Math.Round(digits);
            if (Math.Abs(digits - decimals) < 1e-9 && decimals >= 0 && decimals <= 15)
                return Math.Round(value, decimals, MidpointRounding.AwayFromZero);
            return Math.Round(value / precision, MidpointRounding.AwayFromZero) * precision;
        }
    }
}
