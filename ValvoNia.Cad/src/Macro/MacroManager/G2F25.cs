/*
 * Draws the cut-outline regions for a part, picking one of two coordinate layouts by whether the
 * part's profile section type is U (the else branch is labelled Type I). Each layout builds one
 * front-web region and one top-flange region as closed chains of lines, each starting and ending
 * at the same point. One corner in each chain is rounded with an arc of radius R or S when that
 * radius is nonzero. Both regions are then appended to this.regions, front web first.
 */
using System;
using ValvoNia.Base;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Macro.Ini;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G2F25")]
    sealed class G2F25 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            #region Data

            if (macro.Part.GetProfile().Type == SectionType.U)
            {
                // In this branch each region gets a third constructor argument: WebThickness +
                // WebRadius for the web and BottomFlangeThickness + WebRadius for the flange.
                MacroRegion fw = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft, this.WebThickness +
                                                                                             this.WebRadius);
                MacroRegion tf0 = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, this.BottomFlangeThickness +
                                                                                              this.WebRadius);

                Point2D A0 = new Point2D(0, this.D + this.C);
                // A1 lies on the straight line from (0, D) to (A, B) at x = E; e.g. D = 10, B =
                // 30, A = 100, E = 50 gives y = 10 + 20 * 0.5 = 20.
                Point2D A1 = new Point2D(this.E, (this.B - this.D) * this.E / this.A + this.D);
                Point2D A2 = new Point2D(this.A, this.B);

                Point2D B0 = new Point2D(this.A, this.BottomFlangeThickness);
                Point2D B1 = new Point2D(0, this.BottomFlangeThickness);
                Point2D B2 = new Point2D(0, this.TopFlangeWidth);
                Point2D B3 = new Point2D(this.A, this.TopFlangeWidth);
                Point2D B4 = new Point2D(this.A, this.TopFlangeWidth - this.H);

                Point2D C0 = new Point2D(this.F, this.TopFlangeWidth - this.G);
                // C1 is where the ALFA-degree line from C0 meets y = 0; e.g. a drop of 50 from C0,
                // ALFA=45 puts it at x = F + 50.
                Point2D C1 = new Point2D(this.F + (this.TopFlangeWidth - this.G)*Math.Tan(ALFA*Math.PI/180.0), 0);
                Point2D D0 = new Point2D(0, 0);

                // The middle argument is the corner that the zero-radius path draws as a sharp
                // vertex (A2 for arc1, C0 for arc2). Both arcs are computed before any radius
                // check, but their points are read only on the nonzero-radius paths.
                var arc1 = MacroRegion.GetArcFromLines(B0, A2, A1, this.R);
                var arc2 = MacroRegion.GetArcFromLines(C1, C0, B4, this.S);

                fw.DrawLine(A0, A1);

                // With R = 0 the chain keeps the sharp corner at A2; otherwise the arc's two
                // points replace it, so the chain still runs A0, A1, ..., B0, B1 and back to A0.
                if (this.R == 0)
                {
                    fw.DrawLine(A1, A2);
                    fw.DrawLine(A2, B0);
                }
                else
                {
                    fw.DrawLine(A1, arc1.EndPoint);
                    fw.DrawArc(arc1.StartPoint, arc1.EndPoint, this.R, false);
                    fw.DrawLine(arc1.StartPoint, B0);
                }
                fw.DrawLine(B0, B1);
                fw.DrawLine(B1, A0);

                // The flange chain runs B2, B3, B4, the corner at C0 or its arc, C1, D0 and back
                // to B2, closing the outline.
                tf0.DrawLine(B2, B3);
                tf0.DrawLine(B3, B4);

                if (this.S == 0)
                {
                    tf0.DrawLine(B4, C0);
                    tf0.DrawLine(C0, C1);
                }
                else
                {
                    tf0.DrawLine(B4, arc2.EndPoint);
                    tf0.DrawArc(arc2.StartPoint, arc2.EndPoint, this.S, false);
                    tf0.DrawLine(arc2.StartPoint, C1);
                }
                tf0.DrawLine(C1, D0);
                tf0.DrawLine(D0, B2);

                this.regions.Add(fw);
                this.regions.Add(tf0);
            }
            else // Type I
            {
                MacroRegion fw = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
                // Here the web region takes no offset argument, and the flange region uses
                // OriginType.Default and is given fw as its third argument.
                MacroRegion tf0 = new MacroRegion(PartPlane.TopFlange, OriginType.Default, fw);

                Point2D A0 = new Point2D(0, Height - D - C);
                // A1 is on the line from (0, Height - D) to (A, Height - B) at x = E, which is the
                // U-branch line measured down from Height instead of up from 0.
                Point2D A1 = new Point2D(E, (D - B) * E / A + Height - D);
                Point2D A2 = new Point2D(A, Height - B);
                Point2D B0 = new Point2D(A, Height);
                Point2D C0 = new Point2D(0, Height);

                // The flange outline's y range runs from -TopFlangeWidth / 2 up to
                // BottomFlangeWidth / 2, so it spans both sides of y = 0.
                Point2D D1 = new Point2D(0, -TopFlangeWidth / 2);
                Point2D E1 = new Point2D(A, -TopFlangeWidth / 2);
                Point2D E2 = new Point2D(A, H);
                Point2D E0 = new Point2D(F, G);
                // D2 is where the line from E0 at ALFA degrees from vertical meets y =
                // BottomFlangeWidth / 2; e.g. F = 20, G = 10, BottomFlangeWidth = 100, ALFA = 45
                // gives x = 20 + 40 = 60.
                Point2D D2 = new Point2D(F + (BottomFlangeWidth/2 - G)*Math.Tan(ALFA*Math.PI/180.0), BottomFlangeWidth/2);
                Point2D E3 = new Point2D(0, BottomFlangeWidth / 2);

                var arc1 = MacroRegion.GetArcFromLines(A1, A2, B0, R);
                var arc2 = MacroRegion.GetArcFromLines(E2, E0, D2, S);

                fw.DrawLine(A0, A1);

                if (R == 0)
                {
                    fw.DrawLine(A1, A2);
                    fw.DrawLine(A2, B0);
                }
                else
                {
                    fw.DrawLine(A1, arc1.StartPoint);
                    fw.DrawArc(arc1.StartPoint, arc1.EndPoint, R, false);
                    fw.DrawLine(arc1.EndPoint, B0);
                }
                fw.DrawLine(B0, C0);
                fw.DrawLine(C0, A0);

                tf0.DrawLine(D1, E1);
                tf0.DrawLine(E1, E2);

                // The condition is tested the other way round from the R check, so the arc path
                // comes first. It draws E2 to the arc's start point and then the arc's end point
                // to D2.
                if (S != 0)
                {
                    tf0.DrawLine(E2, arc2.StartPoint);
                    tf0.DrawArc(arc2.StartPoint, arc2.EndPoint, S, false);
                    tf0.DrawLine(arc2.EndPoint, D2);
                }
                else
                {
                    tf0.DrawLine(E2, E0);
                    tf0.DrawLine(E0, D2);
                }
                tf0.DrawLine(D2, E3);
                tf0.DrawLine(E3, D1);

                // The regions are appended in the same order as in the U branch, web before
                // flange.
                this.regions.Add(fw);
                this.regions.Add(tf0);
            #endregion
            }
        }
    }
}
