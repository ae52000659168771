/*
 * Models a closed rectangular hollow section of outer height H along Y, outer width B along Z, one
 * wall thickness A and a corner radius R, centred on the X axis, with the bar's length running
 * along +X. The four fields are the only state, and every other member reads them. The thickness
 * getters feed GetThickness, GetHiddenLinesAxis and the tooling builders, so changing how A or R
 * is read shifts every derived value. GetContour draws the cross section as one outer path and one
 * inner path in the X = 0 plane. Each tooling builder sketches rectangles on one of the four outer
 * faces between X = edgeGap and X = length − edgeGap and extrudes them inward by the wall
 * thickness.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Graphics;
using Jalvavel.Graphics.Solids;
using Math = System.Math;

namespace ValvoNia.Cad.Cam3D.BaseData {
    /// <summary>
	/// This class corresponds M profile in DSTV file.
	/// </summary>
	public class M_Profile : Profile {
		/// <summary>
		/// Wall thickness for all four sides. The web and flange thickness getters both return it,
		/// and GetContour uses it as the inset t of the inner path.
		/// </summary>
		protected double a;
		/// <summary>
		/// Outer height along Y. It is halved wherever it is used, so the flanges sit at Y = ±h/2
		/// and the section stays centred on Y = 0.
		/// </summary>
		protected double h;
		/// <summary>
		/// Outer width along Z, halved like h, so the front web lies at Z = +b/2 and the back web
		/// at Z = −b/2.
		/// </summary>
		protected double b;
		/// <summary>
		/// Outer corner radius. Zero gives sharp corners in GetContour. In the tooling builders it
		/// widens the gap kept clear of each corner, and in the face-thickness strips it sets the
		/// strip height when it exceeds a.
		/// </summary>
		protected double r;

		/// <summary>
		/// These accessors read and write the fields directly with no checks, so zero or negative
		/// dimensions pass straight into the geometry below.
		/// </summary>
		public double A { get { return a; } set { a = value; } }
        public double H { get { return h; } set { h = value; } }
		public double B { get { return b; } set { b = value; } }
        public double R { get { return r; } set { r = value; } }

		/// <summary>
		/// Sets the section type to M with the default subtype. The parameter-array constructor
		/// chains here so both are set before any dimension is assigned.
		/// </summary>
		public M_Profile() : base() {
			type = SectionType.M;
			subType = SectionSubType.Default;
		}
		/// <summary>
		/// Values are taken in the order H, B, A, R. A null or empty array leaves all four at zero.
		/// A shorter array fills the missing entries with the literal fallbacks on the right: new
		/// M_Profile(100, 50) gives H = 100, B = 50, A = 2, R = 3.
		/// </summary>
		public M_Profile(params double[] values) : this() {
			if (values != null && values.Length > 0) {
				this.h = values.Length > 0 ? values[0] : 0;
				this.b = values.Length > 1 ? values[1] : 1;
				this.a = values.Length > 2 ? values[2] : 2;
				this.r = values.Length > 3 ? values[3] : 3;
			}
		}
		/// <summary>
		/// Runs the base copy constructor first, then copies the four dimensions through the public
		/// properties. Clone depends on this to produce an equal profile.
		/// </summary>
		public M_Profile(M_Profile clone) : base(clone) {
			this.a = clone.A;
			this.h = clone.H;
			this.b = clone.B;
			this.r = clone.R;
		}

		/// <summary>
		/// Returns true for every instance, whatever the dimensions.
		/// </summary>
		public override bool HasRealProfile() {
			return true;
		}
		/// <summary>
		/// Matches only another M_Profile. Each of A, B, H and R must differ by strictly less than
		/// precision, and base-class state is not compared. With the default 0.0001, A values of 5
		/// and 5.00005 match, but 5 and 5.0002 return false at the first check.
		/// </summary>
		public override bool IsEqual(Profile otherProfile, double precision = 0.0001) {
			if (otherProfile is M_Profile otherTube) {
				if (Math.Abs(this.A - otherTube.A) >= precision) return false;
				if (Math.Abs(this.B - otherTube.B) >= precision) return false; ;
				if (Math.Abs(this.H - otherTube.H) >= precision) return false;
				if (Math.Abs(this.R - otherTube.R) >= precision) return false;
				return true;
			}
			return false;
        }
		/// <summary>
		/// The outer height, so GetHeight() / 2.0 elsewhere is the Y of the top flange's outer
		/// face.
		/// </summary>
		public override double GetHeight() {
			return this.H;
		}
		/// <summary>
		/// The outer width, so GetWidth() / 2.0 is the Z of the front web's outer face.
		/// </summary>
		public override double GetWidth() {
			return this.B;
		}
		/// <summary>
		/// With includeRadius the result is the larger of thickness and corner radius: A = 4, R = 6
		/// gives 6, and A = 8, R = 6 gives 8. GetThickness uses this larger value as the width of
		/// the band beside each corner.
		/// </summary>
		public override double GetWebThickness(bool includeRadius) {
			if (includeRadius) return Math.Max(this.A, this.r);
			return this.A;
		}
		/// <summary>
		/// The flag is ignored because every wall has the same thickness A.
		/// </summary>
		public override double GetFlangeThickness(bool removeRadius) {
			return this.A;
		}
		/// <summary>
		/// Same uniform thickness as GetFlangeThickness; the flag has no effect.
		/// </summary>
		public override double GetMinFlangeThickness(bool removeRadius) {
			return this.A;
		}
		/// <summary>
		/// Mirrors GetWebThickness(true): the larger of A and R when includeRadius is set,
		/// otherwise A.
		/// </summary>
		public override double GetMaxFlangeThickness(bool includeRadius) {
			if (includeRadius) return Math.Max(this.A, this.r);
			return this.A;
		}
		/// <summary>
		/// Returns the outer corner radius, the same value GetContour uses for the outline arcs.
		/// </summary>
		public override double GetWebRadius() {
			return this.r;
		}
        /// <summary>
        /// Returns the material thickness under a point on one of the four faces. With
        /// useRealProfile the result widens to the radius-inclusive value when the point, padded by
        /// radius, reaches the band beside a corner. Section planes and any other plane fall
        /// through both switches and return 0.
        /// </summary>
        public override double GetThickness(Point3D point, double radius, PartPlane plane, bool useRealProfile) {
            double result = 0.0;
            // Simplified mode ignores the point and radius entirely and returns the plain
            // thickness for the face.
            if (!useRealProfile) {
                switch (plane) {
                    case PartPlane.FrontWeb:
                    case PartPlane.BackWeb:
                        result = this.GetWebThickness(false);
                        break;
                    case PartPlane.TopFlange:
                    case PartPlane.BottomFlange:
                        result = this.GetFlangeThickness(false);
                        break;
                }
            } else {
                switch (plane) {
                    case PartPlane.TopFlange:
                    case PartPlane.BottomFlange:
                        // On a flange, |Z| is the distance from the centre line, and the band
                        // starts at B/2 minus the radius-inclusive thickness. Example: B = 100, A
                        // = 4, R = 6 gives a limit of 44. Z = 40 with radius 3 reaches 43 and
                        // returns 4, while Z = 42 reaches 45 and returns 6.
                        if (Math.Abs(point.Z) + radius <= (this.B / 2.0) - this.GetWebThickness(true))
                            result = this.GetFlangeThickness(false);
                        else
                            result = this.GetMaxFlangeThickness(true);
                        break;
                    case PartPlane.FrontWeb:
                    case PartPlane.BackWeb:
                        // Same test for a web, using |Y| against H/2. Example: H = 200, A = 4, R =
                        // 6 gives a limit of 94, so Y = 90 with radius 5 returns 4 and Y = 92 with
                        // radius 5 returns 6.
                        if (Math.Abs(point.Y) + radius <= (this.H / 2.0) - this.GetMaxFlangeThickness(true))
                            result = this.GetWebThickness(false);
                        else
                            result = this.GetWebThickness(true);
                        break;
                }
            }

            return result;
        }
        /// <summary>
        /// Builds the cross section in the X = 0 plane, spanning Y = ±H/2 and Z = ±B/2, as one
        /// outline plus exactly one inline for the hollow. The precision argument is used only in
        /// the simplified branch.
        /// </summary>
        protected internal override Face3D GetContour(bool useRealProfile, double precision = 1E-06) {
			if (useRealProfile) {
				Face3D contour = new Face3D();
				List<ICurve3D> oLines = new List<ICurve3D>();
				List<ICurve3D> iLines = new List<ICurve3D>();
				// These locals shadow the fields. Here h and w are half of H and B, not the stored
				// full values.
				double h = this.H / 2.0;
				double w = this.B / 2.0;
				double t = this.A;
				double r = this.R;
				// With a positive radius the outline has four straight sides, each followed by a
				// quarter arc of radius r centred r in from the corner. Curves are added in loop
				// order: the Z = −w side upward, the top, the Z = +w side downward, then the
				// bottom.
				if (r > 0) {
					oLines.Add(new Segment3D(0, -h + r, -w, 0, h - r, -w));
					oLines.Add(new Arc3D(PlanarSurface.ZY, new Point3D(0, h - r, -w + r), r, Math.PI / 2, Math.PI));
					oLines.Add(new Segment3D(0, h, -w + r, 0, h, w - r));
					oLines.Add(new Arc3D(PlanarSurface.ZY, new Point3D(0, h - r, w - r), r, 0, Math.PI / 2));
					oLines.Add(new Segment3D(0, h - r, w, 0, -h + r, w));
					oLines.Add(new Arc3D(PlanarSurface.ZY, new Point3D(0, -h + r, w - r), r, Math.PI * 3 / 2, Math.PI * 2));
					oLines.Add(new Segment3D(0, -h, w - r, 0, -h, -w + r));
					oLines.Add(new Arc3D(PlanarSurface.ZY, new Point3D(0, -h + r, -w + r), r, Math.PI, Math.PI * 3 / 2));
				} else {
					oLines.Add(new Segment3D(0, -h, -w, 0, h, -w));
					oLines.Add(new Segment3D(0, h, -w, 0, h, w));
					oLines.Add(new Segment3D(0, h, w, 0, -h, w));
					oLines.Add(new Segment3D(0, -h, w, 0, -h, -w));
				}
				// When the radius exceeds the thickness, the inner arcs share the outer arcs'
				// centres with radius r − t, so the wall stays t thick around each bend. Example:
				// r = 6, t = 4 gives inner arcs of radius 2 whose ends land on the inner sides at
				// Z = −w + 4 and Y = h − 4.
				if (r > t && r > 0) {
					iLines.Add(new Segment3D(0, -h + r, -w + t, 0, h - r, -w + t));
					iLines.Add(new Arc3D(PlanarSurface.ZY, new Point3D(0, h - r, -w + r), r - t, Math.PI / 2, Math.PI));
					iLines.Add(new Segment3D(0, h - t, -w + r, 0, h - t, w - r));
					iLines.Add(new Arc3D(PlanarSurface.ZY, new Point3D(0, h - r, w - r), r - t, 0, Math.PI / 2));
					iLines.Add(new Segment3D(0, h - r, w - t, 0, -h + r, w - t));
					iLines.Add(new Arc3D(PlanarSurface.ZY, new Point3D(0, -h + r, w - r), r - t, Math.PI * 3 / 2, Math.PI * 2));
					iLines.Add(new Segment3D(0, -h + t, w - r, 0, -h + t, -w + r));
					iLines.Add(new Arc3D(PlanarSurface.ZY, new Point3D(0, -h + r, -w + r), r - t, Math.PI, Math.PI * 3 / 2));
				} else if (r > 0) {
					iLines.Add(new Segment3D(0, -h + t + r, -w + t, 0, h - t - r, -w + t));
					iLines.Add(new Arc3D(PlanarSurface.ZY, new Point3D(0, h - t - r, -w + t + r), r, Math.PI / 2, Math.PI));
					iLines.Add(new Segment3D(0, h - t, -w + r + t, 0, h - t, w - r - t));
					iLines.Add(new Arc3D(PlanarSurface.ZY, new Point3D(0, h - r - t, w - r - t), r, 0, Math.PI / 2));
					iLines.Add(new Segment3D(0, h - r - t, w - t, 0, -h + r + t, w - t));
					iLines.Add(new Arc3D(PlanarSurface.ZY, new Point3D(0, -h + r + t, w - r - t), r, Math.PI * 3 / 2, Math.PI * 2));
					iLines.Add(new Segment3D(0, -h + t, w - r - t, 0, -h + t, -w + r + t));
					iLines.Add(new Arc3D(PlanarSurface.ZY, new Point3D(0, -h + r + t, -w + r + t), r, Math.PI, Math.PI * 3 / 2));
				} else {
					iLines.Add(new Segment3D(0, -h + t, -w + t, 0, h - t, -w + t));
					iLines.Add(new Segment3D(0, h - t, -w + t, 0, h - t, w - t));
					iLines.Add(new Segment3D(0, h - t, w - t, 0, -h + t, w - t));
					iLines.Add(new Segment3D(0, -h + t, w - t, 0, -h + t, -w + t));
				}
				// This branch assigns the outline and the single hollow without rounding them;
				// only the simplified branch below calls Round on its paths.
				contour.Outline = new Path3D(oLines);
				contour.Inlines = new List<Path3D>();
				contour.Inlines.Add(new Path3D(iLines));
				return contour;
			} else {
				// Simplified section: the radius is ignored, and both paths are sharp rectangles,
				// the inner one inset by t.
				Face3D contour = new Face3D();
				List<ICurve3D> oLines = new List<ICurve3D>();
				List<ICurve3D> iLines = new List<ICurve3D>();
				// The half sizes and thickness pass through ValvoNia.Base.Tools.Math.Round with a
				// fixed 1E-06, whatever precision is passed in.
				double h = ValvoNia.Base.Tools.Math.Round(this.H / 2, 1E-06, false);
				double w = ValvoNia.Base.Tools.Math.Round(this.B / 2, 1E-06, false);
				double t = ValvoNia.Base.Tools.Math.Round(this.A, 1E-06, false);
				oLines.Add(new Segment3D(0, -h, -w, 0, h, -w));
				oLines.Add(new Segment3D(0, h, -w, 0, h, w));
				oLines.Add(new Segment3D(0, h, w, 0, -h, w));
				oLines.Add(new Segment3D(0, -h, w, 0, -h, -w));
				iLines.Add(new Segment3D(0, -h + t, -w + t, 0, h - t, -w + t));
				iLines.Add(new Segment3D(0, h - t, -w + t, 0, h - t, w - t));
				iLines.Add(new Segment3D(0, h - t, w - t, 0, -h + t, w - t));
				iLines.Add(new Segment3D(0, -h + t, w - t, 0, -h + t, -w + t));
				contour.Outline = new Path3D(oLines);
				// The precision argument is applied to the finished outline and, below, to the
				// single inline.
				contour.Outline.Round(precision);
				contour.Inlines = new List<Path3D>();
				contour.Inlines.Add(new Path3D(iLines));
				contour.Inlines[0].Round(precision);
				return contour;
			}
			
		}
		/// <summary>
		/// Returns two dashed entries, each a line type and two coordinates, for each outer face.
		/// For a plane HasFace rejects, such as a section, it returns null rather than an empty
		/// list, so callers must test for null.
		/// </summary>
		public override List<Tuple<LineType, double, double>> GetHiddenLinesAxis(PartPlane plane) {
			List<Tuple<LineType, double, double>> points = null;
			if (HasFace(plane)) {
				points = new List<Tuple<LineType, double, double>>();
				switch (plane) {
					case PartPlane.FrontWeb:
						// On the webs, the first coordinate is the inner face of each flange,
						// ±(H/2 − A), and the second is the web's Z: +B/2 for the front, −B/2 for
						// the back. Example: H = 200, A = 5 gives 95 and −95.
						points.Add(new Tuple<LineType, double, double>(LineType.Dashed, GetHeight() / 2.0 - GetFlangeThickness(false), GetWidth() / 2.0));
						points.Add(new Tuple<LineType, double, double>(LineType.Dashed, -GetHeight() / 2.0 + GetFlangeThickness(false), GetWidth() / 2.0));
						break;
					case PartPlane.BackWeb:
						points.Add(new Tuple<LineType, double, double>(LineType.Dashed, GetHeight() / 2.0 - GetFlangeThickness(false), -GetWidth() / 2.0));
						points.Add(new Tuple<LineType, double, double>(LineType.Dashed, -GetHeight() / 2.0 + GetFlangeThickness(false), -GetWidth() / 2.0));
						break;
					case PartPlane.TopFlange:
						// On the flanges, the first coordinate is the flange's Y. The second is
						// ±(B/2 − A/2), the mid-thickness of each web rather than its inner face.
						// Example: B = 100, A = 4 gives ±48.
						points.Add(new Tuple<LineType, double, double>(LineType.Dashed, GetHeight() / 2.0, GetWidth() / 2.0 - GetWebThickness(false) / 2.0));
						points.Add(new Tuple<LineType, double, double>(LineType.Dashed, GetHeight() / 2.0, -GetWidth() / 2.0 + GetWebThickness(false) / 2.0));
						break;
					case PartPlane.BottomFlange:
						points.Add(new Tuple<LineType, double, double>(LineType.Dashed, -GetHeight() / 2.0, GetWidth() / 2.0 - GetWebThickness(false) / 2.0));
						points.Add(new Tuple<LineType, double, double>(LineType.Dashed, -GetHeight() / 2.0, -GetWidth() / 2.0 + GetWebThickness(false) / 2.0));
						break;
				}
			}
			return points;
		}
		/// <summary>
		/// Builds a coordinate system on the chosen outer face and returns the transformation from
		/// the global XY plane's system to it. The default plane, FrontSection, BackSection and any
		/// plane not listed return null. The length and width arguments are not used.
		/// </summary>
		public override Transformation3D GetTransformation2D(PartPlane plane, double length = 0, double width = 0) {
			if (plane != default(PartPlane) && plane != PartPlane.FrontSection && plane != PartPlane.BackSection) {
				double h = this.GetHeight() / 2;
				double w = this.GetWidth() / 2;
				Point3D o = null;
				Vector3D vX = null, vY = null;
				switch (plane) {
					// Each face origin sits at X = 0 on an edge of the outer box, with X along the
					// bar. Y runs across the face: the front web starts at (−h, +w) and runs
					// toward +Y, the top flange starts at (+h, +w) toward −Z, the bottom flange at
					// (−h, −w) toward +Z, and the back web at (+h, −w) toward −Y.
					case PartPlane.FrontWeb:
						o = new Point3D(0, -h, w);
						vX = Vector3D.AxisX;
						vY = Vector3D.AxisY;
						break;
					case PartPlane.TopFlange:
						o = new Point3D(0, +h, w);
						vX = Vector3D.AxisX;
						vY = Vector3D.NegativeAxisZ;
						break;
					case PartPlane.BottomFlange:
						o = new Point3D(0, -h, -w);
						vX = Vector3D.AxisX;
						vY = Vector3D.AxisZ;
						break;
					case PartPlane.BackWeb:
						o = new Point3D(0, +h, -w);
						vX = Vector3D.AxisX;
						vY = Vector3D.NegativeAxisY;
						break;
				}
				if (o != null && vX != null && vY != null) {
					var temp = new CoordinateSystem3D(o, vX, vY);
					return PlanarSurface.XY.CS.ToAnotherCS(temp);
				}
			}
			return null;
		}
		/// <summary>
		/// Both category getters return fixed M values, independent of the dimensions.
		/// </summary>
		public override Profile_Category GetProfileCategory() {
			return Profile_Category.M;
		}
		public override DstvProgarlaVel GetDstvProgarlaVel() {
			return DstvProgarlaVel.M;
		}
		/// <summary>
		/// Only the four outer faces exist for this section. False here makes GetHiddenLinesAxis
		/// return null for that plane.
		/// </summary>
		public override bool HasFace(PartPlane face) {
			switch (face) {
				case PartPlane.FrontWeb:
				case PartPlane.BackWeb:
				case PartPlane.TopFlange:
				case PartPlane.BottomFlange:
					return true;
			}
			return false;
		}
		/// <summary>
		/// Collects the surface solids first, then the through solids, skipping either set if it
		/// comes back null. The result is never null but can be empty, and breaks is not passed on.
		/// </summary>
		public override List<ToolingSolid> GetToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1E-06, List<PartBreak> breaks = null) {
			List<ToolingSolid> solids = new List<ToolingSolid>();
			List<ToolingSolid> surfaces = this.GetSurfaceToolingSolids(length, edgeGap, wsGap, precision);
			if (surfaces != null) foreach (var solid in surfaces) solids.Add(solid);
			List<ToolingSolid> throughs = this.GetThroughToolingSolids(length, edgeGap, wsGap, precision);
			if (throughs != null) foreach (var solid in throughs) solids.Add(solid);
			return solids;
        }
        /// <summary>
        /// One solid on the front web plane Z = +B/2, spanning X from edgeGap to length − edgeGap
        /// and extruded by −A. The extrusion points toward −Z, into the web wall.
        /// </summary>
        protected override List<ToolingSolid> GetFrontWebSurfaceToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1E-06, List<PartBreak> breaks = null) {
            List<ToolingSolid> solids = new List<ToolingSolid>();
            ToolingSolid solid = new ToolingSolid(PartPlane.FrontWeb);
            solid.ToolingType = ToolingSolidType.SurfaceTooling;
            ExtrudedSolid extrude = new ExtrudedSolid();
            extrude.Extrusion = new Vector3D(0, 0, -this.GetWebThickness(false));
            extrude.Extrusion.Round(precision);
            // The Y inset from each flange face is the larger of edgeGap + R and wsGap, which
            // keeps the sketch off the rounded corners. Example: H = 200, R = 6, edgeGap = 1,
            // wsGap = 5 gives 7, so the sketch spans Y = ±93.
            double biggestGap = Math.Max(edgeGap + this.r, wsGap);
            Path3D sketch = new Path3D();
            sketch.Curves.Add(new Segment3D(0 + edgeGap, this.h / 2 - biggestGap, this.b / 2, length - edgeGap, this.h / 2 - biggestGap, this.b / 2));
            sketch.Curves.Add(new Segment3D(length - edgeGap, this.h / 2 - biggestGap, this.b / 2, length - edgeGap, -this.h / 2 + biggestGap, this.b / 2));
            sketch.Curves.Add(new Segment3D(length - edgeGap, -this.h / 2 + biggestGap, this.b / 2, 0 + edgeGap, -this.h / 2 + biggestGap, this.b / 2));
            sketch.Curves.Add(new Segment3D(0 + edgeGap, -this.h / 2 + biggestGap, this.b / 2, 0 + edgeGap, this.h / 2 - biggestGap, this.b / 2));
            sketch.Round(precision);
            extrude.Face = new Face3D(sketch);
            solid.Solid = extrude;
            solids.Add(solid);
            return solids;
        }
        /// <summary>
        /// Mirror of the front web surface solid at Z = −B/2. It is extruded by +A, so it also
        /// points into the wall.
        /// </summary>
        protected override List<ToolingSolid> GetBackWebSurfaceToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1E-06, List<PartBreak> breaks = null) {
            List<ToolingSolid> solids = new List<ToolingSolid>();
            ToolingSolid solid = new ToolingSolid(PartPlane.BackWeb);
            solid.ToolingType = ToolingSolidType.SurfaceTooling;
            ExtrudedSolid extrude = new ExtrudedSolid();
            extrude.Extrusion = new Vector3D(0, 0, +this.GetWebThickness(false));
            extrude.Extrusion.Round(precision);
            // Same gap rule as the front web: max(edgeGap + R, wsGap), applied from both flanges.
            double biggestGap = Math.Max(edgeGap + this.r, wsGap);
            Path3D sketch = new Path3D();
            sketch.Curves.Add(new Segment3D(0 + edgeGap, this.h / 2 - biggestGap, -this.b / 2, length - edgeGap, this.h / 2 - biggestGap, -this.b / 2));
            sketch.Curves.Add(new Segment3D(length - edgeGap, this.h / 2 - biggestGap, -this.b / 2, length - edgeGap, -this.h / 2 + biggestGap, -this.b / 2));
            sketch.Curves.Add(new Segment3D(length - edgeGap, -this.h / 2 + biggestGap, -this.b / 2, 0 + edgeGap, -this.h / 2 + biggestGap, -this.b / 2));
            sketch.Curves.Add(new Segment3D(0 + edgeGap, -this.h / 2 + biggestGap, -this.b / 2, 0 + edgeGap, this.h / 2 - biggestGap, -this.b / 2));
            sketch.Round(precision);
            extrude.Face = new Face3D(sketch);
            solid.Solid = extrude;
            solids.Add(solid);
            return solids;
        }
        /// <summary>
        /// Same pattern on the top flange plane Y = +H/2. The inset is taken in Z from each web,
        /// and the extrusion is −A in Y, downward into the flange.
        /// </summary>
        protected override List<ToolingSolid> GetTopFlangeSurfaceToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1E-06, List<PartBreak> breaks = null) {
            List<ToolingSolid> solids = new List<ToolingSolid>();
            ToolingSolid solid = new ToolingSolid(PartPlane.TopFlange);
            solid.ToolingType = ToolingSolidType.SurfaceTooling;
            ExtrudedSolid extrude = new ExtrudedSolid();
            extrude.Extrusion = new Vector3D(0, -this.GetFlangeThickness(false), 0);
            extrude.Extrusion.Round(precision);
            // Example: B = 100, R = 6, edgeGap = 0, wsGap = 2 gives 6, so the sketch spans Z =
            // ±44.
            double biggestGap = Math.Max(edgeGap + this.r, wsGap);
            Path3D sketch = new Path3D();
            sketch.Curves.Add(new Segment3D(0 + edgeGap, this.h / 2, -this.b / 2 + biggestGap, length - edgeGap, this.h / 2, -this.b / 2 + biggestGap));
            sketch.Curves.Add(new Segment3D(length - edgeGap, this.h / 2, -this.b / 2 + biggestGap, length - edgeGap, this.h / 2, this.b / 2 - biggestGap));
            sketch.Curves.Add(new Segment3D(length - edgeGap, this.h / 2, this.b / 2 - biggestGap, 0 + edgeGap, this.h / 2, this.b / 2 - biggestGap));
            sketch.Curves.Add(new Segment3D(0 + edgeGap, this.h / 2, this.b / 2 - biggestGap, 0 + edgeGap, this.h / 2, -this.b / 2 + biggestGap));
            sketch.Round(precision);
            extrude.Face = new Face3D(sketch);
            solid.Solid = extrude;
            solids.Add(solid);
            return solids;
        }
        /// <summary>
        /// Mirror of the top flange at Y = −H/2, extruded by +A, upward into the bottom flange.
        /// </summary>
        protected override List<ToolingSolid> GetBottomFlangeSurfaceToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1E-06, List<PartBreak> breaks = null) {
            List<ToolingSolid> solids = new List<ToolingSolid>();
            ToolingSolid solid = new ToolingSolid(PartPlane.BottomFlange);
            solid.ToolingType = ToolingSolidType.SurfaceTooling;
            ExtrudedSolid extrude = new ExtrudedSolid();
            extrude.Extrusion = new Vector3D(0, this.GetFlangeThickness(false), 0);
            extrude.Extrusion.Round(precision);
            double biggestGap = Math.Max(edgeGap + this.r, wsGap);
            Path3D sketch = new Path3D();
            sketch.Curves.Add(new Segment3D(0 + edgeGap, -this.h / 2, -this.b / 2 + biggestGap, length - edgeGap, -this.h / 2, -this.b / 2 + biggestGap));
            sketch.Curves.Add(new Segment3D(length - edgeGap, -this.h / 2, -this.b / 2 + biggestGap, length - edgeGap, -this.h / 2, this.b / 2 - biggestGap));
            sketch.Curves.Add(new Segment3D(length - edgeGap, -this.h / 2, this.b / 2 - biggestGap, 0 + edgeGap, -this.h / 2, this.b / 2 - biggestGap));
            sketch.Curves.Add(new Segment3D(0 + edgeGap, -this.h / 2, this.b / 2 - biggestGap, 0 + edgeGap, -this.h / 2, -this.b / 2 + biggestGap));
            sketch.Round(precision);
            extrude.Face = new Face3D(sketch);
            solid.Solid = extrude;
            solids.Add(solid);
            return solids;
        }
        /// <summary>
        /// Through-tooling version of the front web solid. It has the same plane and extrusion, but
        /// it stays further from the flanges.
        /// </summary>
        protected override List<ToolingSolid> GetFrontWebThroughToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1E-06, List<PartBreak> breaks = null) {
            List<ToolingSolid> solids = new List<ToolingSolid>();
            ToolingSolid solid = new ToolingSolid(PartPlane.FrontWeb);
            solid.ToolingType = ToolingSolidType.ThroughTooling;
            ExtrudedSolid extrude = new ExtrudedSolid();
            extrude.Extrusion = new Vector3D(0, 0, -this.GetWebThickness(false));
            extrude.Extrusion.Round(precision);
            // The through gap adds the wall thickness to the surface gap: max(edgeGap + R + A,
            // wsGap). Example: H = 200, R = 6, A = 4, edgeGap = 1, wsGap = 5 gives 11, so Y spans
            // ±89 instead of ±93.
            double biggestGap = Math.Max(edgeGap + this.r + this.a, wsGap);
            Path3D sketch = new Path3D();
            sketch.Curves.Add(new Segment3D(0 + edgeGap, this.h / 2 - biggestGap, this.b / 2, length - edgeGap, this.h / 2 - biggestGap, this.b / 2));
            sketch.Curves.Add(new Segment3D(length - edgeGap, this.h / 2 - biggestGap, this.b / 2, length - edgeGap, -this.h / 2 + biggestGap, this.b / 2));
            sketch.Curves.Add(new Segment3D(length - edgeGap, -this.h / 2 + biggestGap, this.b / 2, 0 + edgeGap, -this.h / 2 + biggestGap, this.b / 2));
            sketch.Curves.Add(new Segment3D(0 + edgeGap, -this.h / 2 + biggestGap, this.b / 2, 0 + edgeGap, this.h / 2 - biggestGap, this.b / 2));
            sketch.Round(precision);
            extrude.Face = new Face3D(sketch);
            solid.Solid = extrude;
            solids.Add(solid);
            return solids;
        }

     
        /// <summary>
        /// Back web through solid at Z = −B/2, extruded by +A, with the same enlarged gap as the
        /// front web.
        /// </summary>
        protected override List<ToolingSolid> GetBackWebThroughToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1E-06, List<PartBreak> breaks = null) {
            List<ToolingSolid> solids = new List<ToolingSolid>();
            ToolingSolid solid = new ToolingSolid(PartPlane.BackWeb);
            solid.ToolingType = ToolingSolidType.ThroughTooling;
            ExtrudedSolid extrude = new ExtrudedSolid();
            extrude.Extrusion = new Vector3D(0, 0, +this.GetWebThickness(false));
            extrude.Extrusion.Round(precision);
            double biggestGap = Math.Max(edgeGap + this.r + this.a, wsGap);
            Path3D sketch = new Path3D();
            sketch.Curves.Add(new Segment3D(0 + edgeGap, this.h / 2 - biggestGap, -this.b / 2, length - edgeGap, this.h / 2 - biggestGap, -this.b / 2));
            sketch.Curves.Add(new Segment3D(length - edgeGap, this.h / 2 - biggestGap, -this.b / 2, length - edgeGap, -this.h / 2 + biggestGap, -this.b / 2));
            sketch.Curves.Add(new Segment3D(length - edgeGap, -this.h / 2 + biggestGap, -this.b / 2, 0 + edgeGap, -this.h / 2 + biggestGap, -this.b / 2));
            sketch.Curves.Add(new Segment3D(0 + edgeGap, -this.h / 2 + biggestGap, -this.b / 2, 0 + edgeGap, this.h / 2 - biggestGap, -this.b / 2));
            sketch.Round(precision);
            extrude.Face = new Face3D(sketch);
            solid.Solid = extrude;
            solids.Add(solid);
            return solids;
        }
        /// <summary>
        /// Top flange through solid at Y = +H/2, extruded by −A in Y. The enlarged gap is measured
        /// in Z from each web.
        /// </summary>
        protected override List<ToolingSolid> GetTopFlangeThroughToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1E-06, List<PartBreak> breaks = null) {
            List<ToolingSolid> solids = new List<ToolingSolid>();
            ToolingSolid solid = new ToolingSolid(PartPlane.TopFlange);
            solid.ToolingType = ToolingSolidType.ThroughTooling;
            ExtrudedSolid extrude = new ExtrudedSolid();
            extrude.Extrusion = new Vector3D(0, -this.GetFlangeThickness(false), 0);
            extrude.Extrusion.Round(precision);
            double biggestGap = Math.Max(edgeGap + this.r + this.a, wsGap);
            Path3D sketch = new Path3D();
            sketch.Curves.Add(new Segment3D(0 + edgeGap, this.h / 2, -this.b / 2 + biggestGap, length - edgeGap, this.h / 2, -this.b / 2 + biggestGap));
            sketch.Curves.Add(new Segment3D(length - edgeGap, this.h / 2, -this.b / 2 + biggestGap, length - edgeGap, this.h / 2, this.b / 2 - biggestGap));
            sketch.Curves.Add(new Segment3D(length - edgeGap, this.h / 2, this.b / 2 - biggestGap, 0 + edgeGap, this.h / 2, this.b / 2 - biggestGap));
            sketch.Curves.Add(new Segment3D(0 + edgeGap, this.h / 2, this.b / 2 - biggestGap, 0 + edgeGap, this.h / 2, -this.b / 2 + biggestGap));
            sketch.Round(precision);
            extrude.Face = new Face3D(sketch);
            solid.Solid = extrude;
            solids.Add(solid);
            return solids;
        }
        /// <summary>
        /// Bottom flange through solid at Y = −H/2, extruded by +A in Y, with the same enlarged
        /// gap.
        /// </summary>
        protected override List<ToolingSolid> GetBottomFlangeThroughToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1E-06, List<PartBreak> breaks = null) {
            List<ToolingSolid> solids = new List<ToolingSolid>();
            ToolingSolid solid = new ToolingSolid(PartPlane.BottomFlange);
            solid.ToolingType = ToolingSolidType.ThroughTooling;
            ExtrudedSolid extrude = new ExtrudedSolid();
            extrude.Extrusion = new Vector3D(0, this.GetFlangeThickness(false), 0);
            extrude.Extrusion.Round(precision);
            double biggestGap = Math.Max(edgeGap + this.r + this.a, wsGap);
            Path3D sketch = new Path3D();
            sketch.Curves.Add(new Segment3D(0 + edgeGap, -this.h / 2, -this.b / 2 + biggestGap, length - edgeGap, -this.h / 2, -this.b / 2 + biggestGap));
            sketch.Curves.Add(new Segment3D(length - edgeGap, -this.h / 2, -this.b / 2 + biggestGap, length - edgeGap, -this.h / 2, this.b / 2 - biggestGap));
            sketch.Curves.Add(new Segment3D(length - edgeGap, -this.h / 2, this.b / 2 - biggestGap, 0 + edgeGap, -this.h / 2, this.b / 2 - biggestGap));
            sketch.Curves.Add(new Segment3D(0 + edgeGap, -this.h / 2, this.b / 2 - biggestGap, 0 + edgeGap, -this.h / 2, -this.b / 2 + biggestGap));
            sketch.Round(precision);
            extrude.Face = new Face3D(sketch);
            solid.Solid = extrude;
            solids.Add(solid);
            return solids;
        }
        /// <summary>
        /// Two strips on the front web at Z = +B/2, each extruded by −A, one along each flange
        /// edge. Each strip's height is R when R &gt; A, otherwise A. edgeGap shrinks it from the
        /// bar ends and from both long sides.
        /// </summary>
        protected override List<ToolingSolid> GetFrontWebFaceThicknessToolingSolids(double length, double edgeGap = 0, double precision = 1E-06, List<PartBreak> breaks = null) {
            List<ToolingSolid> solids = new List<ToolingSolid>();
            {
                ToolingSolid solid = new ToolingSolid(PartPlane.FrontWeb);
                solid.ToolingType = ToolingSolidType.FaceThicknessTooling;
                ExtrudedSolid extrude = new ExtrudedSolid();
                extrude.Extrusion = new Vector3D(0, 0, -this.GetWebThickness(false));
                extrude.Extrusion.Round(precision);
                Path3D sketch = new Path3D();
                // Top strip: Y runs from H/2 − edgeGap down to H/2 − R + edgeGap. Example: H =
                // 200, R = 6, A = 4, edgeGap = 1 gives Y from 99 to 95.
                if (this.r > this.a) {
                    sketch.Curves.Add(new Segment3D(0 + edgeGap, this.h / 2 - edgeGap, this.b / 2, length - edgeGap, this.h / 2 - edgeGap, this.b / 2));
                    sketch.Curves.Add(new Segment3D(length - edgeGap, this.h / 2 - edgeGap, this.b / 2, length - edgeGap, this.h / 2 - r + edgeGap, this.b / 2));
                    sketch.Curves.Add(new Segment3D(length - edgeGap, this.h / 2 - r + edgeGap, this.b / 2, 0 + edgeGap, this.h / 2 - r + edgeGap, this.b / 2));
                    sketch.Curves.Add(new Segment3D(0 + edgeGap, this.h / 2 - r + edgeGap, this.b / 2, 0 + edgeGap, this.h / 2 - edgeGap, this.b / 2));
                } else {
                    // When R ≤ A, the strip height is the thickness instead. Example: H = 200, A =
                    // 8, edgeGap = 1 gives Y from 99 to 93.
                    sketch.Curves.Add(new Segment3D(0 + edgeGap, this.h / 2 - edgeGap, this.b / 2, length - edgeGap, this.h / 2 - edgeGap, this.b / 2));
                    sketch.Curves.Add(new Segment3D(length - edgeGap, this.h / 2 - edgeGap, this.b / 2, length - edgeGap, this.h / 2 - this.a + edgeGap, this.b / 2));
                    sketch.Curves.Add(new Segment3D(length - edgeGap, this.h / 2 - this.a + edgeGap, this.b / 2, 0 + edgeGap, this.h / 2 - this.a + edgeGap, this.b / 2));
                    sketch.Curves.Add(new Segment3D(0 + edgeGap, this.h / 2 - this.a + edgeGap, this.b / 2, 0 + edgeGap, this.h / 2 - edgeGap, this.b / 2));
                }
                sketch.Round(precision);
                extrude.Face = new Face3D(sketch);
                solid.Solid = extrude;
                solids.Add(solid);
            }
            {
                // Bottom strip, mirrored: Y runs from −H/2 + edgeGap up to −H/2 + R − edgeGap, or
                // −H/2 + A − edgeGap when R ≤ A.
                ToolingSolid solid = new ToolingSolid(PartPlane.FrontWeb);
                solid.ToolingType = ToolingSolidType.FaceThicknessTooling;
                ExtrudedSolid extrude = new ExtrudedSolid();
                extrude.Extrusion = new Vector3D(0, 0, -this.GetWebThickness(false));
                extrude.Extrusion.Round(precision);
                Path3D sketch = new Path3D();
                if (this.r > this.a) {
                    sketch.Curves.Add(new Segment3D(0 + edgeGap, -this.h / 2 + edgeGap, this.b / 2, length - edgeGap, -this.h / 2 + edgeGap, this.b / 2));
                    sketch.Curves.Add(new Segment3D(length - edgeGap, -this.h / 2 + edgeGap, this.b / 2, length - edgeGap, -this.h / 2 + r - edgeGap, this.b / 2));
                    sketch.Curves.Add(new Segment3D(length - edgeGap, -this.h / 2 + r - edgeGap, this.b / 2, 0 + edgeGap, -this.h / 2 + r - edgeGap, this.b / 2));
                    sketch.Curves.Add(new Segment3D(0 + edgeGap, -this.h / 2 + r - edgeGap, this.b / 2, 0 + edgeGap, -this.h / 2 + edgeGap, this.b / 2));
                } else {
                    sketch.Curves.Add(new Segment3D(0 + edgeGap, -this.h / 2 + edgeGap, this.b / 2, length - edgeGap, -this.h / 2 + edgeGap, this.b / 2));
                    sketch.Curves.Add(new Segment3D(length - edgeGap, -this.h / 2 + edgeGap, this.b / 2, length - edgeGap, -this.h / 2 + this.a - edgeGap, this.b / 2));
                    sketch.Curves.Add(new Segment3D(length - edgeGap, -this.h / 2 + this.a - edgeGap, this.b / 2, 0 + edgeGap, -this.h / 2 + this.a - edgeGap, this.b / 2));
                    sketch.Curves.Add(new Segment3D(0 + edgeGap, -this.h / 2 + this.a - edgeGap, this.b / 2, 0 + edgeGap, -this.h / 2 + edgeGap, this.b / 2));
                }
                sketch.Round(precision);
                extrude.Face = new Face3D(sketch);
                solid.Solid = extrude;
                solids.Add(solid);
            }
            return solids;
        }
        /// <summary>
        /// Same two strips as the front web, placed on Z = −B/2 and extruded by +A into the back
        /// web.
        /// </summary>
        protected override List<ToolingSolid> GetBackWebFaceThicknessToolingSolids(double length, double edgeGap = 0, double precision = 1E-06, List<PartBreak> breaks = null) {
            List<ToolingSolid> solids = new List<ToolingSolid>();
            {
                ToolingSolid solid = new ToolingSolid(PartPlane.BackWeb);
                solid.ToolingType = ToolingSolidType.FaceThicknessTooling;
                ExtrudedSolid extrude = new ExtrudedSolid();
                extrude.Extrusion = new Vector3D(0, 0, +this.GetWebThickness(false));
                extrude.Extrusion.Round(precision);
                Path3D sketch = new Path3D();
                if (this.r > this.a) {
                    sketch.Curves.Add(new Segment3D(0 + edgeGap, this.h / 2 - edgeGap, -this.b / 2, length - edgeGap, this.h / 2 - edgeGap, -this.b / 2));
                    sketch.Curves.Add(new Segment3D(length - edgeGap, this.h / 2 - edgeGap, -this.b / 2, length - edgeGap, this.h / 2 - r + edgeGap, -this.b / 2));
                    sketch.Curves.Add(new Segment3D(length - edgeGap, this.h / 2 - r + edgeGap, -this.b / 2, 0 + edgeGap, this.h / 2 - r + edgeGap, -this.b / 2));
                    sketch.Curves.Add(new Segment3D(0 + edgeGap, this.h / 2 - r + edgeGap, -this.b / 2, 0 + edgeGap, this.h / 2 - edgeGap, -this.b / 2));
                } else {
                    sketch.Curves.Add(new Segment3D(0 + edgeGap, this.h / 2 - edgeGap, -this.b / 2, length - edgeGap, this.h / 2 - edgeGap, -this.b / 2));
                    sketch.Curves.Add(new Segment3D(length - edgeGap, this.h / 2 - edgeGap, -this.b / 2, length - edgeGap, this.h / 2 - this.a + edgeGap, -this.b / 2));
                    sketch.Curves.Add(new Segment3D(length - edgeGap, this.h / 2 - this.a + edgeGap, -this.b / 2, 0 + edgeGap, this.h / 2 - this.a + edgeGap, -this.b / 2));
                    sketch.Curves.Add(new Segment3D(0 + edgeGap, this.h / 2 - this.a + edgeGap, -this.b / 2, 0 + edgeGap, this.h / 2 - edgeGap, -this.b / 2));
                }
                sketch.Round(precision);
                extrude.Face = new Face3D(sketch);
                solid.Solid = extrude;
                solids.Add(solid);
            }
            {
                // Bottom strip of the back web, with the same R versus A choice of height.
                ToolingSolid solid = new ToolingSolid(PartPlane.BackWeb);
                solid.ToolingType = ToolingSolidType.FaceThicknessTooling;
                ExtrudedSolid extrude = new ExtrudedSolid();
                extrude.Extrusion = new Vector3D(0, 0, +this.GetWebThickness(false));
                extrude.Extrusion.Round(precision);
                Path3D sketch = new Path3D();
                if (this.r > this.a) {
                    sketch.Curves.Add(new Segment3D(0 + edgeGap, -this.h / 2 + edgeGap, -this.b / 2, length - edgeGap, -this.h / 2 + edgeGap, -this.b / 2));
                    sketch.Curves.Add(new Segment3D(length - edgeGap, -this.h / 2 + edgeGap, -this.b / 2, length - edgeGap, -this.h / 2 + r - edgeGap, -this.b / 2));
                    sketch.Curves.Add(new Segment3D(length - edgeGap, -this.h / 2 + r - edgeGap, -this.b / 2, 0 + edgeGap, -this.h / 2 + r - edgeGap, -this.b / 2));
                    sketch.Curves.Add(new Segment3D(0 + edgeGap, -this.h / 2 + r - edgeGap, -this.b / 2, 0 + edgeGap, -this.h / 2 + edgeGap, -this.b / 2));
                } else {
                    sketch.Curves.Add(new Segment3D(0 + edgeGap, -this.h / 2 + edgeGap, -this.b / 2, length - edgeGap, -this.h / 2 + edgeGap, -this.b / 2));
                    sketch.Curves.Add(new Segment3D(length - edgeGap, -this.h / 2 + edgeGap, -this.b / 2, length - edgeGap, -this.h / 2 + this.a - edgeGap, -this.b / 2));
                    sketch.Curves.Add(new Segment3D(length - edgeGap, -this.h / 2 + this.a - edgeGap, -this.b / 2, 0 + edgeGap, -this.h / 2 + this.a - edgeGap, -this.b / 2));
                    sketch.Curves.Add(new Segment3D(0 + edgeGap, -this.h / 2 + this.a - edgeGap, -this.b / 2, 0 + edgeGap, -this.h / 2 + edgeGap, -this.b / 2));
                }
                sketch.Round(precision);
                extrude.Face = new Face3D(sketch);
                solid.Solid = extrude;
                solids.Add(solid);
            }
            return solids;
        }
        /// <summary>
        /// Two strips on the top flange at Y = +H/2, extruded by −A in Y. The first lies along the
        /// Z = +B/2 edge and the second along Z = −B/2, each R wide when R &gt; A, otherwise A
        /// wide.
        /// </summary>
        protected override List<ToolingSolid> GetTopFlangeFaceThicknessToolingSolids(double length, double edgeGap = 0, double precision = 1E-06, List<PartBreak> breaks = null) {
            List<ToolingSolid> solids = new List<ToolingSolid>();
            {
                ToolingSolid solid = new ToolingSolid(PartPlane.TopFlange);
                solid.ToolingType = ToolingSolidType.FaceThicknessTooling;
                ExtrudedSolid extrude = new ExtrudedSolid();
                extrude.Extrusion = new Vector3D(0, -this.GetFlangeThickness(false), 0);
                extrude.Extrusion.Round(precision);
                Path3D sketch = new Path3D();
                // Example: B = 100, R = 6, edgeGap = 1 gives Z from 49 down to 45.
                if (this.r > this.a) {
                    sketch.Curves.Add(new Segment3D(0 + edgeGap, this.h / 2, this.b / 2 - edgeGap, length - edgeGap, this.h / 2, this.b / 2 - edgeGap));
                    sketch.Curves.Add(new Segment3D(length - edgeGap, this.h / 2, this.b / 2 - edgeGap, length - edgeGap, this.h / 2, this.b / 2 - r + edgeGap));
                    sketch.Curves.Add(new Segment3D(length - edgeGap, this.h / 2, this.b / 2 - r + edgeGap, 0 + edgeGap, this.h / 2, this.b / 2 - r + edgeGap));
                    sketch.Curves.Add(new Segment3D(0 + edgeGap, this.h / 2, this.b / 2 - r + edgeGap, 0 + edgeGap, this.h / 2, this.b / 2 - edgeGap));
                } else {
                    sketch.Curves.Add(new Segment3D(0 + edgeGap, this.h / 2, this.b / 2 - edgeGap, length - edgeGap, this.h / 2, this.b / 2 - edgeGap));
                    sketch.Curves.Add(new Segment3D(length - edgeGap, this.h / 2, this.b / 2 - edgeGap, length - edgeGap, this.h / 2, this.b / 2 - this.a + edgeGap));
                    sketch.Curves.Add(new Segment3D(length - edgeGap, this.h / 2, this.b / 2 - this.a + edgeGap, 0 + edgeGap, this.h / 2, this.b / 2 - this.a + edgeGap));
                    sketch.Curves.Add(new Segment3D(0 + edgeGap, this.h / 2, this.b / 2 - this.a + edgeGap, 0 + edgeGap, this.h / 2, this.b / 2 - edgeGap));
                }
                sketch.Round(precision);
                extrude.Face = new Face3D(sketch);
                solid.Solid = extrude;
                solids.Add(solid);
            }
            {
                // Second strip along the Z = −B/2 edge: Z runs from −B/2 + edgeGap to −B/2 + R −
                // edgeGap, or to −B/2 + A − edgeGap when R ≤ A.
                ToolingSolid solid = new ToolingSolid(PartPlane.TopFlange);
                solid.ToolingType = ToolingSolidType.FaceThicknessTooling;
                ExtrudedSolid extrude = new ExtrudedSolid();
                extrude.Extrusion = new Vector3D(0, -this.GetFlangeThickness(false), 0);
                extrude.Extrusion.Round(precision);
                Path3D sketch = new Path3D();
                if (this.r > this.a) {
                    sketch.Curves.Add(new Segment3D(0 + edgeGap, this.h / 2, -this.b / 2 + edgeGap, length - edgeGap, this.h / 2, -this.b / 2 + edgeGap));
                    sketch.Curves.Add(new Segment3D(length - edgeGap, this.h / 2, -this.b / 2 + edgeGap, length - edgeGap, this.h / 2, -this.b / 2 + r - edgeGap));
                    sketch.Curves.Add(new Segment3D(length - edgeGap, this.h / 2, -this.b / 2 + r - edgeGap, 0 + edgeGap, this.h / 2, -this.b / 2 + r - edgeGap));
                    sketch.Curves.Add(new Segment3D(0 + edgeGap, this.h / 2, -this.b / 2 + r - edgeGap, 0 + edgeGap, this.h / 2, -this.b / 2 + edgeGap));
                } else {
                    sketch.Curves.Add(new Segment3D(0 + edgeGap, this.h / 2, -this.b / 2 + edgeGap, length - edgeGap, this.h / 2, -this.b / 2 + edgeGap));
                    sketch.Curves.Add(new Segment3D(length - edgeGap, this.h / 2, -this.b / 2 + edgeGap, length - edgeGap, this.h / 2, -this.b / 2 + this.a - edgeGap));
                    sketch.Curves.Add(new Segment3D(length - edgeGap, this.h / 2, -this.b / 2 + this.a - edgeGap, 0 + edgeGap, this.h / 2, -this.b / 2 + this.a - edgeGap));
                    sketch.Curves.Add(new Segment3D(0 + edgeGap, this.h / 2, -this.b / 2 + this.a - edgeGap, 0 + edgeGap, this.h / 2, -this.b / 2 + edgeGap));
                }
                sketch.Round(precision);
                extrude.Face = new Face3D(sketch);
                solid.Solid = extrude;
                solids.Add(solid);
            }
            return solids;
        }
        /// <summary>
        /// Same two strips on the bottom flange at Y = −H/2, extruded by +A, upward into the
        /// flange.
        /// </summary>
        protected override List<ToolingSolid> GetBottomFlangeFaceThicknessToolingSolids(double length, double edgeGap = 0, double precision = 1E-06, List<PartBreak> breaks = null) {
            List<ToolingSolid> solids = new List<ToolingSolid>();
            {
                ToolingSolid solid = new ToolingSolid(PartPlane.BottomFlange);
                solid.ToolingType = ToolingSolidType.FaceThicknessTooling;
                ExtrudedSolid extrude = new ExtrudedSolid();
                extrude.Extrusion = new Vector3D(0, this.GetFlangeThickness(false), 0);
                extrude.Extrusion.Round(precision);
                Path3D sketch = new Path3D();
                if (this.r > this.a) {
                    sketch.Curves.Add(new Segment3D(0 + edgeGap, -this.h / 2, this.b / 2 - edgeGap, length - edgeGap, -this.h / 2, this.b / 2 - edgeGap));
                    sketch.Curves.Add(new Segment3D(length - edgeGap, -this.h / 2, this.b / 2 - edgeGap, length - edgeGap, -this.h / 2, this.b / 2 - r + edgeGap));
                    sketch.Curves.Add(new Segment3D(length - edgeGap, -this.h / 2, this.b / 2 - r + edgeGap, 0 + edgeGap, -this.h / 2, this.b / 2 - r + edgeGap));
                    sketch.Curves.Add(new Segment3D(0 + edgeGap, -this.h / 2, this.b / 2 - r + edgeGap, 0 + edgeGap, -this.h / 2, this.b / 2 - edgeGap));
                } else {
                    sketch.Curves.Add(new Segment3D(0 + edgeGap, -this.h / 2, this.b / 2 - edgeGap, length - edgeGap, -this.h / 2, this.b / 2 - edgeGap));
                    sketch.Curves.Add(new Segment3D(length - edgeGap, -this.h / 2, this.b / 2 - edgeGap, length - edgeGap, -this.h / 2, this.b / 2 - this.a + edgeGap));
                    sketch.Curves.Add(new Segment3D(length - edgeGap, -this.h / 2, this.b / 2 - this.a + edgeGap, 0 + edgeGap, -this.h / 2, this.b / 2 - this.a + edgeGap));
                    sketch.Curves.Add(new Segment3D(0 + edgeGap, -this.h / 2, this.b / 2 - this.a + edgeGap, 0 + edgeGap, -this.h / 2, this.b / 2 - edgeGap));
                }
                sketch.Round(precision);
                extrude.Face = new Face3D(sketch);
                solid.Solid = extrude;
                solids.Add(solid);
            }
            {
                // Strip along the Z = −B/2 edge of the bottom flange, with the same choice between
                // R and A for its width.
                ToolingSolid solid = new ToolingSolid(PartPlane.BottomFlange);
                solid.ToolingType = ToolingSolidType.FaceThicknessTooling;
                ExtrudedSolid extrude = new ExtrudedSolid();
                extrude.Extrusion = new Vector3D(0, this.GetFlangeThickness(false), 0);
                extrude.Extrusion.Round(precision);
                Path3D sketch = new Path3D();
                if (this.r > this.a) {
                    sketch.Curves.Add(new Segment3D(0 + edgeGap, -this.h / 2, -this.b / 2 + edgeGap, length - edgeGap, -this.h / 2, -this.b / 2 + edgeGap));
                    sketch.Curves.Add(new Segment3D(length - edgeGap, -this.h / 2, -this.b / 2 + edgeGap, length - edgeGap, -this.h / 2, -this.b / 2 + r - edgeGap));
                    sketch.Curves.Add(new Segment3D(length - edgeGap, -this.h / 2, -this.b / 2 + r - edgeGap, 0 + edgeGap, -this.h / 2, -this.b / 2 + r - edgeGap));
                    sketch.Curves.Add(new Segment3D(0 + edgeGap, -this.h / 2, -this.b / 2 + r - edgeGap, 0 + edgeGap, -this.h / 2, -this.b / 2 + edgeGap));
                } else {
                    sketch.Curves.Add(new Segment3D(0 + edgeGap, -this.h / 2, -this.b / 2 + edgeGap, length - edgeGap, -this.h / 2, -this.b / 2 + edgeGap));
                    sketch.Curves.Add(new Segment3D(length - edgeGap, -this.h / 2, -this.b / 2 + edgeGap, length - edgeGap, -this.h / 2, -this.b / 2 + this.a - edgeGap));
                    sketch.Curves.Add(new Segment3D(length - edgeGap, -this.h / 2, -this.b / 2 + this.a - edgeGap, 0 + edgeGap, -this.h / 2, -this.b / 2 + this.a - edgeGap));
                    sketch.Curves.Add(new Segment3D(0 + edgeGap, -this.h / 2, -this.b / 2 + this.a - edgeGap, 0 + edgeGap, -this.h / 2, -this.b / 2 + edgeGap));
                }
                sketch.Round(precision);
                extrude.Face = new Face3D(sketch);
                solid.Solid = extrude;
                solids.Add(solid);
            }
            return solids;
        }
        /// <summary>
        /// Convenience overload that discards whether H or B is larger.
        /// </summary>
        public bool IsSquareTube() {
			bool? webIsHighest = null;
			return this.IsSquareTube(out webIsHighest);
		}
		/// <summary>
		/// H and B within 0.01 of each other count as square, and webIsHighest is then null.
		/// Otherwise webIsHighest tells whether H exceeds B. Example: H = 100, B = 100.005 returns
		/// true; H = 120, B = 100 returns false with webIsHighest true.
		/// </summary>
		public bool IsSquareTube(out bool? webIsHighest) {
			if (Math.Abs(this.H - this.B) > 0.01) {
				webIsHighest = (this.H > this.B);
				return false;
			}
			webIsHighest = null;
			return true;
		}
		/// <summary>
		/// Goes through the copy constructor, so the clone carries the four dimensions plus
		/// whatever base(clone) copies.
		/// </summary>
		public override object Clone() {
			return new M_Profile(this);
		}
	}
}
