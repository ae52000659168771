/*
 * Models a solid rectangular bar section, sized by a height h along local Y and a width a along
 * local Z, both centred on the bar axis. The contour, the web-plane transformations and the
 * tooling solids are all built from these two values, so changing A or H changes every result.
 * Only the two web faces get transformations and tooling solids; the section ends are reported as
 * faces but produce neither. Tooling is collected front web first, then back web, into new lists.
 */
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Graphics;
using Jalvavel.Graphics.Solids;
using System;
using System.Collections.Generic;

namespace ValvoNia.Cad.Cam3D.BaseData
{
    public class FB_Profile : Profile
    {
        /// <summary>
        /// Width of the rectangle along Z; it is also returned as the web thickness and the overall
        /// thickness.
        /// </summary>
        protected double a;
        /// <summary>
        /// Height of the rectangle along Y; it is also returned as the flange thickness.
        /// </summary>
        protected double h;

        public double A { get => a; set => a = value; }
        public double H { get => h; set => h = value; }

        public FB_Profile() : base()
        {
            type = SectionType.FB;
            subType = SectionSubType.Default;
            h = 0.0;
            a = 0.0;
        }

        /// <summary>
        /// The first value becomes h and the second becomes a. FB_Profile(100, 10) gives h = 100
        /// and a = 10, while FB_Profile(100) gives a = 1. A null or empty array keeps both at 0
        /// from the parameterless constructor.
        /// </summary>
        public FB_Profile(params double[] values) : this()
        {
            if (values != null)
            {
                if (values.Length is not 0)
                {
                    h = values.Length is not 0 ? values[0] : 0.0f;
                    a = values.Length > 1 ? values[1] : 1.0f;
                }
            }
        }

        /// <summary>
        /// The base constructor receives the clone first; the two dimensions are then copied from
        /// its properties.
        /// </summary>
        public FB_Profile(FB_Profile clone) : base(clone)
        {
            a = clone.A;
            h = clone.H;
        }

        public override double GetHeight()
        {
            return H;
        }

        public override double GetWidth()
        {
            return A;
        }

        /// <summary>
        /// The flag is ignored, because a rectangle has no root radius.
        /// </summary>
        public override double GetWebThickness(bool includeRadius)
        {
            return a;
        }

        public override double GetFlangeThickness(bool removeRadius)
        {
            return h;
        }

        public override double GetThickness()
        {
            return a;
        }
        /// <summary>
        /// Returns true only for another FB_Profile whose h and a each differ by strictly less than
        /// precision. With the default 0.0001, heights 100 and 100.00005 match, while a difference
        /// of exactly 0.0001 does not.
        /// </summary>
        public override bool IsEqual(Profile otherProfile, double precision = 0.0001)
        {
            if (otherProfile is FB_Profile otherFbProfile)
            {
                if (!(Math.Abs(h - otherFbProfile.H) < precision))
                    return false;

                if (!(Math.Abs(a - otherFbProfile.A) < precision))
                    return false;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Builds a closed rectangle in the X = 0 plane, going (-h/2, -a/2) → (h/2, -a/2) → (h/2,
        /// a/2) → (-h/2, a/2) and back in (Y, Z). For H = 100 and A = 10 the corners sit at Y = ±50
        /// and Z = ±5. useRealProfile has no effect here.
        /// </summary>
        protected internal override Face3D GetContour(bool useRealProfile, double precision = 1E-06)
        {
            var spBeamContour = new Face3D();

            var coords = new List<ICurve3D>();

            // The half sizes are rounded to a fixed 1E-06; the precision argument only rounds the
            // finished outline.
            var half_h = ValvoNia.Base.Tools.Math.Round(H / 2, 1E-06);
            var half_a = ValvoNia.Base.Tools.Math.Round(A / 2, 1E-06);

            coords.Add(new Segment3D(0, -half_h, -half_a, 0, half_h, -half_a));
            coords.Add(new Segment3D(0, half_h, -half_a, 0, half_h, half_a));
            coords.Add(new Segment3D(0, half_h, half_a, 0, -half_h, half_a));
            coords.Add(new Segment3D(0, -half_h, half_a, 0, -half_h, -half_a));

            spBeamContour.Outline = new Path3D(coords);
            spBeamContour.Outline.Round(precision);

            return spBeamContour;
        }

        /// <summary>
        /// Returns null for the section planes and for any plane other than FrontWeb and BackWeb.
        /// FrontWeb is placed at Y = -h/2, Z = +a/2 with axes X and Y. BackWeb is placed at Y =
        /// +h/2, Z = -a/2 with Y reversed, so both faces are seen from outside the bar.
        /// </summary>
        public override Transformation3D GetTransformation2D(PartPlane plane, double length = 0, double width = 0)
        {
            if (plane != PartPlane.FrontSection && plane != PartPlane.BackSection)
            {
                var hh = GetHeight() / 2;

                Point3D origin = null;
                Vector3D xVector = null, yVector = null;

                switch (plane)
                {
                    case PartPlane.FrontWeb:
                        origin = new Point3D(0, -hh, GetWebThickness(false) / 2);
                        xVector = Vector3D.AxisX;
                        yVector = Vector3D.AxisY;
                        break;
                    case PartPlane.BackWeb:
                        origin = new Point3D(0, hh, -GetWebThickness(false) / 2);
                        xVector = Vector3D.AxisX;
                        yVector = Vector3D.NegativeAxisY;
                        break;
                }

                // Stays false for any plane the switch does not handle, which leads to the null
                // return below.
                if (origin != null && xVector != null && yVector != null)
                {
                    var profileplane = new CoordinateSystem3D(origin, xVector, yVector);
                    return PlanarSurface.XY.CS.ToAnotherCS(profileplane);
                }
            }
            return null;
        }

        public override Profile_Category GetProfileCategory()
        {
            return Profile_Category.F;
        }

        public override DstvProgarlaVel GetDstvProgarlaVel()
        {
            return DstvProgarlaVel.B;
        }

        /// <summary>
        /// FrontWeb, BackWeb, FrontSection and BackSection are reported as present; every other
        /// plane returns false.
        /// </summary>
        public override bool HasFace(PartPlane face)
        {
            switch (face)
            {
                case PartPlane.FrontWeb:
                case PartPlane.BackWeb:
                case PartPlane.FrontSection:
                case PartPlane.BackSection:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Copies the combined web tooling into a new list, which is empty if nothing is returned.
        /// The breaks argument is not passed on.
        /// </summary>
        public override List<ToolingSolid> GetToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 0.000001, List<PartBreak> breaks = null)
        {
            var toolingSolids = new List<ToolingSolid>();

            var allToolingSolids = GetAllToolingSolids(length, edgeGap, wsGap, precision);
            if (allToolingSolids != null)
            {
                foreach (var tooling in allToolingSolids)
                {
                    toolingSolids.Add(tooling);
                }
            }
            return toolingSolids;
        }

        /// <summary>
        /// Front web solids are added before back web solids, so callers see that order.
        /// </summary>
        protected override List<ToolingSolid> GetAllToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 0.000001, List<PartBreak> breaks = null)
        {
            var toolingSolids = new List<ToolingSolid>();

            var frontWebAllToolingSolids = GetFrontWebAllToolingSolids(length, edgeGap, wsGap, precision);
            if (frontWebAllToolingSolids != null)
            {
                foreach (var tooling in frontWebAllToolingSolids)
                    toolingSolids.Add(tooling);
            }
            var backWebAllToolingSolids = GetBackWebAllToolingSolids(length, edgeGap, wsGap, precision);
            if (backWebAllToolingSolids != null)
            {
                foreach (var tooling in backWebAllToolingSolids)
                {
                    toolingSolids.Add(tooling);
                }
            }
            return toolingSolids;
        }

        /// <summary>
        /// Builds a rectangle on the face at Z = +a/2 and extrudes it by -a, through the whole
        /// thickness. X runs from edgeGap to length - edgeGap. Y is inset from ±h/2 by the larger
        /// of edgeGap and wsGap. Example: length 1000, h 100, a 10, edgeGap 5, wsGap 2 gives gap 5,
        /// X 5..995, Y -45..45, Z 5 and an extrusion of (0, 0, -10).
        /// </summary>
        protected override List<ToolingSolid> GetFrontWebAllToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 0.000001, List<PartBreak> breaks = null)
        {
            var toolingSolids = new List<ToolingSolid>();

            var tld = new ToolingSolid(PartPlane.FrontWeb)
            {
                ToolingType = ToolingSolidType.All
            };
            var di = new ExtrudedSolid
            {
                Extrusion = new Vector3D(0, 0, ValvoNia.Base.Tools.Math.Round(-GetWebThickness(false) / 2, precision) * 2)
            };
            di.Extrusion.Round(precision);

            // The Y bounds meet when gap reaches h/2, and the X bounds meet when edgeGap reaches
            // length/2.
            var gap = Math.Max(edgeGap, wsGap);
            var pth = new Path3D();
            pth.Curves.Add(new Segment3D(0 + edgeGap, h / 2 - gap, a / 2, length - edgeGap, h / 2 - gap, a / 2));
            pth.Curves.Add(new Segment3D(length - edgeGap, h / 2 - gap, a / 2, length - edgeGap, -h / 2 + gap, a / 2));
            pth.Curves.Add(new Segment3D(length - edgeGap, -h / 2 + gap, a / 2, 0 + edgeGap, -h / 2 + gap, a / 2));
            pth.Curves.Add(new Segment3D(0 + edgeGap, -h / 2 + gap, a / 2, 0 + edgeGap, h / 2 - gap, a / 2));
            pth.Round(precision);

            di.Face = new Face3D(pth);
            tld.Solid = di;
            toolingSolids.Add(tld);

            return toolingSolids;
        }

        /// <summary>
        /// Mirrors the front web: the same rectangle lies on Z = -a/2 and is extruded by +a. Both
        /// solids therefore cover the same volume from opposite sides.
        /// </summary>
        protected override List<ToolingSolid> GetBackWebAllToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 0.000001, List<PartBreak> breaks = null)
        {
            var toolingSolids = new List<ToolingSolid>();

            var tld = new ToolingSolid(PartPlane.BackWeb)
            {
                ToolingType = ToolingSolidType.All
            };
            var di = new ExtrudedSolid
            {
                Extrusion = new Vector3D(0, 0, GetWebThickness(false))
            };
            di.Extrusion.Round(precision);

            var gap = Math.Max(edgeGap, wsGap);
            var pth = new Path3D();
            pth.Curves.Add(new Segment3D(0 + edgeGap, h / 2 - gap, -a / 2, length - edgeGap, h / 2 - gap, -a / 2));
            pth.Curves.Add(new Segment3D(length - edgeGap, h / 2 - gap, -a / 2, length - edgeGap, -h / 2 + gap, -a / 2));
            pth.Curves.Add(new Segment3D(length - edgeGap, -h / 2 + gap, -a / 2, 0 + edgeGap, -h / 2 + gap, -a / 2));
            pth.Curves.Add(new Segment3D(0 + edgeGap, -h / 2 + gap, -a / 2, 0 + edgeGap, h / 2 - gap, -a / 2));
            pth.Round(precision);

            di.Face = new Face3D(pth);
            tld.Solid = di;
            toolingSolids.Add(tld);

            return toolingSolids;
        }

        /// <summary>
        /// Joins front web results and then back web results; a null result from either side is
        /// skipped.
        /// </summary>
        protected override List<ToolingSolid> GetFaceThicknessToolingSolids(double length, double edgeGap = 0, double precision = 0.000001, List<PartBreak> breaks = null)
        {
            var toolingSolids = new List<ToolingSolid>();

            var frontWebAllToolingSolids = GetFrontWebFaceThicknessToolingSolids(length, edgeGap, precision);
            if (frontWebAllToolingSolids != null)
            {
                foreach (var tooling in frontWebAllToolingSolids)
                {
                    toolingSolids.Add(tooling);
                }
            }
            var backWebAllToolingSolids = GetBackWebFaceThicknessToolingSolids(length, edgeGap, precision);
            if (backWebAllToolingSolids != null)
            {
                foreach (var tooling in backWebAllToolingSolids)
                {
                    toolingSolids.Add(tooling);
                }
            }
            return toolingSolids;
        }

        /// <summary>
        /// Only a is carried over as the plate's A, together with the name, description, unit and
        /// section; the height h is not copied.
        /// </summary>
        public virtual Plate_Profile ConvertToPlate()
        {
            return new Plate_Profile
            {
                A = a,
                Name = name,
                Description = description,
                Unit = unit,
                Section = section
            };
        }

        /// <summary>
        /// Goes through the copy constructor, so the base data and both dimensions are copied.
        /// </summary>
        public override object Clone()
        {
            return new FB_Profile(this);
        }
    }
}
