using System;

namespace QuavoRio.Api.Geometry3d
{
    /// <summary>
    /// Written piece: the vector operations of IVector, done here on the vector's own coordinates
    /// (the versions override them with the platform's vector).
    /// </summary>
    public partial class TVector
    {
        public virtual IVector Cross(IVector Vector)
        {
            TVector result = new TVector();
            result.X = Y * Vector.Z - Z * Vector.Y;
            result.Y = Z * Vector.X - X * Vector.Z;
            result.Z = X * Vector.Y - Y * Vector.X;
            return result;
        }

        public virtual double Dot(IVector Vector)
        {
            return X * Vector.X + Y * Vector.Y + Z * Vector.Z;
        }

        /// <summary>
        /// The angle in radians between the two vectors; 0 where one of them has no length.
        /// </summary>
        public virtual double GetAngleBetween(IVector Vector)
        {
            double lengths = Math.Sqrt(Dot(this)) * Math.Sqrt(Vector.Dot(Vector));
            if (lengths == 0.0)
                return 0.0;
            double cos = Dot(Vector) / lengths;
            return Math.Acos(Math.Max(-1.0, Math.Min(1.0, cos)));
        }

        /// <summary>
        /// A new vector of length one in the same direction.
        /// </summary>
        public virtual IVector GetNormal()
        {
            TVector result = new TVector();
            result.X = X;
            result.Y = Y;
            result.Z = Z;
            result.Normalize();
            return result;
        }

        public virtual double Normalize()
        {
            return Normalize(1.0);
        }

        /// <summary>
        /// Scales the vector in place to NewLength and returns its new length (0 for a vector of
        /// no length, which stays as it is).
        /// </summary>
        public virtual double Normalize(double NewLength)
        {
            double length = Math.Sqrt(Dot(this));
            if (length == 0.0)
                return 0.0;
            double factor = NewLength / length;
            X *= factor;
            Y *= factor;
            Z *= factor;
            return NewLength;
        }
    }
}
