/*
 * Represents a plane Ax + By + Cz + D = 0, with A, B, C held in the inherited x, y, z fields and D
 * in its own field. The three-point Create builds a normal by cross product and passes it to the
 * point-normal Create, which derives D.
 */
using System;
using System.Xml.Serialization;

namespace ValvoNia.Cad.Geometry.Geometry3D
{
  [Serializable]
	[XmlRoot("PlaneEquation")]
	public class PlaneEquation : Vector3D, ICloneable
	{
		private double d;

		[XmlElement("A", Order = 0)]
		public double A
		{
			get
			{
				return x;
			}
			set
			{
				x = value;
			}
		}

		[XmlElement("B", Order = 1)]
		public double B
		{
			get
			{
				return y;
			}
			set
			{
				y = value;
			}
		}

		[XmlElement("C", Order = 2)]
		public double C
		{
			get
			{
				return z;
			}
			set
			{
				z = value;
			}
		}

		[XmlElement("D", Order = 3)]
		public double D
		{
			get
			{
				return d;
			}
			set
			{
				d = value;
			}
		}

		/// <summary>
		/// Defaults to the plane z = 0, which stays in place if a constructor's Create call fails.
		/// </summary>
		public PlaneEquation()
		{
			x = 0.0;
			y = 0.0;
			z = 1.0;
			d = 0.0;
		}

		public PlaneEquation(double a, double b, double c, double d)
			: base(a, b, c)
		{
			this.d = d;
		}

		public PlaneEquation(Point3D p0, Point3D p1, Point3D p2)
			: this()
		{
			Create(p0, p1, p2);
		}

		public PlaneEquation(Point3D p, Vector3D n)
			: this()
		{
			Create(p, n);
		}

		public override object Clone()
		{
			return MemberwiseClone();
		}

		public override string ToString()
		{
			return "PlaneEquation: " + x.ToString("0.00000") + ", " + y.ToString("0.00000") + ", " + z.ToString("0.00000") + ", " + d.ToString("0.00000");
		}

		public bool Create(Point3D p0, Point3D p1, Point3D p2)
		{
			if (p0 != null && p1 != null && p2 != null && p0 != p1 && p1 != p2 && p0 != p2)
			{
				Vector3D a = new Vector3D(p1 - p0);
				Vector3D b = new Vector3D(p2 - p0);
				// |a||b| equals |a·b| for parallel edges, so this rejects nearly collinear points.
				if ((double)(a.Length * b.Length) - Math.Abs(Vector3D.Dot(a, b)) > 0.0001)
				{
					return Create(p0, Vector3D.Cross(a, b));
				}
			}
			return false;
		}

		public bool Create(Point3D p, Vector3D n)
		{
			if (p != null && n != null && n.Length > 0.0)
			{
				x = n.X;
				y = n.Y;
				z = n.Z;
				// Puts p on the plane: normal (0,0,1) through (0,0,5) gives D = -5.
				d = -1.0 * (x * p.X + y * p.Y + z * p.Z);
				return true;
			}
			return false;
		}

		public double EvaluatePoint(Point3D point)
		{
			// Zero on the plane, signed by side and scaled by the unnormalized normal; (0,0,7)
			// with the plane above gives 2.
			return x * point.X + y * point.Y + z * point.Z + d;
		}
	}
}
