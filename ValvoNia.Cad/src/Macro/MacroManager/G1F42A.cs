using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry2D;
using System;

namespace ValvoNia.Cad.Macro.MacroManager;

/// <summary>
/// Sablon callitás
/// </summary>
[MacroModeler(RobotName = "G1F42A")]
sealed internal class G1F42A : MacroManagerBase
{
    protected override void Draw2D()
    {
        if (macro.Part.GetProfile().Type == SectionType.I)
        {
            MacroRegion aaa = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            MacroRegion bbb = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, aaa);

            Point2D c = new Point2D(0, 0);
            Point2D d = new Point2D(A, 0);
            // e lies B left of d and C above it. Moving to x = D and dropping (A − B − D)·(B/C)
            // makes e–f perpendicular to d–e.
            Point2D e = new Point2D(A - B, C);
            Point2D f = new Point2D(D, C - (A - B - D) * (B / C));
            // g climbs from f parallel to d–e, rising (D − F)/(B/C) from x = D to x = F.
            Point2D g = new Point2D(F + 0.5, C - (A - B - D) * (B / C) + (D - F) / (B / C));
            // h is the foot of the perpendicular from i onto the line through (F, g.Y) with slope
            // t = B/C, using sin·cos of atan(t), which equals t/(1+t²). With t = 1 and a vertical
            // gap of 40, the point at x = E moves (20, 20), so h–i runs parallel to d–e.
            Point2D h = new Point2D(E + (Height - (C - (A - B - D) * (B / C) + (D - F) / (B / C)) - (E - F) * (B / C)) * Math.Sin(Math.Atan(B / C)) * Math.Cos(Math.Atan(B / C)), C - (A - B - D) * (B / C) + (D - F) / (B / C) + (E - F) * (B / C) + (Height - (C - (A - B - D) * (B / C) + (D - F) / (B / C)) - (E - F) * (B / C)) * Math.Sin(Math.Atan(B / C)) * Math.Cos(Math.Atan(B / C)) * (B / C));
            Point2D i = new Point2D(E, Height);
            Point2D j = new Point2D(0, Height);
            Point2D k = new Point2D(0, 0);
            Point2D l = new Point2D(A + H, 0);
            // m and n sit WebThickness/2 + I − 0.1 either side of BottomFlangeWidth/2. For 200, 10
            // and 5, that puts them at 90.1 and 109.9.
            Point2D m = new Point2D(A, BottomFlangeWidth / 2 - WebThickness / 2 - I + 0.1);
            Point2D n = new Point2D(A, BottomFlangeWidth / 2 + WebThickness / 2 + I - 0.1);
            Point2D o = new Point2D(A + G, BottomFlangeWidth);
            Point2D p = new Point2D(0, BottomFlangeWidth);

            // The arcs round e and h and are used only when R is non-zero.
            Arc2D q = MacroRegion.GetArcFromLines(d, e, f, R);
            Arc2D r = MacroRegion.GetArcFromLines(g, h, i, R);

            aaa.DrawLine(c, d);
            if (R != 0)
            {
                aaa.DrawLine(d, q.StartPoint);
                aaa.DrawArc(q.StartPoint, q.EndPoint, q.Radius);
                aaa.DrawLine(q.EndPoint, f);
            }
            else
            {
                aaa.DrawLine(d, e);
                aaa.DrawLine(e, f);
            }

            aaa.DrawLine(f, g);
            if (R != 0)
            {
                aaa.DrawLine(g, r.StartPoint);
                aaa.DrawArc(r.StartPoint, r.EndPoint, r.Radius);
                aaa.DrawLine(r.EndPoint, i);
            }
            else
            {
                aaa.DrawLine(g, h);
                aaa.DrawLine(h, i);
            }
            aaa.DrawLine(i, j);
            aaa.DrawLine(j, c);

            bbb.DrawLine(k, l);
            bbb.DrawLine(l, m);
            bbb.DrawLine(m, n);
            bbb.DrawLine(n, o);
            bbb.DrawLine(o, p);
            bbb.DrawLine(p, k);

            regions.Add(aaa);
            regions.Add(bbb);
        }

        if (macro.Part.GetProfile().Type == SectionType.U)
        {
            MacroRegion aaa = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft, BottomFlangeWidth);

            Point2D t = new Point2D(0d, Height);
            Point2D u = new Point2D(A, Height);
            Point2D v = new Point2D(A - B, Height - C);
            Point2D w = new Point2D(D, Height - C + (A - B - D) * (B / C));
            Point2D x = new Point2D(F, Height - C + (A - B - D) * (B / C) - (D - F) / (B / C));
            Point2D y = new Point2D(E + (Height - (C - (A - B - D) * (B / C) + (D - F) / (B / C)) - (E - F) * (B / C)) * Math.Sin(Math.Atan(B / C)) * Math.Cos(Math.Atan(B / C)), Height - (C - (A - B - D) * (B / C) + (D - F) / (B / C) + (E - F) * (B / C) + (Height - (C - (A - B - D) * (B / C) + (D - F) / (B / C)) - (E - F) * (B / C)) * Math.Sin(Math.Atan(B / C)) * Math.Cos(Math.Atan(B / C)) * (B / C)));
            Point2D z = new Point2D(E, 0d);

            Point2D aa = new Point2D(0, 0);

            // The lines are passed in reverse, so the path reaches each arc's EndPoint first.
            Arc2D r = MacroRegion.GetArcFromLines(w, v, u, R);
            Arc2D s = MacroRegion.GetArcFromLines(z, y, x, R);



            aaa.DrawLine(t, u);
            if (R != 0)
            {
                aaa.DrawLine(u, r.EndPoint);
                aaa.DrawArc(r.StartPoint, r.EndPoint, r.Radius);
                aaa.DrawLine(r.StartPoint, w);
            }
            else
            {
                aaa.DrawLine(u, v);
                aaa.DrawLine(v, w);
            }

            aaa.DrawLine(w, x);
            if (R != 0)
            {
                aaa.DrawLine(x, s.EndPoint);
                aaa.DrawArc(s.StartPoint, s.EndPoint, s.Radius);
                aaa.DrawLine(s.StartPoint, z);
            }
            else
            {
                aaa.DrawLine(x, y);
                aaa.DrawLine(y, z);
            }

            aaa.DrawLine(z, aa);
            aaa.DrawLine(aa, t);
            regions.Add(aaa);
        }
    }
}
