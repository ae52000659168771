/*
 * Both methods append contour points for the current edge through un_point, in the order the calls
 * are made. Each x coordinate comes from macro fields, and each y is the base y plus an offset
 * scaled by sgn. The branch taken depends on categ. Afterwards the method may store a usi flag and
 * parameter values on face[1] when edge is 0 or 1, or on face[2] when edge is 2 or 3: edges 0 and
 * 3 write the Deb fields and edges 1 and 2 write the Fin fields. A null Cam returns at once, so
 * nothing is emitted or stored.
 */
using System;
using ValvoNia.Cad.Geometry;

namespace ValvoNia.Cad.Cam.VMacroC
{
    internal partial class CMacro
    {
        internal void DrawGroup2WebSubType4(CCam Cam)
        {
            if (!(Cam != null))
            {
                return;
            }
            // The Frame category emits three points and returns before the face fields are
            // written, so those fields keep whatever they held before.
            if (categ == DataNames.Frame)
            {
                un_point((Niveau)niv, edge, macro.a, y, 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_point((Niveau)niv, edge, macro.a, y + (double)sgn * macro.c, 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_point((Niveau)niv, edge, 0.0, y + (double)sgn * macro.b, 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                return;
            }
            un_point((Niveau)niv, edge, macro.a + macro.d, y, 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_point((Niveau)niv, edge, macro.a, y + (double)sgn * macro.b, 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            // The six-point detour runs only when f, r and g are all non-zero. For example, with
            // f=50, r=5, g=10, b=20, y=0 and sgn=1, it emits (55,20), (55,30), then (50,30)
            // carrying r, then (45,30) and (45,20).
            if (macro.f != 0.0 && macro.r != 0.0 && macro.g != 0.0)
            {
                un_point((Niveau)niv, edge, macro.f + macro.r, y + (double)sgn * macro.b, 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_point((Niveau)niv, edge, macro.f + macro.r, y + (double)sgn * (macro.b + macro.g), 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                // ad and aa are fields, so an edge value outside 0 to 3 reuses the values left by
                // an earlier call.
                switch (edge)
                {
                    case 0:
                    case 1:
                        ad = 180.0;
                        aa = 360.0;
                        break;
                    case 2:
                    case 3:
                        ad = 0.0;
                        aa = 180.0;
                        break;
                }
                un_point((Niveau)niv, edge, macro.f, y + (double)sgn * (macro.b + macro.g), macro.r, ad, aa, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_point((Niveau)niv, edge, macro.f - macro.r, y + (double)sgn * (macro.b + macro.g), 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_point((Niveau)niv, edge, macro.f - macro.r, y + (double)sgn * macro.b, 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            }
            un_point((Niveau)niv, edge, macro.e, y + (double)sgn * macro.b, 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            // The final point at x 0 is added only when e is non-zero.
            if (!(macro.e == 0.0))
            {
                un_point((Niveau)niv, edge, 0.0, y + (double)sgn * (macro.b + macro.c), 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            }
            switch (edge)
            {
                case 0:
                case 3:
                    // usiDeb is 1 only when d is positive. v0Deb is atan(d/b) in degrees: d=10 and
                    // b=10 give 45, and b=0 with d>0 gives 90.
                    face[((edge == 0) ? 1 : 2)].usiDeb = Convert.ToInt32(macro.d > 0.0);
                    face[((edge == 0) ? 1 : 2)].v0Deb = Math.Atan(macro.d / macro.b) / Math.PI * 180.0;
                    break;
                case 1:
                case 2:
                    face[((edge == 1) ? 1 : 2)].usiFin = Convert.ToInt32(macro.d > 0.0);
                    face[((edge == 1) ? 1 : 2)].v0Fin = Math.Atan(macro.d / macro.b) / Math.PI * 180.0;
                    break;
            }
        }

        internal void DrawGroup2WebSubType5(CCam Cam)
        {
            if (!(Cam != null))
            {
                return;
            }
            // Defaults to zero, so the Bord branch stores usi 0 and all four values as 0.
            int usi = 0;
            double v0 = 0.0;
            double v1 = 0.0;
            double v2 = 0.0;
            double v3 = 0.0;
            if (categ == DataNames.Bord)
            {
                // x is the depth times tan(|alpha|), with alpha converted from degrees. For
                // example, a=10 and alpha=45 give x≈10, and the next point lies at a depth of a
                // along y.
                un_point((Niveau)niv, edge, macro.a * Math.Tan(Math.Abs(macro.alpha) * Math.PI / 180.0), y, 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_point((Niveau)niv, edge, 0.0, y + (double)sgn * macro.a, 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            }
            else if (categ == DataNames.Frame)
            {
                // Frame measures its depth as Shape.A minus a. usi becomes 3 when a is non-zero,
                // otherwise 1.
                un_point((Niveau)niv, edge, (Cam.Shape.A - macro.a) * Math.Tan(Math.Abs(macro.alpha) * Math.PI / 180.0), y, 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_point((Niveau)niv, edge, 0.0, y + (double)sgn * (Cam.Shape.A - macro.a), 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                usi = ((macro.a != 0.0) ? 3 : 1);
                v0 = macro.alpha;
                v2 = macro.a;
            }
            else
            {
                // The remaining categories use a first depth of Shape.E minus a minus c, later
                // reaching the full Shape.E.
                un_point((Niveau)niv, edge, (Cam.Shape.E - macro.a - macro.c) * Math.Tan(Math.Abs(macro.alpha) * Math.PI / 180.0), y, 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                // When alpha is 0, the first point already has x=0 at this same y, so this point
                // would repeat it.
                if (macro.alpha != 0.0)
                {
                    un_point((Niveau)niv, edge, 0.0, y + (double)sgn * (Cam.Shape.E - macro.a - macro.c), 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                }
                // When c is 0, this point would coincide with the next one, because c·tan(beta) is
                // then 0 at the same y.
                if (macro.c != 0.0)
                {
                    un_point((Niveau)niv, edge, 0.0, y + (double)sgn * (Cam.Shape.E - macro.c), 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                }
                un_point((Niveau)niv, edge, macro.c * Math.Tan(Math.Abs(macro.beta) * Math.PI / 180.0), y + (double)sgn * Cam.Shape.E, 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                // A positive r inserts a rounded step at depth Shape.E. Otherwise a single point
                // at Shape.E+r is emitted, which for r=0 sits at Shape.E.
                if (macro.r > 0.0)
                {
                    un_point((Niveau)niv, edge, macro.r, y + (double)sgn * Cam.Shape.E, 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    // The ad and aa pair differs for each of the four edges. Any other edge value
                    // keeps the earlier values of these fields.
                    switch (edge)
                    {
                        case 0:
                            ad = 270.0;
                            aa = 0.0;
                            break;
                        case 1:
                            ad = 180.0;
                            aa = 270.0;
                            break;
                        case 2:
                            ad = 90.0;
                            aa = 180.0;
                            break;
                        case 3:
                            ad = 0.0;
                            aa = 90.0;
                            break;
                    }
                    un_point((Niveau)niv, edge, 0.0, y + (double)sgn * Cam.Shape.E, macro.r, ad, aa, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    un_point((Niveau)niv, edge, 0.0, y + (double)sgn * (Cam.Shape.E + macro.r), 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                }
                else
                {
                    un_point((Niveau)niv, edge, 0.0, y + (double)sgn * (Cam.Shape.E + macro.r), 0.0, 0.0, 0.0, Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                }
                // The usi value comes from the alpha, beta, c and a of the macro together with
                // Shape.E. v0 to v3 keep the raw alpha, beta, a and c.
                usi = GetStandardChamferUsiFromValue(macro.alpha, macro.beta, macro.c, macro.a, Cam.Shape.E);
                v0 = macro.alpha;
                v1 = macro.beta;
                v2 = macro.a;
                v3 = macro.c;
            }
            // This switch uses the same edge-to-face mapping as DrawGroup2WebSubType4, but it
            // writes all four values as well as usi.
            switch (edge)
            {
                case 0:
                case 3:
                    face[((edge == 0) ? 1 : 2)].usiDeb = usi;
                    face[((edge == 0) ? 1 : 2)].v0Deb = v0;
                    face[((edge == 0) ? 1 : 2)].v1Deb = v1;
                    face[((edge == 0) ? 1 : 2)].v2Deb = v2;
                    face[((edge == 0) ? 1 : 2)].v3Deb = v3;
                    break;
                case 1:
                case 2:
                    face[((edge == 1) ? 1 : 2)].usiFin = usi;
                    face[((edge == 1) ? 1 : 2)].v0Fin = v0;
                    face[((edge == 1) ? 1 : 2)].v1Fin = v1;
                    face[((edge == 1) ? 1 : 2)].v2Fin = v2;
                    face[((edge == 1) ? 1 : 2)].v3Fin = v3;
                    break;
            }
        }
    }
}
