using System;

using ValvoNia.Cad.Cam3D;
using Geometry2D = ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    /// <summary>
    /// Macro modeler for the G1F64A end cut, which draws its web and flange outlines from the size
    /// parameters and profile dimensions.
    /// </summary>
    [MacroModeler(RobotName = "G1F64A")]
    internal sealed class G1F64A
        : MacroManagerBase
    {
        #region Protected Methods
        // metodo obbigatorio per la creazione della macrolavorazione
        // routine che consente di creare i layer a partire dai quali verrà creato il G-Code per la lavorazione stessa
        protected override void Draw2D()
        {
            //definiamo la sequenza di regioni che conterranno gli elementi di lavorazione in modo da effettuare lo swaping in maniera corretta. Le regioni qui dichiarate dovranno essere le stesse di quelle aggiunte in seguito nella lista di regioni
            MacroRegion region_DX_SIDE_WEB = new MacroRegion(Cad.Cam3D.PartPlane.FrontWeb, Cad.Cam3D.OriginType.BottomLeft);
            // The web region is passed as a third argument, so this bottom-flange region is tied
            // to the DX web region. The two must stay paired for the swapping described above.
            MacroRegion region_DX_SIDE_BOTTOM_FLANGE = new MacroRegion(Cad.Cam3D.PartPlane.BottomFlange, Cad.Cam3D.OriginType.BottomLeft, region_DX_SIDE_WEB);

            // This is a second region on the same FrontWeb plane. It holds the SX outline apart
            // from the DX one, so the two closed contours do not share a region.
            MacroRegion region_SX_SIDE_WEB = new MacroRegion(Cad.Cam3D.PartPlane.FrontWeb, Cad.Cam3D.OriginType.BottomLeft);
            MacroRegion region_SX_SIDE_BOTTOM_FLANGE = new MacroRegion(Cad.Cam3D.PartPlane.BottomFlange, Cad.Cam3D.OriginType.BottomLeft, region_SX_SIDE_WEB);

            MacroRegion region_TOP_FLANGE = new MacroRegion(Cad.Cam3D.PartPlane.TopFlange, Cad.Cam3D.OriginType.BottomLeft);

            //ribaltiamolo sulla giusta faccia se l'asta è in posizione finale
            Double ALFA_Directed = -ALFA;

            //se la posizione è quella finale devo effettuare la rotazione in senso inverso
            if (this.macro.GetPosition() == PartMacroPosition.Final)
            {
                // In the final position the sign is not flipped. Only the sign of ALFA_Directed
                // changes, because most points use its absolute value and differ only in the
                // bottom-flange line further down.
                ALFA_Directed = ALFA;
            }
            //disegniamo le lavorazioni desiderate nelle macroregioni dichiarate in precedenza

            //inizio la definizione dei punti base
            Geometry2D.Point2D point_1 = new Geometry2D.Point2D(
                x: 0,
                y: BottomFlangeThickness);

            // The x offset is the half-flange span outside the web, times tan of the angle.
            // Example: width 200 and web 10 give 95; at 10 degrees that is about 16.75, so with
            // D=20 and R=5 the x is about 41.75.
            Geometry2D.Point2D point_2 = new Geometry2D.Point2D(
                x: (BottomFlangeWidth / 2 - WebThickness / 2) * Math.Tan(Math.Abs(ALFA_Directed) * Math.PI / 180) + D + R,
                y: BottomFlangeThickness);

            // These three are always reassigned below. The initial empty points are never drawn.
            Geometry2D.Point2D point_3 = new Geometry2D.Point2D();
            Geometry2D.Point2D point_4 = new Geometry2D.Point2D();
            Geometry2D.Point2D point_5 = new Geometry2D.Point2D();

            // If both A and R are zero, points 3, 4 and 5 collapse onto the flange-thickness line.
            // The outline then runs flat with no vertical notch.
            if (A != 0 || R != 0)
            {
                point_3 = new Geometry2D.Point2D(
                    x: (BottomFlangeWidth / 2 - WebThickness / 2) * Math.Tan(Math.Abs(ALFA_Directed) * Math.PI / 180) + D + R,
                    y: A - R);

                point_4 = new Geometry2D.Point2D(
                    x: (BottomFlangeWidth / 2 - WebThickness / 2) * Math.Tan(Math.Abs(ALFA_Directed) * Math.PI / 180) + D,
                    y: A);

                point_5 = new Geometry2D.Point2D(
                    x: (BottomFlangeWidth / 2 - WebThickness / 2) * Math.Tan(Math.Abs(ALFA_Directed) * Math.PI / 180),
                    y: A);
            }

            else
            {
                point_3 = new Geometry2D.Point2D(
                    x: (BottomFlangeWidth / 2 - WebThickness / 2) * Math.Tan(Math.Abs(ALFA_Directed) * Math.PI / 180) + D + R,
                    y: BottomFlangeThickness);

                point_4 = new Geometry2D.Point2D(
                    x: (BottomFlangeWidth / 2 - WebThickness / 2) * Math.Tan(Math.Abs(ALFA_Directed) * Math.PI / 180) + D,
                    y: BottomFlangeThickness);

                point_5 = new Geometry2D.Point2D(
                    x: (BottomFlangeWidth / 2 - WebThickness / 2) * Math.Tan(Math.Abs(ALFA_Directed) * Math.PI / 180),
                    y: BottomFlangeThickness);
            }

            // The upper notch drops B below the full height and extends C beyond the angled
            // offset.
            Geometry2D.Point2D point_6 = new Geometry2D.Point2D(
                x: (BottomFlangeWidth / 2 - WebThickness / 2) * Math.Tan(Math.Abs(ALFA_Directed) * Math.PI / 180),
                y: Height - B);

            Geometry2D.Point2D point_7 = new Geometry2D.Point2D(
                x: (BottomFlangeWidth / 2 - WebThickness / 2) * Math.Tan(Math.Abs(ALFA_Directed) * Math.PI / 180) + C - S,
                y: Height - B);

            // Point 8 lies S above point 7 and S to its right, so the S arc joins two points that
            // differ by S on each axis.
            Geometry2D.Point2D point_8 = new Geometry2D.Point2D(
                x: (BottomFlangeWidth / 2 - WebThickness / 2) * Math.Tan(Math.Abs(ALFA_Directed) * Math.PI / 180) + C,
                y: Height - B + S);

            Geometry2D.Point2D point_9 = new Geometry2D.Point2D(
                x: (BottomFlangeWidth / 2 - WebThickness / 2) * Math.Tan(Math.Abs(ALFA_Directed) * Math.PI / 180) + C,
                y: Height);

            Geometry2D.Point2D point_10 = new Geometry2D.Point2D(
                x: 0,
                y: Height);

            Geometry2D.Point2D point_11 = new Geometry2D.Point2D(
                x: 0,
                y: 0);

            // On the SX side the full flange width sets the angled offset. F tilts the lower bevel
            // over the height BottomFlangeThickness - G - H.
            Geometry2D.Point2D point_12 = new Geometry2D.Point2D(
                x:
                BottomFlangeWidth * Math.Tan(Math.Abs(ALFA_Directed) * Math.PI / 180) +
                (BottomFlangeThickness - G - H) * Math.Tan(F * Math.PI / 180),
                y: 0);

            Geometry2D.Point2D point_13 = new Geometry2D.Point2D(
                x:
                BottomFlangeWidth * Math.Tan(Math.Abs(ALFA_Directed) * Math.PI / 180),
                y: BottomFlangeThickness - G - H);

            Geometry2D.Point2D point_14 = new Geometry2D.Point2D(
                x:
                BottomFlangeWidth * Math.Tan(Math.Abs(ALFA_Directed) * Math.PI / 180),
                y: BottomFlangeThickness - G);

            // E tilts the upper bevel over height G. With G=0 this point sits straight above point
            // 14.
            Geometry2D.Point2D point_15 = new Geometry2D.Point2D(
                x: BottomFlangeWidth * Math.Tan(Math.Abs(ALFA_Directed) * Math.PI / 180) +
                   G * Math.Tan(E * Math.PI / 180),
                y: BottomFlangeThickness);

            Geometry2D.Point2D point_16 = new Geometry2D.Point2D(
                x: 0,
                y: BottomFlangeThickness);

            Geometry2D.Point2D point_17 = new Geometry2D.Point2D(
                x: 0,
                y: 0);

            // The top-flange points are measured from point_9.X, the end of the upper notch on the
            // web. Changing the web outline therefore moves this contour.
            Geometry2D.Point2D point_18 = new Geometry2D.Point2D(
                x: point_9.X + K,
                y: 0);

            // L and J set where the contour crosses the flange centreline, below and above half
            // the width.
            Geometry2D.Point2D point_19 = new Geometry2D.Point2D(
                x: point_9.X,
                y: BottomFlangeWidth / 2 - L);

            Geometry2D.Point2D point_20 = new Geometry2D.Point2D(
                x: point_9.X,
                y: BottomFlangeWidth / 2 + J);

            Geometry2D.Point2D point_21 = new Geometry2D.Point2D(
                x: point_9.X + I,
                y: BottomFlangeWidth);

            Geometry2D.Point2D point_22 = new Geometry2D.Point2D(
                x: 0,
                y: BottomFlangeWidth);

            //ridisegniamo la parte sensibile in differenti regioni

            region_DX_SIDE_WEB.DrawLine(point_1, //point1
                point_2); //point2

            // When R is 0, point 3 equals point 2 (both fall back to BottomFlangeThickness) and
            // the arc is skipped. This line is then zero length.
            region_DX_SIDE_WEB.DrawLine(point_2, //point1
                point_3); //point2

            // The arc is drawn only for a nonzero radius. Without it point 3 and point 4 stay
            // joined only if R is 0, since then they share an x.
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

            // When S is 0, points 7 and 8 coincide with the corner at C, so omitting the arc
            // leaves the contour closed.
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

            // Closing back to point 1 keeps the DX web outline a closed loop.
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

            region_TOP_FLANGE.DrawLine(point_17, //point1
                point_18); //point2

            region_TOP_FLANGE.DrawLine(point_18, //point1
                point_19); //point2

            region_TOP_FLANGE.DrawLine(point_19, //point1
                point_20); //point2

            region_TOP_FLANGE.DrawLine(point_20, //point1
                point_21); //point2

            region_TOP_FLANGE.DrawLine(point_21, //point1
                point_22); //point2

            region_TOP_FLANGE.DrawLine(point_22, //point1
                point_17); //point2

            // The line follows the bevel direction. For a positive angle it ends at point_12.X;
            // otherwise it starts at -width*tan(angle), which is positive for a negative angle,
            // and runs to x 0.
            if (ALFA_Directed > 0)
            {
                region_SX_SIDE_BOTTOM_FLANGE.DrawLine(point_12.X - BottomFlangeWidth * Math.Tan(ALFA_Directed * Math.PI / 180), //point1.X
                    0, //point1.Y
                    point_12.X, //point2.X
                    BottomFlangeWidth); //point2.Y
            }
            else
            {
                region_SX_SIDE_BOTTOM_FLANGE.DrawLine(-BottomFlangeWidth * Math.Tan(ALFA_Directed * Math.PI / 180), //point1.X
                    0, //point1.Y
                    0, //point2.X
                    BottomFlangeWidth); //point2.Y
            }

            // This straight cross cut on the bottom flange sits at point_2.X, in line with the web
            // notch.
            region_DX_SIDE_BOTTOM_FLANGE.DrawLine(point_2.X, //point1.X
                0, //point1.Y
                point_2.X, //point2.X
                BottomFlangeWidth); //point2.Y

            //si carica le regioni che si sono dichiarate e che sono state utilizzate per successivamente inserirne il contenuto

            //aggiungo le regioni nella lista di regioni sensibili

            regions.Add(region_DX_SIDE_WEB);
            // Only the web regions, the top flange and the flange regions added here are
            // processed. Every region declared above must appear in this list.
            regions.Add(region_SX_SIDE_WEB);
            regions.Add(region_SX_SIDE_BOTTOM_FLANGE);
            regions.Add(region_TOP_FLANGE);
            regions.Add(region_DX_SIDE_BOTTOM_FLANGE);
        }
        #endregion Protected Methods
    }
}
