/*
 * Mutable point holding three double coordinates, created empty or from given values.
 */
namespace ValvoNia.Cad.Cam
{
    public class CamPoint
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }

        /// <summary>
        /// Leaves X, Y and Z at zero.
        /// </summary>
        public CamPoint()
        {

        }

        public CamPoint(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }
    }
}
