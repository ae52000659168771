using System;

namespace Jalvavel.Solrozo.V310
{
    /// <summary>
    /// The number helper the optimizer's stock plate search compares plate sizes with; no part holds it.
    /// </summary>
    internal static class CoreUtils
    {
        // Sizes closer than this count as equal (chosen: a thousandth of a millimetre).
        private const double Tolerance = 0.001;

        /// <summary>
        /// True when value is above other or equal to it within the tolerance.
        /// </summary>
        internal static bool FloatAboveOrEqual(double value, double other)
        {
            return value > other || Math.Abs(value - other) < Tolerance;
        }
    }
}
