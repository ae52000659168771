// Stand-in for the devDept Eyeshot library (devDept.Geometry), which no registry serves.
namespace devDept.Geometry
{
    /// <summary>A parameter range from t0 to t1.</summary>
    public class Interval
    {
        public double t0;

        public double t1;

        public Interval(double t0, double t1)
        {
            this.t0 = t0;
            this.t1 = t1;
        }

        public double Length => t1 - t0;

        /// <summary>True when the range spans a full turn.</summary>
        public bool IsTwoPI => System.Math.Abs(System.Math.Abs(Length) - 2.0 * System.Math.PI) < 1e-9;
    }
}
