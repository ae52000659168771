/*
 * Draws the G2F20 cut. Draw2D delegates to _draw2d2, which outlines the web end and adds two
 * reinforcement-plate pieces on the flange plane, plus a top-flange cut line. It then appends all
 * four regions to regions. The web outline steps at Height - B and passes an R notch at x = A. It
 * reaches Height along an edge tilted ALFA degrees and closes back through (0, Height).
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Macro.Ini;
using System;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G2F20", MillName = "SCxx14", BreakTranslation = true)]
    internal sealed class G2F20 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            _draw2d2();
        }

        /// <summary>
        /// Outlines a rectangle on the top flange from x = 0 to A, spanning y from -TopFlangeWidth
        /// / 2 to +TopFlangeWidth / 2.
        /// </summary>
        private void _draw2d1()
        {
            MacroRegion uShapeRegion = new MacroRegion(PartPlane.TopFlange, OriginType.Default);
            uShapeRegion.DrawLine(0, TopFlangeWidth / 2, A, TopFlangeWidth / 2);
            uShapeRegion.DrawLine(A, TopFlangeWidth / 2, A, -TopFlangeWidth / 2);
            uShapeRegion.DrawLine(A, -TopFlangeWidth / 2, 0, -TopFlangeWidth / 2);
            uShapeRegion.DrawLine(0, -TopFlangeWidth / 2, 0, TopFlangeWidth / 2);

            regions.Add(uShapeRegion);
        }

        private void _draw2d2()
        {
            MacroRegion webRegion = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            var topFlange = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, webRegion);

            //Ushpe U Region
            var uShapeRegion = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft);
            var uShapeBottom = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft);

            //Make outer Geometry
            {
                Point2D p1 = new Point2D(0, Height - B - C);
                Point2D p2 = new Point2D(D, Height - B);
                Point2D arc_a1 = new Point2D(A - 2 * R, Height - B);
                // arc_a2 and p6 are 2R apart on the same horizontal line, so the arc of radius R
                // drawn between them is a half circle.
                Point2D arc_a2 = new Point2D(A - 2 * R, Height - B - F);
                Point2D p6 = new Point2D(A, Height - B - F);
                Point2D arc_a4 = new Point2D(A, Height - BottomFlangeThickness + E);
                // arc_a3 is where the edge rising from arc_a4, tilted ALFA degrees from the
                // vertical, reaches Height. With BottomFlangeThickness 20, E 5 and ALFA 45, its x
                // is A + 15.
                Point2D arc_a3 = new Point2D(A + (BottomFlangeThickness - E) * Math.Tan(ALFA * Math.PI / 180), Height);
                Point2D cutRegion = new Point2D(0, Height);

                //u 보강판 정의
                Point2D p3 = new Point2D(A + S, 0);
                Point2D p9 = new Point2D(A, S);
                Point2D p8 = new Point2D(A + S, BottomFlangeWidth);
                Point2D p5 = new Point2D(A, BottomFlangeWidth - S);
                Point2D p7 = new Point2D(A, 0);
                Point2D p4 = new Point2D(A, BottomFlangeWidth);

                webRegion.DrawLine(p1, p2);
                webRegion.DrawLine(p2, arc_a1);
                // With R zero, the corner is drawn square at x = A, from the Height - B line up to
                // arc_a4.
                if (R == 0)
                {
                    webRegion.DrawLine(arc_a1.X, arc_a1.Y, arc_a4.X, arc_a1.Y);
                    webRegion.DrawLine(arc_a4.X, arc_a1.Y, arc_a4.X, arc_a4.Y);
                }
                else
                {
                    webRegion.DrawLine(arc_a1, arc_a2);
                    webRegion.DrawArc(arc_a2, p6, R);
                    webRegion.DrawLine(p6, arc_a4);
                }

                webRegion.DrawLine(arc_a4, arc_a3);
                webRegion.DrawLine(arc_a3, cutRegion);
                webRegion.DrawLine(cutRegion, p1);

                // When S is zero, both plate regions stay empty but are still added below.
                // Otherwise each plate has legs of length S along x = A and the flange edge,
                // closed by an arc of radius S.
                if (S != 0)
                {
                    uShapeRegion.DrawLine(p7, p3);
                    uShapeRegion.DrawArc(p3, p9, S);
                    uShapeRegion.DrawLine(p9, p7);

                    uShapeBottom.DrawLine(p4, p5);
                    uShapeBottom.DrawArc(p5, p8, S);
                    uShapeBottom.DrawLine(p8, p4);
                }

                // The cut sits at arc_a3.X, where the slanted web edge meets Height.
                topFlange.DrawLine(arc_a3.X, 0, arc_a3.X, BottomFlangeWidth);

                regions.Add(webRegion);
                regions.Add(topFlange);
                regions.Add(uShapeRegion);
                regions.Add(uShapeBottom);
                return;
            }
        }
    }
}
