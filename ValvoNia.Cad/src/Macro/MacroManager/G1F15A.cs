/*
 * Builds a beam cut as four 2D regions from the part's dimensions and angles given in degrees. All
 * points are computed first, then drawn: a closed ten-segment outline on the front web with
 * optional fillets, a straight line across the top flange, a closed six-segment notch on the
 * bottom flange, and one extra segment on the front web. The regions are added to regions in the
 * fixed order region1, region3, region2, region4.
 */
using System;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F15A")]
    internal sealed class G1F15A : MacroManagerBase
    {
        #region Protected Method
        protected override void Draw2D()
        {
            var region1 = new MacroRegion(Cam3D.PartPlane.FrontWeb, Cam3D.OriginType.BottomLeft);
            var region3 = new MacroRegion(Cam3D.PartPlane.TopFlange, Cam3D.OriginType.BottomLeft, region1);
            var region2 = new MacroRegion(Cam3D.PartPlane.BottomFlange, Cam3D.OriginType.BottomLeft);
            var region4 = new MacroRegion(Cam3D.PartPlane.FrontWeb, Cam3D.OriginType.BottomLeft, region2);

            // Despite its name, tanAlpha is a length: the horizontal run of the sloped web edge
            // over Height - BottomFlangeThickness; for example, ALFA 45, Height 200 and
            // BottomFlangeThickness 10 give 190.
            var tanAlpha = (Height - BottomFlangeThickness) * Math.Tan((ALFA * Math.PI) / 180);
            var hTApreciate = TopFlangeThickness * Math.Tan((ALFA * Math.PI) / 180);
            // The X offset from the fillet corner is R times sin(ALFA) and the Y offset is R times
            // cos(ALFA), whatever the variable names suggest.
            var rTanAlphaAlpha = R * Math.Sin((ALFA * Math.PI) / 180);
            var rSinAlphaAlpha = R * Math.Cos((ALFA * Math.PI) / 180);

            //v2
            var pF1_up = new Geometry.Geometry2D.Point2D(0, 0);
            // The bottom corner extends tanAlpha by BottomFlangeThickness times tan(A), with A
            // used as an angle in degrees.
            var pF2_up = new Geometry.Geometry2D.Point2D(tanAlpha + (BottomFlangeThickness) * Math.Tan((A * Math.PI) / 180), 0);
            var pF4_up = new Geometry.Geometry2D.Point2D(tanAlpha, BottomFlangeThickness);
            var pF16_up_down = new Geometry.Geometry2D.Point2D(tanAlpha + R, BottomFlangeThickness);

            // pF5_up and pF14_up sit R·sin and R·cos away from the corners pF4_up and pF13_up, so
            // the straight sloped segment between them joins the two fillets.
            var pF5_up = new Geometry.Geometry2D.Point2D(tanAlpha - rTanAlphaAlpha, BottomFlangeThickness + rSinAlphaAlpha);
            var pF14_up = new Geometry.Geometry2D.Point2D(hTApreciate + rTanAlphaAlpha, Height - TopFlangeThickness - rSinAlphaAlpha);

            // The top corner is placed below Height - TopFlangeThickness, so the top fillet
            // uses the top flange thickness.
            var pF6_up_down = new Geometry.Geometry2D.Point2D(hTApreciate + R, Height - TopFlangeThickness);
            var pF13_up = new Geometry.Geometry2D.Point2D(hTApreciate, Height - TopFlangeThickness);
            // pF11_up adds TopFlangeThickness times tan(B) and reaches Height; its X is also where
            // the top flange line is drawn.
            var pF11_up = new Geometry.Geometry2D.Point2D(hTApreciate + TopFlangeThickness * Math.Tan((B * Math.PI) / 180), Height);
            var pF5 = new Geometry.Geometry2D.Point2D(0, Height);

            // Notch Y values are centred on BottomFlangeWidth / 2 and span plus or minus
            // WebThickness / 2; for example, a width of 100 and a thickness of 10 give 45 to 55.
            var pF8 = new Geometry.Geometry2D.Point2D(pF5_up.X, BottomFlangeWidth / 2 - WebThickness / 2);
            var pF12_up_regionCentral = new Geometry.Geometry2D.Point2D(pF5_up.X + (WebThickness - E - F) * Math.Tan((D * Math.PI) / 180), BottomFlangeWidth / 2 - WebThickness / 2);
            var pF7 = new Geometry.Geometry2D.Point2D(pF5_up.X, BottomFlangeWidth / 2 + WebThickness / 2 - E - F);
            var pF10 = new Geometry.Geometry2D.Point2D(pF5_up.X, BottomFlangeWidth / 2 + WebThickness / 2 - E);
            // Only pF12_up_regionCentral and pF6 move off pF5_up.X, by tan(D) and tan(C) times
            // their lengths.
            var pF6 = new Geometry.Geometry2D.Point2D(pF5_up.X + E * Math.Tan((C * Math.PI) / 180), BottomFlangeWidth / 2 + WebThickness / 2);
            var pF9 = new Geometry.Geometry2D.Point2D(pF5_up.X, BottomFlangeWidth / 2 + WebThickness / 2);

            //Linea up flange
            region3.DrawLine(pF11_up.X, 0, pF11_up.X, TopFlangeWidth, 0, 0, 0, 0);

            //Linea 1
            region1.DrawLine(pF1_up, pF2_up, 0, 0, 0, 0);
            //Linea 2
            region1.DrawLine(pF2_up, pF4_up, 0, 0, 0, 0);
            //Linea 3
            region1.DrawLine(pF4_up, pF16_up_down, 0, 0, 0, 0);
            //Linea 4
            if (R == 0)
                region1.DrawLine(pF16_up_down, pF5_up, 0, 0, 0, 0);
            else
                region1.DrawArc(pF16_up_down, pF5_up, R, false, 0, 0, 0, 0);
            //Linea 5
            region1.DrawLine(pF5_up, pF14_up, 0, 0, 0, 0);
            //Linea 6
            if (R == 0)
                region1.DrawLine(pF14_up, pF6_up_down, 0, 0, 0, 0);
            else
                region1.DrawArc(pF14_up, pF6_up_down, R, false, 0, 0, 0, 0);
            //Linea 7
            region1.DrawLine(pF6_up_down, pF13_up, 0, 0, 0, 0);
            //Linea 8
            region1.DrawLine(pF13_up, pF11_up, 0, 0, 0, 0);
            //Linea 9
            region1.DrawLine(pF11_up, pF5, 0, 0, 0, 0);
            //Linea 10
            region1.DrawLine(pF5, pF1_up, 0, 0, 0, 0);

            //Linea Alas
            {
                // The six segments chain end to start and return to pF8, so the notch is a closed
                // loop.
                region2.DrawLine(pF8, pF12_up_regionCentral, 0, 0, 0, 0);
                region2.DrawLine(pF12_up_regionCentral, pF7, 0, 0, 0, 0);
                region2.DrawLine(pF7, pF10, 0, 0, 0, 0);
                region2.DrawLine(pF10, pF6, 0, 0, 0, 0);
                region2.DrawLine(pF6, pF9, 0, 0, 0, 0);
                region2.DrawLine(pF9, pF8, 0, 0, 0, 0);
            }

            //Linea solrozo
            region4.DrawLine(0, -pF5_up.Y, pF14_up.X - pF5_up.X - 2 * Math.Tan((ALFA * Math.PI) / 180), pF14_up.Y - pF5_up.Y - TopFlangeThickness - rSinAlphaAlpha + 2, 0, 0, 0, 0);

            // The web outline is added before the top flange line, matching the order the shapes
            // were built.
            regions.Add(region1);
            regions.Add(region3);
            regions.Add(region2);
            regions.Add(region4);
        }
        #endregion
    }
}
