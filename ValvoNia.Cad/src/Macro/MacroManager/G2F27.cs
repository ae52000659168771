/*
 * Builds three front-web outlines, each paired with a top-flange region given that web region as
 * its third constructor argument. The main web outline has an optional arc corner. The other two
 * are triangles whose slanted edges are set by the angles BETA and ALFA. Each flange region gets
 * one full- or partial-width line at the x where its web outline's slanted edge ends. All six
 * regions are appended to this.regions.
 */
using System;
using ValvoNia.Base;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G2F27")]
    sealed class G2F27 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            #region Data

            MacroRegion fw = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            MacroRegion tf0 = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, fw);
            MacroRegion fw1 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            MacroRegion tf1 = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, fw1);
            MacroRegion fw2 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            MacroRegion tf2 = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, fw2);

            Point2D D0 = new Point2D(0, Height - BottomFlangeThickness - D - B);
            Point2D D2 = new Point2D( A, Height - BottomFlangeThickness - D - B);
            // D1 equals D2 when R = 0, so the tf0 line is then drawn at x = A.
            Point2D D1 = D2;
            // B0 is where a line from C2, E above C0, at BETA degrees from vertical meets y =
            // Height - BottomFlangeThickness. For example, E = 10 and BETA = 45 give x = 10.
            Point2D B0 = new Point2D(E*Math.Tan(BETA*Math.PI/180), Height - BottomFlangeThickness);
            Point2D C0 = new Point2D( 0, Height - BottomFlangeThickness);
            Point2D C2 = new Point2D(0, Height - BottomFlangeThickness + E);
            Point2D C1 = new Point2D(0, Height - BottomFlangeThickness + E + C);
            // D3 is where the line from C1 at ALFA degrees from vertical reaches y = Height. The
            // vertical drop is Height minus C1.Y, which is BottomFlangeThickness - E - C.
            Point2D D3 = new Point2D((BottomFlangeThickness - E - C) * Math.Tan(ALFA * Math.PI / 180.0), Height);
            Point2D A0 = new Point2D(0, Height);

            fw.DrawLine(D0, D2);

            if (R == 0)
                fw.DrawLine(D2, B0);
            else
            {
                // D1 lies B above D2 on a circle of radius R centred R above D2. For example, R =
                // 10 and B = 16 give sqrt(1 - 0.36) = 0.8, so x = A + 8. The root is real only
                // when B is between 0 and 2R.
                D1 = new Point2D( A + R * Math.Sqrt( 1 - Math.Pow((B - R) / R , 2) ), Height - BottomFlangeThickness - D );
                fw.DrawArc(D2, D1, R, false);
                fw.DrawLine(D1, B0);
            }

            fw.DrawLine(B0, C0);
            fw.DrawLine(C0, D0);

            fw1.DrawLine(C0, B0);
            fw1.DrawLine(B0, C2);
            fw1.DrawLine(C2, C0);

            fw2.DrawLine(C1, D3);
            fw2.DrawLine(D3, A0);
            fw2.DrawLine(A0, C1);

            // This flange line is not full width: it is centred on BottomFlangeWidth / 2 and
            // extends WebThickness / 2 + WebRadius to each side.
            tf0.DrawLine(D1.X, BottomFlangeWidth / 2 - WebThickness / 2 - WebRadius, D1.X, BottomFlangeWidth / 2 + WebThickness / 2 + WebRadius);
            tf2.DrawLine(D3.X, 0, D3.X, BottomFlangeWidth);
            tf1.DrawLine(B0.X, 0, B0.X, BottomFlangeWidth);

            this.regions.Add(fw);
            this.regions.Add(tf0);
            this.regions.Add(fw2);
            this.regions.Add(fw1);
            this.regions.Add(tf1);
            this.regions.Add(tf2);
            #endregion
        }
    }
}
