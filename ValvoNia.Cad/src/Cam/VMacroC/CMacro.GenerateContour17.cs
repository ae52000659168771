/*
 * Builds flat part outlines for the CAM path: each GenerateContourN method reads its dimensions
 * from the shared macro field and passes pCam and Niveau.AME to un_contour, then sometimes to
 * un_inline. Two-number un_contour calls give points; the five-number calls add a centre, radius
 * and two angles in degrees. The outline follows the call order, so reordering or dropping a call
 * reshapes the path.
 */
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Macro;
using System;

namespace ValvoNia.Cad.Cam.VMacroC
{
    internal partial class CMacro
    {
        private void GenerateContour17(CCam pCam)
        {
            // The divisor is twice the distance between the centres of the radius b/2 and c/2 end
            // circles; near zero it is forced to 1 so the division below cannot blow up.
            double c = 2 * macro.a - macro.b - macro.c;
            if (Math.Abs(c) < 0.01)
            {
                c = 1;
            }
            // sDeg is the tangent angle between the two end circles, from sin = radius difference
            // / centre distance; |b - c| must not exceed the divisor or Math.Asin returns NaN.
            // With a=100, b=40, c=20: 20/140 gives about 8.21 degrees.
            double sDeg = Math.Asin((macro.b - macro.c) / c) * 180 / Math.PI;
            // dblE and dblF place the tangent points on the left circle; in the example they are
            // about 2.86 and 19.79, so the first point is near (22.86, 0.21).
            double dblE = Math.Sin((sDeg * Math.PI / 180)) * macro.b / 2;
            double dblF = Math.Cos((sDeg * Math.PI / 180)) * macro.b / 2;
            un_contour(pCam, Niveau.AME, macro.b / 2 + dblE, macro.b / 2 - dblF);
            un_contour(pCam, Niveau.AME, macro.b / 2, macro.b / 2, macro.b / 2, (90 - sDeg), (270 + sDeg));
            un_contour(pCam, Niveau.AME, macro.b / 2 + dblE, macro.b / 2 + dblF);
            // dblG and dblH do the same for the right circle of radius c/2, so both straight edges
            // meet the arcs tangentially.
            double dblG = Math.Sin((sDeg * Math.PI / 180)) * macro.c / 2;
            double dblH = Math.Cos((sDeg * Math.PI / 180)) * macro.c / 2;
            un_contour(pCam, Niveau.AME, macro.a - macro.c / 2 + dblG, macro.b / 2 + dblH);
            un_contour(pCam, Niveau.AME, macro.a - macro.c / 2, macro.b / 2, macro.c / 2, (270 + sDeg), (90 - sDeg));
            un_contour(pCam, Niveau.AME, macro.a - macro.c / 2 + dblG, macro.b / 2 - dblH);
            // Two holes of diameters d and e on the centre line y = b/2, set back f + g and g from
            // the right end a.
            un_inline(pCam, Niveau.AME, macro.a - macro.f - macro.g, macro.b / 2, macro.d / 2, 0, 360, true);
            un_inline(pCam, Niveau.AME, macro.a - macro.g, macro.b / 2, macro.e / 2, 0, 360, true);
        }
        private void GenerateContour18(CCam pCam)
        {
            // A rectangle of width a and total height b, with a semicircle of radius a/2 on top
            // and a hole of diameter c at that semicircle's centre.
            un_contour(pCam, Niveau.AME, 0, macro.b - macro.a / 2);
            un_contour(pCam, Niveau.AME, macro.a / 2, macro.b - macro.a / 2, macro.a / 2, 0, 180);
            un_contour(pCam, Niveau.AME, macro.a, macro.b - macro.a / 2);
            un_contour(pCam, Niveau.AME, macro.a, 0);
            un_contour(pCam, Niveau.AME, 0, 0);
            un_inline(pCam, Niveau.AME, macro.a / 2, macro.b - macro.a / 2, macro.c / 2, 0, 360);
        }
        private void GenerateContour19(CCam pCam)
        {
            // The same outline idea, but offset by d in x and c in y: width a, with the arc
            // joining the two corners at height c + b.
            un_contour(pCam, Niveau.AME, macro.d, macro.c + macro.b);
            un_contour(pCam, Niveau.AME, macro.d + macro.a / 2, macro.c + macro.b, macro.a / 2, 180, 360);
            un_contour(pCam, Niveau.AME, macro.d + macro.a, macro.c + macro.b);
            un_contour(pCam, Niveau.AME, macro.d + macro.a, macro.c);
            un_contour(pCam, Niveau.AME, macro.d, macro.c);
        }
        private void GenerateContour20(CCam pCam)
        {
            // Twelve points trace a stepped outline with bounding box (a + b + c) by (f + e + d):
            // the middle column of width b runs full height, the side parts lie between f and f +
            // e.
            un_contour(pCam, Niveau.AME, 0, macro.f + macro.e);
            un_contour(pCam, Niveau.AME, macro.a, macro.f + macro.e);
            un_contour(pCam, Niveau.AME, macro.a, macro.f + macro.e + macro.d);
            un_contour(pCam, Niveau.AME, macro.a + macro.b, macro.f + macro.e + macro.d);
            un_contour(pCam, Niveau.AME, macro.a + macro.b, macro.f + macro.e);
            un_contour(pCam, Niveau.AME, macro.a + macro.b + macro.c, macro.f + macro.e);
            un_contour(pCam, Niveau.AME, macro.a + macro.b + macro.c, macro.f);
            un_contour(pCam, Niveau.AME, macro.a + macro.b, macro.f);
            un_contour(pCam, Niveau.AME, macro.a + macro.b, 0);
            un_contour(pCam, Niveau.AME, macro.a, 0);
            un_contour(pCam, Niveau.AME, macro.a, macro.f);
            un_contour(pCam, Niveau.AME, 0, macro.f);
        }
        private void GenerateContour21(CCam pCam)
        {
            // macro.c is an angle in degrees; dblC and dblD are candidate x shifts, and the one
            // matching the angle (below or from 90) becomes dblX.
            double rad = macro.c * Math.PI / 180;
            double dblC = macro.a - macro.b * Math.Cos(rad) + macro.e * Math.Sin(rad);
            double dblD = dblC - (macro.a - macro.b) * Math.Cos(rad);
            double dblX;
            if (macro.c < 90)
            {
                dblX = dblC;
            }
            else
            {
                dblX = dblD;
            }
            double dblG = macro.d + macro.b * Math.Sin(rad) + macro.e * Math.Cos(rad);
            double dblH = dblG + (macro.a - macro.b) * Math.Sin(rad);
            double dblY;
            // dblY is g when dblG reaches g; otherwise it is g minus dblG, or minus dblH when only
            // dblH reaches g. With a=50, b=20, c=60, d=10, e=5, g=100: dblG is about 29.82, dblH
            // about 55.8, so dblY is about 70.18.
            if (dblG < macro.g)
            {
                if (dblH < macro.g)
                {
                    dblY = macro.g - dblG;
                }
                else
                {
                    dblY = macro.g - dblH;
                }
            }
            else
            {
                dblY = macro.g;
            }
            un_contour(pCam, Niveau.AME, dblX, dblY);
            un_contour(pCam, Niveau.AME, dblX - macro.a + macro.b, dblY);
            un_contour(pCam, Niveau.AME, dblX - macro.a + macro.b, dblY + macro.d);
            un_contour(pCam, Niveau.AME, dblX - macro.a, dblY + macro.d, macro.b, 0, macro.c);
            double dblK = macro.e * Math.Sin(rad);
            double dblL = macro.b * Math.Sin(rad);
            un_contour(pCam, Niveau.AME, dblX - dblC + dblK, dblY + macro.d + dblL);
            un_contour(pCam, Niveau.AME, dblX - dblC, dblY + dblG);
            un_contour(pCam, Niveau.AME, dblX - dblD, dblY + dblH);
            // b and (a - b) add up to a, so this point lies on the radius-a circle at angle c.
            un_contour(pCam, Niveau.AME, dblX - macro.a + macro.b * Math.Cos(rad) + (macro.a - macro.b) * Math.Cos(rad), dblY + macro.d + macro.b * Math.Sin(rad) + (macro.a - macro.b) * Math.Sin(rad));
            un_contour(pCam, Niveau.AME, dblX - macro.a, dblY + macro.d, macro.a, 0, macro.c);
            un_contour(pCam, Niveau.AME, dblX, dblY + macro.d);
        }
        private void GenerateContour22(CCam pCam)
        {
            un_contour(pCam, Niveau.AME, macro.g, macro.b);
            un_contour(pCam, Niveau.AME, macro.g + macro.a, macro.b);
            un_contour(pCam, Niveau.AME, macro.g + macro.a, 0);
            un_contour(pCam, Niveau.AME, macro.g, 0);
            // The centre hole uses a/2 for both coordinates; the four holes of diameter c below
            // sit d in from the sides and e from the top and bottom.
            un_inline(pCam, Niveau.AME, macro.g + macro.a / 2, macro.a / 2, macro.f / 2, 0, 360, true);
            un_inline(pCam, Niveau.AME, macro.g + macro.d, macro.b - macro.e, macro.c / 2, 0, 360, true);
            un_inline(pCam, Niveau.AME, macro.g + macro.a - macro.d, macro.b - macro.e, macro.c / 2, 0, 360, true);
            un_inline(pCam, Niveau.AME, macro.g + macro.a - macro.d, macro.e, macro.c / 2, 0, 360, true);
            un_inline(pCam, Niveau.AME, macro.g + macro.d, macro.e, macro.c / 2, 0, 360, true);
        }
        private void GenerateContour23(CCam pCam)
        {
            // One full circle of diameter a, centred at (a/2, a/2) so it touches both axes.
            un_contour(pCam, Niveau.AME, macro.a / 2, macro.a / 2, macro.a / 2, 0, 360);
        }
    }
}
