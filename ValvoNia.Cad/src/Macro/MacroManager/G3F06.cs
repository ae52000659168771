/*
 * Adds slot outlines with half-round ends to the regions list, according to the part's section
 * type; ruotoP turns the corner points about the slot centre. U sections get a C long, 2R wide
 * slot centred at (A, Height - B) and turned by ALFA degrees on the front web. RO sections get an
 * unturned F long slot centred at (E, Height / 2). Other sections get the C long slot centred at
 * (A, B) on the front web for G 0 or 2, plus a mirrored copy on the back web for M sections with G
 * 1 or 2.
 */
using System;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G3F06", MillName = "INTC03", DDXName = "INTC03")]
    internal sealed class G3F06 : MacroManagerBase
    {
        //Adesso Ruoto in modo opportuno il punto p. Il punto ruotato viene restituito.
        private Point2D ruotoP(Point2D p, double Angle, double a, double b)
        {
            // Rotates p about (a, b) by Angle radians, turning from +x towards +y: it shifts to
            // the centre, applies the 2D rotation matrix and shifts back. For example, p = (a + 1,
            // b) with Angle = PI / 2 gives (a, b + 1), up to rounding.
            var cosAngle = Math.Cos(Angle);
            var sinAngle = Math.Sin(Angle);
            var newP = new Point2D();
            double xT;
            double yT;

            xT = p.X - a;
            yT = p.Y - b;
            newP.X = xT * (cosAngle) - yT * (sinAngle);
            newP.Y = xT * (sinAngle) + yT * (cosAngle);
            // The rotated coordinates are stored into p itself, which is then returned, and newP
            // only holds the intermediate values.
            p.Y = newP.Y + b;
            p.X = newP.X + a;
            return p;
        }

        protected override void Draw2D()
        {
            if (macro.Part.GetProfile().Type == Cad.Cam3D.SectionType.U)
            {
                var region_U = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
                // Before rotation, p3 and p2 end the upper straight and p1 and p4 the lower one,
                // 2R apart and centred at (A, Height - B). With A = 100, Height - B = 150, C = 40
                // and R = 10 they are p3 (80,160), p2 (120,160), p1 (120,140) and p4 (80,140).
                Point2D p3 = new Point2D(A - C / 2, Height - B + R); //k TOP LEFT C
                Point2D p2 = new Point2D(A + C / 2, Height - B + R);//k  TOP RIGHT C
                Point2D p1 = new Point2D(A + C / 2, Height - B - R);//k MID RIGHT
                Point2D p4 = new Point2D(A - C / 2, Height - B - R); //k  MID LEFT

                // All four points turn by the same ALFA, converted from degrees, about the slot
                // centre, so the slot keeps its size.
                p3 = ruotoP(p3, ALFA * Math.PI / 180, A, Height - B);
                p2 = ruotoP(p2, ALFA * Math.PI / 180, A, Height - B);
                p1 = ruotoP(p1, ALFA * Math.PI / 180, A, Height - B);
                p4 = ruotoP(p4, ALFA * Math.PI / 180, A, Height - B);

                // With R = 0 the slot height 2R is zero, so p3 meets p4 and p2 meets p1, and the
                // four lines lie on one segment.
                if (R == 0)
                {//Disegno il profilo senza angoli arrotondati
                    region_U.DrawLine(p3, p2);
                    region_U.DrawLine(p2, p1);
                    region_U.DrawLine(p1, p4);
                    region_U.DrawLine(p4, p3);
                }
                else
                { //Disegno il profilo con gli angoli dei raccordi arrotondati
                    region_U.DrawLine(p3, p2);
                    // Each arc spans the 2R gap at one end, so with radius R the ends are half
                    // circles.
                    region_U.DrawArc(p1, p2, R, false);
                    region_U.DrawLine(p1, p4);
                    region_U.DrawArc(p3, p4, R, false);
                }

                regions.Add(region_U);
            }
            else if (macro.Part.GetProfile().Type == Cad.Cam3D.SectionType.RO)
            {
                var region_R = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft, WebThickness + 10);
                Point2D p1 = new Point2D(E - F / 2, Height / 2 - R);
                Point2D p2 = new Point2D(E + F / 2, Height / 2 - R);
                Point2D p3 = new Point2D(E + F / 2, Height / 2 + R);
                Point2D p4 = new Point2D(E - F / 2, Height / 2 + R);

                if (R == 0)
                {
                    region_R.DrawLine(p1, p2);
                    region_R.DrawLine(p2, p3);
                    region_R.DrawLine(p3, p4);
                    region_R.DrawLine(p4, p1);
                }
                else
                {
                    region_R.DrawLine(p1, p2);
                    region_R.DrawArc(p2, p3, R, false);
                    region_R.DrawLine(p3, p4);
                    region_R.DrawArc(p4, p1, R, false);
                }
                regions.Add(region_R);
            }
            else
            {
                //Profilo HE con ANIMA
                if (G.ToInt32(0) == 0 || G.ToInt32(0) == 2)
                {
                    // G is read through ToInt32(0). This slot is measured from B, not from Height
                    // - B, with p1 and p2 on the lower straight.
                    var region_HE = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
                    Point2D p1 = new Point2D(A - C / 2, B - R);
                    Point2D p2 = new Point2D(A + C / 2, B - R);
                    Point2D p3 = new Point2D(A + C / 2, B + R);
                    Point2D p4 = new Point2D(A - C / 2, B + R);

                    // A turn by 0 leaves the points unchanged, so this test only skips the work.
                    if (ALFA != 0)
                    {
                        p1 = ruotoP(p1, ALFA * Math.PI / 180, A, B);
                        p2 = ruotoP(p2, ALFA * Math.PI / 180, A, B);
                        p3 = ruotoP(p3, ALFA * Math.PI / 180, A, B);
                        p4 = ruotoP(p4, ALFA * Math.PI / 180, A, B);
                    }

                    if (R != 0)
                    {
                        //disegno un profilo con raccordi in tutti e quattro gli angoli)
                        region_HE.DrawLine(p1, p2);
                        region_HE.DrawArc(p2, p3, R, false);
                        region_HE.DrawLine(p3, p4);
                        region_HE.DrawArc(p4, p1, R, false);
                    }
                    else
                    {
                        //disegno un profilo senza raccordo negli angoli
                        region_HE.DrawLine(p1, p2);
                        region_HE.DrawLine(p2, p3);
                        region_HE.DrawLine(p3, p4);
                        region_HE.DrawLine(p4, p1);
                    }

                    regions.Add(region_HE);
                }

                // The back copy is made only for M sections, whatever G holds for other types.
                if (macro.GetPart().GetProfile().Type == SectionType.M)
                {
                    if (G.ToInt32(0) == 1 || G.ToInt32(0) == 2)
                    {
                        var region_HE_Alt = new MacroRegion(PartPlane.BackWeb, OriginType.TopLeft);

                        // Each point is a front point mirrored across y = 0: p6 from p1, p7 from
                        // p2, p8 from p3 and p5 from p4. Turning by -ALFA about (A, -B) keeps them
                        // the mirror image of the turned front points, and the region uses the
                        // TopLeft origin.
                        Point2D p6 = new Point2D(A - C / 2, -B + R);
                        Point2D p7 = new Point2D(A + C / 2, -B + R);
                        Point2D p8 = new Point2D(A + C / 2, -B - R);
                        Point2D p5 = new Point2D(A - C / 2, -B - R);

                        if (ALFA != 0)
                        {
                            p6 = ruotoP(p6, -ALFA * Math.PI / 180, A, -B);
                            p7 = ruotoP(p7, -ALFA * Math.PI / 180, A, -B);
                            p8 = ruotoP(p8, -ALFA * Math.PI / 180, A, -B);
                            p5 = ruotoP(p5, -ALFA * Math.PI / 180, A, -B);
                        }

                        if (R != 0)
                        {
                            //disegno un profilo con raccordi in tutti e quattro gli angoli)
                            region_HE_Alt.DrawLine(p6, p7);
                            region_HE_Alt.DrawArc(p8, p7, R, false);
                            region_HE_Alt.DrawLine(p8, p5);
                            region_HE_Alt.DrawArc(p6, p5, R, false);
                        }
                        else
                        {
                            //disegno un profilo senza raccordo negli angoli
                            region_HE_Alt.DrawLine(p6, p7);
                            region_HE_Alt.DrawLine(p7, p8);
                            region_HE_Alt.DrawLine(p8, p5);
                            region_HE_Alt.DrawLine(p5, p6);
                        }

                        regions.Add(region_HE_Alt);
                    }
                }
            }
        }
    }
}
