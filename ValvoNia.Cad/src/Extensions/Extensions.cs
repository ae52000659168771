using ValvoNia.Cad.Geometry;

namespace ValvoNia.Cad.Extensions 
{
    public static class Extensions 
    {
        /// <summary>
        /// Converts radians to degrees, for example π gives 180.
        /// </summary>
        public static double ToDegree(this double value) 
        {
            return ValvoNia.Cad.Geometry.Utility.RadiansToDegrees(value);
        }

        /// <summary>
        /// Rounds to the given number of decimals, for example 1.23456.Round(4) gives 1.2346.
        /// </summary>
        public static double Round(this double value, int digits)
        {
            return ValvoNia.Base.Tools.Math.Round(value, digits);
        }

        public static double ToRadian(this double value)
        {
            return ValvoNia.Cad.Geometry.Utility.DegreesToRadians(value);
        }
    }
}
