/*
 * For M-type profiles, builds three closed outlines from shared coordinates: a front-web strip of
 * width B centred on x = A from y = 0 to Height with a round-ended side slot, and two stepped
 * outlines on the bottom and top flange regions. Each outline is a chain of DrawLine and DrawArc
 * calls in which every segment starts where the previous one ended, so the last call returns to
 * the first point. Any other profile type gets only a front-web region with one DrawCircle call at
 * the origin.
 */
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = nameof(G3F33))]
    internal sealed class G3F33 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            if (macro.Part.GetProfile().Type == Cam3D.SectionType.M)
            {
                MacroRegion web = new MacroRegion(Cam3D.PartPlane.FrontWeb, Cam3D.OriginType.BottomLeft);
                MacroRegion bfg = new MacroRegion(Cam3D.PartPlane.BottomFlange, Cam3D.OriginType.BottomLeft);
                MacroRegion tfg = new MacroRegion(Cam3D.PartPlane.TopFlange, Cam3D.OriginType.BottomLeft);

                // Points p1 to p12 trace the web outline: the side slot reaches D beyond each edge
                // of the strip between y = C - R and y = C + R, so each closing arc spans 2R and,
                // with radius R, is a half circle; for example C = 100 and R = 15 give a slot from
                // y = 85 to y = 115.
                Point2D p1 = new Point2D(A - B / 2 - D, C - R);
                Point2D p2 = new Point2D(A - B / 2, C - R);
                Point2D p3 = new Point2D(A - B / 2, 0);
                Point2D p4 = new Point2D(A + B / 2, 0);
                Point2D p5 = new Point2D(A + B / 2, C - R);
                Point2D p6 = new Point2D(A + B / 2 + D, C - R);
                Point2D p7 = new Point2D(A + B / 2 + D, C + R);
                Point2D p8 = new Point2D(A + B / 2, C + R);
                Point2D p9 = new Point2D(A + B / 2, Height);
                Point2D p10 = new Point2D(A - B / 2, Height);
                Point2D p11 = new Point2D(A - B / 2, C + R);
                Point2D p12 = new Point2D(A - B / 2 - D, C + R);
                Point2D p13 = new Point2D(A - B / 2, TopFlangeWidth);
                Point2D p14 = new Point2D(A - B / 2, TopFlangeWidth - E - G);
                Point2D p15 = new Point2D(A - B / 2 + H, TopFlangeWidth - E - G);
                Point2D p16 = new Point2D(A - B / 2 + H, TopFlangeWidth - E);
                Point2D p17 = new Point2D(A + B / 2 - I, TopFlangeWidth - E);
                Point2D p18 = new Point2D(A + B / 2 - I, TopFlangeWidth - E - F);
                Point2D p19 = new Point2D(A + B / 2, TopFlangeWidth - E - F);
                Point2D p20 = new Point2D(A + B / 2, TopFlangeWidth);
                Point2D p21 = new Point2D(A - B / 2, 0);
                Point2D p22 = new Point2D(A - B / 2, J + L);
                Point2D p23 = new Point2D(A - B / 2 + N, J + L);
                Point2D p24 = new Point2D(A - B / 2 + N, J);
                Point2D p25 = new Point2D(A + B / 2 - M, J);
                Point2D p26 = new Point2D(A + B / 2 - M, J + K);
                Point2D p27 = new Point2D(A + B / 2, J + K);
                Point2D p28 = new Point2D(A + B / 2, 0);



                //web
                web.DrawLine(p1, p2);
                web.DrawLine(p2, p3);
                web.DrawLine(p3, p4);
                web.DrawLine(p4, p5);
                web.DrawLine(p5, p6);
                web.DrawArc(p6, p7, R, false);
                web.DrawLine(p7, p8);
                web.DrawLine(p8, p9);
                web.DrawLine(p9, p10);
                web.DrawLine(p10, p11);
                web.DrawLine(p11, p12);
                web.DrawArc(p12, p1, R, false);

                //bfg
                bfg.DrawLine(p13, p14);
                bfg.DrawLine(p14, p15);
                bfg.DrawLine(p15, p16);
                bfg.DrawLine(p16, p17);
                bfg.DrawLine(p17, p18);
                bfg.DrawLine(p18, p19);
                bfg.DrawLine(p19, p20);
                bfg.DrawLine(p20, p13);

                //tfg
                tfg.DrawLine(p21, p22);
                tfg.DrawLine(p22, p23);
                tfg.DrawLine(p23, p24);
                tfg.DrawLine(p24, p25);
                tfg.DrawLine(p25, p26);
                tfg.DrawLine(p26, p27);
                tfg.DrawLine(p27, p28);
                tfg.DrawLine(p28, p21);

                regions.Add(web); regions.Add(bfg); regions.Add(tfg);
                
            }
            else
            {
               
                MacroRegion web = new MacroRegion(Cam3D.PartPlane.FrontWeb, Cam3D.OriginType.BottomLeft);
                web.DrawCircle(0,0, 1, 0, 0, 0, 0);
                regions.Add(web);
            }
        }
    }
}
