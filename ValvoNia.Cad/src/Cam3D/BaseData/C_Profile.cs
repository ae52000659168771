/*
 * Models a C-shaped section of height H (along Y), width B (along Z) and one thickness A shared by
 * the web and both flanges, with the bar length running along X. The outer web face lies at Z=+B/2
 * and the flanges' outer faces at Y=±H/2, so the C opens toward -Z. Every result is computed from
 * the three fields on each call: the closed section outline at X=0, a coordinate frame per outer
 * face, and rectangular tooling solids that are extruded by A into the material. The collector
 * methods call the per-face builders in a fixed order and join their lists into one new list, and
 * internal flange solids are added only when the global internal face parameter is on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Graphics;
using ValvoNia.Base.Enums;
using Jalvavel.Graphics.Solids;

namespace ValvoNia.Cad.Cam3D.BaseData
{
    /// <summary>
    /// Every dimension query of the base Profile is answered from the three fields declared here,
    /// and the web and flange thickness queries all return the same value A.
    /// </summary>
    public class C_Profile : Profile
    {
        #region variabili
        /// <summary>
        /// Thickness shared by the web and both flanges; every thickness override returns it, and
        /// every tooling extrusion in this class has this length.
        /// </summary>
        protected double a;
        /// <summary>
        /// Overall section height along Y; the flanges' outer faces sit at Y=+h/2 and Y=-h/2.
        /// </summary>
        protected double h;
        /// <summary>
        /// Overall section width along Z; the outer web face is at Z=+b/2 and the free flange tips
        /// are at Z=-b/2.
        /// </summary>
        protected double b;
        #endregion

        #region proprietà
       
        /// <summary>
        /// The setters store the value as given with no range check, so zero or negative sizes pass
        /// straight into the contour and solid builders.
        /// </summary>
        public double A { get => a; set => a = value; }
        public double H { get => h; set => h = value; }
        public double B { get => b; set => b = value; }
       

        #endregion

        #region Costruttori
        /// <summary>
        /// Leaves all three sizes at 0, so the outline and solids collapse to points until A, H and
        /// B are set.
        /// </summary>
        public C_Profile() : base()
        {
            // The section type is set here and nowhere else in this class.
            this.type = SectionType.C; //tipo profilo non puo venire modificato dall'utente
            // The sub type starts as unknown, and nothing else in this class assigns it.
            this.subType = SectionSubType.Unknown;
            this.h = 0;
            this.b = 0;
            this.a = 0;
        }
        /// <summary>
        /// h, b and a are read in that order from the values. A null or empty array keeps all three
        /// at 0.
        /// </summary>
        public C_Profile(params double[] values) : this()
        {
            if (values != null && values.Length != 0)
            {
                // Values after the third are ignored, and a shorter array leaves the missing sizes
                // at the 0 set by the chained default constructor; for example (100, 50) gives
                // H=100, B=50, A=0.
                this.h = values.Length >= 1 ? values[0] : 0;
                this.b = values.Length >= 2 ? values[1] : 0;
                this.a = values.Length >= 3 ? values[2] : 0;
            }
        }
        /// <summary>
        /// The base copy constructor runs first, then the three sizes are copied as values, so
        /// later size changes on either object do not affect the other.
        /// </summary>
        public C_Profile(C_Profile clone) : base(clone)
        {
            this.a = clone.A;
            this.h = clone.H;
            this.b = clone.B;
        }
        #endregion

        /// <summary>
        /// Height is H as stored, with no radius or rounding applied.
        /// </summary>
        public override double GetHeight()
        {
            return this.H;
        }
        /// <summary>
        /// Width is B, the full flange length from the free tip to the outer web face, web
        /// thickness included.
        /// </summary>
        public override double GetWidth()
        {
            return this.B;
        }
        /// <summary>
        /// Web and flange share the single thickness A, so the radius flags have no effect here.
        /// </summary>
        public override double GetWebThickness(bool includeRadius)
        {
            return this.a;
        }
        public override double GetFlangeThickness(bool removeRadius)
        {
            return this.a;
        }
        /// <summary>
        /// The flanges have constant thickness, so the minimum and maximum coincide and both return
        /// A like GetFlangeThickness.
        /// </summary>
        public override double GetMinFlangeThickness(bool removeRadius)
        {
            return this.a;
        }
        public override double GetMaxFlangeThickness(bool includeRadius)
        {
            return this.a;
        }

        /// <summary>
        /// All three sizes must differ by strictly less than precision. Any other profile type,
        /// including null, is never equal.
        /// </summary>
        public override bool IsEqual(Profile otherProfile, double precision = 0.0001)
        {
            // The pattern test also matches any subclass of C_Profile, which is then compared by
            // these three sizes only.
            if (otherProfile is C_Profile cProf)
            {
                // With the default precision, A=5 against 5.00005 differs by 0.00005 and matches,
                // while a difference of 0.0001 or more fails the strict comparison.
                if (Math.Abs(this.a - cProf.A) < precision && Math.Abs(this.h - cProf.H) < precision && Math.Abs(this.b - cProf.B) < precision)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// The section outline has sharp corners and uniform thickness A. No root radius is drawn
        /// whatever useRealProfile says.
        /// </summary>
        protected internal override Face3D GetContour(bool useRealProfile, double precision = 0.000001)
        {
            // The face gets only an outer outline; no inner loops are added.
            Face3D contour = new Face3D();
            List<ICurve3D> bradavanCurves = new List<ICurve3D>();

            // Half sizes and A are rounded to 1e-6 first, so vertices shared by consecutive
            // segments compare exactly equal and the path closes. H=100, B=50, A=5 gives h_2=50,
            // b_2=25, and the inner web face sits at Z=20.
            double h_2 = ValvoNia.Base.Tools.Math.Round(this.H / 2, 0.000001, false);
            double b_2 = ValvoNia.Base.Tools.Math.Round(this.B / 2, 0.000001, false);
            double _a = ValvoNia.Base.Tools.Math.Round(this.A, 0.000001, false);
            //contorno in senso antiorario
            bradavanCurves.Add(new Segment3D(0, -h_2, -b_2, 0, -h_2 + _a, -b_2));
            bradavanCurves.Add(new Segment3D(0, -h_2 + _a, -b_2, 0, -h_2 + _a, b_2 - _a));
            bradavanCurves.Add(new Segment3D(0, -h_2 + _a, b_2 - _a, 0, h_2 - _a, b_2 - _a));
            bradavanCurves.Add(new Segment3D(0, h_2 - _a, b_2 - _a, 0, h_2 - _a, -b_2));
            bradavanCurves.Add(new Segment3D(0, h_2 - _a, -b_2, 0, h_2, -b_2));
            bradavanCurves.Add(new Segment3D(0, h_2, -b_2, 0, h_2, b_2));
            bradavanCurves.Add(new Segment3D(0, h_2, b_2, 0, -h_2, b_2));
            bradavanCurves.Add(new Segment3D(0, -h_2, b_2, 0, -h_2, -b_2));

            contour.Outline = new Path3D(bradavanCurves, false);
            // The finished outline is rounded once more, to the caller's precision; with the
            // default 1e-6 this matches the pre-rounding of the half sizes above.
            contour.Outline.Round(precision);

            return contour;
        }

        /// <summary>
        /// This gives the transform from the XY plane to the local system of each outer face. For
        /// the section planes, and for any plane not listed below, including the internal flanges,
        /// the result is null, so callers must check for it.
        /// </summary>
        public override Transformation3D GetTransformation2D(PartPlane plane, double length = 0, double width = 0)
        {
            // Every frame built below uses the global X axis as its first axis, so local X always
            // runs along the bar length.
            double webThickness = 0;
            double faceZ = 0;
            Point3D pnt = null;
            Vector3D axisX = null;
            Vector3D axisZ = null;
            if (plane != PartPlane.FrontSection
                && plane != PartPlane.BackSection)
            {
                // r is half the height, which is the Y of the flange outer faces, and faceZ is
                // half the width, which is the Z of the outer web face.
                double r = this.GetHeight() / 2;
                faceZ = this.GetWidth() / 2;
                webThickness = this.GetWebThickness(false);
                switch (plane)
                {
                    // Front web: the origin is the bottom corner of the outer web face; with
                    // H=100, B=50 that is (0,-50,25).
                    case PartPlane.FrontWeb:
                        axisX = Vector3D.AxisX;
                        pnt = new Point3D(0, -r, faceZ);
                        axisZ = Vector3D.AxisY;
                        break;
                    // Top flange: the origin is the web-side corner of its outer face, (0,50,25)
                    // for the same sizes, where it meets the outer web face.
                    case PartPlane.TopFlange:
                        axisX = Vector3D.AxisX;
                        pnt = new Point3D(0, r, faceZ);
                        axisZ = Vector3D.NegativeAxisZ;
                        break;
                    // Bottom flange: the origin is the free tip corner of its outer face,
                    // (0,-50,-25) for the same sizes, diagonally opposite the top flange origin in
                    // the section.
                    case PartPlane.BottomFlange:
                        axisX = Vector3D.AxisX;
                        pnt = new Point3D(0, -r, -faceZ);
                        axisZ = Vector3D.AxisZ;
                        break;
                    case PartPlane.BackWeb:
                        axisX = Vector3D.AxisX;
                        // The back web origin lies on the inner web face, one web thickness in
                        // from the outer face at Z=B/2. With B=50, A=5 that is Z=20.
                        pnt = new Point3D(0, r, faceZ - webThickness);
                        axisZ = Vector3D.NegativeAxisY;
                        break;
                }
                // Reached only through a listed case. This guard turns an unlisted plane into a
                // null return.
                if (pnt != null && axisX != null && axisZ != null)
                {
                    // A new frame is built on each call from the current sizes, so the returned
                    // transformation follows any later change to H, B or A.
                    CoordinateSystem3D tmp = new CoordinateSystem3D(pnt, axisX, axisZ);
                    return PlanarSurface.XY.CS.ToAnotherCS(tmp);
                }
            }
            return null;
        }

        /// <summary>
        /// The category is fixed to C, matching the section type set in the constructor.
        /// </summary>
        public override Profile_Category GetProfileCategory()
        {
            return Profile_Category.C;
        }

        /// <summary>
        /// The DstvProgarlaVel value is likewise fixed to C for every instance.
        /// </summary>
        public override DstvProgarlaVel GetDstvProgarlaVel()
        {
            return DstvProgarlaVel.C;
        }

        /// <summary>
        /// Only the four outer faces count. Internal faces, sections and any other plane return
        /// false.
        /// </summary>
        public override bool HasFace(PartPlane face)
        {
            //C non ha faccia interna
            return face == PartPlane.FrontWeb || face == PartPlane.BackWeb || face == PartPlane.TopFlange || face == PartPlane.BottomFlange;
        }

        #region protected
        /// <summary>
        /// The order is fixed: back web first, then internal top flange, then internal bottom
        /// flange. Null lists from the face builders are skipped.
        /// </summary>
        protected override List<ToolingSolid> GetAllToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 0.000001,
            List<PartBreak> breaks = default(List<PartBreak>))
        {
            // The breaks argument is not passed on; each builder below receives null in its place.
            List<ToolingSolid> bradavanRc = new List<ToolingSolid>();

            //BackWeb
            List<ToolingSolid> bradavanSolR = this.GetBackWebAllToolingSolids(length, edgeGap, wsGap, precision, null);
            // Items are appended one by one, so the result is a new list that holds the same
            // ToolingSolid objects the builder returned.
            if (bradavanSolR != null) foreach (ToolingSolid p in bradavanSolR) bradavanRc.Add(p);
            //InternalTopFlange
            if (ValvoNia.Base.Param.IntenalFaceManagement)
            {
                bradavanSolR = this.GetInternalTopFlangeAllToolingSolids(length, edgeGap, wsGap, precision, null);
                if (bradavanSolR != null) foreach (ToolingSolid p in bradavanSolR) bradavanRc.Add(p);
                //InternalBootomFlange
                bradavanSolR = this.GetInternalBottomFlangeAllToolingSolids(length, edgeGap, wsGap, precision, null);
                if (bradavanSolR != null) foreach (ToolingSolid p in bradavanSolR) bradavanRc.Add(p);
            }

            return bradavanRc;
        }

        /// <summary>
        /// This collects the surface solids for the three outer faces: front web, top flange and
        /// bottom flange. The back web is covered by the All solids instead.
        /// </summary>
        protected override List<ToolingSolid> GetSurfaceToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 0.000001,
            List<PartBreak> breaks = default(List<PartBreak>))
        {
            // The order is front web, then top flange, then bottom flange. This class's builders
            // each yield one solid, so the result holds three items, and null lists are skipped as
            // in the other collectors.
            List<ToolingSolid> bradavanRc = new List<ToolingSolid>();

            List<ToolingSolid> bradavanSolR = this.GetFrontWebSurfaceToolingSolids(length, edgeGap, wsGap, precision, null);
            if (bradavanSolR != null) foreach (ToolingSolid p in bradavanSolR) bradavanRc.Add(p);

            bradavanSolR = this.GetTopFlangeSurfaceToolingSolids(length, edgeGap, wsGap, precision, null);
            if (bradavanSolR != null) foreach (ToolingSolid p in bradavanSolR) bradavanRc.Add(p);

            bradavanSolR = this.GetBottomFlangeSurfaceToolingSolids(length, edgeGap, wsGap, precision, null);
            if (bradavanSolR != null) foreach (ToolingSolid p in bradavanSolR) bradavanRc.Add(p);

            return bradavanRc;
        }

        protected override List<ToolingSolid> GetThroughToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 0.000001,
            List<PartBreak> breaks = default(List<PartBreak>))
        {
            // These are the through builders, called for the same three faces in the same order as
            // the surface collector. No back web or internal face solids are included here.
            List<ToolingSolid> bradavanRc = new List<ToolingSolid>();

            List<ToolingSolid> bradavanSolR = this.GetFrontWebThroughToolingSolids(length, edgeGap, wsGap, precision, null);
            if (bradavanSolR != null) foreach (ToolingSolid p in bradavanSolR) bradavanRc.Add(p);

            bradavanSolR = this.GetTopFlangeThroughToolingSolids(length, edgeGap, wsGap, precision, null);
            if (bradavanSolR != null) foreach (ToolingSolid p in bradavanSolR) bradavanRc.Add(p);

            bradavanSolR = this.GetBottomFlangeThroughToolingSolids(length, edgeGap, wsGap, precision, null);
            if (bradavanSolR != null) foreach (ToolingSolid p in bradavanSolR) bradavanRc.Add(p);

            return bradavanRc;
        }

        protected override List<ToolingSolid> GetBackWebAllToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 0.000001,
            List<PartBreak> breaks = default(List<PartBreak>))
        {
            List<ToolingSolid> rc = new List<ToolingSolid>();
            // Tagged with the BackWeb plane and the All type, unlike the surface and through
            // builders for the outer faces.
            ToolingSolid toolSolid = new ToolingSolid(PartPlane.BackWeb);
            toolSolid.ToolingType = ToolingSolidType.All;
            ExtrudedSolid rotatedSolid = new ExtrudedSolid();

            // The back web face sits at Z=B/2-A and extrudes +A toward the outer face, so the
            // solid fills the web thickness.
            rotatedSolid.Extrusion = new Vector3D(0, 0, this.GetWebThickness(false));
            rotatedSolid.Extrusion.Round(precision, false);

            // Through and back-web cuts stay A clear of each flange end, so pdge adds the flange
            // thickness to the edge gap before comparing with wsGap. With edgeGap=2, A=5, wsGap=3
            // it is max(7,3)=7, and for H=100 the face spans Y from -43 to 43.
            double pdge = Math.Max(edgeGap + this.A, wsGap); //perimetric d gap edge
            Path3D p1 = new Path3D();

            //contorno in senso orario
            p1.Curves.Add(new Segment3D(0 + edgeGap, this.h / 2 - pdge, this.b / 2 - this.A, length - edgeGap, this.h / 2 - pdge, this.b / 2 - this.A));
            p1.Curves.Add(new Segment3D(length - edgeGap, this.h / 2 - pdge, this.b / 2 - this.A, length - edgeGap, -this.h / 2 + pdge, this.b / 2 - this.A));
            p1.Curves.Add(new Segment3D(length - edgeGap, -this.h / 2 + pdge, this.b / 2 - this.A, 0 + edgeGap, -this.h / 2 + pdge, this.b / 2 - this.A));
            p1.Curves.Add(new Segment3D(0 + edgeGap, -this.h / 2 + pdge, this.b / 2 - this.A, 0 + edgeGap, this.h / 2 - pdge, this.b / 2 - this.A));

            // The path is rounded to precision only after all four segments are in, the same step
            // every builder here takes before wrapping the path in a face.
            p1.Round(precision);

            rotatedSolid.Face = new Face3D(p1);

            toolSolid.Solid = rotatedSolid;
            rc.Add(toolSolid);

            return rc;
        }

        protected override List<ToolingSolid> GetFrontWebSurfaceToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 0.000001,
            List<PartBreak> breaks = default(List<PartBreak>))
        {
            List<ToolingSolid> rc = new List<ToolingSolid>();
            // Tagged FrontWeb and SurfaceTooling. The face lies on the outer web face itself at
            // Z=B/2 rather than inside the material.
            ToolingSolid toolSolid = new ToolingSolid(PartPlane.FrontWeb);
            toolSolid.ToolingType = ToolingSolidType.SurfaceTooling;
            ExtrudedSolid rotatedSolid = new ExtrudedSolid();

            // The front web face sits at Z=B/2 and extrudes -A into the web.
            rotatedSolid.Extrusion = new Vector3D(0, 0, -this.GetWebThickness(false));
            rotatedSolid.Extrusion.Round(precision, false);

            // On the outer web face surface work may run up to the flange edges, so only the
            // larger of edgeGap and wsGap is kept back, with no A. With edgeGap=2, wsGap=3 it is
            // 3, and for H=100 the face spans Y from -47 to 47.
            double pdge = Math.Max(edgeGap, wsGap); //perimetric d gap edge
            Path3D p1 = new Path3D();

            //contorno in senso orario
            p1.Curves.Add(new Segment3D(0 + edgeGap, this.h / 2 - pdge, this.b / 2, length - edgeGap, this.h / 2 - pdge, this.b / 2));
            p1.Curves.Add(new Segment3D(length - edgeGap, this.h / 2 - pdge, this.b / 2, length - edgeGap, -this.h / 2 + pdge, this.b / 2));
            p1.Curves.Add(new Segment3D(length - edgeGap, -this.h / 2 + pdge, this.b / 2, 0 + edgeGap, -this.h / 2 + pdge, this.b / 2));
            p1.Curves.Add(new Segment3D(0 + edgeGap, -this.h / 2 + pdge, this.b / 2, 0 + edgeGap, this.h / 2 - pdge, this.b / 2));

            p1.Round(precision);

            rotatedSolid.Face = new Face3D(p1);

            toolSolid.Solid = rotatedSolid;
            rc.Add(toolSolid);

            return rc;
        }

        protected override List<ToolingSolid> GetTopFlangeSurfaceToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 0.000001,
            List<PartBreak> breaks = default(List<PartBreak>))
        {
            List<ToolingSolid> rc = new List<ToolingSolid>();
            // Tagged TopFlange and SurfaceTooling, on the flange's outer face.
            ToolingSolid toolSolid = new ToolingSolid(PartPlane.TopFlange);
            toolSolid.ToolingType = ToolingSolidType.SurfaceTooling;
            ExtrudedSolid rotatedSolid = new ExtrudedSolid();

            // The top flange face is at Y=H/2, so the extrusion points -Y, into the flange.
            rotatedSolid.Extrusion = new Vector3D(0, -this.GetFlangeThickness(false), 0);
            rotatedSolid.Extrusion.Round(precision, false);

            // Both long edges of the flange face are held back by the same gap, with no allowance
            // for the web under the flange. With B=50, edgeGap=2 and wsGap=3, the face spans Z
            // from -22 to 22.
            double pdge = Math.Max(edgeGap, wsGap); //perimetric d gap edge
            Path3D p1 = new Path3D();

            //contorno in senso antiorario
            p1.Curves.Add(new Segment3D(0 + edgeGap, this.h / 2, -this.b / 2 + pdge, length - edgeGap, this.h / 2, -this.b / 2 + pdge));
            p1.Curves.Add(new Segment3D(length - edgeGap, this.h / 2, -this.b / 2 + pdge, length - edgeGap, this.h / 2, this.b / 2 - pdge));
            p1.Curves.Add(new Segment3D(length - edgeGap, this.h / 2, this.b / 2 - pdge, 0 + edgeGap, this.h / 2, this.b / 2 - pdge));
            p1.Curves.Add(new Segment3D(0 + edgeGap, this.h / 2, this.b / 2 - pdge, 0 + edgeGap, this.h / 2, -this.b / 2 + pdge));

            p1.Round(precision);

            rotatedSolid.Face = new Face3D(p1);

            toolSolid.Solid = rotatedSolid;
            rc.Add(toolSolid);

            return rc;
        }

        protected override List<ToolingSolid> GetBottomFlangeSurfaceToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 0.000001,
            List<PartBreak> breaks = default(List<PartBreak>))
        {
            List<ToolingSolid> rc = new List<ToolingSolid>();
            // Tagged BottomFlange and SurfaceTooling, on the flange's outer face at Y=-H/2.
            ToolingSolid toolSolid = new ToolingSolid(PartPlane.BottomFlange);
            toolSolid.ToolingType = ToolingSolidType.SurfaceTooling;
            ExtrudedSolid rotatedSolid = new ExtrudedSolid();

            // The bottom flange face is at Y=-H/2, so the extrusion points +Y, into the flange.
            rotatedSolid.Extrusion = new Vector3D(0, this.GetFlangeThickness(false), 0);
            rotatedSolid.Extrusion.Round(precision, false);

            // The margins are the same as for the top flange surface; only the face Y and the
            // extrusion direction differ.
            double pdge = Math.Max(edgeGap, wsGap); //perimetric d gap edge
            Path3D p1 = new Path3D();

            //contorno in senso orario
            p1.Curves.Add(new Segment3D(0 + edgeGap, -this.h / 2, -this.b / 2 + pdge, length - edgeGap, -this.h / 2, -this.b / 2 + pdge));
            p1.Curves.Add(new Segment3D(length - edgeGap, -this.h / 2, -this.b / 2 + pdge, length - edgeGap, -this.h / 2, this.b / 2 - pdge));
            p1.Curves.Add(new Segment3D(length - edgeGap, -this.h / 2, this.b / 2 - pdge, 0 + edgeGap, -this.h / 2, this.b / 2 - pdge));
            p1.Curves.Add(new Segment3D(0 + edgeGap, -this.h / 2, this.b / 2 - pdge, 0 + edgeGap, -this.h / 2, -this.b / 2 + pdge));

            p1.Round(precision);

            rotatedSolid.Face = new Face3D(p1);

            toolSolid.Solid = rotatedSolid;
            rc.Add(toolSolid);

            return rc;
        }

        protected override List<ToolingSolid> GetFrontWebThroughToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 0.000001,
            List<PartBreak> breaks = default(List<PartBreak>))
        {
            List<ToolingSolid> rc = new List<ToolingSolid>();
            ToolingSolid toolSolid = new ToolingSolid(PartPlane.FrontWeb);
            // Tagged ThroughTooling. The extrusion is the full web thickness A, as in the surface
            // variant, and the two differ only in the Y margin.
            toolSolid.ToolingType = ToolingSolidType.ThroughTooling;
            ExtrudedSolid rotatedSolid = new ExtrudedSolid();

            rotatedSolid.Extrusion = new Vector3D(0, 0, -this.GetWebThickness(false));
            rotatedSolid.Extrusion.Round(precision, false);

            // A through cut in the web has to avoid the flanges behind it, so A is added here,
            // unlike the surface variant. With edgeGap=2, A=5, wsGap=3 it is 7.
            double pdge = Math.Max(edgeGap + this.A, wsGap); //perimetric d gap edge
            Path3D p1 = new Path3D();

            //contorno in senso orario
            p1.Curves.Add(new Segment3D(0 + edgeGap, this.h / 2 - pdge, this.b / 2, length - edgeGap, this.h / 2 - pdge, this.b / 2));
            p1.Curves.Add(new Segment3D(length - edgeGap, this.h / 2 - pdge, this.b / 2, length - edgeGap, -this.h / 2 + pdge, this.b / 2));
            p1.Curves.Add(new Segment3D(length - edgeGap, -this.h / 2 + pdge, this.b / 2, 0 + edgeGap, -this.h / 2 + pdge, this.b / 2));
            p1.Curves.Add(new Segment3D(0 + edgeGap, -this.h / 2 + pdge, this.b / 2, 0 + edgeGap, this.h / 2 - pdge, this.b / 2));

            p1.Round(precision);

            rotatedSolid.Face = new Face3D(p1);

            toolSolid.Solid = rotatedSolid;
            rc.Add(toolSolid);

            return rc;
        }

        protected override List<ToolingSolid> GetTopFlangeThroughToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 0.000001,
            List<PartBreak> breaks = default(List<PartBreak>))
        {
            List<ToolingSolid> bradavanRc = new List<ToolingSolid>();
            ToolingSolid toolSolid = new ToolingSolid(PartPlane.TopFlange);
            // Tagged TopFlange and ThroughTooling. The extrusion of -A spans the whole flange from
            // its outer face.
            toolSolid.ToolingType = ToolingSolidType.ThroughTooling;
            ExtrudedSolid rotatedSolid = new ExtrudedSolid();

            rotatedSolid.Extrusion = new Vector3D(0, -this.GetFlangeThickness(false), 0);
            rotatedSolid.Extrusion.Round(precision, false);

            //perimetric d gap edge
            double pdgew = Math.Max(edgeGap, wsGap); 
            // The flange has two different limits. pdgew is for the free tip at Z=-B/2, and pdgea
            // is for the web side, where the web of thickness A lies under the flange. With B=50,
            // edgeGap=2, A=5, wsGap=3 the face runs from Z=-22 to Z=13.
            double pdgea = Math.Max(edgeGap + this.A, wsGap);
            Path3D p1 = new Path3D();
                        
            //contorno in senso antiorario
            p1.Curves.Add(new Segment3D(0 + edgeGap, this.h / 2, -this.b / 2 + pdgew, length - edgeGap, this.h / 2, -this.b / 2 + pdgew));
            p1.Curves.Add(new Segment3D(length - edgeGap, this.h / 2, -this.b / 2 + pdgew, length - edgeGap, this.h / 2, this.b / 2 - pdgea));
            p1.Curves.Add(new Segment3D(length - edgeGap, this.h / 2, this.b / 2 - pdgea, 0 + edgeGap, this.h / 2, this.b / 2 - pdgea));
            p1.Curves.Add(new Segment3D(0 + edgeGap, this.h / 2, this.b / 2 - pdgea, 0 + edgeGap, this.h / 2, -this.b / 2 + pdgew));

            p1.Round(precision);

            rotatedSolid.Face = new Face3D(p1);

            toolSolid.Solid = rotatedSolid;
            bradavanRc.Add(toolSolid);

            return bradavanRc;
        }

        protected override List<ToolingSolid> GetBottomFlangeThroughToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 0.000001,
            List<PartBreak> breaks = default(List<PartBreak>))
        {
            List<ToolingSolid> bradavanRc = new List<ToolingSolid>();
            ToolingSolid toolSolid = new ToolingSolid(PartPlane.BottomFlange);
            // Tagged BottomFlange and ThroughTooling. The extrusion of +A rises from Y=-H/2
            // through the whole flange.
            toolSolid.ToolingType = ToolingSolidType.ThroughTooling;
            ExtrudedSolid rotatedSolid = new ExtrudedSolid();

            rotatedSolid.Extrusion = new Vector3D(0, this.GetFlangeThickness(false), 0);
            rotatedSolid.Extrusion.Round(precision, false);

            //perimetric d gap edge
            double pdgew = Math.Max(edgeGap, wsGap);
            // Same as the top flange: the free tip uses pdgew and the web side uses pdgea. This
            // keeps the through cut clear of the web.
            double pdgea = Math.Max(edgeGap + this.A, wsGap);
            Path3D p1 = new Path3D();

            //contorno in senso orario
            p1.Curves.Add(new Segment3D(0 + edgeGap, -this.h / 2, -this.b / 2 + pdgew, length - edgeGap, -this.h / 2, -this.b / 2 + pdgew));
            // The second segment runs from the tip side to the web side along Z, so the rectangle
            // covers the free tip margin pdgew up to the web margin pdgea.
            p1.Curves.Add(new Segment3D(length - edgeGap, -this.h / 2, -this.b / 2 + pdgew, length - edgeGap, -this.h / 2, this.b / 2 - pdgea));
            p1.Curves.Add(new Segment3D(length - edgeGap, -this.h / 2, this.b / 2 - pdgea, 0 + edgeGap, -this.h / 2, this.b / 2 - pdgea));
            p1.Curves.Add(new Segment3D(0 + edgeGap, -this.h / 2, this.b / 2 - pdgea, 0 + edgeGap, -this.h / 2, -this.b / 2 + pdgew));

            p1.Round(precision);

            rotatedSolid.Face = new Face3D(p1);

            toolSolid.Solid = rotatedSolid;
            bradavanRc.Add(toolSolid);

            return bradavanRc;
        }

        protected override List<ToolingSolid> GetInternalTopFlangeAllToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 0.000001,
            List<PartBreak> breaks = default(List<PartBreak>))
        {
            List<ToolingSolid> bradavanRc = new List<ToolingSolid>();
            // Tagged InternalTopFlange with the All type. GetAllToolingSolids in this class adds
            // it only under the internal face parameter.
            ToolingSolid toolSolid = new ToolingSolid(PartPlane.InternalTopFlange);
            toolSolid.ToolingType = ToolingSolidType.All;
            ExtrudedSolid rotatedSolid = new ExtrudedSolid();

            // The face is the underside of the top flange at Y=H/2-A, and the +Y extrusion of A
            // reaches the outer face. With H=100 and A=5, the solid fills Y from 45 to 50.
            rotatedSolid.Extrusion = new Vector3D(0, this.GetFlangeThickness(false), 0);
            rotatedSolid.Extrusion.Round(precision, false);

            //perimetric d gap edge
            double pdgew = Math.Max(edgeGap, wsGap);
            // The Z limits follow the top flange through cut, with pdgew at the free tip and pdgea
            // on the web side. With B=60, edgeGap=1, A=6 and wsGap=2, the face spans Z from -28 to
            // 23.
            double pdgea = Math.Max(edgeGap + this.A, wsGap);
            Path3D p1 = new Path3D();

            //contorno in senso antiorario
            p1.Curves.Add(new Segment3D(0 + edgeGap, this.h / 2 - this.A, -this.b / 2 + pdgew, length - edgeGap, this.h / 2 - this.A, -this.b / 2 + pdgew));
            p1.Curves.Add(new Segment3D(length - edgeGap, this.h / 2 - this.A, -this.b / 2 + pdgew, length - edgeGap, this.h / 2 - this.A, this.b / 2 - pdgea));
            p1.Curves.Add(new Segment3D(length - edgeGap, this.h / 2 - this.A, this.b / 2 - pdgea, 0 + edgeGap, this.h / 2 - this.A, this.b / 2 - pdgea));
            p1.Curves.Add(new Segment3D(0 + edgeGap, this.h / 2 - this.A, this.b / 2 - pdgea, 0 + edgeGap, this.h / 2 - this.A, -this.b / 2 + pdgew));

            p1.Round(precision);

            rotatedSolid.Face = new Face3D(p1);

            toolSolid.Solid = rotatedSolid;
            bradavanRc.Add(toolSolid);

            return bradavanRc;
        }

        protected override List<ToolingSolid> GetInternalBottomFlangeAllToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 0.000001,
            List<PartBreak> breaks = default(List<PartBreak>))
        {
            List<ToolingSolid> bradavanRc = new List<ToolingSolid>();
            ToolingSolid toolSolid = new ToolingSolid(PartPlane.InternalBottomFlange);
            toolSolid.ToolingType = ToolingSolidType.All;
            ExtrudedSolid rotatedSolid = new ExtrudedSolid();

            // This mirrors the internal top flange. The face lies on the bottom flange's upper
            // side at Y=-H/2+A and is extruded -A down to the outer face at Y=-H/2.
            rotatedSolid.Extrusion = new Vector3D(0, -this.GetFlangeThickness(false), 0);
            rotatedSolid.Extrusion.Round(precision, false);

            //perimetric d gap edge
            double pdgew = Math.Max(edgeGap, wsGap);
            // The same tip and web margins as the internal top flange keep this solid clear of the
            // web along Z.
            double pdgea = Math.Max(edgeGap + this.A, wsGap);
            Path3D p1 = new Path3D();

            //contorno in senso orario
            p1.Curves.Add(new Segment3D(0 + edgeGap, -this.h / 2 + this.A, -this.b / 2 + pdgew, length - edgeGap, -this.h / 2 + this.A, -this.b / 2 + pdgew));
            p1.Curves.Add(new Segment3D(length - edgeGap, -this.h / 2 + this.A, -this.b / 2 + pdgew, length - edgeGap, -this.h / 2 + this.A, this.b / 2 - pdgea));
            p1.Curves.Add(new Segment3D(length - edgeGap, -this.h / 2 + this.A, this.b / 2 - pdgea, 0 + edgeGap, -this.h / 2 + this.A, this.b / 2 - pdgea));
            p1.Curves.Add(new Segment3D(0 + edgeGap, -this.h / 2 + this.A, this.b / 2 - pdgea, 0 + edgeGap, -this.h / 2 + this.A, -this.b / 2 + pdgew));

            p1.Round(precision);

            rotatedSolid.Face = new Face3D(p1);

            toolSolid.Solid = rotatedSolid;
            bradavanRc.Add(toolSolid);

            return bradavanRc;
        }

        /// <summary>
        /// Two strips are built on the outer web face, one where each flange meets the web. Each
        /// strip is as tall as A less edgeGap at both sides. There is no wsGap, and edgeGap also
        /// trims both ends along X.
        /// </summary>
        protected override List<ToolingSolid> GetFrontWebFaceThicknessToolingSolids(double length, double edgeGap = 0, double precision = 0.000001,
            List<PartBreak> breaks = default(List<PartBreak>))
        {
            List<ToolingSolid> bradavanRc = new List<ToolingSolid>();

            ToolingSolid toolSolid = new ToolingSolid(PartPlane.FrontWeb);
            toolSolid.ToolingType = ToolingSolidType.FaceThicknessTooling;
            ExtrudedSolid rotatedSolid = new ExtrudedSolid();

            rotatedSolid.Extrusion = new Vector3D(0, 0, -this.GetWebThickness(false));
            rotatedSolid.Extrusion.Round(precision, false);

            Path3D p1 = new Path3D();

            //faccetta superiore
            //contorno in senso orario
            p1.Curves.Add(new Segment3D(0 + edgeGap, this.h / 2 - edgeGap, this.b / 2, length - edgeGap, this.h / 2 - edgeGap, this.b / 2));
            p1.Curves.Add(new Segment3D(length - edgeGap, this.h / 2 - edgeGap, this.b / 2, length - edgeGap, this.h / 2 - this.A + edgeGap, this.b / 2));
            p1.Curves.Add(new Segment3D(length - edgeGap, this.h / 2 - this.A + edgeGap, this.b / 2, 0 + edgeGap, this.h / 2 - this.A + edgeGap, this.b / 2));
            p1.Curves.Add(new Segment3D(0 + edgeGap, this.h / 2 - this.A + edgeGap, this.b / 2, 0 + edgeGap, this.h / 2 - edgeGap, this.b / 2));

            p1.Round(precision);

            rotatedSolid.Face = new Face3D(p1);

            toolSolid.Solid = rotatedSolid;
            bradavanRc.Add(toolSolid);

            //faccetta inferiore
            toolSolid = new ToolingSolid(PartPlane.FrontWeb);
            toolSolid.ToolingType = ToolingSolidType.FaceThicknessTooling;
            // The lower strip gets new ToolingSolid, ExtrudedSolid and Path3D objects, so the
            // first item already in the list is not altered by reusing the variables.
            rotatedSolid = new ExtrudedSolid();

            rotatedSolid.Extrusion = new Vector3D(0, 0, -this.GetWebThickness(false));
            rotatedSolid.Extrusion.Round(precision, false);

            p1 = new Path3D();

            //contorno in senso antiorario
            p1.Curves.Add(new Segment3D(0 + edgeGap, -this.h / 2 + edgeGap, this.b / 2, length - edgeGap, -this.h / 2 + edgeGap, this.b / 2));
            p1.Curves.Add(new Segment3D(length - edgeGap, -this.h / 2 + edgeGap, this.b / 2, length - edgeGap, -this.h / 2 + this.A - edgeGap, this.b / 2));
            p1.Curves.Add(new Segment3D(length - edgeGap, -this.h / 2 + this.A - edgeGap, this.b / 2, 0 + edgeGap, -this.h / 2 + this.A - edgeGap, this.b / 2));
            p1.Curves.Add(new Segment3D(0 + edgeGap, -this.h / 2 + this.A - edgeGap, this.b / 2, 0 + edgeGap, -this.h / 2 + edgeGap, this.b / 2));

            p1.Round(precision);

            rotatedSolid.Face = new Face3D(p1);

            toolSolid.Solid = rotatedSolid;
            bradavanRc.Add(toolSolid);

            return bradavanRc;
        }

        protected override List<ToolingSolid> GetBackWebFaceThicknessToolingSolids(double length, double edgeGap = 0, double precision = 0.000001,
            List<PartBreak> breaks = default(List<PartBreak>))
        {
            List<ToolingSolid> bradavanRc = new List<ToolingSolid>();

            //faccetta superiore
            ToolingSolid toolSolid = new ToolingSolid(PartPlane.BackWeb);
            toolSolid.ToolingType = ToolingSolidType.FaceThicknessTooling;
            ExtrudedSolid rotatedSolid = new ExtrudedSolid();

            // These are the same two strips as the front web variant, but drawn on the inner web
            // face at Z=B/2-A and extruded +A toward the outer face.
            rotatedSolid.Extrusion = new Vector3D(0, 0, this.GetWebThickness(false));
            rotatedSolid.Extrusion.Round(precision, false);

            Path3D p1 = new Path3D();

            //contorno in senso orario
            p1.Curves.Add(new Segment3D(0 + edgeGap, this.h / 2 - edgeGap, this.b / 2 - this.A, length - edgeGap, this.h / 2 - edgeGap, this.b / 2 - this.A));
            p1.Curves.Add(new Segment3D(length - edgeGap, this.h / 2 - edgeGap, this.b / 2 - this.A, length - edgeGap, this.h / 2 - this.A + edgeGap, this.b / 2 - this.A));
            p1.Curves.Add(new Segment3D(length - edgeGap, this.h / 2 - this.A + edgeGap, this.b / 2 - this.A, 0 + edgeGap, this.h / 2 - this.A + edgeGap, this.b / 2 - this.A));
            p1.Curves.Add(new Segment3D(0 + edgeGap, this.h / 2 - this.A + edgeGap, this.b / 2 - this.A, 0 + edgeGap, this.h / 2 - edgeGap, this.b / 2 - this.A));
            
            p1.Round(precision);

            rotatedSolid.Face = new Face3D(p1);

            toolSolid.Solid = rotatedSolid;
            bradavanRc.Add(toolSolid);

            //faccetta inferiore
            toolSolid = new ToolingSolid(PartPlane.BackWeb);
            toolSolid.ToolingType = ToolingSolidType.FaceThicknessTooling;
            // New objects are built again for the lower strip, so the upper strip's solid stays as
            // it was added.
            rotatedSolid = new ExtrudedSolid();

            rotatedSolid.Extrusion = new Vector3D(0, 0, this.GetWebThickness(false));
            rotatedSolid.Extrusion.Round(precision, false);

            p1 = new Path3D();

            //contorno in senso antiorario
            p1.Curves.Add(new Segment3D(0 + edgeGap, -this.h / 2 + edgeGap, this.b / 2 - this.A, length - edgeGap, -this.h / 2 + edgeGap, this.b / 2 - this.A));
            p1.Curves.Add(new Segment3D(length - edgeGap, -this.h / 2 + edgeGap, this.b / 2 - this.A, length - edgeGap, -this.h / 2 + this.A - edgeGap, this.b / 2 - this.A));
            p1.Curves.Add(new Segment3D(length - edgeGap, -this.h / 2 + this.A - edgeGap, this.b / 2 - this.A, 0 + edgeGap, -this.h / 2 + this.A - edgeGap, this.b / 2 - this.A));
            p1.Curves.Add(new Segment3D(0 + edgeGap, -this.h / 2 + this.A - edgeGap, this.b / 2 - this.A, 0 + edgeGap, -this.h / 2 + edgeGap, this.b / 2 - this.A));

            p1.Round(precision);

            rotatedSolid.Face = new Face3D(p1);

            toolSolid.Solid = rotatedSolid;
            bradavanRc.Add(toolSolid);

            return bradavanRc;
        }

        protected override List<ToolingSolid> GetTopFlangeFaceThicknessToolingSolids(double length, double edgeGap = 0, double precision = 0.000001,
            List<PartBreak> breaks = default(List<PartBreak>))
        {
            List<ToolingSolid> bradavanRc = new List<ToolingSolid>();
            ToolingSolid toolSolid = new ToolingSolid(PartPlane.TopFlange);
            toolSolid.ToolingType = ToolingSolidType.FaceThicknessTooling;
            ExtrudedSolid rotatedSolid = new ExtrudedSolid();

            // The face is on the outer top flange face at Y=H/2, and the -Y extrusion of A passes
            // through the flange thickness.
            rotatedSolid.Extrusion = new Vector3D(0, -this.GetFlangeThickness(false), 0);
            rotatedSolid.Extrusion.Round(precision, false);

            Path3D p1 = new Path3D();
            
            //contorno in senso antiorario
            p1.Curves.Add(new Segment3D(0 + edgeGap, this.h / 2, this.b / 2 - edgeGap, length - edgeGap, this.h / 2, this.b / 2 - edgeGap));
            p1.Curves.Add(new Segment3D(length - edgeGap, this.h / 2, this.b / 2 - edgeGap, length - edgeGap, this.h / 2, this.b / 2 - this.A + edgeGap));
            p1.Curves.Add(new Segment3D(length - edgeGap, this.h / 2, this.b / 2 - this.A + edgeGap, 0 + edgeGap, this.h / 2, this.b / 2 - this.A + edgeGap));
            p1.Curves.Add(new Segment3D(0 + edgeGap, this.h / 2, this.b / 2 - this.A + edgeGap, 0 + edgeGap, this.h / 2, this.b / 2 - edgeGap));
            
            p1.Round(precision);

            rotatedSolid.Face = new Face3D(p1);

            toolSolid.Solid = rotatedSolid;
            bradavanRc.Add(toolSolid);

            return bradavanRc;
        }

        protected override List<ToolingSolid> GetBottomFlangeFaceThicknessToolingSolids(double length, double edgeGap = 0, double precision = 0.000001,
            List<PartBreak> breaks = default(List<PartBreak>))
        {
            List<ToolingSolid> bradavanRc = new List<ToolingSolid>();
            ToolingSolid toolSolid = new ToolingSolid(PartPlane.BottomFlange);
            toolSolid.ToolingType = ToolingSolidType.FaceThicknessTooling;
            ExtrudedSolid rotatedSolid = new ExtrudedSolid();

            // The face is on the outer bottom flange face at Y=-H/2, and the +Y extrusion of A
            // rises through the flange.
            rotatedSolid.Extrusion = new Vector3D(0, this.GetFlangeThickness(false), 0);
            rotatedSolid.Extrusion.Round(precision, false);

            Path3D p1 = new Path3D();

            //contorno in senso orario
            p1.Curves.Add(new Segment3D(0 + edgeGap, -this.h / 2, this.b / 2 - edgeGap, length - edgeGap, -this.h / 2, this.b / 2 - edgeGap));
            p1.Curves.Add(new Segment3D(length - edgeGap, -this.h / 2, this.b / 2 - edgeGap, length - edgeGap, -this.h / 2, this.b / 2 - this.A + edgeGap));
            p1.Curves.Add(new Segment3D(length - edgeGap, -this.h / 2, this.b / 2 - this.A + edgeGap, 0 + edgeGap, -this.h / 2, this.b / 2 - this.A + edgeGap));
            p1.Curves.Add(new Segment3D(0 + edgeGap, -this.h / 2, this.b / 2 - this.A + edgeGap, 0 + edgeGap, -this.h / 2, this.b / 2 - edgeGap));
            
            p1.Round(precision);

            rotatedSolid.Face = new Face3D(p1);

            toolSolid.Solid = rotatedSolid;
            bradavanRc.Add(toolSolid);

            return bradavanRc;
        }
        #endregion

        #region IClonable

        /// <summary>
        /// Clona questo istanza
        /// </summary>
        public override object Clone()
        {
            // The copy constructor builds a new instance with the same base state and sizes. It is
            // returned as object, as the standard cloning interface requires.
            return new C_Profile(this);
        }

        #endregion
    }
}
