/*
 * Builds the 2D cutting geometry for this macro from the part's dimension values: a closed outline
 * in the front-web plane, a closed contour in the bottom-flange plane, and one straight line in
 * the bottom-flange plane tied to the web outline. Corner points are computed first, then fillet
 * arcs are fitted at chosen corners. Each outline is drawn edge by edge, using the arcs only where
 * their radius is non-zero, and all three regions are appended to the inherited regions list.
 */
using devDept.Eyeshot;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F71B")]
    internal sealed class G1F71B : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion region = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            MacroRegion path1 = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, region);
            MacroRegion contour = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft);

            //расчет точек победного сечения
            //точки
            Point2D PP2 = new Point2D(Length, BottomFlangeThickness);  //вспомгательная точка для пояса
            // P1 to P6 outline a stepped web profile: along the top edge from x = 0 to A + B + C,
            // down by D, in to A + B while dropping E, across to A, then back to x = 0 after a
            // further drop of F. With A=10, B=20, C=30, D=5, E=8, F=4 and Height=100, P3 is (60,
            // 95), P4 (30, 87), P5 (10, 87) and P6 (0, 83).
            Point2D P1 = new Point2D(0, Height); //1
            Point2D P2 = new Point2D(A + B + C, Height);  //2
            Point2D P3 = new Point2D(A + B + C, Height - D); //3
            Point2D P4 = new Point2D(A + B, Height - D - E);  //4
            Point2D P5 = new Point2D(A, Height - D - E);  //5
            Point2D P6 = new Point2D(0, Height - D - E - F);  //6 
            // P7 to P12 form the bottom-flange contour, starting on the x = 0 edge at y =
            // TopFlangeWidth and ending at the origin.
            Point2D P7 = new Point2D(0, TopFlangeWidth);  //7
            Point2D P8 = new Point2D(I, TopFlangeWidth); //8
            Point2D P9 = new Point2D(0, M); //9
            Point2D P10 = new Point2D(G + H, M);  //10
            Point2D P11 = new Point2D(G, 0);   //11
            Point2D P12 = new Point2D(0, 0);   //12
                                               //дуги
            Arc2D AP1 = MacroRegion.GetArcFromLines(P4, P3, P2, R); // дуга Р4,Р3,Р2
            Arc2D AP2 = MacroRegion.GetArcFromLines(P5, P4, P3, R); // дуга Р5,Р4,Р3
            Arc2D AP3 = MacroRegion.GetArcFromLines(P4, P5, P6, R); // дуга Р4,Р5,Р6
            Arc2D AP4 = MacroRegion.GetArcFromLines(PP2, P8, P9, L); // дуга PP2,P8,P9  
            Arc2D AP6 = MacroRegion.GetArcFromLines(P8, P9, P10, L); // дуга P8,P9,P10
            // AP5 rounds the P10 corner with radius S rather than L, so the flange contour can
            // have fillets at P8 and P9 without one at P10, or the reverse.
            Arc2D AP5 = MacroRegion.GetArcFromLines(P11, P10, P9, S); // дуга Р11,P10,P9
                                                                  //контуры       
            region.DrawLine(P1, P2); //1-2
            if (R == 0) //чтобы не было ошибки
            {
                region.DrawLine(P2, P3); //2-3
                region.DrawLine(P3, P4); //3-4
                region.DrawLine(P4, P5); //4-5
                region.DrawLine(P5, P6); //5-6
            }
            else
            {
                // Each rounded corner is replaced by its arc, with lines linking P2 to AP1's end,
                // each arc's start to the next arc's end, and AP3's end to P6. AP3 is joined by
                // its start because its points were passed in P4, P5, P6 order, while AP1 and AP2
                // were passed in reverse.
                region.DrawLine(P2, AP1.EndPoint);
                region.DrawArc(AP1.StartPoint, AP1.EndPoint, AP1.Radius, false);
                region.DrawLine(AP1.StartPoint, AP2.EndPoint);
                region.DrawArc(AP2.StartPoint, AP2.EndPoint, AP2.Radius, false);
                region.DrawLine(AP2.StartPoint, AP3.StartPoint);
                region.DrawArc(AP3.StartPoint, AP3.EndPoint, AP3.Radius, false);
                region.DrawLine(AP3.EndPoint, P6);
            }
            region.DrawLine(P6, P1); //6-1
            if (L != 0)
            {
                //контур с пояссом
                contour.DrawLine(P7.X, P7.Y, (AP4.StartPoint.X), (AP4.StartPoint.Y + (BottomFlangeWidth - AP4.StartPoint.Y)));
                contour.DrawArc(AP4.StartPoint.X, AP4.StartPoint.Y + (BottomFlangeWidth - AP4.StartPoint.Y), AP4.EndPoint.X, AP4.EndPoint.Y, AP4.Radius, false);
                contour.DrawLine(AP4.EndPoint, AP6.StartPoint);
                contour.DrawArc(AP6.StartPoint, AP6.EndPoint, AP6.Radius, false);
                if (S != 0)//если S=0 то дуги нет
                {
                    contour.DrawLine(AP6.EndPoint, AP5.EndPoint);
                    contour.DrawArc(AP5.StartPoint, AP5.EndPoint, AP5.Radius, false);
                    contour.DrawLine(AP5.StartPoint, P11);
                }
                else
                {
                    contour.DrawLine(AP6.EndPoint, P10);
                    contour.DrawLine(P10, P11);
                }
            }
            else
            {
                //без пояса
                contour.DrawLine(P7, P8); //7-8
                contour.DrawLine(P8, P9); //8-9
                if (S != 0)//если S=0 то дуги нет 
                {
                    contour.DrawLine(P9, AP5.EndPoint);
                    contour.DrawArc(AP5.StartPoint, AP5.EndPoint, AP5.Radius, false);
                    contour.DrawLine(AP5.StartPoint, P11);
                }
                else
                {
                    contour.DrawLine(P9, P10); //9-10
                    contour.DrawLine(P10, P11); //10-11
                }
            }
            // Both branches meet here, closing the contour from P11 along y = 0 to the origin and
            // up the x = 0 edge to P7.
            contour.DrawLine(P11, P12); //11-12       
            contour.DrawLine(P12, P7); //12-7
            // A line across the full bottom-flange width at x = A + B + C, the x of the web
            // outline's right end; it is built with the web region as its third constructor
            // argument.
            path1.DrawLine(P2.X, 0, P2.X, BottomFlangeWidth);

            // Regions are appended as web outline, then flange line, then flange contour.
            regions.Add(region);
            regions.Add(path1);
            regions.Add(contour);
        }
    }
}
