/*
 * Cuts a grid of rounded slots in the top flange, each slot C wide and D high with end arcs of
 * radius R, and adds each slot to regions as its own MacroRegion. The first slot is centred at (A,
 * Height - B). Each row sits F below the previous one, and each column sits E to the right of the
 * one before. A two-dimensional array holds every slot centre, and each centre is derived from its
 * left or upper neighbour, so the centres must be filled in loop order.
 */
using ValvoNia.Cad.Macro.Ini;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Cam3D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G3F26A")]
    internal sealed class G3F26A : MacroManagerBase
    {
        //N1=Rectangularni procjepi u pojasnicama
        protected override void Draw2D()
        {
            Point2D point;
            Point2D topLeft;
            Point2D topLeft2;
            Point2D[,] examplePoints;
            MacroRegion flange;
            int j;
            Point2D point1;
            Point2D point2;
            Point2D topLeft1;
            Point2D topLeft21;
            Point2D example5;
            Point2D example6;

            Point2D example7;
            Point2D topLeftx = new Point2D((A - C / 2) + R, (Height - (B - D / 2)));
            point = new Point2D((A + C / 2) - R, (Height - (B - D / 2)));
            topLeft = new Point2D((A + C / 2) - R, (Height - (B + D / 2)));
            topLeft2 = new Point2D((A - C / 2) + R, (Height - (B + D / 2)));
            // The first index counts columns and the second counts rows, each sized as the
            // truncated value plus one; G = 2 and H = 1 give a 3 by 2 grid of six slots, and G = H
            // = 0 gives only the first slot.
            examplePoints = new Point2D[(int)(G) + 1, (int)(H) + 1];
            flange = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft);
            examplePoints[0, 0] = new Point2D(A, Height - B);

            // The first slot is drawn here, before the loop, because the loop never draws column 0
            // of row 0: the row branch skips j = 0 and the column loop starts at 1.
            flange.DrawLine(topLeftx, point, 0, 0, 0, 0);
            flange.DrawArc(topLeft, point, R, false, 0, 0, 0, 0);
            flange.DrawLine(topLeft, topLeft2, 0, 0, 0, 0);
            flange.DrawArc(topLeftx, topLeft2, R, false, 0, 0, 0, 0);
            regions.Add(flange);

            for (j = 0; j < examplePoints.GetLength(1); j++)
            {
                if (j != 0)
                {
                    flange = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft);
                    // Each new row starts directly below the previous row's first slot; with
                    // Height 300, B 50 and F 40 the row centres fall at y 250, 210, 170.
                    examplePoints[0, j] = new Point2D(examplePoints[0, j - 1].X, examplePoints[0, j - 1].Y - F);
                    point1 = new Point2D(examplePoints[0, j].X - C / 2 + R, examplePoints[0, j].Y - D / 2);
                    point2 = new Point2D(examplePoints[0, j].X + C / 2 - R, examplePoints[0, j].Y - D / 2);
                    topLeft21 = new Point2D(examplePoints[0, j].X + C / 2 - R, examplePoints[0, j].Y + D / 2);
                    topLeft1 = new Point2D(examplePoints[0, j].X - C / 2 + R, examplePoints[0, j].Y + D / 2);

                    flange.DrawLine(point1, point2, 0, 0, 0, 0);
                    flange.DrawArc(point2, topLeft21, R, false, 0, 0, 0, 0);
                    flange.DrawLine(topLeft21, topLeft1, 0, 0, 0, 0);
                    flange.DrawArc(topLeft1, point1, R, false, 0, 0, 0, 0);
                    regions.Add(flange);
                }

                for (int j1 = 1; j1 < examplePoints.GetLength(0); j1++)
                {
                    flange = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft);

                    // Each column is offset E from its left neighbour in the same row, so with A
                    // 100 and E 30 the centres sit at x 100, 130, 160.
                    examplePoints[j1, j] = new Point2D(examplePoints[j1 - 1, j].X + E, examplePoints[j1 - 1, j].Y);
                    example6 = new Point2D(examplePoints[j1, j].X - C / 2 + R, examplePoints[j1, j].Y - D / 2);
                    example5 = new Point2D(examplePoints[j1, j].X + C / 2 - R, examplePoints[j1, j].Y - D / 2);
                    example7 = new Point2D(examplePoints[j1, j].X + C / 2 - R, examplePoints[j1, j].Y + D / 2);
                    Point2D example8 = new Point2D(examplePoints[j1, j].X - C / 2 + R, examplePoints[j1, j].Y + D / 2);

                    flange.DrawLine(example6, example5, 0, 0, 0, 0);
                    flange.DrawArc(example5, example7, R, false, 0, 0, 0, 0);
                    flange.DrawLine(example7, example8, 0, 0, 0, 0);
                    flange.DrawArc(example8, example6, R, false, 0, 0, 0, 0);
                    regions.Add(flange);
                }
            }
        }
    }
}
