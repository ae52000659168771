using Newtonsoft.Json;
using ValvoNia.Cad.Geometry.Array;
using ValvoNia.Cad.Geometry.Geometry2D;
using System;
using System.Xml.Serialization;

namespace ValvoNia.Cad.Geometry.Geometry3D
{
	[Serializable]
	[XmlRoot("Vector3D")]
	public class Vector3D : Point3D, ICloneable
	{
		#region Properties

		[XmlIgnore]
		[JsonIgnore]
		public double Length
		{
			get { return Point3D.Distance(this, Origin, 8); }
			set
			{
				var length = Length;
				if (length == 0)
					return;
				var scale = value / length;
				var point = this * scale;

				x = point.X;
				y = point.Y;
				z = point.Z;
			}
		}

		[XmlIgnore]
		[JsonIgnore]
		public double LengthSquared
		{
			get { return Point3D.DistanceSquared(this, Origin); }
		}

		[XmlIgnore]
		[JsonIgnore]
		public bool IsZero
		{
			get
			{
				if (Math.Abs(this.Length) < 0.0001)
					return true;
				else
					return false;
			}
		}

		[XmlIgnore]
		[JsonIgnore]
		public bool IsUnit
		{
			get
			{
				if (Math.Abs(this.Length - 1.0) < 0.0001)
					return true;
				else
					return false;
			}
		}

		[XmlIgnore]
		[JsonIgnore]
		public double AngleInXY
		{
			get
			{
				return SignedAngleBetween(AxisX, this, AxisZ);
			}
		}

		[XmlIgnore]
		[JsonIgnore]
		public double AngleFromXY
		{
			get
			{
				return SignedAngleBetween(new Vector3D(X, Y, 0), this, Cross(new Vector3D(X, Y, 0), AxisZ));
			}
		}

		[XmlIgnore]
		[JsonIgnore]
		public static Vector3D AxisX
		{
			get
			{
				return new Vector3D(1, 0, 0);
			}
		}

		[XmlIgnore]
		[JsonIgnore]
		public static Vector3D AxisY
		{
			get
			{
				return new Vector3D(0, 1, 0);
			}
		}

		[XmlIgnore]
		[JsonIgnore]
		public static Vector3D AxisZ
		{
			get
			{
				return new Vector3D(0, 0, 1);
			}
		}

		[XmlIgnore]
		[JsonIgnore]
		public static Vector3D NegativeAxisX
		{
			get
			{
				return new Vector3D(-1, 0, 0);
			}
		}

		[XmlIgnore]
		[JsonIgnore]
		public static Vector3D NegativeAxisY
		{
			get
			{
				return new Vector3D(0, -1, 0);
			}
		}

		[XmlIgnore]
		[JsonIgnore]
		public static Vector3D NegativeAxisZ
		{
			get
			{
				return new Vector3D(0, 0, -1);
			}
		}

		#endregion

		#region Constructors

		public Vector3D() : base()
		{ }

		public Vector3D(int x, int y, int z)
			: base(x, y, z)
		{ }

		public Vector3D(double x, double y, double z)
			: base(x, y, z)
		{ }

		public Vector3D(int x, int y)
			: base(x, y)
		{ }

		public Vector3D(double x, double y)
			: base(x, y)
		{ }

		public Vector3D(int[] p)
			: base(p)
		{ }

		public Vector3D(double[] p)
			: base(p)
		{ }

		public Vector3D(Point2D p)
			: base(p)
		{ }

		public Vector3D(Point3D p)
			: base(p.X, p.Y, p.Z)
		{ }

		public Vector3D(Segment3D segment)
			: this(segment.P1 - segment.P0)
		{ }

		public Vector3D(Vector vector)
			: base(vector.ToArray())
		{ }

		public override object Clone()
		{
			return this.MemberwiseClone();
		}

		#endregion

		#region Public Methods

		#region Operators

		[XmlIgnore]
		public override double this[int index]
		{
			get { return base[index]; }
		}

		public static Vector3D operator +(Vector3D u, Vector3D v)
		{
			return new Vector3D((Point3D)u + v);
		}

		public static Vector3D operator -(Vector3D u, Vector3D v)
		{
			return new Vector3D((Point3D)u - v);
		}

		public static Vector3D operator *(double s, Vector3D v)
		{
			return new Vector3D((Point3D)v * s);
		}

		public static Vector3D operator *(Vector3D v, double s)
		{
			return new Vector3D((Point3D)v * s);
		}

		/// <summary>
		/// The dot product of 2 vectors.
		/// </summary>
		/// <param name="u">The left hand side vector</param>
		/// <param name="v">The right hand side vector</param>
		/// <returns></returns>
		public static double operator *(Vector3D u, Vector3D v)
		{
			return Dot(u, v);
		}

		/// <summary>
		/// Apply a transformation to a verctor.
		/// </summary>
		/// <param name="t">transformation matrix</param>
		/// <param name="v">a Vector</param>
		public static Vector3D operator *(Transformation3D t, Vector3D v)
		{
			Vector values = new Vector(v.ToVector());
			var m = t.Matrix * values;
			return new Vector3D(m.Values);
		}
		
		public static Vector3D operator /(Vector3D v, double s)
		{
			return new Vector3D((Point3D)v / s);
		}

		public static bool operator ==(Vector3D left, Vector3D right)
		{
			return ((Point3D)left == right);
		}

		public static bool operator !=(Vector3D left, Vector3D right)
		{
			return !(left == right);
		}

		public static bool operator <(Vector3D left, Vector3D right)
		{
			return ((Point3D)left < right);
		}

		public static bool operator >(Vector3D left, Vector3D right)
		{
			return ((Point3D)left > right);
		}

		/// <summary>
		/// Converts the Vector3D to a Segment3D class.
		/// </summary>
		/// <param name="vector"></param>
		/// <returns></returns>
		public static implicit operator Segment3D(Vector3D vector)
		{
			return new Segment3D(Point3D.Origin.X, Point3D.Origin.Y, Point3D.Origin.Z, vector.X, vector.Y, vector.Z);
		}

		#endregion

		#region Overrides

		public bool Equals(Vector3D other)
		{
			return this == other;
		}

        public override bool Equals(object other)
        {
#if DEBUG
            bool isOfType = (other is Vector3D);
			return isOfType && this == (Vector3D)other;
#else
            return (other is Vector3D) && this == (Vector3D)other;
#endif
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            return base.ToString() + " Length=" + this.Length.ToString("0.000000");
        }

        #endregion

        /// <summary>
        /// Sets the vector to 0.
        /// </summary>
        public void Zero()
        {
            x = 0;
            y = 0;
            z = 0;
        }

        /// <summary>
        /// Makes this vector reversed
        /// </summary>
        public void Reverse()
        {
            x = x * -1.0;
            y = y * -1.0;
            z = z * -1.0;
        }

        /// <summary>
        /// Normalize the Vector.
        /// </summary>
        /// <returns>Normalizes the vector, returns true if the normalization process was possible.</returns>
        public bool Normalize()
        {
            var length = this.Length;

            if (length > 0)
            {
                x = x / length;
                y = y / length;
                z = z / length;

                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns wether the vector is perpendicular to another vector or not.
        /// </summary>
        /// <param name="v">Vector to test the perpendicularity</param>
        /// <returns></returns>
        public bool PerpendicularTo(Vector3D v)
        {
            return Math.Abs(Vector3D.Dot(this, v)) < 0.0001;
        }

        /// <summary>
        /// Apply a transformation to a vector.
        /// </summary>
        /// <param name="matrix">4x4 transformation matrix.</param>
        public override void TransformBy(Matrix matrix)
        {
            double[] v0 = this.ToVector();
            double[] origin = Point3D.Origin.ToVector();

            Matrix resM = Matrix.Multiply(matrix, Vector.ToMatrix(v0));
            Matrix originM = Matrix.Multiply(matrix, Vector.ToMatrix(origin));

            Point3D p1 = new Point3D(Matrix.ToVector(resM).ToArray());
            Point3D p0 = new Point3D(Matrix.ToVector(originM).ToArray());
            double deltaX = p1.X - p0.X;
            double deltaY = p1.Y - p0.Y;
            double deltaZ = p1.Z - p0.Z;

            x = deltaX;
            y = deltaY;
            z = deltaZ;

        }

        #endregion

        #region Static Methods

        public static Vector3D Add(Point3D a, Point3D b)
        {
            return new Vector3D(a) + new Vector3D(b);
        }

        public static Vector3D Subtract(Point3D a, Point3D b)
        {
            return new Vector3D(a) - new Vector3D(b);
        }

        /// <summary>
        /// The dot product of 2 vectors.
        /// </summary>
        /// <param name="u">The left hand side vector</param>
        /// <param name="v">The right hand side vector</param>
        /// <returns></returns>
        public static double Dot(Vector3D u, Vector3D v)
        {
            return u.X * v.X + u.Y * v.Y + u.Z * v.Z;
        }

        /// <summary>
        /// The dot product of vector and point
        /// </summary>
        /// <param name="v"></param>
        /// <param name="p"></param>
        /// <returns></returns>
        public static double Dot(Vector3D v, Point3D p)
        {
            return v.X * p.X + v.Y * p.Y + v.Z * p.Z;
        }

        public static double Dot(Point3D p, Vector3D v)
        {
            return v.X * p.X + v.Y * p.Y + v.Z * p.Z;
        }

        public static Vector3D Cross(Vector3D u, Vector3D v)
        {
            return new Vector3D(
                u.Y * v.Z - u.Z * v.Y,
                u.Z * v.X - u.X * v.Z,
                u.X * v.Y - u.Y * v.X);
        }

        /// <summary>
        /// Checks if the determinant of 3 vectors is 1 or -1. If so, 
        /// returns if the set is positive or not (normal) in the parameter isPositive.
        /// </summary>
        /// <param name="u">The X vector</param>
        /// <param name="v">The Y vector</param>
        /// <param name="w">The Z vector</param>
        /// <param name="isPositive"></param>
        /// <returns></returns>
        public static bool IsOrthonormalBasis(Vector3D u, Vector3D v, Vector3D w, out bool isPositive)
        {
            isPositive = false;

            if (Math.Abs(Vector3D.Determinant(u, v, w) - 1.0) < 0.0001)
            {
                isPositive = true;
            }
            else if (Math.Abs(Vector3D.Determinant(u, v, w) + 1.0) < 0.0001)
            {
                isPositive = false;
            }
            else
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Will give as the angle between two vectors on a positive value from 0.0 to (PI, 3.14...).
        /// From 0 to PI there is one value for an angle, from PI to 2π it is another value which is found
        /// by doing 2π - angle, or by reversing the vectors.
        /// </summary>
        /// <param name="u">The left hand side vector</param>
        /// <param name="v">The right hand side vector</param>
        /// <returns>The angle in radians</returns>
        public static double AngleBetween(Vector3D u, Vector3D v)
        {
            return Math.Abs(SignedAngleBetween(u, v));
        }

        /// <summary>
        /// Will give as the angle between two vectors on a positive value from 0.0 to (PI, 3.14...).
        /// From 0 to PI there is one value for an angle, from PI to 2π it is another value which is found
        /// by doing 2π - angle, or by reversing the vectors.
        /// </summary>
        /// <param name="u">The left hand side vector</param>
        /// <param name="v">The right hand side vector</param>
        /// <param name="w">The plane normal's vector</param>
        /// <returns>The angle in radians</returns>
        public static double AngleBetween(Vector3D u, Vector3D v, Vector3D w)
        {
            return Math.Abs(SignedAngleBetween(u, v, w));
        }

        /// <summary>
        /// Will give as the angle between two vectors on a range of -PI to (PI, 3.14...). Which is 
        /// the same as giving it a range from 0 to 2PI.
        /// </summary>
        /// <param name="u">The left hand side vector</param>
        /// <param name="v">The right hand side vector</param>
        /// <returns></returns>
        public static double SignedAngleBetween(Vector3D u, Vector3D v)
        {
            Vector3D clonedU = (Vector3D)u.Clone();
            Vector3D clonedV = (Vector3D)v.Clone();

            clonedU.Normalize();
            clonedV.Normalize();

            var cosAngle = Dot(clonedU, clonedV);
            var planeAxis = Cross(clonedU, clonedV);
            planeAxis.Normalize();
            return Math.Atan2(Determinant(clonedU, clonedV, planeAxis), cosAngle);
        }

        /// <summary>
        /// Will give as the angle between two vectors on a range of -PI to (PI, 3.14...). Which is 
        /// the same as giving it a range from 0 to 2PI.
        /// </summary>
        /// <param name="u">The left hand side vector</param>
        /// <param name="v">The right hand side vector</param>
        /// <param name="w">The plane normal's vector</param>
        /// <returns></returns>
        public static double SignedAngleBetween(Vector3D u, Vector3D v, Vector3D w)
        {
            Vector3D clonedU = (Vector3D)u.Clone();
            Vector3D clonedV = (Vector3D)v.Clone();

            clonedU.Normalize();
            clonedV.Normalize();

            var cosAngle = Dot(clonedU, clonedV);
            Vector3D clonedW = (Vector3D)w.Clone();
            clonedW.Normalize();
            return Math.Atan2(Determinant(clonedU, clonedV, clonedW), cosAngle);
        }

        /// <summary>
        /// Checks if two vectors are colinear.
        /// </summary>
        /// <param name="u">The left hand side vector</param>
        /// <param name="v">The right hand side vector</param>
        /// <returns></returns>
        public static bool AreColinear(Vector3D u, Vector3D v, double precision = 0.001)
        {
            if (Vector3D.Cross(u, v).Length < precision)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Returns if the 3 input vectors are coplanar.
        /// </summary>
        /// <param name="u">The left hand side vector</param>
        /// <param name="v">The right hand side vector</param>
        /// <param name="w">The PLANE NORMAL's vector</param>
        /// <param name="precision">Double value range against which the determinantal value is tested.</param>
        /// <returns></returns>
        public static bool AreCoplanar(Vector3D u, Vector3D v, Vector3D w, double precision = 0.0001)
        {
            double determinant = Determinant(u, v, w);

            if (Math.Abs(determinant) < precision)
                return true;
            else
                return false;
        }

        public static bool AreCoincident(Vector3D u, Vector3D v, double precision = 0.001)
        {
            if (AreColinear(u, v, precision))
            {
                if (AngleBetween(u, v) < precision)
                    return true;
                else
                    return false;
            }

            return false;
        }

        public static bool AreOpposite(Vector3D u, Vector3D v, double precision = 0.001)
        {
            if (AreColinear(u, v, precision))
            {
                if (Math.Abs(AngleBetween(u, v) - Math.PI) < precision)
                    return true;
                else
                    return false;
            }

            return false;
        }

        /// <summary>
        /// Returns the value of the determinant of the matrix composed of the 3 input arguments
        /// and the PLANE NORMAL vector.
        /// </summary>
        /// <param name="u">The left hand side vector</param>
        /// <param name="v">The right hand side vector</param>
        /// <param name="w">The PLANE NORMAL's vector</param>
        /// <returns></returns>
        public static double Determinant(Vector3D u, Vector3D v, Vector3D w)
        {
            var a = Math.Round(v.y, 10) * Math.Round(w.z, 10) - Math.Round(v.z, 10) * Math.Round(w.y, 10);  // i 
            var b = Math.Round(v.x, 10) * Math.Round(w.z, 10) - Math.Round(v.z, 10) * Math.Round(w.x, 10);  // j 
            var c = Math.Round(v.x, 10) * Math.Round(w.y, 10) - Math.Round(v.y, 10) * Math.Round(w.x, 10);  // k       
            return u.x * a - u.y * b + u.z * c;
        }

        /// <summary>
        /// Gets the a perpendicular vector to normal, with the same global length as the input vector, 
        /// relative to the cross product between u and w.
        /// </summary>
        /// <param name="u"></param>
        /// <returns></returns>
        public static Vector3D GetPerpendicular(Vector3D u, Vector3D normal)
        {
            Vector3D perpendicular;
            Vector3D myU = (Vector3D)u.Clone();
            myU.Normalize();
            Vector3D myW = (Vector3D)normal.Clone();
            myW.Normalize();
            perpendicular = Vector3D.Cross(myW, myU) * u.Length;
            return perpendicular;
        }

        public static Vector3D ProjectOntoPlane(Vector3D v, Vector3D normal)
        {
            double proj = Dot(v, normal);
            return new Vector3D(
                v.X - proj * normal.X,
                v.Y - proj * normal.Y,
                v.Z - proj * normal.Z);
        }

        public static Vector3D Negate(Vector3D v)
        {
            Vector3D aux = v.Clone() as Vector3D;
            aux.Reverse();
            return aux;
        }

        #endregion
    }
}
