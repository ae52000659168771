/*
 * Draws a repeating profile on the front web as 2D macro regions: a flat run, a semicircle of
 * radius R and another flat run, placed on y = B and repeated every D + 2R + E along the part.
 * Each profile is also reflected across the horizontal line y = Height / 2 and shifted right by
 * half that pitch through CalculateSymmetricPoints, which gives a staggered copy on y = Height -
 * B. The first profile is clipped where it crosses x = A and is then moved so that this crossing
 * sits at x = 0. The last mirrored profile is clipped at x = Length. Each finished region is
 * appended to the inherited regions list.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Macro.MacroManager;
using System.Collections.Generic;
using System.Linq;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G4F31")]
    internal sealed class G4F31 : MacroManagerBase
    {
        /// <summary>
        /// Reflects P through X, the point of segment AB nearest to P, then adds R + D/2 + E/2 to
        /// the result's X. The projection parameter t is clamped to the segment, so beyond its ends
        /// X is A or B. Example with the line Draw2D passes, (-100, Height/2) to (Length,
        /// Height/2), and D = 20, E = 10, R = 5: P = (10, y) projects to X = (10, Height/2) and
        /// comes back as (30, Height - y).
        /// </summary>
        public Point3D CalculateSymmetricPoints(Point3D P, Point3D A, Point3D B)
        {
            // Calculate the direction vector of the line defined by points A and B.
            Vector3D v = new Vector3D(B.X - A.X, B.Y - A.Y, B.Z - A.Z);
            // Project P onto the line AB to find the closest point X
            double t = Vector3D.Dot(new Vector3D(P.X - A.X, P.Y - A.Y, P.Z - A.Z), v) / Vector3D.Dot(v, v);

            // Calculate the X (closest point to P so that PX is perpendicular to AB)
            Point3D X;
            if (t < 0)
                X = A;  // If t is less than 0, X is A
            else if (t > 1)
                X = B;  // If t is greater than 1, X is B
            else
                X = new Point3D(A.X + t * v.X, A.Y + t * v.Y, A.Z + t * v.Z);  // Calculate X on the line AB

            // Calculate the vector from P to X
            Vector3D PX = new Vector3D(P.X - X.X, P.Y - X.Y, P.Z  - X.Z);
            // Calculate the symmetric point about the line AB by reflecting P along PX
            return new Point3D(X.X - PX.X + R + D / 2 + E / 2, X.Y - PX.Y, X.Z - PX.Z);
        }


        protected override void Draw2D()
        {
            var regionSoleFrontWeb = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            var regionSoleLeft = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);//lefr
            var regionSoleRight = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);//ritght

            // All profile points lie on y = B. Along x the profile runs flat from S6 to S7 for (D
            // - E)/2, spans a semicircle of width 2R to S8, then runs flat to S9 for another (D -
            // E)/2. With D = 20, E = 10 and R = 5, S6 to S9 sit at x = 10, 15, 25 and 30.
            var S3 = new Point3D(0, B);
            var S4 = new Point3D(0, B);
            var S5 = new Point3D((D - E) / 2, B);
            var S6 = new Point3D(E, B);
            var S7 = new Point3D(S6.X + (D - E) / 2, B);
            var S8 = new Point3D(S7.X + 2 * R, B);
            var S9 = new Point3D(S8.X + (D - E) / 2, B);
            var S10 = new Point3D();
            var S11 = new Point3D();
            var S12 = new Point3D();
            var S13 = new Point3D();
            var S14 = new Point3D();
            var S15 = new Point3D();

            // The arc is centred halfway between S7 and S8, so its radius is R. Polygonizing it
            // turns it into short pieces that the crossing search below treats as segments.
            Path3D arc = new Arc3D((S7 + S8) / 2, S7, S8, 0.1).ToPath();
            arc.Polygonize(1);
            List<ICurve3D> allCurves = new List<ICurve3D>
            {
                new Segment3D(S6, S7),
                new Segment3D(S8, S9)
            };

            foreach (var element in arc.Curves)
            {
                allCurves.Add(element);
            }

            foreach (var element in allCurves)
            {
                // Stops at the first flat run or arc piece with a unique crossing on the vertical
                // line x = A, from y = 0 to Height. S14 holds the output of the last Intersection
                // call made. The cast requires every polygonized piece to be a Segment3D; any
                // other curve type throws InvalidCastException.
                if (Segment3D.Intersection(new Segment3D(new Point3D(A, 0), new Point3D(A, Height)), (Segment3D)element, out S14) == SegmentIntersectionType.UniquePoint)
                {
                    break;
                }
            }


            // Shifts the profile left by the crossing's X, so the cut at x = A lands on x = 0,
            // where S14 is then placed. The Y values stay on B.
            S10 = new Point3D(S6.X - S14.X, S6.Y);
            S11 = new Point3D(S7.X - S14.X, S7.Y);
            S12 = new Point3D(S8.X - S14.X, S8.Y);
            S13 = new Point3D(S9.X - S14.X, S9.Y);
            S14 = new Point3D(0, S14.Y);
            // The mirror points come from the shifted but unclipped profile, so the right-hand
            // region is drawn whole.
            var S16 = CalculateSymmetricPoints(S10, new Point3D(-100, Height / 2), new Point3D(Length, Height / 2));
            var S17 = CalculateSymmetricPoints(S11, new Point3D(-100, Height / 2), new Point3D(Length, Height / 2));
            var S18 = CalculateSymmetricPoints(S12, new Point3D(-100, Height / 2), new Point3D(Length, Height / 2));
            var S19 = CalculateSymmetricPoints(S13, new Point3D(-100, Height / 2), new Point3D(Length, Height / 2));
            
            regionSoleFrontWeb.DrawLine(S4, S5, 0, 0, 0, 0);
            // Each piece of the left profile is clipped against x = 0. When the crossing falls
            // strictly inside a piece's X span, drawing starts at S14 instead of at the piece's
            // start. A crossing exactly on an end point draws the full piece.
            if (S14.X > S10.X && S14.X < S11.X)
            { 
                regionSoleLeft.DrawLine(S14, S11, 0, 0, 0, 0);
            }
            else
            { 
                regionSoleLeft.DrawLine(S10, S11, 0, 0, 0, 0);
            }

            /////////////////////////////////////////////////////////////////
            if (S14.X > S11.X && S14.X < S12.X)
            {
                // A crossing past S11 means the S10 to S11 line drawn above lies left of x = 0, so
                // a new region replaces it and drawing begins at S14 on the arc.
                regionSoleLeft = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
                // Radii at or below 0.0001 are drawn as a straight line instead of an arc.
                if (R > 0.0001)
                {
                    regionSoleLeft.DrawArc(S14, S12, R, false);
                }
                else
                {
                    regionSoleLeft.DrawLine(S14, S12, 0, 0, 0, 0);
                }
            }
            else
            {
                if (R > 0.0001)
                { 
                    regionSoleLeft.DrawArc(S11, S12, R, false);
                }else{
                    regionSoleLeft.DrawLine(S11, S12, 0, 0, 0, 0);
                }
            }

            if (S14.X > S12.X && S14.X < S13.X)
            {
                regionSoleLeft = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
                regionSoleLeft.DrawLine(S14, S13, 0, 0, 0, 0);
            }
            else
            { 
                regionSoleLeft.DrawLine(S12, S13, 0, 0, 0, 0);
            }
            regionSoleRight.DrawLine(S16, S17, 0, 0, 0, 0);
            if (R > 0.0001)
            {
                regionSoleRight.DrawArc(S18, S17, R, false);
            }else{
                regionSoleRight.DrawLine(S17, S18, 0, 0, 0, 0);
               
            }
            regionSoleRight.DrawLine(S18, S19, 0, 0, 0, 0);
            //////////////////////////////
            
            regions.Add(regionSoleLeft);
            regions.Add(regionSoleRight);

            // Repeats the profile every partitionWidth (40 in the example). Its mirror lies half a
            // pitch further right, because CalculateSymmetricPoints adds R + D/2 + E/2 = 20.
            var j = 0.0;
            var partitionWidth = D + 2 * R + E;
            while (j < Length)
            {
                MacroRegion regionSoleFrontWebSup = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
                MacroRegion regionSoleRightSup = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);//right

                // The points accumulate: each pass moves the previous pass's points, so the n-th
                // copy sits n pitches beyond the first.
                S10 = new Point3D(S10.X + partitionWidth, B);
                S11 = new Point3D(S11.X + partitionWidth, B);
                S12 = new Point3D(S12.X + partitionWidth, B);
                S13 = new Point3D(S13.X + partitionWidth, B);

                regionSoleFrontWebSup.DrawLine(S10, S11, 0, 0, 0, 0);
                if (R > 0.0001)
                {
                    regionSoleFrontWebSup.DrawArc(S11, S12, R, false);
                }
                else
                {
                    regionSoleFrontWebSup.DrawLine(S11, S12, 0, 0, 0, 0);
                }
                regionSoleFrontWebSup.DrawLine(S12, S13, 0, 0, 0, 0);

                regions.Add(regionSoleFrontWebSup);

                // right side
                S16 = CalculateSymmetricPoints(S10, new Point3D(-100, Height / 2), new Point3D(Length, Height / 2));
                S17 = CalculateSymmetricPoints(S11, new Point3D(-100, Height / 2), new Point3D(Length, Height / 2));
                S18 = CalculateSymmetricPoints(S12, new Point3D(-100, Height / 2), new Point3D(Length, Height / 2));
                S19 = CalculateSymmetricPoints(S13, new Point3D(-100, Height / 2), new Point3D(Length, Height / 2));

                // The mirror points are computed before this check. When the next copy's end would
                // lie farther than Length from S3 (both on y = B, so this is that end's X), the
                // loop stops with this top copy drawn but its mirror left for the last slice.
                if (Point3D.Distance(S3, new Point3D(S13.X + partitionWidth, B), 8) > this.Length)
                {
                    break;
                }
                regionSoleRightSup.DrawLine(S16, S17, 0, 0, 0, 0);
                if (R > 0.0001)
                {
                    regionSoleRightSup.DrawArc(S18, S17, R, false);
                }else{
                    regionSoleRightSup.DrawLine(S17, S18, 0, 0, 0, 0);
                }
                regionSoleRightSup.DrawLine(S18, S19, 0, 0, 0, 0);
                S15 = new Point3D(S13.X + partitionWidth, B);
                // j records the same distance, so the while condition only ends the loop if the
                // break above is not taken.
                j = Point3D.Distance(S3, S15, 8);
                regions.Add(regionSoleRightSup);
            }

            /////////////////////last Slice
            MacroRegion regionSoleLeftInit = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);//left2
            bool stopIntersection= false;

            // S16 to S19 still hold the mirror of the final top copy, which the loop did not draw.
            // It is rebuilt from segments and arc pieces and clipped at the vertical line x =
            // Length, in the same way the first profile was clipped at x = A.
            Path3D arcInit = new Arc3D((S17 + S18) / 2, S18, S17, 0.1).ToPath();
            arcInit.Polygonize(1);

            List<ICurve3D> allCurvesInit = new List<ICurve3D>
            {
                new Segment3D(S16, S17),
                new Segment3D(S18, S19)
            };

            foreach (var element in arcInit.Curves)
            {
                allCurvesInit.Add(element);
            }

            foreach (var element in allCurvesInit)
            {
                if (Segment3D.Intersection(new Segment3D(new Point3D(Length, 0), new Point3D(Length, Height)), (Segment3D)element, out S14) == SegmentIntersectionType.UniquePoint)
                {
                    break;
                }
            }
            // This clipping keeps the part before the crossing. A crossing strictly inside a piece
            // ends the drawing at S14, and stopIntersection skips every later piece.
            if (S14.X > S16.X && S14.X < S17.X)
            {
                regionSoleLeftInit.DrawLine(S16, S14, 0, 0, 0, 0);
                stopIntersection = true;
            }
            else
            {
                regionSoleLeftInit.DrawLine(S16, S17, 0, 0, 0, 0);
            }

            if (!stopIntersection)
            {
                if (S14.X > S17.X && S14.X < S18.X)
                {
                    stopIntersection = true ; 
                if (R > 0.0001)
                {
                    regionSoleLeftInit.DrawArc(S14, S17, R, false);
                }
                else
                {
                    regionSoleLeftInit.DrawLine(S17, S14, 0, 0, 0, 0);
                }
                }
                else
                {

                    if (R > 0.0001)
                    {
                    regionSoleLeftInit.DrawArc(S18, S17, R, false);
                    }
                    else
                    {
                    regionSoleLeftInit.DrawLine(S17, S18, 0, 0, 0, 0);
                    }
                }
            }
            if (!stopIntersection)
            {
                if (S14.X > S18.X && S14.X < S19.X)
                {
                    regionSoleLeftInit.DrawLine(S18, S14, 0, 0, 0, 0);
                }
                else
                {
                    regionSoleLeftInit.DrawLine(S18, S19, 0, 0, 0, 0);
                }
            }
            
            regions.Add(regionSoleLeftInit);
            
        }
    }
}
