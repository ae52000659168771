/*
 * Geometry helpers for the macro processor that work only on their arguments and share no state.
 * They compute an arc centre from two endpoints and a signed radius, fit a fillet arc into the
 * corner of two lines, mirror an arc across a vertical or horizontal line, offset a point in polar
 * form, measure a direction, and intersect two segments. Results go into ref parameters or into
 * the caller's Arc2D objects, which must already exist. GetArcCenter, CadPolar and CadAngle work
 * in degrees, while the arc domains that are stored are radian intervals.
 */
using System;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam.VMacroC;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Macro;
using ValvoNia.Cad.Macro.Ini;

namespace ValvoNia.Cad.Cam.VMacroC
{
    [System.Reflection.Obfuscation(Exclude=true, Feature="controlflow")]
    partial class CMacro
    {
        //Calcolo le coordinate del centro dell'arco
        private void GetArcCenter(ref double xCentre, ref double yCentre, double xDeb, double yDeb, double xFin, double yFin, double signedRadius)
        {
            double d1;
            double ang = default(double);
            // Half the chord between the start and end points; for example, (4,0) to (0,0) gives
            // 2.
            double halfDist = Math.Sqrt(Math.Pow((xDeb - xFin), 2) + Math.Pow((yDeb - yFin), 2)) / 2;
            // Distance from the chord midpoint to the centre, by Pythagoras; Abs keeps Sqrt
            // defined when the radius is shorter than half the chord. With radius 2.5 and half
            // chord 2, d1 is 1.5.
            d1 = Math.Sqrt(Math.Abs(Math.Pow(signedRadius, 2) - Math.Pow(halfDist, 2)));
            // Direction in degrees from the end point toward the start point.
            ang = Math.Atan2(yDeb - yFin, (xDeb - xFin)) * 180.0 / Math.PI;
            // A negative radius picks the other of the two possible centres: negating both
            // halfDist and the angle keeps the midpoint term and flips only the perpendicular d1
            // term.
            if (signedRadius < 0)
            {
                halfDist = halfDist * -1;
                ang = ang - 180.0;
            }
            ang = CCam.modulo360(ang);
            ang = (ang / 180 * Math.PI);
            // Worked example: start (4,0), end (0,0), radius 2.5 gives centre (2,-1.5); radius
            // -2.5 gives ang -180 and centre (2,1.5).
            xCentre = xFin + (halfDist * Math.Cos(ang)) + (d1 * Math.Sin(ang));
            yCentre = yFin + (halfDist * Math.Sin(ang)) - (d1 * Math.Cos(ang));
        }
        
        //Calcolo raccordo tra due rette
        private bool CadFilletArc(Point2D Pt1, Point2D Pt2, Point2D Pt3, double dblRadius, Arc2D ArcRes, bool blnInDegree)
        {
            // Both vectors start at the corner Pt2 and point along the legs toward Pt1 and Pt3.
            Vector2D vec1 = new Vector2D(new Segment2D(Pt2, Pt1));
            Vector2D vec2 = new Vector2D(new Segment2D(Pt2, Pt3));
            // Colinear legs (tolerance 0.0001) admit no fillet, so false is returned before ArcRes
            // is touched.
            if (Vector2D.AreColinear(vec1, vec2, 0.0001) == false)
            {
                ArcRes.Radius = dblRadius;
                vec1.Normalize();
                vec2.Normalize();
                // Calculate angles
                double ang1;
                double ang2;
                // Adding PI shifts both Atan2 results into (0, 2π]; the shift is the same for
                // both, so their difference is unchanged.
                ang1 = System.Math.Atan2(vec1.Y, vec1.X) + Math.PI;
                ang2 = System.Math.Atan2(vec2.Y, vec2.X) + Math.PI;
                double dAlfa;
                double alfaAngle = 0;
                // alfaAngle is half the opening between the legs, folded below π/2. For a
                // right-angle corner the difference is ±π/2, so alfaAngle is π/4.
                if (Math.Abs((ang2 - ang1) / 2) < (Math.PI / 2))
                    alfaAngle = Math.Abs((ang2 - ang1) / 2);
                else
                    alfaAngle = Math.PI - Math.Abs((ang2 - ang1) / 2);
                // For a right angle, dAlfa and alfaAngle are both π/4, so dMisPerp is 0 and dDispl
                // equals the radius.
                dAlfa = (Math.PI / 2) - alfaAngle;
                double dDispl;
                double dMisPerp;
                dMisPerp = alfaAngle - dAlfa;
            // Two triangles
                dDispl = (dblRadius / System.Math.Tan(alfaAngle)) + (dblRadius * System.Math.Tan(dMisPerp));
            // Equalize the vectors
                vec1 *= dDispl;
                // Both vectors now have length dDispl, so their sum lies along the corner
                // bisector.
                vec2 *= dDispl;
            // Calculate new center
                ArcRes.Center.X = Pt2.X + (vec1.X + vec2.X);
                // Example: legs along +X and +Y from the corner with radius r put the centre at
                // Pt2 + (r, r), which is r away from each leg.
                ArcRes.Center.Y = Pt2.Y + (vec1.Y + vec2.Y);
            // Calculate Domains
                Vector2D vectCenter = new Vector2D(new Segment2D(ArcRes.Center, Pt2));
                // vectCenter points from the centre to the corner, and its angle is treated as
                // radians; the arc spans ±dAlfa around it, which is π/2 in total for a right
                // angle.
                double angCenter = vectCenter.Angle;
                double dArcStart = angCenter - dAlfa;
                double dArcEnd = angCenter + dAlfa;
                // Both branches store the same angles; the degree path goes through
                // AngleInDegreesInterval and Utility.DegreesToRadians.
                if (blnInDegree == true)
                    ArcRes.Domain = Utility.DegreesToRadians(new AngleInDegreesInterval(dArcStart * 180.0 / Math.PI, dArcEnd * 180.0 / Math.PI));
                else
                    ArcRes.Domain = new AngleInRadiansInterval(dArcStart, dArcEnd);
                return true;
            }
            else
                return false;
        }
        //Mirror Arc
        private bool CadMirrorArc(Arc2D Arc, bool TMirror, double RefMeasure, Arc2D ArcResult, bool OnlyMirrorAngle = false)
        {
            // The work is done on clones of the centre and endpoints, and the source arc is only
            // read.
            Point2D center = (Point2D)Arc.Center.Clone();
            Point2D BeginPoint = (Point2D)Arc.StartPoint.Clone();
            Point2D EndPoint = (Point2D)Arc.EndPoint.Clone();
            // TMirror reflects across the vertical line x = RefMeasure (RefMeasure 10 turns x 3
            // into 7); otherwise it reflects across y = RefMeasure.
            if (TMirror == true)
            {
                center.X = RefMeasure - center.X;
                BeginPoint.X = RefMeasure - BeginPoint.X;
                EndPoint.X = RefMeasure - EndPoint.X;
            }
            else
            {
                center.Y = RefMeasure - center.Y;
                BeginPoint.Y = RefMeasure - BeginPoint.Y;
                EndPoint.Y = RefMeasure - EndPoint.Y;
            }
            if (Arc.ToPath().IsCircle(0.000001) == false)
            {
                // Angles are offset by 180 and then brought into 0..360 by the checks below, each
                // of which undoes at most one wrap.
                double beginAngle = Point2D.GetAngle(center, BeginPoint) - 180;
                double endAngle = Point2D.GetAngle(center, EndPoint) - 180;
                if (beginAngle < 0)
                    beginAngle += 360;
                if (endAngle < 0)
                    endAngle += 360;
                if (beginAngle > 360)
                    beginAngle -= 360;
                if (endAngle > 360)
                    endAngle -= 360;
                // A reflection reverses the arc's direction of travel, so both angles go through
                // SPSwapVar before the domain is built.
                SPSwapVar(ref beginAngle, ref endAngle);
                ArcResult.Center.X = center.X;
                ArcResult.Center.Y = center.Y;
                ArcResult.Radius = Arc.Radius;
                // The values here are in degrees and are converted to radians before being stored.
                ArcResult.Domain = Utility.DegreesToRadians(new AngleInDegreesInterval(beginAngle, endAngle));
                // With OnlyMirrorAngle the original centre is restored, so only the domain
                // reflects the mirror.
                if (OnlyMirrorAngle == true)
                {
                    ArcResult.Center.X = Arc.Center.X;
                    ArcResult.Center.Y = Arc.Center.Y;
                }
            }
            else
            {
                // For a full circle only the centre moves; radius and domain are copied from the
                // source arc, which is left untouched.
                ArcResult.Radius = Arc.Radius;
                ArcResult.Domain = Arc.Domain;
                ArcResult.Center.X = center.X;
                ArcResult.Center.Y = center.Y;
            }
            // Every path returns true.
            return true;
        }
        //Calcola il punto alle coordinate polari (ang,sp) da (x,y)
        private static void CadPolar(ref double x, ref double y, double ang, double sp)
        {
            // The angle is in degrees and x, y are moved in place; for example, (1,1) with ang 90
            // and sp 2 becomes (1,3), up to rounding.
            double dy;
            double dx = 0;

            //Riconverto l'angolo da gradi in radianti
            ang = (3.1415926535897931 * ang) / 180;

            //Calcolo il cateto da sommare alla x
            dx = sp * Math.Cos(ang);

            //Calcolo il cateto da sommare alla y
            dy = sp * Math.Sin(ang);

            //Aggiungo i catetizzati alle coordinate iniziali

            x = x + dx;

            y = y + dy;
        }
        //Ritorna il valore dell'angolo identificato dai parametri x1, y1, x2, y2
        private static double CadAngle(double x1, double y1, double x2, double y2)
        {
            // The result is in degrees. dx == 0 is checked first, so identical points return 270.
            double dy;
            double dx = 0;
            dy = y2 - y1;

            dx = x2 - x1;

            double x;
            x = 0;
            if (dx == 0)
            {
                if (y2 > y1)
                    return 90;
                return 270;
            }

            if (dy == 0)
            {
                if (x2 > x1)
                {
                    return 0;
                }
                else
                {
                    return 180;
                }
            }

            if ((dy == 0) && (dx == 0))
                return 0;

            // Atan gives (-90, 90) degrees, and adding 180 when dx < 0 covers the left half-plane.
            // For example, dx -1 and dy -1 give 225, while dx 1 and dy -1 give -45, which is not
            // wrapped.
            x = Math.Atan(dy / dx);
            x = x * 180 / 3.141592654;
            x = dx < 0 ? x + 180 : x;

            return x;
        }
        //Ritorna true se le rette p1-p2 e p3-p4 si intersecano
        private static bool CadInters(double[] p1, double[] p2, double[] p3, double[] p4, ref double[] result)
        {
            // result must hold at least two elements; it is written only when the lines are not
            // parallel.
            bool lSegment = true;
            double dCoeff1 = 0;
            double dCoeff2 = 0;
            double dDelt1;
            double dDelt2;
            bool blnInters = false;
            double aux;
            double misIntersX;
            double misIntersY;
            double precision = 0.0000010;

            dDelt1 = p2[0] - p1[0];
            if (Math.Abs(dDelt1) > precision)
            {
                dCoeff1 = (p2[1] - p1[1]) / dDelt1;
            }
            else
            {
                // A near-vertical first line (|dx| ≤ 1e-6) gets the sentinel slope 1000000 so that
                // it can be recognised below.
                dCoeff1 = 1000000;
            }

            dDelt2 = p4[0] - p3[0];

            if (Math.Abs(dDelt2) > precision)
            {
                dCoeff2 = (p4[1] - p3[1]) / dDelt2;
            }
            else
            {
                dCoeff2 = 1000000;
            }

            // Equal slopes mean parallel lines, including two vertical lines that share the
            // sentinel, so false is returned with result unchanged.
            if (dCoeff1 == dCoeff2)
                return false;

            blnInters = true;

            if (dCoeff1 != 1000000 && dCoeff2 != 1000000)
            {
                // When neither slope is near zero, the general two-line determinant formula is
                // used for both coordinates.
                if (Math.Abs(dCoeff1) > precision && Math.Abs(dCoeff2) > precision)
                {
                    aux = p3[0] * p4[1] - p4[0] * p3[1];

                    misIntersX = (aux * (p2[0] - p1[0]) + (-p4[0] + p3[0]) * (-p1[1] * p2[0] + p2[1] * p1[0]));

                    result[0] = misIntersX / ((p3[0] - p4[0]) * (-p1[1] + p2[1]) - (p1[0] - p2[0]) * (-p3[1] + p4[1]));

                    misIntersY = ((p1[0] * p2[1]) - (p2[0] * p1[1])) * (p3[1] - p4[1]) + (-p1[1] + p2[1]) * (-(p4[0] * p3[1]) + p3[0] * p4[1]);

                    result[1] = misIntersY / ((p3[0] - p4[0]) * (-p1[1] + p2[1]) - (p1[0] - p2[0]) * (-p3[1] + p4[1]));
                }
                else if (Math.Abs(dCoeff1) > precision)
                {
                    // The second line is horizontal, so y is p3[1] and x is solved on the first
                    // line.
                    result[0] = (-((p1[0] - p2[0])) * p3[1] - (p2[0] * p1[1]) + p1[0] * p2[1]) / (p2[1] - p1[1]);
                    result[1] = p3[1];
                }
                else if (Math.Abs(dCoeff2) > precision)
                {
                    result[0] = (-((p3[0] - p4[0])) * p1[1] - (p4[0] * p3[1]) + p3[0] * p4[1]) / (p4[1] - p3[1]);
                    result[1] = p1[1];
                }
                else
                {
                    //{ Rette parallele in X e Y }
                    blnInters = false;
                }
            }
            else if (dCoeff1 == 1000000)
            {
                // The first line is vertical, so x is p1[0] and y is solved on the second line.
                result[0] = p1[0];
                result[1] = (-p4[0] * p3[1] + p3[0] * p4[1] - p1[0] * (-p3[1] + p4[1])) / (p3[0] - p4[0]);
            }
            else if (dCoeff2 == 1000000)
            {
                result[0] = p3[0];
                result[1] = (-p2[0] * p1[1] + p1[0] * p2[1] - p3[0] * (-p1[1] + p2[1])) / (p1[0] - p2[0]);
            }

            //Controllo ch il punto d'intersezino sia contenuto in entrambi i segmenti
            if (lSegment == true && blnInters == true)
            {
                // A coordinate lies within a segment when its distances to both ends add up to the
                // span, within 0.01 per axis. For example, with a span of x 0..4 and x 5, the sum
                // is 6, which differs by 2, so the point is outside.
                if (
                    Math.Abs(Math.Abs(p1[0] - p2[0]) - (Math.Abs(result[0] - p1[0]) + Math.Abs(result[0] - p2[0]))) <
                    0.01 && Math.Abs(Math.Abs(p1[1] - p2[1]) - (Math.Abs(result[1] - p1[1]) + Math.Abs(result[1] - p2[1]))) < 0.01)
                    blnInters = true;
                else
                    blnInters = false;
                if (blnInters == true)
                {
                    // The same containment test is repeated on the second segment only after the
                    // first segment has passed.
                    if (
                        Math.Abs(Math.Abs(p3[0] - p4[0]) - (Math.Abs(result[0] - p3[0]) + Math.Abs(result[0] - p4[0]))) <
                        0.01 && Math.Abs(Math.Abs(p3[1] - p4[1]) - (Math.Abs(result[1] - p3[1]) + Math.Abs(result[1] - p4[1]))) < 0.01)
                        blnInters = true;
                    else
                        blnInters = false;
                }
            }
            return blnInters;
        }
    }
}
