/*
 * Models a solid rectangular bar section in which h is the height and a serves as both the width
 * and the thickness. It reports its dimensions and builds a cross-section outline centred on the
 * origin in the X=0 plane. It also maps the web and flange planes to 2D transformations. For
 * tooling, GetToolingSolids copies the output of GetAllToolingSolids, which joins the front-web
 * solids and then the back-web solids. Each of those is an inset rectangle on one face, extruded
 * through the thickness. Every geometry method reads the shared fields a and h, and both the copy
 * constructor and Clone carry them over.
 */
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Graphics;
using Jalvavel.Graphics.Solids;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ValvoNia.Cad.Cam3D.BaseData
{
    public class B_Profile : Profile
    {
        /// <summary>
        /// Returned as width, web thickness and overall thickness, and used as the Z extent of the
        /// outline and the tooling solids.
        /// </summary>
        protected double a;
        /// <summary>
        /// Section height, which sets the Y extent of the outline and the tooling rectangles.
        /// </summary>
        protected double h;

        public double A { get => a; set => a = value; }
        public double H { get => h; set => h = value; }

        public B_Profile()
            : base()
        {
            this.type = SectionType.B;
            this.subType = SectionSubType.Default;
        }
        /// <summary>
        /// The first value becomes h and the second becomes a. A missing second value gives a=1, so
        /// new B_Profile(40) yields h=40, a=1. A null or empty array leaves both fields at their
        /// default of 0.
        /// </summary>
        public B_Profile(params double[] values) : this()
        {
            if (values != null && values.Length != 0)
            {
                this.h = values.Length != 0 ? values[0] : 0;
                this.a = values.Length > 1 ? values[1] : 1;
            }
        }
        /// <summary>
        /// The base copy runs first, and then both dimensions are copied so the clone has the same
        /// shape.
        /// </summary>
        public B_Profile(B_Profile clone) : base(clone)
        {
            this.a = clone.A;
            this.h = clone.H;
        }

        #region Section
        public override double GetHeight()
        {
            return H;
        }
        public override double GetWidth()
        {
            return A;
        }
        public override double GetWebThickness(bool includeRadius)
        {
            // includeRadius has no effect, because a rectangular bar has no root radius and the
            // web is the full thickness a.
            return a;
        }
        public override double GetThickness()
        {
            return a;
        }
        /// <summary>
        /// Only another B_Profile can match, and both a and h must differ by less than precision.
        /// With the default, a=10 against 10.00005 passes, while 10.001 fails.
        /// </summary>
        public override bool IsEqual(Profile otherProfile, double precision = 0.0001)
        {
            if (otherProfile is B_Profile other)
            {
                if (System.Math.Abs(a - other.A) < precision)
                {
                    return System.Math.Abs(h - other.H) < precision;
                }
            }
            return false;
        }
        /// <summary>
        /// The four segments run up the -Z side, across the top, down the +Z side and back along
        /// the bottom, each starting where the previous one ends. For H=40, A=10 the corners are
        /// (0,±20,±5). The halves are rounded to 1E-06 before use, and useRealProfile has no
        /// effect.
        /// </summary>
        protected internal override Face3D GetContour(bool useRealProfile, double precision = 1E-06)
        {
            Face3D contour = new Face3D();
            List<ICurve3D> curve3Ds = new List<ICurve3D>();
            double height = ValvoNia.Base.Tools.Math.Round(this.H / 2, 1E-06);
            double width = ValvoNia.Base.Tools.Math.Round(this.A / 2, 1E-06);
            curve3Ds.Add(new Segment3D(0, -height, -width, 0, height, -width));
            curve3Ds.Add(new Segment3D(0, height, -width, 0, height, width));
            curve3Ds.Add(new Segment3D(0, height, width, 0, -height, width));
            curve3Ds.Add(new Segment3D(0, -height, width, 0, -height, -width));
            contour.Outline = new Path3D(curve3Ds, false);
            contour.Outline.Round(precision);
            return contour;
        }
        /// <summary>
        /// Null is returned for the unknown and section planes, and also for any plane the switch
        /// does not handle, because o then stays null. X always follows the bar length, while the
        /// origin and Y direction depend on the face.
        /// </summary>
        public override Transformation3D GetTransformation2D(PartPlane plane, double length = 0, double width = 0)
        {
            Point3D o = null;
            double width_2 = 0;
            double half_width_fl = 0;
            Vector3D vX = null, vY = null;
            if (plane == PartPlane.Unknown || plane == PartPlane.FrontSection || plane == PartPlane.BackSection)
            {
                return null;
            }
            // half_width_fl equals a/2, the same as width_2, so the web origins sit on the faces
            // z=±a/2.
            double half_height = this.GetHeight() / 2;
            width_2 = this.GetWidth() / 2;
            this.GetFlangeThickness(false);
            vX = Vector3D.AxisX;
            half_width_fl = this.GetWebThickness(false) / 2;

            switch (plane)
            {
                case PartPlane.FrontWeb:
                    {
                        // For H=40, A=10 the origin is (0,-20,5), the bottom edge of the +Z face,
                        // with Y pointing up the height.
                        o = new Point3D(0, -half_height, half_width_fl);
                        vY = Vector3D.AxisY;
                        break;
                    }
                case PartPlane.BackWeb:
                    {
                        // The origin is the top edge of the -Z face and Y points down, so this
                        // face is viewed from the opposite side to the front web.
                        o = new Point3D(0, half_height, -half_width_fl);
                        vY = Vector3D.NegativeAxisY;
                        break;
                    }
                case PartPlane.TopFlange:
                    {
                        // The flange origins lie on the top and bottom edges at opposite Z
                        // corners, and their Y directions point across the width.
                        o = new Point3D(0, half_height, width_2);
                        vY = Vector3D.NegativeAxisZ;
                        break;
                    }
                case PartPlane.BottomFlange:
                    {
                        o = new Point3D(0, -half_height, -width_2);
                        vY = Vector3D.AxisZ;
                        break;
                    }
            }
            if (o != null && vX != null && vY != null)
            {
                CoordinateSystem3D cs = new CoordinateSystem3D(o, vX, vY);
                // The transformation comes from relating the XY plane's coordinate system to the
                // face system built above.
                return PlanarSurface.XY.CS.ToAnotherCS(cs);
            }
            return null;
        }
        public override Profile_Category GetProfileCategory()
        {
            return Profile_Category.B;
        }
        public override DstvProgarlaVel GetDstvProgarlaVel()
        {
            return DstvProgarlaVel.B;
        }
        /// <summary>
        /// Only the two web faces count, which matches the tooling solids, since those are built
        /// for the webs alone.
        /// </summary>
        public override bool HasFace(PartPlane face)
        {
            return face == PartPlane.FrontWeb || face == PartPlane.BackWeb;
        }
        #endregion

        #region Toolings
        public override List<ToolingSolid> GetToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1E-06, List<PartBreak> breaks = null)
        {
            List<ToolingSolid> solids = new List<ToolingSolid>();
            List<ToolingSolid> allSolids = GetAllToolingSolids(length, edgeGap, wsGap, precision, null);
            if (allSolids != null)
            {
                foreach (var solid in allSolids)
                {
                    solids.Add(solid);
                }
            }
            return solids;
        }
        protected override List<ToolingSolid> GetAllToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1E-06, List<PartBreak> breaks = null)
        {
            List<ToolingSolid> solids = new List<ToolingSolid>();
            // The front web is added first and the back web second, so callers receive the solids
            // in that order.
            List<ToolingSolid> frontWeb = GetFrontWebAllToolingSolids(length, edgeGap, wsGap, precision);
            if (frontWeb != null)
            {
                foreach (var item in frontWeb)
                {
                    solids.Add(item);
                }
            }
            List<ToolingSolid> backWeb = GetBackWebAllToolingSolids(length, edgeGap, wsGap, precision);
            if (backWeb != null)
            {
                foreach (var item in backWeb)
                {
                    solids.Add(item);
                }
            }
            return solids;
        }
        /// <summary>
        /// The result is one solid on the +Z face at z=a/2. It spans x from edgeGap to
        /// length-edgeGap in X and is inset in Y by the larger of edgeGap and wsGap. For example,
        /// length 1000, h 40, a 10, edgeGap 2 and wsGap 5 give x 2..998, y -15..15, extruded from
        /// z=5 to z=-5.
        /// </summary>
        protected override List<ToolingSolid> GetFrontWebAllToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1E-06, List<PartBreak> breaks = null)
        {
            List<ToolingSolid> solids = new List<ToolingSolid>();
            ToolingSolid solid = new ToolingSolid(PartPlane.FrontWeb) { ToolingType = ToolingSolidType.All };
            ExtrudedSolid extrudedSolid = new ExtrudedSolid();
            // Rounding half the thickness and then doubling gives an extrusion of -a, which
            // carries the face through the whole bar toward the back face.
            extrudedSolid.Extrusion = new Vector3D(0, 0, ValvoNia.Base.Tools.Math.Round(-GetWebThickness(false) / 2, precision)*2);
            extrudedSolid.Extrusion.Round(precision);

            // The larger of the two gaps sets the Y inset, so a wider wsGap shrinks the rectangle
            // in height but never in length.
            double half_gap = System.Math.Max(edgeGap, wsGap);
            Path3D path3D = new Path3D();
            path3D.Curves.Add(new Segment3D(0 + edgeGap, h / 2 - half_gap, a / 2, length - edgeGap, h / 2 - half_gap, a / 2));
            path3D.Curves.Add(new Segment3D(length - edgeGap, h / 2 - half_gap, a / 2, length - edgeGap, -h / 2 + half_gap, a / 2));
            path3D.Curves.Add(new Segment3D(length - edgeGap, -h / 2 + half_gap, a / 2, 0 + edgeGap, -h / 2 + half_gap, a / 2));
            path3D.Curves.Add(new Segment3D(0 + edgeGap, -h / 2 + half_gap, a / 2, 0 + edgeGap, h / 2 - half_gap, a / 2));
            path3D.Round(precision);

            extrudedSolid.Face = new Face3D(path3D);
            solid.Solid = extrudedSolid;
            solids.Add(solid);

            return solids;
        }
        /// <summary>
        /// This mirrors the front-web solid at z=-a/2 with an extrusion of +a. The two solids
        /// therefore fill the same volume, each starting from its own face.
        /// </summary>
        protected override List<ToolingSolid> GetBackWebAllToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1E-06, List<PartBreak> breaks = null)
        {
            List<ToolingSolid> solids = new List<ToolingSolid>();
            ToolingSolid solid = new ToolingSolid(PartPlane.BackWeb) { ToolingType = ToolingSolidType.All };
            ExtrudedSolid extrudedSolid = new ExtrudedSolid();
            extrudedSolid.Extrusion = new Vector3D(0, 0, GetWebThickness(false));
            extrudedSolid.Extrusion.Round(precision);

            double half_gap = System.Math.Max(edgeGap, wsGap);
            Path3D path3D = new Path3D();
            path3D.Curves.Add(new Segment3D(0 + edgeGap, h / 2 - half_gap, -a / 2, length - edgeGap, h / 2 - half_gap, -a / 2));
            path3D.Curves.Add(new Segment3D(length - edgeGap, h / 2 - half_gap, -a / 2, length - edgeGap, -h / 2 + half_gap, -a / 2));
            path3D.Curves.Add(new Segment3D(length - edgeGap, -h / 2 + half_gap, -a / 2, 0 + edgeGap, -h / 2 + half_gap, -a / 2));
            path3D.Curves.Add(new Segment3D(0 + edgeGap, -h / 2 + half_gap, -a / 2, 0 + edgeGap, h / 2 - half_gap, -a / 2));
            path3D.Round(precision);

            extrudedSolid.Face = new Face3D(path3D);
            solid.Solid = extrudedSolid;
            solids.Add(solid);

            return solids;
        }
        /// <summary>
        /// Front-web results come before back-web results. A null list from either side is skipped
        /// rather than added.
        /// </summary>
        protected override List<ToolingSolid> GetFaceThicknessToolingSolids(double length, double edgeGap = 0, double precision = 1E-06, List<PartBreak> breaks = null)
        {
            List<ToolingSolid> solids = new List<ToolingSolid>();
            List<ToolingSolid> fwSolids = GetFrontWebFaceThicknessToolingSolids(length, edgeGap, precision);
            if (fwSolids != null)
            {
                foreach (var item in fwSolids)
                {
                    solids.Add(item);
                }
            }
            List<ToolingSolid> bwSolids = GetBackWebFaceThicknessToolingSolids(length, edgeGap, precision);

            if (bwSolids != null)
            {
                foreach (var item in bwSolids)
                {
                    solids.Add(item);
                }
            }
            return solids;

        }

        #endregion

        /// <summary>
        /// Only a and the descriptive fields carry over to the plate. The height h is not copied.
        /// </summary>
        public virtual Plate_Profile ConvertToPlate()
        {
            return new Plate_Profile
            {
                A = this.a,
                Name = this.name,
                Description = this.description,
                Unit = this.unit,
                Section = this.section
            };
        }

        /// <summary>
        /// The copy constructor builds a separate profile with the same base state, a and h.
        /// </summary>
        public override object Clone()
        {
            return new B_Profile(this) ;
            
        }
    }
}
