/*
 * Models a channel (U) cross-section with height h, width b, web thickness a, flange thickness e
 * and radius r, and derives all its geometry from those five numbers. Flanges sit at Y = ±h/2, the
 * web lies between Z = b/2 − a and b/2, and the flange tips are open at Z = −b/2. X runs along the
 * part length. Thickness queries build on GetWebThickness and GetMaxFlangeThickness, and
 * GetContour traces the real outline in the plane X = 0. Every tooling method builds a rectangle
 * from X = edgeGap to length − edgeGap, rounds it to precision, wraps it in a Face3D and extrudes
 * it by a or e.
 */
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Graphics;
using ValvoNia.Base.Tools;
using System;
using System.Collections.Generic;
using Math = ValvoNia.Base.Tools.Math;

namespace ValvoNia.Cad.Cam3D.BaseData
{
    /// <summary>
    /// Adds the radius r to the dimensions held by U_Profile and overrides the base hooks with
    /// channel geometry. r enters the thickness queries, the fillets of the outline and the
    /// clearance gaps of the tooling rectangles.
    /// </summary>
    public class U3_Profile : U_Profile
    {
        /// <summary>
        /// Fillet radius. With 0, GetContour draws sharp corners and the gap sums below add nothing
        /// beyond edgeGap, e or a. Nothing here checks its sign.
        /// </summary>
        protected double r;

        /// <summary>
        /// Plain accessor, read by the copy constructor, IsEqual and GetContour. Setting it changes
        /// no other dimension.
        /// </summary>
        public double R
        {
            get
            {
                return r;
            }

            set
            {
                r = value;
            }
        }

        /// <summary>
        /// Marks the instance as the U3 subtype and starts with no fillet, so a default-built
        /// profile has square inner and outer corners.
        /// </summary>
        public U3_Profile() : base()
        {
            subType = SectionSubType.U3;
            r = 0;
        }

        /// <summary>
        /// Construct a profile with h, b, a, e, r values by enter order
        /// </summary>
        public U3_Profile(params double[] values) : this()
        {
            // A null or empty array leaves every dimension as the parameterless constructor set
            // it. Otherwise the entries are taken positionally.
            if (values != null && values.Length != 0)
            {
                h = values.Length == 0 ? 0 : values[0];
                b = values.Length > 1 ? values[1] : 1;
                a = values.Length > 2 ? values[2] : 2;
                e = values.Length > 3 ? values[3] : 3;
                r = values.Length > 4 ? values[4] : 4;
            }
        }

        public U3_Profile(U3_Profile clone) : base(clone)
        {
            // The base copy constructor handles the inherited dimensions, and only r is added
            // here. Clone relies on this constructor.
            r = clone.R;
        }

        /// <summary>
        /// Reports a real profile unconditionally, which is the radius-aware shape that
        /// GetThickness and GetContour build below.
        /// </summary>
        public override bool HasRealProfile()
        {
            return true;
        }

        /// <summary>
        /// With the fillet, the web counts as a + r thick. For a = 8 and r = 6 that gives 14, the
        /// band GetThickness uses to tell when a flange point is near the web.
        /// </summary>
        public override double GetWebThickness(bool includeRadius)
        {
            if (includeRadius) return a + r;
            else return a;
        }

        /// <summary>
        /// The flag is ignored because the flange is e thick everywhere, so the plain and the
        /// minimum flange thickness are the same value.
        /// </summary>
        public override double GetFlangeThickness(bool removeRadius)
        {
            return e;
        }

        public override double GetMinFlangeThickness(bool removeRadius)
        {
            return e;
        }

        /// <summary>
        /// Adding r covers the fillet zone where flange meets web. With e = 12 and r = 6 the
        /// maximum is 18, and GetThickness returns it near the web.
        /// </summary>
        public override double GetMaxFlangeThickness(bool includeRadius)
        {
            return includeRadius ? e + r : e;
        }

        /// <summary>
        /// One radius serves both this query and GetExternalRadius.
        /// </summary>
        public override double GetWebRadius()
        {
            return r;
        }

        public override double GetExternalRadius()
        {
            return r;
        }

        /// <summary>
        /// Returns thickness based on part plane
        /// </summary>
        /// <param name="plane"></param>
        /// <param name="useRealProfile">if true the real profile with radius is used, otherwise the thickness without radius is returned</param>
        public override double GetThickness(Point3D point, double radius, PartPlane plane, bool useRealProfile)
        {

            // Planes the switch does not list, such as the internal flange planes, keep this 0 as
            // the result.
            var _result = 0.0;
            switch (plane)
            {
                case PartPlane.TopFlange:
                    {
                        if (!useRealProfile)
                            _result = GetFlangeThickness(false);
                        else
                        {
                            // With b = 80, a = 8 and r = 6 the limit is 40 − 14 = 26. A point at Z
                            // = 20 with radius 5 reaches 25 and reads e = 12, while Z = 22 reaches
                            // 27 and reads e + r. Z is used signed, so only reach toward the web
                            // side at +Z can give the thicker value.
                            if (point.Z + radius <= b / 2 - GetWebThickness(true))
                                _result = GetFlangeThickness(false);
                            else
                                _result = GetMaxFlangeThickness(true);
                        }
                    }
                    break;
                case PartPlane.BottomFlange:
                    {
                        if (!useRealProfile)
                            _result = GetFlangeThickness(false);
                        else
                        {
                            // Same test as the top flange, since the section is symmetric in Y and
                            // the check looks only at Z.
                            if (point.Z + radius <= b / 2 - GetWebThickness(true))
                                _result = GetFlangeThickness(false);
                            else
                                _result = GetMaxFlangeThickness(true);
                        }
                    }
                    break;
                // Both web faces give one answer, because the web has the same thickness seen from
                // either side.
                case PartPlane.BackWeb:
                case PartPlane.FrontWeb:
                    {
                        if (useRealProfile)
                        {
                            // Y is taken as absolute, so both ends of the web near the flanges are
                            // tested. With h = 200, e = 12 and r = 6 the limit is 100 − 18 = 82,
                            // so Y = −80 with radius 3 reaches 83 and returns a + r.
                            if (System.Math.Abs(point.Y) + radius <= (h / 2) - GetMaxFlangeThickness(true))
                                _result = GetWebThickness(false);
                            else
                                _result = GetWebThickness(true);

                        }
                        else
                            _result = GetWebThickness(false);
                    }
                    break;
            }
            return _result;
        }

        public override bool IsEqual(Profile otherProfile, double precision = 0.0001)
        {
            // Any other type, null included, fails the type test and compares unequal even when
            // its inherited dimensions match.
            if (otherProfile is U3_Profile)
            {
                var u3 = (U3_Profile)otherProfile;

                // The base comparison covers the inherited dimensions at the same precision. r
                // must then differ by strictly less than precision.
                return base.IsEqual(u3, precision) &&
                       System.Math.Abs(r - u3.R) < precision;
            }

            return false;
        }

        protected internal override Face3D GetContour(bool useRealProfile, double precision = 1e-6)
        {
            // Without the real profile the base outline is returned, and r plays no part in it.
            if (!useRealProfile)
                return base.GetContour(useRealProfile, precision);

            var _result = new Face3D();

            var _curves = new List<ICurve3D>();
            // Half height and half width centre the section on Y = 0 and Z = 0. Math here is the
            // ValvoNia.Base.Tools.Math alias, not System.Math, and every dimension passes through
            // its Round with 1e-6.
            var _H = Math.Round(H / 2, 1e-6);
            var _B = Math.Round(B / 2, 1e-6);
            var _a = Math.Round(A, 1e-6);
            var _e = Math.Round(E, 1e-6);
            var _R = Math.Round(R, 1e-6);

            // The loop starts at the bottom flange tip (Y = −H, Z = −B) and climbs the tip face by
            // e before turning along the inner flange face toward the web.
            _curves.Add(new Segment3D(0, -_H, -_B, 0, -_H + _e, -_B));
            // The inner bottom flange face stops R short of the inner web face at Z = B − a, which
            // leaves room for the fillet.
            _curves.Add(new Segment3D(0, -_H + _e, -_B, 0, -_H + _e, _B - _a - _R));

            // Inner fillet centred R inside both inner faces. When R is 0 it is skipped and the
            // neighbouring segment ends already coincide, giving a sharp corner.
            if (_R > 0)
                _curves.Add(new Arc3D(PlanarSurface.ZY, new Point3D(0, -_H + _e + _R, _B - _a - _R), _R, System.Math.PI * 1.5, System.Math.PI * 2));

            // Inner web face at Z = B − a, shortened by e + R at each end so it meets both
            // fillets.
            _curves.Add(new Segment3D(0, -_H + _e + _R, _B - _a, 0, _H - _e - _R, _B - _a));

            if (_R > 0)
                _curves.Add(new Arc3D(PlanarSurface.ZY, new Point3D(0, _H - _e - _R, _B - _a - _R), _R, 0, System.Math.PI / 2));

            // Runs back along the inner top flange face to the open side, then up the top tip face
            // to Y = H.
            _curves.Add(new Segment3D(0, _H - _e, _B - _a - _R, 0, _H - _e, -_B));
            _curves.Add(new Segment3D(0, _H - _e, -_B, 0, _H, -_B));

            // With a radius, the outer corners are rounded with radius e + R about centres e + R
            // inside the outer faces, and the straight faces stop at those tangent points. With H
            // = 100, B = 40, e = 12 and R = 6, the top face ends at Z = 22 and the arc reaches the
            // back face at Y = 82.
            if (_R > 0)
            {
                _curves.Add(new Segment3D(0, _H, -_B, 0, _H, _B - _e - _R));

                _curves.Add(new Arc3D(PlanarSurface.ZY, new Point3D(0, _H - _e - _R, _B - _e - _R), _e + _R, 0, System.Math.PI / 2));

                // Outer back of the web at Z = B, running downward between the two outer arcs.
                _curves.Add(new Segment3D(0, _H - _e - _R, _B, 0, -_H + _e + _R, _B));

                _curves.Add(new Arc3D(PlanarSurface.ZY, new Point3D(0, -_H + _e + _R, _B - _e - _R), _e + _R, System.Math.PI * 1.5, System.Math.PI * 2));

                // The bottom outer face returns to Z = −B, which closes the loop at the starting
                // point.
                _curves.Add(new Segment3D(0, -_H, _B - _e - _R, 0, -_H, -_B));
            }
            else
            {
                // Without a radius the outside is a plain rectangle: the top face, the back of the
                // web at Z = B, and the bottom face back to the start.
                _curves.Add(new Segment3D(0, _H, -_B, 0, _H, _B));
                _curves.Add(new Segment3D(0, _H, _B, 0, -_H, _B));
                _curves.Add(new Segment3D(0, -_H, _B, 0, -_H, -_B));
            }


            // The curves are listed end to end, so the path gets one closed loop. It is then
            // rounded to the caller's precision, separately from the fixed 1e-6 used on the
            // dimensions.
            _result.Outline = new Path3D(_curves, false);
            _result.Outline.Round(precision);

            return _result;
        }

        /// <summary>
        /// Reported as the plain U category. The U3 distinction lives in subType, which the
        /// constructor sets.
        /// </summary>
        public override Profile_Category GetProfileCategory()
        {
            return Profile_Category.U;
        }

        #region Toolings

        #region AllAreaToolings

        /// <summary>
        /// A single solid over the clear web area. It is a rectangle on the inner web face Z = b/2
        /// − a, pushed +Z by the web thickness a so it spans the whole web.
        /// </summary>
        protected override List<ToolingSolid> GetBackWebAllToolingSolids(double length, double edgeGap = 0.0,
            double wsGap = 0.0, double precision = 1e-6, List<PartBreak> breaks = null)
        {
            var _result = new List<ToolingSolid>();

            var _solid = new ToolingSolid(PartPlane.BackWeb);
            _solid.ToolingType = ToolingSolidType.All;
            var _extruded = new Jalvavel.Graphics.Solids.ExtrudedSolid();
            _extruded.Extrusion = new Vector3D(0, 0, GetWebThickness(false));
            _extruded.Extrusion.Round(precision);

            // The Y margin clears flange and fillet. With edgeGap 2, e 12, r 6 and wsGap 10 the
            // gap is max(20, 10) = 20, so for h = 200 the rectangle spans Y ±80. A wsGap larger
            // than edgeGap + e + r wins instead.
            var _gap = System.Math.Max(edgeGap + e + r, wsGap);

            var _path = new Path3D();
            // The four segments visit the corners in turn, ending where they began, so the face
            // outline is closed.
            _path.Curves.Add(new Segment3D(0 + edgeGap, h / 2 - _gap, b / 2 - a, length - edgeGap, h / 2 - _gap, b / 2 - a));
            _path.Curves.Add(new Segment3D(length - edgeGap, h / 2 - _gap, b / 2 - a, length - edgeGap, -h / 2 + _gap, b / 2 - a));
            _path.Curves.Add(new Segment3D(length - edgeGap, -h / 2 + _gap, b / 2 - a, 0 + edgeGap, -h / 2 + _gap, b / 2 - a));
            _path.Curves.Add(new Segment3D(0 + edgeGap, -h / 2 + _gap, b / 2 - a, 0 + edgeGap, h / 2 - _gap, b / 2 - a));
            _path.Round(precision);

            _extruded.Face = new Face3D(_path);
            _solid.Solid = _extruded;
            _result.Add(_solid);

            return _result;
        }

        /// <summary>
        /// Surface tooling on the outer web face Z = b/2, extruded −Z into the web by a.
        /// </summary>
        protected override List<ToolingSolid> GetFrontWebSurfaceToolingSolids(double length, double edgeGap = 0.0,
            double wsGap = 0.0, double precision = 1e-6, List<PartBreak> breaks = null)
        {
            var _result = new List<ToolingSolid>();
            var _solid = new ToolingSolid(PartPlane.FrontWeb);
            _solid.ToolingType = ToolingSolidType.SurfaceTooling;
            var _extruded = new Jalvavel.Graphics.Solids.ExtrudedSolid();
            _extruded.Extrusion = new Vector3D(0, 0, -GetWebThickness(false));
            _extruded.Extrusion.Round(precision);

            // Only r is added to edgeGap here, not e, so this region reaches closer to the flanges
            // than the through region. For example, edgeGap 2, r 6 and wsGap 0 give a gap of 8 and
            // Y ±92 for h = 200.
            var _gap = System.Math.Max(edgeGap + r, wsGap);

            var _path = new Path3D();
            _path.Curves.Add(new Segment3D(0 + edgeGap, h / 2 - _gap, b / 2, length - edgeGap, h / 2 - _gap, b / 2));
            _path.Curves.Add(new Segment3D(length - edgeGap, h / 2 - _gap, b / 2, length - edgeGap, -h / 2 + _gap, b / 2));
            _path.Curves.Add(new Segment3D(length - edgeGap, -h / 2 + _gap, b / 2, 0 + edgeGap, -h / 2 + _gap, b / 2));
            _path.Curves.Add(new Segment3D(0 + edgeGap, -h / 2 + _gap, b / 2, 0 + edgeGap, h / 2 - _gap, b / 2));
            _path.Round(precision);

            _extruded.Face = new Face3D(_path);
            _solid.Solid = _extruded;
            _result.Add(_solid);

            return _result;
        }

        /// <summary>
        /// Surface tooling on the outer top flange face Y = h/2, extruded −Y by e into the flange.
        /// The rectangle runs in Z from the tip side to the web side.
        /// </summary>
        protected override List<ToolingSolid> GetTopFlangeSurfaceToolingSolids(double length, double edgeGap = 0.0,
            double wsGap = 0.0, double precision = 1e-6, List<PartBreak> breaks = null)
        {
            var _result = new List<ToolingSolid>();
            var _solid = new ToolingSolid(PartPlane.TopFlange);
            _solid.ToolingType = ToolingSolidType.SurfaceTooling;
            var _extruded = new Jalvavel.Graphics.Solids.ExtrudedSolid();
            _extruded.Extrusion = new Vector3D(0, -GetFlangeThickness(false), 0);
            _extruded.Extrusion.Round(precision);

            // The web side needs clearance for the radius and the tip side does not. With edgeGap
            // 2, r 6, wsGap 0 and b = 80, Z runs from −38 to 32.
            var _gapG = System.Math.Max(edgeGap + r, wsGap);
            var _gapF = System.Math.Max(edgeGap, wsGap);

            var _path = new Path3D();
            _path.Curves.Add(new Segment3D(0 + edgeGap, h / 2, -b / 2 + _gapF, length - edgeGap, h / 2, -b / 2 + _gapF));
            _path.Curves.Add(new Segment3D(length - edgeGap, h / 2, -b / 2 + _gapF, length - edgeGap, h / 2, b / 2 - _gapG));
            _path.Curves.Add(new Segment3D(length - edgeGap, h / 2, b / 2 - _gapG, 0 + edgeGap, h / 2, b / 2 - _gapG));
            _path.Curves.Add(new Segment3D(0 + edgeGap, h / 2, b / 2 - _gapG, 0 + edgeGap, h / 2, -b / 2 + _gapF));
            _path.Round(precision);

            _extruded.Face = new Face3D(_path);
            _solid.Solid = _extruded;
            _result.Add(_solid);

            return _result;
        }

        /// <summary>
        /// Mirror of the top flange surface region on Y = −h/2, so the extrusion points +Y to stay
        /// inside the flange.
        /// </summary>
        protected override List<ToolingSolid> GetBottomFlangeSurfaceToolingSolids(double length, double edgeGap = 0.0,
            double wsGap = 0.0, double precision = 1e-6, List<PartBreak> breaks = null)
        {
            var _result = new List<ToolingSolid>();
            var _solid = new ToolingSolid(PartPlane.BottomFlange);
            _solid.ToolingType = ToolingSolidType.SurfaceTooling;
            var _extruded = new Jalvavel.Graphics.Solids.ExtrudedSolid();
            _extruded.Extrusion = new Vector3D(0, GetFlangeThickness(false), 0);
            _extruded.Extrusion.Round(precision);

            var _gapG = System.Math.Max(edgeGap + r, wsGap);
            var _gapF = System.Math.Max(edgeGap, wsGap);

            var _path = new Path3D();
            _path.Curves.Add(new Segment3D(0 + edgeGap, -h / 2, -b / 2 + _gapF, length - edgeGap, -h / 2, -b / 2 + _gapF));
            _path.Curves.Add(new Segment3D(length - edgeGap, -h / 2, -b / 2 + _gapF, length - edgeGap, -h / 2, b / 2 - _gapG));
            _path.Curves.Add(new Segment3D(length - edgeGap, -h / 2, b / 2 - _gapG, 0 + edgeGap, -h / 2, b / 2 - _gapG));
            _path.Curves.Add(new Segment3D(0 + edgeGap, -h / 2, b / 2 - _gapG, 0 + edgeGap, -h / 2, -b / 2 + _gapF));
            _path.Round(precision);

            _extruded.Face = new Face3D(_path);
            _solid.Solid = _extruded;
            _result.Add(_solid);

            return _result;
        }

        #endregion

        #region ThroughAreaToolings
        /// <summary>
        /// Through tooling on the outer web face, with the same plane and direction as the front
        /// web surface region.
        /// </summary>
        protected override List<ToolingSolid> GetFrontWebThroughToolingSolids(double length, double edgeGap = 0.0,
            double wsGap = 0.0, double precision = 1e-6, List<PartBreak> breaks = null)
        {
            var _result = new List<ToolingSolid>();
            var _solid = new ToolingSolid(PartPlane.FrontWeb);
            _solid.ToolingType = ToolingSolidType.ThroughTooling;
            var _extruded = new Jalvavel.Graphics.Solids.ExtrudedSolid();
            _extruded.Extrusion = new Vector3D(0, 0, -GetWebThickness(false));
            _extruded.Extrusion.Round(precision);

            // The through region keeps e + r away from each flange, like the back web region
            // above, so a cut through the full web stays clear of flange and fillet.
            var _gap = System.Math.Max(edgeGap + e + r, wsGap);

            var _path = new Path3D();
            _path.Curves.Add(new Segment3D(0 + edgeGap, h / 2 - _gap, b / 2, length - edgeGap, h / 2 - _gap, b / 2));
            _path.Curves.Add(new Segment3D(length - edgeGap, h / 2 - _gap, b / 2, length - edgeGap, -h / 2 + _gap, b / 2));
            _path.Curves.Add(new Segment3D(length - edgeGap, -h / 2 + _gap, b / 2, 0 + edgeGap, -h / 2 + _gap, b / 2));
            _path.Curves.Add(new Segment3D(0 + edgeGap, -h / 2 + _gap, b / 2, 0 + edgeGap, h / 2 - _gap, b / 2));
            _path.Round(precision);

            _extruded.Face = new Face3D(_path);
            _solid.Solid = _extruded;
            _result.Add(_solid);

            return _result;
        }

        /// <summary>
        /// Same face and extrusion as the top flange surface region, but with a wider margin on the
        /// web side.
        /// </summary>
        protected override List<ToolingSolid> GetTopFlangeThroughToolingSolids(double length, double edgeGap = 0.0,
            double wsGap = 0.0, double precision = 1e-6, List<PartBreak> breaks = null)
        {
            var _result = new List<ToolingSolid>();
            var _solid = new ToolingSolid(PartPlane.TopFlange);
            _solid.ToolingType = ToolingSolidType.ThroughTooling;
            var _extruded = new Jalvavel.Graphics.Solids.ExtrudedSolid();
            _extruded.Extrusion = new Vector3D(0, -GetFlangeThickness(false), 0);
            _extruded.Extrusion.Round(precision);

            // On the web side the margin is a + r, so a through cut clears both the web and its
            // fillet. edgeGap 2, a 8 and r 6 give 16, so for b = 80 the rectangle ends at Z = 24.
            var _gapG = System.Math.Max(edgeGap + a + r, wsGap);
            var _gapF = System.Math.Max(edgeGap, wsGap);

            var _path = new Path3D();
            _path.Curves.Add(new Segment3D(0 + edgeGap, h / 2, -b / 2 + _gapF, length - edgeGap, h / 2, -b / 2 + _gapF));
            _path.Curves.Add(new Segment3D(length - edgeGap, h / 2, -b / 2 + _gapF, length - edgeGap, h / 2, b / 2 - _gapG));
            _path.Curves.Add(new Segment3D(length - edgeGap, h / 2, b / 2 - _gapG, 0 + edgeGap, h / 2, b / 2 - _gapG));
            _path.Curves.Add(new Segment3D(0 + edgeGap, h / 2, b / 2 - _gapG, 0 + edgeGap, h / 2, -b / 2 + _gapF));
            _path.Round(precision);

            _extruded.Face = new Face3D(_path);
            _solid.Solid = _extruded;
            _result.Add(_solid);

            return _result;
        }

        /// <summary>
        /// Bottom-flange counterpart of the top through region, on Y = −h/2 and extruded +Y.
        /// </summary>
        protected override List<ToolingSolid> GetBottomFlangeThroughToolingSolids(double length, double edgeGap = 0.0,
            double wsGap = 0.0, double precision = 1e-6, List<PartBreak> breaks = null)
        {
            var _result = new List<ToolingSolid>();
            var _solid = new ToolingSolid(PartPlane.BottomFlange);
            _solid.ToolingType = ToolingSolidType.ThroughTooling;
            var _extruded = new Jalvavel.Graphics.Solids.ExtrudedSolid();
            _extruded.Extrusion = new Vector3D(0, GetFlangeThickness(false), 0);
            _extruded.Extrusion.Round(precision);

            var _gapG = System.Math.Max(edgeGap + a + r, wsGap);
            var _gapF = System.Math.Max(edgeGap, wsGap);

            var _path = new Path3D();
            _path.Curves.Add(new Segment3D(0 + edgeGap, -h / 2, -b / 2 + _gapF, length - edgeGap, -h / 2, -b / 2 + _gapF));
            _path.Curves.Add(new Segment3D(length - edgeGap, -h / 2, -b / 2 + _gapF, length - edgeGap, -h / 2, b / 2 - _gapG));
            _path.Curves.Add(new Segment3D(length - edgeGap, -h / 2, b / 2 - _gapG, 0 + edgeGap, -h / 2, b / 2 - _gapG));
            _path.Curves.Add(new Segment3D(0 + edgeGap, -h / 2, b / 2 - _gapG, 0 + edgeGap, -h / 2, -b / 2 + _gapF));
            _path.Round(precision);

            _extruded.Face = new Face3D(_path);
            _solid.Solid = _extruded;
            _result.Add(_solid);

            return _result;
        }

        #endregion

        #region AllInternalAreaToolings

        /// <summary>
        /// Rectangle on the inner top flange face Y = h/2 − e, extruded +Y by e toward the outer
        /// face. It covers the same flange volume as the outer top-flange regions, described from
        /// inside.
        /// </summary>
        protected override List<ToolingSolid> GetInternalTopFlangeAllToolingSolids(double length, double edgeGap = 0.0,
            double wsGap = 0.0, double precision = 1e-6, List<PartBreak> breaks = null)
        {
            var _result = new List<ToolingSolid>();
            var _solid = new ToolingSolid(PartPlane.InternalTopFlange);
            _solid.ToolingType = ToolingSolidType.All;
            var _extruded = new Jalvavel.Graphics.Solids.ExtrudedSolid();
            _extruded.Extrusion = new Vector3D(0, GetFlangeThickness(false), 0);
            _extruded.Extrusion.Round(precision);

            // Margins match the flange through regions: the web side clears a + r, and the tip
            // side only edgeGap or wsGap.
            var _gapG = System.Math.Max(edgeGap + a + r, wsGap);
            var _gapF = System.Math.Max(edgeGap, wsGap);

            var _path = new Path3D();
            _path.Curves.Add(new Segment3D(0 + edgeGap, h / 2 - e, -b / 2 + _gapF, length - edgeGap, h / 2 - e, -b / 2 + _gapF));
            _path.Curves.Add(new Segment3D(length - edgeGap, h / 2 - e, -b / 2 + _gapF, length - edgeGap, h / 2 - e, b / 2 - _gapG));
            _path.Curves.Add(new Segment3D(length - edgeGap, h / 2 - e, b / 2 - _gapG, 0 + edgeGap, h / 2 - e, b / 2 - _gapG));
            _path.Curves.Add(new Segment3D(0 + edgeGap, h / 2 - e, b / 2 - _gapG, 0 + edgeGap, h / 2 - e, -b / 2 + _gapF));
            _path.Round(precision);

            _extruded.Face = new Face3D(_path);
            _solid.Solid = _extruded;
            _result.Add(_solid);

            return _result;
        }

        /// <summary>
        /// Inner bottom flange face at Y = −h/2 + e, extruded −Y through the bottom flange by e.
        /// </summary>
        protected override List<ToolingSolid> GetInternalBottomFlangeAllToolingSolids(double length, double edgeGap = 0.0,
            double wsGap = 0.0, double precision = 1e-6, List<PartBreak> breaks = null)
        {
            var _result = new List<ToolingSolid>();
            var _solid = new ToolingSolid(PartPlane.InternalBottomFlange);
            _solid.ToolingType = ToolingSolidType.All;
            var _extruded = new Jalvavel.Graphics.Solids.ExtrudedSolid();
            _extruded.Extrusion = new Vector3D(0, -GetFlangeThickness(false), 0);
            _extruded.Extrusion.Round(precision);

            var _gapG = System.Math.Max(edgeGap + a + r, wsGap);
            var _gapF = System.Math.Max(edgeGap, wsGap);

            var _path = new Path3D();
            _path.Curves.Add(new Segment3D(0 + edgeGap, -h / 2 + e, -b / 2 + _gapF, length - edgeGap, -h / 2 + e, -b / 2 + _gapF));
            _path.Curves.Add(new Segment3D(length - edgeGap, -h / 2 + e, -b / 2 + _gapF, length - edgeGap, -h / 2 + e, b / 2 - _gapG));
            _path.Curves.Add(new Segment3D(length - edgeGap, -h / 2 + e, b / 2 - _gapG, 0 + edgeGap, -h / 2 + e, b / 2 - _gapG));
            _path.Curves.Add(new Segment3D(0 + edgeGap, -h / 2 + e, b / 2 - _gapG, 0 + edgeGap, -h / 2 + e, -b / 2 + _gapF));
            _path.Round(precision);

            _extruded.Face = new Face3D(_path);
            _solid.Solid = _extruded;
            _result.Add(_solid);

            return _result;
        }

        #endregion

        #region FaceThicknessToolings

        /// <summary>
        /// Two strips on the outer web face Z = b/2, one at each flange end of the web, both
        /// extruded −Z by a.
        /// </summary>
        protected override List<ToolingSolid> GetFrontWebFaceThicknessToolingSolids(double length, double edgeGap = 0.0,
            double precision = 1e-6, List<PartBreak> breaks = null)
        {
            var _result = new List<ToolingSolid>();
            var _solid = new ToolingSolid(PartPlane.FrontWeb);
            _solid.ToolingType = ToolingSolidType.FaceThicknessTooling;
            var _extruded = new Jalvavel.Graphics.Solids.ExtrudedSolid();
            _extruded.Extrusion = new Vector3D(0, 0, -GetWebThickness(false));
            _extruded.Extrusion.Round(precision);

            var _path = new Path3D();

            // The strip depth is the larger of r and e, less edgeGap at both long edges. With h =
            // 200, e = 12, r = 6 and edgeGap 2, the else branch spans Y from 98 down to 90. When r
            // equals e both branches give the same strip. If 2·edgeGap exceeds the depth, the long
            // edges swap sides.
            if (r > e)
            {
                _path.Curves.Add(new Segment3D(0 + edgeGap, h / 2 - edgeGap, b / 2, length - edgeGap, h / 2 - edgeGap, b / 2));
                _path.Curves.Add(new Segment3D(length - edgeGap, h / 2 - edgeGap, b / 2, length - edgeGap, h / 2 - r + edgeGap, b / 2));
                _path.Curves.Add(new Segment3D(length - edgeGap, h / 2 - r + edgeGap, b / 2, 0 + edgeGap, h / 2 - r + edgeGap, b / 2));
                _path.Curves.Add(new Segment3D(0 + edgeGap, h / 2 - r + edgeGap, b / 2, 0 + edgeGap, h / 2 - edgeGap, b / 2));
            }
            else
            {
                _path.Curves.Add(new Segment3D(0 + edgeGap, h / 2 - edgeGap, b / 2, length - edgeGap, h / 2 - edgeGap, b / 2));
                _path.Curves.Add(new Segment3D(length - edgeGap, h / 2 - edgeGap, b / 2, length - edgeGap, h / 2 - e + edgeGap, b / 2));
                _path.Curves.Add(new Segment3D(length - edgeGap, h / 2 - e + edgeGap, b / 2, 0 + edgeGap, h / 2 - e + edgeGap, b / 2));
                _path.Curves.Add(new Segment3D(0 + edgeGap, h / 2 - e + edgeGap, b / 2, 0 + edgeGap, h / 2 - edgeGap, b / 2));

            }

            _path.Round(precision);

            _extruded.Face = new Face3D(_path);
            _solid.Solid = _extruded;
            _result.Add(_solid);

            // New objects are built for the second strip rather than editing the first ones, which
            // the result list already holds.
            _solid = new ToolingSolid(PartPlane.FrontWeb);
            _solid.ToolingType = ToolingSolidType.FaceThicknessTooling;
            _extruded = new Jalvavel.Graphics.Solids.ExtrudedSolid();
            _extruded.Extrusion = new Vector3D(0, 0, -GetWebThickness(false));
            _extruded.Extrusion.Round(precision);

            _path = new Path3D();

            // Mirror of the upper strip about Y = 0, from −h/2 + edgeGap up to −h/2 + max(r, e) −
            // edgeGap. With the numbers above that is −98 to −90.
            if (r > e)
            {
                _path.Curves.Add(new Segment3D(0 + edgeGap, -h / 2 + edgeGap, b / 2, length - edgeGap, -h / 2 + edgeGap, b / 2));
                _path.Curves.Add(new Segment3D(length - edgeGap, -h / 2 + edgeGap, b / 2, length - edgeGap, -h / 2 + r - edgeGap, b / 2));
                _path.Curves.Add(new Segment3D(length - edgeGap, -h / 2 + r - edgeGap, b / 2, 0 + edgeGap, -h / 2 + r - edgeGap, b / 2));
                _path.Curves.Add(new Segment3D(0 + edgeGap, -h / 2 + r - edgeGap, b / 2, 0 + edgeGap, -h / 2 + edgeGap, b / 2));
            }
            else
            {
                _path.Curves.Add(new Segment3D(0 + edgeGap, -h / 2 + edgeGap, b / 2, length - edgeGap, -h / 2 + edgeGap, b / 2));
                _path.Curves.Add(new Segment3D(length - edgeGap, -h / 2 + edgeGap, b / 2, length - edgeGap, -h / 2 + e - edgeGap, b / 2));
                _path.Curves.Add(new Segment3D(length - edgeGap, -h / 2 + e - edgeGap, b / 2, 0 + edgeGap, -h / 2 + e - edgeGap, b / 2));
                _path.Curves.Add(new Segment3D(0 + edgeGap, -h / 2 + e - edgeGap, b / 2, 0 + edgeGap, -h / 2 + edgeGap, b / 2));
            }

            _path.Round(precision);

            _extruded.Face = new Face3D(_path);
            _solid.Solid = _extruded;
            _result.Add(_solid);

            return _result;
        }

        /// <summary>
        /// Two strips, as on the front web. Both lie on the inner web face and are extruded +Z,
        /// each following the direction given to its own solid.
        /// </summary>
        protected override List<ToolingSolid> GetBackWebFaceThicknessToolingSolids(double length, double edgeGap = 0.0,
            double precision = 1e-6, List<PartBreak> breaks = null)
        {
            // Extruding by a from Z = b/2 − a carries each strip out to the outer face, so these
            // strips cover the same volume as the front web strips.
            var _result = new List<ToolingSolid>();
            var _solid = new ToolingSolid(PartPlane.BackWeb);
            _solid.ToolingType = ToolingSolidType.FaceThicknessTooling;
            var _extruded = new Jalvavel.Graphics.Solids.ExtrudedSolid();
            _extruded.Extrusion = new Vector3D(0, 0, GetWebThickness(false));
            _extruded.Extrusion.Round(precision);

            var _path = new Path3D();

            // The depth is chosen as max(r, e), as on the front web. Only the Z of the face
            // differs.
            if (r > e)
            {
                _path.Curves.Add(new Segment3D(0 + edgeGap, h / 2 - edgeGap, b / 2 - a, length - edgeGap, h / 2 - edgeGap, b / 2 - a));
                _path.Curves.Add(new Segment3D(length - edgeGap, h / 2 - edgeGap, b / 2 - a, length - edgeGap, h / 2 - r + edgeGap, b / 2 - a));
                _path.Curves.Add(new Segment3D(length - edgeGap, h / 2 - r + edgeGap, b / 2 - a, 0 + edgeGap, h / 2 - r + edgeGap, b / 2 - a));
                _path.Curves.Add(new Segment3D(0 + edgeGap, h / 2 - r + edgeGap, b / 2 - a, 0 + edgeGap, h / 2 - edgeGap, b / 2 - a));
            }
            else
            {
                _path.Curves.Add(new Segment3D(0 + edgeGap, h / 2 - edgeGap, b / 2 - a, length - edgeGap, h / 2 - edgeGap, b / 2 - a));
                _path.Curves.Add(new Segment3D(length - edgeGap, h / 2 - edgeGap, b / 2 - a, length - edgeGap, h / 2 - e + edgeGap, b / 2 - a));
                _path.Curves.Add(new Segment3D(length - edgeGap, h / 2 - e + edgeGap, b / 2 - a, 0 + edgeGap, h / 2 - e + edgeGap, b / 2 - a));
                _path.Curves.Add(new Segment3D(0 + edgeGap, h / 2 - e + edgeGap, b / 2 - a, 0 + edgeGap, h / 2 - edgeGap, b / 2 - a));

            }

            _path.Round(precision);

            _extruded.Face = new Face3D(_path);
            _solid.Solid = _extruded;
            _result.Add(_solid);

            // Lower strip, built from new objects like the second strip of the front web.
            _solid = new ToolingSolid(PartPlane.BackWeb);
            _solid.ToolingType = ToolingSolidType.FaceThicknessTooling;
            _extruded = new Jalvavel.Graphics.Solids.ExtrudedSolid();
            _extruded.Extrusion = new Vector3D(0, 0, GetWebThickness(false));
            _extruded.Extrusion.Round(precision);

            _path = new Path3D();

            if (r > e)
            {
                _path.Curves.Add(new Segment3D(0 + edgeGap, -h / 2 + edgeGap, b / 2 - a, length - edgeGap, -h / 2 + edgeGap, b / 2 - a));
                _path.Curves.Add(new Segment3D(length - edgeGap, -h / 2 + edgeGap, b / 2 - a, length - edgeGap, -h / 2 + r - edgeGap, b / 2 - a));
                _path.Curves.Add(new Segment3D(length - edgeGap, -h / 2 + r - edgeGap, b / 2 - a, 0 + edgeGap, -h / 2 + r - edgeGap, b / 2 - a));
                _path.Curves.Add(new Segment3D(0 + edgeGap, -h / 2 + r - edgeGap, b / 2 - a, 0 + edgeGap, -h / 2 + edgeGap, b / 2 - a));
            }
            else
            {
                _path.Curves.Add(new Segment3D(0 + edgeGap, -h / 2 + edgeGap, b / 2 - a, length - edgeGap, -h / 2 + edgeGap, b / 2 - a));
                _path.Curves.Add(new Segment3D(length - edgeGap, -h / 2 + edgeGap, b / 2 - a, length - edgeGap, -h / 2 + e - edgeGap, b / 2 - a));
                _path.Curves.Add(new Segment3D(length - edgeGap, -h / 2 + e - edgeGap, b / 2 - a, 0 + edgeGap, -h / 2 + e - edgeGap, b / 2 - a));
                _path.Curves.Add(new Segment3D(0 + edgeGap, -h / 2 + e - edgeGap, b / 2 - a, 0 + edgeGap, -h / 2 + edgeGap, b / 2 - a));
            }

            _path.Round(precision);

            _extruded.Face = new Face3D(_path);
            _solid.Solid = _extruded;
            _result.Add(_solid);

            return _result;
        }

        /// <summary>
        /// One strip on the outer top flange face at its web end, extruded −Y by e.
        /// </summary>
        protected override List<ToolingSolid> GetTopFlangeFaceThicknessToolingSolids(double length, double edgeGap = 0.0,
            double precision = 1e-6, List<PartBreak> breaks = null)
        {
            var _result = new List<ToolingSolid>();
            var _solid = new ToolingSolid(PartPlane.TopFlange);
            _solid.ToolingType = ToolingSolidType.FaceThicknessTooling;
            var _extruded = new Jalvavel.Graphics.Solids.ExtrudedSolid();
            _extruded.Extrusion = new Vector3D(0, -GetFlangeThickness(false), 0);
            _extruded.Extrusion.Round(precision);

            var _path = new Path3D();

            // Here the depth is the larger of r and a, measured in from the outer web face Z =
            // b/2. With b = 80, a = 8, r = 6 and edgeGap 2, the else branch spans Z from 38 down
            // to 34.
            if (r > a)
            {
                _path.Curves.Add(new Segment3D(0 + edgeGap, h / 2, b / 2 - edgeGap, length - edgeGap, h / 2, b / 2 - edgeGap));
                _path.Curves.Add(new Segment3D(length - edgeGap, h / 2, b / 2 - edgeGap, length - edgeGap, h / 2, b / 2 - r + edgeGap));
                _path.Curves.Add(new Segment3D(length - edgeGap, h / 2, b / 2 - r + edgeGap, 0 + edgeGap, h / 2, b / 2 - r + edgeGap));
                _path.Curves.Add(new Segment3D(0 + edgeGap, h / 2, b / 2 - r + edgeGap, 0 + edgeGap, h / 2, b / 2 - edgeGap));
            }
            else
            {
                _path.Curves.Add(new Segment3D(0 + edgeGap, h / 2, b / 2 - edgeGap, length - edgeGap, h / 2, b / 2 - edgeGap));
                _path.Curves.Add(new Segment3D(length - edgeGap, h / 2, b / 2 - edgeGap, length - edgeGap, h / 2, b / 2 - a + edgeGap));
                _path.Curves.Add(new Segment3D(length - edgeGap, h / 2, b / 2 - a + edgeGap, 0 + edgeGap, h / 2, b / 2 - a + edgeGap));
                _path.Curves.Add(new Segment3D(0 + edgeGap, h / 2, b / 2 - a + edgeGap, 0 + edgeGap, h / 2, b / 2 - edgeGap));

            }

            _path.Round(precision);

            _extruded.Face = new Face3D(_path);
            _solid.Solid = _extruded;
            _result.Add(_solid);

            return _result;
        }

        /// <summary>
        /// Mirror of the top flange strip on Y = −h/2, extruded +Y by e.
        /// </summary>
        protected override List<ToolingSolid> GetBottomFlangeFaceThicknessToolingSolids(double length,
            double edgeGap = 0.0, double precision = 1e-6, List<PartBreak> breaks = null)
        {
            var _result = new List<ToolingSolid>();
            var _solid = new ToolingSolid(PartPlane.BottomFlange);
            _solid.ToolingType = ToolingSolidType.FaceThicknessTooling;
            var _extruded = new Jalvavel.Graphics.Solids.ExtrudedSolid();
            _extruded.Extrusion = new Vector3D(0, GetFlangeThickness(false), 0);
            _extruded.Extrusion.Round(precision);

            var _path = new Path3D();
            // The same max(r, a) choice as the top flange, so both flange strips have equal
            // widths.
            if (r > a)
            {
                _path.Curves.Add(new Segment3D(0 + edgeGap, -h / 2, b / 2 - edgeGap, length - edgeGap, -h / 2, b / 2 - edgeGap));
                _path.Curves.Add(new Segment3D(length - edgeGap, -h / 2, b / 2 - edgeGap, length - edgeGap, -h / 2, b / 2 - r + edgeGap));
                _path.Curves.Add(new Segment3D(length - edgeGap, -h / 2, b / 2 - r + edgeGap, 0 + edgeGap, -h / 2, b / 2 - r + edgeGap));
                _path.Curves.Add(new Segment3D(0 + edgeGap, -h / 2, b / 2 - r + edgeGap, 0 + edgeGap, -h / 2, b / 2 - edgeGap));
            }
            else
            {
                _path.Curves.Add(new Segment3D(0 + edgeGap, -h / 2, b / 2 - edgeGap, length - edgeGap, -h / 2, b / 2 - edgeGap));
                _path.Curves.Add(new Segment3D(length - edgeGap, -h / 2, b / 2 - edgeGap, length - edgeGap, -h / 2, b / 2 - a + edgeGap));
                _path.Curves.Add(new Segment3D(length - edgeGap, -h / 2, b / 2 - a + edgeGap, 0 + edgeGap, -h / 2, b / 2 - a + edgeGap));
                _path.Curves.Add(new Segment3D(0 + edgeGap, -h / 2, b / 2 - a + edgeGap, 0 + edgeGap, -h / 2, b / 2 - edgeGap));

            }

            _path.Round(precision);

            _extruded.Face = new Face3D(_path);
            _solid.Solid = _extruded;
            _result.Add(_solid);

            return _result;
        }

        #endregion

        #endregion                

        /// <summary>
        /// Copies through the copy constructor, which carries r along with the inherited
        /// dimensions.
        /// </summary>
        public override object Clone()
        {
            return new U3_Profile(this);
        }
    }
}
