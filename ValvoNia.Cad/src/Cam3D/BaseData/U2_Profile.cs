/*
 * Models a U section whose inner flange faces are inclined by a percentage PRC and rounded by a
 * root radius R and a toe radius R1. It derives web and flange thicknesses and tangent-corrected
 * radii from the inherited H, B, A, E values and its own fields. These values feed GetThickness,
 * the real ZY contour and the tooling solids. The contour and every solid share one frame: X runs
 * along the part length, Y spans the height with the centre at 0, and the web sits on the +Z side.
 * The flanges run from the web toward Z = -B/2.
 */
using System;
using System.Collections.Generic;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Graphics;
using Jalvavel.Graphics.Solids;

namespace ValvoNia.Cad.Cam3D.BaseData
{
	/// <summary>
	/// Adds root radius, toe radius and flange slope to the inherited U dimensions, and sets the
	/// subtype to U2 in every constructor.
	/// </summary>
	public class U2_Profile : U_Profile
	{
		/// <summary>
		/// Root radius, used where the web meets the inner flange faces.
		/// </summary>
		protected double r;
		/// <summary>
		/// Toe radius, used at the free ends of the flanges.
		/// </summary>
		protected double r1;
		/// <summary>
		/// Flange slope in percent; the methods divide it by 100 before use, so 8 means a slope
		/// factor of 0.08.
		/// </summary>
		protected double prc;

		public double R { get => r; set => r = value; }
		public double R1 { get => r1; set => r1 = value; }
		public double PRC { get => prc; set => prc = value; }

		public U2_Profile()
		{
			this.subType = SectionSubType.U2;
		}
		
		/// <summary>
		/// Takes values positionally as H, B, A, E, R, R1, PRC. A null or empty array leaves every
		/// field at its default. A shorter array fills each missing trailing value with the fixed
		/// constant shown on its line.
		/// </summary>
		public U2_Profile(params double[] values)
			: this()
		{
			if (values != null && values.Length > 0)
			{
				this.H = values.Length > 0 ? values[0] : 0.0;
				this.B = values.Length > 1 ? values[1] : 1.0;
				this.A = values.Length > 2 ? values[2] : 2.0;
				this.E = values.Length > 3 ? values[3] : 3.0;
				this.R = values.Length > 4 ? values[4] : 4.0;
				this.R1 = values.Length > 5 ? values[5] : 5.0;
				this.PRC = values.Length > 6 ? values[6] : 6.0;
			}
		}

		/// <summary>
		/// Lets the base copy constructor copy the inherited dimensions, then copies the three
		/// U2-specific fields.
		/// </summary>
		public U2_Profile(U2_Profile clone) : base(clone)
		{
			this.r = clone.R;
			this.r1 = clone.R1;
			this.prc = clone.PRC;
		}

		public override bool HasRealProfile()
		{
			return true;
		}

		/// <summary>
		/// With includeRadius, adds the full root radius to the web thickness. For example, a = 6
		/// and r = 9 gives 15.
		/// </summary>
		public override double GetWebThickness(bool includeRadius)
		{
			if (includeRadius == true)
			{
				return this.a + this.r;
			}
			else
			{
				return this.a;
			}
		}

		/// <summary>
		/// With removeRadius, subtracts the raw toe radius from E, not the tangent-corrected
		/// GetFlangeRadius value.
		/// </summary>
		public override double GetFlangeThickness(bool removeRadius)
		{
			if (removeRadius == true)
			{
				return this.e - this.r1;
			}
			else
			{
				return this.e;
			}
		}

		/// <summary>
		/// Gives the flange thickness at the toe side of the inclined face. Its lever arm is B/2
		/// when H is 300 or less, otherwise B/2 - A. For example, e = 10, prc = 8 and b = 80 give
		/// 10 - 0.08*40 = 6.8 at h = 200. With a = 6 at h = 400, it gives 10 - 0.08*34 = 7.28.
		/// </summary>
		public override double GetMinFlangeThickness(bool removeRadius)
		{
			double maxFlangeThicknessWithoutRadius = 0.0;
			if(this.h <= 300)
			{
				maxFlangeThicknessWithoutRadius = this.e - this.prc / 100.0 * this.b / 2.0;
			}
			else
			{
				maxFlangeThicknessWithoutRadius = this.e - this.prc / 100.0 * (this.b / 2.0 - this.a);
			}

			// Removing the radius subtracts the tangent-corrected toe radius, so the result
			// matches the point where the contour's toe arc begins.
			if (removeRadius == true)
			{
				return maxFlangeThicknessWithoutRadius - GetFlangeRadius();
			}
			else
			{
				return maxFlangeThicknessWithoutRadius;
			}
		}

		/// <summary>
		/// With p = PRC/100 as the tangent of the slope angle, sqrt(1+p²) - p equals (1 - sin)/cos.
		/// This scales R1 to the offset between the toe corner and the arc's tangent point. For
		/// example, r1 = 5 and p = 0.08 give 5 * 0.92320 ≈ 4.616; with p = 0 it is exactly R1.
		/// </summary>
		public override double GetFlangeRadius()
		{
			return this.r1 * (Math.Sqrt(1.0 + this.prc / 100.0 * this.prc / 100.0) - this.prc / 100.0);
		}

		/// <summary>
		/// Gives the flange thickness at the web side of the inclined face. Both height branches
		/// use E + p*(B/2 - A). For example, 10 + 0.08*34 = 12.72.
		/// </summary>
		public override double GetMaxFlangeThickness(bool includeRadius)
		{
			double maxFlangeThicknessWithoutRadius = 0.0;
			if (this.h <= 300)
			{
				maxFlangeThicknessWithoutRadius = this.e + this.prc / 100.0 * (this.b / 2.0 - this.a);
			}
			else
			{
				maxFlangeThicknessWithoutRadius = this.e + this.prc / 100.0 * (this.b / 2.0 - this.a);
			}

			// Adding the web radius gives the height taken up by flange plus root fillet. That
			// value is the clearance used by GetThickness and the web tooling.
			if (includeRadius == true)
			{
				return maxFlangeThicknessWithoutRadius + GetWebRadius();
			}
			else
			{
				return maxFlangeThicknessWithoutRadius;
			}
		}

		/// <summary>
		/// Uses the same tangent correction as GetFlangeRadius, applied to R. For example, r = 9
		/// and p = 0.08 give about 8.309.
		/// </summary>
		public override double GetWebRadius()
		{
			return r * (Math.Sqrt(1.0 + prc / 100.0 * prc / 100.0) - prc / 100.0);
		}

		/// <summary>
		/// On the web planes it returns a flange thickness value; on the flange planes it returns a
		/// web thickness value. Any other plane yields 0.
		/// </summary>
		public override double GetThickness(Point3D point, double radius, PartPlane plane, bool useRealProfile)
		{
			double result = 0.0;
			switch (plane)
			{
				case PartPlane.BackWeb:
				case PartPlane.FrontWeb:
					if (useRealProfile == true)
					{
						// A tool of the given radius that stays clear of web plus root radius,
						// measured in Z, gets the plain maximum flange thickness. For example, b =
						// 80, a = 6 and r = 9 give a limit of 25. Z = 20 with radius 3 reaches 23
						// and returns 12.72. Z = 24 reaches 27 and returns 12.72 + 8.309 ≈ 21.03.
						if (point.Z + radius <= this.b / 2.0 - GetWebThickness(true))
						{
							result = GetMaxFlangeThickness(false);
						}
						else
						{
							result = GetMaxFlangeThickness(true);
						}
					}
					else
					{
						result = GetFlangeThickness(false);
					}
					break;
				case PartPlane.TopFlange:
				case PartPlane.BottomFlange:
					if (useRealProfile == true)
					{
						// Uses |Y|, so top and bottom flanges share one test. The limit is the
						// half height minus the flange-plus-root-fillet height.
						if (Math.Abs(point.Y) + radius <= this.h / 2.0 - GetMaxFlangeThickness(true))
						{
							result = GetWebThickness(false);
						}
						else
						{
							result = GetWebThickness(true);
						}
					}
					else
					{
						result = GetWebThickness(false);
					}
					break;
				default:
					break;
			}

			return result;
		}

		/// <summary>
		/// Returns false for any other profile type. Each dimension must differ by strictly less
		/// than precision, so a difference equal to precision fails.
		/// </summary>
		public override bool IsEqual(Profile otherProfile, double precision = 0.0001)
		{
			if (otherProfile is U2_Profile)
			{
				U2_Profile otherU = (U2_Profile)otherProfile;
				if (base.IsEqual(otherU, precision) == false)
				{
					return false;
				}

				if (Math.Abs(this.r1 - otherU.R1) >= precision)
				{
					return false;
				}

				if (Math.Abs(this.r - otherU.R) >= precision)
				{
					return false;
				}

				return Math.Abs(this.prc - otherU.PRC) < precision;
			}
			return false;
		}

		/// <summary>
		/// Without the real profile, uses the base contour. Otherwise it builds one closed loop in
		/// the ZY plane at X = 0. The loop runs up the lower flange toe, along the lower inclined
		/// face and the inner web face, and down the upper inclined face to the upper toe. It then
		/// closes over the top edge, the outer web face at Z = B/2 and the bottom edge.
		/// </summary>
		protected internal override Face3D GetContour(bool useRealProfile, double precision = 1E-06)
		{
			Face3D result = new Face3D();

			if (useRealProfile == false)
			{
				return base.GetContour(useRealProfile, precision);
			}

			List<ICurve3D> curves = new List<ICurve3D>();
			// Rounds the raw dimensions to 1E-06 before placing vertices, so adjacent curves share
			// identical coordinates.
			double hp = ValvoNia.Base.Tools.Math.Round(this.H / 2.0, 1E-06);
			double bp = ValvoNia.Base.Tools.Math.Round(this.B / 2.0, 1E-06);
			double ap = ValvoNia.Base.Tools.Math.Round(this.A, 1E-06);
			double ep = ValvoNia.Base.Tools.Math.Round(this.E, 1E-06);
			double rp = ValvoNia.Base.Tools.Math.Round(this.R, 1E-06);
			double r1p = ValvoNia.Base.Tools.Math.Round(this.R1, 1E-06);
			// This local and the later locals a and b shadow the fields of the same names. From
			// here on, a and b mean the sine and cosine of the slope angle, not the web thickness
			// and width.
			double prc = this.PRC / 100.0;

			double topOutFlange = 0.0;
			double botOutFlange = 0.0;
			double maxFlange = 0.0;
			double r1Round = 0.0;
			double rRound = 0.0;
			double b = 0.0;
			double a = 0.0;

			// The toe-side thickness feeds the flange end faces, and the web-side thickness feeds
			// the web root. Both are rounded with the caller's precision.
			topOutFlange = ValvoNia.Base.Tools.Math.Round(this.GetMinFlangeThickness(false), precision);
			botOutFlange = ValvoNia.Base.Tools.Math.Round(this.GetMaxFlangeThickness(false), precision);
			r1Round = this.GetFlangeRadius();
			rRound = this.GetWebRadius();
			// b = 1/sqrt(1+p²) is the cosine and a = p/sqrt(1+p²) is the sine of the slope angle.
			// They project the corrected radii onto the tangent points on the inclined faces. For
			// example, p = 0.08 gives b ≈ 0.99682 and a ≈ 0.07975.
			b = 1.0 / Math.Sqrt(1 + prc * prc);
			a = prc / Math.Sqrt(1 + prc * prc);

			// The lower flange's toe end face at Z = -B/2 stops where the toe arc begins.
			curves.Add(new Segment3D(0.0, -hp, -bp, 0.0, -hp + topOutFlange - r1Round, -bp));//TopLeftVertical
			// Arcs are added only for positive radii. With a zero radius the corrected radius is
			// also zero, so the neighbouring segments meet at the same point and the loop stays
			// closed.
			if (r1p > 0)
				curves.Add(new Arc3D(PlanarSurface.ZY, new Point3D(0.0, -hp + topOutFlange - r1Round, -bp + r1p), // Center
									 new Point3D(0.0, -hp + topOutFlange + r1Round * a, -bp + r1Round * b),				  // Start
									 new Point3D(0.0, -hp + topOutFlange - r1Round, -bp), // End
									 0.1));
			// Inclined inner face of the lower flange, joining the toe arc's tangent point to the
			// root arc's tangent point.
			curves.Add(new Segment3D(0.0, -hp + topOutFlange + r1Round * a, -bp + r1Round * b, 0.0, -hp + botOutFlange - rRound * a, ((bp - ap) - rRound * b)));//TopInclined
			if (rp > 0)
				curves.Add(new Arc3D(PlanarSurface.ZY, new Point3D(0.0, -hp + botOutFlange + rRound, (bp - ap) - rp), // Center
									 new Point3D(0.0, -hp + botOutFlange - rRound * a, ((bp - ap) - rRound * b)),         // Start
									 new Point3D(0.0, -hp + botOutFlange + rRound, bp - ap),							 // End
									 0.1));
			// Inner web face at Z = B/2 - A, between the two root arcs.
			curves.Add(new Segment3D(0.0, -hp + botOutFlange + rRound, bp - ap, 0.0, hp - botOutFlange - rRound, bp - ap));//BotVertical
			if (rp > 0)
				curves.Add(new Arc3D(PlanarSurface.ZY, new Point3D(0.0, hp - botOutFlange - rRound, (bp - ap) - rp), // Center
									 new Point3D(0.0, hp - botOutFlange - rRound, bp - ap),						     // Start
									 new Point3D(0.0, hp - botOutFlange + rRound * a, (bp - ap) - rRound * b),		     // End
									 0.1));
			// Inclined inner face of the upper flange, mirrored in Y from the lower one.
			curves.Add(new Segment3D(0.0, hp - botOutFlange + rRound * a, (bp - ap) - rRound * b, 0.0, hp - topOutFlange - r1Round * a, -bp + r1Round * b));//BotInClined
			if (r1p > 0)
				curves.Add(new Arc3D(PlanarSurface.ZY, new Point3D(0.0, hp - topOutFlange + r1Round, -bp + r1p), // Center
									 new Point3D(0.0, hp - topOutFlange + r1Round, -bp),					      // Start
									 new Point3D(0.0, hp - topOutFlange - r1Round * a, -bp + r1Round * b),			  // End
									 0.1));
			// The upper toe end face runs from the end of the toe arc up to the top edge.
			curves.Add(new Segment3D(0.0, hp - topOutFlange + r1Round, -bp, 0.0, hp, -bp));
			// The remaining three segments close the loop over the top edge, the outer web face
			// and the bottom edge, back to the start point.
			curves.Add(new Segment3D(0.0, hp, -bp, 0.0, hp, bp));
			curves.Add(new Segment3D(0.0, hp, bp, 0.0, -hp, bp));
			curves.Add(new Segment3D(0.0, -hp, bp, 0.0, -hp, -bp));
			// Builds the path from the curves in the order they were added, so that order must
			// remain a continuous walk around the section.
			result.Outline = new ValvoNia.Cad.Geometry.Geometry3D.Path3D(curves);
			result.Outline.Round(precision);
			return result;
		}

		public override Profile_Category GetProfileCategory()
		{
			return Profile_Category.U;
		}

		/// <summary>
		/// Builds one rectangle on the inner web plane Z = B/2 - A, spanning edgeGap to length -
		/// edgeGap along X. It extrudes the rectangle +Z by the web thickness, through to the outer
		/// web face.
		/// </summary>
		protected override List<ToolingSolid> GetBackWebAllToolingSolids(double length, double edgeGap = 0.0, double wsGap = 0.0, double precision = 1E-06, List<PartBreak> breaks = null)
		{
			List<ToolingSolid> result = new List<ToolingSolid>();
			ToolingSolid toolingSolid = new ToolingSolid(PartPlane.BackWeb);
			toolingSolid.ToolingType = ToolingSolidType.All;
			ExtrudedSolid extruded = new ExtrudedSolid();
			extruded.Extrusion = new Vector3D(0.0, 0.0, GetWebThickness(false));
			extruded.Extrusion.Round(precision);

			var flangeThickness = this.GetMaxFlangeThickness(false);
			var r = this.GetWebRadius();
			// The height margin clears flange, root fillet and edgeGap unless wsGap is larger. For
			// example, edgeGap = 2 with the sample values gives 2 + 12.72 + 8.309 ≈ 23.03, so H =
			// 200 leaves Y within ±76.97.
			var maxGap = Math.Max(edgeGap + flangeThickness + r, wsGap);

			Path3D path = new Path3D();
			path.Curves.Add(new Segment3D(
				0.0f + edgeGap, this.H / 2.0f - maxGap, this.B / 2.0 - A,
				length - edgeGap, this.H / 2.0f - maxGap, this.B / 2.0 - A));
			path.Curves.Add(new Segment3D(
				length - edgeGap, this.H / 2.0f - maxGap, this.B / 2.0 - A,
				length - edgeGap, -this.H / 2.0f + maxGap, this.B / 2.0 - A));
			path.Curves.Add(new Segment3D(
				length - edgeGap, -this.H / 2.0f + maxGap, this.B / 2.0 - A,
				0.0f + edgeGap, -this.H / 2.0f + maxGap, this.B / 2.0 - A));
			path.Curves.Add(new Segment3D(
				0.0f + edgeGap, -this.H / 2.0f + maxGap, this.B / 2.0 - A,
				0.0f + edgeGap, this.H / 2.0f - maxGap, this.B / 2.0 - A));
			path.Round(precision);
			extruded.Face = new Face3D(path);
			toolingSolid.Solid = extruded;
			result.Add(toolingSolid);

			return result;
		}

		/// <summary>
		/// Places the rectangle on the outer web face Z = B/2 and extrudes it -Z by the web
		/// thickness. Only edgeGap or wsGap trims the height, so the rectangle covers the web's
		/// full outer height.
		/// </summary>
		protected override List<ToolingSolid> GetFrontWebSurfaceToolingSolids(double length, double edgeGap = 0.0, double wsGap = 0.0, double precision = 1E-06, List<PartBreak> breaks = null)
		{
			List<ToolingSolid> result = new List<ToolingSolid>();
			ToolingSolid toolingSolid = new ToolingSolid(PartPlane.FrontWeb);
			toolingSolid.ToolingType = ToolingSolidType.SurfaceTooling;
			ExtrudedSolid extruded = new ExtrudedSolid();
			extruded.Extrusion = new Vector3D(0.0, 0.0, -GetWebThickness(false));
			extruded.Extrusion.Round(precision);

			var maxGap = Math.Max(edgeGap, wsGap);

			Path3D path = new Path3D();
			path.Curves.Add(new Segment3D(
				0.0f + edgeGap, this.H / 2.0f - maxGap, this.B / 2.0f,
				length - edgeGap, this.H / 2.0f - maxGap, this.B / 2.0f));
			path.Curves.Add(new Segment3D(
				length - edgeGap, this.H / 2.0f - maxGap, this.B / 2.0f,
				length - edgeGap, -this.H / 2.0f + maxGap, this.B / 2.0f));
			path.Curves.Add(new Segment3D(
				length - edgeGap, -this.H / 2.0f + maxGap, this.B / 2.0f,
				0.0f + edgeGap, -this.H / 2.0f + maxGap, this.B / 2.0f));
			path.Curves.Add(new Segment3D(
				0.0f + edgeGap, -this.H / 2.0f + maxGap, this.B / 2.0f,
				0.0f + edgeGap, this.H / 2.0f - maxGap, this.B / 2.0f));
			path.Round(precision);
			extruded.Face = new Face3D(path);
			toolingSolid.Solid = extruded;
			result.Add(toolingSolid);

			return result;
		}

		/// <summary>
		/// Places the rectangle on the top outer face Y = H/2 across the whole width, trimmed by
		/// the larger gap. It extrudes the rectangle downward by the web-side maximum flange
		/// thickness.
		/// </summary>
		protected override List<ToolingSolid> GetTopFlangeSurfaceToolingSolids(double length, double edgeGap = 0.0, double wsGap = 0.0, double precision = 1E-06, List<PartBreak> breaks = null)
		{
			List<ToolingSolid> result = new List<ToolingSolid>();
			ToolingSolid toolingSolid = new ToolingSolid(PartPlane.TopFlange);
			toolingSolid.ToolingType = ToolingSolidType.SurfaceTooling;
			ExtrudedSolid extruded = new ExtrudedSolid();
			extruded.Extrusion = new Vector3D(0.0, -GetMaxFlangeThickness(false), 0.0);
			extruded.Extrusion.Round(precision);

			var maxGap = Math.Max(edgeGap, wsGap);

			Path3D path = new Path3D();
			path.Curves.Add(new Segment3D(
				0.0f + edgeGap, this.H / 2.0f, -this.B / 2.0f + maxGap,
				length - edgeGap, this.H / 2.0f, -this.B / 2.0f + maxGap));
			path.Curves.Add(new Segment3D(
				length - edgeGap, this.H / 2.0f, -this.B / 2.0f + maxGap,
				length - edgeGap, this.H / 2.0f, this.B / 2.0f - maxGap));
			path.Curves.Add(new Segment3D(
				length - edgeGap, this.H / 2.0f, this.B / 2.0f - maxGap,
				0.0f + edgeGap, this.H / 2.0f, this.B / 2.0f - maxGap));
			path.Curves.Add(new Segment3D(
				0.0f + edgeGap, this.H / 2.0f, this.B / 2.0f - maxGap,
				0.0f + edgeGap, this.H / 2.0f, -this.B / 2.0f + maxGap));
			path.Round(precision);
			extruded.Face = new Face3D(path);
			toolingSolid.Solid = extruded;
			result.Add(toolingSolid);

			return result;
		}

		/// <summary>
		/// Mirrors the top flange surface solid at Y = -H/2, with an upward extrusion.
		/// </summary>
		protected override List<ToolingSolid> GetBottomFlangeSurfaceToolingSolids(double length, double edgeGap = 0.0, double wsGap = 0.0, double precision = 1E-06, List<PartBreak> breaks = null)
		{
			List<ToolingSolid> result = new List<ToolingSolid>();
			ToolingSolid toolingSolid = new ToolingSolid(PartPlane.BottomFlange);
			toolingSolid.ToolingType = ToolingSolidType.SurfaceTooling;
			ExtrudedSolid extruded = new ExtrudedSolid();
			extruded.Extrusion = new Vector3D(0.0, GetMaxFlangeThickness(false), 0.0);
			extruded.Extrusion.Round(precision);

			var maxGap = Math.Max(edgeGap, wsGap);

			Path3D path = new Path3D();
			path.Curves.Add(new Segment3D(
				0.0f + edgeGap, -this.H / 2.0f, -this.B / 2.0f + maxGap,
				length - edgeGap, -this.H / 2.0f, -this.B / 2.0f + maxGap));
			path.Curves.Add(new Segment3D(
				length - edgeGap, -this.H / 2.0f, -this.B / 2.0f + maxGap,
				length - edgeGap, -this.H / 2.0f, this.B / 2.0f - maxGap));
			path.Curves.Add(new Segment3D(
				length - edgeGap, -this.H / 2.0f, this.B / 2.0f - maxGap,
				0.0f + edgeGap, -this.H / 2.0f, this.B / 2.0f - maxGap));
			path.Curves.Add(new Segment3D(
				0.0f + edgeGap, -this.H / 2.0f, this.B / 2.0f - maxGap,
				0.0f + edgeGap, -this.H / 2.0f, -this.B / 2.0f + maxGap));
			path.Round(precision);
			extruded.Face = new Face3D(path);
			toolingSolid.Solid = extruded;
			result.Add(toolingSolid);

			return result;
		}

		/// <summary>
		/// Uses the same outer-face rectangle as the front web surface solid. Its height margin
		/// uses flange thickness plus web radius, as in the back web solid, so it stops short of
		/// the flanges.
		/// </summary>
		protected override List<ToolingSolid> GetFrontWebThroughToolingSolids(double length, double edgeGap = 0.0, double wsGap = 0.0, double precision = 1E-06, List<PartBreak> breaks = null)
		{
			List<ToolingSolid> result = new List<ToolingSolid>();
			ToolingSolid toolingSolid = new ToolingSolid(PartPlane.FrontWeb);
			toolingSolid.ToolingType = ToolingSolidType.ThroughTooling;
			ExtrudedSolid extruded = new ExtrudedSolid();
			extruded.Extrusion = new Vector3D(0.0, 0.0, -GetWebThickness(false));
			extruded.Extrusion.Round(precision);

			var flangeThickness = this.GetMaxFlangeThickness(false);
			var r = this.GetWebRadius();
			var maxGap = Math.Max(edgeGap + flangeThickness + r, wsGap);

			Path3D path = new Path3D();
			path.Curves.Add(new Segment3D(
				0.0f + edgeGap, this.H / 2.0f - maxGap, this.B / 2.0,
				length - edgeGap, this.H / 2.0f - maxGap, this.B / 2.0));
			path.Curves.Add(new Segment3D(
				length - edgeGap, this.H / 2.0f - maxGap, this.B / 2.0,
				length - edgeGap, -this.H / 2.0f + maxGap, this.B / 2.0));
			path.Curves.Add(new Segment3D(
				length - edgeGap, -this.H / 2.0f + maxGap, this.B / 2.0,
				0.0f + edgeGap, -this.H / 2.0f + maxGap, this.B / 2.0));
			path.Curves.Add(new Segment3D(
				0.0f + edgeGap, -this.H / 2.0f + maxGap, this.B / 2.0,
				0.0f + edgeGap, this.H / 2.0f - maxGap, this.B / 2.0));
			path.Round(precision);
			extruded.Face = new Face3D(path);
			toolingSolid.Solid = extruded;
			result.Add(toolingSolid);

			return result;
		}

		/// <summary>
		/// Places the rectangle on Y = H/2 and extrudes it downward by the maximum flange
		/// thickness. Its width stops short of the web and its root fillet on the +Z side and of
		/// the toe fillet on the -Z side.
		/// </summary>
		protected override List<ToolingSolid> GetTopFlangeThroughToolingSolids(double length, double edgeGap = 0.0, double wsGap = 0.0, double precision = 1E-06, List<PartBreak> breaks = null)
		{
			List<ToolingSolid> result = new List<ToolingSolid>();
			ToolingSolid toolingSolid = new ToolingSolid(PartPlane.TopFlange);
			toolingSolid.ToolingType = ToolingSolidType.ThroughTooling;
			ExtrudedSolid extruded = new ExtrudedSolid();
			extruded.Extrusion = new Vector3D(0.0, -GetMaxFlangeThickness(false), 0.0);
			extruded.Extrusion.Round(precision);

			var prcD = PRC / 100.0;
			var r1 = this.GetFlangeRadius();
			var r = this.GetWebRadius();
			// d is the cosine of the slope angle, the same factor the contour uses to place the
			// arcs' tangent points in Z.
			var d = (1 / Math.Sqrt(1 + prcD * prcD));
			// Web-side margin: edgeGap plus web thickness plus the Z extent of the root arc,
			// unless wsGap is larger. For example, 2 + 6 + 8.309*0.99682 ≈ 16.28.
			var maxWebGap = Math.Max(edgeGap + this.a + r * d, wsGap);
			// Toe-side margin: edgeGap plus the Z extent of the toe arc, unless wsGap is larger.
			// For example, 2 + 4.616*0.99682 ≈ 6.60.
			var maxBottomGap = Math.Max(edgeGap + r1 * d, wsGap);

			Path3D path = new Path3D();
			path.Curves.Add(new Segment3D(
				0.0f + edgeGap, this.H / 2.0f, -this.B / 2.0f + maxBottomGap,
				length - edgeGap, this.H / 2.0f, -this.B / 2.0f + maxBottomGap));
			path.Curves.Add(new Segment3D(
				length - edgeGap, this.H / 2.0f, -this.B / 2.0f + maxBottomGap,
				length - edgeGap, this.H / 2.0f, this.B / 2.0f - maxWebGap));
			path.Curves.Add(new Segment3D(
				length - edgeGap, this.H / 2.0f, this.B / 2.0f - maxWebGap,
				0.0f + edgeGap, this.H / 2.0f, this.B / 2.0f - maxWebGap));
			path.Curves.Add(new Segment3D(
				0.0f + edgeGap, this.H / 2.0f, this.B / 2.0f - maxWebGap,
				0.0f + edgeGap, this.H / 2.0f, -this.B / 2.0f + maxBottomGap));
			path.Round(precision);
			extruded.Face = new Face3D(path);
			toolingSolid.Solid = extruded;
			result.Add(toolingSolid);

			return result;
		}

		/// <summary>
		/// Mirrors the top flange through solid at Y = -H/2, extruded upward, with the same
		/// web-side and toe-side margins.
		/// </summary>
		protected override List<ToolingSolid> GetBottomFlangeThroughToolingSolids(double length, double edgeGap = 0.0, double wsGap = 0.0, double precision = 1E-06, List<PartBreak> breaks = null)
		{
			List<ToolingSolid> result = new List<ToolingSolid>();
			ToolingSolid toolingSolid = new ToolingSolid(PartPlane.BottomFlange);
			toolingSolid.ToolingType = ToolingSolidType.ThroughTooling;
			ExtrudedSolid extruded = new ExtrudedSolid();
			extruded.Extrusion = new Vector3D(0.0, GetMaxFlangeThickness(false), 0.0);
			extruded.Extrusion.Round(precision);

			var prcD = PRC / 100.0;
			var r1 = this.GetFlangeRadius();
			var r = this.GetWebRadius();
			var d = (1 / Math.Sqrt(1 + prcD * prcD));
			var maxWebGap = Math.Max(edgeGap + this.a + r * d, wsGap);
			var maxBottomGap = Math.Max(edgeGap + r1 * d, wsGap);

			Path3D path = new Path3D();
			path.Curves.Add(new Segment3D(
				0.0f + edgeGap, -this.H / 2.0f, -this.B / 2.0f + maxBottomGap,
				length - edgeGap, -this.H / 2.0f, -this.B / 2.0f + maxBottomGap));
			path.Curves.Add(new Segment3D(
				length - edgeGap, -this.H / 2.0f, -this.B / 2.0f + maxBottomGap,
				length - edgeGap, -this.H / 2.0f, this.B / 2.0f - maxWebGap));
			path.Curves.Add(new Segment3D(
				length - edgeGap, -this.H / 2.0f, this.B / 2.0f - maxWebGap,
				0.0f + edgeGap, -this.H / 2.0f, this.B / 2.0f - maxWebGap));
			path.Curves.Add(new Segment3D(
				0.0f + edgeGap, -this.H / 2.0f, this.B / 2.0f - maxWebGap,
				0.0f + edgeGap, -this.H / 2.0f, -this.B / 2.0f + maxBottomGap));
			path.Round(precision);
			extruded.Face = new Face3D(path);
			toolingSolid.Solid = extruded;
			result.Add(toolingSolid);

			return result;
		}

		/// <summary>
		/// Uses the top-flange through margins but places the rectangle at the nominal inner level
		/// Y = H/2 - E. It extrudes upward toward the top outer face by the maximum flange
		/// thickness.
		/// </summary>
		protected override List<ToolingSolid> GetInternalTopFlangeAllToolingSolids(double length, double edgeGap = 0.0, double wsGap = 0.0, double precision = 1E-06, List<PartBreak> breaks = null)
		{
			List<ToolingSolid> result = new List<ToolingSolid>();
			ToolingSolid toolingSolid = new ToolingSolid(PartPlane.InternalTopFlange);
			toolingSolid.ToolingType = ToolingSolidType.All;
			ExtrudedSolid extruded = new ExtrudedSolid();
			extruded.Extrusion = new Vector3D(0.0, GetMaxFlangeThickness(false), 0.0);
			extruded.Extrusion.Round(precision);

			var prcD = PRC / 100.0;
			var r1 = this.GetFlangeRadius();
			var r = this.GetWebRadius();
			var d = (1 / Math.Sqrt(1 + prcD * prcD));
			var maxWebGap = Math.Max(edgeGap + this.a + r * d, wsGap);
			var maxBottomGap = Math.Max(edgeGap + r1 * d, wsGap);

			Path3D path = new Path3D();
			path.Curves.Add(new Segment3D(
				0.0f + edgeGap, this.H / 2.0f - E, -this.B / 2.0f + maxBottomGap,
				length - edgeGap, this.H / 2.0f - E, -this.B / 2.0f + maxBottomGap));
			path.Curves.Add(new Segment3D(
				length - edgeGap, this.H / 2.0f - E, -this.B / 2.0f + maxBottomGap,
				length - edgeGap, this.H / 2.0f - E, this.B / 2.0f - maxWebGap));
			path.Curves.Add(new Segment3D(
				length - edgeGap, this.H / 2.0f - E, this.B / 2.0f - maxWebGap,
				0.0f + edgeGap, this.H / 2.0f - E, this.B / 2.0f - maxWebGap));
			path.Curves.Add(new Segment3D(
				0.0f + edgeGap, this.H / 2.0f - E, this.B / 2.0f - maxWebGap,
				0.0f + edgeGap, this.H / 2.0f - E, -this.B / 2.0f + maxBottomGap));
			path.Round(precision);
			extruded.Face = new Face3D(path);
			toolingSolid.Solid = extruded;
			result.Add(toolingSolid);

			return result;
		}

		/// <summary>
		/// Mirrors the internal top flange solid at Y = -H/2 + E, extruded downward.
		/// </summary>
		protected override List<ToolingSolid> GetInternalBottomFlangeAllToolingSolids(double length, double edgeGap = 0.0, double wsGap = 0.0, double precision = 1E-06, List<PartBreak> breaks = null)
		{
			List<ToolingSolid> result = new List<ToolingSolid>();
			ToolingSolid toolingSolid = new ToolingSolid(PartPlane.InternalBottomFlange);
			toolingSolid.ToolingType = ToolingSolidType.All;
			ExtrudedSolid extruded = new ExtrudedSolid();
			extruded.Extrusion = new Vector3D(0.0, -GetMaxFlangeThickness(false), 0.0);
			extruded.Extrusion.Round(precision);

			var prcD = PRC / 100.0;
			var r1 = this.GetFlangeRadius();
			var r = this.GetWebRadius();
			var d = (1 / Math.Sqrt(1 + prcD * prcD));
			var maxWebGap = Math.Max(edgeGap + this.a + r * d, wsGap);
			var maxBottomGap = Math.Max(edgeGap + r1 * d, wsGap);

			Path3D path = new Path3D();
			path.Curves.Add(new Segment3D(
				0.0f + edgeGap, -this.H / 2.0f + E, -this.B / 2.0f + maxBottomGap,
				length - edgeGap, -this.H / 2.0f + E, -this.B / 2.0f + maxBottomGap));
			path.Curves.Add(new Segment3D(
				length - edgeGap, -this.H / 2.0f + E, -this.B / 2.0f + maxBottomGap,
				length - edgeGap, -this.H / 2.0f + E, this.B / 2.0f - maxWebGap));
			path.Curves.Add(new Segment3D(
				length - edgeGap, -this.H / 2.0f + E, this.B / 2.0f - maxWebGap,
				0.0f + edgeGap, -this.H / 2.0f + E, this.B / 2.0f - maxWebGap));
			path.Curves.Add(new Segment3D(
				0.0f + edgeGap, -this.H / 2.0f + E, this.B / 2.0f - maxWebGap,
				0.0f + edgeGap, -this.H / 2.0f + E, -this.B / 2.0f + maxBottomGap));
			path.Round(precision);
			extruded.Face = new Face3D(path);
			toolingSolid.Solid = extruded;
			result.Add(toolingSolid);

			return result;
		}

		/// <summary>
		/// Two strips on the web's inner plane, one at each end of the height. Each covers the
		/// flange thickness E plus the radius R, reduced by edgeGap, and both strips are extruded
		/// outward through the web. wsGap is not used here.
		/// </summary>
		protected override List<ToolingSolid> GetBackWebFaceThicknessToolingSolids(double length, double edgeGap = 0.0, double precision = 1E-06, List<PartBreak> breaks = null)
		{
			List<ToolingSolid> result = new List<ToolingSolid>();

			// Upper strip: from edgeGap below the top down to E + R below the top, raised again by
			// edgeGap.
			ToolingSolid toolingSolidA = new ToolingSolid(PartPlane.BackWeb);
			toolingSolidA.ToolingType = ToolingSolidType.FaceThicknessTooling;
			ExtrudedSolid extrudedA = new ExtrudedSolid();
			extrudedA.Extrusion = new Vector3D(0.0, 0.0, this.GetWebThickness(false));
			extrudedA.Extrusion.Round(precision);
			Path3D pathA = new Path3D();
			pathA.Curves.Add(new Segment3D(
				0.0f + edgeGap, this.H / 2.0 - edgeGap, this.B / 2.0 - A,
				length - edgeGap, this.H / 2.0 - edgeGap, this.B / 2.0 - A));
			pathA.Curves.Add(new Segment3D(
				length - edgeGap, this.H / 2.0 - edgeGap, this.B / 2.0 - A,
				length - edgeGap, this.H / 2.0 - E - this.R + edgeGap, this.B / 2.0 - A));
			pathA.Curves.Add(new Segment3D(
				length - edgeGap, this.H / 2.0 - E - this.R + edgeGap, this.B / 2.0 - A,
				0.0f + edgeGap, this.H / 2.0 - E - this.R + edgeGap, this.B / 2.0 - A));
			pathA.Curves.Add(new Segment3D(
				0.0f + edgeGap, this.H / 2.0 - E - this.R + edgeGap, this.B / 2.0 - A,
				0.0f + edgeGap, this.H / 2.0 - edgeGap, this.B / 2.0 - A));
			pathA.Round(precision);
			extrudedA.Face = new Face3D(pathA);
			toolingSolidA.Solid = extrudedA;
			result.Add(toolingSolidA);

			// Lower strip: the mirror of the upper strip, measured from the bottom edge.
			ToolingSolid toolingSolidB = new ToolingSolid(PartPlane.BackWeb);
			toolingSolidB.ToolingType = ToolingSolidType.FaceThicknessTooling;
			ExtrudedSolid extrudedB = new ExtrudedSolid();
			extrudedB.Extrusion = new Vector3D(0.0, 0.0, this.GetWebThickness(false));
			extrudedB.Extrusion.Round(precision);
			Path3D pathB = new Path3D();
			pathB.Curves.Add(new Segment3D(
				0.0f + edgeGap, -this.H / 2.0 + edgeGap, this.B / 2.0 - A,
				length - edgeGap, -this.H / 2.0 + edgeGap, this.B / 2.0 - A));
			pathB.Curves.Add(new Segment3D(
				length - edgeGap, -this.H / 2.0 + edgeGap, this.B / 2.0 - A,
				length - edgeGap, -this.H / 2.0 + E + this.R - edgeGap, this.B / 2.0 - A));
			pathB.Curves.Add(new Segment3D(
				length - edgeGap, -this.H / 2.0 + E + this.R - edgeGap, this.B / 2.0 - A,
				0.0f + edgeGap, -this.H / 2.0 + E + this.R - edgeGap, this.B / 2.0 - A));
			pathB.Curves.Add(new Segment3D(
				0.0f + edgeGap, -this.H / 2.0 + E + this.R - edgeGap, this.B / 2.0 - A,
				0.0f + edgeGap, -this.H / 2.0 + edgeGap, this.B / 2.0 - A));
			pathB.Round(precision);
			extrudedB.Face = new Face3D(pathB);
			toolingSolidB.Solid = extrudedB;
			result.Add(toolingSolidB);

			return result;
		}

		/// <summary>
		/// Returns a new instance built by the copy constructor, so the inherited and U2-specific
		/// dimensions are carried over.
		/// </summary>
		public override object Clone()
		{
			return new U2_Profile(this);
		}
	}
}
