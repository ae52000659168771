/*
 * Builds two closed cross-sections on the front web plane: one at the left end, starting from x =
 * 0, and one at the right end, measured back from x = Length. All twenty points are first computed
 * from the size values, Height and Length. They are then joined in order, so each region is a
 * single loop whose last segment returns to its first point. zone1 is added to regions before
 * zone2.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Macro.Ini;

namespace ValvoNia.Cad.Macro.MacroManager
{
    /// <summary>
    /// 井底车场和隧道
    /// 碹体止水板(H)：NWIF01
    /// </summary>
    [MacroModeler(Name = "NWIF01")]
    internal sealed class NWIF01 : MacroManagerBase
    {
        /// <summary>
        /// 截面绘制
        /// /// </summary>
        protected override void Draw2D()
        {
            //截面1
            var zone1 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);

            //截面2
            var zone2 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);

            //左端外截面
            Point2D p1 = new Point2D(0, 0);
            // The lower-left points lie on y = 0 and at x = G, with p2 pushed E further right than
            // p3 and p4.
            Point2D p2 = new Point2D(G + E, 0);
            Point2D p3 = new Point2D(G, F);
            Point2D p4 = new Point2D(G, H);
            Point2D p5 = new Point2D(0, H);

            //左端内截面
            Point2D p6 = new Point2D(0, Height - D);
            Point2D p7 = new Point2D(C, Height - D);
            Point2D p8 = new Point2D(C, Height - B);
            Point2D p9 = new Point2D(C + A, Height);
            Point2D p10 = new Point2D(0, Height);

            //右端内截面
            Point2D p11 = new Point2D(Length, Height);
            // The right-end points measure x as Length minus an offset. For example, Length=1000,
            // M=20 and K=10 put p12 at x = 970 and both p13 and p14 at x = 980.
            Point2D p12 = new Point2D(Length - M - K, Height);
            Point2D p13 = new Point2D(Length - M, Height - L);
            Point2D p14 = new Point2D(Length - M, Height - N);

            //右端外截面
            Point2D p15 = new Point2D(Length, Height - N);
            Point2D p16 = new Point2D(Length, T);
            Point2D p17 = new Point2D(Length - S, T);
            Point2D p18 = new Point2D(Length - S, P);
            Point2D p19 = new Point2D(Length - S - O, 0);
            Point2D p20 = new Point2D(Length, 0);

            // The segments must follow point order. In the left loop, p5 → p6 runs up x = 0 from H
            // to Height - D, joining the lower and upper parts, and p10 → p1 runs down x = 0 to
            // close the loop at the origin.
            zone1.DrawLine(p1, p2, 0, 0, 0, 0);    //左端外截面1
            zone1.DrawLine(p2, p3, 0, 0, 0, 0);    //左端外截面2
            zone1.DrawLine(p3, p4, 0, 0, 0, 0);    //左端外截面3
            zone1.DrawLine(p4, p5, 0, 0, 0, 0);    //左端外截面4
            zone1.DrawLine(p5, p6, 0, 0, 0, 0);    //左端外截面5

            zone1.DrawLine(p6, p7, 0, 0, 0, 0);    //左端内截面1
            zone1.DrawLine(p7, p8, 0, 0, 0, 0);    //左端内截面2
            zone1.DrawLine(p8, p9, 0, 0, 0, 0);    //左端内截面3
            zone1.DrawLine(p9, p10, 0, 0, 0, 0);   //左端内截面4
            zone1.DrawLine(p10, p1, 0, 0, 0, 0);   //左端内截面5

            // The right loop runs p11 → p15 through the upper part and p15 → p20 through the lower
            // part, and p20 → p11 closes it along x = Length.
            zone2.DrawLine(p11, p12, 0, 0, 0, 0);  //右端内截面1
            zone2.DrawLine(p12, p13, 0, 0, 0, 0);  //右端内截面2
            zone2.DrawLine(p13, p14, 0, 0, 0, 0);  //右端内截面3
            zone2.DrawLine(p14, p15, 0, 0, 0, 0);  //右端内截面4

            zone2.DrawLine(p15, p16, 0, 0, 0, 0);  //右端外截面1
            zone2.DrawLine(p16, p17, 0, 0, 0, 0);  //右端外截面2
            zone2.DrawLine(p17, p18, 0, 0, 0, 0);  //右端外截面3
            zone2.DrawLine(p18, p19, 0, 0, 0, 0);  //右端外截面4
            zone2.DrawLine(p19, p20, 0, 0, 0, 0);  //右端外截面5
            zone2.DrawLine(p20, p11, 0, 0, 0, 0);  //右端外截面6

            regions.Add(zone1);
            regions.Add(zone2);
        }
    }
}
