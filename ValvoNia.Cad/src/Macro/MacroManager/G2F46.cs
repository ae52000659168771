/*
 * Draw2D builds a web outline and eight smaller regions, and each of the nine is added to regions
 * once, rohovy_spodni_vykvet first. The outline's lower corner is either an R arc centred on pn6
 * or a straight line, chosen by comparing R with B - BottomFlangeThickness, and the same test sets
 * the end of the rohovy_spodni_vykvet line. Triangles at pn6 and pn9 and lines at x = A and x =
 * pn10.X complete the set.
 */
using ValvoNia.Cad.Geometry.Geometry2D;
using System;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G2F46")]
    internal sealed class G2F46 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion ramo = new MacroRegion(Cam3D.PartPlane.FrontWeb, Cam3D.OriginType.BottomLeft);
            MacroRegion ramo_pasnice, levahorni_puklina, levavrchni_spodni_puklina, pravaspodni_puklina;
            MacroRegion pravavrchni_spodni_puklina, pravahorni_puklina, rohovy_vrchni_vykvet, rohovy_spodni_vykvet;
            Point2D pn1, pn2, pn3, pn4, pn5, pn6, pn7, pn8, pn9, pn10, pn11;

            ramo_pasnice = new MacroRegion(Cam3D.PartPlane.TopFlange, Cam3D.OriginType.BottomLeft, ramo);
            levahorni_puklina = new MacroRegion(Cam3D.PartPlane.FrontWeb, Cam3D.OriginType.BottomLeft);
            levavrchni_spodni_puklina = new MacroRegion(Cam3D.PartPlane.TopFlange, Cam3D.OriginType.BottomLeft, levahorni_puklina);
            pravaspodni_puklina = new MacroRegion(Cam3D.PartPlane.FrontWeb, Cam3D.OriginType.BottomLeft);
            pravavrchni_spodni_puklina = new MacroRegion(Cam3D.PartPlane.TopFlange, Cam3D.OriginType.BottomLeft, pravaspodni_puklina);
            pravahorni_puklina = new MacroRegion(Cam3D.PartPlane.FrontWeb, Cam3D.OriginType.BottomLeft);
            rohovy_vrchni_vykvet = new MacroRegion(Cam3D.PartPlane.TopFlange, Cam3D.OriginType.BottomLeft, pravahorni_puklina);
            rohovy_spodni_vykvet = new MacroRegion(Cam3D.PartPlane.FrontWeb, Cam3D.OriginType.BottomLeft);

            // Positions use |S|, so S and -S give the same points; the sign only picks which end
            // the arc below is drawn from.
            pn1 = new Point2D(0, Height - B - Math.Abs(S));
            pn2 = new Point2D(Math.Abs(S), Height - B);
            // This test holds when R exceeds |B - BottomFlangeThickness|; pn3 is then where a
            // circle of radius R about pn6 meets y = Height - B, so both ends of the pn3 to pn4
            // arc lie on that circle. With R 50, B 50 and BottomFlangeThickness 20, pn3.X is A -
            // 40.
            if (Math.Pow(R, 2) - Math.Pow(B - BottomFlangeThickness, 2) > 0)
            {
                pn3 = new Point2D(A - Math.Sqrt(Math.Pow(R, 2) - Math.Pow(B - BottomFlangeThickness, 2)), Height - B);
                // The start pn2.X - |S| is always 0; here the end lies R to the right of pn3,
                // while in the other branch it is pn3 itself.
                rohovy_spodni_vykvet.DrawLine(pn2.X - Math.Abs(S), pn2.Y, pn3.X + R, pn3.Y, F, G, H, I);
            }
            else
            {
                pn3 = new Point2D(A - R, Height - B);
                rohovy_spodni_vykvet.DrawLine(pn2.X - Math.Abs(S), pn2.Y, pn3.X, pn3.Y, F, G, H, I);
            }
            pn4 = new Point2D(A + R, Height - BottomFlangeThickness);
            // BETA is converted from degrees, and pn5 lies C * tan(BETA) right of A, so the
            // triangle pn6, pn5, pn7 has a vertical leg of length C.
            pn5 = new Point2D(A + C * Math.Tan(BETA * Math.PI / 180), Height - BottomFlangeThickness);
            pn6 = new Point2D(A, Height - BottomFlangeThickness);
            pn7 = new Point2D(A, Height - BottomFlangeThickness + C);
            pn8 = new Point2D(A, Height - BottomFlangeThickness + C + D);
            pn9 = new Point2D(A, Height);
            pn10 = new Point2D(A + (BottomFlangeThickness - C - D) * Math.Tan(ALFA * Math.PI / 180), Height);
            pn11 = new Point2D(0, Height);
            regions.Add(rohovy_spodni_vykvet);

            // With S = 0, neither arc is drawn, and pn1 and pn2 coincide at (0, Height - B),
            // keeping the outline closed.
            if (S < 0)
                ramo.DrawArc(pn1, pn2, Math.Abs(S));
            if (S > 0)
                ramo.DrawArc(pn2, pn1, S);
            ramo.DrawLine(pn2, pn3);
            if (Math.Pow(R, 2) - Math.Pow(B - BottomFlangeThickness, 2) > 0)
                ramo.DrawArc(pn3, pn4, R);
            else
                ramo.DrawLine(pn3, pn4);
            ramo.DrawLine(pn4, pn6);
            ramo.DrawLine(pn6, pn7);
            ramo.DrawLine(pn7, pn8);
            ramo.DrawLine(pn8, pn9);
            ramo.DrawLine(pn9, pn11);
            ramo.DrawLine(pn11, pn1);

            levahorni_puklina.DrawLine(pn6, pn5);
            levahorni_puklina.DrawLine(pn5, pn7);
            levahorni_puklina.DrawLine(pn7, pn6);

            // This is the same triangle as levahorni_puklina, drawn into a separate region.
            pravaspodni_puklina.DrawLine(pn6, pn5);
            pravaspodni_puklina.DrawLine(pn5, pn7);
            pravaspodni_puklina.DrawLine(pn7, pn6);

            pravahorni_puklina.DrawLine(pn9, pn8);
            pravahorni_puklina.DrawLine(pn8, pn10);
            pravahorni_puklina.DrawLine(pn10, pn9);

            ramo_pasnice.DrawLine(pn9.X, 0, pn9.X, BottomFlangeWidth);
            // The two lines at x = A leave a gap of WebThickness + 2E centred on BottomFlangeWidth
            // / 2; with a width of 200, WebThickness 10 and E 5, they cover 0 to 90 and 110 to
            // 200.
            levavrchni_spodni_puklina.DrawLine(pn6.X, 0, pn6.X, BottomFlangeWidth / 2 - WebThickness / 2 - E);
            pravavrchni_spodni_puklina.DrawLine(pn6.X, BottomFlangeWidth / 2 + WebThickness / 2 + E, pn6.X, BottomFlangeWidth);
            rohovy_vrchni_vykvet.DrawLine(pn10.X, 0, pn10.X, BottomFlangeWidth);

            regions.Add(ramo);
            regions.Add(ramo_pasnice);
            regions.Add(levahorni_puklina);
            regions.Add(pravaspodni_puklina);
            regions.Add(pravahorni_puklina);
            regions.Add(levavrchni_spodni_puklina);
            regions.Add(pravavrchni_spodni_puklina);
            regions.Add(rohovy_vrchni_vykvet);
        }
    }
}
