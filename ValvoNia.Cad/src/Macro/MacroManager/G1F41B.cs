using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry2D;
using System;

namespace ValvoNia.Cad.Macro.MacroManager;

/// <summary>
/// Sablon callitás
/// </summary>
[MacroModeler(RobotName = "G1F41B")]
sealed internal class G1F41B : MacroManagerBase
{
    protected override void Draw2D()
    {
        if (macro.Part.GetProfile().Type == SectionType.I)
        {
            MacroRegion aaa = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            MacroRegion bbb = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft);
            // ccc and ddd get the same constructor arguments and hold the parts of the bbb outline
            // below and above the notch.
            MacroRegion ccc = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, BottomFlangeThickness + WebRadius);
            MacroRegion ddd = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, BottomFlangeThickness + WebRadius);
            MacroRegion eee = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, aaa);

            Point2D d = new Point2D(0d, Height);
            Point2D c = new Point2D(A, Height);
            // g lies B left of c and C below it, so c–g sets the slope. f then moves D right and
            // D·(B/C) down, which is perpendicular to c–g because (−B, −C)·(D, −D·B/C) is zero.
            Point2D g = new Point2D(A - B, Height - C);
            Point2D f = new Point2D(A - B + D, Height - C - D * (B / C));
            Point2D k = new Point2D(0, 0);
            Point2D h = new Point2D(0d, TopFlangeWidth);
            Point2D l = new Point2D(A + G, TopFlangeWidth);
            Point2D o = new Point2D(A + G, BottomFlangeWidth / 2 + H + S);
            Point2D n = new Point2D(A + G - S, BottomFlangeWidth / 2 + H);
            Point2D e = new Point2D(A + E, 0d);
            Point2D i = new Point2D(A + E - S, BottomFlangeWidth / 2 - F);
            Point2D r = new Point2D(A + E, BottomFlangeWidth / 2 - F - S);
            // The notch's left side is inset by BottomFlangeThickness·(B/C). With B = 10, C = 20
            // and BottomFlangeThickness = 8, m and q sit at x = A − 4.
            Point2D q = new Point2D(A - BottomFlangeThickness * (B / C), BottomFlangeWidth / 2 - F);
            Point2D m = new Point2D(A - BottomFlangeThickness * (B / C), BottomFlangeWidth / 2 + H);


            // s continues from f parallel to c–g down to y = 0. With A = 100, B = 10, C = 20, D =
            // 5 and Height = 200, f is (95, 177.5) and s is (6.25, 0).
            Point2D s = new Point2D(A - B + D - f.Y * (B / C), 0d);
            Point2D p = new Point2D(0, 0);
            Arc2D j = MacroRegion.GetArcFromLines(s, f, g, R);

            aaa.DrawLine(d, c);
            aaa.DrawLine(c, g);
            // The arc replaces the corner at f. The path g → EndPoint, arc, StartPoint → s puts
            // its start on the s side, and with R zero the corner stays sharp.
            if (R != 0)
            {
                aaa.DrawLine(g, j.EndPoint);
                aaa.DrawArc(j.StartPoint, j.EndPoint, j.Radius);
                aaa.DrawLine(j.StartPoint, s);
            }
            else
            {
                aaa.DrawLine(g, f);
                aaa.DrawLine(f, s);
            }
            aaa.DrawLine(s, p);
            aaa.DrawLine(p, d);

            bbb.DrawLine(h, l);
            bbb.DrawLine(l, o);
            // With S zero, n equals o and r equals i, so leaving out the arcs leaves no gap.
            if (S != 0)
            {
                bbb.DrawArc(n, o, S);
            }
            bbb.DrawLine(n, m);
            bbb.DrawLine(m, q);
            bbb.DrawLine(q, i);
            if (S != 0)
            {
                bbb.DrawArc(r, i, S);
            }
            bbb.DrawLine(r, e);
            bbb.DrawLine(e, k);
            bbb.DrawLine(k, h);

            ccc.DrawLine(q, i);
            if (S != 0)
            {
                ccc.DrawArc(r, i, S);
            }
            ccc.DrawLine(r, e);
            ccc.DrawLine(e, k);
            ccc.DrawLine(k, q);

            ddd.DrawLine(h, l);
            ddd.DrawLine(l, o);
            if (S != 0)
            {
                ddd.DrawArc(n, o, S);
            }
            ddd.DrawLine(n, m);
            ddd.DrawLine(m, h);

            // The line spans the full bottom-flange width at s.X.
            eee.DrawLine(s.X, 0, s.X, BottomFlangeWidth);

            regions.Add(aaa);
            regions.Add(bbb);
            regions.Add(ccc);
            regions.Add(ddd);
            regions.Add(eee);
        }
        if (macro.Part.GetProfile().Type == SectionType.U)
        {
            MacroRegion aaa = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            MacroRegion fff = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, aaa);
            MacroRegion ggg = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft, BottomFlangeWidth);

            Point2D c = new Point2D(0, 0);
            Point2D g = new Point2D(A, 0);
            Point2D d = new Point2D(A, TopFlangeWidth - E);
            // ALFA is converted from degrees. With ALFA = 45 and TopFlangeWidth − E = 30, the d–n
            // edge leans out so that n lies at A + 30.
            Point2D n = new Point2D(A + (TopFlangeWidth - E) * Math.Tan(ALFA * Math.PI / 180), 0);
            Point2D s = new Point2D(0, 0);
            Point2D l = new Point2D(0, Height);
            // e lies B left of g and C above it. i then moves D right and D·(B/C) up, which is
            // perpendicular to g–e.
            Point2D e = new Point2D(A - B, C);
            Point2D i = new Point2D(A - B + D, C + D * (B / C));
            // j lies level with h at Height − BottomFlangeThickness.
            Point2D j = new Point2D(1 * A - B + D - (Height - i.Y) * (B / C) + TopFlangeThickness * (B / C), Height - BottomFlangeThickness);
            Point2D h = new Point2D(0, Height - BottomFlangeThickness);
            // k and m lie 5 below the j–h edge, so ggg overlaps the top 5 units of aaa.
            Point2D k = new Point2D(j.X, Height - BottomFlangeThickness - 5);
            Point2D m = new Point2D(0, Height - BottomFlangeThickness - 5);

            // The arc rounds the corner at i and is used only when R is non-zero.
            Arc2D b = MacroRegion.GetArcFromLines(e, i, j, R);


            Point2D p = new Point2D(j.X - TopFlangeThickness * (B / C), Height);
            Point2D o = new Point2D(j.X, Height - BottomFlangeThickness);



            Point2D f = new Point2D(0d, TopFlangeWidth);
            Point2D q = new Point2D(A, TopFlangeWidth);


            aaa.DrawLine(c, g);
            if (R != 0)
            {
                aaa.DrawLine(g, e);
                aaa.DrawLine(e, b.StartPoint);
                aaa.DrawArc(b.StartPoint, b.EndPoint, b.Radius);
                aaa.DrawLine(b.EndPoint, j);
            }
            else
            {
                aaa.DrawLine(g, e);
                aaa.DrawLine(e, i);
                aaa.DrawLine(i, j);
            }

            aaa.DrawLine(j, h);
            aaa.DrawLine(h, c);

            fff.DrawLine(f, q);
            fff.DrawLine(q, d);
            fff.DrawLine(d, n);
            fff.DrawLine(n, s);
            fff.DrawLine(s, f);

            ggg.DrawLine(l, p);
            ggg.DrawLine(p, o);
            ggg.DrawLine(o, k);
            ggg.DrawLine(k, m);
            ggg.DrawLine(m, l);

            regions.Add(aaa);
            regions.Add(fff);
            regions.Add(ggg);



        }
    }
}
