/*
 * Draws a rectangular grid of circles, one MacroRegion per circle, and adds each region to
 * regions. The grid has (int)F + 1 circles along X spaced D apart and (int)G + 1 rows spaced E
 * apart, and each circle is drawn with C / 2. The profile type picks the plane and the start
 * point. A U section uses the bottom flange from (A, BottomFlangeWidth - B) with rows stepping
 * down. An L section uses the top flange from (A, TopFlangeWidth - B) stepping down, and any other
 * type uses the top flange from (A, B) with rows stepping up.
 */
namespace ValvoNia.Cad.Macro.MacroManager;

using System;
using Cam3D;
using Geometry.Geometry2D;

[MacroModeler(RobotName = "G3F20A")]
internal sealed class G3F20A : MacroManagerBase
{
    /// <inheritdoc />
    protected override void Draw2D()
    {
        // The casts truncate F and G. The first index walks X and the second walks rows. If either
        // casts to -1 or below, there is no [0, 0] slot and the first assignment fails. For
        // example, F = 2 and G = 1 give a 3 by 2 array, which is six circles.
        var arrayPoints = new Point2D[(int)F + 1, (int)G + 1];

        if (macro.Part.GetProfile().Type == SectionType.U)
        {
            var bottom = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft);

            arrayPoints[0, 0] = new Point2D(A, BottomFlangeWidth-B);
            bottom.DrawCircle(arrayPoints[0, 0], C / 2, 0, 0.0, 0.0);
            regions.Add(bottom);

            // Each row's first point must be set before the inner loop, because every later point
            // in the row is derived from its left neighbour. Row 0's first point is set before
            // this loop starts.
            for (var j = 0; j != arrayPoints.GetLength(1); ++j)
            {
                if (j != 0)
                {
                    var bottomF = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft);

                    // A new row starts E below the previous row's first point and keeps the same
                    // X.
                    arrayPoints[0, j] = new Point2D(arrayPoints[0, j - 1].X, arrayPoints[0, j - 1].Y - E);
                    bottomF.DrawCircle(arrayPoints[0, j], C / 2, 0, 0.0, 0.0);
                    regions.Add(bottomF);
                }

                for (var i = 1; i < arrayPoints.GetLength(0); ++i)
                {
                    var sides = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft);

                    // Each point is D further along X than the previous point in the same row.
                    arrayPoints[i, j] = new Point2D(arrayPoints[i - 1, j].X + D, arrayPoints[i - 1, j].Y);
                    sides.DrawCircle(arrayPoints[i, j], C / 2, 0, 0.0, 0.0);
                    regions.Add(sides);
                }
            }

            return;
        }

        // The U branch returns above, so a U section does not reach the default block. L returns
        // here.
        if (macro.Part.GetProfile().Type == SectionType.L)
        {
            var top = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft);

            arrayPoints[0, 0] = new Point2D(A, TopFlangeWidth-B);
            top.DrawCircle(arrayPoints[0, 0], C / 2, 0, 0.0, 0.0);
            regions.Add(top);

            for (var j = 0; j != arrayPoints.GetLength(1); ++j)
            {
                if (j != 0)
                {
                    var topF = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft);

                    arrayPoints[0, j] = new Point2D(arrayPoints[0, j - 1].X, arrayPoints[0, j - 1].Y - E);
                    topF.DrawCircle(arrayPoints[0, j], C / 2, 0, 0.0, 0.0);
                    regions.Add(topF);
                }

                for (var i = 1; i < arrayPoints.GetLength(0); ++i)
                {
                    var sides = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft);

                    arrayPoints[i, j] = new Point2D(arrayPoints[i - 1, j].X + D, arrayPoints[i - 1, j].Y);
                    sides.DrawCircle(arrayPoints[i, j], C / 2, 0, 0.0, 0.0);
                    regions.Add(sides);
                }
            }

            return;
        }
        var top2 = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft);
            
        // Unlike the U and L branches, B is used directly as the start Y rather than being
        // subtracted from a flange width.
        arrayPoints[0, 0] = new Point2D(A, B);
        top2.DrawCircle(arrayPoints[0, 0], C / 2, 0, 0.0, 0.0);
        regions.Add(top2);

        for (var j = 0; j != arrayPoints.GetLength(1); ++j)
        {
            if (j != 0)
            {
                var topF = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft);

                // Rows grow upward by E here. Example: A = 10, B = 20, D = 30, E = 40, F = 2 and G
                // = 1 give row 0 at X 10, 40 and 70 with Y 20, then row 1 at the same X values
                // with Y 60.
                arrayPoints[0, j] = new Point2D(arrayPoints[0, j - 1].X, arrayPoints[0, j - 1].Y + E);
                topF.DrawCircle(arrayPoints[0, j], C / 2, 0, 0.0, 0.0);
                regions.Add(topF);
            }

            for (var i = 1; i < arrayPoints.GetLength(0); ++i)
            {
                var sides = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft);

                arrayPoints[i, j] = new Point2D(arrayPoints[i - 1, j].X + D, arrayPoints[i - 1, j].Y);
                sides.DrawCircle(arrayPoints[i, j], C / 2, 0, 0.0, 0.0);
                regions.Add(sides);
            }
        }
    }

    /// <summary>Initializes a new instance of the <see cref="G3F20A" /> class.</summary>
    public G3F20A()
    {
    }
}
