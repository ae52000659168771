/*
 * Models a hexagonal HB section set by a single dimension H, which the class returns as width, web
 * thickness and thickness. Face height and overall height follow from H through 30° trigonometry.
 * The outline, the web-plane transformations and the tooling solids are all built from GetWidth,
 * GetFaceHeight and GetHeight, so changing those formulas changes every shape together. Tooling
 * solids are built per web, front first and then back, each as an inset rectangle on a flat face
 * extruded across the full width.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Graphics;
using ValvoNia.Cad.Geometry.Geometry3D;
using Jalvavel.Graphics.Solids;
using System;
using System.Collections.Generic;
using Vector3D = ValvoNia.Cad.Geometry.Geometry3D.Vector3D;
using CoordinateSystem3D = ValvoNia.Cad.Geometry.Geometry3D.CoordinateSystem3D;
using Utility = ValvoNia.Cad.Geometry.Utility;
using Math = ValvoNia.Base.Tools.Math;

namespace ValvoNia.Cad.Cam3D.BaseData
{
	public class HB_Profile : Profile
	{
		/// <summary>
		/// Backing field for H; the outline, the transformations and the tooling solids all read it
		/// through the getters below.
		/// </summary>
		protected double h;
		public double H
		{
			get { return h; }
			set { h = value; }
		}

		public HB_Profile()
			: base()
		{
			type = SectionType.HB;
			h = 0;
			subType = SectionSubType.Default;
		}

		/// <summary>
		/// Only the first value is read, as H. Null or empty input leaves H at 0 from the chained
		/// constructor, and any further values are ignored.
		/// </summary>
		public HB_Profile(params double[] values)
			: this()
		{
			if (values != null)
			{
				if (values.Length != 0)
				{
					h = values.Length >= 1 ? values[0] : 0;
				}
			}
		}

		/// <summary>
		/// The base constructor copies the inherited state and only H is added here, so a new field
		/// must also be copied here or Clone will lose it.
		/// </summary>
		public HB_Profile(HB_Profile clone)
            : base(clone)
		{
            this.h = clone.H;
		}

		public override double GetHeight()
		{
			// Face height plus the rise of the two slanted edges: 2·faceH·sin30 = faceH, so the result
			// equals H/cos30. For H = 100 this gives 57.735 + 57.735 = 115.470.
			return (2 * GetFaceHeight() * System.Math.Sin(Utility.DegreesToRadians( 30))) + GetFaceHeight();
		}

		/// <summary>
		/// Half of H divided by cos 30°: for H = 100, 50 / 0.866 = 57.735. GetHeight, the outline
		/// and both web tooling solids depend on this value.
		/// </summary>
		public double GetFaceHeight()
		{
            return H / 2 / System.Math.Cos(Utility.DegreesToRadians(30));
		}

		public override double GetWidth()
		{
			return H;
		}

		/// <summary>
		/// The includeRadius flag does not change the result. Web thickness equals H, so for H =
		/// 100 the web-plane offsets and extrusion depths below use 100.
		/// </summary>
		public override double GetWebThickness(bool includeRadius)
		{
			return h;
		}

		public override double GetThickness()
		{
			return h;
		}

		/// <summary>
		/// Null and other profile types fail the type test and return false. For HB profiles only H
		/// is compared, and the difference must be strictly below precision.
		/// </summary>
		public override bool IsEqual(Profile otherProfile, double precision = 0.0001)
		{
			if (otherProfile is HB_Profile)
			{
				HB_Profile other = (HB_Profile)otherProfile;
				return System.Math.Abs(h - other.H) < precision;
			}
			return false;
		}

		/// <summary>
		/// The outline lies in the YZ plane at X = 0: two flat faces at Z = ±width/2, each faceH
		/// tall, closed by apexes at Y = ±height/2. For H = 100, face height is 57.735 and height
		/// is 115.470.
		/// </summary>
		protected internal override Face3D GetContour(bool useRealProfile, double precision = 1e-6)
		{
			Face3D contour = new Face3D();
			List<ICurve3D> curves = new List<ICurve3D>();
			// Every value is halved so the outline is centred on the origin; faceH here is half
			// the face height, 28.868 for H = 100.
			var faceH = Math.Round(GetFaceHeight() / 2, 1e-6);
			var height = Math.Round(GetHeight() / 2, 1e-6);
			var width = Math.Round(GetWidth() / 2, 1e-6);
			// Each segment ends where the next starts: up the face at Z = -width, to the top apex,
			// down to the face at Z = +width, down that face, to the bottom apex and back to the
			// start.
			curves.Add(new Segment3D(0, -faceH, -width, 0, faceH, -width));
			curves.Add(new Segment3D(0, faceH, -width, 0, height, 0));
			curves.Add(new Segment3D(0, height, 0, 0, faceH, width));
			curves.Add(new Segment3D(0, faceH, width, 0, -faceH, width));
			curves.Add(new Segment3D(0, -faceH, width, 0, -height, 0));
			curves.Add(new Segment3D(0, -height, 0, 0, -faceH, -width));
			contour.Outline = new Path3D(curves);
			contour.Outline.Round(precision);
			return contour;
		}

		public override Transformation3D GetTransformation2D(PartPlane plane, double length = 0, double width = 0)
		{
			// Unknown and the two section planes return null at once; any other plane except
			// FrontWeb and BackWeb also reaches null, because no origin is set for it.
			if (plane != PartPlane.Unknown && plane != PartPlane.FrontSection && plane != PartPlane.BackSection)
			{
				// Local h is half the overall height and hides the field: 57.735 for H = 100,
				// while h2 is ±50 from the web thickness.
				double h = GetHeight() / 2;
				double h2;
				Point3D planeCentralPoint = null;
				Vector3D zAxis = null;
				Vector3D xAxis = null;
				if (plane == PartPlane.FrontWeb)
				{
					h2 = GetWebThickness(false) / 2;
					// For H = 100 the FrontWeb origin is (0, -57.735, 50), level with the bottom
					// apex, and its normal is +Y.
					planeCentralPoint = new Point3D(0, 0 - h, h2);
					zAxis = Vector3D.AxisY;
				}
				else if (plane == PartPlane.BackWeb)
				{
					h2 = -GetWebThickness(false) / 2;
					// BackWeb mirrors FrontWeb: for H = 100 the origin is (0, 57.735, -50) and the
					// normal is -Y.
					planeCentralPoint = new Point3D(0, 0 + h, h2);
					zAxis = Vector3D.NegativeAxisY;
				}
				xAxis = Vector3D.AxisX;
				if (planeCentralPoint != null)
				{
					if (xAxis != null)
					{
						if (zAxis != null)
						{
							// X is along the profile length for both webs, and the result maps the
							// XY plane's system into this web system.
							CoordinateSystem3D femCS = new CoordinateSystem3D(planeCentralPoint, xAxis, zAxis);
							return PlanarSurface.XY.CS.ToAnotherCS(femCS);
						}
					}
				}
			}
			return null;
		}

		public override Profile_Category GetProfileCategory()
		{
			return Profile_Category.H;
		}

		public override DstvProgarlaVel GetDstvProgarlaVel()
		{
            return DstvProgarlaVel.I;
		}

		public override bool HasFace(PartPlane face)
		{
			// Subtracting 1 and shifting right by one bit gives 0 only when the enum value is 1 or
			// 2, so exactly those two planes report a face: 0 gives -1 and 3 gives 1.
			if (((int)face - 1) >> 1 == 0)
			{
				return true;
			}
			return false;
		}

		public override List<ToolingSolid> GetToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1e-6, List<PartBreak> breaks = null)
		{
			// The combined solids are copied into a new list, so a null result comes back as an
			// empty list.
			List<ToolingSolid> results = new List<ToolingSolid>();
			var solids = GetAllToolingSolids(length, edgeGap, wsGap, precision);
			if (solids != null)
			{
				foreach (var solid in solids)
				{
					results.Add(solid);
				}
			}
			return results;
		}

		protected override List<ToolingSolid> GetAllToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1e-6, List<PartBreak> breaks = null)
		{
			List<ToolingSolid> solids = new List<ToolingSolid>();
			// Front web solids come first and back web solids second; a null list from either call
			// is skipped.
			var faceSolids = GetFrontWebAllToolingSolids(length, edgeGap, wsGap, precision);
			if (faceSolids != null)
			{
				foreach (var item in faceSolids)
				{
					solids.Add(item);
				}
			}
			var faceSolids2 = GetBackWebAllToolingSolids(length, edgeGap, wsGap, precision);
			if (faceSolids2 != null)
			{
				foreach (var item in faceSolids2)
				{
					solids.Add(item);
				}
			}
			return solids;
		}

		protected override List<ToolingSolid> GetFrontWebAllToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1e-6, List<PartBreak> breaks = null)
		{
			// For H = 100, w is 100 and h is the full face height of 57.735.
			var w = Math.Round(GetWidth(), 1e-6);
			var h = Math.Round(GetFaceHeight(), 1e-6);
			List<ToolingSolid> results = new List<ToolingSolid>();

			var result = new ToolingSolid(PartPlane.FrontWeb);
			result.ToolingType = ToolingSolidType.All;

			// Create the first Solid
			ExtrudedSolid result1 = new ExtrudedSolid();
			// Half the web thickness is rounded and then doubled, so the depth is -H: for H = 100
			// the solid starts on the face at Z = +50 and crosses the section to Z = -50.
			result1.Extrusion = new Vector3D(0, 0, Math.Round(-GetWebThickness(false) / 2, precision) * 2);
			result1.Extrusion.Round(precision);
			// The Y edges are inset by the larger of the two gaps, but the X ends only by edgeGap.
			// For length = 1000, edgeGap = 5 and wsGap = 10, X runs from 5 to 995 and Y from
			// -18.868 to 18.868.
			var gap = System.Math.Max(edgeGap, wsGap);
			Path3D profileContour = new Path3D();

			// The closed rectangle lies in the plane Z = w/2, which is the flat face at +Z in the
			// outline.
			profileContour.Curves.Add(new Segment3D(0 + edgeGap, h / 2 - gap, w / 2, length - edgeGap, h / 2 - gap, w / 2));
			profileContour.Curves.Add(new Segment3D(length - edgeGap, h / 2 - gap, w / 2, length - edgeGap, -h / 2 + gap, w / 2));
			profileContour.Curves.Add(new Segment3D(length - edgeGap, -h / 2 + gap, w / 2, 0 + edgeGap, -h / 2 + gap, w / 2));
			profileContour.Curves.Add(new Segment3D(0 + edgeGap, -h / 2 + gap, w / 2, 0 + edgeGap, h / 2 - gap, w / 2));

			profileContour.Round(precision);
			result1.Face = new Face3D(profileContour);
			
			result.Solid = result1;
			results.Add(result);

			return results;
		}


		protected override List<ToolingSolid> GetBackWebAllToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1e-6, List<PartBreak> breaks = null)
		{
			var w = Math.Round(GetWidth(), 1e-6);
			var h = Math.Round(GetFaceHeight(), 1e-6);
			List<ToolingSolid> results = new List<ToolingSolid>();

			var result = new ToolingSolid(PartPlane.BackWeb);
			result.ToolingType = ToolingSolidType.All;

			ExtrudedSolid result1 = new ExtrudedSolid();
			// A positive depth of H carries this solid from the face at Z = -w/2 across to +w/2,
			// the mirror of the front web solid.
			result1.Extrusion = new Vector3D(0, 0, GetWebThickness(false));
			result1.Extrusion.Round(precision);
			var gap = System.Math.Max(edgeGap, wsGap);
			Path3D profileContour = new Path3D();

			// This is the same inset rectangle as the front web, placed in the plane Z = -w/2.
			profileContour.Curves.Add(new Segment3D(0 + edgeGap, h / 2 - gap, -w / 2, length - edgeGap, h / 2 - gap, -w / 2));
			profileContour.Curves.Add(new Segment3D(length - edgeGap, h / 2 - gap, -w / 2, length - edgeGap, -h / 2 + gap, -w / 2));
			profileContour.Curves.Add(new Segment3D(length - edgeGap, -h / 2 + gap, -w / 2, 0 + edgeGap, -h / 2 + gap, -w / 2));
			profileContour.Curves.Add(new Segment3D(0 + edgeGap, -h / 2 + gap, -w / 2, 0 + edgeGap, h / 2 - gap, -w / 2));

			profileContour.Round(precision);
			result1.Face = new Face3D(profileContour);
			result.Solid = result1;
			results.Add(result);

			return results;
		}

		protected override List<ToolingSolid> GetFaceThicknessToolingSolids(double length, double edgeGap = 0, double precision = 1e-6, List<PartBreak> breaks = null)
		{
			List<ToolingSolid> solids = new List<ToolingSolid>();
			// Front web solids are added before back web solids, and a null list from either call
			// is skipped.
			var faceSolids = GetFrontWebFaceThicknessToolingSolids(length, edgeGap, precision);
			if (faceSolids != null)
			{
				foreach (var item in faceSolids)
				{
					solids.Add(item);
				}
			}
			var faceSolids2 = GetBackWebFaceThicknessToolingSolids(length, edgeGap, precision);
			if (faceSolids2 != null)
			{
				foreach (var item in faceSolids2)
				{
					solids.Add(item);
				}
			}
			return solids;
		}

		public override object Clone()
		{
			return new HB_Profile(this);
		}
	}
}
