/*
 * Adds three drawing routines to CMacro that turn the current macro's parameters and the Cam
 * shape's H and E dimensions into sequences of un_entraxe calls. Entries with zero radius and
 * angles are vertices, and entries with a radius and a start and end angle are arcs, always given
 * in outline order. Every entry of one outline is passed the same num_entr, and the counter is
 * advanced once the outline is finished. The routines read the shared fields categ, macro, y, sgn
 * and niv, and DrawGroup3SubType25 also overwrites y and sgn, which later calls will see.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Macro;
using ValvoNia.Cad.Macro.Ini;
using System;
using System.Windows.Forms;

namespace ValvoNia.Cad.Cam.VMacroC;

internal partial class CMacro
{
    /// <summary>
    /// Draws only when categ is "GoujCarr"; for any other value nothing is emitted and num_entr is
    /// left unchanged. The outline is a half circle of radius r around (a, y+sgn*b), joined to an
    /// arc of radius d around (a+c, y+sgn*b).
    /// </summary>
    internal void DrawGroup3SubType25(CCam Cam)
    {
        if (categ == "GoujCarr")
        {
            // An e of 2 centres the outline on H/2 and an e of 1 keeps the current y; any other
            // value takes the mirrored branch below.
            if (macro.e == 1.0 || macro.e == 2.0)
            {
                if (macro.e == 2.0)
                {
                    // Writes the shared y field, not a local, so later routines start from H/2.
                    y = Cam.Shape.H / 2.0;
                }
                // Horizontal distance from the large centre at which the lines r above and below
                // it meet the circle of radius d. This needs d >= r, or Math.Sqrt returns NaN and
                // every point built from offset becomes NaN. Example: d=5, r=3 gives offset 4.
                double offset = Math.Sqrt(Math.Pow(macro.d, 2.0) - Math.Pow(macro.r, 2.0));
                // Vertex, arc and vertex trace the small half circle, whose ends lie at b-r and
                // b+r on either side of its centre at b.
                un_entraxe(Niveau.AME, num_entr, macro.a, y + sgn * (macro.b - macro.r), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_entraxe(Niveau.AME, num_entr, macro.a, y + sgn * macro.b, macro.r, 90.0, 270.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_entraxe(Niveau.AME, num_entr, macro.a, y + sgn * (macro.b + macro.r), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                // Both endpoints share x = a+c-offset and sit r above and below the large centre,
                // so their distance from it is sqrt(offset² + r²) = d and both lie on the large
                // circle. Example: a=10, c=20, offset 4 gives x1 = x2 = 26 with the centre at x
                // 30.
                double x1 = macro.a + macro.c - offset;
                double y1 = y + sgn * (macro.b + macro.r);
                double centerX = macro.a + macro.c;
                double centerY = y + sgn * macro.b;
                double x2 = macro.a + macro.c - offset;
                double y2 = y + sgn * (macro.b - macro.r);
                // Angle_2_Points supplies the start and end angles of the large arc from these
                // endpoints, so the arc meets the straight edges at the exact points computed
                // above.
                double angle1 = Angle_2_Points(x1, y1, centerX, centerY);
                double angle2 = Angle_2_Points(x2, y2, centerX, centerY);
                un_entraxe(Niveau.AME, num_entr, x1, y1, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                // The large arc runs from angle1 to angle2 here; the mirrored branch passes the
                // pair in the opposite order.
                un_entraxe(Niveau.AME, num_entr, centerX, centerY, macro.d, angle1, angle2, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_entraxe(Niveau.AME, num_entr, x2, y2, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            }
            else
            {
                // Flips the shared sgn field in place, so every later routine reading sgn keeps
                // the reversed direction; y is then reset to 0.
                sgn *= -1;
                y = 0.0;
                // Same construction as the first branch, now measured from y = 0 with the flipped
                // sign.
                double offset = Math.Sqrt(Math.Pow(macro.d, 2.0) - Math.Pow(macro.r, 2.0));
                un_entraxe(Niveau.AME, num_entr, macro.a, y + sgn * (macro.b - macro.r), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_entraxe(Niveau.AME, num_entr, macro.a, y + sgn * macro.b, macro.r, 90.0, 270.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_entraxe(Niveau.AME, num_entr, macro.a, y + sgn * (macro.b + macro.r), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                double x1 = macro.a + macro.c - offset;
                double y1 = y + sgn * (macro.b + macro.r);
                double centerX = macro.a + macro.c;
                double centerY = y + sgn * macro.b;
                double x2 = macro.a + macro.c - offset;
                double y2 = y + sgn * (macro.b - macro.r);
                double angle1 = Angle_2_Points(x1, y1, centerX, centerY);
                double angle2 = Angle_2_Points(x2, y2, centerX, centerY);
                un_entraxe(Niveau.AME, num_entr, x1, y1, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                // angle2 and angle1 are passed in the reverse order from the first branch,
                // matching the flipped sgn.
                un_entraxe(Niveau.AME, num_entr, centerX, centerY, macro.d, angle2, angle1, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_entraxe(Niveau.AME, num_entr, x2, y2, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            }
            // A single increment after all six entries, so they share one contour number.
            num_entr++;
        }
    }

    /// <summary>
    /// For a boi shape this draws one rounded rectangle, or a slot, of width c and height b with
    /// corner radius r, centred at (a, yMid). For any other category it draws a grid of rounded
    /// rectangles.
    /// </summary>
    internal void DrawGroup3SubType26(CCam Cam)
    {
        if (Cam.Shape.Category == Profile_Category.boi)
        {
            // Scales alpha linearly against a quarter of H: alpha 0 gives 0, 90 gives H/4 and 180
            // gives H/2. Example: H=200 and alpha=90 give yMid = 50.
            double yMid = macro.alpha * Cam.Shape.H / 4.0 / 90.0;
            // Exact comparison: when r is exactly b/2 the straight sides at x = a±c/2 would have
            // zero length, so the slot branch is used instead.
            if (macro.r != macro.b / 2.0)
            {
                // Starts at the right end of the yMid+b/2 edge and visits the corners in the order
                // (+c/2,+b/2), (+c/2,-b/2), (-c/2,-b/2), (-c/2,+b/2). Each arc centre is inset r
                // from both edges, and the last vertex lies on the same edge as the first.
                un_entraxe(Niveau.AME, num_entr, macro.a + macro.c / 2.0 - macro.r, yMid + macro.b / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_entraxe(Niveau.AME, num_entr, macro.a + macro.c / 2.0 - macro.r, yMid + macro.b / 2.0 - macro.r, macro.r, 270.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_entraxe(Niveau.AME, num_entr, macro.a + macro.c / 2.0, yMid + macro.b / 2.0 - macro.r, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_entraxe(Niveau.AME, num_entr, macro.a + macro.c / 2.0, yMid - macro.b / 2.0 + macro.r, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_entraxe(Niveau.AME, num_entr, macro.a + macro.c / 2.0 - macro.r, yMid - macro.b / 2.0 + macro.r, macro.r, 0.0, 90.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_entraxe(Niveau.AME, num_entr, macro.a + macro.c / 2.0 - macro.r, yMid - macro.b / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_entraxe(Niveau.AME, num_entr, macro.a - macro.c / 2.0 + macro.r, yMid - macro.b / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_entraxe(Niveau.AME, num_entr, macro.a - macro.c / 2.0 + macro.r, yMid - macro.b / 2.0 + macro.r, macro.r, 90.0, 180.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_entraxe(Niveau.AME, num_entr, macro.a - macro.c / 2.0, yMid - macro.b / 2.0 + macro.r, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_entraxe(Niveau.AME, num_entr, macro.a - macro.c / 2.0, yMid + macro.b / 2.0 - macro.r, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_entraxe(Niveau.AME, num_entr, macro.a - macro.c / 2.0 + macro.r, yMid + macro.b / 2.0 - macro.r, macro.r, 180.0, 270.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_entraxe(Niveau.AME, num_entr, macro.a - macro.c / 2.0 + macro.r, yMid + macro.b / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            }
            else
            {
                // Slot form: b/2 - r is 0, so both half-circle arcs are centred at yMid and the
                // two ends are joined by straight edges at yMid±b/2. Example: b=10 and r=5 give
                // half circles of radius 5 centred at a±(c/2-5).
                un_entraxe(Niveau.AME, num_entr, macro.a + macro.c / 2.0 - macro.r, yMid + macro.b / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_entraxe(Niveau.AME, num_entr, macro.a + macro.c / 2.0 - macro.r, yMid + macro.b / 2.0 - macro.r, macro.r, 270.0, 90.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_entraxe(Niveau.AME, num_entr, macro.a + macro.c / 2.0 - macro.r, yMid - macro.b / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_entraxe(Niveau.AME, num_entr, macro.a - macro.c / 2.0 + macro.r, yMid - macro.b / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_entraxe(Niveau.AME, num_entr, macro.a - macro.c / 2.0 + macro.r, yMid - macro.b / 2.0 + macro.r, macro.r, 90.0, 270.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_entraxe(Niveau.AME, num_entr, macro.a - macro.c / 2.0 + macro.r, yMid + macro.b / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            }
            // One increment for the whole boi outline; the return skips the grid.
            num_entr++;
            return;
        }
        // The int counter is compared with a double, so g=2 gives columns 0, 1 and 2, a fractional
        // g such as 2.5 gives four columns, and g of -1 or less gives none. Columns are spaced e
        // apart from a.
        for (int col = 0; col < macro.g + 1.0; col++)
        {
            // Rows follow the same counting rule with h, and are spaced f apart starting at b.
            for (int row = 0; row < macro.h + 1.0; row++)
            {
                // On level 0 each row centre is offset from y by sgn*(b + row*f). On any other
                // level it is offset by sgn*(H - b - row*f), so rows are counted from the H side
                // and step the other way.
                if (niv == 0)
                {
                    // Each cell is a rounded rectangle of width c and height d with corner radius
                    // r, centred at x = a + e*col. It starts on the left side and takes the
                    // corners 180→270, 270→0, 0→90 and 90→180, ending back on the left side.
                    // Example: a=100, e=50, col=1 and c=20 put the sides at x 140 and 160.
                    un_entraxe((Niveau)niv, num_entr, macro.a + macro.e * col - macro.c / 2.0, y + sgn * (macro.b + row * macro.f + macro.d / 2.0 - macro.r), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    un_entraxe((Niveau)niv, num_entr, macro.a + macro.e * col - macro.c / 2.0 + macro.r, y + sgn * (macro.b + row * macro.f + macro.d / 2.0 - macro.r), macro.r, 180.0, 270.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    un_entraxe((Niveau)niv, num_entr, macro.a + macro.e * col - macro.c / 2.0 + macro.r, y + sgn * (macro.b + row * macro.f + macro.d / 2.0), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    un_entraxe((Niveau)niv, num_entr, macro.a + macro.e * col + macro.c / 2.0 - macro.r, y + sgn * (macro.b + row * macro.f + macro.d / 2.0), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    un_entraxe((Niveau)niv, num_entr, macro.a + macro.e * col + macro.c / 2.0 - macro.r, y + sgn * (macro.b + row * macro.f + macro.d / 2.0 - macro.r), macro.r, 270.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    un_entraxe((Niveau)niv, num_entr, macro.a + macro.e * col + macro.c / 2.0, y + sgn * (macro.b + row * macro.f + macro.d / 2.0 - macro.r), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    un_entraxe((Niveau)niv, num_entr, macro.a + macro.e * col + macro.c / 2.0, y + sgn * (macro.b + row * macro.f - macro.d / 2.0 + macro.r), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    un_entraxe((Niveau)niv, num_entr, macro.a + macro.e * col + macro.c / 2.0 - macro.r, y + sgn * (macro.b + row * macro.f - macro.d / 2.0 + macro.r), macro.r, 0.0, 90.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    un_entraxe((Niveau)niv, num_entr, macro.a + macro.e * col + macro.c / 2.0 - macro.r, y + sgn * (macro.b + row * macro.f - macro.d / 2.0), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    un_entraxe((Niveau)niv, num_entr, macro.a + macro.e * col - macro.c / 2.0 + macro.r, y + sgn * (macro.b + row * macro.f - macro.d / 2.0), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    un_entraxe((Niveau)niv, num_entr, macro.a + macro.e * col - macro.c / 2.0 + macro.r, y + sgn * (macro.b + row * macro.f - macro.d / 2.0 + macro.r), macro.r, 90.0, 180.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    un_entraxe((Niveau)niv, num_entr, macro.a + macro.e * col - macro.c / 2.0, y + sgn * (macro.b + row * macro.f - macro.d / 2.0 + macro.r), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                }
                else
                {
                    // The same twelve entries as level 0; only the vertical centre changes to H -
                    // b - row*f, still scaled by sgn around y.
                    un_entraxe((Niveau)niv, num_entr, macro.a + macro.e * col - macro.c / 2.0, y + sgn * (Cam.Shape.H - macro.b - row * macro.f + macro.d / 2.0 - macro.r), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    un_entraxe((Niveau)niv, num_entr, macro.a + macro.e * col - macro.c / 2.0 + macro.r, y + sgn * (Cam.Shape.H - macro.b - row * macro.f + macro.d / 2.0 - macro.r), macro.r, 180.0, 270.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    un_entraxe((Niveau)niv, num_entr, macro.a + macro.e * col - macro.c / 2.0 + macro.r, y + sgn * (Cam.Shape.H - macro.b - row * macro.f + macro.d / 2.0), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    un_entraxe((Niveau)niv, num_entr, macro.a + macro.e * col + macro.c / 2.0 - macro.r, y + sgn * (Cam.Shape.H - macro.b - row * macro.f + macro.d / 2.0), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    un_entraxe((Niveau)niv, num_entr, macro.a + macro.e * col + macro.c / 2.0 - macro.r, y + sgn * (Cam.Shape.H - macro.b - row * macro.f + macro.d / 2.0 - macro.r), macro.r, 270.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    un_entraxe((Niveau)niv, num_entr, macro.a + macro.e * col + macro.c / 2.0, y + sgn * (Cam.Shape.H - macro.b - row * macro.f + macro.d / 2.0 - macro.r), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    un_entraxe((Niveau)niv, num_entr, macro.a + macro.e * col + macro.c / 2.0, y + sgn * (Cam.Shape.H - macro.b - row * macro.f - macro.d / 2.0 + macro.r), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    un_entraxe((Niveau)niv, num_entr, macro.a + macro.e * col + macro.c / 2.0 - macro.r, y + sgn * (Cam.Shape.H - macro.b - row * macro.f - macro.d / 2.0 + macro.r), macro.r, 0.0, 90.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    un_entraxe((Niveau)niv, num_entr, macro.a + macro.e * col + macro.c / 2.0 - macro.r, y + sgn * (Cam.Shape.H - macro.b - row * macro.f - macro.d / 2.0), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    un_entraxe((Niveau)niv, num_entr, macro.a + macro.e * col - macro.c / 2.0 + macro.r, y + sgn * (Cam.Shape.H - macro.b - row * macro.f - macro.d / 2.0), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    un_entraxe((Niveau)niv, num_entr, macro.a + macro.e * col - macro.c / 2.0 + macro.r, y + sgn * (Cam.Shape.H - macro.b - row * macro.f - macro.d / 2.0 + macro.r), macro.r, 90.0, 180.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    un_entraxe((Niveau)niv, num_entr, macro.a + macro.e * col - macro.c / 2.0, y + sgn * (Cam.Shape.H - macro.b - row * macro.f - macro.d / 2.0 + macro.r), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                }
                // Incremented inside the row loop, so each grid cell gets its own contour number.
                num_entr++;
            }
        }
    }

    /// <summary>
    /// Draws one outline symmetric about x = a, lying between heights E and H-E. It has two
    /// half-circle ends of radius r at x = a±(b+c+d) near the top and two near the bottom, joined
    /// by horizontal runs and by sloped edges between the upper and lower bands.
    /// </summary>
    internal void DrawGroup3SubType28(CCam Cam)
    {
        double angle = Math.Tan(macro.b / (Cam.Shape.H - 2.0 * Cam.Shape.E));
        // Right half first: the upper end half circle spans from H-E down to H-E-2r around its
        // centre at H-E-r.
        un_entraxe(Niveau.AME, num_entr, macro.a + macro.b + macro.c + macro.d, Cam.Shape.H - Cam.Shape.E, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
        un_entraxe(Niveau.AME, num_entr, macro.a + macro.b + macro.c + macro.d, Cam.Shape.H - Cam.Shape.E - macro.r, macro.r, 270.0, 90.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
        un_entraxe(Niveau.AME, num_entr, macro.a + macro.b + macro.c + macro.d, Cam.Shape.H - Cam.Shape.E - 2.0 * macro.r, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
        // Horizontal run inward along H-E-2r, ending r*cos(angle) short of a+b+c.
        un_entraxe(Niveau.AME, num_entr, macro.a + macro.b + macro.c - macro.r * Math.Cos(angle), Cam.Shape.H - Cam.Shape.E - 2.0 * macro.r, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
        // Sloped edge down to the lower band at E+2r, then outward by d to the lower half circle,
        // whose ends are E+2r and E.
        un_entraxe(Niveau.AME, num_entr, macro.a + (Cam.Shape.E + 2.0 * macro.r) * Math.Cos(angle), Cam.Shape.E + 2.0 * macro.r, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
        un_entraxe(Niveau.AME, num_entr, macro.a + (Cam.Shape.E + 2.0 * macro.r) * Math.Cos(angle) + macro.d, Cam.Shape.E + 2.0 * macro.r, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
        un_entraxe(Niveau.AME, num_entr, macro.a + (Cam.Shape.E + 2.0 * macro.r) * Math.Cos(angle) + macro.d, Cam.Shape.E + macro.r, macro.r, 270.0, 90.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
        un_entraxe(Niveau.AME, num_entr, macro.a + (Cam.Shape.E + 2.0 * macro.r) * Math.Cos(angle) + macro.d, Cam.Shape.E, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
        // Left half mirrors the right one: each x is 2a minus its right-hand counterpart, the
        // points run in reverse order, and the arcs run 90→270 instead of 270→90.
        un_entraxe(Niveau.AME, num_entr, macro.a - ((Cam.Shape.E + 2.0 * macro.r) * Math.Cos(angle) + macro.d), Cam.Shape.E, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
        un_entraxe(Niveau.AME, num_entr, macro.a - ((Cam.Shape.E + 2.0 * macro.r) * Math.Cos(angle) + macro.d), Cam.Shape.E + macro.r, macro.r, 90.0, 270.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
        un_entraxe(Niveau.AME, num_entr, macro.a - ((Cam.Shape.E + 2.0 * macro.r) * Math.Cos(angle) + macro.d), Cam.Shape.E + 2.0 * macro.r, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
        un_entraxe(Niveau.AME, num_entr, macro.a - (Cam.Shape.E + 2.0 * macro.r) * Math.Cos(angle), Cam.Shape.E + 2.0 * macro.r, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
        // Sloped edge back up to the upper band, mirroring the one that leaves the right side.
        un_entraxe(Niveau.AME, num_entr, macro.a - (macro.b + macro.c - macro.r * Math.Cos(angle)), Cam.Shape.H - Cam.Shape.E - 2.0 * macro.r, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
        un_entraxe(Niveau.AME, num_entr, macro.a - (macro.b + macro.c + macro.d), Cam.Shape.H - Cam.Shape.E - 2.0 * macro.r, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
        un_entraxe(Niveau.AME, num_entr, macro.a - (macro.b + macro.c + macro.d), Cam.Shape.H - Cam.Shape.E - macro.r, macro.r, 90.0, 270.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
        un_entraxe(Niveau.AME, num_entr, macro.a - (macro.b + macro.c + macro.d), Cam.Shape.H - Cam.Shape.E, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
        // One increment for the whole outline, so all sixteen entries share one contour number.
        num_entr++;
    }
}
