/*
 * Builds the 2D front-web drawing for the G4F08 macro from a five-segment outline, as G4F07 does.
 * Here it starts at X = D instead of F + D and runs up to Length instead of Length - F. The first
 * copy's P3 is rotated by ALFA degrees about the midpoint of P3 and P4. Copies are added as
 * regions until one's P6 reaches Length; that copy is removed, trimmed by RemoveFarPoints and
 * redrawn in www3 with a closing line to X = Length. No flange lines are drawn.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Macro.Ini;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G4F08")]
    internal sealed class G4F08 : MacroManagerBase
    {
        /// <summary>
        /// Rotates point about (translateX, translateY) by angle in radians: it shifts the centre
        /// to the origin, applies the counterclockwise rotation and shifts back, writing the result
        /// into point's X and Y and leaving Z untouched. For example, (1, 0) about (0, 0) by PI/2
        /// gives about (0, 1).
        /// </summary>
        private Point3D RotatePoint(Point3D point, double angle, double translateX, double translateY)
        {
            double cos = Math.Cos(angle); 
            double sin = Math.Sin(angle);
            double translateX1;
            double translateY1;
            double tempX = point.X - translateX;
            double tempY = point.Y - translateY;
            translateX1 = tempX * cos - tempY * sin;
            translateY1 = tempX * sin + tempY * cos;
            point.X = translateX1 + translateX;
            point.Y = translateY1 + translateY;
            return point;
        }

        /// <summary>
        /// The cutoff is Length with no F offset, and a point exactly at Length stays because the
        /// test is strict.
        /// </summary>
        private void RemoveFarPoints(Point3D Origin, List<Point3D> List)
        {
            List<Point3D> itemsToRemove = new List<Point3D>();
            foreach (Point3D item in List)
            {
                if (item.X - Origin.X > Length)
                {
                    itemsToRemove.Add(item);
                }
            }
            foreach (Point3D itemToRemove in itemsToRemove)
            {
                List.Remove(itemToRemove);
            }
        }
        protected override void Draw2D()
        {

            Point3D P1;
            Point3D P2;
            Point3D P3;
            Point3D P4;
            Point3D P5;
            Point3D P6;
            Point3D Origin;
            Point3D Middle;

            double Step;
            double Covered;
            List<Point3D> List;

            MacroRegion www = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);

            //Draw part
            List = new List<Point3D>();
            // With D 20, A 40 and C 30 the X values of P1 to P6 are 20, 30, 60, 100, 130 and 140
            // before any rotation.
            P1 = new Point3D(D, Height / 2 + B / 2);
            P2 = new Point3D(D + (A - D) / 2, Height / 2 + B / 2);
            P3 = new Point3D(P2.X + C, Height / 2 - B / 2);
            P4 = new Point3D(P3.X + A, Height / 2 - B / 2);
            P5 = new Point3D(P4.X + C, Height / 2 + B / 2);
            P6 = new Point3D(P5.X + (A - D) / 2, Height / 2 + B / 2);
            Origin = new Point3D(0, Height / 2 + B / 2);

            //Calculate the rotation of the web portion
            Middle = (P3 + P4) / 2;
            // Middle sits A/2 past P3 on the lower level, so P3 moves on a circle of radius A/2
            // around it: ALFA 0 leaves P3 in place and ALFA 180 brings it onto P4, which is itself
            // never rotated.
            RotatePoint(P3, ALFA * Math.PI / 180, Middle.X, Middle.Y);

            www.DrawLine(P1, P2, 0, 0, 0, 0);
            www.DrawLine(P2, P3, 0, 0, 0, 0);
            www.DrawLine(P3, P4, 0, 0, 0, 0);
            www.DrawLine(P4, P5, 0, 0, 0, 0);
            www.DrawLine(P5, P6, 0, 0, 0, 0);
            regions.Add(www);

            // Repeat the outline along the web
            Step = 2 * C + 2 * A;
            Covered = 0;

            // The loop stops on the first copy whose P6 is at least Length from Origin; with the
            // example values the first pass puts P6 at X 280.
            while (Covered < Length)
            {
                if (List.Count > 0)
                {
                    List.Clear();
                }

                MacroRegion www2 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);

                P1 = new Point3D(P1.X + Step, Height / 2 + B / 2);
                P2 = new Point3D(P2.X + Step, Height / 2 + B / 2);
                // X is rebuilt from P2.X + C, so the rotation's shift in X is not carried into
                // copies, while P3.Y and P4.Y are taken from the previous copy.
                P3 = new Point3D(P2.X + C, P3.Y);
                P4 = new Point3D(P3.X + A, P4.Y);
                P5 = new Point3D(P4.X + C, Height / 2 + B / 2);
                P6 = new Point3D(P5.X + (A - D) / 2, Height / 2 + B / 2);

                www2.DrawLine(P1, P2, 0, 0, 0, 0);
                www2.DrawLine(P2, P3, 0, 0, 0, 0);
                www2.DrawLine(P3, P4, 0, 0, 0, 0);
                www2.DrawLine(P4, P5, 0, 0, 0, 0);
                www2.DrawLine(P5, P6, 0, 0, 0, 0);

                Covered = Point3D.Distance(Origin, P6, 8);
                List = new List<Point3D>() { P1, P2, P3, P4, P5, P6 };
                regions.Add(www2);
            }

            MacroRegion www3 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            // The trimming works as in G4F07. An empty List, caused by Length <= 0 or by every
            // point being dropped, leaves no last segment to draw.
            RemoveFarPoints(Origin, List);
            // This removes the final copy's region, which www3 replaces in trimmed form; when the
            // loop did not run it removes www instead.
            regions.RemoveAt(regions.Count - 1);
            for (int i = 0; i < List.Count - 1; i++)
            {
                if (List[i + 1] != null)
                {
                    www3.DrawLine(List[i], List[i + 1], 0, 0, 0, 0);
                }
            }
            // Conclude with last segment
            if (List.Count > 0)
            {
                // The closing line keeps the Y of the last kept point and ends at X Length.
                Point3D W3 = new Point3D(Length, List.Last().Y);

                www3.DrawLine(List.Last(), W3, 0, 0, 0, 0);
            }

            regions.Add(www3);
        }
    }
}
