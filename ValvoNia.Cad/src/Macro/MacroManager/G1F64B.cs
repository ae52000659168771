using System;
using ValvoNia.Cad.Cam3D;
using Geometry2D = ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    /// <summary>
    /// Macro modeler for G1F64B, the mirrored variant of G1F64A. Its web y values are taken from
    /// the top (Height minus ...), and the top and bottom flange roles are swapped.
    /// </summary>
    [MacroModeler(RobotName = "G1F64B")]
    internal sealed class G1F64B
        : MacroManagerBase
    {
        #region Protected Methods
        // metodo obbigatorio per la creazione della macrolavorazione
        // routine che consente di creare i layer a partire dai quali verrà creato il G-Code per la lavorazione stessa
        protected override void Draw2D()
        {
            //definiamo la sequenza di regioni che conterranno gli elementi di lavorazione in modo da effettuare lo swaping in maniera corretta. Le regioni qui dichiarate dovranno essere le stesse di quelle aggiunte in seguito nella lista di regioni

            MacroRegion region_DX_SIDE_WEB = new MacroRegion(Cad.Cam3D.PartPlane.FrontWeb, Cad.Cam3D.OriginType.BottomLeft);

            // The bottom-flange cross cut is tied to the DX web region, as in G1F64A.
            MacroRegion region_DX_SIDE_BOTTOM_FLANGE = new MacroRegion(Cad.Cam3D.PartPlane.BottomFlange,
                Cad.Cam3D.OriginType.BottomLeft,
                region_DX_SIDE_WEB);

            // The SX web region is paired with the top flange here, not with the bottom flange.
            // The SX bottom flange below stands alone.
            MacroRegion region_SX_SIDE_WEB = new MacroRegion(Cad.Cam3D.PartPlane.FrontWeb, Cad.Cam3D.OriginType.BottomLeft);

            MacroRegion region_TOP_FLANGE = new MacroRegion(Cad.Cam3D.PartPlane.TopFlange, Cad.Cam3D.OriginType.BottomLeft, region_SX_SIDE_WEB);

            // This bottom-flange region has no parent region. It holds the closed flange contour
            // from points 17 to 22.
            MacroRegion region_SX_SIDE_BOTTOM_FLANGE = new MacroRegion(Cad.Cam3D.PartPlane.BottomFlange, Cad.Cam3D.OriginType.BottomLeft);

            //ribaltiamolo sulla giusta faccia se l'asta è in posizione finale
            Double ALFA_Directed = -ALFA;

            //se la posizione è quella finale devo effettuare la rotazione in senso inverso
            if (this.macro.GetPosition() == PartMacroPosition.Final)
            {
                // The final position keeps the sign of ALFA. The sign only affects the flange cut
                // chosen at the end.
                ALFA_Directed = ALFA;
            }

            //disegniamo le lavorazioni desiderate nelle macroregioni dichiarate in precedenza

            //inizio la definizione dei punti base

            Geometry2D.Point2D point_1 = new Geometry2D.Point2D(
                x: 0,
                y: Height - BottomFlangeThickness);

            // The offset is the same as in G1F64A: (half width - half web) * tan(|angle|) + D + R.
            // The y is measured down from Height.
            Geometry2D.Point2D point_2 = new Geometry2D.Point2D(
                x: (BottomFlangeWidth / 2 - WebThickness / 2) * Math.Tan(Math.Abs(ALFA_Directed) * Math.PI / 180) + D + R,
                y: Height - BottomFlangeThickness);

            // Point 3 is R above the notch depth Height - A, so the arc to point 4 turns through
            // the corner.
            Geometry2D.Point2D point_3 = new Geometry2D.Point2D(
                x: (BottomFlangeWidth / 2 - WebThickness / 2) * Math.Tan(Math.Abs(ALFA_Directed) * Math.PI / 180) + D + R,
                y: Height - A + R);

            // In this class points 3, 4 and 5 are always computed, with no A/R fallback. A=0 puts
            // the notch at full Height.
            Geometry2D.Point2D point_4 = new Geometry2D.Point2D(
                x: (BottomFlangeWidth / 2 - WebThickness / 2) * Math.Tan(Math.Abs(ALFA_Directed) * Math.PI / 180) + D,
                y: Height - A);

            Geometry2D.Point2D point_5 = new Geometry2D.Point2D(
                x: (BottomFlangeWidth / 2 - WebThickness / 2) * Math.Tan(Math.Abs(ALFA_Directed) * Math.PI / 180),
                y: Height - A);

            Geometry2D.Point2D point_6 = new Geometry2D.Point2D(
                x: (BottomFlangeWidth / 2 - WebThickness / 2) * Math.Tan(Math.Abs(ALFA_Directed) * Math.PI / 180),
                y: B);

            // The lower notch is B high. Point 8 is S below and S right of point 7, forming the S
            // corner.
            Geometry2D.Point2D point_7 = new Geometry2D.Point2D(
                x: (BottomFlangeWidth / 2 - WebThickness / 2) * Math.Tan(Math.Abs(ALFA_Directed) * Math.PI / 180) + C - S,
                y: B);

            Geometry2D.Point2D point_8 = new Geometry2D.Point2D(
                x: (BottomFlangeWidth / 2 - WebThickness / 2) * Math.Tan(Math.Abs(ALFA_Directed) * Math.PI / 180) + C,
                y: B - S);

            Geometry2D.Point2D point_9 = new Geometry2D.Point2D(
                x: (BottomFlangeWidth / 2 - WebThickness / 2) * Math.Tan(Math.Abs(ALFA_Directed) * Math.PI / 180) + C,
                y: 0);

            Geometry2D.Point2D point_10 = new Geometry2D.Point2D(
                x: 0,
                y: 0);

            Geometry2D.Point2D point_11 = new Geometry2D.Point2D(
                x: 0,
                y: Height);

            // These SX web points mirror G1F64A about Height, with the bevels F and E measured
            // down from the top.
            Geometry2D.Point2D point_12 = new Geometry2D.Point2D(
                x: BottomFlangeWidth * Math.Tan(Math.Abs(ALFA_Directed) * Math.PI / 180) + (BottomFlangeThickness - G - H) * Math.Tan(F * Math.PI / 180),
                y: Height);

            Geometry2D.Point2D point_13 = new Geometry2D.Point2D(
                x: BottomFlangeWidth * Math.Tan(Math.Abs(ALFA_Directed) * Math.PI / 180),
                y: Height - BottomFlangeThickness + G + H);

            Geometry2D.Point2D point_14 = new Geometry2D.Point2D(
                x: BottomFlangeWidth * Math.Tan(Math.Abs(ALFA_Directed) * Math.PI / 180),
                y: Height - BottomFlangeThickness + G);

            Geometry2D.Point2D point_15 = new Geometry2D.Point2D(
                x: BottomFlangeWidth * Math.Tan(Math.Abs(ALFA_Directed) * Math.PI / 180) + G * Math.Tan(E * Math.PI / 180),
                y: Height - BottomFlangeThickness);

            Geometry2D.Point2D point_16 = new Geometry2D.Point2D(
                x: 0,
                y: Height - BottomFlangeThickness);

            Geometry2D.Point2D point_17 = new Geometry2D.Point2D(
                x: 0,
                y: 0);

            Geometry2D.Point2D point_18 = new Geometry2D.Point2D(
                x: point_9.X + I,
                y: 0);

            Geometry2D.Point2D point_19 = new Geometry2D.Point2D(
                x: point_9.X,
                y: BottomFlangeWidth / 2 - J);

            Geometry2D.Point2D point_20 = new Geometry2D.Point2D(
                x: point_9.X,
                y: BottomFlangeWidth / 2 + L);

            Geometry2D.Point2D point_21 = new Geometry2D.Point2D(
                x: point_9.X + K,
                y: BottomFlangeWidth);

            Geometry2D.Point2D point_22 = new Geometry2D.Point2D(
                x: 0,
                y: BottomFlangeWidth);

            //disegno la linea dalla base 1 alla 2

            region_DX_SIDE_WEB.DrawLine(point_1, //point1
                point_2); //point2

            //disegno la crescita spessore flangia dalle base 2,3,4,5

            if (R != 0)
            {
                // With a radius, the line stops at point 3 and an arc from point 4 to point 3
                // finishes the corner. The reversed order is kept from the arc's point order.
                region_DX_SIDE_WEB.DrawLine(point_2, //point1
                    point_3); //point2

                region_DX_SIDE_WEB.DrawArc(point_4, //point1
                    point_3, //point2
                    R, //radius
                    false);
            }
            else
            {
                // With no radius, one straight line goes to point 4. Point 3 would otherwise equal
                // point 2 offset by nothing, so it is not used.
                region_DX_SIDE_WEB.DrawLine(point_2, //point1
                    point_4); //point2
            }

            region_DX_SIDE_WEB.DrawLine(point_4, //point1
                point_5); //point2

            //disegno la linea dalla base 5 alla 6

            region_DX_SIDE_WEB.DrawLine(point_5, //point1
                point_6); //point2

            // S follows the same pattern: a line and an arc when S is nonzero, and a direct line
            // from point 6 to point 8 when it is zero.
            if (S != 0)
            {
                region_DX_SIDE_WEB.DrawLine(point_6, //point1
                    point_7); //point2

                // The arc runs from point 8 to point 7. Its endpoint order matches the R arc
                // above.
                region_DX_SIDE_WEB.DrawArc(point_8, //point1
                    point_7, //point2
                    S, //radius
                    false);
            }

            else
            {
                region_DX_SIDE_WEB.DrawLine(point_6, //point1
                    point_8); //point2
            }

            region_DX_SIDE_WEB.DrawLine(point_8, //point1
                point_9); //point2

            region_DX_SIDE_WEB.DrawLine(point_9, //point1
                point_10); //point2

            // Closing back to point 1 completes the DX web loop.
            region_DX_SIDE_WEB.DrawLine(point_10, //point1
                point_1); //point2

            region_SX_SIDE_WEB.DrawLine(point_11, //point1
                point_12); //point2

            region_SX_SIDE_WEB.DrawLine(point_12, //point1
                point_13); //point2

            region_SX_SIDE_WEB.DrawLine(point_13, //point1
                point_14); //point2

            region_SX_SIDE_WEB.DrawLine(point_14, //point1
                point_15); //point2

            region_SX_SIDE_WEB.DrawLine(point_15, //point1
                point_16); //point2

            region_SX_SIDE_WEB.DrawLine(point_16, //point1
                point_11); //point2

            // The flange contour starts at the origin and follows the web notch end at point_9.X.
            region_SX_SIDE_BOTTOM_FLANGE.DrawLine(point_17, //point1
                point_18); //point2

            region_SX_SIDE_BOTTOM_FLANGE.DrawLine(point_18, //point1
                point_19); //point2

            region_SX_SIDE_BOTTOM_FLANGE.DrawLine(point_19, //point1
                point_20); //point2

            region_SX_SIDE_BOTTOM_FLANGE.DrawLine(point_20, //point1
                point_21); //point2

            region_SX_SIDE_BOTTOM_FLANGE.DrawLine(point_21, //point1
                point_22); //point2

            region_SX_SIDE_BOTTOM_FLANGE.DrawLine(point_22, //point1
                point_17); //point2

            // Absolute values are used inside tan here, so for a nonpositive angle the start x is
            // zero or negative. G1F64A uses the signed angle instead.
            if (ALFA_Directed > 0)
            {
                region_TOP_FLANGE.DrawLine(point_12.X - BottomFlangeWidth * Math.Tan(Math.Abs(ALFA_Directed) * Math.PI / 180), //point1.X
                    0, //point1.Y
                    point_12.X, //point2.X
                    BottomFlangeWidth); //point2.Y
            }
            else
            {
                region_TOP_FLANGE.DrawLine(-BottomFlangeWidth * Math.Tan(Math.Abs(ALFA_Directed) * Math.PI / 180), //point1.X
                    0, //point1.Y
                    0, //point2.X
                    BottomFlangeWidth);//point2.Y
            }

            // The cross cut on the bottom flange sits at point_9.X, the end of the lower notch.
            region_DX_SIDE_BOTTOM_FLANGE.DrawLine(point_9.X, //point1.X
                0, //point1.Y
                point_9.X, //point2.X
                BottomFlangeWidth); //point2.Y

            //si carica le regioni che si sono dichiarate e che sono state utilizzate per successivamente inserirne il contenuto

            //aggiungo le regioni nella lista di regioni sensibili

            regions.Add(region_DX_SIDE_WEB);
            // The add order follows the declarations: webs, top flange, then the two bottom-flange
            // regions.
            regions.Add(region_SX_SIDE_WEB);
            regions.Add(region_TOP_FLANGE);
            regions.Add(region_SX_SIDE_BOTTOM_FLANGE);
            // All five regions must be added; regions that are declared but not added produce no
            // output.
            regions.Add(region_DX_SIDE_BOTTOM_FLANGE);
        }
        #endregion Protected Methods
    }
}
