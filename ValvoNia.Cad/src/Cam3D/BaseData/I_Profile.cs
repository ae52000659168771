using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Graphics;
using Jalvavel.Graphics.Solids;
using Segment3D = ValvoNia.Cad.Geometry.Geometry3D.Segment3D;
using ToolsMath = ValvoNia.Base.Tools.Math;
using GeometryUtility = ValvoNia.Cad.Geometry.Utility;

namespace ValvoNia.Cad.Cam3D.BaseData
{
	/// <summary>
	/// Represents the IPN beam mechanical profile.
	/// </summary>
	public class I_Profile : Profile
	{
		/// <summary>
		/// Actual establishes the clean thickness of the web.
		/// </summary>
		protected double a;
		/// <summary>
		/// Establishes the clean thickness of the flanges.
		/// </summary>
		protected double e;
		/// <summary>
		/// Establishes the sum of the flanges thickness and the web height.
		/// </summary>
		protected double h;
		/// <summary>
		/// Establishes the sum of both flanges width.
		/// </summary>
		protected double b;

		
		public double A
		{
			get
			{
				return a;
			}
			set
			{
				a = value;
			}
		}
		public double E
		{
			get
			{
				return e;
			}
			set
			{
				e = value;
			}
		}
		public double H
		{
			get
			{
				return h;
			}
			set
			{
				h = value;
			}
		}
		public double B
		{
			get
			{
				return b;
			}
			set
			{
				b = value;
			}
		}

		#region Constructors

		/// <summary>
		/// Creates the default instance of the I_Profile class.
		/// </summary>
		public I_Profile()
		{
			type = SectionType.I;
			subType = SectionSubType.Unknown;
			a = 0;
			b = 0;
			e = 0;
			h = 0;
		}

		/// <summary>
		/// Values are taken in the order H, B, A, E, the same order used by GetEquivalentTProfile.
		/// A null or empty array leaves every dimension at 0 from the default constructor.
		/// </summary>
		public I_Profile(params double[] values) : this()
		{
			if (values != null)
			{
				if (values.Length != 0)
				{
					// When fewer than four values are given, the missing dimensions fall back to 0.
					h = values.Length > 0 ? values[0] : 0;
					b = values.Length > 1 ? values[1] : 0;
					a = values.Length > 2 ? values[2] : 0;
					e = values.Length > 3 ? values[3] : 0;
				}
			}
		}

		/// <summary>
		/// Creates a new instance of the I_Profile class as a copy of another I_Profile instance.
		/// </summary>
		/// <param name="clone">I_Profile instance to clone.</param>
		public I_Profile(I_Profile clone): base(clone)
		{
			// The base constructor copies the inherited state first. Only the four dimensions are
			// copied here.
			a = clone.A;
			b = clone.B;
			e = clone.E;
			h = clone.H;
		}

		#endregion

		#region Public Methods
		/// <summary>
		/// Gets the section height.
		/// </summary>
		/// <returns>Double value.</returns>
		public override double GetHeight()
		{
			return H;
		}

		/// <summary>
		/// Gets the section width between web external radii.
		/// </summary>
		/// <returns>Double value.</returns>
		public override double GetWidth()
		{
			return B;
		}

		/// <summary>
		/// Gets the section web thickness.
		/// </summary>
		/// <param name="includeRadius">Force the internal radius of the web to be included at least once.</param>
		/// <returns>Double value.</returns>
		public override double GetWebThickness(bool includeRadius)
		{
			// This section has no fillet radii, so the flags are ignored and the plain web
			// thickness is returned.
			return a;
		}

		/// <summary>
		/// Gets the section flange thickness under a web toe or in minimum 20 mm.
		/// </summary>
		/// <param name="removeRadius">Force the internal radius of the web to be removed oif necessary if the toecalc of the flange is greater that the web thickness.</param>
		/// <returns>Double value.</returns>
		public override double GetFlangeThickness(bool removeRadius)
		{
			// The flanges have constant thickness, so this getter, the minimum and the maximum all
			// return the same E.
			return E;
		}

		/// <summary>
		/// Gets the minimum section flange thickness.
		/// </summary>
		/// <param name="removeRadius">Force the internal radius of the web to be removed oif necessary if the toecalc of the flange is greater that the web thickness.</param>
		/// <returns>Double value.</returns>
		public override double GetMinFlangeThickness(bool removeRadius)
		{
			return E;
		}

		/// <summary>
		/// Gets the maximum section flange thickness.
		/// </summary>
		/// <param name="includeRadius">Force the internal radius of the web to be included at least once.</param>
		/// <returns>Double value.</returns>
		public override double GetMaxFlangeThickness(bool includeRadius)
		{
			return E;
		}

		/// <summary>
		/// Determines if this clipped profile is equal to another one.
		/// </summary>
		/// <param name="otherProfile">Clipped profile to compare with this one.</param>
		/// <param name="precision">Maximum difference to check if both profiles are the same.</param>
		/// <returns>Boolean value.</returns>
		public override bool IsEqual(Profile otherProfile, double precision = 0.0001)
		{
			// Only another I_Profile can match. All four dimensions must differ by strictly less
			// than the precision, so a difference equal to the precision counts as unequal.
			if (otherProfile is I_Profile other)
			{
				return Math.Abs(a - other.A) < precision && Math.Abs(h - other.H) < precision && Math.Abs(e - other.E) < precision && Math.Abs(b - other.B) < precision;
			}
			return false;
		}

		/// <summary>
		/// A T profile matches only when its four main dimensions agree and all of its radius
		/// values are effectively zero, meaning it has the same sharp-cornered shape as this
		/// section.
		/// </summary>
		public virtual bool IsEqualToProfileT(Profile otherProfile, double precision = 0.0001)
		{
			if (otherProfile is T_Profile other)
			{
				if (Math.Abs(h - other.H) < precision && Math.Abs(b - other.B) < precision && Math.Abs(a - other.A) < precision && Math.Abs(e - other.E) < precision)
				{
					if (otherProfile is T1_Profile otro)
					{
						return Math.Abs(otro.R) < precision;
					}
					
					// For a T2_Profile, all five of its radius and PRC values must be zero. A plain
					// T_Profile has no radius values, so matching dimensions are enough.
					if (otherProfile is T2_Profile otro2)
					{
						return Math.Abs(otro2.R) < precision && Math.Abs(otro2.R1) < precision && Math.Abs(otro2.R2) < precision && Math.Abs(otro2.PRC) < precision && Math.Abs(otro2.PRC1) < precision;
					}
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Gets the equivalent T profile of a I profile.
		/// </summary>
		/// <returns>Profile instance.</returns>
		public virtual T_Profile GetEquivalentTProfile()
		{
			// This passes the same dimension order that the params constructor expects: H, B, A,
			// E.
			return new T_Profile(new[] { H, B, A, E });
		}

		/// <summary>
		/// Gets the vrtical face of the section in a 2D surface.
		/// </summary>
		/// <param name="useRealProfile">Determines if the drawing has to use real profile dimensions or modified ones.</param>
		/// <param name="precision">Precision value.</param>
		/// <returns>Face3D instance.</returns>
		protected internal override Face3D GetContour(bool useRealProfile, double precision = 0.000001)
		{
			Face3D face = new Face3D();
			var segments = new List<ICurve3D>();
			// The half dimensions are rounded to 1e-6 so that the shared corner points of
			// consecutive segments compare equal.
			var z = ToolsMath.Round(H / 2, 0.000001, false);
			var y = ToolsMath.Round(B / 2, 0.000001, false);
			var x = ToolsMath.Round(A / 2, 0.000001, false);
			var f = ToolsMath.Round(GetMaxFlangeThickness(false), 0.000001, false);
			// The outline lies in the X = 0 plane. The second coordinate is height and the third
			// is width. Twelve segments trace the section clockwise from the bottom-left flange
			// tip.
			segments.Add(new Segment3D(0, -z, -y, 0, -z + f, -y));
			segments.Add(new Segment3D(0, -z + f, -y, 0, -z + f, -x));
			segments.Add(new Segment3D(0, -z + f, -x, 0, +z - f, -x));
			segments.Add(new Segment3D(0, +z - f, -x, 0, +z - f, -y));
			segments.Add(new Segment3D(0, +z - f, -y, 0, +z, -y));
			segments.Add(new Segment3D(0, +z, -y, 0, +z, y));
			segments.Add(new Segment3D(0, +z, y, 0, +z - f, y));
			segments.Add(new Segment3D(0, +z - f, y, 0, +z - f, x));
			segments.Add(new Segment3D(0, +z - f, x, 0, -z + f, x));
			segments.Add(new Segment3D(0, -z + f, x, 0, -z + f, y));
			segments.Add(new Segment3D(0, -z + f, y, 0, -z, y));
			segments.Add(new Segment3D(0, -z, y, 0, -z, -y));
			// The path is closed by its last segment returning to the first point.
			face.Outline = new Path3D(segments, false);
			face.Round(precision);
			return face;
		}

		/// <summary>
		/// Gets a list of lines that has to be drawn dashed because they are not visible form the exterior of this profile in an interior point of view of a plane.
		/// </summary>
		/// <param name="plane">Plane to cross the cut ribs and hidden lines for.</param>
		/// <returns>Collection of three double values indicating the line type and starting and ending position.</returns>
		public override List<Tuple<LineType, double, double>> GetHiddenLinesAxis(PartPlane plane)
		{
			List<Tuple<LineType, double, double>> hiddenLines = null;
			// This returns null, not an empty list, for planes without a face, such as the section
			// planes.
			if (HasFace(plane))
			{
				switch (plane)
				{
					// On web planes, the lines at the inner flange faces are continuous because
					// they are real edges seen from the web side.
					case PartPlane.FrontWeb:
						hiddenLines = new List<Tuple<LineType, double, double>>
						{
							new Tuple<LineType, double, double>(LineType.Continuous, ((GetHeight() / 2) - (GetFlangeThickness(false))), GetWebThickness(false) / 2),
							new Tuple<LineType, double, double>(LineType.Continuous, -((GetHeight() / 2) - (GetFlangeThickness(false))), GetWebThickness(false) / 2)
						};
						break;

					case PartPlane.BackWeb:
						hiddenLines = new List<Tuple<LineType, double, double>>
						{
							new Tuple<LineType, double, double>(LineType.Continuous, ((GetHeight() / 2) - (GetFlangeThickness(false))), -GetWebThickness(false) / 2),
							new Tuple<LineType, double, double>(LineType.Continuous, -((GetHeight() / 2) - (GetFlangeThickness(false))), -GetWebThickness(false) / 2)
						};
						break;

					// On the flange planes, the web edges are hidden behind the flange, so they
					// are drawn dashed at the outer flange height.
					case PartPlane.TopFlange:
						hiddenLines = new List<Tuple<LineType, double, double>>
						{
						    new Tuple<LineType, double, double>(LineType.Dashed, (GetHeight() / 2), GetWebThickness(false) / 2),
						    new Tuple<LineType, double, double>(LineType.Dashed, (GetHeight() / 2), -GetWebThickness(false) / 2)
						};
						break;

					case PartPlane.BottomFlange:
						hiddenLines = new List<Tuple<LineType, double, double>>
						{
						    new Tuple<LineType, double, double>(LineType.Dashed, -(GetHeight() / 2), GetWebThickness(false) / 2),
						    new Tuple<LineType, double, double>(LineType.Dashed, -(GetHeight() / 2), -GetWebThickness(false) / 2)
						};
						break;
				}
			}
			return hiddenLines;
		}

		/// <summary>
		/// Gets the surface, center and axis of the selected plane of the profile in order to create a transformation matrix of the face contour and further posibles lines of interior of the section.
		/// </summary>
		/// <param name="plane">Plane to get surface to transform.</param>
		/// <param name="length">Length of the actual part.</param>
		/// <param name="width">Width of the actual part.</param>
		/// <returns>Transformation matrix.</returns>
		public override Transformation3D GetTransformation2D(PartPlane plane, double length = 0, double width = 0)
		{
			double beamHeight;
			Point3D originPostion = null;
			Vector3D originWidthAxis = null, originDepthAxis = null;

			// Section planes have no face transform, so the method returns null for them.
			if (plane != PartPlane.FrontSection && plane != PartPlane.BackSection)
			{
				var webToeWidth = GetWebThickness(false) / 2;
				var ftlWebWidth = (GetWidth() / 2);
				beamHeight = GetHeight() / 2;
				// The depth axis is always the beam length (X). Only the origin and the width axis
				// change per face.
				originDepthAxis = Vector3D.AxisX;
				switch (plane)
				{
					case PartPlane.FrontWeb:
						// The front web origin is on the web face at +a/2, at the bottom of the
						// section, with width running upward.
						originPostion = new Point3D(0, -(beamHeight), webToeWidth);
						originWidthAxis = Vector3D.AxisY;
						break;

					case PartPlane.TopFlange:
						// The top flange origin is at the flange tip on the +Z side, and width
						// runs toward -Z across the flange.
						originPostion = new Point3D(0, (beamHeight), ftlWebWidth);
						originWidthAxis = Vector3D.NegativeAxisZ;
						break;

					case PartPlane.BottomFlange:
						originPostion = new Point3D(0, -(beamHeight), -ftlWebWidth);
						originWidthAxis = Vector3D.AxisZ;
						break;

					case PartPlane.BackWeb:
						// The back web mirrors the front web: its origin is at the top on -a/2,
						// and width runs downward.
						originPostion = new Point3D(0, (beamHeight), -webToeWidth);
						originWidthAxis = Vector3D.NegativeAxisY;
						break;
				}
			}
			if (originPostion != null)
			{
				if (originDepthAxis != null)
				{
					if (originWidthAxis != null)
					{
						CoordinateSystem3D cs = new CoordinateSystem3D(originPostion, originDepthAxis, originWidthAxis);
						// This maps the global XY plane into the face system built above.
						return PlanarSurface.XY.CS.ToAnotherCS(cs);
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Gets the category of the actual profile.
		/// </summary>
		/// <returns>Value of Profile_Category enumerator.</returns>
		public override Profile_Category GetProfileCategory()
		{
			return Profile_Category.P;
		}

		/// <summary>
		/// Gets the profile code according to the DSTV standard.
		/// </summary>
		/// <returns>String value of the profile code.</returns>
		public override DstvProgarlaVel GetDstvProgarlaVel()
		{
			return DstvProgarlaVel.I;
		}

		/// <summary>
		/// Gets if there a specific plane of a profile have face or is like an unique plane.
		/// </summary>
		/// <param name="face">Plane to get if it have face.</param>
		/// <returns>Boolean value.</returns>
		public override bool HasFace(PartPlane face)
		{
			// Only the two web faces and the two outer flange faces count as faces. The internal
			// flange planes and the section planes do not.
			switch (face)
			{
				case PartPlane.FrontWeb:
				case PartPlane.BackWeb:
				case PartPlane.TopFlange:
				case PartPlane.BottomFlange:
					return true;

				default:
					return false;
			}
		}
		#endregion

		#region ProtectedMethods
		/// <summary>
		/// Get all the tooling solids of a profile.
		/// </summary>
		/// <param name="length">Length of the actual part.</param>
		/// <param name="edgeGap">Distance from web limits.</param>
		/// <param name="wsGap">Distance from web since top or bottom part.</param>
		/// <param name="precision">The clipped profile precision.</param>
		/// <param name="breaks">List of profile breaks.</param>
		/// <returns>ToolingSolid instance.</returns>
		protected override List<ToolingSolid> GetAllToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 0.000001, List<PartBreak> breaks = null)
		{
			// Front web solids come first, then back web solids, then the internal flanges.
			// Callers get them in that order.
			var solidsList = new List<ToolingSolid>();
			var frontWebSolidsList = GetFrontWebAllToolingSolids(length, edgeGap, wsGap, precision, breaks);
			if (frontWebSolidsList != null)
			{
				foreach (var solid in frontWebSolidsList)
				{
					solidsList.Add(solid);
				}
			}
			var backWebSolidsList = GetBackWebAllToolingSolids(length, edgeGap, wsGap, precision, breaks);
			if (backWebSolidsList != null)
			{
				foreach (var solid in backWebSolidsList)
				{
					solidsList.Add(solid);
				}
			}
			// Solids for the inner flange faces are added only when internal face management is
			// enabled. Otherwise only the two web solids are returned.
			if (Param.IntenalFaceManagement)
			{
				var toolingSolidsList = GetInternalTopFlangeAllToolingSolids(length, edgeGap, wsGap, precision, breaks);
				if (toolingSolidsList != null)
				{
					foreach (var solid in toolingSolidsList)
					{
						solidsList.Add(solid);
					}
				}
				var toolingsSolidsList = GetInternalBottomFlangeAllToolingSolids(length, edgeGap, wsGap, precision, breaks);
				if (toolingsSolidsList != null)
				{
					foreach (var solid in toolingsSolidsList)
					{
						solidsList.Add(solid);
					}
				}
			}
			return solidsList;
		}

		/// <summary>
		/// Get all the surface tooling solids of a profile.
		/// </summary>
		/// <param name="length">Length of the actual part.</param>
		/// <param name="edgeGap">Distance from web limits.</param>
		/// <param name="wsGap">Distance from web since top or bottom part.</param>
		/// <param name="precision">The clipped profile precision.</param>
		/// <param name="breaks">List of profile breaks.</param>
		/// <returns>ToolingSolid instance.</returns>
		protected override List<ToolingSolid> GetSurfaceToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 0.000001, List<PartBreak> breaks = null)
		{
			// Top flange solids come first, then bottom flange solids.
			var solidsList = new List<ToolingSolid>();
			var toolingSolidsList = GetTopFlangeSurfaceToolingSolids(length, edgeGap, wsGap, precision, breaks);
			if (toolingSolidsList != null)
			{
				foreach (var solid in toolingSolidsList)
				{
					solidsList.Add(solid);
				}
			}
			var toolingsSolidsList = GetBottomFlangeSurfaceToolingSolids(length, edgeGap, wsGap, precision, breaks);
			if (toolingsSolidsList != null)
			{
				foreach (var solid in toolingsSolidsList)
				{
					solidsList.Add(solid);
				}
			}
			return solidsList;
		}

		/// <summary>
		/// Get all the through tooling solids of a profile.
		/// </summary>
		/// <param name="length">Length of the actual part.</param>
		/// <param name="edgeGap">Distance from web limits.</param>
		/// <param name="wsGap">Distance from web since top or bottom part.</param>
		/// <param name="precision">The clipped profile precision.</param>
		/// <param name="breaks">List of profile breaks.</param>
		/// <returns>ToolingSolid instance.</returns>
		protected override List<ToolingSolid> GetThroughToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 0.000001, List<PartBreak> breaks = null)
		{
			// Top flange through strips are added before bottom ones. Each flange adds two strips,
			// one on each side of the web.
			var solidsList = new List<ToolingSolid>();
			var toolingSolidsList = GetTopFlangeThroughToolingSolids(length, edgeGap, wsGap, precision, breaks);
			if (toolingSolidsList != null)
			{
				foreach (var solid in toolingSolidsList)
				{
					solidsList.Add(solid);
				}
			}
			var toolingsSolidsList = GetBottomFlangeThroughToolingSolids(length, edgeGap, wsGap, precision, breaks);
			if (toolingsSolidsList != null)
			{
				foreach (var solid in toolingsSolidsList)
				{
					solidsList.Add(solid);
				}
			}
			return solidsList;
		}

		/// <summary>
		/// Gets all the tooling solids of a profile front web.
		/// </summary>
		/// <param name="length">Length of the actual part.</param>
		/// <param name="edgeGap">Distance from web limits.</param>
		/// <param name="wsGap">Distance from web since top or bottom part.</param>
		/// <param name="precision">The clipped profile precision.</param>
		/// <param name="breaks">List of profile breaks.</param>
		/// <returns>List of tooling solids.</returns>
		protected override List<ToolingSolid> GetFrontWebAllToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 0.000001, List<PartBreak> breaks = null)
		{
			List<ToolingSolid> tSolids = new List<ToolingSolid>();
			double f1 = 0, b1 = 0, f2 = 0, b2 = 0, x1;

			if (breaks != null && breaks.Count > 0)
			{
				foreach (var brk in breaks)
				{
                    // Each end offset is the horizontal run of an angled web cut over the full
                    // section height: |H * tan(angle)|, rounded to 2 decimals. For example, H =
                    // 200 and 10 degrees give 200 * 0.1763 = 35.27. The sign of the angle and the
                    // side decide which web corner moves in. If several web breaks match the same
                    // case, the last one in the list wins.
                    if (brk.Type == PartBreakType.Web && brk.Side == PartBreakSide.Front && brk.WebAngle < 0)
                    {
                        b1 = ToolsMath.Round(Math.Abs(GetHeight() * Math.Tan(GeometryUtility.DegreesToRadians(brk.WebAngle))), 2, false);
                    }
                    else if (brk.Type == PartBreakType.Web && brk.Side == PartBreakSide.Front && brk.WebAngle > 0)
                    {
                        f2 = ToolsMath.Round(Math.Abs(GetHeight() * Math.Tan(GeometryUtility.DegreesToRadians(brk.WebAngle))), 2, false);
                    }
                    else if (brk.Type == PartBreakType.Web && brk.Side == PartBreakSide.Back && brk.WebAngle > 0)
                    {
                        b2 = ToolsMath.Round(Math.Abs(GetHeight() * Math.Tan(GeometryUtility.DegreesToRadians(brk.WebAngle))), 2, false);
                    }
                    else if (brk.Type == PartBreakType.Web && brk.Side == PartBreakSide.Back && brk.WebAngle < 0)
                    {
                        f1 = ToolsMath.Round(Math.Abs(GetHeight() * Math.Tan(GeometryUtility.DegreesToRadians(brk.WebAngle))), 2, false);
                    }
                }
			}

			var solid1 = new ToolingSolid(PartPlane.FrontWeb);
			var extruded1 = new ExtrudedSolid();
			// The pocket keeps clear of the flanges by at least the flange thickness plus the edge
			// gap, or wsGap if that is larger. For example, e = 10, edgeGap = 2 and wsGap = 5 give
			// x1 = 12. With h = 200 the pocket then runs from height 88 down to -88.
			x1 = Math.Max(edgeGap + e, wsGap);
			// The front web face lies at +a/2, so extruding by -a sweeps exactly through the web
			// to its back face.
			extruded1.Extrusion = new Vector3D(0, 0, -GetWebThickness(false));
			extruded1.Extrusion.Round(precision);
			solid1.ToolingType = ToolingSolidType.All;
			var profile1 = new Path3D();
			// The outline is a quadrilateral in the plane z = a/2. The top edge is trimmed by
			// b1/b2 and the bottom edge by f2/f1, so the two slanted sides follow the angled end
			// cuts. With no breaks it is a plain rectangle inset by edgeGap at both ends.
			profile1.Curves.Add(new Segment3D(0 + b1 + edgeGap, h / 2 - x1, a / 2, length - b2 - edgeGap, h / 2 - x1, a / 2));
			profile1.Curves.Add(new Segment3D(length - b2 - edgeGap, h / 2 - x1, a / 2, length - f1 - edgeGap, -h / 2 + x1, a / 2));
			profile1.Curves.Add(new Segment3D(length - f1 - edgeGap, -h / 2 + x1, a / 2, 0 + f2 + edgeGap, -h / 2 + x1, a / 2));
			profile1.Curves.Add(new Segment3D(0 + f2 + edgeGap, -h / 2 + x1, a / 2, 0 + b1 + edgeGap, h / 2 - x1, a / 2));
			profile1.Round(precision);
			extruded1.Face = new Face3D(profile1);
			solid1.Solid = extruded1;
			tSolids.Add(solid1);
			return tSolids;
		}

		/// <summary>
		/// Gets all the tooling solids of a profile back web.
		/// </summary>
		/// <param name="length">Length of the actual part.</param>
		/// <param name="edgeGap">Distance from web limits.</param>
		/// <param name="wsGap">Distance from web since top or bottom part.</param>
		/// <param name="precision">The clipped profile precision.</param>
		/// <param name="breaks">List of profile breaks.</param>
		/// <returns>List of tooling solids.</returns>
		protected override List<ToolingSolid> GetBackWebAllToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 0.000001, List<PartBreak> breaks = null)
		{
			List<ToolingSolid> tSolids = new List<ToolingSolid>();
			double f1 = 0, b1 = 0, f2 = 0, b2 = 0, x2;

			if (breaks != null && breaks.Count > 0)
			{
				foreach (var brk in breaks)
				{
                    if (brk.Type == PartBreakType.Web && brk.Side == PartBreakSide.Front && brk.WebAngle < 0)
                    {
                        b1 = ToolsMath.Round(Math.Abs(GetHeight() * Math.Tan(GeometryUtility.DegreesToRadians(brk.WebAngle))), 2, false);
                    }
                    else if (brk.Type == PartBreakType.Web && brk.Side == PartBreakSide.Front && brk.WebAngle > 0)
                    {
                        f2 = ToolsMath.Round(Math.Abs(GetHeight() * Math.Tan(GeometryUtility.DegreesToRadians(brk.WebAngle))), 2, false);
                    }
                    else if (brk.Type == PartBreakType.Web && brk.Side == PartBreakSide.Back && brk.WebAngle > 0)
                    {
                        b2 = ToolsMath.Round(Math.Abs(GetHeight() * Math.Tan(GeometryUtility.DegreesToRadians(brk.WebAngle))), 2, false);
                    }
                    else if (brk.Type == PartBreakType.Web && brk.Side == PartBreakSide.Back && brk.WebAngle < 0)
                    {
                        f1 = ToolsMath.Round(Math.Abs(GetHeight() * Math.Tan(GeometryUtility.DegreesToRadians(brk.WebAngle))), 2, false);
                    }
                }
			}

			var solid2 = new ToolingSolid(PartPlane.BackWeb);
			var extruded2 = new ExtrudedSolid();
			// This uses the same flange clearance rule as the front web, so both web solids share
			// identical heights.
			x2 = Math.Max(edgeGap + e, wsGap);
			var profile2 = new Path3D();
			solid2.ToolingType = ToolingSolidType.All;
			// The back web outline lies at -a/2 and extrudes by +a, so it covers the same web
			// volume as the front web solid from the other side.
			extruded2.Extrusion = new Vector3D(0, 0, GetWebThickness(false));
			extruded2.Extrusion.Round(precision);
			profile2.Curves.Add(new Segment3D(0 + b1 + edgeGap, h / 2 - x2, -a / 2, length - b2 - edgeGap, h / 2 - x2, -a / 2));
			profile2.Curves.Add(new Segment3D(length - b2 - edgeGap, h / 2 - x2, -a / 2, length - f1 - edgeGap, -h / 2 + x2, -a / 2));
			profile2.Curves.Add(new Segment3D(length - f1 - edgeGap, -h / 2 + x2, -a / 2, 0 + f2 + edgeGap, -h / 2 + x2, -a / 2));
			profile2.Curves.Add(new Segment3D(0 + f2 + edgeGap, -h / 2 + x2, -a / 2, 0 + b1 + edgeGap, h / 2 - x2, -a / 2));
			profile2.Round(precision);
			extruded2.Face = new Face3D(profile2);
			solid2.Solid = extruded2;
			tSolids.Add(solid2);
			return tSolids;
		}

		/// <summary>
		/// Gets the tooling solids of the surface of the top flange.
		/// </summary>
		/// <param name="length">Length of the actual part.</param>
		/// <param name="edgeGap">Distance from web limits.</param>
		/// <param name="wsGap">Distance from web since top or bottom part.</param>
		/// <param name="precision">The clipped profile precision.</param>
		/// <param name="breaks">List of profile breaks.</param>
		/// <returns>List of ToolingSolid.</returns>
		protected override List<ToolingSolid> GetTopFlangeSurfaceToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 0.000001, List<PartBreak> breaks = null)
		{
			List<ToolingSolid> tSolids = new List<ToolingSolid>();
			ToolingSolid solid;
			Path3D profile;
			ExtrudedSolid extruded;
			double x1, y;
			double f1 = 0, b1 = 0;
			y = b / 2;
			// The flange-surface strip is inset from each flange tip by edgeGap or wsGap,
			// whichever is larger. For example, b = 100 and x1 = 5 leave a strip from -45 to 45
			// across the width.
			x1 = Math.Max(edgeGap, wsGap);
			if (breaks != null && breaks.Count > 0)
			{
				foreach (var brk in breaks)
				{
                    // Only the web breaks that move the top corners are read here. The front
                    // negative case trims the start and the back positive case trims the end, the
                    // same pairing as b1/b2 in the web solids.
                    if (brk.Type == PartBreakType.Web && brk.Side == PartBreakSide.Front && brk.WebAngle < 0)
                    {
                        f1 = ToolsMath.Round(Math.Abs(GetHeight() * Math.Tan(GeometryUtility.DegreesToRadians(brk.WebAngle))), 2, false);
                    }
                    else if (brk.Type == PartBreakType.Web && brk.Side == PartBreakSide.Back && brk.WebAngle > 0)
                    {
                        b1 = ToolsMath.Round(Math.Abs(GetHeight() * Math.Tan(GeometryUtility.DegreesToRadians(brk.WebAngle))), 2, false);
                    }
                }
			}
			solid = new ToolingSolid(PartPlane.TopFlange);
			extruded = new ExtrudedSolid();
			// The outline lies on the outer top face at h/2, and the negative Y extrusion goes
			// down through the flange thickness e.
			extruded.Extrusion = new Vector3D(0, -e, 0);
			extruded.Extrusion.Round(precision);
			solid.Solid = extruded;
			solid.ToolingType = ToolingSolidType.SurfaceTooling;
			profile = new Path3D();
			profile.Curves.Add(new Segment3D(0 + f1 + edgeGap, h / 2, -y + x1, length - b1 - edgeGap, h / 2, -y + x1));
			profile.Curves.Add(new Segment3D(length - b1 - edgeGap, h / 2, -y + x1, length - b1 - edgeGap, h / 2, y - x1));
			profile.Curves.Add(new Segment3D(length - b1 - edgeGap, h / 2, y - x1, 0 + f1 + edgeGap, h / 2, y - x1));
			profile.Curves.Add(new Segment3D(0 + f1 + edgeGap, h / 2, y - x1, 0 + f1 + edgeGap, h / 2, -y + x1));
			profile.Round(precision);
			extruded.Face = new Face3D(profile);
			tSolids.Add(solid);
			return tSolids;
		}

		/// <summary>
		/// Gets the tooling solids of the surface of the bottom flange.
		/// </summary>
		/// <param name="length">Length of the actual part.</param>
		/// <param name="edgeGap">Distance from web limits.</param>
		/// <param name="wsGap">Distance from web since top or bottom part.</param>
		/// <param name="precision">The clipped profile precision.</param>
		/// <param name="breaks">List of profile breaks.</param>
		/// <returns>List of ToolingSolid.</returns>
		protected override List<ToolingSolid> GetBottomFlangeSurfaceToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 0.000001, List<PartBreak> breaks = null)
		{
			List<ToolingSolid> tSolids = new List<ToolingSolid>();
			ToolingSolid solid;
			Path3D profile;
			ExtrudedSolid extruded;
			double x1, y;
			double f1 = 0, b1 = 0;
            x1 = Math.Max(edgeGap, wsGap);
            y = b / 2;
            if (breaks != null && breaks.Count > 0)
            {
                foreach (var brk in breaks)
                {
                    // The bottom flange uses the opposite angle signs from the top flange, because
                    // a slanted web cut moves the lower corners in the other direction.
                    if (brk.Type == PartBreakType.Web && brk.Side == PartBreakSide.Front && brk.WebAngle > 0)
                    {
                        f1 = ToolsMath.Round(Math.Abs(GetHeight() * Math.Tan(GeometryUtility.DegreesToRadians(brk.WebAngle))), 2, false);
                    }
                    else if (brk.Type == PartBreakType.Web && brk.Side == PartBreakSide.Back && brk.WebAngle < 0)
                    {
                        b1 = ToolsMath.Round(Math.Abs(GetHeight() * Math.Tan(GeometryUtility.DegreesToRadians(brk.WebAngle))), 2, false);
                    }
                }
            }
            solid = new ToolingSolid(PartPlane.BottomFlange);
            extruded = new ExtrudedSolid();
			// The outline lies on the outer bottom face at -h/2, and the positive Y extrusion goes
			// up through the flange thickness e.
			extruded.Extrusion = new Vector3D(0, +e, 0);
			extruded.Extrusion.Round(precision);
			solid.ToolingType = ToolingSolidType.SurfaceTooling;
			profile = new Path3D();
			profile.Curves.Add(new Segment3D(0 + f1 + edgeGap, -h / 2, -y + x1, length - b1 - edgeGap, -h / 2, -y + x1));
			profile.Curves.Add(new Segment3D(length - b1 - edgeGap, -h / 2, -y + x1, length - b1 - edgeGap, -h / 2, y - x1));
			profile.Curves.Add(new Segment3D(length - b1 - edgeGap, -h / 2, y - x1, 0 + f1 + edgeGap, -h / 2, y - x1));
			profile.Curves.Add(new Segment3D(0 + f1 + edgeGap, -h / 2, y - x1, 0 + f1 + edgeGap, -h / 2, -y + x1));
			profile.Round(precision);
			extruded.Face = new Face3D(profile);
			solid.Solid = extruded;
			tSolids.Add(solid);
			return tSolids;
		}

		/// <summary>
		/// Gets the through tooling solids of the top flange.
		/// </summary>
		/// <param name="length">Length of the actual part.</param>
		/// <param name="edgeGap">Distance from web limits.</param>
		/// <param name="wsGap">Distance from web since top or bottom part.</param>
		/// <param name="precision">The clipped profile precision.</param>
		/// <param name="breaks">List of profile breaks.</param>
		/// <returns>List of ToolingSolid.</returns>
		protected override List<ToolingSolid> GetTopFlangeThroughToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 0.000001, List<PartBreak> breaks = null)
		{
			List<ToolingSolid> tSolids = new List<ToolingSolid>();
			ToolingSolid solid;
			Path3D profile;
			ExtrudedSolid extruded;
			double y1, z, z1, n1, n2;
			double f1 = 0, b1 = 0;
			n1 = edgeGap;
			// n2 is the inner limit of each through strip: half the web plus the edge gap, so the
			// strip stops short of the web. For example, a = 8 and edgeGap = 2 give n2 = 6.
			n2 = a / 2 + n1;
			z = h / 2;
			z1 = b / 2;
			y1 = Math.Max(edgeGap, wsGap);
			if (breaks != null && breaks.Count > 0)
			{
				foreach (var brk in breaks)
				{
                    if (brk.Type == PartBreakType.Web && brk.Side == PartBreakSide.Front && brk.WebAngle < 0)
                    {
                        f1 = ToolsMath.Round(Math.Abs(GetHeight() * Math.Tan(GeometryUtility.DegreesToRadians(brk.WebAngle))), 2, false);
                    }
                    else if (brk.Type == PartBreakType.Web && brk.Side == PartBreakSide.Back && brk.WebAngle > 0)
                    {
                        b1 = ToolsMath.Round(Math.Abs(GetHeight() * Math.Tan(GeometryUtility.DegreesToRadians(brk.WebAngle))), 2, false);
                    }
                }
			}
			// Two separate solids are built, one on each side of the web. Tooling through the
			// flange directly over the web would hit the web itself.
			solid = new ToolingSolid(PartPlane.TopFlange);
			solid.ToolingType = ToolingSolidType.ThroughTooling;
			extruded = new ExtrudedSolid();
			extruded.Extrusion = new Vector3D(0, -e, 0);
			extruded.Extrusion.Round(precision);
			profile = new Path3D();
			profile.Curves.Add(new Segment3D(0 + f1 + edgeGap, z, -z1 + y1, length - b1 - edgeGap, z, -z1 + y1));
			profile.Curves.Add(new Segment3D(length - b1 - edgeGap, z, -z1 + y1, length - b1 - edgeGap, z, -n2));
			profile.Curves.Add(new Segment3D(length - b1 - edgeGap, z, -n2, 0 + f1 + edgeGap, z, -n2));
			profile.Curves.Add(new Segment3D(0 + f1 + edgeGap, z, -n2, 0 + f1 + edgeGap, z, -z1 + y1));
			profile.Round(precision);
			extruded.Face = new Face3D(profile);
			solid.Solid = extruded;
			tSolids.Add(solid);
			solid = new ToolingSolid(PartPlane.TopFlange);
			solid.ToolingType = ToolingSolidType.ThroughTooling;
			extruded = new ExtrudedSolid();
			extruded.Extrusion = new Vector3D(0, -e, 0);
			extruded.Extrusion.Round(precision);
			profile = new Path3D();
			profile.Curves.Add(new Segment3D(0 + f1 + edgeGap, z, z1 - y1, length - b1 - edgeGap, z, z1 - y1));
			profile.Curves.Add(new Segment3D(length - b1 - edgeGap, z, z1 - y1, length - b1 - edgeGap, z, n2));
			profile.Curves.Add(new Segment3D(length - b1 - edgeGap, z, n2, 0 + f1 + edgeGap, z, n2));
			profile.Curves.Add(new Segment3D(0 + f1 + edgeGap, z, n2, 0 + f1 + edgeGap, z, z1 - y1));
			profile.Round(precision);
			extruded.Face = new Face3D(profile);
			solid.Solid = extruded;
			tSolids.Add(solid);
			return tSolids;
		}

		/// <summary>
		/// Gets the through tooling solids of the bottom flange.
		/// </summary>
		/// <param name="length">Length of the actual part.</param>
		/// <param name="edgeGap">Distance from web limits.</param>
		/// <param name="wsGap">Distance from web since top or bottom part.</param>
		/// <param name="precision">The clipped profile precision.</param>
		/// <param name="breaks">List of profile breaks.</param>
		/// <returns>List of ToolingSolid.</returns>
		protected override List<ToolingSolid> GetBottomFlangeThroughToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 0.000001, List<PartBreak> breaks = null)
		{
			List<ToolingSolid> tSolids = new List<ToolingSolid>();
			ToolingSolid solid;
			Path3D profile;
			ExtrudedSolid extruded;
			double y1, z, z1, n1, n2;
			double f1 = 0, b1 = 0;
			n1 = edgeGap;
			n2 = a / 2 + n1;
			z = h / 2;
			z1 = b / 2;
			y1 = Math.Max(edgeGap, wsGap);
			if (breaks != null && breaks.Count > 0)
			{
				foreach (var brk in breaks)
				{
                    if (brk.Type == PartBreakType.Web && brk.Side == PartBreakSide.Front && brk.WebAngle > 0)
                    {
                        b1 = ToolsMath.Round(Math.Abs(GetHeight() * Math.Tan(GeometryUtility.DegreesToRadians(brk.WebAngle))), 2, false);
                    }
                    else if (brk.Type == PartBreakType.Web && brk.Side == PartBreakSide.Back && brk.WebAngle < 0)
                    {
                        f1 = ToolsMath.Round(Math.Abs(GetHeight() * Math.Tan(GeometryUtility.DegreesToRadians(brk.WebAngle))), 2, false);
                    }
                }
			}
			solid = new ToolingSolid(PartPlane.BottomFlange);
			solid.ToolingType = ToolingSolidType.ThroughTooling;
			extruded = new ExtrudedSolid();
			extruded.Extrusion = new Vector3D(0, +e, 0);
			extruded.Extrusion.Round(precision);
			profile = new Path3D();
			// Unlike the top flange, the bottom outlines start at b1 and end at f1. That matches
			// how the angle cases above fill these two variables.
			profile.Curves.Add(new Segment3D(0 + b1 + edgeGap, -z, -z1 + y1, length - f1 - edgeGap, -z, -z1 + y1));
			profile.Curves.Add(new Segment3D(length - f1 - edgeGap, -z, -z1 + y1, length - f1 - edgeGap, -z, -n2));
			profile.Curves.Add(new Segment3D(length - f1 - edgeGap, -z, -n2, 0 + b1 + edgeGap, -z, -n2));
			profile.Curves.Add(new Segment3D(0 + b1 + edgeGap, -z, -n2, 0 + b1 + edgeGap, -z, -z1 + y1));
			profile.Round(precision);
			extruded.Face = new Face3D(profile);
			solid.Solid = extruded;
			tSolids.Add(solid);
			solid = new ToolingSolid(PartPlane.BottomFlange);
			solid.ToolingType = ToolingSolidType.ThroughTooling;
			extruded = new ExtrudedSolid();
			extruded.Extrusion = new Vector3D(0, +e, 0);
			extruded.Extrusion.Round(precision);
			profile = new Path3D();
			profile.Curves.Add(new Segment3D(0 + b1 + edgeGap, -z, z1 - y1, length - f1 - edgeGap, -z, z1 - y1));
			profile.Curves.Add(new Segment3D(length - f1 - edgeGap, -z, z1 - y1, length - f1 - edgeGap, -z, n2));
			profile.Curves.Add(new Segment3D(length - f1 - edgeGap, -z, n2, 0 + b1 + edgeGap, -z, n2));
			profile.Curves.Add(new Segment3D(0 + b1 + edgeGap, -z, n2, 0 + b1 + edgeGap, -z, z1 - y1));
			profile.Round(precision);
			extruded.Face = new Face3D(profile);
			solid.Solid = extruded;
			tSolids.Add(solid);
			return tSolids;
		}

		/// <summary>
		/// Gets the all the tooling solids of the internal top flange.
		/// </summary>
		/// <param name="length">Length of the actual part.</param>
		/// <param name="edgeGap">Distance from web limits.</param>
		/// <param name="wsGap">Distance from web since top or bottom part.</param>
		/// <param name="precision">The clipped profile precision.</param>
		/// <param name="breaks">List of profile breaks.</param>
		/// <returns>List of ToolingSolid instances.</returns>
		protected override List<ToolingSolid> GetInternalTopFlangeAllToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 0.000001, List<PartBreak> breaks = null)
		{
			List<ToolingSolid> tSolids = new List<ToolingSolid>();
			ToolingSolid solid;
			Path3D profile;
			ExtrudedSolid extruded;
			double y, z, z1, n1, n2;
			double f1 = 0, b1 = 0;
			n1 = edgeGap;
			n2 = a / 2 + n1;
			z = h / 2;
			z1 = b / 2;
			y = Math.Max(edgeGap, wsGap);
			if (breaks != null && breaks.Count > 0)
			{
				foreach (var brk in breaks)
				{
                    if (brk.Type == PartBreakType.Web && brk.Side == PartBreakSide.Front && brk.WebAngle < 0)
                    {
                        f1 = ToolsMath.Round(Math.Abs(GetHeight() * Math.Tan(GeometryUtility.DegreesToRadians(brk.WebAngle))), 2, false);
                    }
                    else if (brk.Type == PartBreakType.Web && brk.Side == PartBreakSide.Back && brk.WebAngle > 0)
                    {
                        b1 = ToolsMath.Round(Math.Abs(GetHeight() * Math.Tan(GeometryUtility.DegreesToRadians(brk.WebAngle))), 2, false);
                    }
                }
			}
			// Internal flange solids start on the inner flange face (z - e) and extrude outward by
			// e. They cover the same footprint as the through strips, seen from inside the
			// section.
			solid = new ToolingSolid(PartPlane.InternalTopFlange);
			solid.ToolingType = ToolingSolidType.All;
			extruded = new ExtrudedSolid();
			extruded.Extrusion = new Vector3D(0, +e, 0);
			extruded.Extrusion.Round(precision);
			profile = new Path3D();
			profile.Curves.Add(new Segment3D(0 + f1 + edgeGap, z - e, -z1 + y, length - b1 - edgeGap, z - e, -z1 + y));
			profile.Curves.Add(new Segment3D(length - b1 - edgeGap, z - e, -z1 + y, length - b1 - edgeGap, z - e, -n2));
			profile.Curves.Add(new Segment3D(length - b1 - edgeGap, z - e, -n2, 0 + f1 + edgeGap, z - e, -n2));
			profile.Curves.Add(new Segment3D(0 + f1 + edgeGap, z - e, -n2, 0 + f1 + edgeGap, z - e, -z1 + y));
			profile.Round(precision);
			extruded.Face = new Face3D(profile);
			solid.Solid = extruded;
			tSolids.Add(solid);
			solid = new ToolingSolid(PartPlane.InternalTopFlange);
			solid.ToolingType = ToolingSolidType.All;
			extruded = new ExtrudedSolid();
			extruded.Extrusion = new Vector3D(0, +e, 0);
			extruded.Extrusion.Round(precision);
			profile = new Path3D();
			profile.Curves.Add(new Segment3D(0 + f1 + edgeGap, z - e, z1 - y, length - b1 - edgeGap, z - e, z1 - y));
			profile.Curves.Add(new Segment3D(length - b1 - edgeGap, z - e, z1 - y, length - b1 - edgeGap, z - e, n2));
			profile.Curves.Add(new Segment3D(length - b1 - edgeGap, z - e, n2, 0 + f1 + edgeGap, z - e, n2));
			profile.Curves.Add(new Segment3D(0 + f1 + edgeGap, z - e, n2, 0 + f1 + edgeGap, z - e, z1 - y));
			profile.Round(precision);
			extruded.Face = new Face3D(profile);
			solid.Solid = extruded;
			tSolids.Add(solid);
			return tSolids;
		}

		/// <summary>
		/// Gets the all the tooling solids of the internal bottom flange.
		/// </summary>
		/// <param name="length">Length of the actual part.</param>
		/// <param name="edgeGap">Distance from web limits.</param>
		/// <param name="wsGap">Distance from web since top or bottom part.</param>
		/// <param name="precision">The clipped profile precision.</param>
		/// <param name="breaks">List of profile breaks.</param>
		/// <returns>List of ToolingSolid instances.</returns>
		protected override List<ToolingSolid> GetInternalBottomFlangeAllToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 0.000001, List<PartBreak> breaks = null)
		{
			List<ToolingSolid> tSolids = new List<ToolingSolid>();
			ToolingSolid solid;
			Path3D profile;
			ExtrudedSolid extruded;
			double y, z, z1, n1, n2;
			double f1 = 0, b1 = 0;
			n1 = edgeGap;
			n2 = a / 2 + n1;
			z = h / 2;
			z1 = b / 2;
			y = Math.Max(edgeGap, wsGap);
			if (breaks != null && breaks.Count > 0)
			{
				foreach (var brk in breaks)
				{
                    if (brk.Type == PartBreakType.Web && brk.Side == PartBreakSide.Front && brk.WebAngle > 0)
                    {
                        b1 = ToolsMath.Round(Math.Abs(GetHeight() * Math.Tan(GeometryUtility.DegreesToRadians(brk.WebAngle))), 2, false);
                    }
                    else if (brk.Type == PartBreakType.Web && brk.Side == PartBreakSide.Back && brk.WebAngle < 0)
                    {
                        f1 = ToolsMath.Round(Math.Abs(GetHeight() * Math.Tan(GeometryUtility.DegreesToRadians(brk.WebAngle))), 2, false);
                    }
                }
			}
			solid = new ToolingSolid(PartPlane.InternalBottomFlange);
			solid.ToolingType = ToolingSolidType.All;
			extruded = new ExtrudedSolid();
			// The inner bottom face is at -z + e, and a negative extrusion of e reaches the outer
			// bottom face.
			extruded.Extrusion = new Vector3D(0, -e, 0);
			extruded.Extrusion.Round(precision);
			profile = new Path3D();
			profile.Curves.Add(new Segment3D(0 + b1 + edgeGap, -z + e, -z1 + y, length - f1 - edgeGap, -z + e, -z1 + y));
			profile.Curves.Add(new Segment3D(length - f1 - edgeGap, -z + e, -z1 + y, length - f1 - edgeGap, -z + e, -n2));
			profile.Curves.Add(new Segment3D(length - f1 - edgeGap, -z + e, -n2, 0 + b1 + edgeGap, -z + e, -n2));
			profile.Curves.Add(new Segment3D(0 + b1 + edgeGap, -z + e, -n2, 0 + b1 + edgeGap, -z + e, -z1 + y));
			profile.Round(precision);
			extruded.Face = new Face3D(profile);
			solid.Solid = extruded;
			tSolids.Add(solid);
			solid = new ToolingSolid(PartPlane.InternalBottomFlange);
			solid.ToolingType = ToolingSolidType.All;
			extruded = new ExtrudedSolid();
			extruded.Extrusion = new Vector3D(0, -e, 0);
			extruded.Extrusion.Round(precision);
			profile = new Path3D();
			profile.Curves.Add(new Segment3D(0 + b1 + edgeGap, -z + e, z1 - y, length - f1 - edgeGap, -z + e, z1 - y));
			profile.Curves.Add(new Segment3D(length - f1 - edgeGap, -z + e, z1 - y, length - f1 - edgeGap, -z + e, n2));
			profile.Curves.Add(new Segment3D(length - f1 - edgeGap, -z + e, n2, 0 + b1 + edgeGap, -z + e, n2));
			profile.Curves.Add(new Segment3D(0 + b1 + edgeGap, -z + e, n2, 0 + b1 + edgeGap, -z + e, z1 - y));
			profile.Round(precision);
			extruded.Face = new Face3D(profile);
			solid.Solid = extruded;
			tSolids.Add(solid);
			return tSolids;
		}

		/// <summary>
		/// Gets the tooling solids of the face thickness of a profile web front.
		/// </summary>
		/// <param name="length">Length of the actual part.</param>
		/// <param name="edgeGap">Distance from web limits.</param>
		/// <param name="precision">The clipped profile precision.</param>
		/// <param name="breaks">List of profile breaks.</param>
		/// <returns>List of tooling solids.</returns>
		protected override List<ToolingSolid> GetFrontWebFaceThicknessToolingSolids(double length, double edgeGap = 0, double precision = 0.000001, List<PartBreak> breaks = null)
		{
			// The web face-thickness solids cover only the flange thickness bands seen on the web
			// face, one at the top and one at the bottom.
			List<ToolingSolid> tSolids = new List<ToolingSolid>();
			ToolingSolid solid1, solid2;
			double f1 = 0, b1 = 0, f2 = 0, b2 = 0;
			if (breaks != null && breaks.Count > 0)
			{
				foreach (var brk in breaks)
				{
                    if (brk.Type == PartBreakType.Web && brk.Side == PartBreakSide.Front && brk.WebAngle < 0)
                    {
                        b1 = ToolsMath.Round(Math.Abs(GetHeight() * Math.Tan(GeometryUtility.DegreesToRadians(brk.WebAngle))), 2, false);
                    }
                    else if (brk.Type == PartBreakType.Web && brk.Side == PartBreakSide.Front && brk.WebAngle > 0)
                    {
                        f2 = ToolsMath.Round(Math.Abs(GetHeight() * Math.Tan(GeometryUtility.DegreesToRadians(brk.WebAngle))), 2, false);
                    }
                    else if (brk.Type == PartBreakType.Web && brk.Side == PartBreakSide.Back && brk.WebAngle > 0)
                    {
                        b2 = ToolsMath.Round(Math.Abs(GetHeight() * Math.Tan(GeometryUtility.DegreesToRadians(brk.WebAngle))), 2, false);
                    }
                    else if (brk.Type == PartBreakType.Web && brk.Side == PartBreakSide.Back && brk.WebAngle < 0)
                    {
                        f1 = ToolsMath.Round(Math.Abs(GetHeight() * Math.Tan(GeometryUtility.DegreesToRadians(brk.WebAngle))), 2, false);
                    }
                }
			}
			var extruded1 = new ExtrudedSolid();
			var extruded2 = new ExtrudedSolid();

			#region frontweb
			solid1 = new ToolingSolid(PartPlane.FrontWeb);
			solid1.ToolingType = ToolingSolidType.FaceThicknessTooling;
			extruded1.Extrusion = new Vector3D(0, 0, -GetWebThickness(false));
			extruded1.Extrusion.Round(precision);
			var profile1 = new Path3D();
			// The front web band spans the top flange thickness band, from h/2 - edgeGap down to
			// h/2 - e + edgeGap. For example, h = 200, e = 10 and edgeGap = 1 give 99 to 91. If 2
			// * edgeGap reaches e, the band has no height.
			profile1.Curves.Add(new Segment3D(0 + b1 + edgeGap, h / 2 - edgeGap, a / 2, length - b2 - edgeGap, h / 2 - edgeGap, a / 2));
			profile1.Curves.Add(new Segment3D(length - b2 - edgeGap, h / 2 - edgeGap, a / 2, length - b2 - edgeGap, h / 2 - e + edgeGap, a / 2));
			profile1.Curves.Add(new Segment3D(length - b2 - edgeGap, h / 2 - e + edgeGap, a / 2, 0 + b1 + edgeGap, h / 2 - e + edgeGap, a / 2));
			profile1.Curves.Add(new Segment3D(0 + b1 + edgeGap, h / 2 - e + edgeGap, a / 2, 0 + b1 + edgeGap, h / 2 - edgeGap, a / 2));
			profile1.Round(precision);
			extruded1.Face = new Face3D(profile1);
			solid1.Solid = extruded1;
			tSolids.Add(solid1);
			solid2 = new ToolingSolid(PartPlane.FrontWeb);
			solid2.ToolingType = ToolingSolidType.FaceThicknessTooling;
			extruded2.Extrusion = new Vector3D(0, 0, -GetWebThickness(false));
			extruded2.Extrusion.Round(precision);
			var profile2 = new Path3D();
			// The second band mirrors the first at the bottom flange, and its ends use f2/f1
			// because the lower corners of an angled cut shift differently.
			profile2.Curves.Add(new Segment3D(0 + f2 + edgeGap, -h / 2 + edgeGap, a / 2, length - f1 - edgeGap, -h / 2 + edgeGap, a / 2));
			profile2.Curves.Add(new Segment3D(length - f1 - edgeGap, -h / 2 + edgeGap, a / 2, length - f1 - edgeGap, -h / 2 + e - edgeGap, a / 2));
			profile2.Curves.Add(new Segment3D(length - f1 - edgeGap, -h / 2 + e - edgeGap, a / 2, 0 + f2 + edgeGap, -h / 2 + e - edgeGap, a / 2));
			profile2.Curves.Add(new Segment3D(0 + f2 + edgeGap, -h / 2 + e - edgeGap, a / 2, 0 + f2 + edgeGap, -h / 2 + edgeGap, a / 2));
			profile2.Round(precision);
			extruded2.Face = new Face3D(profile2);
			solid2.Solid = extruded2;
			tSolids.Add(solid2);
			return tSolids;
			#endregion
		}

		/// <summary>
		/// Gets the tooling solids of the face thickness of a profile web back.
		/// </summary>
		/// <param name="length">Length of the actual part.</param>
		/// <param name="edgeGap">Distance from web limits.</param>
		/// <param name="precision">The clipped profile precision.</param>
		/// <param name="breaks">List of profile breaks.</param>
		/// <returns>List of tooling solids.</returns>
		protected override List<ToolingSolid> GetBackWebFaceThicknessToolingSolids(double length, double edgeGap = 0, double precision = 0.000001, List<PartBreak> breaks = null)
		{
			List<ToolingSolid> tSolids = new List<ToolingSolid>();
			ToolingSolid solid1, solid2;
			double f1 = 0, b1 = 0, f2 = 0, b2 = 0;
			if (breaks != null && breaks.Count > 0)
			{
				foreach (var brk in breaks)
				{
                    if (brk.Type == PartBreakType.Web && brk.Side == PartBreakSide.Front && brk.WebAngle < 0)
                    {
                        b1 = ToolsMath.Round(Math.Abs(GetHeight() * Math.Tan(GeometryUtility.DegreesToRadians(brk.WebAngle))), 2, false);
                    }
                    else if (brk.Type == PartBreakType.Web && brk.Side == PartBreakSide.Front && brk.WebAngle > 0)
                    {
                        f2 = ToolsMath.Round(Math.Abs(GetHeight() * Math.Tan(GeometryUtility.DegreesToRadians(brk.WebAngle))), 2, false);
                    }
                    else if (brk.Type == PartBreakType.Web && brk.Side == PartBreakSide.Back && brk.WebAngle > 0)
                    {
                        b2 = ToolsMath.Round(Math.Abs(GetHeight() * Math.Tan(GeometryUtility.DegreesToRadians(brk.WebAngle))), 2, false);
                    }
                    else if (brk.Type == PartBreakType.Web && brk.Side == PartBreakSide.Back && brk.WebAngle < 0)
                    {
                        f1 = ToolsMath.Round(Math.Abs(GetHeight() * Math.Tan(GeometryUtility.DegreesToRadians(brk.WebAngle))), 2, false);
                    }
                }
			}
			var extruded1 = new ExtrudedSolid();
			var extruded2 = new ExtrudedSolid();
			#region Backweb
			solid1 = new ToolingSolid(PartPlane.BackWeb);
			solid1.ToolingType = ToolingSolidType.FaceThicknessTooling;
			extruded1.Extrusion = new Vector3D(0, 0, GetWebThickness(false));
			extruded1.Extrusion.Round(precision);
			var profile1 = new Path3D();
			profile1.Curves.Add(new Segment3D(0 + b1 + edgeGap, h / 2 - edgeGap, -a / 2, length - b2 - edgeGap, h / 2 - edgeGap, -a / 2));
			profile1.Curves.Add(new Segment3D(length - b2 - edgeGap, h / 2 - edgeGap, -a / 2, length - b2 - edgeGap, h / 2 - e + edgeGap, -a / 2));
			profile1.Curves.Add(new Segment3D(length - b2 - edgeGap, h / 2 - e + edgeGap, -a / 2, 0 + b1 + edgeGap, h / 2 - e + edgeGap, -a / 2));
			profile1.Curves.Add(new Segment3D(0 + b1 + edgeGap, h / 2 - e + edgeGap, -a / 2, 0 + b1 + edgeGap, h / 2 - edgeGap, -a / 2));
			profile1.Round(precision);
			extruded1.Face = new Face3D(profile1);
			solid1.Solid = extruded1;
			tSolids.Add(solid1);
			solid2 = new ToolingSolid(PartPlane.BackWeb);
			solid2.ToolingType = ToolingSolidType.FaceThicknessTooling;
			// This solid lies at -a/2 and extrudes by +a through the web, like the upper back web
			// band.
			extruded2.Extrusion = new Vector3D(0, 0, GetWebThickness(false));
			extruded2.Extrusion.Round(precision);
			var profile2 = new Path3D();
			profile2.Curves.Add(new Segment3D(0 + f2 + edgeGap, -h / 2 + edgeGap, -a / 2, length - f1 - edgeGap, -h / 2 + edgeGap, -a / 2));
			profile2.Curves.Add(new Segment3D(length - f1 - edgeGap, -h / 2 + edgeGap, -a / 2, length - f1 - edgeGap, -h / 2 + e - edgeGap, -a / 2));
			profile2.Curves.Add(new Segment3D(length - f1 - edgeGap, -h / 2 + e - edgeGap, -a / 2, 0 + f2 + edgeGap, -h / 2 + e - edgeGap, -a / 2));
			profile2.Curves.Add(new Segment3D(0 + f2 + edgeGap, -h / 2 + e - edgeGap, -a / 2, 0 + f2 + edgeGap, -h / 2 + edgeGap, -a / 2));
			profile2.Round(precision);
			extruded2.Face = new Face3D(profile2);
			solid2.Solid = extruded2;
			tSolids.Add(solid2);
			return tSolids;
			#endregion
		}

		/// <summary>
		/// Gets the tooling solids of the face thickness of a profile flanges.
		/// </summary>
		/// <param name="length">Length of the actual part.</param>
		/// <param name="edgeGap">Distance from web limits.</param>
		/// <param name="precision">The clipped profile precision.</param>
		/// <param name="breaks">List of profile breaks.</param>
		/// <returns>List of tooling solids.</returns>
		protected override List<ToolingSolid> GetTopFlangeFaceThicknessToolingSolids(double length, double edgeGap = 0, double precision = 0.000001, List<PartBreak> breaks = null)
		{
			List<ToolingSolid> tSolids = new List<ToolingSolid>();
			ToolingSolid solid;
			Path3D profile;
			ExtrudedSolid extruded;
			// On the top flange, f2 trims the start and f1 trims the end.
			double f1 = 0, f2 = 0;
			if (breaks != null && breaks.Count > 0)
			{
				foreach (var brk in breaks)
				{
                    if (brk.Type == PartBreakType.Web && brk.Side == PartBreakSide.Front && brk.WebAngle < 0)
                    {
                        f2 = ToolsMath.Round(Math.Abs(GetHeight() * Math.Tan(GeometryUtility.DegreesToRadians(brk.WebAngle))), 2, false);
                    }
                    else if (brk.Type == PartBreakType.Web && brk.Side == PartBreakSide.Back && brk.WebAngle > 0)
                    {
                        f1 = ToolsMath.Round(Math.Abs(GetHeight() * Math.Tan(GeometryUtility.DegreesToRadians(brk.WebAngle))), 2, false);
                    }
                }
			}
			solid = new ToolingSolid(PartPlane.TopFlange);
			solid.ToolingType = ToolingSolidType.FaceThicknessTooling;
			extruded = new ExtrudedSolid();
			extruded.Extrusion = new Vector3D(0, -e, 0);
			extruded.Extrusion.Round(precision);
			profile = new Path3D();
			// The strip lies on the top face right over the web, with width a - 2 * edgeGap. For
			// example, a = 8 and edgeGap = 1 give a strip from -3 to 3.
			profile.Curves.Add(new Segment3D(0 + f2 + edgeGap, h / 2, -a / 2 + edgeGap, length - f1 - edgeGap, h / 2, -a / 2 + edgeGap));
			profile.Curves.Add(new Segment3D(length - f1 - edgeGap, h / 2, -a / 2 + edgeGap, length - f1 - edgeGap, h / 2, a / 2 - edgeGap));
			profile.Curves.Add(new Segment3D(length - f1 - edgeGap, h / 2, a / 2 - edgeGap, 0 + f2 + edgeGap, h / 2, a / 2 - edgeGap));
			profile.Curves.Add(new Segment3D(0 + f2 + edgeGap, h / 2, a / 2 - edgeGap, 0 + f2 + edgeGap, h / 2, -a / 2 + edgeGap));
			profile.Round(precision);
			extruded.Face = new Face3D(profile);
			solid.Solid = extruded;
			tSolids.Add(solid);
			return tSolids;
		}

		/// <summary>
		/// Gets the tooling solids of the face thickness of a profile flanges.
		/// </summary>
		/// <param name="length">Length of the actual part.</param>
		/// <param name="edgeGap">Distance from web limits.</param>
		/// <param name="precision">The clipped profile precision.</param>
		/// <param name="breaks">List of profile breaks.</param>
		/// <returns>List of tooling solids.</returns>
		protected override List<ToolingSolid> GetBottomFlangeFaceThicknessToolingSolids(double length, double edgeGap = 0, double precision = 0.000001, List<PartBreak> breaks = null)
		{
			List<ToolingSolid> tSolids = new List<ToolingSolid>();
			ToolingSolid solid;
			Path3D profile;
			ExtrudedSolid extruded;
			// The same naming applies on the bottom flange with the angle signs swapped.
			double f1 = 0, f2 = 0;
			if (breaks != null && breaks.Count > 0)
			{
				foreach (var brk in breaks)
				{
                    if (brk.Type == PartBreakType.Web && brk.Side == PartBreakSide.Front && brk.WebAngle > 0)
                    {
                        f2 = ToolsMath.Round(Math.Abs(GetHeight() * Math.Tan(GeometryUtility.DegreesToRadians(brk.WebAngle))), 2, false);
                    }
                    else if (brk.Type == PartBreakType.Web && brk.Side == PartBreakSide.Back && brk.WebAngle < 0)
                    {
                        f1 = ToolsMath.Round(Math.Abs(GetHeight() * Math.Tan(GeometryUtility.DegreesToRadians(brk.WebAngle))), 2, false);
                    }
                }
			}
			solid = new ToolingSolid(PartPlane.BottomFlange);
			solid.ToolingType = ToolingSolidType.FaceThicknessTooling;
			extruded = new ExtrudedSolid();
			extruded.Extrusion = new Vector3D(0, +e, 0);
			extruded.Extrusion.Round(precision);
			profile = new Path3D();
			// This is the bottom counterpart of the strip over the web. Its end trims come from
			// the opposite angle signs.
			profile.Curves.Add(new Segment3D(0 + f2 + edgeGap, -h / 2, -a / 2 + edgeGap, length - f1 - edgeGap, -h / 2, -a / 2 + edgeGap));
			profile.Curves.Add(new Segment3D(length - f1 - edgeGap, -h / 2, -a / 2 + edgeGap, length - f1 - edgeGap, -h / 2, a / 2 - edgeGap));
			profile.Curves.Add(new Segment3D(length - f1 - edgeGap, -h / 2, a / 2 - edgeGap, 0 + f2 + edgeGap, -h / 2, a / 2 - edgeGap));
			profile.Curves.Add(new Segment3D(0 + f2 + edgeGap, -h / 2, a / 2 - edgeGap, 0 + f2 + edgeGap, -h / 2, -a / 2 + edgeGap));
			profile.Round(precision);
			extruded.Face = new Face3D(profile);
			solid.Solid = extruded;
			tSolids.Add(solid);
			return tSolids;
		}
		#endregion

		#region Icloneable members
		/// <summary>
		/// Creates a clone of this I_Profile instance.
		/// </summary>
		/// <returns>Clone of this I_Profile instance.</returns>
		public override object Clone()
		{
			// The clone goes through the copy constructor, so the base state is copied together
			// with the dimensions.
			return new I_Profile(this);
		}
		#endregion
	}
}
