using System;

using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Cam3D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G3F14")]
    sealed class G3F14 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            Point2D p1, p2, p3, p4, p5, p6, p7, p8, p9, p10, p11, p12, p13, p14, p15, p16;
            // fw, top and web are built for every section type, but only the branches below add
            // them to regions.
            var fw = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft);
            var top = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft);
            var web = new MacroRegion(PartPlane.BackWeb, OriginType.BottomLeft);
            if (macro.Part.GetProfile().Type == SectionType.I)
            {
                MacroRegion fw2 = new MacroRegion(PartPlane.FrontWeb, OriginType.Default);
                if (D != 0)
                {
                    // A nonzero D moves the bottom-flange rectangle D toward larger y and the
                    // top-flange one D toward smaller y, each B wide and C tall about x = A; with
                    // BottomFlangeWidth 200, C 40 and D 10, the first spans y 90 to 130 and the
                    // second y 70 to 110.
                    p1 = new Point2D(A - B / 2, BottomFlangeWidth / 2 - (C / 2 - D));
                    p2 = new Point2D(A + B / 2, BottomFlangeWidth / 2 - (C / 2 - D));
                    p3 = new Point2D(A + B / 2, BottomFlangeWidth / 2 + D + C / 2);
                    p4 = new Point2D(A - B / 2, BottomFlangeWidth / 2 + D + C / 2);
                    p5 = new Point2D(A - B / 2, BottomFlangeWidth / 2 - D - C / 2);
                    p6 = new Point2D(A + B / 2, BottomFlangeWidth / 2 - D - C / 2);
                    p7 = new Point2D(A + B / 2, BottomFlangeWidth / 2 - D + C / 2);
                    p8 = new Point2D(A - B / 2, BottomFlangeWidth / 2 - D + C / 2);
                }
                else
                {
                    // With D zero both flanges get the same rectangle, so p5 to p8 repeat p1 to
                    // p4.
                    p1 = new Point2D(A - B / 2, BottomFlangeWidth / 2 - C / 2);
                    p2 = new Point2D(A + B / 2, BottomFlangeWidth / 2 - C / 2);
                    p3 = new Point2D(A + B / 2, BottomFlangeWidth / 2 + C / 2);
                    p4 = new Point2D(A - B / 2, BottomFlangeWidth / 2 + C / 2);
                    p5 = new Point2D(A - B / 2, BottomFlangeWidth / 2 - C / 2);
                    p6 = new Point2D(A + B / 2, BottomFlangeWidth / 2 - C / 2);
                    p7 = new Point2D(A + B / 2, BottomFlangeWidth / 2 + C / 2);
                    p8 = new Point2D(A - B / 2, BottomFlangeWidth / 2 + C / 2);
                }
                // Corners go p1, p2, p3, p4 and back to p1, so the four lines close one loop; the
                // top flange below does the same with p5 to p8.
                fw.DrawLine(p1, p2, 0, 0, 0, 0);
                fw.DrawLine(p2, p3, 0, 0, 0, 0);
                fw.DrawLine(p3, p4, 0, 0, 0, 0);
                fw.DrawLine(p4, p1, 0, 0, 0, 0);
                // Unlike the other regions this one uses OriginType.Default, and its y values run
                // from -Height/2 to Height/2, so the rectangle is B wide about x = A and spans the
                // full Height symmetrically about zero.
                fw2.DrawLine(A - B / 2, Height / 2, A + B / 2, Height / 2, 0, 0, 0, 0);
                fw2.DrawLine(A + B / 2, Height / 2, A + B / 2, -Height / 2, 0, 0, 0, 0);
                fw2.DrawLine(A + B / 2, -Height / 2, A - B / 2, -Height / 2, 0, 0, 0, 0);
                fw2.DrawLine(A - B / 2, -Height / 2, A - B / 2, Height / 2, 0, 0, 0, 0);
                top.DrawLine(p5, p6, 0, 0, 0, 0);
                top.DrawLine(p6, p7, 0, 0, 0, 0);
                top.DrawLine(p7, p8, 0, 0, 0, 0);
                top.DrawLine(p8, p5, 0, 0, 0, 0);
                regions.Add(fw);
                regions.Add(fw2);
                regions.Add(top);
            }
            if (macro.Part.GetProfile().Type == SectionType.M)
            {
                MacroRegion web2 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
                if (D != 0)
                {
                    // The web pair is centred on Height/2 with offset D and size B by C, while p9
                    // to p16 form the flange pair about BottomFlangeWidth/2 with offset G and size
                    // E by F; with Height 300, C 40 and D 10, the front-web rectangle spans y 140
                    // to 180 and the back-web one y 120 to 160.
                    p1 = new Point2D(A - B / 2, Height / 2 - (C / 2 - D));
                    p2 = new Point2D(A + B / 2, Height / 2 - (C / 2 - D));
                    p3 = new Point2D(A + B / 2, Height / 2 + D + C / 2);
                    p4 = new Point2D(A - B / 2, Height / 2 + D + C / 2);
                    p5 = new Point2D(A - B / 2, Height / 2 - D - C / 2);
                    p6 = new Point2D(A + B / 2, Height / 2 - D - C / 2);
                    p7 = new Point2D(A + B / 2, Height / 2 - D + C / 2);
                    p8 = new Point2D(A - B / 2, Height / 2 - D + C / 2);
                    p9 = new Point2D(A - E / 2, BottomFlangeWidth / 2 - (F / 2 - G));
                    p10 = new Point2D(A + E / 2, BottomFlangeWidth / 2 - (F / 2 - G));
                    p11 = new Point2D(A + E / 2, BottomFlangeWidth / 2 + G + F / 2);
                    p12 = new Point2D(A - E / 2, BottomFlangeWidth / 2 + G + F / 2);
                    p13 = new Point2D(A - E / 2, BottomFlangeWidth / 2 - G - F / 2);
                    p14 = new Point2D(A + E / 2, BottomFlangeWidth / 2 - G - F / 2);
                    p15 = new Point2D(A + E / 2, BottomFlangeWidth / 2 - G + F / 2);
                    p16 = new Point2D(A - E / 2, BottomFlangeWidth / 2 - G + F / 2);
                }
                else
                {
                    p1 = new Point2D(A - B / 2, BottomFlangeWidth / 2 - C / 2);
                    p2 = new Point2D(A + B / 2, BottomFlangeWidth / 2 - C / 2);
                    p3 = new Point2D(A + B / 2, BottomFlangeWidth / 2 + C / 2);
                    p4 = new Point2D(A - B / 2, BottomFlangeWidth / 2 + C / 2);
                    p5 = new Point2D(A - B / 2, BottomFlangeWidth / 2 - C / 2);
                    p6 = new Point2D(A + B / 2, BottomFlangeWidth / 2 - C / 2);
                    p7 = new Point2D(A + B / 2, BottomFlangeWidth / 2 + C / 2);
                    p8 = new Point2D(A - B / 2, BottomFlangeWidth / 2 + C / 2);
                    p9 = new Point2D(A - B / 2, BottomFlangeWidth / 2 - C / 2);
                    p10 = new Point2D(A + B / 2, BottomFlangeWidth / 2 - C / 2);
                    p11 = new Point2D(A + B / 2, BottomFlangeWidth / 2 + C / 2);
                    p12 = new Point2D(A - B / 2, BottomFlangeWidth / 2 + C / 2);
                    p13 = new Point2D(A - B / 2, BottomFlangeWidth / 2 - C / 2);
                    p14 = new Point2D(A + B / 2, BottomFlangeWidth / 2 - C / 2);
                    p15 = new Point2D(A + B / 2, BottomFlangeWidth / 2 + C / 2);
                    p16 = new Point2D(A - B / 2, BottomFlangeWidth / 2 + C / 2);
                }
                // web2 gets p1 to p4, the back web p5 to p8, the bottom flange p9 to p12 and the
                // top flange p13 to p16, each as a closed four-line loop.
                web2.DrawLine(p1, p2, 0, 0, 0, 0);
                web2.DrawLine(p2, p3, 0, 0, 0, 0);
                web2.DrawLine(p3, p4, 0, 0, 0, 0);
                web2.DrawLine(p4, p1, 0, 0, 0, 0);
                web.DrawLine(p5, p6, 0, 0, 0, 0);
                web.DrawLine(p6, p7, 0, 0, 0, 0);
                web.DrawLine(p7, p8, 0, 0, 0, 0);
                web.DrawLine(p8, p5, 0, 0, 0, 0);
                fw.DrawLine(p9, p10, 0, 0, 0, 0);
                fw.DrawLine(p10, p11, 0, 0, 0, 0);
                fw.DrawLine(p11, p12, 0, 0, 0, 0);
                fw.DrawLine(p12, p9, 0, 0, 0, 0);
                top.DrawLine(p13, p14, 0, 0, 0, 0);
                top.DrawLine(p14, p15, 0, 0, 0, 0);
                top.DrawLine(p15, p16, 0, 0, 0, 0);
                top.DrawLine(p16, p13, 0, 0, 0, 0);
                regions.Add(web);
                regions.Add(fw);
                regions.Add(web2);
                regions.Add(top);
            }
        }
    }
}
