using System;

namespace QuavoRio.Api.Geometry3d
{
    /// <summary>
    /// Written piece: the point operations the versions override, done here on the point's own
    /// coordinates.
    /// </summary>
    public partial class TPoint
    {
        /// <summary>
        /// Moves the point by the given offsets.
        /// </summary>
        public virtual void Translate(double X, double Y, double Z)
        {
            this.X += X;
            this.Y += Y;
            this.Z += Z;
        }

        /// <summary>
        /// Sets the point to the origin.
        /// </summary>
        public virtual void Zero()
        {
            this.X = 0.0;
            this.Y = 0.0;
            this.Z = 0.0;
        }
    }
}
