/*
 * Builds two closed 2D outlines from base-class dimensions and adds them to the inherited regions
 * list: one on the BottomFlange plane, whose region is constructed with Height, and one on the
 * FrontWeb plane. The flange outline has slanted edges set by BETA and ALFA and optional rounded
 * corners with radii S, M, L and R. The web outline has two corners rounded by Q. The web outline
 * takes its inner X from the flange point A12, so changing A, J, WebThickness or ALFA moves both
 * outlines together.
 */
using ValvoNia.Cad.Cam3D;
using System;


namespace ValvoNia.Cad.Macro.MacroManager
{
    /// <summary>
    /// Represents the modeler for the G1F37 robot configuration.
    /// </summary>
    [MacroModeler(RobotName = "G1F37")]
    internal sealed class G1F37 : MacroManagerBase
    {
        /// <summary>
        /// Draws 2D shapes and regions to define this part's 3D shape.
        /// </summary>
        protected override void Draw2D()
        {
            MacroRegion bottomFlangeRegion = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, this.Height);
            MacroRegion frontWebRegion = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            // A0 to A13 trace the flange outline, running along y = 0 from the origin and closing
            // with the edge from A13 back down X = 0.
            ValvoNia.Cad.Geometry.Geometry2D.Point2D A0 = new Geometry.Geometry2D.Point2D(0, 0);
            // A1 to A2 rises WebThickness - K and leans by BETA in degrees; WebThickness = 10, K =
            // 4 and BETA = 45 give A1 = (E + 6, 0) and A2 = (E, 6).
            ValvoNia.Cad.Geometry.Geometry2D.Point2D A1 = new Geometry.Geometry2D.Point2D(this.E + (this.WebThickness - this.K) * Math.Tan((this.BETA * Math.PI) / 180.0), 0d);
            ValvoNia.Cad.Geometry.Geometry2D.Point2D A2 = new Geometry.Geometry2D.Point2D(this.E, this.WebThickness - this.K);
            ValvoNia.Cad.Geometry.Geometry2D.Point2D A3 = new Geometry.Geometry2D.Point2D(this.E, this.F - this.S);
            ValvoNia.Cad.Geometry.Geometry2D.Point2D A4 = new Geometry.Geometry2D.Point2D(this.E - this.S, this.F);
            ValvoNia.Cad.Geometry.Geometry2D.Point2D A5 = new Geometry.Geometry2D.Point2D(this.H, this.F);
            ValvoNia.Cad.Geometry.Geometry2D.Point2D A6 = new Geometry.Geometry2D.Point2D(0d, this.F + this.G);
            ValvoNia.Cad.Geometry.Geometry2D.Point2D A7 = new Geometry.Geometry2D.Point2D(0d, this.BottomFlangeWidth - this.B - this.C);
            ValvoNia.Cad.Geometry.Geometry2D.Point2D A8 = new Geometry.Geometry2D.Point2D(this.D, this.BottomFlangeWidth - this.B);
            ValvoNia.Cad.Geometry.Geometry2D.Point2D A9 = new Geometry.Geometry2D.Point2D(this.A - this.R, this.BottomFlangeWidth - this.B);
            ValvoNia.Cad.Geometry.Geometry2D.Point2D A10 = new Geometry.Geometry2D.Point2D(this.A, this.BottomFlangeWidth - this.B + this.R);
            ValvoNia.Cad.Geometry.Geometry2D.Point2D A11 = new Geometry.Geometry2D.Point2D(this.A, this.BottomFlangeWidth - this.WebThickness + this.J);
            // A11 to A12 is the matching slant near y = BottomFlangeWidth, rising WebThickness - J
            // and leaning by ALFA; A12.X also fixes the web outline's inner edge below.
            ValvoNia.Cad.Geometry.Geometry2D.Point2D A12 = new Geometry.Geometry2D.Point2D(this.A + (this.WebThickness - this.J) * Math.Tan((this.ALFA * Math.PI) / 180.0), this.BottomFlangeWidth);
            ValvoNia.Cad.Geometry.Geometry2D.Point2D A13 = new Geometry.Geometry2D.Point2D(0d, this.BottomFlangeWidth);
            // A14 to A23 trace the web outline between y = BottomFlangeThickness and y = Height -
            // BottomFlangeThickness, with a part reaching X = A12.X + N between y = O and y =
            // Height - P.
            ValvoNia.Cad.Geometry.Geometry2D.Point2D A14 = new Geometry.Geometry2D.Point2D(0d, this.BottomFlangeThickness);
            ValvoNia.Cad.Geometry.Geometry2D.Point2D A15 = new Geometry.Geometry2D.Point2D(A12.X, this.BottomFlangeThickness);
            ValvoNia.Cad.Geometry.Geometry2D.Point2D A16 = new Geometry.Geometry2D.Point2D(A12.X, this.O);
            ValvoNia.Cad.Geometry.Geometry2D.Point2D A17 = new Geometry.Geometry2D.Point2D(A12.X + this.N - this.Q, this.O);
            // A18 rises from O by Q, matching the corner arc from A17.
            ValvoNia.Cad.Geometry.Geometry2D.Point2D A18 = new Geometry.Geometry2D.Point2D(A12.X + this.N, this.O + this.Q);
            ValvoNia.Cad.Geometry.Geometry2D.Point2D A19 = new Geometry.Geometry2D.Point2D(A12.X + this.N, this.Height - this.P - this.Q);
            ValvoNia.Cad.Geometry.Geometry2D.Point2D A20 = new Geometry.Geometry2D.Point2D(A12.X + this.N - this.Q, this.Height - this.P);
            ValvoNia.Cad.Geometry.Geometry2D.Point2D A21 = new Geometry.Geometry2D.Point2D(A12.X, this.Height - this.P);
            ValvoNia.Cad.Geometry.Geometry2D.Point2D A22 = new Geometry.Geometry2D.Point2D(A12.X, this.Height - this.BottomFlangeThickness);
            ValvoNia.Cad.Geometry.Geometry2D.Point2D A23 = new Geometry.Geometry2D.Point2D(0d, this.Height - this.BottomFlangeThickness);
            bottomFlangeRegion.DrawLine(A0, A1, 0, 0, 0, 0);
            bottomFlangeRegion.DrawLine(A1, A2, 0, 0, 0, 0);
            bottomFlangeRegion.DrawLine(A2, A3, 0, 0, 0, 0);
            // With S = 0, A3 and A4 are both (E, F), so skipping the arc keeps the outline joined.
            if (this.S != 0.0)
            {
                bottomFlangeRegion.DrawArc(A3, A4, this.S, false, 0, 0, 0, 0);
            }
            bottomFlangeRegion.DrawLine(A4, A5, 0, 0, 0, 0);
            if (this.M != 0.0)
            {
                bottomFlangeRegion.DrawArc(A6, A5, this.M, false, 0, 0, 0, 0);
            }
            bottomFlangeRegion.DrawLine(A6, A7, 0, 0, 0, 0);
            if (this.L != 0.0)
            {
                bottomFlangeRegion.DrawArc(A8, A7, this.L, false, 0, 0, 0, 0);
            }
            bottomFlangeRegion.DrawLine(A8, A9, 0, 0, 0, 0);
            // R = 0 puts A9 and A10 together at (A, BottomFlangeWidth - B).
            if (this.R != 0.0)
            {
                bottomFlangeRegion.DrawArc(A9, A10, this.R, false, 0, 0, 0, 0);
            }
            bottomFlangeRegion.DrawLine(A10, A11, 0, 0, 0, 0);
            bottomFlangeRegion.DrawLine(A11, A12, 0, 0, 0, 0);
            bottomFlangeRegion.DrawLine(A12, A13, 0, 0, 0, 0);
            bottomFlangeRegion.DrawLine(A13, A0, 0, 0, 0, 0);
            frontWebRegion.DrawLine(A14, A15, 0, 0, 0, 0);
            frontWebRegion.DrawLine(A15, A16, 0, 0, 0, 0);
            frontWebRegion.DrawLine(A16, A17, 0, 0, 0, 0);
            // Q = 0 makes A17 equal A18 and A19 equal A20, so both Q arcs can be skipped while A18
            // to A19 still joins the outline.
            if (this.Q != 0.0)
            {
                frontWebRegion.DrawArc(A17, A18, this.Q, false, 0, 0, 0, 0);
            }
            frontWebRegion.DrawLine(A18, A19, 0, 0, 0, 0);
            if (this.Q != 0.0)
            {
                frontWebRegion.DrawArc(A19, A20, this.Q, false, 0, 0, 0, 0);
            }
            frontWebRegion.DrawLine(A20, A21, 0, 0, 0, 0);
            frontWebRegion.DrawLine(A21, A22, 0, 0, 0, 0);
            frontWebRegion.DrawLine(A22, A23, 0, 0, 0, 0);
            frontWebRegion.DrawLine(A23, A14, 0, 0, 0, 0);
            // The flange outline is registered before the web outline, and these two are the only
            // regions this method adds.
            regions.Add(bottomFlangeRegion);
            regions.Add(frontWebRegion);
        }

    }
}
