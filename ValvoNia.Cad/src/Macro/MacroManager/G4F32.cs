/*
 * Builds the 2D cut outline for this macro from the dimensions Height, Length, A, B, C, R and D.
 * Draw2D uses D to pick the region: the web, the flange, or both. Each outline is a straight
 * lead-in, a middle segment and a straight lead-out. Each filled region is added to the shared
 * regions list.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry3D;
using System;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G4F32")]
    internal sealed class G4F32 : MacroManagerBase
    {
        /// <summary>
        /// Any D value other than 0, 1 or 2 matches no branch, so nothing is added to regions.
        /// </summary>
        protected override void Draw2D()
        {
            // Kesim düzlemleri: Gövde üzerinden aşağı/yukarıda kesim yapan makro
            var web = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);     // Gövde düzlemi
            var flange = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft); // Flanş düzlemi

            // Ortak noktalar
            Point3D p1 = new Point3D(); // Başlangıç
            Point3D p2 = new Point3D(); // Radius başlangıç
            Point3D p3 = new Point3D(); // Radius bitiş
            Point3D p4 = new Point3D(); // Bitiş
            Point3D arcMid = new Point3D(); // Yay orta noktası
            // The web profile starts A below Height and dips a further B over a horizontal run of
            // C at each end. For example, Height=300, A=20, B=50, C=100 and Length=1000 give
            // (0,280), (100,230), (900,230) and (1000,280).
            if (D == 0)//up
            {
                {
                    p1 = new Point3D(0, Height - A);
                    p2 = new Point3D(C, Height - B - A);
                    p3 = new Point3D(Length - C, Height - B - A);
                    p4 = new Point3D(Length, Height - A);
                    arcMid = new Point3D((Length / 2), 0);
                    // GÖVDE: sol, ark, sağ
                    web.DrawLine(p1, p2);
                    // An R within 0.0001 of zero counts as no radius, so the middle segment
                    // becomes a straight line.
                    if (Math.Abs(R) > 0.0001)
                        web.DrawArc(p2, p3, R);
                    else
                        web.DrawLine(p2, p3);
                    web.DrawLine(p3, p4);
                    regions.Add(web);
                }
            }

            // The same shape measured up from the region's origin, so with A=20 and B=50 the
            // points sit at y=20 and y=70.
            if (D == 1)//down
            {
                p1 = new Point3D(0, A);                       // Sol alt
                p2 = new Point3D(C, B + A);                   // Sol yukarı
                p3 = new Point3D(Length - C, B + A);          // Sağ yukarı
                p4 = new Point3D(Length, A);                  // Sağ alt
                 arcMid = new Point3D((Length / 2), BottomFlangeWidth);

                // FLANŞ: sol, ark (altta), sağ
                flange.DrawLine(p1, p2);
                // The arc endpoints are passed as p3 then p2, the reverse of the web branch.
                if (Math.Abs(R) > 0.0001)
                    flange.DrawArc(p3, p2, R);
                else
                    flange.DrawLine(p2, p3);
                flange.DrawLine(p3, p4);
                 regions.Add(flange);
            }
            // Repeats both profiles above in one pass. The points are reassigned after the web
            // lines are drawn.
            if (D == 2)//telescopic mode
            {
                p1 = new Point3D(0, Height - A);
                p2 = new Point3D(C, Height - B - A);
                p3 = new Point3D(Length - C, Height - B - A);
                p4 = new Point3D(Length, Height - A);
                arcMid = new Point3D((Length / 2), 0);
                // GÖVDE: sol, ark, sağ
                web.DrawLine(p1, p2);
                if (Math.Abs(R) > 0.0001)
                    web.DrawArc(p2, p3, R);
                else
                    web.DrawLine(p2, p3);
                web.DrawLine(p3, p4);

                 p1 = new Point3D(0, A);                       // Sol alt
                 p2 = new Point3D(C, B + A);                   // Sol yukarı
                 p3 = new Point3D(Length - C, B + A);          // Sağ yukarı
                 p4 = new Point3D(Length, A);                  // Sağ alt
                 arcMid = new Point3D((Length / 2), BottomFlangeWidth);

                // FLANŞ: sol, ark (altta), sağ
                flange.DrawLine(p1, p2);
                if (Math.Abs(R) > 0.0001)
                    flange.DrawArc(p3, p2, R);
                else
                    flange.DrawLine(p2, p3);
                flange.DrawLine(p3, p4);
                
                // The web is added before the flange, and only after both outlines are complete.
                regions.Add(web);
                regions.Add(flange);
            }
            
        }
    }
}
