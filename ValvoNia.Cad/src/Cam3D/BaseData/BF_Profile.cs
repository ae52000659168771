/*
 * Models a cross-section with a full-height web and a single flange that sticks out on one side at
 * the top only. It is built from six dimensions (h, b, a, r, alpha, c), and every derived
 * thickness and radius is recomputed from them on each call using the trigonometry of alpha, which
 * is in degrees. GetContour draws the section in the YZ plane from those values, with sharp
 * corners or with fillets. GetTransformation2D places each face in the part's coordinates. The
 * tooling-solid methods build extruded boxes on the web planes that reuse GetMaxFlangeThickness to
 * keep clear of the flange zone.
 */
using System;
using System.Collections.Generic;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Graphics;
using Jalvavel.Graphics.Solids;
using Math = System.Math;

namespace ValvoNia.Cad.Cam3D.BaseData
{
    /// <summary>
    /// Profilo a piombo. l'ala superiore non è parallela a quella inferiore
    /// la flangia "non si agancia " verticale alla cava ma si "pialla" su una linea inclinata
    /// </summary>
    public class BF_Profile : Profile
    {
        #region Properties
        /// <summary>
        /// Full web thickness. The contour and the tooling paths halve it, so the web spans z from
        /// -A/2 to +A/2.
        /// </summary>
        protected double a;
        public double A
        {
            get { return a; }
            set { a = value; }
        }

        /// <summary>
        /// Full section height. Geometry is centred, so y runs from -H/2 to +H/2.
        /// </summary>
        protected double h;
        public double H
        {
            get { return h; }
            set { h = value; }
        }

        /// <summary>
        /// Total width of the top edge, measured from the back web face. The top edge runs from z =
        /// -A/2 to z = B - A/2.
        /// </summary>
        protected double b;
        public double B
        {
            get { return b; }
            set { b = value; }
        }

        /// <summary>
        /// Enters every flange formula and is also the fillet radius of the real contour. At zero,
        /// no arcs are drawn.
        /// </summary>
        protected double r;
        public double R
        {
            get { return r; }
            set { r = value; }
        }

        /// <summary>
        /// Angle in degrees. Each method converts it to radians before calling Cos, Sin or Tan.
        /// </summary>
        protected double alpha;
        public double Alpha
        {
            get { return alpha; }
            set { alpha = value; }
        }

        /// <summary>
        /// When greater than zero, the contour uses a stepped flange of depth C + 2R in place of
        /// the inclined one.
        /// </summary>
        protected double c;
        public double C
        {
            get { return c; }
            set { c = value; }
        }
        #endregion

        #region Ctor
        /// <summary>
        /// Leaves all dimensions at zero except alpha, which defaults to 30. The constructor taking
        /// values and the copy constructor both build on this state.
        /// </summary>
        public BF_Profile()
        {
            type = SectionType.BF;
            subType = SectionSubType.Default;

            h = 0;
            b = 0;
            a = 0;
            r = 0;
            alpha = 30;
            c = 0;
        }

        /// <summary>
        /// The values are read in the order h, b, a, r, alpha, c. This differs from the order in
        /// which the properties are declared. A short array fills only the leading values and keeps
        /// the defaults for the rest. Extra entries are ignored. A null or empty array leaves the
        /// parameterless defaults in place.
        /// </summary>
        public BF_Profile(params double[] values)
            : this()
        {
            if (values != null && values.Length > 0)
            {
                h = (values.Length > 0) ? values[0] : 0;
                b = (values.Length > 1) ? values[1] : b;
                a = (values.Length > 2) ? values[2] : a;
                r = (values.Length > 3) ? values[3] : r;
                alpha = (values.Length > 4) ? values[4] : alpha;
                c = (values.Length > 5) ? values[5] : c;
            }
        }

        /// <summary>
        /// Copies the six dimensions. The base constructor receives the same source for the state
        /// it holds.
        /// </summary>
        public BF_Profile(BF_Profile clone) : base(clone)
        {
            a = clone.A;
            b = clone.B;
            h = clone.H;
            r = clone.R;
            alpha = clone.Alpha;
            c = clone.C;
        }
        #endregion

        #region Overrides
        public override bool HasRealProfile()
        {
            return true;
        }

        public override double GetHeight()
        {
            return H;
        }

        public override double GetWidth()
        {
            return B;
        }

        /// <summary>
        /// With includeRadius true, the method returns the full width B, which is the thickness
        /// measured through the flange. Otherwise it returns only the web A.
        /// </summary>
        public override double GetWebThickness(bool includeRadius)
        {
            if (includeRadius)
                return b;
            else
                return a;
        }

        /// <summary>
        /// Equals r(1 + cos α)/cos α. Example: r = 10 and α = 30 give 10 × 1.866 / 0.866 ≈ 21.55.
        /// </summary>
        public override double GetFlangeThickness(bool removeRadius)
        {
            return ((r * (1 + Math.Cos(Utility.DegreesToRadians(alpha)))) / Math.Cos(Utility.DegreesToRadians(alpha)));
        }

        /// <summary>
        /// Lamination thickness is r(2 − tan α). Example: r = 10 and α = 30 give 14.23.
        /// </summary>
        public override double GetMinFlangeThickness(bool removeRadius)
        {
            double laminationThickness = r * (2 - Math.Tan(Utility.DegreesToRadians(alpha)));

            // GetFlangeRadius is r(1 − tan α), so subtracting it always leaves exactly r. With r =
            // 10, 14.23 − 4.23 = 10.
            if (removeRadius)
                return laminationThickness - GetFlangeRadius();
            return laminationThickness;
        }

        public override double GetFlangeRadius()
        {
            return r * (1 - Math.Tan(Utility.DegreesToRadians(alpha)));
        }

        /// <summary>
        /// Adds the rise of the inclined line over the outstand (b − a) to the minimum thickness.
        /// Example: r = 10, α = 30, b = 50 and a = 10 give 14.23 + 0.5774 × 40 ≈ 37.32. Including
        /// the web radius (≈ 5.77) gives ≈ 43.09.
        /// </summary>
        public override double GetMaxFlangeThickness(bool includeRadius)
        {
            double laminationThickness = GetMinFlangeThickness(false) + Math.Tan(Utility.DegreesToRadians(alpha)) * (b - a);

            if (includeRadius)
                return laminationThickness + GetWebRadius();
            return laminationThickness;
        }

        /// <summary>
        /// Equals r·cos α/(1 + sin α). Example: r = 10 and α = 30 give 8.66 / 1.5 ≈ 5.77.
        /// </summary>
        public override double GetWebRadius()
        {
            return r * (Math.Cos(Utility.DegreesToRadians(alpha)) / (1 + Math.Sin(Utility.DegreesToRadians(alpha))));
        }

        /// <summary>
        /// Any plane other than the two flanges and two webs returns 0. Without the real profile,
        /// flanges get the nominal GetFlangeThickness and webs get A.
        /// </summary>
        public override double GetThickness(Point3D point, double radius, PartPlane plane, bool useRealProfile)
        {
            double res = 0;
            switch (plane)
            {
                case PartPlane.TopFlange:
                case PartPlane.BottomFlange:
                    if (useRealProfile)
                    {
                        // The test uses the point's Z minus the tool radius. When the tool reaches
                        // within a/2 + r of the web, the web fillet is added to the flange
                        // thickness.
                        if (point.Z - radius < a / 2 + r)
                            res = GetMaxFlangeThickness(true);
                        else
                            res = GetMaxFlangeThickness(false);
                    }
                    else
                        res = GetFlangeThickness(false);
                    break;
                case PartPlane.FrontWeb:
                case PartPlane.BackWeb:
                    if (useRealProfile)
                    {
                        // When the tool's upper reach (Y + radius) enters the flange zone below
                        // the top edge, the thickness through the flange (B) is used. Otherwise
                        // the web thickness (A) is used.
                        if (point.Y + radius > h / 2 - GetMaxFlangeThickness(true))
                            res = GetWebThickness(true);
                        else
                            res = GetWebThickness(false);
                    }
                    else
                        res = GetWebThickness(false);
                    break;
            }
            return res;
        }

        /// <summary>
        /// Returns null for planes HasFace rejects, which means both flanges. It returns an empty
        /// list for BackWeb. FrontWeb gets one continuous line, whose second value is half the web
        /// thickness.
        /// </summary>
        public override List<Tuple<LineType, double, double>> GetHiddenLinesAxis(PartPlane plane)
        {
            List<Tuple<LineType, double, double>> linesAxes = null;
            if (HasFace(plane))
            {
                linesAxes = new List<Tuple<LineType, double, double>>();
                switch (plane)
                {
                    case PartPlane.FrontWeb:
                        // With a stepped flange, the line sits at the step's underside. Example: H
                        // = 200, C = 5 and R = 10 give 100 − 5 − 20 = 75. Otherwise it sits at the
                        // maximum flange thickness below the top.
                        if (C > 0)
                            linesAxes.Add(new Tuple<LineType, double, double>(LineType.Continuous, GetHeight() / 2 - C - 2 * R, GetWebThickness(false) / 2));
                        else
                            linesAxes.Add(new Tuple<LineType, double, double>(LineType.Continuous, GetHeight() / 2 - GetMaxFlangeThickness(false), GetWebThickness(false) / 2));
                        break;
                }
            }
            return linesAxes;
        }

        /// <summary>
        /// Returns false for any profile that is not a BF_Profile, null included. A dimension that
        /// differs by exactly precision already counts as unequal.
        /// </summary>
        public override bool IsEqual(Profile otherProfile, double precision = 0.0001)
        {
            if (otherProfile is BF_Profile profile)
            {
                if (Math.Abs(r - profile.R) >= precision)
                    return false;
                if (Math.Abs(a - profile.A) >= precision)
                    return false;
                if (Math.Abs(alpha - profile.Alpha) >= precision)
                    return false;
                if (Math.Abs(h - profile.H) >= precision)
                    return false;
                if (Math.Abs(b - profile.B) >= precision)
                    return false;
                if (Math.Abs(c - profile.C) >= precision)
                    return false;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Both branches walk the same closed loop with x = 0. The loop goes along the top edge
        /// toward +z, down the flange's outer side, back to the web face at z = +A/2, down to the
        /// bottom, across the bottom (-A/2 to +A/2), and up the back face to the start.
        /// </summary>
        protected internal override Face3D GetContour(bool useRealProfile, double precision = 1e-06)
        {
            if (!useRealProfile)
            {
                Face3D contour = new Face3D();
                List<ICurve3D> iCurves = new List<ICurve3D>();

                // These locals hide the fields of the same name. Here h and a are half values,
                // while b, c and r are full, all rounded to 1e-6.
                double h = ValvoNia.Base.Tools.Math.Round(H / 2, 1e-06, false);
                double a = ValvoNia.Base.Tools.Math.Round(A / 2, 1e-06, false);
                double b = ValvoNia.Base.Tools.Math.Round(B, 1e-06, false);
                double c = ValvoNia.Base.Tools.Math.Round(C, 1e-06, false);
                double r = ValvoNia.Base.Tools.Math.Round(R, 1e-06, false);
                double gh = 0;
                double gr = 0;
                gh = ValvoNia.Base.Tools.Math.Round(GetMinFlangeThickness(false), 1e-06, false);
                gr = ValvoNia.Base.Tools.Math.Round(GetMaxFlangeThickness(false), 1e-06, false);

                // The stepped flange drops vertically by c + 2r at the outer edge, then returns
                // horizontally to the web face.
                if (c > 0)
                {
                    iCurves.Add(new Segment3D(0, h, -a, 0, h, b - a));
                    iCurves.Add(new Segment3D(0, h, (b - a), 0, h - c - 2 * r, (b - a)));

                    iCurves.Add(new Segment3D(0, h - c - 2 * r, (b - a), 0, h - c - 2 * r, a));
                    iCurves.Add(new Segment3D(0, h - c - 2 * r, a, 0, -h, a));

                    iCurves.Add(new Segment3D(0, -h, a, 0, -h, -a));
                    iCurves.Add(new Segment3D(0, -h, -a, 0, h, -a));
                }
                else
                {
                    iCurves.Add(new Segment3D(0, h, -a, 0, h, b - a));
                    // Skips the vertical segment at the outer edge when the minimum thickness is
                    // zero, so that no zero-length segment is added.
                    if (gh > 0)
                        iCurves.Add(new Segment3D(0, h, b - a, 0, h - gh, b - a));
                    // The inclined underside runs from depth gh at the flange tip to depth gr at
                    // the web face.
                    iCurves.Add(new Segment3D(0, h - gh, b - a, 0, h - gr, a));
                    iCurves.Add(new Segment3D(0, h - gr, a, 0, -h, a));

                    iCurves.Add(new Segment3D(0, -h, a, 0, -h, -a));
                    iCurves.Add(new Segment3D(0, -h, -a, 0, h, -a));
                }

                contour.Outline = new Path3D(iCurves);
                contour.Outline.Round(precision);
                return contour;
            }
            else
            {
                Face3D contour = new Face3D();
                List<ICurve3D> iCurves = new List<ICurve3D>();

                // In this branch the values are not rounded before use. Only the finished outline
                // is rounded to precision.
                double h = H / 2;
                double a = A / 2;
                double b = B;
                double r = R;
                double ds = C;
                double gt = GetMaxFlangeThickness(false);
                double gwr = GetWebRadius();
                double cos = Math.Cos(Utility.DegreesToRadians(alpha));
                double sin = Math.Sin(Utility.DegreesToRadians(alpha));

                // Each Arc3D's first point lies at distance r from the two other points it is
                // given. Those two points are the ends of the neighbouring segments, so each
                // fillet is a circular arc of radius r. When r is zero the arcs are skipped, and
                // the segment ends then coincide exactly.
                if (ds > 0)
                {
                    iCurves.Add(new Segment3D(0, h, -a, 0, h, b - a - r));
                    if (r > 0)
                        iCurves.Add(new Arc3D(new Point3D(0, h - r, b - a - r), new Point3D(0, h - r, b - a), new Point3D(0, h, b - a - r), 0.1));

                    iCurves.Add(new Segment3D(0, h - r, b - a, 0, h - r - ds, b - a));
                    if (r > 0)
                        iCurves.Add(new Arc3D(new Point3D(0, h - r - ds, b - a - r), new Point3D(0, h - ds - 2 * r, b - a - r), new Point3D(0, h - ds - r, b - a), 0.1));

                    iCurves.Add(new Segment3D(0, h - ds - 2 * r, b - a - r, 0, h - ds - 2 * r, a + r));
                    if (r > 0)
                        iCurves.Add(new Arc3D(new Point3D(0, h - ds - 3 * r, a + r), new Point3D(0, h - ds - 2 * r, a + r), new Point3D(0, h - ds - 3 * r, a), 0.1));

                    iCurves.Add(new Segment3D(0, h - ds - 3 * r, a, 0, -h, a));

                    iCurves.Add(new Segment3D(0, -h, a, 0, -h, -a));
                    iCurves.Add(new Segment3D(0, -h, -a, 0, h, -a));
                }
                else
                {
                    // For the inclined flange, the outer corner gets two arcs about the same
                    // centre. The second arc ends on the point at angle α around that centre,
                    // where the inclined segment starts.
                    iCurves.Add(new Segment3D(0, h, -a, 0, h, b - a - r));
                    if (r > 0)
                    {
                        iCurves.Add(new Arc3D(new Point3D(0, h - r, b - a - r), new Point3D(0, h - r, b - a), new Point3D(0, h, b - a - r), 0.1));
                        iCurves.Add(new Arc3D(new Point3D(0, h - r, b - a - r), new Point3D(0, h - r, b - a), new Point3D(0, h - r - r * cos, b - a - r + r * sin), 0.1));
                    }

                    // The inclined line stops short of the web by the web radius gwr, offset by
                    // its sine and cosine. The final arc then meets the web face at depth gt +
                    // gwr.
                    iCurves.Add(new Segment3D(0, h - r - r * cos, b - a - r + r * sin, 0, h - gt + gwr * sin, a + gwr * cos));
                    if (r > 0)
                        iCurves.Add(new Arc3D(new Point3D(0, h - gt - gwr, a + r), new Point3D(0, h - gt + gwr * sin, a + gwr * cos), new Point3D(0, h - gt - gwr, a), 0.1));

                    iCurves.Add(new Segment3D(0, h - gt - gwr, a, 0, -h, a));

                    iCurves.Add(new Segment3D(0, -h, a, 0, -h, -a));
                    iCurves.Add(new Segment3D(0, -h, -a, 0, h, -a));
                }

                contour.Outline = new Path3D(iCurves);
                contour.Outline.Round(precision);
                return contour;
            }
        }

        /// <summary>
        /// Returns null for FrontSection, BackSection and any plane not listed, because P and DirY
        /// stay null. The X direction is always the part's axis.
        /// </summary>
        public override Transformation3D GetTransformation2D(PartPlane plane, double length = 0, double width = 0)
        {
            double distance = 0;
            double actualHalfWidth = 0;

            if (plane != PartPlane.FrontSection && plane != PartPlane.BackSection)
            {
                double halfheight = GetHeight() / 2;
                actualHalfWidth = GetWidth() / 2;
                distance = GetWebThickness(false) / 2;
                Point3D P = null;
                Vector3D DirX = Vector3D.AxisX;
                Vector3D DirY = null;

                switch (plane)
                {
                    // Each web origin sits at half the web thickness (A/2) on its own side. The
                    // front web starts at the bottom with Y up. The back web starts at the top
                    // with Y pointing down.
                    case PartPlane.FrontWeb:
                        P = new Point3D(0, -halfheight, distance);
                        DirY = Vector3D.AxisY;
                        break;
                    case PartPlane.BackWeb:
                        P = new Point3D(0, halfheight, -distance);
                        DirY = Vector3D.NegativeAxisY;
                        break;

                    // Flange origins sit at opposite corners, (H/2, B/2) and (−H/2, −B/2). Y
                    // points across the flange toward the other side.
                    case PartPlane.TopFlange:
                        P = new Point3D(0, halfheight, actualHalfWidth);
                        DirY = Vector3D.NegativeAxisZ;
                        break;
                    case PartPlane.BottomFlange:
                        P = new Point3D(0, -halfheight, -actualHalfWidth);
                        DirY = Vector3D.AxisZ;
                        break;
                    default:
                        break;
                }


                // The result maps the XY plane's coordinate system into the face system built
                // above.
                if (P != null && DirX != null && DirY != null)
                {
                    CoordinateSystem3D newCS = new CoordinateSystem3D(P, DirX, DirY);
                    return PlanarSurface.XY.CS.ToAnotherCS(newCS);
                }

            }
            return null;
        }

        public override Profile_Category GetProfileCategory()
        {
            return Profile_Category.D;
        }

        public override DstvProgarlaVel GetDstvProgarlaVel()
        {
            return DstvProgarlaVel.I;
        }

        /// <summary>
        /// Only the two web planes count as faces. This makes GetHiddenLinesAxis return null for
        /// the flanges.
        /// </summary>
        public override bool HasFace(PartPlane face)
        {
            switch (face)
            {
                case PartPlane.FrontWeb:
                case PartPlane.BackWeb:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Copies the list from GetAllToolingSolids into a new one. A null inner result gives an
        /// empty list.
        /// </summary>
        public override List<ToolingSolid> GetToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1e-06, List<PartBreak> breaks = null)
        {
            List<ToolingSolid> list = new List<ToolingSolid>();
            var fullList = GetAllToolingSolids(length, edgeGap, wsGap, precision);
            if (fullList != null)
                foreach (var item in fullList)
                    list.Add(item);
            return list;
        }

        /// <summary>
        /// Only the front-web solids are gathered here. No back-web or flange solids are produced.
        /// </summary>
        protected override List<ToolingSolid> GetAllToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1e-06, List<PartBreak> breaks = null)
        {
            List<ToolingSolid> list = new List<ToolingSolid>();
            var fullList = GetFrontWebAllToolingSolids(length, edgeGap, wsGap, precision);
            if (fullList != null)
                foreach (var item in fullList)
                    list.Add(item);
            return list;
        }

        /// <summary>
        /// Torna i solidi di tutto il piano Fronte Anima in sistema del pezzo
        /// </summary>
        /// <param name="length"></param>
        /// <param name="edgeGap"></param>
        /// <param name="wsGap"></param>
        /// <param name="precision"></param>
        /// <param name="breaks"></param>
        /// <returns></returns>
        protected override List<ToolingSolid> GetFrontWebAllToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1e-06, List<PartBreak> breaks = null)
        {
            List<ToolingSolid> list = new List<ToolingSolid>();

            // FACCIA
            ToolingSolid face = new ToolingSolid(PartPlane.FrontWeb);
            face.ToolingType = ToolingSolidType.All;
            //solido Fronte Anima
            ExtrudedSolid faceSolid = new ExtrudedSolid();
            faceSolid.Extrusion = new Vector3D(0, 0, -GetWebThickness(false));
            faceSolid.Extrusion.Round(precision);
            double fullFlangeThick = GetMaxFlangeThickness(true);
            // The top limit keeps the face solid below the flange zone plus edgeGap, unless wsGap
            // is larger. Example: H = 200, edgeGap = 2, wsGap = 5 and a full flange of 43.09 give
            // a top of 100 − 45.09 = 54.91 and a bottom of −95.
            double highestLimit = Math.Max(edgeGap + fullFlangeThick, wsGap);
            double lowestLimit = Math.Max(edgeGap, wsGap);
            //path contorno solido Fronte Anima
            Path3D path = new Path3D();
            // The rectangle lies on the front web face (z = A/2) and is inset by edgeGap at both
            // ends of the length. The extrusion above pushes it back through the web thickness A.
            path.Curves.Add(new Segment3D(0 + (edgeGap), H / 2 - highestLimit, A / 2, length - edgeGap, H / 2 - highestLimit, A / 2));
            path.Curves.Add(new Segment3D(length - edgeGap, H / 2 - highestLimit, A / 2, length - edgeGap, -H / 2 + lowestLimit, A / 2));
            path.Curves.Add(new Segment3D(length - edgeGap, -H / 2 + lowestLimit, A / 2, 0 + (edgeGap), -H / 2 + lowestLimit, A / 2));
            path.Curves.Add(new Segment3D(0 + (edgeGap), -H / 2 + lowestLimit, A / 2, 0 + (edgeGap), H / 2 - highestLimit, A / 2));
            path.Round(precision);
            faceSolid.Face = new Face3D(path);
            face.Solid = faceSolid;
            list.Add(face);


            // CONTATTO
            ToolingSolid contact = new ToolingSolid(PartPlane.FrontWeb);
            contact.ToolingType = ToolingSolidType.None;
            //solido Fronte Anima
            ExtrudedSolid contactSolid = new ExtrudedSolid();
            // The contact box starts on the back web face (z = −A/2) and extends by B. It
            // therefore reaches z = B − A/2, the flange tip of the contour, across the full flange
            // zone and the full length.
            contactSolid.Extrusion = new Vector3D(0, 0, GetWebThickness(true));
            contactSolid.Extrusion.Round(precision);
            //path contorno solido Fronte Anima
            Path3D contactPath = new Path3D();
            contactPath.Curves.Add(new Segment3D(0, H / 2, -A / 2, length, H / 2, -A / 2));
            contactPath.Curves.Add(new Segment3D(length, H / 2, -A / 2, length, H / 2 - fullFlangeThick, -A / 2));
            contactPath.Curves.Add(new Segment3D(length, H / 2 - fullFlangeThick, -A / 2, 0, H / 2 - fullFlangeThick, -A / 2));
            contactPath.Curves.Add(new Segment3D(0, (H / 2 - fullFlangeThick), -A / 2, 0, H / 2, -A / 2));
            contactPath.Round(precision);
            contactSolid.Face = new Face3D(contactPath);
            contact.Solid = contactSolid;
            list.Add(contact);

            return list;
        }

        protected override List<ToolingSolid> GetFaceThicknessToolingSolids(double length, double edgeGap = 0, double precision = 1e-06, List<PartBreak> breaks = null)
        {
            List<ToolingSolid> list = new List<ToolingSolid>();
            var fullList = GetFrontWebFaceThicknessToolingSolids(length, edgeGap, precision);
            if (fullList != null)
                foreach (var item in fullList)
                    list.Add(item);

            fullList = GetBackWebFaceThicknessToolingSolids(length, edgeGap, precision);
            if (fullList != null)
                foreach (var item in fullList)
                    list.Add(item);
            return list;
        }

        protected override List<ToolingSolid> GetFrontWebFaceThicknessToolingSolids(double length, double edgeGap = 0, double precision = 1e-06, List<PartBreak> breaks = null)
        {
            List<ToolingSolid> list = new List<ToolingSolid>();

            // FACCIA fronte anima
            ToolingSolid faceFa = new ToolingSolid(PartPlane.FrontWeb);
            faceFa.ToolingType = ToolingSolidType.FaceThicknessTooling;
            //solido Fronte Anima
            ExtrudedSolid faceSolidFa = new ExtrudedSolid();
            faceSolidFa.Extrusion = new Vector3D(0, 0, -GetWebThickness(false));
            faceSolidFa.Extrusion.Round(precision);
            double fullFlangeThick = GetMaxFlangeThickness(true);
            //path contorno solido Fronte Anima
            Path3D pathFa = new Path3D();
            // The band covers the flange zone shrunk by edgeGap at the top and bottom, so its
            // height is fullFlangeThick − 2·edgeGap. Example: H = 200, a full flange of 43.09 and
            // edgeGap = 2 give y from 98 down to 58.91. When edgeGap exceeds half the flange
            // thickness, the upper and lower edges swap.
            pathFa.Curves.Add(new Segment3D(0 + (edgeGap), H / 2 - edgeGap, A / 2, length - edgeGap, H / 2 - edgeGap, A / 2));
            pathFa.Curves.Add(new Segment3D(length - edgeGap, H / 2 - edgeGap, A / 2, length - edgeGap, H / 2 - fullFlangeThick + edgeGap, A / 2));
            pathFa.Curves.Add(new Segment3D(length - edgeGap, H / 2 - fullFlangeThick + edgeGap, A / 2, 0 + (edgeGap), H / 2 - fullFlangeThick + edgeGap, A / 2));
            pathFa.Curves.Add(new Segment3D(0 + (edgeGap), H / 2 - fullFlangeThick + edgeGap, A / 2, 0 + (edgeGap), H / 2 - edgeGap, A / 2));
            pathFa.Round(precision);
            faceSolidFa.Face = new Face3D(pathFa);
            faceFa.Solid = faceSolidFa;
            list.Add(faceFa);
            return list;
        }

        protected override List<ToolingSolid> GetBackWebFaceThicknessToolingSolids(double length, double edgeGap = 0, double precision = 1e-06, List<PartBreak> breaks = null)
        {
            List<ToolingSolid> list = new List<ToolingSolid>();

            // FACCIA retro anima
            ToolingSolid faceRa = new ToolingSolid(PartPlane.BackWeb);
            faceRa.ToolingType = ToolingSolidType.FaceThicknessTooling;
            //solido Retro Anima
            ExtrudedSolid faceSolidRa = new ExtrudedSolid();
            // This mirrors the front band. It lies on z = −A/2 and is extruded toward +z by A,
            // through the same web material from the other side.
            faceSolidRa.Extrusion = new Vector3D(0, 0, GetWebThickness(false));
            faceSolidRa.Extrusion.Round(precision);
            double fullFlangeThick = GetMaxFlangeThickness(true);
            //path contorno solido Retro Anima
            Path3D pathRa = new Path3D();
            pathRa.Curves.Add(new Segment3D(0 + (edgeGap), H / 2 - edgeGap, -A / 2, length - edgeGap, H / 2 - edgeGap, -A / 2));
            pathRa.Curves.Add(new Segment3D(length - edgeGap, H / 2 - edgeGap, -A / 2, length - edgeGap, H / 2 - (fullFlangeThick) + edgeGap, -A / 2));
            pathRa.Curves.Add(new Segment3D(length - edgeGap, H / 2 - (fullFlangeThick) + edgeGap, -A / 2, 0 + (edgeGap), H / 2 - (fullFlangeThick) + edgeGap, -A / 2));
            pathRa.Curves.Add(new Segment3D(0 + (edgeGap), H / 2 - (fullFlangeThick) + edgeGap, -A / 2, 0 + (edgeGap), H / 2 - edgeGap, -A / 2));
            pathRa.Round(precision);
            faceSolidRa.Face = new Face3D(pathRa);
            faceRa.Solid = faceSolidRa;
            list.Add(faceRa);

            return list;
        }
        #endregion

        /// <summary>
        /// Goes through the copy constructor, so the base state and all six dimensions are carried
        /// over.
        /// </summary>
        public override object Clone()
        {
            return new BF_Profile(this);
        }
    }
}
