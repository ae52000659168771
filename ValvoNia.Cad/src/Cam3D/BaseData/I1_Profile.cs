/*
 * Models an I-shaped section with a web radius r on top of the inherited dimensions H, B, A and E.
 * It reports web and flange thicknesses, builds the cross-section outline and produces the
 * four-sided tooling solids for each face of the section. All geometry puts the part axis along X.
 * Y runs over the height with the outer flange faces at ±H/2, Z runs across the width with the web
 * faces at ±A/2, and the outline lies in the X = 0 plane. Each tooling method turns web-type
 * PartBreak entries into end offsets, traces a closed four-segment path on one face and extrudes
 * it through that face's thickness. The same A, E and r values therefore decide both the reported
 * thicknesses and the tooling extents.
 */
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Graphics;
using Jalvavel.Graphics.Solids;
using System;
using System.Collections.Generic;
using ValvoNia.Cad.Geometry;

namespace ValvoNia.Cad.Cam3D.BaseData
{
	public class I1_Profile : I_Profile
	{
        #region PUBLIC PROPERTIES

        //WEB RADIUS
        protected double r;
        /// <summary>
        /// Public access to the web radius field r. The setter accepts any value without checks. A
        /// zero radius makes GetContour leave out the fillet arcs and brings the fillet-based
        /// tooling limits back to the bare web and flange faces.
        /// </summary>
        public double R
        {
            get { return this.r; }
            set { this.r = value; }
        }

        #endregion
        #region CONSTRUCTORS
        //DEFAULT CONSTRUCTOR
        public I1_Profile() : base()
        {
            // Tags the instance with the I1 subtype and starts with no radius. The other
            // dimensions keep whatever the base constructor sets.
            this.subType = SectionSubType.I1;
            this.r = 0;
        }

        //PARAMETRIC CONSTRUCTOR
        public I1_Profile(params double[] values) : this()
        {
            // Values are read by position as H, B, A, E, R. Given the outer guard, the H
            // expression always takes values[0]. Each later dimension falls back to the literal 1,
            // 2, 3 or 4 when the array is too short, so new I1_Profile(300, 150) gives A = 2, E =
            // 3 and R = 4. A null or empty array leaves the defaults from the parameterless
            // constructor.
            if (values is object && values.Length > 0)
            {
                this.H = (values.Length == 0 ? 0 : 1) != 0 ? values[0] : 0;
                this.B = values.Length > 1 ? values[1] : 1;
                this.A = values.Length > 2 ? values[2] : 2;
                this.E = values.Length > 3 ? values[3] : 3;
                this.R = values.Length > 4 ? values[4] : 4;
            }
        }

        //CLONE COSTRUCTOR
        public I1_Profile(I1_Profile clone) : base(clone)
        {
            // The base clone constructor handles the inherited dimensions, so only the radius is
            // copied here.
            this.R = clone.R;
        }
        #endregion

        #region PUBLIC METHODS
        //HAS REAL PROFILE
        public override bool HasRealProfile()
        {
            // Always reports a real profile, which GetContour builds with fillets when
            // useRealProfile is set.
            return true;
        }

        //OVERRIDE FOR GET WEB THICKNESS
        public override Double GetWebThickness(bool includeRadius)
        {
            // With includeRadius the web counts the fillet on both sides, so A = 10 and r = 12
            // give 10 or 34.
            return (!includeRadius) ? this.A : this.A + 2*this.r;
        }

        //OVERRIDE FOR GET FLANGE THICKNESS
        public override Double GetFlangeThickness(bool removeRadius)
        {
            // The flange has one constant thickness E, so the flag has no effect here or in
            // GetMinFlangeThickness.
            return this.E;
        }

        //OVERRIDE FOR GET MIN FLANGE THICKNESS
        public override Double GetMinFlangeThickness(bool removeRadius)
        {
            // Same value as GetFlangeThickness, because this section keeps a single flange
            // thickness.
            return this.E;
        }

        //OVERRIDE FOR GET MAX FLANGE THICKNESS
        public override Double GetMaxFlangeThickness(bool includeRadius)
        {
            // With includeRadius the fillet is added once. This gives the depth from the outer
            // flange face to where the fillet meets the web, the same depth GetContour uses for
            // the web segment ends: E = 8 and r = 12 give 20.
            return (!includeRadius) ? this.E : this.E + this.r;
        }

		//OVERRIDE FOR GET WEB RADIUS
		public override double GetWebRadius()
		{
			// Returns the stored radius unchanged.
			return this.r;
		}

		//OVERRIDE GET THICKNESS AT SPECIFIC POINT
		public override Double GetThickness(ValvoNia.Cad.Geometry.Geometry3D.Point3D point, Double radius, PartPlane plane, Boolean useRealProfile)
		{
			// Stays 0 for any plane other than the two flange planes and two web planes handled
			// below.
			Double thickness = 0;
			// The point and radius only matter when useRealProfile is set; otherwise each plane
			// gets its nominal thickness.
			switch (plane)
			{
				// On a flange, point.Z is the position across the width, and radius widens the
				// tool's reach toward the web.
				case PartPlane.TopFlange:
				case PartPlane.BottomFlange:
					if (useRealProfile)
					{
						// A tool whose inner edge lies at or beyond the fillet end (|Z| - radius
						// >= A/2 + r) sees the bare flange E; otherwise it overlaps the fillet and
						// gets E + r. With A = 10, r = 12 and E = 8 the limit is 17. Z = 25 with
						// radius 5 gives 20 >= 17 and returns 8, while Z = 20 gives 15 and returns
						// 20.
						thickness = Math.Abs(point.Z) - radius >= this.A / 2 + this.r ? this.GetFlangeThickness(false) : this.GetMaxFlangeThickness(true);
					}
					else
					{
						// The nominal case always uses the plain flange thickness, wherever the
						// point is.
						thickness = this.GetFlangeThickness(false);
					}
					break;
				case PartPlane.FrontWeb:
				case PartPlane.BackWeb:
					if (useRealProfile)
					{
						// On the web, point.Y is the position over the height. The tool is clear
						// of both fillets when |Y| + radius <= H/2 - (E + r), giving A; otherwise
						// the result is A + 2r. With H = 200, E = 8 and r = 12 the limit is 80. Y
						// = 70 with radius 5 gives 75 and returns A, while Y = 78 gives 83 and
						// returns A + 2r.
						thickness = Math.Abs(point.Y) + radius <= this.H / 2 - this.GetMaxFlangeThickness(true) ? this.GetWebThickness(false) : this.GetWebThickness(true);
					}
					else
					{
						// Nominal web thickness only, with no fillet.
						thickness = this.GetWebThickness(false);
					}
					break;
			}
			return thickness;
		}

		//OVERRIDE FOR PERFORMING FIELD COMPARISON
		public override bool IsEqual(Profile otherProfile, double precision = 1E-04)
		{
			// Only another I1_Profile can match; any other type, and null, returns false.
			if (otherProfile is I1_Profile I1Profile)
			{
				// The base method compares the inherited dimensions with the same tolerance, and
				// then the radii must differ by less than precision.
				return base.IsEqual(I1Profile, precision) && Math.Abs(this.r - I1Profile.R ) < precision;
			}
			else
				return false;
		}

		//OVERRIDE FOR PERFORMING FIELD COMPARISON WITH TYPE T_PROFILE
		public override bool IsEqualToProfileT(Profile otherProfile, double precision = 1E-04)
		{
			// Accepts any T_Profile; other types and null give false.
			if (otherProfile is T_Profile TProfile)
			{
				// H is left out of this comparison. Only web thickness A, width B and flange
				// thickness E must agree within precision.
				Boolean equal = Math.Abs(this.A - TProfile.A) < precision && Math.Abs(this.B - TProfile.B) < precision && Math.Abs(this.E - TProfile.E) < precision;
				// A T1 must also share the radius. A T2 must share the radius and have R1, R2, PRC
				// and PRC1 all within precision of zero. Any other T_Profile subtype matches on A,
				// B and E alone.
				if (equal && TProfile is T1_Profile T1Profile)
					equal = Math.Abs(this.r - T1Profile.R) < precision;
				else if (equal && TProfile is T2_Profile T2Profile)
					equal = Math.Abs(this.r - T2Profile.R) < precision && Math.Abs(T2Profile.R1) < precision && Math.Abs(T2Profile.R2) < precision && Math.Abs(T2Profile.PRC) < precision && Math.Abs(T2Profile.PRC1) < precision;
				return equal;
			}
			else
				return false;
		}

		//OVERRIDE FOR GET EQUIVALENT T PROFILE
		public override T_Profile GetEquivalentTProfile()
		{
			// Each array entry assigns a property to itself and yields its current value. The T1
			// constructor therefore receives H, B, A, E and R in that order, and this profile is
			// left unchanged.
			return new T1_Profile(new Double[] { this.H = this.H, this.B = this.B, this.A = this.A, this.E = this.E, this.R = this.R });
		}

		//OVERRIDE FOR GET CONTOUR
		protected internal override Face3D GetContour(Boolean useRealProfile, Double precision = 1E-06)
		{
			// BASE DATA
			if (!useRealProfile)
				return base.GetContour(useRealProfile, precision);

			//NEW
			Face3D contour = new Face3D();
			List<ICurve3D> curves = new List<ICurve3D>();

			//FLANGE DIMENSIONS
			Double H = ValvoNia.Base.Tools.Math.Round(this.H / 2, 1E-06, false);
			// Inside this method the locals H, B, A, E and R hide the properties of the same
			// names. H, B and A are halved so they measure from the centre, while E and R keep
			// full size. For H = 200, B = 100, A = 6, E = 8 and R = 12 the locals are 100, 50, 3,
			// 8 and 12, each rounded with the library Round at 1E-06.
			Double B = ValvoNia.Base.Tools.Math.Round(this.B / 2, 1E-06, false);

			//WEB DIMENSIONS
			Double A = ValvoNia.Base.Tools.Math.Round(this.A / 2, 1E-06, false);
			Double E = ValvoNia.Base.Tools.Math.Round(this.E, 1E-06, false);
			Double R = ValvoNia.Base.Tools.Math.Round(this.R, 1E-06, false);

			//HORIZONTAL LEG
			curves.Add(new Segment3D(0, -H, -B, 0, -H + E, -B));
			// After the tip edge from Y = -H to -H + E, this runs along the bottom flange's inner
			// face on the -Z side. It goes from the tip at Z = -B to the fillet start at Z = -A -
			// R, which is Y = -92 from Z = -50 to -15 with the example numbers.
			curves.Add(new Segment3D(0, -H + E, -B, 0, -H + E, -A - R));
			// When R is zero the arcs are skipped. The neighbouring segments then meet directly,
			// because -A - R and -H + E + R reduce to -A and -H + E.
			if (R > 0)
				curves.Add(new Arc3D(PlanarSurface.ZY, new Point3D(0, -H + E + R, -A - R), R, 3 * Math.PI / 2, 2 * Math.PI));
			// Web face on the -Z side at Z = -A, spanning between the two fillets: Y = -80 to 80
			// in the example.
			curves.Add(new Segment3D(0, -H + E + R, -A, 0, H - E - R, -A));
			// Second fillet, centred at (Y = H - E - R, Z = -A - R), joining the web face to the
			// top flange's inner face.
			if (R > 0)
				curves.Add(new Arc3D(PlanarSurface.ZY, new Point3D(0, H - E - R, -A - R), R, 0, Math.PI / 2));
			// Top flange inner face on the -Z side, running back out to the tip at Z = -B.
			curves.Add(new Segment3D(0, H - E, -A - R, 0, H - E, -B));
			// Tip edge of the top flange at Z = -B, crossing the flange thickness E.
			curves.Add(new Segment3D(0, H - E, -B, 0, H , -B));
			// Outer face of the top flange across the full width at Y = H.
			curves.Add(new Segment3D(0, H, -B, 0, H, B));
			curves.Add(new Segment3D(0, H, B, 0, H - E, B));
			// From here the outline repeats the same steps mirrored to the +Z side, working down
			// the height.
			curves.Add(new Segment3D(0, H - E, B, 0, H - E, A + R));
			if (R > 0)
				curves.Add(new Arc3D(PlanarSurface.ZY, new Point3D(0, H - E - R, A + R), R, Math.PI / 2, Math.PI));
			// Web face on the +Z side at Z = A, traversed from top to bottom.
			curves.Add(new Segment3D(0, H - E - R, A, 0, -H + E + R, A));
			if (R > 0)
				curves.Add(new Arc3D(PlanarSurface.ZY, new Point3D(0, -H + E + R, A + R), R, Math.PI, 3 * Math.PI / 2));
			curves.Add(new Segment3D(0, -H + E, A + R, 0, -H + E, B));
			curves.Add(new Segment3D(0, -H + E, B, 0, -H, B));
			// Outer face of the bottom flange, returning to the start point and closing the
			// outline.
			curves.Add(new Segment3D(0, -H, B, 0, -H, -B));

			//ADDING CURVES TO THE CONTOUR
			contour.Outline = new Path3D(curves);
			// Once every curve is placed, the outline is rounded at the caller's precision, which
			// defaults to 1E-06.
			contour.Outline.Round(precision);
			return contour;
		}

		//OVERRIDE FOR CLONE METHOD
		public override object Clone()
		{
			return new I1_Profile(this);
		}

		//OVERRIDE GET PROFILE CATEGORY
		public override Profile_Category GetProfileCategory()
		{
			return Base.Enums.Profile_Category.P;
		}

		//WEB
		protected override List<ToolingSolid> GetFrontWebAllToolingSolids(Double length, Double edgeGap = 0, Double wsGap = 0, Double precision = 1E-06, List<PartBreak> breaks = null)
		{
			#region DIMENSIONS

			//EDGE CUTS
			Double sideFrontCut = 0;
			// Four end offsets along X, each zero unless a matching break sets it. The Front pair
			// shortens the start of the path and the Back pair the end. The plain names apply on
			// the top edge (the +Y side) and the Up names on the bottom edge.
			Double sideBackCut = 0;
			Double sideUpFrontCut = 0;
			Double sideUpBackCut = 0;

			//BREAKS
			if (breaks != null && breaks.Count > 0)
			{
				// Each web break gives a cut of |GetHeight() * tan(WebAngle)|, rounded by the
				// library Round with argument 2. At the front a negative angle cuts the top edge
				// and a positive angle the bottom edge; at the back the signs swap. For example,
				// height 200 and -10 degrees gives about 35.3 on sideFrontCut. Non-web breaks and
				// zero angles change nothing, and a later break of the same kind overwrites an
				// earlier one.
				foreach (PartBreak breake in breaks)
				{
					// WEB FRONT
					if (breake.Type == PartBreakType.Web && breake.Side == PartBreakSide.Front && breake.WebAngle < 0)
						sideFrontCut = ValvoNia.Base.Tools.Math.Round(Math.Abs(this.GetHeight() * Math.Tan(Utility.DegreesToRadians(breake.WebAngle))), 2, false);
					else if (breake.Type == PartBreakType.Web && breake.Side == PartBreakSide.Front && breake.WebAngle > 0)
						sideUpFrontCut = ValvoNia.Base.Tools.Math.Round(Math.Abs(this.GetHeight() * Math.Tan(Utility.DegreesToRadians(breake.WebAngle))), 2, false);

					// WEB BACK
					else if (breake.Type == PartBreakType.Web && breake.Side == PartBreakSide.Back && breake.WebAngle > 0)
						sideBackCut = ValvoNia.Base.Tools.Math.Round(Math.Abs(this.GetHeight() * Math.Tan(Utility.DegreesToRadians(breake.WebAngle))), 2, false);
					else if (breake.Type == PartBreakType.Web && breake.Side == PartBreakSide.Back && breake.WebAngle < 0)
						sideUpBackCut = ValvoNia.Base.Tools.Math.Round(Math.Abs(this.GetHeight() * Math.Tan(Utility.DegreesToRadians(breake.WebAngle))), 2, false);
				}
			}

			#endregion
			#region PRODUCING CNC MACHINING OUTPUT

			List<ToolingSolid> solids = new List<ToolingSolid>();

			//SET UP THE SOLID
			ToolingSolid solid = new ToolingSolid(PartPlane.FrontWeb);
			ExtrudedSolid extSolid = new ExtrudedSolid();

			//WEIRD COLUMN
			Double weirdColumn = Math.Max(edgeGap + this.E + this.r, wsGap);

			//SETTING UP THE SOLID
			Path3D pathCircularHole = new Path3D();
			{
				//LINE POINTS ARRANGMENT IS COUNTER CLOCKWISE
				pathCircularHole.Curves.Add(new Segment3D(0 + sideFrontCut + edgeGap, this.H / 2 - weirdColumn, this.A / 2, length - sideBackCut - edgeGap, this.H / 2 - weirdColumn, this.A / 2));
				// weirdColumn, computed above, keeps the window at least edgeGap + E + r from each
				// outer flange face, or wsGap if that is larger. edgeGap 2, E 8, r 12 and wsGap 10
				// give 22, so with H = 200 the window spans Y = 78 to -78. This segment runs down
				// the end of the part and is slanted when the top and bottom back offsets differ.
				pathCircularHole.Curves.Add(new Segment3D(length - sideBackCut - edgeGap, this.H / 2 - weirdColumn, this.A / 2, length - sideUpBackCut - edgeGap, -this.H / 2 + weirdColumn, this.A / 2));
				// Bottom edge, running back toward the start and using the Up offsets.
				pathCircularHole.Curves.Add(new Segment3D(length - sideUpBackCut - edgeGap, -this.H / 2 + weirdColumn, this.A / 2, 0 + sideUpFrontCut + edgeGap, -this.H / 2 + weirdColumn, this.A / 2));
				// Closing edge at the start of the part, slanted when sideUpFrontCut and
				// sideFrontCut differ.
				pathCircularHole.Curves.Add(new Segment3D(0 + sideUpFrontCut + edgeGap, -this.H / 2 + weirdColumn, this.A / 2, 0 + sideFrontCut + edgeGap, this.H / 2 - weirdColumn, this.A / 2));
				pathCircularHole.Round(precision);
			}

			//EXTRUDING
			extSolid.Face = new Face3D(pathCircularHole);
			// The window lies on the front web face Z = A/2 and is pushed by -A in Z. The solid
			// therefore ends on the back face Z = -A/2 and covers the plain web thickness, without
			// the fillets.
			extSolid.Extrusion = new Vector3D(0, 0, -this.GetWebThickness(false));
			// Rounded with the second argument true, as in every extrusion of the All and
			// ThroughTooling methods; the face-thickness methods pass false.
			extSolid.Extrusion.Round(precision, true);

			//STORING SOLID
			solid.Solid = extSolid;
			// Marked All, the same type the internal flange methods use. The outer flange methods
			// use ThroughTooling and the web band methods use FaceThicknessTooling.
			solid.ToolingType = ToolingSolidType.All;
			// The returned list holds only this one solid.
			solids.Add(solid);

			#endregion

			//RETURN SOLIDS
			return solids;
		}
		/// <summary>
		/// Back-face counterpart of the front web method: same break offsets and window limits,
		/// placed at Z = -A/2 and extruded toward +Z.
		/// </summary>
		protected override List<ToolingSolid> GetBackWebAllToolingSolids(Double length, Double edgeGap = 0, Double wsGap = 0, Double precision = 1E-06, List<PartBreak> breaks = null)
		{
			#region DIMENSIONS

			//EDGE CUTS
			Double sideFrontCut = 0;
			Double sideBackCut = 0;
			Double sideUpFrontCut = 0;
			Double sideUpBackCut = 0;

			//BREAKS
			if (breaks != null && breaks.Count > 0)
			{
				// Same break rules as the front web method, so a given break shifts both web
				// windows by the same amounts.
				foreach (PartBreak breake in breaks)
				{
					// WEB FRONT
					if (breake.Type == PartBreakType.Web && breake.Side == PartBreakSide.Front && breake.WebAngle < 0)
						sideFrontCut = ValvoNia.Base.Tools.Math.Round(Math.Abs(this.GetHeight() * Math.Tan(Utility.DegreesToRadians(breake.WebAngle))), 2, false);
					else if (breake.Type == PartBreakType.Web && breake.Side == PartBreakSide.Front && breake.WebAngle > 0)
						sideUpFrontCut = ValvoNia.Base.Tools.Math.Round(Math.Abs(this.GetHeight() * Math.Tan(Utility.DegreesToRadians(breake.WebAngle))), 2, false);

					// WEB BACK
					else if (breake.Type == PartBreakType.Web && breake.Side == PartBreakSide.Back && breake.WebAngle > 0)
						sideBackCut = ValvoNia.Base.Tools.Math.Round(Math.Abs(this.GetHeight() * Math.Tan(Utility.DegreesToRadians(breake.WebAngle))), 2, false);
					else if (breake.Type == PartBreakType.Web && breake.Side == PartBreakSide.Back && breake.WebAngle < 0)
						sideUpBackCut = ValvoNia.Base.Tools.Math.Round(Math.Abs(this.GetHeight() * Math.Tan(Utility.DegreesToRadians(breake.WebAngle))), 2, false);
				}
			}

			#endregion
			#region PRODUCING CNC MACHINING OUTPUT

			List<ToolingSolid> solids = new List<ToolingSolid>();

			//SET UP THE SOLID
			ToolingSolid solid = new ToolingSolid(PartPlane.BackWeb);
			ExtrudedSolid extSolid = new ExtrudedSolid();

			//WEIRD COLUMN
			Double weirdColumn = Math.Max(edgeGap + this.E + this.r, wsGap);

			//SETTING UP THE SOLID
			Path3D pathCircularHole = new Path3D();
			{
				//LINE POINTS ARRANGMENT IS COUNTER CLOCKWISE
				pathCircularHole.Curves.Add(new Segment3D(0 + sideFrontCut + edgeGap, this.H / 2 - weirdColumn, -this.A / 2, length - sideBackCut - edgeGap, this.H / 2 - weirdColumn, -this.A / 2));
				// Same vertical limits as on the front face, H/2 - weirdColumn to -H/2 +
				// weirdColumn, so both windows cover one region seen from opposite faces.
				pathCircularHole.Curves.Add(new Segment3D(length - sideBackCut - edgeGap, this.H / 2 - weirdColumn, -this.A / 2, length - sideUpBackCut - edgeGap, -this.H / 2 + weirdColumn, -this.A / 2));
				pathCircularHole.Curves.Add(new Segment3D(length - sideUpBackCut - edgeGap, -this.H / 2 + weirdColumn, -this.A / 2, 0 + sideUpFrontCut + edgeGap, -this.H / 2 + weirdColumn, -this.A / 2));
				pathCircularHole.Curves.Add(new Segment3D(0 + sideUpFrontCut + edgeGap, -this.H / 2 + weirdColumn, -this.A / 2, 0 + sideFrontCut + edgeGap, this.H / 2 - weirdColumn, -this.A / 2));
				pathCircularHole.Round(precision);
			}

			//EXTRUDING
			extSolid.Face = new Face3D(pathCircularHole);
			// A positive Z extrusion of A carries the solid from the back face to the front face.
			extSolid.Extrusion = new Vector3D(0, 0, this.GetWebThickness(false));
			extSolid.Extrusion.Round(precision, true);

			//STORING SOLID
			solid.Solid = extSolid;
			solid.ToolingType = ToolingSolidType.All;
			solids.Add(solid);

			#endregion

			//RETURN SOLIDS
			return solids;
		}

		//FLANGE THROUGH TOOLINGS
		protected override List<ToolingSolid> GetTopFlangeThroughToolingSolids(Double length, Double edgeGap = 0, Double wsGap = 0, Double precision = 1E-06, List<PartBreak> breaks = null)
		{
			#region DIMENSIONS

			//EDGE CUTS
			Double sideFrontCut = 0;
			// The flange uses only the two offsets that the web methods apply on their top edge.
			Double sideBackCut = 0;

			//BREAKS
			if (breaks != null && breaks.Count > 0)
			{
				// Only a front break with a negative angle and a back break with a positive angle
				// are read. These are the cases that set the web's top-edge offsets.
				foreach (PartBreak breake in breaks)
				{
					// WEB FRONT
					if (breake.Type == PartBreakType.Web && breake.Side == PartBreakSide.Front && breake.WebAngle < 0)
						sideFrontCut = ValvoNia.Base.Tools.Math.Round(Math.Abs(this.GetHeight() * Math.Tan(Utility.DegreesToRadians(breake.WebAngle))), 2, false);
					else if (breake.Type == PartBreakType.Web && breake.Side == PartBreakSide.Back && breake.WebAngle > 0)
						sideBackCut = ValvoNia.Base.Tools.Math.Round(Math.Abs(this.GetHeight() * Math.Tan(Utility.DegreesToRadians(breake.WebAngle))), 2, false);
				}
			}
			#endregion
			#region PRODUCING CNC MACHINING OUTPUT

			List<ToolingSolid> solids = new List<ToolingSolid>();

			//SET UP THE SOLID
			ToolingSolid solid = new ToolingSolid(PartPlane.TopFlange);
			ExtrudedSolid extSolid = new ExtrudedSolid();

			//WEIRD COLUMN
			Double weirdColumn = Math.Max(edgeGap, wsGap);

			//SETTING UP THE SOLID
			Path3D pathContour = new Path3D();
			{
				//LINE POINTS ARRANGMENT IS COUNTER CLOCKWISE
				pathContour.Curves.Add(new Segment3D(0 + sideFrontCut + edgeGap, this.H / 2, -this.B / 2 + weirdColumn, length - sideBackCut - edgeGap, this.H / 2, -this.B / 2 + weirdColumn));
				// The first pad lies on the outer face Y = H/2 on the -Z side. It runs from
				// weirdColumn = max(edgeGap, wsGap) inside the flange tip to edgeGap beyond the
				// fillet end at Z = -(A/2 + r). With B = 100, A = 6, r = 12, edgeGap 2 and wsGap 5
				// that is Z = -45 to -17.
				pathContour.Curves.Add(new Segment3D(length - sideBackCut - edgeGap, this.H / 2, -this.B / 2 + weirdColumn, length - sideBackCut - edgeGap, this.H / 2, -this.A / 2 - this.r - edgeGap));
				pathContour.Curves.Add(new Segment3D(length - sideBackCut - edgeGap, this.H / 2, -this.A / 2 - this.r - edgeGap, 0 + sideFrontCut + edgeGap, this.H / 2, -this.A / 2 - this.r - edgeGap));
				pathContour.Curves.Add(new Segment3D(0 + sideFrontCut + edgeGap, this.H / 2, -this.A / 2 - this.r - edgeGap, 0 + sideFrontCut + edgeGap, this.H / 2, -this.B / 2 + weirdColumn));
				pathContour.Round(precision);
			}

			//EXTRUDING
			extSolid.Face = new Face3D(pathContour);
			// Extruding by -E in Y takes the pad from the outer face down through the full flange
			// thickness.
			extSolid.Extrusion = new Vector3D(0, -this.GetFlangeThickness(false), 0);
			extSolid.Extrusion.Round(precision, true);

			//STORING SOLID
			solid.Solid = extSolid;
			solid.ToolingType = ToolingSolidType.ThroughTooling;
			solids.Add(solid);

			#endregion
			#region OTHER SIDE OF THE WEB

			//SETTING UP THE SOLID
			ToolingSolid roundingSolid = new ToolingSolid(PartPlane.TopFlange);
			// The +Z half of the flange gets its own ToolingSolid and, further down, a fresh
			// ExtrudedSolid instead of reusing the first one.
			roundingSolid.ToolingType = ToolingSolidType.ThroughTooling;

			//LOCAL DIMENSIONS
			Double toBeRounded = Math.Max(edgeGap, wsGap);

			//SETTING UP THE SOLID
			Path3D pathCircularHole = new Path3D();
			{
				//LINE POINTS ARRANGMENT IS COUNTER CLOCKWISE
				pathCircularHole.Curves.Add(new Segment3D(0 + sideFrontCut + edgeGap, this.H / 2, this.B / 2 - toBeRounded, length - sideBackCut - edgeGap, this.H / 2, this.B / 2 - toBeRounded));
				// toBeRounded equals weirdColumn, so the +Z pad mirrors the -Z pad across the web:
				// Z = 17 to 45 with the example numbers.
				pathCircularHole.Curves.Add(new Segment3D(length - sideBackCut - edgeGap, this.H / 2, this.B / 2 - toBeRounded, length - sideBackCut - edgeGap, this.H / 2, this.A / 2 + this.r + edgeGap));
				pathCircularHole.Curves.Add(new Segment3D(length - sideBackCut - edgeGap, this.H / 2, this.A / 2 + this.r + edgeGap, 0 + sideFrontCut + edgeGap, this.H / 2, this.A / 2 + this.r + edgeGap));
				pathCircularHole.Curves.Add(new Segment3D(0 + sideFrontCut + edgeGap, this.H / 2, this.A / 2 + this.r + edgeGap, 0 + sideFrontCut + edgeGap, this.H / 2, this.B / 2 - toBeRounded));
				pathCircularHole.Round(precision);
			}

			//EXTRUDING
			extSolid = new ExtrudedSolid();
			extSolid.Face = new Face3D(pathCircularHole);
			extSolid.Extrusion = new Vector3D(0, -this.GetFlangeThickness(false), 0);
			extSolid.Extrusion.Round(precision, true);

			//STORING SOLID
			roundingSolid.Solid = extSolid;
			// The list returns the -Z pad first and the +Z pad second.
			solids.Add(roundingSolid);

			#endregion

			//RETURN SOLIDS
			return solids;
		}
		/// <summary>
		/// Counterpart on the bottom flange: pads on the outer face Y = -H/2, extruded by +E upward
		/// into the flange.
		/// </summary>
		protected override List<ToolingSolid> GetBottomFlangeThroughToolingSolids(Double length, Double edgeGap = 0, Double wsGap = 0, Double precision = 1E-06, List<PartBreak> breaks = null)
		{
			//EDGE CUTS
			Double sideFrontCut = 0;
			// These two offsets match the ones the web methods apply on their bottom edge.
			Double sideBackCut = 0;

			//BREAKS
			if (breaks != null && breaks.Count > 0)
			{
				// Here the method reads a front break with a positive angle and a back break with
				// a negative angle. These are the opposite signs to the top flange and match the
				// web's Up offsets.
				foreach (PartBreak breake in breaks)
				{
					// WEB FRONT
					if (breake.Type == PartBreakType.Web && breake.Side == PartBreakSide.Front && breake.WebAngle > 0)
						sideFrontCut = ValvoNia.Base.Tools.Math.Round(Math.Abs(this.GetHeight() * Math.Tan(Utility.DegreesToRadians(breake.WebAngle))), 2, false);
					else if (breake.Type == PartBreakType.Web && breake.Side == PartBreakSide.Back && breake.WebAngle < 0)
						sideBackCut = ValvoNia.Base.Tools.Math.Round(Math.Abs(this.GetHeight() * Math.Tan(Utility.DegreesToRadians(breake.WebAngle))), 2, false);
				}
			}

			#region PRODUCING CNC MACHINING OUTPUT

			List<ToolingSolid> solids = new List<ToolingSolid>();

			//SET UP THE SOLID
			ToolingSolid solid = new ToolingSolid(PartPlane.BottomFlange);
			ExtrudedSolid extSolid = new ExtrudedSolid();

			//WEIRD COLUMN
			Double weirdColumn = Math.Max(edgeGap, wsGap);

			//SETTING UP THE SOLID
			Path3D pathSquaredHole = new Path3D();
			{
				//LINE POINTS ARRANGMENT IS COUNTER CLOCKWISE
				pathSquaredHole.Curves.Add(new Segment3D(0 + sideFrontCut + edgeGap, -this.H / 2, -this.B / 2 + weirdColumn, length - sideBackCut - edgeGap, -this.H / 2, -this.B / 2 + weirdColumn));
				// Same Z limits as the top flange pads, now at Y = -H/2.
				pathSquaredHole.Curves.Add(new Segment3D(length - sideBackCut - edgeGap, -this.H / 2, -this.B / 2 + weirdColumn, length - sideBackCut - edgeGap, -this.H / 2, -this.A / 2 - this.r - edgeGap));
				pathSquaredHole.Curves.Add(new Segment3D(length - sideBackCut - edgeGap, -this.H / 2, -this.A / 2 - this.r - edgeGap, 0 + sideFrontCut + edgeGap, -this.H / 2, -this.A / 2 - this.r - edgeGap));
				pathSquaredHole.Curves.Add(new Segment3D(0 + sideFrontCut + edgeGap, -this.H / 2, -this.A / 2 - this.r - edgeGap, 0 + sideFrontCut + edgeGap, -this.H / 2, -this.B / 2 + weirdColumn));
				pathSquaredHole.Round(precision);
			}

			//EXTRUDING
			extSolid.Face = new Face3D(pathSquaredHole);
			// A positive Y extrusion of E runs from the outer face into the flange.
			extSolid.Extrusion = new Vector3D(0, this.GetFlangeThickness(false), 0);
			extSolid.Extrusion.Round(precision, true);

			//STORING SOLID
			solid.Solid = extSolid;
			solid.ToolingType = ToolingSolidType.ThroughTooling;
			solids.Add(solid);

			#endregion
			#region OTHER SIDE OF THE WEB
			//SETTING UP NEW SOLID
			solid = new ToolingSolid(PartPlane.BottomFlange);
			// A new ToolingSolid and ExtrudedSolid replace the variables for the +Z pad; the first
			// solid is already in the list.
			solid.ToolingType = ToolingSolidType.ThroughTooling;
			extSolid = new ExtrudedSolid();

			//LOCAL DIMENSIONS
			Double toBeRounded = Math.Max(edgeGap, wsGap);

			//SETTING UP THE SOLID
			pathSquaredHole = new Path3D();
			{
				//LINE POINTS ARRANGMENT IS COUNTER CLOCKWISE
				pathSquaredHole.Curves.Add(new Segment3D(0 + sideFrontCut + edgeGap, -this.H / 2, this.B / 2 - toBeRounded, length - sideBackCut - edgeGap, -this.H / 2, this.B / 2 - toBeRounded));
				// Mirror of the -Z pad across the web, from A/2 + r + edgeGap out to B/2 -
				// toBeRounded.
				pathSquaredHole.Curves.Add(new Segment3D(length - sideBackCut - edgeGap, -this.H / 2, this.B / 2 - toBeRounded, length - sideBackCut - edgeGap, -this.H / 2, this.A / 2 + this.r + edgeGap));
				pathSquaredHole.Curves.Add(new Segment3D(length - sideBackCut - edgeGap, -this.H / 2, this.A / 2 + this.r + edgeGap, 0 + sideFrontCut + edgeGap, -this.H / 2, this.A / 2 + this.r + edgeGap));
				pathSquaredHole.Curves.Add(new Segment3D(0 + sideFrontCut + edgeGap, -this.H / 2, this.A / 2 + this.r + edgeGap, 0 + sideFrontCut + edgeGap, -this.H / 2, this.B / 2 - toBeRounded));
				pathSquaredHole.Round(precision);
			}

			//EXTRUDING
			extSolid.Face = new Face3D(pathSquaredHole);
			extSolid.Extrusion = new Vector3D(0, this.GetFlangeThickness(false), 0);
			extSolid.Extrusion.Round(precision, true);

			//STORING SOLID
			solid.Solid = extSolid;
			solids.Add(solid);

			#endregion

			//RETURN SOLIDS
			return solids;
		}
		/// <summary>
		/// Pads on the inner face of the top flange at Y = H/2 - E, with the same Z limits as the
		/// outer-face pads.
		/// </summary>
		protected override List<ToolingSolid> GetInternalTopFlangeAllToolingSolids(Double length, Double edgeGap = 0, Double wsGap = 0, Double precision = 1E-06, List<PartBreak> breaks = null)
		{
			#region DIMENSIONS

			//EDGE CUTS
			Double sideFrontCut = 0;
			Double sideBackCut = 0;

			//BREAKS
			if (breaks != null && breaks.Count > 0)
			{
				// Same break cases as the top flange method.
				foreach (PartBreak breake in breaks)
				{
					// WEB FRONT
					if (breake.Type == PartBreakType.Web && breake.Side == PartBreakSide.Front && breake.WebAngle < 0)
						sideFrontCut = ValvoNia.Base.Tools.Math.Round(Math.Abs(this.GetHeight() * Math.Tan(Utility.DegreesToRadians(breake.WebAngle))), 2, false);
					else if (breake.Type == PartBreakType.Web && breake.Side == PartBreakSide.Back && breake.WebAngle > 0)
						sideBackCut = ValvoNia.Base.Tools.Math.Round(Math.Abs(this.GetHeight() * Math.Tan(Utility.DegreesToRadians(breake.WebAngle))), 2, false);
				}
			}

			#endregion
			#region PRODUCING CNC MACHINING OUTPUT

			List<ToolingSolid> solids = new List<ToolingSolid>();

			//SET UP THE SOLID
			ToolingSolid solid = new ToolingSolid(PartPlane.InternalTopFlange);
			ExtrudedSolid extSolid = new ExtrudedSolid();

			//WEIRD COLUMN
			Double weirdColumn = Math.Max(edgeGap , wsGap);

			//SETTING UP THE SOLID
			Path3D pathContour = new Path3D();
			{
				//LINE POINTS ARRANGMENT IS COUNTER CLOCKWISE
				pathContour.Curves.Add(new Segment3D(0 + sideFrontCut + edgeGap, this.H / 2 - this.E, -this.B / 2 + weirdColumn, length - sideBackCut - edgeGap, this.H / 2 - this.E, -this.B / 2 + weirdColumn));
				// With H = 200 and E = 8 the pad sits at Y = 92, the inner face where the fillet
				// starts.
				pathContour.Curves.Add(new Segment3D(length - sideBackCut - edgeGap, this.H / 2 - this.E, -this.B / 2 + weirdColumn, length - sideBackCut - edgeGap, this.H / 2 - this.E, -this.A / 2 - this.r - edgeGap));
				pathContour.Curves.Add(new Segment3D(length - sideBackCut - edgeGap, this.H / 2 - this.E, -this.A / 2 - this.r - edgeGap, 0 + sideFrontCut + edgeGap, this.H / 2 - this.E, -this.A / 2 - this.r - edgeGap));
				pathContour.Curves.Add(new Segment3D(0 + sideFrontCut + edgeGap, this.H / 2 - this.E, -this.A / 2 - this.r - edgeGap, 0 + sideFrontCut + edgeGap, this.H / 2 - this.E, -this.B / 2 + weirdColumn));
				pathContour.Round(precision);
			}

			//EXTRUDING
			extSolid.Face = new Face3D(pathContour);
			// Extruding by +E in Y carries the pad from the inner face out to the outer face Y =
			// H/2. This is the reverse direction of the outer top flange pads.
			extSolid.Extrusion = new Vector3D(0, this.GetFlangeThickness(false), 0);
			extSolid.Extrusion.Round(precision, true);

			//STORING SOLID
			solid.Solid = extSolid;
			solid.ToolingType = ToolingSolidType.All;
			solids.Add(solid);

			#endregion
			#region OTHER SIDE OF THE WEB

			//SETTING UP THE SOLID
			ToolingSolid roundingSolid = new ToolingSolid(PartPlane.InternalTopFlange);
			roundingSolid.ToolingType = ToolingSolidType.All;

			//LOCAL DIMENSIONS
			Double toBeRounded = Math.Max(edgeGap, wsGap);

			//SETTING UP THE SOLID
			Path3D pathCircularHole = new Path3D();
			{
				//LINE POINTS ARRANGMENT IS COUNTER CLOCKWISE
				pathCircularHole.Curves.Add(new Segment3D(0 + sideFrontCut + edgeGap, this.H / 2 - this.E, this.B / 2 - toBeRounded, length - sideBackCut - edgeGap, this.H / 2 - this.E, this.B / 2 - toBeRounded));
				// The +Z inner pad, mirroring the -Z one across the web.
				pathCircularHole.Curves.Add(new Segment3D(length - sideBackCut - edgeGap, this.H / 2 - this.E, this.B / 2 - toBeRounded, length - sideBackCut - edgeGap, this.H / 2 - this.E, this.A / 2 + this.r + edgeGap));
				pathCircularHole.Curves.Add(new Segment3D(length - sideBackCut - edgeGap, this.H / 2 - this.E, this.A / 2 + this.r + edgeGap, 0 + sideFrontCut + edgeGap, this.H / 2 - this.E, this.A / 2 + this.r + edgeGap));
				pathCircularHole.Curves.Add(new Segment3D(0 + sideFrontCut + edgeGap, this.H / 2 - this.E, this.A / 2 + this.r + edgeGap, 0 + sideFrontCut + edgeGap, this.H / 2 - this.E, this.B / 2 - toBeRounded));
				pathCircularHole.Round(precision);
			}

			//EXTRUDING
			extSolid = new ExtrudedSolid();
			extSolid.Face = new Face3D(pathCircularHole);
			extSolid.Extrusion = new Vector3D(0, this.GetFlangeThickness(false), 0);
			extSolid.Extrusion.Round(precision, true);

			//STORING SOLID
			roundingSolid.Solid = extSolid;
			solids.Add(roundingSolid);

			#endregion

			//RETURN SOLIDS
			return solids;
		}
		/// <summary>
		/// Pads on the inner face of the bottom flange at Y = -H/2 + E, extruded by -E down to the
		/// outer face.
		/// </summary>
		protected override List<ToolingSolid> GetInternalBottomFlangeAllToolingSolids(Double length, Double edgeGap = 0, Double wsGap = 0, Double precision = 1E-06, List<PartBreak> breaks = null)
		{
			#region DIMENSIONS

			//EDGE CUTS
			Double sideFrontCut = 0;
			Double sideBackCut = 0;

			//BREAKS
			if (breaks != null && breaks.Count > 0)
			{
				// Same break cases as the bottom flange method.
				foreach (PartBreak breake in breaks)
				{
					// WEB FRONT
					if (breake.Type == PartBreakType.Web && breake.Side == PartBreakSide.Front && breake.WebAngle > 0)
						sideFrontCut = ValvoNia.Base.Tools.Math.Round(Math.Abs(this.GetHeight() * Math.Tan(Utility.DegreesToRadians(breake.WebAngle))), 2, false);
					else if (breake.Type == PartBreakType.Web && breake.Side == PartBreakSide.Back && breake.WebAngle < 0)
						sideBackCut = ValvoNia.Base.Tools.Math.Round(Math.Abs(this.GetHeight() * Math.Tan(Utility.DegreesToRadians(breake.WebAngle))), 2, false);
				}
			}

			#endregion
			#region PRODUCING CNC MACHINING OUTPUT

			List<ToolingSolid> solids = new List<ToolingSolid>();

			//SET UP THE SOLID
			ToolingSolid solid = new ToolingSolid(PartPlane.InternalBottomFlange);
			ExtrudedSolid extSolid = new ExtrudedSolid();

			//WEIRD COLUMN
			Double weirdColumn = Math.Max(edgeGap, wsGap);

			//SETTING UP THE SOLID
			Path3D pathSquaredHole = new Path3D();
			{
				//LINE POINTS ARRANGMENT IS COUNTER CLOCKWISE
				pathSquaredHole.Curves.Add(new Segment3D(0 + sideFrontCut + edgeGap, -this.H / 2 + this.E, -this.B / 2 + weirdColumn, length - sideBackCut - edgeGap, -this.H / 2 + this.E, -this.B / 2 + weirdColumn));
				// With H = 200 and E = 8 the pad sits at Y = -92.
				pathSquaredHole.Curves.Add(new Segment3D(length - sideBackCut - edgeGap, -this.H / 2 + this.E, -this.B / 2 + weirdColumn, length - sideBackCut - edgeGap, -this.H / 2 + this.E, -this.A / 2 - this.r - edgeGap));
				pathSquaredHole.Curves.Add(new Segment3D(length - sideBackCut - edgeGap, -this.H / 2 + this.E, -this.A / 2 - this.r - edgeGap, 0 + sideFrontCut + edgeGap, -this.H / 2 + this.E, -this.A / 2 - this.r - edgeGap));
				pathSquaredHole.Curves.Add(new Segment3D(0 + sideFrontCut + edgeGap, -this.H / 2 + this.E, -this.A / 2 - this.r - edgeGap, 0 + sideFrontCut + edgeGap, -this.H / 2 + this.E, -this.B / 2 + weirdColumn));
				pathSquaredHole.Round(precision);
			}

			//EXTRUDING
			extSolid.Face = new Face3D(pathSquaredHole);
			// A negative Y extrusion reaches the outer face Y = -H/2.
			extSolid.Extrusion = new Vector3D(0, -this.GetFlangeThickness(false), 0);
			extSolid.Extrusion.Round(precision, true);

			//STORING SOLID
			solid.Solid = extSolid;
			solid.ToolingType = ToolingSolidType.All;
			solids.Add(solid);

			#endregion
			#region OTHER SIDE OF THE WEB
			//SETTING UP NEW SOLID
			solid = new ToolingSolid(PartPlane.InternalBottomFlange);
			solid.ToolingType = ToolingSolidType.All;
			extSolid = new ExtrudedSolid();

			//LOCAL DIMENSIONS
			Double toBeRounded = Math.Max(edgeGap, wsGap);

			//SETTING UP THE SOLID
			pathSquaredHole = new Path3D();
			{
				//LINE POINTS ARRANGMENT IS COUNTER CLOCKWISE
				pathSquaredHole.Curves.Add(new Segment3D(0 + sideFrontCut + edgeGap, -this.H / 2 + this.E, this.B / 2 - toBeRounded, length - sideBackCut - edgeGap, -this.H / 2 + this.E, this.B / 2 - toBeRounded));
				// Mirror pad on the +Z side of the web.
				pathSquaredHole.Curves.Add(new Segment3D(length - sideBackCut - edgeGap, -this.H / 2 + this.E, this.B / 2 - toBeRounded, length - sideBackCut - edgeGap, -this.H / 2 + this.E, this.A / 2 + this.r + edgeGap));
				pathSquaredHole.Curves.Add(new Segment3D(length - sideBackCut - edgeGap, -this.H / 2 + this.E, this.A / 2 + this.r + edgeGap, 0 + sideFrontCut + edgeGap, -this.H / 2 + this.E, this.A / 2 + this.r + edgeGap));
				pathSquaredHole.Curves.Add(new Segment3D(0 + sideFrontCut + edgeGap, -this.H / 2 + this.E, this.A / 2 + this.r + edgeGap, 0 + sideFrontCut + edgeGap, -this.H / 2 + this.E, this.B / 2 - toBeRounded));
				pathSquaredHole.Round(precision);
			}

			//EXTRUDING
			extSolid.Face = new Face3D(pathSquaredHole);
			extSolid.Extrusion = new Vector3D(0, -this.GetFlangeThickness(false), 0);
			extSolid.Extrusion.Round(precision, true);

			//STORING SOLID
			solid.Solid = extSolid;
			solids.Add(solid);

			#endregion

			//RETURN SOLIDS
			return solids;
		}

		//WEB FACE THICKNESS TOOLINGS
		protected override List<ToolingSolid> GetFrontWebFaceThicknessToolingSolids(Double length, Double edgeGap = 0, Double precision = 1E-06, List<PartBreak> breaks = null)
		{
			#region DIMENSIONS

			//EDGE CUTS
			Double sideFrontCut = 0;
			// This method takes no wsGap. Its offsets are computed exactly as in the web window
			// methods.
			Double sideBackCut = 0;
			Double sideUpFrontCut = 0;
			Double sideUpBackCut = 0;

			//BREAKS
			if (breaks != null && breaks.Count > 0)
			{
				// Break handling repeats GetFrontWebAllToolingSolids.
				foreach (PartBreak breake in breaks)
				{
					// WEB FRONT
					if (breake.Type == PartBreakType.Web && breake.Side == PartBreakSide.Front && breake.WebAngle < 0)
						sideFrontCut = ValvoNia.Base.Tools.Math.Round(Math.Abs(this.GetHeight() * Math.Tan(Utility.DegreesToRadians(breake.WebAngle))), 2, false);
					else if (breake.Type == PartBreakType.Web && breake.Side == PartBreakSide.Front && breake.WebAngle > 0)
						sideUpFrontCut = ValvoNia.Base.Tools.Math.Round(Math.Abs(this.GetHeight() * Math.Tan(Utility.DegreesToRadians(breake.WebAngle))), 2, false);

					// WEB BACK
					else if (breake.Type == PartBreakType.Web && breake.Side == PartBreakSide.Back && breake.WebAngle > 0)
						sideBackCut = ValvoNia.Base.Tools.Math.Round(Math.Abs(this.GetHeight() * Math.Tan(Utility.DegreesToRadians(breake.WebAngle))), 2, false);
					else if (breake.Type == PartBreakType.Web && breake.Side == PartBreakSide.Back && breake.WebAngle < 0)
						sideUpBackCut = ValvoNia.Base.Tools.Math.Round(Math.Abs(this.GetHeight() * Math.Tan(Utility.DegreesToRadians(breake.WebAngle))), 2, false);
				}
			}

			#endregion
			#region TOP SIDE

			List<ToolingSolid> solids = new List<ToolingSolid>();

			//SET UP THE SOLID
			ToolingSolid solid = new ToolingSolid(PartPlane.FrontWeb);
			ExtrudedSolid extSolid = new ExtrudedSolid();

			//SETTING UP THE SOLID
			Path3D path = new Path3D();
			{
				//LINE POINTS ARRANGMENT IS COUNTER CLOCKWISE
				path.Curves.Add(new Segment3D(0 + sideFrontCut + edgeGap, this.H / 2 - edgeGap, this.A / 2, length - sideBackCut - edgeGap, this.H / 2 - edgeGap, this.A / 2));
				// The top band on the front web face starts edgeGap below the outer face Y = H/2
				// and stops edgeGap above Y = H/2 - E - r, where the fillet meets the web. H =
				// 200, E = 8, r = 12 and edgeGap 2 give Y = 98 to 82, a band of E + r - 2·edgeGap
				// = 16.
				path.Curves.Add(new Segment3D(length - sideBackCut - edgeGap, this.H / 2 - edgeGap, this.A / 2, length - sideBackCut - edgeGap, this.H / 2 - this.E - this.r + edgeGap, this.A / 2));
				path.Curves.Add(new Segment3D(length - sideBackCut - edgeGap, this.H / 2 - this.E - this.r + edgeGap, this.A / 2, 0 + sideFrontCut + edgeGap, this.H / 2 - this.E - this.r + edgeGap, this.A / 2));
				path.Curves.Add(new Segment3D(0 + sideFrontCut + edgeGap, this.H / 2 - this.E - this.r + edgeGap, this.A / 2, 0 + sideFrontCut + edgeGap, this.H / 2 - edgeGap, this.A / 2));
				path.Round(precision);
			}

			//EXTRUDING
			extSolid.Face = new Face3D(path);
			// Pushed by -A in Z through the web thickness, like the web window.
			extSolid.Extrusion = new Vector3D(0, 0, -this.GetWebThickness(false));
			extSolid.Extrusion.Round(precision, false);

			//STORING SOLID
			solid.Solid = extSolid;
			solid.ToolingType = ToolingSolidType.FaceThicknessTooling;
			solids.Add(solid);

			#endregion
			#region BOTTOM SIDE

			//SETTING UP NEW SOLID
			solid = new ToolingSolid(PartPlane.FrontWeb);
			solid.ToolingType = ToolingSolidType.FaceThicknessTooling;
			extSolid = new ExtrudedSolid();

			//SETTING UP THE SOLID
			path = new Path3D();
			{
				//LINE POINTS ARRANGMENT IS COUNTER CLOCKWISE
				path.Curves.Add(new Segment3D(0 + sideUpFrontCut + edgeGap, -this.H / 2 + edgeGap, this.A / 2, length - sideUpBackCut - edgeGap, -this.H / 2 + edgeGap, this.A / 2));
				// The bottom band mirrors the top one about Y = 0 (Y = -98 to -82 in the example).
				// It uses the Up offsets because it lies on the bottom edge.
				path.Curves.Add(new Segment3D(length - sideUpBackCut - edgeGap, -this.H / 2 + edgeGap, this.A / 2, length - sideUpBackCut - edgeGap, -this.H / 2 + this.E + this.r - edgeGap, this.A / 2));
				path.Curves.Add(new Segment3D(length - sideUpBackCut - edgeGap, -this.H / 2 + this.E + this.r - edgeGap, this.A / 2, 0 + sideUpFrontCut + edgeGap, -this.H / 2 + this.E + this.r - edgeGap, this.A / 2));
				path.Curves.Add(new Segment3D(0 + sideUpFrontCut + edgeGap, -this.H / 2 + this.E + this.r - edgeGap, this.A / 2, 0 + sideUpFrontCut + edgeGap, -this.H / 2 + edgeGap, this.A / 2));
				path.Round(precision);
			}

			//EXTRUDING
			extSolid.Face = new Face3D(path);
			extSolid.Extrusion = new Vector3D(0, 0, -this.GetWebThickness(false));
			extSolid.Extrusion.Round(precision, false);

			//STORING SOLID
			solid.Solid = extSolid;
			solids.Add(solid);

			// Two solids are returned, top band first.
			return solids;

			#endregion
		}
		/// <summary>
		/// Back-face counterpart of the band method: the same two bands placed at Z = -A/2 and
		/// extruded by +A in Z.
		/// </summary>
		protected override List<ToolingSolid> GetBackWebFaceThicknessToolingSolids(Double length, Double edgeGap = 0, Double precision = 1E-06, List<PartBreak> breaks = null)
		{
			#region DIMENSIONS

			//EDGE CUTS
			Double sideFrontCut = 0;
			Double sideBackCut = 0;
			Double sideUpFrontCut = 0;
			Double sideUpBackCut = 0;

			//BREAKS
			if (breaks != null && breaks.Count > 0)
			{
				// Break handling repeats the front band method.
				foreach (PartBreak breake in breaks)
				{
					// WEB FRONT
					if (breake.Type == PartBreakType.Web && breake.Side == PartBreakSide.Front && breake.WebAngle < 0)
						sideFrontCut = ValvoNia.Base.Tools.Math.Round(Math.Abs(this.GetHeight() * Math.Tan(Utility.DegreesToRadians(breake.WebAngle))), 2, false);
					else if (breake.Type == PartBreakType.Web && breake.Side == PartBreakSide.Front && breake.WebAngle > 0)
						sideUpFrontCut = ValvoNia.Base.Tools.Math.Round(Math.Abs(this.GetHeight() * Math.Tan(Utility.DegreesToRadians(breake.WebAngle))), 2, false);

					// WEB BACK
					else if (breake.Type == PartBreakType.Web && breake.Side == PartBreakSide.Back && breake.WebAngle > 0)
						sideBackCut = ValvoNia.Base.Tools.Math.Round(Math.Abs(this.GetHeight() * Math.Tan(Utility.DegreesToRadians(breake.WebAngle))), 2, false);
					else if (breake.Type == PartBreakType.Web && breake.Side == PartBreakSide.Back && breake.WebAngle < 0)
						sideUpBackCut = ValvoNia.Base.Tools.Math.Round(Math.Abs(this.GetHeight() * Math.Tan(Utility.DegreesToRadians(breake.WebAngle))), 2, false);
				}
			}

			#endregion
			#region TOP SIDE

			List<ToolingSolid> solids = new List<ToolingSolid>();

			//NEW
			ToolingSolid solid = new ToolingSolid(PartPlane.BackWeb);
			ExtrudedSolid extSolid = new ExtrudedSolid();


			//SETTING UP THE SOLID
			Path3D path = new Path3D();
			{
				//LINE POINTS ARRANGMENT IS COUNTER CLOCKWISE
				path.Curves.Add(new Segment3D(0 + sideFrontCut + edgeGap, this.H / 2 - edgeGap, -this.A / 2, length - sideBackCut - edgeGap, this.H / 2 - edgeGap, -this.A / 2));
				// Top band on the back face, with the same Y limits as on the front face.
				path.Curves.Add(new Segment3D(length - sideBackCut - edgeGap, this.H / 2 - edgeGap, -this.A / 2, length - sideBackCut - edgeGap, this.H / 2 - this.E - this.r + edgeGap, -this.A / 2));
				path.Curves.Add(new Segment3D(length - sideBackCut - edgeGap, this.H / 2 - this.E - this.r + edgeGap, -this.A / 2, 0 + sideFrontCut + edgeGap, this.H / 2 - this.E - this.r + edgeGap, -this.A / 2));
				path.Curves.Add(new Segment3D(0 + sideFrontCut + edgeGap, this.H / 2 - this.E - this.r + edgeGap, -this.A / 2, 0 + sideFrontCut + edgeGap, this.H / 2 - edgeGap, -this.A / 2));
				path.Round(precision);
			}

			//EXTRUDING
			extSolid.Face = new Face3D(path);
			// A positive Z extrusion reaches the front face Z = A/2.
			extSolid.Extrusion = new Vector3D(0, 0, this.GetWebThickness(false));
			extSolid.Extrusion.Round(precision, false);

			//STORING SOLID
			solid.Solid = extSolid;
			solid.ToolingType = ToolingSolidType.FaceThicknessTooling;
			solids.Add(solid);

			#endregion
			#region BOTTOM SIDE

			//SETTING UP THE SOLID
			solid = new ToolingSolid(PartPlane.BackWeb);
			solid.ToolingType = ToolingSolidType.FaceThicknessTooling;
			extSolid = new ExtrudedSolid();


			//SETTING UP THE SOLID
			path = new Path3D();
			{
				//LINE POINTS ARRANGMENT IS COUNTER CLOCKWISE
				path.Curves.Add(new Segment3D(0 + sideUpFrontCut + edgeGap, -this.H / 2 + edgeGap, -this.A / 2, length - sideUpBackCut - edgeGap, -this.H / 2 + edgeGap, -this.A / 2));
				// Bottom band on the back face, using the Up offsets.
				path.Curves.Add(new Segment3D(length - sideUpBackCut - edgeGap, -this.H / 2 + edgeGap, -this.A / 2, length - sideUpBackCut - edgeGap, -this.H / 2 + this.E + this.r - edgeGap, -this.A / 2));
				path.Curves.Add(new Segment3D(length - sideUpBackCut - edgeGap, -this.H / 2 + this.E + this.r - edgeGap, -this.A / 2, 0 + sideUpFrontCut + edgeGap, -this.H / 2 + this.E + this.r - edgeGap, -this.A / 2));
				path.Curves.Add(new Segment3D(0 + sideUpFrontCut + edgeGap, -this.H / 2 + this.E + this.r - edgeGap, -this.A / 2, 0 + sideUpFrontCut + edgeGap, -this.H / 2 + edgeGap, -this.A / 2));
				path.Round(precision);
			}

			//EXTRUDING
			extSolid.Face = new Face3D(path);
			extSolid.Extrusion = new Vector3D(0, 0, this.GetWebThickness(false));
			extSolid.Extrusion.Round(precision, false);

			//STORING SOLID
			solid.Solid = extSolid;
			solids.Add(solid);

			// Returns the top band followed by the bottom band.
			return solids;

			#endregion
		}
		#endregion
	}
}
