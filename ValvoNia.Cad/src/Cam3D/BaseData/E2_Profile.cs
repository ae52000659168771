/*
 * Holds the dimensions of an E2 section profile and builds its cross-section as a closed
 * ten-segment polygon in the YZ plane at X = 0. The constructors fill the fields, Clone uses the
 * copy constructor, IsEqual compares every dimension within a tolerance, and GetContour places the
 * corners from h, A, B, C, C1 and the angle e. Unlike E1, only the right side uses an input angle;
 * the left side is fixed at 90°.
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
	public class E2_Profile : E_Profile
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
		
		protected double c1;
		public double C1 { get { return c1; } set { c1 = value; } }
		
		protected double r1;
		public double R1 { get { return r1; } set { r1 = value; } }
		


		public E2_Profile() : base()
		{
			subType = SectionSubType.E2;
			h = 0;
			b = 0;
			c = 0;
			e = 0;
			r = 0;
			c1 = 0;
			r1 = 0;
		}
		
		/// <summary>
		/// Values map in order to h, b, c, A, e, r, c1, r1; a null or empty array keeps the zeros
		/// set by the parameterless constructor, and a shorter array leaves the later fields at the
		/// fallback numbers.
		/// </summary>
		public E2_Profile(params double[] values) : this()
		{
			if(values != null && values.Length > 0)
			{
				h = values.Length > 0 ? values[0] : 0;
				b = values.Length > 1 ? values[1] : 1;
				c = values.Length > 2 ? values[2] : 2;
				a = values.Length > 3 ? values[3] : 3;
				e = values.Length > 4 ? values[4] : 4;
				r = values.Length > 5 ? values[5] : 5;
				c1 = values.Length > 6 ? values[6] : 6;
				r1 = values.Length > 7 ? values[7] : 7;
			}
		}
		
		public E2_Profile(E2_Profile clone) : base(clone)
		{
			this.h = clone.H;
			this.b = clone.B;
			this.c = clone.C;
			this.e = clone.E;
			this.r = clone.R;
			this.c1 = clone.C1;
			this.r1 = clone.R1;
		}



		/// <summary>
		/// Returns false for null or for a profile that is not an E2_Profile; otherwise the base
		/// checks must pass and all eight dimensions must differ by strictly less than precision.
		/// </summary>
		public override bool IsEqual(Profile otherProfile, double precision = 1E-4)
		{
			if(otherProfile is E2_Profile other
				&& base.IsEqual(other, precision)
				&& Math.Abs(this.h - other.H) < precision
				&& Math.Abs(this.b - other.B) < precision
				&& Math.Abs(this.c1 - other.C1) < precision
				&& Math.Abs(this.c - other.C) < precision
				&& Math.Abs(this.e - other.E) < precision
				&& Math.Abs(this.a - other.A) < precision
				&& Math.Abs(this.r - other.R) < precision
				&& Math.Abs(this.r1 - other.R1) < precision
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

			double H = ValvoNia.Base.Tools.Math.Round(this.A, 1E-6, false); // Weird reversing of A and H parameters, because in norm they are inversed
			double alpha_2 = ValvoNia.Base.Tools.Math.Round(0.5 * this.H, 1E-6, false);
			
			double alpha = ValvoNia.Base.Tools.Math.Round(0.5 * A, 1E-6, false);

			double B = ValvoNia.Base.Tools.Math.Round(this.B, 1E-6, false);
			double C = ValvoNia.Base.Tools.Math.Round(this.C, 1E-6, false);
			double C1 = ValvoNia.Base.Tools.Math.Round(this.C1, 1E-6, false);

			double k = Utility.DegreesToRadians(e);
			// The left side is always vertical, so the left-hand points use this fixed 90° instead
			// of an input angle.
			double k1 = Utility.DegreesToRadians(90);

			// Each length and angle pair encodes a point as a distance along the side edge plus a
			// distance across it: P4 is B along and C across, P5 is B - H along and C across, P6
			// is B - H along and H across. This holds while B is greater than the local H.
			double ks = Math.Sqrt(B * B + C * C); 
			double alpha_ks = Math.Atan(C / B);
			double ss = Math.Sqrt((B - H) * (B - H) + C * C); 
			double alpha_ss = Math.Atan(C / (B - H));
			double st = Math.Sqrt((B - H) * (B - H) + H * H);
			double alpha_st = Math.Atan(H / (B - H));
			double ts = Math.Sqrt(C1 * C1 + H * H); 
			double alpha_ts = Math.Atan(H / C1);


			Point3D P1 = new Point3D(0, -alpha_2, -alpha);
			Point3D P2 = new Point3D(0, alpha_2, -alpha);
			Point3D P3 = new Point3D(0, alpha_2 - B * Math.Cos(k), -alpha + B * Math.Sin(k));
			Point3D P4 = new Point3D(0, alpha_2 - ks * Math.Cos(k - alpha_ks), -alpha + ks * Math.Sin(k - alpha_ks));
			Point3D P5 = new Point3D(0, alpha_2 - ss * Math.Cos(k - alpha_ss), -alpha + ss * Math.Sin(k - alpha_ss));
			Point3D P6 = new Point3D(0, alpha_2 - st * Math.Cos(k - alpha_st), -alpha + st * Math.Sin(k - alpha_st));
			// P7 lies on the top edge at h/2 - H / tan(e/2), so the angle e must be nonzero for it
			// to be finite.
			Point3D P7 = new Point3D(0, alpha_2 - H / Math.Tan(k / 2), alpha);
			// With k1 = 90°, tan(45°) is 1, so P8.Y = -h/2 + A. Likewise P9 works out to (-h/2 +
			// A, -A/2 + C1) and P10 to (-h/2, -A/2 + C1), up to the tiny cosine of 90°.
			Point3D P8 = new Point3D(0, -alpha_2 + H / Math.Tan(k1 / 2), alpha);
			Point3D P9 = new Point3D(0, -alpha_2 + ts * Math.Cos(k1 - alpha_ts), -alpha + ts * Math.Sin(k1 - alpha_ts));
			Point3D P10 = new Point3D(0, -alpha_2 + C1 * Math.Cos(k1), -alpha + C1 * Math.Sin(k1));

			entities.Add(new Segment3D(P1, P2));
			entities.Add(new Segment3D(P2, P3));
			entities.Add(new Segment3D(P3, P4));
			entities.Add(new Segment3D(P4, P5));
			entities.Add(new Segment3D(P5, P6));
			entities.Add(new Segment3D(P6, P7));
			entities.Add(new Segment3D(P7, P8));
			entities.Add(new Segment3D(P8, P9));
			entities.Add(new Segment3D(P9, P10));
			// The tenth segment returns to P1, closing the loop before Path3D rounds it to
			// precision.
			entities.Add(new Segment3D(P10, P1));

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
			return new E2_Profile(this);
		}
	}
}
