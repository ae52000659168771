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

        public static double ToRadian(this double value)
        {
            return ValvoNia.Cad.Geometry.Utility.DegreesToRadians(value);
        }
    }
}
