/*
 * Extends a 2D point so it can also describe an arc: a nonzero Radius and an angular Domain kept
 * in degrees turn the point into an arc center, converted from and back to Arc2D's radian domain.
 * GenerateContour37 passes the macro dimensions to the enclosing class's un_contour fourteen times
 * on the AME level for the given CCam, then adds a single hole to that CCam's Hole list. The
 * vertex calls run in outline order, from (0, 0) along the bottom edge to x = 2*macro.a + macro.b,
 * then back at height macro.g to x = 0.
 */
using System;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Cam.VMacroC
{
    internal partial class CMacro
    {
        /// <summary>
        /// Point2D subclass carrying optional arc data; with the default Radius of zero it stands
        /// for a plain point.
        /// </summary>
        private class Point2DCMacro : Point2D, ICloneable
        {
            #region Private
                double radius;
                AngleInDegreesInterval domain;
            #endregion

            #region Constructors
                /// <summary>
                /// Leaves Radius at zero, so IsArc returns false until Radius is set.
                /// </summary>
                public Point2DCMacro()
                {

                }

                /// <summary>
                /// Copies only the base coordinates via the Point2D property; Radius and Domain
                /// stay at their defaults, which is why Clone sets them afterward.
                /// </summary>
                public Point2DCMacro(Point2DCMacro point2D): base(point2D.Point2D)
                {
                    
                }

                public Point2DCMacro(Point2D point2D): base(point2D)
                {
                    
                }

                public Point2DCMacro(Arc2D arc2D)
                    : base(arc2D.Center)
                {
                    Radius = arc2D.Radius;
                    // Arc2D's domain is in radians, so each bound is scaled by 180/π; for example
                    // T0 = π/2 becomes 90 and T1 = π becomes 180.
                    Domain = new AngleInDegreesInterval(arc2D.Domain.T0 * 180.0 / Math.PI, arc2D.Domain.T1 * 180.0 / Math.PI);
                }
            #endregion

            #region public

                public Point2D Point2D
                {
                    // Returns this same instance rather than a new point, so a change made through
                    // it changes this object.
                    get { return this; }
                }
                public double Radius
                {
                    get { return radius; }
                    set { radius = value; }
                }
                public AngleInDegreesInterval Domain
                {
                    get { return domain; }
                    set { domain = value; }
                }

                public override object Clone()
                {
                    // The copy constructor carries over only the point, so the two lines below
                    // copy the arc data.
                    Point2DCMacro clone = new Point2DCMacro(this);
                    clone.Radius = Radius;
                    clone.Domain = Domain;
                    return clone;
                }

            #endregion

            #region Internal

                internal bool IsArc()
                {
                    // Exact comparison: any nonzero radius, including a negative one, counts as an
                    // arc.
                    return (Radius != 0.0);
                }

                public Arc2D ToArc2D()
                {
                    // Inverse of the Arc2D constructor: the degree bounds go back to radians, so
                    // 90 to 180 becomes π/2 to π.
                    return new Arc2D(Point2D, Radius, Utility.DegreesToRadians(Domain.T0), Utility.DegreesToRadians(Domain.T1));
                }

            #endregion
        }

        #region Methods

            /// <summary>
            /// With macro.a = 100, macro.b = 200 and macro.q = 20, the outline steps through x =
            /// 90, 100, 110 around the first opening and 290, 300, 310 around the second, with an
            /// overall width of 2*100 + 200 = 400.
            /// </summary>
            private void GenerateContour37(CCam pCam)
            {
                CamHole camHole = null;
                un_contour(pCam, Niveau.AME, 0, 0, 0, 0, 0, false, ContourChamfer.None,0, 0, 0, 0);
                un_contour(pCam, Niveau.AME, macro.a - macro.q / 2, 0, 0, 0, 0, false, ContourChamfer.None,0, 0, 0, 0);
                un_contour(pCam, Niveau.AME, macro.a - macro.q / 2, macro.c, 0, 0, 0, false, ContourChamfer.None,0, 0, 0, 0);
                // One of only two calls with a nonzero third argument (macro.q / 2) and the 0, 180
                // pair; it sits at x = macro.a, midway between the neighbouring vertices at
                // macro.a ± macro.q / 2 on y = macro.c, and the call at macro.a + macro.b repeats
                // the pattern.
                un_contour(pCam, Niveau.AME, macro.a, macro.c, macro.q / 2, 0, 180, false, ContourChamfer.None,0, 0, 0, 0);
                un_contour(pCam, Niveau.AME, macro.a + macro.q / 2, macro.c, 0, 0, 0, false, ContourChamfer.None,0, 0, 0, 0);
                // Drops by macro.d to y = macro.c - macro.d and runs across to macro.a + macro.b -
                // macro.q / 2 before rising back to macro.c.
                un_contour(pCam, Niveau.AME, macro.a + macro.q / 2, macro.c - macro.d, 0, 0, 0, false, ContourChamfer.None,0, 0, 0, 0);
                un_contour(pCam, Niveau.AME, macro.a + macro.b - macro.q / 2, macro.c - macro.d, 0, 0, 0, false, ContourChamfer.None,0, 0, 0, 0);
                un_contour(pCam, Niveau.AME, macro.a + macro.b - macro.q / 2, macro.c, 0, 0, 0, false, ContourChamfer.None,0, 0, 0, 0);
                un_contour(pCam, Niveau.AME, macro.a + macro.b, macro.c, macro.q / 2, 0, 180, false, ContourChamfer.None,0, 0, 0, 0);
                un_contour(pCam, Niveau.AME, macro.a + macro.b + macro.q / 2, macro.c, 0, 0, 0, false, ContourChamfer.None,0, 0, 0, 0);
                un_contour(pCam, Niveau.AME, macro.a + macro.b + macro.q / 2, 0, 0, 0, 0, false, ContourChamfer.None,0, 0, 0, 0);
                // After the second rise back down to y = 0, the outline runs to the full width
                // 2*macro.a + macro.b, then up to macro.g and back to x = 0, the x of the first
                // vertex.
                un_contour(pCam, Niveau.AME, 2*macro.a + macro.b, 0, 0, 0, 0, false, ContourChamfer.None,0, 0, 0, 0);
                un_contour(pCam, Niveau.AME, 2*macro.a + macro.b, macro.g, 0, 0, 0, false, ContourChamfer.None,0, 0, 0, 0);
                un_contour(pCam, Niveau.AME, 0, macro.g, 0, 0, 0, false, ContourChamfer.None,0, 0, 0, 0);
                /* Percage N° 0 */
                camHole = new CamHole();
                camHole.Ref = PercageRef.Haut;
                camHole.X = macro.e;
                // The hole's Y is measured down from the top height macro.g; for example macro.g =
                // 150 and macro.f = 30 give Y = 120, at X = macro.e.
                camHole.Y = macro.g - macro.f;
                camHole.Dia = macro.s;
                camHole.niv = Niveau.AME;
                camHole.Type = CamHoleType.P_NORMAL;
                pCam.Hole.Add(camHole);
            }

        #endregion
    }
}
