/*
 * Holds the dimensions of an E1 section profile and builds its cross-section as a closed
 * eight-segment polygon in the YZ plane at X = 0. The constructors fill the fields, Clone goes
 * through the copy constructor, IsEqual compares every dimension within a tolerance, and
 * GetContour turns h, A, B, C and the degree angles e and e1 into the corner points.
 */
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry3D;
using System;
using System.Collections.Generic;
using Math = System.Math;


namespace ValvoNia.Cad.Cam3D.BaseData
{
	public class E1_Profile : E_Profile
	{
		protected double h;
		public double H { get { return h; } set { h = value; } }
		
		protected double b;
		public double B { get { return b; } set { b = value; } }
		
		protected double c;
		public double C { get { return c; } set { c = value; } }
		
		protected double e;
		public double E { get { return e; } set { e = value; } }
		
		protected double r;
		public double R { get { return r; } set { r = value; } }
		
		protected double e1;
		public double E1 { get { return e1; } set { e1 = value; } }
		


		public E1_Profile() : base() { subType = SectionSubType.E1; r = 0; }
		
		/// <summary>
		/// Values map in order to h, b, c, A, e, r, e1; a null or empty array keeps the
		/// parameterless defaults, and a shorter array leaves the later fields at the fallback
		/// numbers.
		/// </summary>
		public E1_Profile(params double[] values) : this()
		{
			if(values != null && values.Length > 0)
			{
				h = values.Length > 0 ? values[0] : 0;
				b = values.Length > 1 ? values[1] : 1;
				c = values.Length > 2 ? values[2] : 2;
				a = values.Length > 3 ? values[3] : 3;
				e = values.Length > 4 ? values[4] : 4;
				r = values.Length > 5 ? values[5] : 5;
				e1 = values.Length > 6 ? values[6] : 6;
			}
		}
		
		public E1_Profile(E1_Profile clone) : base(clone)
		{
			this.h = clone.H;
			this.b = clone.B;
			this.c = clone.C;
			this.e = clone.E;
			this.r = clone.R;
			this.e1 = clone.E1;
		}



		/// <summary>
		/// Returns false for null or for a profile that is not an E1_Profile; otherwise the base
		/// checks must pass and each dimension must differ by strictly less than precision.
		/// </summary>
		public override bool IsEqual(Profile otherProfile, double precision = 1E-4)
		{
			if(otherProfile is E1_Profile other
				&& base.IsEqual(other, precision)
				&& Math.Abs(this.h - other.H) < precision
				&& Math.Abs(this.b - other.B) < precision
				&& Math.Abs(this.c - other.C) < precision
				&& Math.Abs(this.e - other.E) < precision
				&& Math.Abs(this.a - other.A) < precision
				&& Math.Abs(this.r - other.R) < precision
				&& Math.Abs(this.e1 - other.E1) < precision
				)
			{
				return true;
			}
			else
			{
				return false;
			}
		}
		
		public override bool HasRealProfile()
		{
			return false;
		}
		
		protected internal override Face3D GetContour(bool useRealProfile, double precision = 1E-6)
		{
			Face3D res = new Face3D();
			List<ICurve3D> entities = new List<ICurve3D>();


			double H = ValvoNia.Base.Tools.Math.Round(A, 1E-6, false); // Weird reversing of A and H parameters, because in norm they are inversed
			double alpha_2 = ValvoNia.Base.Tools.Math.Round(0.5 * this.H, 1E-6, false);
			
			// The outline is centred on the origin: the bottom edge runs in Y from -h/2 to h/2,
			// and Z runs from -A/2 to A/2.
			double alpha = ValvoNia.Base.Tools.Math.Round(0.5 * A, 1E-6, false);

			double B = ValvoNia.Base.Tools.Math.Round(this.B, 1E-6, false);
			double C = ValvoNia.Base.Tools.Math.Round(this.C, 1E-6, false);

			double k = Utility.DegreesToRadians(e);
			double s = Utility.DegreesToRadians(e1);

			double ks = Math.Sqrt(B * B + H * H);
			double alpha_ks = Math.Atan(H / B);

			double ss = Math.Sqrt(C * C + H * H);
			double alpha_ss = Math.Atan(H / C);


			Point3D P1 = new Point3D(0, -alpha_2, -alpha);
			Point3D P2 = new Point3D(0, alpha_2, -alpha);
			// P3 lies B along the tilted side from P2; with e1 = 90° it lands straight above P2 at
			// Z = -A/2 + B.
			Point3D P3 = new Point3D(0, alpha_2 - B * Math.Cos(s), -alpha + B * Math.Sin(s));
			// Because B·cos s + H·sin s equals ks·cos(s - alpha_ks) for positive B, P4 sits a
			// distance H from P3, across the edge P2–P3 towards the inside.
			Point3D P4 = new Point3D(0, alpha_2 - ks * Math.Cos(s - alpha_ks), -alpha + ks * Math.Sin(s - alpha_ks));
			// P5 is on the top edge; for e1 = 90° tan(45°) is 1, so P5.Y = h/2 - A, and an angle
			// of zero would make the offset infinite.
			Point3D P5 = new Point3D(0, alpha_2 - H / System.Math.Tan(s / 2), alpha);
			Point3D P6 = new Point3D(0, -alpha_2 + H / Math.Tan(k / 2), alpha);
			// P7 and P8 mirror P4 and P3 on the left side, using C and the angle e measured from
			// P1.
			Point3D P7 = new Point3D(0, -alpha_2 + ss * Math.Cos(k - alpha_ss), -alpha + ss * Math.Sin(k - alpha_ss));
			Point3D P8 = new Point3D(0, -alpha_2 + C * Math.Cos(k), -alpha + C * Math.Sin(k));

			entities.Add(new Segment3D(P1, P2));
			entities.Add(new Segment3D(P2, P3));
			entities.Add(new Segment3D(P3, P4));
			entities.Add(new Segment3D(P4, P5));
			entities.Add(new Segment3D(P5, P6));
			entities.Add(new Segment3D(P6, P7));
			entities.Add(new Segment3D(P7, P8));
			entities.Add(new Segment3D(P8, P1));

			res.Outline = new Path3D(entities);
			res.Outline.Round(precision);
			return res;
		}
		
		
		public override Profile_Category GetProfileCategory()
		{
			return Profile_Category.E;
		}
		
		public override object Clone()
		{
			return new E1_Profile(this);
		}
	}
}
