/*
 * Draws four outlines with no size checks. On the top-flange plane it draws a rectangle A by B at
 * the left end and one C by D at the right end. On the front-web plane it draws a single vertical
 * line at x = A and another at x = Length. Each line region takes its own end's rectangle region
 * in its constructor, so the rectangles are created first. All four are appended in the order
 * bottom, P, R, Q.
 */
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Macro.Ini;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(Name = "NDIF02")]
    internal sealed class NDIF02 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion regionBottom = new MacroRegion(ValvoNia.Cad.Cam3D.PartPlane.TopFlange, Cad.Cam3D.OriginType.BottomLeft);
            MacroRegion regionR = new MacroRegion(ValvoNia.Cad.Cam3D.PartPlane.TopFlange, Cad.Cam3D.OriginType.BottomRight);
            MacroRegion regionP = new MacroRegion(ValvoNia.Cad.Cam3D.PartPlane.FrontWeb, Cad.Cam3D.OriginType.TopLeft, regionBottom);
            MacroRegion regionQ = new MacroRegion(ValvoNia.Cad.Cam3D.PartPlane.FrontWeb, Cad.Cam3D.OriginType.TopRight, regionR);

            #region Points
            Point2D p1 = new Point2D(0, 0);
            Point2D p2 = new Point2D(0, B);
            Point2D p3 = new Point2D(A, B);
            Point2D p4 = new Point2D(A, 0);
            Point2D p5 = new Point2D(Length, D);
            Point2D p6 = new Point2D(Length, 0);
            // With Length = 1000 and C = 50 the right rectangle spans x = 950 to 1000 and y = 0 to
            // D.
            Point2D p7 = new Point2D(Length - C, D);
            Point2D p8 = new Point2D(Length - C, 0);
            Point2D p9 = new Point2D(A, 0);
            // Both lines drop TopFlangeWidth below y = 0, one at x = A and one at x = Length.
            Point2D p10 = new Point2D(A, -TopFlangeWidth);
            Point2D p11 = new Point2D(Length, 0);
            Point2D p12 = new Point2D(Length, -TopFlangeWidth);
            #endregion

            regionBottom.DrawLine(p1, p2);
            regionBottom.DrawLine(p2, p3);
            regionBottom.DrawLine(p3, p4);
            regionBottom.DrawLine(p4, p1);

            regionR.DrawLine(p6, p5);
            regionR.DrawLine(p5, p7);
            regionR.DrawLine(p7, p8);
            regionR.DrawLine(p8, p6);

            regionP.DrawLine(p9, p10);

            regionQ.DrawLine(p11, p12);

            regions.Add(regionBottom);
            regions.Add(regionP);
            regions.Add(regionR);
            regions.Add(regionQ);
        }
    }
}
