using System;
using System.Collections.Generic;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Graphics;
using Jalvavel.Graphics.Solids;
using ToolsMath = ValvoNia.Base.Tools.Math;

namespace ValvoNia.Cad.Cam3D.BaseData

{
    /// <summary>
    /// Defines a type of z profile that is describing of two combined c profiles, 
    /// one normal the other flipped about the Y axis
    /// 
    ///                 |----------A-----------|
    ///
    ///                
    ///                                 {
    ///                                 }
    ///                 _____________ {
    ///                                 }
    ///            _____|              { 
    ///            |                    }
    ///            |                    }
    ///            |                    } 
    ///            |                    { H
    ///            |______              }
    ///                   |             {
    ///                   |             }
    ///             ______|             }
    ///             |                    
    ///             |             
    ///                                 
    ///
    ///              <--->            D  
    ///              <--->            C
    ///                      <-------------------->
    ///                                 E            
    ///
    ///                  <----->        S           
    ///                      <-------------->       B
    ///
    ///              X------^---X
    ///                     |
    ///                     Web.Plane
    ///              
    /// 
    ///                                    
    /// </summary>
    public class Z1_Profile : Z_Profile
    {
        #region Properties
        /// <summary>
        /// A radius eccentric with the web's curve, when non-zero both web's
        /// radius and flange's radius are changed
        /// </summary>
        protected double r;
        public double R
        {
            get { return r; }
            set { r = value; }
        }


        /// <summary>
        /// A radius eccentric with the flange's curve, when non-zero only 
        /// flange's radius are changed
        /// </summary>
        protected double r1;
        public double R1
        {
            get { return r1; }
            set { r1 = value; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Default constructor
        /// </summary>
        public Z1_Profile() : base()
        {
            r = 0;
            r1 = 0;
            subType = SectionSubType.Z1;
        }

        /// <summary>
        /// Constructor using parameters H, B, C, A, E, R, R1
        /// </summary>
        /// <param name="values">A set of parameters</param>
        public Z1_Profile(params double[] values)
            : this()
        {
            // A null or empty array leaves every dimension at the base defaults with both radii
            // set to zero.
            if (values != null && values.Length != 0)
            {
                // Values are read in order H, B, A, E, C, R, R1. Any value not supplied keeps the
                // default set by the default constructor.
                h = values.Length >= 1 ? values[0] : h;
                b = values.Length >= 2 ? values[1] : b;
                a = values.Length >= 3 ? values[2] : a;
                e = values.Length >= 4 ? values[3] : e;
                c = values.Length >= 5 ? values[4] : c;
                r = values.Length >= 6 ? values[5] : r;
                r1 = values.Length >= 7 ? values[6] : r1;
            }
        }

        #endregion

        /// <summary>
        /// Constructor with parameters which is an exist object
        /// </summary>
        /// <param name="clone">An exist object</param>
        public Z1_Profile(Z1_Profile clone) : base(clone)
        {
            this.r = clone.R;
            this.r1 = clone.R1;
        }

        #region AbstractMethods

        /// <summary>
        /// True if the profile will use considering the radius between
        /// web/flange curves, false if will use the web/flange lines only
        /// </summary>
        /// <returns></returns>
        public override bool HasRealProfile()
        {
            return true;
        }

        /// <summary>
        /// Returns the web thickness maintaining the rule of being with no radius 
        /// </summary>
        /// <param name="includeRadius"> include radius if true </param>
        /// <returns>
        /// If <paramref name="includeRadius"/> is false it will return the thickness
        /// of the web considering the shape of the profile, otherwise it will return its
        /// original size as defined in the profile defitions
        /// </returns>
        public override double GetWebThickness(bool includeRadius)
        {
            // Including the radius adds R on both sides of the web, since a fillet sits on each
            // face. Example: A = 6, R = 8 gives 22.
            if (includeRadius)
                return 2 * r + a;
            return a;
        }

        /// <summary>
        ///  Returns the flange thickness removing the radius if <paramref name="removeRadius"/> is true
        /// </summary>
        /// <param name="removeRadius"> removeRadius if true </param>
        public override double GetFlangeThickness(bool removeRadius)
        {
            // Removing the flange radius subtracts R1 from E; this goes negative when R1 > E.
            if (removeRadius)
                return e - r1;
            return e;
        }
        /// <summary>
        ///  Returns the minimum flange thickness removing the radius if <paramref name="removeRadius"/> is true
        /// </summary>
        /// <param name="removeRadius"> removeRadius if true </param>
        public override double GetMinFlangeThickness(bool removeRadius)
        {
            if (removeRadius)
                return e - r1;
            return e;
        }

        /// <summary>
        /// Returns the flange inner radius
        /// </summary>
        public override double GetFlangeRadius()
        {
            return r1;
        }

        /// <summary>
        /// Returns the flange thickness considering the web's radius
        /// </summary>
        /// <param name="includeRadius">Include radius if true</param>
        public override double GetMaxFlangeThickness(bool includeRadius)
        {
            // Including the radius adds only one web fillet R to E, because the flange meets the
            // web on one side only.
            if (includeRadius)
                return e + r;
            return e;
        }

        /// <summary>
        /// Returns the web inner radius
        /// </summary>
        public override double GetWebRadius()
        {
            return r;
        }

        /// <summary>
        /// Returns the maximum thickness at <paramref name="point"/> location 
        /// based on given <paramref name="radius"/> and <paramref name="plane"/>
        /// </summary>
        /// <param name="point">Three-dimensional pooint where the thickness is obtained</param>
        /// <param name="radius">Tool radius</param>
        /// <param name="plane">Part plane</param>
        /// <param name="useRealProfile">Use real profile if true</param>
        public override double GetThickness(Point3D point, double radius, PartPlane plane, bool useRealProfile)
        {
            /*
             
                                      _____________ 
                                     |                  
                                ___  |              <-------------
             ^                  ^  |_______            ^
             |                  |    _______            _
           Z |                  | S |       |           <  r
                                |   |        >         _  
                                | B |      /           |  
                                |   |_____/            v
                                | S |       |
                              ___  |_______|
         y------->                 |
                                   |
                                ___|
                             S /<--->\
                                 >m<
                          Z / | >z< | \Y

                S - Side position
                B - Web Thickness
                m - Tool point below radius limit
                     (Radius where the z axis is) 
                z - Tool point above R limit (included)
             */
            double thickness = 0;
            // Any plane other than the four handled here returns a thickness of zero.
            switch (plane)
            {
                case PartPlane.BottomFlange:
                    if (!useRealProfile)
                        thickness = GetFlangeThickness(false);
                    else
                    {
                        // illustrated m zone
                        if (point.Z - radius < GetWebThickness(true))
                            thickness = GetMaxFlangeThickness(true);
                        else
                            thickness = GetFlangeThickness(false);
                    }
                    break;
                case PartPlane.TopFlange:
                    if (!useRealProfile)
                        thickness = GetFlangeThickness(false);
                    else
                    {
                        // The top flange lies on the negative Z side, so the test is mirrored: the
                        // tool edge point.Z + radius is compared with the negative of the
                        // web-plus-fillet width.
                        if (point.Z + radius > -GetWebThickness(true))
                            thickness = GetMaxFlangeThickness(true);
                        else
                            thickness = GetFlangeThickness(false);
                    }
                    break;
                case PartPlane.FrontWeb:
                case PartPlane.BackWeb:
                    if (!useRealProfile)
                        thickness = GetWebThickness(false);
                    else
                    {
                        // On a web face, a tool whose far edge passes into the flange-plus-fillet
                        // band of either flange sees the web plus both fillets (2R + A). Example: H =
                        // 200, E = 10, R = 8 puts the limits at Y = 82 and Y = -82.
                        if (point.Y + radius > h / 2 - GetMaxFlangeThickness(true) || point.Y - radius < -h / 2 + GetMaxFlangeThickness(true))
                            thickness = GetWebThickness(true);
                        else
                            thickness = GetWebThickness(false);
                    }
                    break;
            }

            return thickness;

        }
       
        /// <summary>
        /// True if the current Profile's parameters are equal to the 
        /// <paramref name="otherProfile"/> within a given <paramref name="precision"/> distance
        /// </summary>
        /// <param name="otherProfile">Other Profile</param>
        /// <param name="precision">Precision</param>
        public override bool IsEqual(Profile otherProfile, double precision = 0.0001)
        {
            // Profiles of another type never compare equal, even when all shared dimensions match.
            if (otherProfile is Z1_Profile z1)
                return base.IsEqual(z1, precision)
                    && Math.Abs(r - z1.R) < precision
                    && Math.Abs(r1 - z1.R1) < precision;

            return false;
        }

        /// <summary>
        /// Returns the Profile's contour as a Face3D object, the plane where the 
        /// points are generated is the XY plane in its original position
        /// - useRealProfile == true includes fillet zones between web and flange
        /// - useRealProfile == false sharp zones between web and flange
        /// </summary>
        /// <param name="useRealProfile">Use real profile if true</param>
        /// <param name="precision">Precision</param>
        protected internal override Face3D GetContour(bool useRealProfile, double precision = 0.000001)
        {
            // Without fillets the sharp outline of the base Z shape is used unchanged.
            if (!useRealProfile)
                return base.GetContour(useRealProfile, precision);

            Face3D contourFace = new Face3D();

            List<ICurve3D> curves = new List<ICurve3D>();

            // Dimensions are rounded to 1e-6 before use so that segment end points computed along
            // different paths meet exactly and the outline closes.
            double difBy2 = ToolsMath.Round(H / 2, 0.000001, false);
            double B = ToolsMath.Round(this.B, 0.000001, false);
            double C = ToolsMath.Round(this.C, 0.000001, false);
            double ewby2 = ToolsMath.Round(A / 2, 0.000001, false);

            double E = ToolsMath.Round(base.E, 0.000001, false);
            double R = ToolsMath.Round(this.R, 0.000001, false);
            double R1 = ToolsMath.Round(this.R1, 0.000001, false);

            double Ri = 0;

            // When the flange fillet radius R1 exceeds the flange thickness E, the fillet cannot
            // end tangent on the flange face, so Ri is the half-chord where a circle of radius R1,
            // centred R1 inside the tip, crosses the flange line: sqrt(R1^2 - (R1 - E)^2).
            // Example: R1 = 10 and E = 6 give sqrt(100 - 16) = 9.17.
            if (R1 > E)
            {
                // Ri is only computed when R1 > E, so the square root always has a positive
                // argument here; every other branch leaves Ri at zero and must not read it.
                Ri = ToolsMath.Round(Math.Sqrt(Math.Pow(R1, 2) - Math.Pow(-E + R1, 2)), precision, false);
            }

            //FIRST LINE
            Segment3D sgm1 = new Segment3D(0, -difBy2, -ewby2, 0, difBy2 - E - R, -ewby2);
            curves.Add(sgm1);

            //INNER CURVE 1
            //R BOTTOM
            if (R > 0)
            {
                Arc3D a = new Arc3D(PlanarSurface.ZY, new Point3D(0, difBy2 - E - R, -ewby2 - R), R, 0, Math.PI/2);
                curves.Add(a);
            }

            //BOTTOM FLANGE CURVE
            if (R1 > E)
            {
                Segment3D sgm3 = new Segment3D(0, difBy2 - E, -ewby2 - R, 0, difBy2 - E, -C + ewby2 + Ri);
                curves.Add(sgm3);
            }
            else
            {
                Segment3D sgm3 = new Segment3D(0, difBy2 - E, -ewby2 - R, 0, difBy2 - E, -C + ewby2 + R1);
                curves.Add(sgm3);
            }

            //R
            if (R1 > 0)
            {
                // When R1 <= E, the tip fillet is a quarter arc of radius R1 that lies tangent to
                // both faces inside the flange thickness.
                if (R1 <= E)
                {
                    Arc3D a = new Arc3D(PlanarSurface.ZY, new Point3D(0, difBy2 - E + R1, -C + ewby2 + R1), R1, Math.PI, Math.PI * 3 / 2);
                    curves.Add(a);
                }
                else
                {
                    //RI
                    Circle3D circle1 = new Circle3D(new PlanarSurface(Point3D.Origin, Vector3D.AxisX), new Point3D(0, difBy2 - E, -C + ewby2 + Ri), R1);
                    Circle3D circle2 = new Circle3D(new PlanarSurface(Point3D.Origin, Vector3D.AxisX), new Point3D(0, difBy2, -C + ewby2), R1);

                    Point3D intersection1 = null;
                    Point3D intersection2 = null;

                    // When the circles do not meet at two points, a quarter arc of radius E,
                    // centred on the flange outer line, is used instead.
                    if (Circle3D.Intersection(circle1, circle2, out intersection1, out intersection2) == CircleIntersectionType.TwoPoints)
                    {
                        //R1
                        if (intersection1.Y > difBy2 || intersection2.Y > difBy2)
                        {
                            if (intersection1.Y > difBy2)
                            {
                                // This arc constructor takes a centre, start and end point; the
                                // trailing 0.1 is passed as the library expects for it.
                                Arc3D f = new Arc3D(intersection1, new Point3D(0, difBy2 - E, -C + ewby2 + Ri), new Point3D(0, difBy2, -C + ewby2), 0.1);
                                curves.Add(f);
                            }
                            else
                            {
                                Arc3D f = new Arc3D(intersection2, new Point3D(0, difBy2 - E, -C + ewby2 + Ri), new Point3D(0, difBy2, -C + ewby2), 0.1);
                                curves.Add(f);
                            }
                        }
                        else
                        {
                            Arc3D a = new Arc3D(PlanarSurface.ZY, new Point3D(0, difBy2, -C + ewby2 + E), E, Math.PI, Math.PI * 3 / 2);
                            curves.Add(a);
                        }
                    }
                    // TANGENT
                    else
                    {
                        Arc3D a = new Arc3D(PlanarSurface.ZY, new Point3D(0, difBy2, -C + ewby2 + E), E, Math.PI, Math.PI * 3 / 2);
                        curves.Add(a);
                    }
                }
            }

            // A short closing segment across the tip end is needed only when R1 < E; with R1 == E
            // the arc already reaches the outer face, and with R1 > E the arc branch ends on it.
            if (R1 < E)
            {
                Segment3D s = new Segment3D(0, difBy2 - E + R1, -C + ewby2, 0, difBy2, -C + ewby2);
                curves.Add(s);
            }

            // Outer face of the top flange, from the tip back to the outer web face at Z = A/2.
            Segment3D sgm5 = new Segment3D(0, difBy2, -C + ewby2, 0, difBy2, ewby2);
            curves.Add(sgm5);

            //OUTTER CURVE
            Segment3D sgm6 = new Segment3D(0, difBy2, ewby2, 0, -difBy2 + E + R, ewby2);
            curves.Add(sgm6);

            //R BOTTOM
            if (R > 0)
            {
                Arc3D a = new Arc3D(PlanarSurface.ZY, new Point3D(0, -difBy2 + E + R, ewby2 + R), R, Math.PI, Math.PI * 3 / 2);
                curves.Add(a);
            }

            //BOTTOM FLANGE CURVE
            if (R1 > E)
            {
                Segment3D sgm7 = new Segment3D(0, -difBy2 + E, ewby2 + R, 0, -difBy2 + E, B - ewby2 - Ri);
                curves.Add(sgm7);
            }
            else
            {
                Segment3D sgm7 = new Segment3D(0, -difBy2 + E, ewby2 + R, 0, -difBy2 + E, B - ewby2 - R1);
                curves.Add(sgm7);
            }

            //R
            if (R1 > 0)
            {
                if(R1 <= E)
                {
                    Arc3D a = new Arc3D(PlanarSurface.ZY, new Point3D(0, -difBy2 + E - R1, B - ewby2 - R1), R1, 0, Math.PI / 2);
                    curves.Add(a);
                }
                else
                {
                    //RI
                    Circle3D circle1 = new Circle3D(new PlanarSurface(Point3D.Origin, Vector3D.AxisX), new Point3D(0, -difBy2 + E, B - ewby2 - Ri), R1);
                    Circle3D circle2 = new Circle3D(new PlanarSurface(Point3D.Origin, Vector3D.AxisX), new Point3D(0, -difBy2, B - ewby2), R1);

                    Point3D intersection1 = null;
                    Point3D intersection2 = null;

                    if (Circle3D.Intersection(circle1, circle2, out intersection1, out intersection2) == CircleIntersectionType.TwoPoints)
                    {
                        //R1  
                        if (intersection1.Y < -difBy2 || intersection2.Y < -difBy2)
                        {
                            if (intersection1.Y < -difBy2)
                            {
                                Arc3D f = new Arc3D(intersection1, new Point3D(0, -difBy2, B - ewby2), new Point3D(0, -difBy2 + E, B - ewby2 - Ri), 0.1);
                                curves.Add(f);
                            }
                            else
                            {
                                Arc3D f = new Arc3D(intersection2, new Point3D(0, -difBy2, B - ewby2), new Point3D(0, -difBy2 + E, B - ewby2 - Ri), 0.1);
                                curves.Add(f);
                            }
                        }
                        else
                        {
                            Arc3D a = new Arc3D(PlanarSurface.ZY, new Point3D(0, -difBy2, B - E - ewby2), E, 0, Math.PI / 2);
                            curves.Add(a);
                        }
                    }
                    //TANGENT
                    else
                    {
                        // This fallback centres on (B - E - A/2), the same as the matching branch
                        // above.
                        Arc3D a = new Arc3D(PlanarSurface.ZY, new Point3D(0, -difBy2, B - E - ewby2), E, 0, Math.PI / 2);
                        curves.Add(a);
                    }
                }
            }

            // Same rule as for the top tip: the closing segment is added only when R1 < E.
            if (R1 < E)
            {
                Segment3D s = new Segment3D(0, -difBy2 + E - R1, B - ewby2, 0, -difBy2, B - ewby2);
                curves.Add(s);
            }

            Segment3D sgm_final = new Segment3D(0, -difBy2, B - ewby2, 0, -difBy2, -ewby2);
            curves.Add(sgm_final);

            //OUTLINE
            contourFace.Outline = new Path3D(curves, false);
            contourFace.Outline.Round(precision);

            return contourFace;
        }

        public override Profile_Category GetProfileCategory()
        {
            return Profile_Category.Z;
        }
        #endregion

        #region ToolingSolids

        /// <summary>
        /// Gets Solids based on <paramref name="length"/> for FrontWeb Plane SurfaceTooling
        /// </summary>
        /// <param name="length">Length of tool</param>
        /// <param name="edgeGap">Gap</param>
        /// <param name="wsGap">Gap</param>
        /// <param name="precision">Precision</param>
        protected override List<ToolingSolid> GetFrontWebSurfaceToolingSolids(double length, double edgeGap = 0,
            double wsGap = 0, double precision = 1E-06, List<PartBreak> breaks = null)
        {
            List<ToolingSolid> junctionPlanes = new List<ToolingSolid>();
            //Solid
            ToolingSolid toolingSolid = new ToolingSolid(PartPlane.FrontWeb);
            toolingSolid.ToolingType = ToolingSolidType.SurfaceTooling;
            ExtrudedSolid solid = new ExtrudedSolid();
            // The front web solid lies on the Z = +A/2 face and is extruded by -A, back through
            // the web thickness without fillets.
            solid.Extrusion = new Vector3D(0, 0, -GetWebThickness(false));
            solid.Extrusion.Round(precision, false);
            Path3D path = new Path3D();
            path.Curves.Add(new Segment3D(0, H / 2, A / 2, length, H / 2, A / 2));
            // The face stops at -H/2 + E + R, above the bottom flange and its web fillet, but runs
            // to H/2 at the top where the flange leaves this face open.
            path.Curves.Add(new Segment3D(length, H / 2, A / 2, length, -H / 2 + E + R, A / 2));
            path.Curves.Add(new Segment3D(length, -H / 2 + E + R, A / 2, 0, -H / 2 + E + R, A / 2));
            path.Curves.Add(new Segment3D(0, -H / 2 + E + R, A / 2, 0, H / 2, A / 2));
            path.Round(precision);
            solid.Face = new Face3D(path);

            toolingSolid.Solid = solid;
            junctionPlanes.Add(toolingSolid);
            return junctionPlanes;
        }

        /// <summary>
        /// Gets Solids based on <paramref name="length"/> for BackWeb Plane SurfaceTooling
        /// </summary>
        /// <param name="length">Length of tool</param>
        /// <param name="edgeGap">Gap</param>
        /// <param name="wsGap">Gap</param>
        /// <param name="precision">Precision</param>
        protected override List<ToolingSolid> GetBackWebSurfaceToolingSolids(double length, double edgeGap = 0,
            double wsGap = 0, double precision = 1E-06, List<PartBreak> breaks = null)
        {
            List<ToolingSolid> junctionPlanes = new List<ToolingSolid>();
            //Solid
            ToolingSolid toolingSolid = new ToolingSolid(PartPlane.BackWeb);
            toolingSolid.ToolingType = ToolingSolidType.SurfaceTooling;
            ExtrudedSolid solid = new ExtrudedSolid();
            solid.Extrusion = new Vector3D(0, 0, GetWebThickness(false));
            solid.Extrusion.Round(precision, false);
            Path3D path = new Path3D();
            // This is a mirror of the front web: it is open at the bottom and stops E + R below
            // the top.
            path.Curves.Add(new Segment3D(0, H / 2 - E - R, -A / 2, length, H / 2 - E - R, -A / 2));
            path.Curves.Add(new Segment3D(length, H / 2 - E - R, -A / 2, length, -H / 2, -A / 2));
            path.Curves.Add(new Segment3D(length, -H / 2, -A / 2, 0, -H / 2, -A / 2));
            path.Curves.Add(new Segment3D(0, -H / 2, -A / 2, 0, H / 2 - E - R, -A / 2));
            path.Round(precision);
            solid.Face = new Face3D(path);

            toolingSolid.Solid = solid;
            junctionPlanes.Add(toolingSolid);
            return junctionPlanes;
        }

        /// <summary>
        /// Gets Solids based on <paramref name="length"/> for TopFlange Plane SurfaceTooling
        /// </summary>
        /// <param name="length">Length of tool</param>
        /// <param name="edgeGap">Gap</param>
        /// <param name="wsGap">Gap</param>
        /// <param name="precision">Precision</param>
        protected override List<ToolingSolid> GetTopFlangeSurfaceToolingSolids(double length, double edgeGap = 0,
            double wsGap = 0, double precision = 1E-06, List<PartBreak> breaks = null)
        {

            List<ToolingSolid> junctionPlanes = new List<ToolingSolid>();
            ToolingSolid toolingSolid = new ToolingSolid(PartPlane.TopFlange);
            toolingSolid.ToolingType = ToolingSolidType.SurfaceTooling;
            //Solid
            ExtrudedSolid solid = new ExtrudedSolid();
            // Top flange solids are extruded from Y = H/2 downward by E; bottom flange solids are
            // extruded from -H/2 upward.
            solid.Extrusion = new Vector3D(0, -GetFlangeThickness(false), 0);
            solid.Extrusion.Round(precision, false);
            Path3D path = new Path3D();
            path.Curves.Add(new Segment3D(0, H / 2, -C + A / 2, length,H/2, -C + A / 2));
            path.Curves.Add(new Segment3D(length, H / 2, -C + A / 2, length, H / 2, A / 2));
            path.Curves.Add(new Segment3D(length, H / 2, A / 2, 0, H / 2, A / 2));
            path.Curves.Add(new Segment3D(0, H / 2, A / 2, 0, H / 2, -C + A / 2));
            path.Round(precision);
            solid.Face = new Face3D(path);
            toolingSolid.Solid = solid;
            junctionPlanes.Add(toolingSolid);
            return junctionPlanes;
        }

        /// <summary>
        /// Gets Solids based on <paramref name="length"/> for BottomFlange Plane SurfaceTooling
        /// </summary>
        /// <param name="length">Length of tool</param>
        /// <param name="edgeGap">Gap</param>
        /// <param name="wsGap">Gap</param>
        /// <param name="precision">Precision</param>
        protected override List<ToolingSolid> GetBottomFlangeSurfaceToolingSolids(double length, double edgeGap = 0,
            double wsGap = 0, double precision = 1E-06, List<PartBreak> breaks = null)
        {
            List<ToolingSolid> junctionPlanes = new List<ToolingSolid>();
            ToolingSolid toolingSolid = new ToolingSolid(PartPlane.BottomFlange);
            toolingSolid.ToolingType = ToolingSolidType.SurfaceTooling;
            //Solid
            ExtrudedSolid solid = new ExtrudedSolid();
            solid.Extrusion = new Vector3D(0, GetFlangeThickness(false), 0);
            solid.Extrusion.Round(precision, false);
            Path3D path = new Path3D();
            path.Curves.Add(new Segment3D(0, -H / 2, -A / 2, length, -H / 2, -A / 2));
            path.Curves.Add(new Segment3D(length, -H / 2, -A / 2, length, -H / 2, B - A / 2));
            path.Curves.Add(new Segment3D(length, -H / 2, B - A / 2, 0, -H / 2, B - A / 2));
            path.Curves.Add(new Segment3D(0, -H / 2, B - A / 2, 0, -H / 2, -A / 2));
            path.Round(precision);
            solid.Face = new Face3D(path);
            toolingSolid.Solid = solid;
            junctionPlanes.Add(toolingSolid);
            return junctionPlanes;
        }

        /// <summary>
        /// Gets Solids based on <paramref name="length"/> for FrontWeb Plane Boring
        /// </summary>
        /// <param name="length">Length of tool</param>
        /// <param name="edgeGap">Gap</param>
        /// <param name="wsGap">Gap</param>
        /// <param name="precision">Precision</param>
        protected override List<ToolingSolid> GetFrontWebThroughToolingSolids(double length, double edgeGap = 0,
            double wsGap = 0, double precision = 1E-06, List<PartBreak> breaks = null)
        {
            List<ToolingSolid> junctionPlanes = new List<ToolingSolid>();
            //Solid
            ToolingSolid toolingSolid = new ToolingSolid(PartPlane.FrontWeb);
            toolingSolid.ToolingType = ToolingSolidType.All;
            ExtrudedSolid solid = new ExtrudedSolid();
            solid.Extrusion = new Vector3D(0, 0, -GetWebThickness(false));
            solid.Extrusion.Round(precision, false);
            Path3D path = new Path3D();
            // Through-cut web solids stop E + R short of both ends, leaving the flanges and web
            // fillets out of the cut.
            path.Curves.Add(new Segment3D(0, H / 2 - E - R, A / 2, length, H / 2 - E - R, A / 2));
            path.Curves.Add(new Segment3D(length, H / 2 - E - R, A / 2, length, -H / 2 + E + R, A / 2));
            path.Curves.Add(new Segment3D(length, -H / 2 + E + R, A / 2, 0, -H / 2 + E + R, A / 2));
            path.Curves.Add(new Segment3D(0, -H / 2 + E + R, A / 2, 0, H / 2 - E - R, A / 2));
            path.Round(precision);
            solid.Face = new Face3D(path);

            toolingSolid.Solid = solid;
            junctionPlanes.Add(toolingSolid);
            return junctionPlanes;
        }

        /// <summary>
        /// Gets Solids based on <paramref name="length"/> for BackWeb Plane Boring
        /// </summary>
        /// <param name="length">Length of tool</param>
        /// <param name="edgeGap">Gap</param>
        /// <param name="wsGap">Gap</param>
        /// <param name="precision">Precision</param>
        protected override List<ToolingSolid> GetBackWebThroughToolingSolids(double length, double edgeGap = 0,
            double wsGap = 0, double precision = 1E-06, List<PartBreak> breaks = null)
        {
            List<ToolingSolid> junctionPlanes = new List<ToolingSolid>();
            //Solid
            ToolingSolid toolingSolid = new ToolingSolid(PartPlane.BackWeb);
            toolingSolid.ToolingType = ToolingSolidType.All;
            ExtrudedSolid solid = new ExtrudedSolid();
            solid.Extrusion = new Vector3D(0, 0, GetWebThickness(false));
            solid.Extrusion.Round(precision, false);
            Path3D path = new Path3D();
            path.Curves.Add(new Segment3D(0, H / 2 - E - R, -A / 2, length, H / 2 - E - R, -A / 2));
            path.Curves.Add(new Segment3D(length, H / 2 - E - R, -A / 2, length, -H / 2 + E + R, -A / 2));
            path.Curves.Add(new Segment3D(length, -H / 2 + E + R, -A / 2, 0, -H / 2 + E + R, -A / 2));
            path.Curves.Add(new Segment3D(0, -H / 2 + E + R, -A / 2, 0, H / 2 - E - R, -A / 2));
            path.Round(precision);
            solid.Face = new Face3D(path);

            toolingSolid.Solid = solid;
            junctionPlanes.Add(toolingSolid);
            return junctionPlanes;
        }

        /// <summary>
        /// Gets Solids based on <paramref name="length"/> for TopFlange Plane Boring
        /// </summary>
        /// <param name="length">Length of tool</param>
        /// <param name="edgeGap">Gap</param>
        /// <param name="wsGap">Gap</param>
        /// <param name="precision">Precision</param>
        protected override List<ToolingSolid> GetTopFlangeThroughToolingSolids(double length, double edgeGap = 0,
            double wsGap = 0, double precision = 1E-06, List<PartBreak> breaks = null)
        {
            List<ToolingSolid> junctionPlanes = new List<ToolingSolid>();
            //Solid
            ToolingSolid toolingSolid = new ToolingSolid(PartPlane.TopFlange)
            {
                ToolingType = ToolingSolidType.ThroughTooling
            };
            ExtrudedSolid solid = new ExtrudedSolid();
            solid.Extrusion = new Vector3D(0, -GetFlangeThickness(false), 0);
            solid.Extrusion.Round(precision, false);
            Path3D path = new Path3D();
            // The through-cut top flange stops R1 from the tip and R from the web face, so neither
            // fillet is cut.
            path.Curves.Add(new Segment3D(0, H / 2, -C + A / 2 + R1, length, H / 2, -C + A / 2 + R1));
            path.Curves.Add(new Segment3D(length, H / 2, -C + A / 2 + R1, length, H / 2, -A / 2 - R));
            path.Curves.Add(new Segment3D(length, H / 2, -A / 2 - R, 0, H / 2, -A / 2 - R));
            path.Curves.Add(new Segment3D(0, H / 2, -A / 2 - R, 0, H / 2, -C + A / 2 + R1));
            path.Round(precision);
            solid.Face = new Face3D(path);

            toolingSolid.Solid = solid;
            junctionPlanes.Add(toolingSolid);
            return junctionPlanes;
        }

        /// <summary>
        /// Gets Solids based on <paramref name="length"/> for BottomFlange Plane Boring
        /// </summary>
        /// <param name="length">Length of tool</param>
        /// <param name="edgeGap">Gap</param>
        /// <param name="wsGap">Gap</param>
        /// <param name="precision">Precision</param>
        protected override List<ToolingSolid> GetBottomFlangeThroughToolingSolids(double length, double edgeGap = 0,
            double wsGap = 0, double precision = 1E-06, List<PartBreak> breaks = null)
        {
            List<ToolingSolid> junctionPlanes = new List<ToolingSolid>();
            //Solid
            ToolingSolid toolingSolid = new ToolingSolid(PartPlane.BottomFlange);
            toolingSolid.ToolingType = ToolingSolidType.ThroughTooling;
            ExtrudedSolid solid = new ExtrudedSolid();
            solid.Extrusion = new Vector3D(0, GetFlangeThickness(false), 0);
            solid.Extrusion.Round(precision, false);
            Path3D path = new Path3D();
            // The through-cut bottom flange runs from the web fillet edge A/2 + R out to R1 short
            // of the tip at B - A/2.
            path.Curves.Add(new Segment3D(0, -H / 2, A / 2 + R, length, -H / 2, A / 2 + R));
            path.Curves.Add(new Segment3D(length, -H / 2, A / 2 + R, length, -H / 2, B - A / 2 - R1));
            path.Curves.Add(new Segment3D(length, -H / 2, B - A / 2 - R1, 0, -H / 2, B - A / 2 - R1));
            path.Curves.Add(new Segment3D(0, -H / 2, B - A / 2 - R1, 0, -H / 2, A / 2 + R));
            path.Round(precision);
            solid.Face = new Face3D(path);

            toolingSolid.Solid = solid;
            junctionPlanes.Add(toolingSolid);
            return junctionPlanes;
        }
        #endregion

        #region Override

        /// <summary>
        /// Clones the Profile into a new object having different reference in memory
        /// </summary>
        /// <returns> New Object</returns> 
        public override object Clone()
        {
            // The copy constructor copies the base fields and both radii into a new instance.
            return new Z1_Profile(this);
        }
        
        #endregion

    }
}
