using System;

using ValvoNia.Cad.Cam3D;
using Geometry2D = ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    /// <summary>
    /// Macro modeler for G1F65A. It uses ALFA directly with no position flip and cuts both flanges
    /// through separate web regions.
    /// </summary>
    [MacroModeler(RobotName = "G1F65A")]
    internal sealed class G1F65A
        : MacroManagerBase
    {
        #region Protected Methods
        // metodo obbligatorio per la creazione della macrolavorazione
        // routine che consente di creare i layer a partire dai quali verrà creato il G-Code per la lavorazione stessa
        protected override void Draw2D()
        {
            //definiamo la sequenza di regioni che conterranno gli elementi di lavorazione in modo da effettuare lo swaping in maniera corretta. Le regioni qui dichiarate dovranno essere le stesse di quelle aggiunte in seguito nella lista di regioni

            MacroRegion region_DX_SIDE_WEB = new MacroRegion(Cad.Cam3D.PartPlane.FrontWeb, Cad.Cam3D.OriginType.BottomLeft);
            // The bottom-flange cut is tied to the DX web region.
            MacroRegion region_DX_SIDE_BOTTOM_FLANGE = new MacroRegion(Cad.Cam3D.PartPlane.BottomFlange, Cad.Cam3D.OriginType.BottomLeft, region_DX_SIDE_WEB);

            MacroRegion region_SX_SIDE_WEB = new MacroRegion(Cad.Cam3D.PartPlane.FrontWeb, Cad.Cam3D.OriginType.BottomLeft);
            // The SX web region covers the bottom-flange thickness area, and its flange partner
            // carries the angled cut.
            MacroRegion region_SX_SIDE_BOTTOM_FLANGE = new MacroRegion(Cad.Cam3D.PartPlane.BottomFlange, Cad.Cam3D.OriginType.BottomLeft, region_SX_SIDE_WEB);

            // A third FrontWeb region holds the outline near the top flange and pairs with the
            // top-flange cut.
            MacroRegion region_TOP_SIDE_WEB = new MacroRegion(Cad.Cam3D.PartPlane.FrontWeb, Cad.Cam3D.OriginType.BottomLeft);
            MacroRegion region_TOP_FLANGE = new MacroRegion(Cad.Cam3D.PartPlane.TopFlange, Cad.Cam3D.OriginType.BottomLeft, region_TOP_SIDE_WEB);


            //disegniamo le lavorazioni desiderate nelle macroregioni dichiarate in precedenza

            //inizio la definizione dei punti base
            Geometry2D.Point2D point_1 = new Geometry2D.Point2D(
                x: 0,
                y: BottomFlangeThickness);

            // The x offset is A + half width * tan(ALFA). Example: width 200 at 5 degrees gives
            // about 8.75, so A=30 gives about 38.75.
            Geometry2D.Point2D point_2 = new Geometry2D.Point2D(
                x: A + BottomFlangeWidth / 2 * Math.Tan(ALFA * Math.PI / 180),
                y: BottomFlangeThickness);

            // Point 3 is always R below depth C. When R is 0, point 3 equals point 4 and the
            // skipped arc leaves no gap.
            Geometry2D.Point2D point_3 = new Geometry2D.Point2D(
                x: A + BottomFlangeWidth / 2 * Math.Tan(ALFA * Math.PI / 180),
                y: C - R);

            Geometry2D.Point2D point_4 = new Geometry2D.Point2D(
                x: A + BottomFlangeWidth / 2 * Math.Tan(ALFA * Math.PI / 180) - R,
                y: C);

            Geometry2D.Point2D point_5 = new Geometry2D.Point2D(
                x: BottomFlangeWidth / 2 * Math.Tan(ALFA * Math.PI / 180),
                y: C);

            Geometry2D.Point2D point_6 = new Geometry2D.Point2D(
                x: BottomFlangeWidth / 2 * Math.Tan(ALFA * Math.PI / 180),
                y: Height - E);

            // The upper corner has the same shape, with S as the arc on it and in the point
            // offsets.
            Geometry2D.Point2D point_7 = new Geometry2D.Point2D(
                x: D + BottomFlangeWidth / 2 * Math.Tan(ALFA * Math.PI / 180) - S,
                y: Height - E);

            Geometry2D.Point2D point_8 = new Geometry2D.Point2D(
                x: D + BottomFlangeWidth / 2 * Math.Tan(ALFA * Math.PI / 180),
                y: Height - E + S);

            // The upper notch ends at the underside of the top flange, Height -
            // TopFlangeThickness.
            Geometry2D.Point2D point_9 = new Geometry2D.Point2D(
                x: D + BottomFlangeWidth / 2 * Math.Tan(ALFA * Math.PI / 180),
                y: Height - TopFlangeThickness);

            Geometry2D.Point2D point_10 = new Geometry2D.Point2D(
                x: 0,
                y: Height - TopFlangeThickness);

            Geometry2D.Point2D point_11 = new Geometry2D.Point2D(
                x: 0,
                y: 0);

            // BETA tilts the SX bottom-flange cut through the flange thickness, starting from
            // point_2.X.
            Geometry2D.Point2D point_12 = new Geometry2D.Point2D(
                x: point_2.X + BottomFlangeThickness * Math.Tan(BETA * Math.PI / 180),
                y: 0);

            Geometry2D.Point2D point_13 = new Geometry2D.Point2D(
                x: point_2.X,
                y: point_2.Y);

            Geometry2D.Point2D point_14 = new Geometry2D.Point2D(
                x: 0,
                y: point_2.Y);

            Geometry2D.Point2D point_15 = new Geometry2D.Point2D(
                x: 0,
                y: Height);

            // The top-side outline uses the full flange width times tan(ALFA), not half.
            Geometry2D.Point2D point_16 = new Geometry2D.Point2D(
                x: BottomFlangeWidth * Math.Tan(ALFA * Math.PI / 180),
                y: Height);

            Geometry2D.Point2D point_17 = new Geometry2D.Point2D(
                x: BottomFlangeWidth * Math.Tan(ALFA * Math.PI / 180) + TopFlangeThickness * Math.Tan(BETA * Math.PI / 180),
                y: Height - TopFlangeThickness);

            Geometry2D.Point2D point_18 = new Geometry2D.Point2D(
                x: 0,
                y: Height - TopFlangeThickness);

             //ridisegniamo la parte sensibile in differenti regioni

            region_DX_SIDE_WEB.DrawLine(point_1, //point1
                point_2); //point2

            region_DX_SIDE_WEB.DrawLine(point_2, //point1
                point_3); //point2

            if (R != 0)
            {
                region_DX_SIDE_WEB.DrawArc(point_3, //point1
                    point_4, //point2
                    R, //radius
                    false);
            }

            region_DX_SIDE_WEB.DrawLine(point_4, //point1
                point_5); //point2

            region_DX_SIDE_WEB.DrawLine(point_5, //point1
                point_6); //point2

            region_DX_SIDE_WEB.DrawLine(point_6, //point1
                point_7); //point2

            if (S != 0)
            {
                region_DX_SIDE_WEB.DrawArc(point_7, //point1
                    point_8, //point2
                    S, //radius
                    false);
            }

            region_DX_SIDE_WEB.DrawLine(point_8, //point1
                point_9); //point2

            region_DX_SIDE_WEB.DrawLine(point_9, //point1
                point_10); //point2

            region_DX_SIDE_WEB.DrawLine(point_10, //point1
                point_1); //point2

            region_SX_SIDE_WEB.DrawLine(point_11, //point1,
                point_12); //point2,

            region_SX_SIDE_WEB.DrawLine(point_12, //point1,
                point_13); //point2,

            region_SX_SIDE_WEB.DrawLine(point_13, //point1,
                point_14); //point2,

            region_SX_SIDE_WEB.DrawLine(point_14, //point1,
                point_11); //point2,

            region_TOP_SIDE_WEB.DrawLine(point_15, //point1,
                point_16); //point2,

            region_TOP_SIDE_WEB.DrawLine(point_16, //point1,
                point_17); //point2,

            region_TOP_SIDE_WEB.DrawLine(point_17, //point1,
                point_18); //point2,

            region_TOP_SIDE_WEB.DrawLine(point_18, //point1,
                point_15); //point2,

            // The flange cut spans only the web plus its radius on each side, centred on half the
            // width.
            region_DX_SIDE_BOTTOM_FLANGE.DrawLine(
                point_2.X, //point1.X
                BottomFlangeWidth / 2 - WebRadius - WebThickness / 2, //point1.Y
                point_2.X, //point2.X
                BottomFlangeWidth / 2 + WebRadius + WebThickness / 2); //point2.Y

            // This line runs across the whole flange width, with the offset shrinking by
            // width*tan(ALFA), to give the angled cut.
            region_SX_SIDE_BOTTOM_FLANGE.DrawLine(
                point_12.X, //point1.X
                0, //point1.Y
                point_12.X - BottomFlangeWidth * Math.Tan(ALFA * Math.PI / 180), //point2.X
                BottomFlangeWidth); //point2.Y

            // The top-flange line runs from point_17.X at full width back to the origin.
            region_TOP_FLANGE.DrawLine(
                point_17.X, //point1.X
                BottomFlangeWidth, //point1.Y
                0, //point2.X
                0); //point2.Y

            //si carica le regioni che si sono dichiarate e che sono state utilizzate per successivamente inserirne il contenuto

            //aggiungo le regioni nella lista di regioni sensibili

            regions.Add(region_DX_SIDE_WEB);
            // The web regions are added before the flange regions, which are added in the order
            // DX, SX, top.
            regions.Add(region_SX_SIDE_WEB);
            regions.Add(region_TOP_SIDE_WEB);

            // The flange regions each depend on their paired web region, which was added above.
            regions.Add(region_DX_SIDE_BOTTOM_FLANGE);
            regions.Add(region_SX_SIDE_BOTTOM_FLANGE);
            regions.Add(region_TOP_FLANGE);
        }
        #endregion Protected Methods
    }
}
