/*
 * Gives CMacro planar geometry helpers: a Euclidean distance, and Point2D wrappers that copy
 * coordinates into the coordinate or array overloads of CadAngle, CadPolar and CadInters and copy
 * results back. GetArcFrom2Points uses the intersections of two equal circles around two points as
 * candidate arc centres and returns one of the resulting arcs as a CamContour, picked by arc
 * length and a flag.
 */
using System;
using System.Reflection;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;

namespace ValvoNia.Cad.Cam.VMacroC
{
    [Obfuscation(Exclude = true, Feature = "controlflow")]
    partial class CMacro
    {
        /// <summary>
        /// Straight-line distance, for example (0,0) to (3,4) gives 5.
        /// </summary>
        internal static double CadDist(double x1, double y1, double x2, double y2)
        {
            return (Math.Sqrt((x2 - x1) * (x2 - x1) + (y2 - y1) * (y2 - y1)));
        }

        internal static double CadAngle(Point2D Pt1, Point2D Pt2)
        {
            return (CadAngle(Pt1.X, Pt1.Y, Pt2.X, Pt2.Y));
        }

        /// <summary>
        /// Coordinates go through locals because properties cannot be passed by ref; the moved
        /// values are then written back into Pt.
        /// </summary>
        internal static void CadPolar(ref Point2D Pt, double ang, double sp)
        {
            var y = Pt.Y;
            var x = Pt.X;
           
            CadPolar(ref x,ref y,ang,sp);

            Pt.X = x;
            Pt.Y = y;
        }

        /// <summary>
        /// The intersection is written into Ptr only when Ptr is not null; otherwise only the
        /// boolean result is returned.
        /// </summary>
        internal static bool CadInters(Point2D Pt1, Point2D Pt2, Point2D Pt3, Point2D Pt4, ref Point2D Ptr)
        {
            var Pta = new double[] {Pt1.X, Pt1.Y};
            var Ptb = new double[] {Pt2.X, Pt2.Y};
            var Ptc = new double[] {Pt3.X, Pt3.Y};
            var Ptd = new double[] {Pt4.X, Pt4.Y};
            var tmp = new double[] {0, 0};
            bool Res = CadInters(Pta, Ptb, Ptc, Ptd, ref tmp);
            if (Ptr != null)
            {
                Ptr.X = tmp[0];
                Ptr.Y = tmp[1];
            }

            return (Res);
        }

        /// <summary>
        /// Each point where circles of the given radius around both endpoints meet is a centre
        /// lying radius away from both points, so an arc around it joins the two points.
        /// </summary>
        internal CamContour GetArcFrom2Points(int edge, double x1, double y1, double x2, double y2, double radius, bool complementary=false)
        {
            var p1 = new Point3D(x1, y1, 0);
            Point3D p2;
            Point3D p3;
            Point3D p4;
            Arc3D arc1=null;
            Arc3D arc2=null;
            var circle1 = new Circle3D(p1, radius);
            p2 = new Point3D(x2, y2, 0);
            var circle2 = new Circle3D(p2, radius);
            CamContour cc1, cc2;
            var x = Circle3D.Intersection(circle1, circle2, out p3, out p4);
            // When the circles do not meet, both arcs stay null and the method returns null.
            if (x == CircleIntersectionType.TwoPoints || x == CircleIntersectionType.UniquePoint)
            {
                arc1 = new Arc3D(PlanarSurface.XY, p3, p1, p2, 0.1);
                arc2 = new Arc3D(PlanarSurface.XY, p4, p1, p2, 0.1);
            }

            cc1 = null;
            cc2 = null;
            if (arc1 != null)
            {
                var alpha1 = arc1.StartAngleInDegrees;
                var alpha2 = arc1.EndAngleInDegrees;
                // edge 1 gives 180 minus each angle and edge 3 gives 360 minus each angle, both
                // with start and end swapped; edge 2 adds 180; any other value keeps the angles.
                // For example, 30..60 with edge 1 becomes 120..150.
                switch (edge)
                {
                    case 0:
                        alpha1 = arc1.StartAngleInDegrees;
                        alpha2 = arc1.EndAngleInDegrees;
                        break;
                    case 1:
                        alpha1 = 180 - arc1.EndAngleInDegrees;
                        alpha2 = 180 - arc1.StartAngleInDegrees;
                        break;
                    case 2:
                        alpha1 = 180 + arc1.StartAngleInDegrees;
                        alpha2 = 180 + arc1.EndAngleInDegrees;
                        break;
                    case 3:
                        alpha1 = 360 - arc1.EndAngleInDegrees;
                        alpha2 = 360 - arc1.StartAngleInDegrees;
                        break;
                }

                while (alpha1 > 360) alpha1 -= 360;
                while (alpha1 < 0) alpha1 += 360;
                while (alpha2 > 360) alpha2 -= 360;
                while (alpha2 < 0) alpha2 += 360;
                cc1 = new CamContour(Niveau.AME, arc1.Center.X, arc1.Center.Y, 0.0, radius, alpha1, alpha2);
            }

            cc2 = null;
            if (arc2 != null)
            {
                var alpha1 = arc2.StartAngleInDegrees;
                var alpha2 = arc2.EndAngleInDegrees;
                cc2 = new CamContour(Niveau.AME, arc2.Center.X, arc2.Center.Y, 0.0, radius, alpha1, alpha2);
                // The edge remapping is not applied to arc2. For edges 1 and 2, cc2 is rebuilt
                // with its centre X offset by -99999.
                if (edge == 1 || edge == 2)
                    cc2 = new CamContour(Niveau.AME, -99999 + arc2.Center.X, arc2.Center.Y, 0.0, radius, alpha1, alpha2);
            }

            // By default the shorter arc's contour is returned and complementary returns the
            // longer one; on equal lengths arc1 counts as the longer.
            if (arc1 != null && arc2 != null)
                if (arc1.Domain.Length >= arc2.Domain.Length)
                {
                    if (complementary)
                        return cc1;
                    return cc2;
                }
                else
                {
                    if (complementary)
                        return cc2;
                    return cc1;
                }

            if (arc1 != null && arc2 == null)
                return cc1;
            if (arc1 == null && arc2 != null)
                return cc2;

            return null;
        }
    }
}
