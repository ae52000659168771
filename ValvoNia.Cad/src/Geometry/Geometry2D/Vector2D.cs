using ValvoNia.Cad.Geometry.Array;
using System.Xml.Serialization;

namespace ValvoNia.Cad.Geometry.Geometry2D
{
    [System.Serializable]
    [XmlRoot("Vector2D")]
    public class Vector2D : Point2D, System.ICloneable
    {
        /// <summary>
        /// Gets or sets the length of the vector.
        /// </summary>
        [XmlIgnore]
        public double Length
        {
            get
            {
                // Compute length
                return Point2D.Distance(this, Point2D.Origin, 8);
            }
            set
            {
                // Apply factor to each component of vector
                double factor = value / Length;
                Point2D p = this * factor;

                // Copies the scaled components back, so this instance changes in place instead of
                // being replaced.
                x = p.X;
                y = p.Y;
            }
        }

        /// <summary>
        /// Gets the SquareLength of the vector.
        /// </summary>
        /// <value>The Square Length.</value>
        [XmlIgnore]
        public double LengthSquared
        {
            get
            {
                // Compute length
                return DistanceSquared(this, Point2D.Origin);
            }
        }

        /// <summary>
        /// Gets a value indicating whether the vector is zero.
        /// </summary>
        [XmlIgnore]
        public bool IsZero
        {
            get
            {
                // Uses a 0.0001 tolerance, so very short vectors also count as zero.
                if (System.Math.Abs(Length) < 0.0001) return true;
                else return false;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the vector is one unit long.
        /// </summary>
        [XmlIgnore]
        public bool IsUnit
        {
            get
            {
                // Uses the same 0.0001 tolerance around 1, so vectors normalized with rounding
                // still count as unit length.
                if (System.Math.Abs(Length - 1) < 0.0001) return true;
                else return false;
            }
        }

        /// <summary>
        /// Gets the angle of the vector with positive X-Axis
        /// </summary>
        [XmlIgnore]
        public double Angle
        {
            get
            {
                // Gives the angle from the signs of both components, so the result lies in
                // (-π, π]. For example, (3, 4) gives ≈ 0.927 and (-1, 0) gives π.
                return System.Math.Atan2(y, x);
            }
        }

        /// <summary>
        /// Gets a unit vector parallel to the x-axis
        /// </summary>
        [XmlIgnore]
        public static Vector2D AxisX
        {
            get
            {
                // Each call returns a new instance, so callers may change the result without
                // affecting other callers.
                return new Vector2D(1, 0);
            }
        }

        /// <summary>
        /// Gets a unit vector parallel to the x-axis
        /// </summary>
        [XmlIgnore]
        public static Vector2D NegativeAxisX
        {
            get
            {
                return new Vector2D(-1, 0);
            }
        }

        /// <summary>
        /// Gets a unit vector parallel to the y-axis
        /// </summary>
        [XmlIgnore]
        public static Vector2D AxisY
        {
            get
            {
                return new Vector2D(0, 1);
            }
        }

        /// <summary>
        /// Gets a unit vector parallel to the y-axis
        /// </summary>
        [XmlIgnore]
        public static Vector2D NegativeAxisY
        {
            get
            {
                return new Vector2D(0, -1);
            }
        }

        /// <summary>
        /// Instanciates an empty <see cref="Vector2D"/> with a zero length.
        /// </summary>
        public Vector2D()
        {}

        /// <summary>
        /// Instanciates a <see cref="Vector2D"/> with the specified coordinates.
        /// </summary>
        /// <param name="x">The x-coordinate of the vector.</param>
        /// <param name="y">The y-coordinate of the vector</param>
        public Vector2D(int x, int y) : base(x, y)
        { }

        /// <summary>
        /// Instanciates a <see cref="Vector2D"/> with the specified coordinates.
        /// </summary>
        /// <param name="x">The x-coordinate of the vector.</param>
        /// <param name="y">The y-coordinate of the vector</param>
        public Vector2D(double x, double y) : base(x,y)
        { }

        /// <summary>
        /// Instanciates a <see cref="Vector2D"/> with the specified coordinates.
        /// </summary>
        /// <param name="p">A 2 element array containig the coordinates.</param>
        public Vector2D(int[] p) : base(p)
        { }

        /// <summary>
        /// Instanciates a <see cref="Vector2D"/> with the specified coordinates.
        /// </summary>
        /// <param name="p">A 2 element array containig the coordinates.</param>
        public Vector2D(double[] p) : base(p)
        { }

        /// <summary>
        /// Instanciates a <see cref="Vector2D"/> with the specified coordinates.
        /// </summary>
        public Vector2D(Point2D p) : base(p.X,p.Y)
        { }

        /// <summary>
        /// Instanciates a <see cref="Vector2D"/> with the specified coordinates.
        /// </summary>
        public Vector2D(Segment2D segment) : this( segment.P1 - segment.P0)
        { }

        /// <summary>
        /// Clones the <see cref="Vector2D"/>.
        /// </summary>
        /// <returns>The cloned <see cref="Vector2D"/></returns>
        public override object Clone()
        {
            // A shallow copy is enough here because the state is only the two double components.
            return this.MemberwiseClone();
        }

        /// <summary>
        /// Gets a component of the <see cref="Vector2D"/>.
        /// </summary>
        [XmlIgnore]
        public override double this[int index]
        {
            get
            {
                return base[index];
            }
        }

        /// <summary>
        /// Implements the operator +.
        /// </summary>
        /// <param name="u">A <see cref="Vector2D"/> in a components sum.</param>
        /// <param name="v">A <see cref="Vector2D"/> in a components sum.</param>
        /// <returns>The computed sum vector.</returns>
        public static Vector2D operator +(Vector2D u, Vector2D v)
        {
            // Casts to Point2D to reuse the base arithmetic, then wraps the result so callers get
            // a Vector2D back.
            return new Vector2D((Point2D)u + (Point2D)v);
        }

        /// <summary>
        /// Implements the operator -.
        /// </summary>
        /// <param name="u">A <see cref="Vector2D"/> in a components diffrence.</param>
        /// <param name="v">A <see cref="Vector2D"/> in a components diffrence.</param>
        /// <returns>The computed diffrence vector.</returns>
        public static Vector2D operator -(Vector2D u, Vector2D v)
        {
            return new Vector2D((Point2D)u - (Point2D)v);
        }

        /// <summary>
        /// Multiplies a vector by a scalar.
        /// </summary>
        /// <param name="s">The scalar.</param>
        /// <param name="v">The vector.</param>
        /// <returns>The computed vector.</returns>
        public static Vector2D operator *(double s, Vector2D v)
        {
            return new Vector2D((Point2D)v * s);
        }

        /// <summary>
        /// Multiplies a vector by a scalar.
        /// </summary>
        /// <param name="s">The scalar.</param>
        /// <param name="v">The vector.</param>
        /// <returns>The computed vector.</returns>
        public static Vector2D operator *(Vector2D v, double s)
        {
            return new Vector2D((Point2D)v * s);
        }

        /// <summary>
        /// Vector times vector gives the scalar dot product, not a component-wise product.
        /// </summary>
        public static double operator *(Vector2D u, Vector2D v)
        {
            return Dot(u, v);
        }

        /// <summary>
        /// Multiply a transformation by a Vector.
        /// </summary>
        /// <param name="t">The <see cref="Transformation2D"/> to apply to vector.</param>
        /// <param name="v">The <see cref="Vector2D"/> to transform.</param>
        /// <returns>The transformed <see cref="Vector2D"/>.</returns>
        public static Vector2D operator *(Transformation2D t, Vector2D v)
        {
            // Lifts the vector into the matrix library's Vector type so the transformation matrix
            // can multiply it.
            Vector vector = new Vector(v.ToVector());
            Vector result = t.Matrix * vector;
            return new Vector2D(result.Values);
        }

        /// <summary>
        /// Divides a vector by a scalar.
        /// </summary>
        /// <param name="v">The vector.</param>
        /// <param name="s">The scalar.</param>
        /// <returns>The computed vector.</returns>
        public static Vector2D operator /(Vector2D v, double s)
        {
            return new Vector2D((Point2D)v / s);
        }

        /// <summary>
        /// Compares two vectors for equivalence.
        /// </summary>
        /// <param name="left">The vector on the left of the operator.</param>
        /// <param name="right">The vector on the right of the operator.</param>
        /// <returns>True if the two members are equivalent; false otherwise.</returns>
        public static bool operator ==(Vector2D left, Vector2D right)
        {
            // Equality is delegated to Point2D, so a vector equals another with the same
            // coordinates under the base comparison.
            return (Point2D)left == (Point2D)right;
        }

        /// <summary>
        /// Compares two vectors for inequivalence.
        /// </summary>
        /// <param name="left">The vector on the left of the operator.</param>
        /// <param name="right">The vector on the right of the operator.</param>
        /// <returns>True if the two members are not equivalent; false otherwise.</returns>
        public static bool operator !=(Vector2D left, Vector2D right)
        {
            return !(left == right);
        }

        /// <summary>
        /// Compares the length of two vectors.
        /// </summary>
        /// <param name="left">The vector on the left of the operator.</param>
        /// <param name="right">The vector on the right of the operator.</param>
        /// <returns>True if the vector on the left is shorter than the right one; false otherwise.</returns>
        public static bool operator <(Vector2D left, Vector2D right)
        {
            return (Point2D)left < (Point2D)right;
        }

        /// <summary>
        /// Compares the length of two vectors.
        /// </summary>
        /// <param name="left">The vector on the left of the operator.</param>
        /// <param name="right">The vector on the right of the operator.</param>
        /// <returns> True if the vector on the left is longer than the right one; false otherwise.</returns>
        public static bool operator >(Vector2D left, Vector2D right)
        {
            return right < left;
        }

        /// <summary>
        /// Converts a vector into a segment.
        /// </summary>
        /// <param name="vector">The vector.</param>
        /// <returns>The segment</returns>
        public static implicit operator Segment2D(Vector2D vector)
        {
            // The segment starts at the origin and ends at the vector's tip.
            return new Segment2D(Point2D.Origin.X, Point2D.Origin.Y, vector.X, vector.Y);
        }

        /// <summary>
        /// Determines if two vectors are equal.
        /// </summary>
        /// <param name="other">The given vector.</param>
        /// <returns>True if the vectors are equal; false otherwise.</returns>
        public bool Equals(Vector2D other)
        {
            return this == other;
        }

        /// <summary>
        /// Determines if two vectors are equal.
        /// </summary>
        /// <param name="other">The given object.</param>
        /// <returns>True if the vectors are equal; false otherwise.</returns>
        public override bool Equals(object other)
        {
            // Returns false for any object that is not a Vector2D, including a plain Point2D with
            // the same coordinates.
            return ((other is Vector2D) && this == (Vector2D)other);
        }

        /// <summary>
        /// Returns the HashCode of the vector.
        /// </summary>
        /// <returns>The hashcode of the vector.</returns>
        public override int GetHashCode()
        {
            // Since equals is overriden, GetHashCode must be overrode as well
            return base.GetHashCode();
        }

        /// <summary>
        /// Returns the textual description of the vector.
        /// </summary>
        /// <returns>The textual description of the vector.</returns>
        public override string ToString()
        {
            // Appends the length to three decimals. For example, (3, 4) ends with " Length=5.000".
            return base.ToString() + " Length=" + this.Length.ToString("f3");
        }

        /// <summary>
        /// Set all components to zero.
        /// </summary>
        public void Zero()
        {
            x = 0;
            y = 0;
        }

        /// <summary>
        /// Reverses the direction.
        /// </summary>
        public void Reverse()
        {
            x *= -1;
            y *= -1;
        }

        /// <summary>
        /// Changes the vector so that it is one unit long.
        /// </summary>
        /// <returns>True if the Vector is normalizable; false otherwise.</returns>
        public bool Normalize()
        {
            // Reads the length once, before changing x, so both components are divided by the same
            // value.
            double factor = Length;

            // A zero vector stays unchanged and the method returns false, so callers must check
            // the result.
            if (factor > 0) // to avoid division by zero
            {
                x /= factor;
                y /= factor;

                return true;
            }

            // vector not normalizable 
            return false;
        }

        /// <summary>
        /// Returns true if the vector is perpendicular to another.
        /// </summary>
        /// <param name="v">The vector to test.</param>
        /// <returns>True if the vector is perpendicular to another; false otherwise.</returns>
        public bool PerpendicularTo(Vector2D v)
        {
            // The dot product is near zero when the vectors meet at right angles. The tolerance is
            // absolute, so it grows stricter or looser with the vector lengths.
            return System.Math.Abs(Dot(this, v)) < 0.0001;
        }

        /// <summary>
        /// Transforms the tip of the vector and the origin, then subtracts them. This cancels the
        /// translation part of the matrix, so only rotation and scaling affect a direction.
        /// </summary>
        public override void TransformBy(Matrix matrix)
        {
            Matrix m;
            double[] uFrom = this.ToVector();

            // Apply 3*3 transformation matrix to the vector
            m = Matrix.Multiply(matrix, Vector.ToMatrix(uFrom));
            Point2D pFrom  = new Point2D(Matrix.ToVector(m).ToArray());

            // The origin is transformed as well, so the translation can be removed below.
            double[] uTo = Point2D.Origin.ToVector();

            m = Matrix.Multiply(matrix, Vector.ToMatrix(uTo));
            Point2D pTo  = new Point2D(Matrix.ToVector(m).ToArray());


            // Align with new axis
            x = pFrom.X - pTo.X;
            y = pFrom.Y - pTo.Y;
        }

        /// <summary>
        /// Returns the sum of 2 vectors.
        /// </summary>
        /// <param name="a">The first vector.</param>
        /// <param name="b">The second vector.</param>
        /// <returns>The computed sum vector.</returns>
        public static Vector2D Add(Point2D a, Point2D b)
        {
            return new Vector2D(a) + new Vector2D(b);
        }

        /// <summary>
        /// Returns the difference of 2 vectors.
        /// </summary>
        /// <param name="a">The first vector.</param>
        /// <param name="b">The second vector.</param>
        /// <returns>The computed difference vector.</returns>
        public static Vector2D Subtract(Point2D a, Point2D b)
        {
            return new Vector2D(a) - new Vector2D(b);
        }

        /// <summary>
        /// Returns the dot product of two <see cref="Vector2D"/>.
        /// </summary>
        /// <param name="u">The left<see cref="Vector2D"/>.</param>
        /// <param name="v">The right<see cref="Vector2D"/>.</param>
        /// <returns>The dot product of the two <see cref="Vector2D"/>.</returns>
        public static double Dot(Vector2D u, Vector2D v)
        {
            return u.X * v.X + u.Y * v.Y;
        }

        public static double Dot(Vector2D v, Point2D p)
        {
            return v.X * p.X + v.Y * p.Y;
        }

        public static double Dot(Point2D p, Vector2D v)
        {
            return v.X * p.X + v.Y * p.Y;
        }

        /// <summary>
        /// Computes the angle between two vectors u and v
        /// </summary>
        public static double AngleBetween(Vector2D u, Vector2D v)
        {
            // Clamps the cosine to [-1, 1] before Acos, because rounding can push it slightly
            // outside that range and produce NaN. The result is in [0, π].
            return System.Math.Acos(System.Math.Max(System.Math.Min(Dot(u, v) / (u.Length * v.Length), 1), -1));
        }

        /// <summary>
        /// Computes the signed angle between two vectors u and v
        /// </summary>
        public static double SignedAngleBetween(Vector2D u, Vector2D v)
        {
            // Compute the cosine between vectors
            double cosTheta = Dot(u, v) / (u.Length * v.Length);

            // This is the z component of the 2D cross product. Its sign tells whether v lies
            // counter-clockwise (positive) or clockwise from u.
            double direction = u.X * v.Y - u.Y * v.X;
            if (cosTheta < -1 || cosTheta > 1) // Trap value outside [-1,1]
            {
                cosTheta = System.Math.Round(cosTheta, 8);
            }

            // When the vectors are nearly colinear, the sign of the cross product is unreliable,
            // so the angle snaps to 0 or π.
            if (System.Math.Abs(direction) < 0.0001) // co-linear
            {
                if (cosTheta > 0)
                    return 0;
                else
                    return System.Math.PI;
            }
            else if (System.Math.Abs(cosTheta) < 0.0001) // 90 degrees
            {
                if (direction > 0)
                    return System.Math.PI / 2;
                else
                    return -System.Math.PI / 2;
            }
            else
            {
                // Gives the unsigned angle from Acos with the cross-product sign applied. The
                // result lies in (-π, π].
                return System.Math.Acos(cosTheta) * System.Math.Sign(direction);
            }
        }

        /// <summary>
        /// Checks if two vectors are colinear
        /// </summary>
        public static bool AreColinear(Vector2D u, Vector2D v, double precision = 0.0001)
        {
            // check is to see if the angle is 0 
            if (AreCoincident(u, v, precision) || AreOpposite(u, v, precision))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Tests to see if two vectors are coincident.
        /// </summary>
        public static bool AreCoincident(Vector2D u, Vector2D v, double precision = 0.0001)
        {
            // The precision is in radians and is compared against the unsigned angle.
            if (AngleBetween(u, v) < precision)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Tests to see if two vectors are opposite.
        /// </summary>
        public static bool AreOpposite(Vector2D u, Vector2D v, double precision = 0.0001)
        {
            // The vectors count as opposite when the angle is within the precision of π.
            if (System.Math.Abs(AngleBetween(u, v) - System.Math.PI) < precision)
                return true;
            else
                return false;
        }
    }
}
