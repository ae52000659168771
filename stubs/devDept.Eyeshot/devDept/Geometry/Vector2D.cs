// Stand-in for the devDept Eyeshot library (devDept.Geometry), which no registry serves.
namespace devDept.Geometry
{
    /// <summary>A vector in the plane.</summary>
    public class Vector2D : Point2D
    {
        public Vector2D()
        {
        }

        public Vector2D(double x, double y)
            : base(x, y)
        {
        }

        public double Length => System.Math.Sqrt(X * X + Y * Y);

        /// <summary>Turns the vector round.</summary>
        public virtual void Reverse()
        {
            X = -X;
            Y = -Y;
        }

        public override object Clone()
        {
            return new Vector2D(X, Y);
        }
    }
}
