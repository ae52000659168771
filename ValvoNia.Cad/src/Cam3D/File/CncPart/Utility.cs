/*
 * Holds one static helper that passes a value to the base library's Round with a precision
 * argument of 6 and the flag false.
 */
using System;

namespace ValvoNia.Cad.Cam3D.File.CncPart
{
    /// <summary>
    /// عملکردهای کمکی
    /// </summary>
    public class Utility
    {
        public static double Round(double value)
        {
            return Base.Tools.Math.Round(value, 6, false);
        }
    }
}
