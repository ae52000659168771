/*
 * Emits two profile outlines as a sequence of contour points through un_point, one on the current
 * edge and one on the opposite edge, then records the bevel angle alpha on face[1] and face[2].
 * The shared instance fields edge, y and sgn set the starting baseline and offset direction, and
 * the method leaves them describing the opposite edge. The arc angles go through the fields ad and
 * aa, and niv sets the level. A type of 0 draws the b/c/r profile (a chamfer and a half-round of
 * radius r) first and the d/e/s profile (a chamfer and a step with corner radius s) second. Any
 * other type reverses that order and swaps the roles of face[1] and face[2].
 */
using System;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam.Blocs;

namespace ValvoNia.Cad.Cam.VMacroC
{
    partial class CMacro
    {
        /// <summary>
        /// The method reads edge, y and sgn as the starting baseline and returns with them switched
        /// to the opposite edge. For example, starting at edge 1 with sgn = 1 ends at edge 2, with
        /// y = Cam.Shape.H and sgn = -1.
        /// </summary>
        void DrawGroup1SubType38(CCam Cam, int type)
        {
            int label;

            // This is the same test as type == 0. Type 0 draws the b/c/r profile first, and every
            // other value draws the d/e/s profile first.
            if ((type == 0 ? 0 : 1) == 0)
            {
                // ad and aa are the start and end angles passed with the arc point below. Edges 0
                // and 3 sweep from 270 to 90 and edges 1 and 2 from 90 to 270, so each is a half
                // turn. An edge outside 0..3 matches no case and leaves the previous ad and aa in
                // place.
                label = edge;
                switch (label)
                {
                    case 0:
                        ad = 270.0;
                        aa = 90.0;
                        break;
                    case 1:
                        ad = 90.0;
                        aa = 270.0;
                        break;
                    case 2:
                        ad = 90.0;
                        aa = 270.0;
                        break;
                    case 3:
                        ad = 270.0;
                        aa = 90.0;
                        break;
                }
                // The sign of alpha and the edge decide which of the two chamfer points gets the x
                // offset E·tan|alpha|. The points always run from the baseline y to y + sgn·E. For
                // example, alpha = 45, E = 10 and b = 50 give an offset of 10, so on edge 0 the
                // points are (50, y) then (60, y + 10·sgn).
                if (macro.alpha >= 0.0)
                {
                    if (edge == 0 || edge == 3)
                    {
                        un_point((Niveau)niv, edge, macro.b, y, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                        un_point((Niveau)niv, edge, macro.b + Cam.Shape.E * Math.Tan(Math.Abs(macro.alpha) * 3.141592653589793 / 180.0), y + sgn * Cam.Shape.E, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    }
                    else
                    {
                        un_point((Niveau)niv, edge, macro.b + Cam.Shape.E * Math.Tan(Math.Abs(macro.alpha) * 3.141592653589793 / 180.0), y, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                        un_point((Niveau)niv, edge, macro.b, y + sgn * Cam.Shape.E, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    }
                }
                else if (edge == 0 || edge == 3)
                {
                    un_point((Niveau)niv, edge, macro.b + Cam.Shape.E * Math.Tan(Math.Abs(macro.alpha) * 3.141592653589793 / 180.0), y, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    un_point((Niveau)niv, edge, macro.b, y + sgn * Cam.Shape.E, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                }
                else
                {
                    un_point((Niveau)niv, edge, macro.b, y, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    un_point((Niveau)niv, edge, macro.b + Cam.Shape.E * Math.Tan(Math.Abs(macro.alpha) * 3.141592653589793 / 180.0), y + sgn * Cam.Shape.E, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                }
                // This is the only point of this profile with a non-zero radius, r, passed
                // together with ad and aa. Its height E + r lies halfway between the chamfer top
                // at E and the next point at E + 2r. For example, E = 10 and r = 5 put it at y +
                // 15·sgn and the next point at y + 20·sgn.
                un_point((Niveau)niv, edge, macro.c - macro.r, y + sgn * (Cam.Shape.E + macro.r), macro.r, ad, aa, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_point((Niveau)niv, edge, macro.c - macro.r, y + sgn * (Cam.Shape.E + 2.0 * macro.r), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                // The outline runs back to x = a at the height E + 2r, which ends the first
                // profile.
                un_point((Niveau)niv, edge, macro.a, y + sgn * (Cam.Shape.E + 2.0 * macro.r), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                // 3 − edge maps 0 to 3 and 1 to 2 and back again. Edges 0 and 1 use the baseline y
                // = 0, and edges 2 and 3 use Cam.Shape.H, so the second profile starts from the
                // other side.
                edge = 3 - edge;
                if (edge < 2)
                {
                    y = 0.0;
                }
                else
                {
                    y = Cam.Shape.H;
                }
                // Negating sgn makes every sgn·offset below run in the opposite y direction to the
                // first profile's offsets.
                sgn = -sgn;
                label = edge;
                // These are quarter-turn angles for the corner arc of radius s, with a different
                // 90-degree span for each edge; for example, edge 2 runs from 90 to 180.
                switch (label)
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
                // The same chamfer rule applies on the d column, but the order is opposite to the
                // b chamfer above. For alpha ≥ 0 on edge 0 or 3, the offset point comes first
                // here, where it came second there.
                if (macro.alpha >= 0.0)
                {
                    if (edge == 0 || edge == 3)
                    {
                        un_point((Niveau)niv, edge, macro.d + Cam.Shape.E * Math.Tan(Math.Abs(macro.alpha) * 3.141592653589793 / 180.0), y, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                        un_point((Niveau)niv, edge, macro.d, y + sgn * Cam.Shape.E, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    }
                    else
                    {
                        un_point((Niveau)niv, edge, macro.d, y, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                        un_point((Niveau)niv, edge, macro.d + Cam.Shape.E * Math.Tan(Math.Abs(macro.alpha) * 3.141592653589793 / 180.0), y + sgn * Cam.Shape.E, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    }
                }
                else if (edge == 0 || edge == 3)
                {
                    un_point((Niveau)niv, edge, macro.d, y, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    un_point((Niveau)niv, edge, macro.d + Cam.Shape.E * Math.Tan(Math.Abs(macro.alpha) * 3.141592653589793 / 180.0), y + sgn * Cam.Shape.E, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                }
                else
                {
                    un_point((Niveau)niv, edge, macro.d + Cam.Shape.E * Math.Tan(Math.Abs(macro.alpha) * 3.141592653589793 / 180.0), y, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    un_point((Niveau)niv, edge, macro.d, y + sgn * Cam.Shape.E, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                }
                // The step outline goes from the chamfer top at x = e up to f − s, around the
                // corner of radius s, then across at height f back to x = a. For example, f = 30
                // and s = 4 place the arc point at y + 26·sgn and the top run at y + 30·sgn.
                un_point((Niveau)niv, edge, macro.e, y + sgn * Cam.Shape.E, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_point((Niveau)niv, edge, macro.e, y + sgn * (macro.f - macro.s), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_point((Niveau)niv, edge, macro.e - macro.s, y + sgn * (macro.f - macro.s), macro.s, ad, aa, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_point((Niveau)niv, edge, macro.e - macro.s, y + sgn * macro.f, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_point((Niveau)niv, edge, macro.a, y + sgn * macro.f, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                // The final edge decides which end of the faces takes the bevel: edge 0 or 3
                // writes the Deb fields and returns, and edge 1 or 2 falls through to the Fin
                // fields.
                if (edge == 0 || edge == 3)
                {
                    // When alpha > 0, face[1] gets usi 2 and face[2] gets 1; otherwise, alpha = 0
                    // included, both get 0, since Convert.ToInt32 of a bool yields 1 or 0. The v
                    // fields always keep the signed alpha; for example, alpha = -10 gives both usi
                    // values 0 and both v values -10.
                    face[1].usiDeb = macro.alpha > 0.0 ? 2 : 0;
                    face[1].v1Deb = macro.alpha;
                    face[2].usiDeb = Convert.ToInt32((macro.alpha > 0.0));
                    face[2].v0Deb = macro.alpha;
                    return;
                }
                face[1].usiFin = macro.alpha > 0.0 ? 2 : 0;
                face[1].v1Fin = macro.alpha;
                face[2].usiFin = Convert.ToInt32((macro.alpha > 0.0));
                face[2].v0Fin = macro.alpha;
                return;
            }
            // A non-zero type draws the same two profiles in reverse: the d/e/s profile on the
            // starting edge and the b/c/r profile after the flip. That is why the quarter-turn
            // angles for the s corner come first here.
            label = edge;
            switch (label)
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
            // On the starting edge, the d chamfer uses the order the b chamfer has in the type 0
            // branch: for alpha ≥ 0 on edges 0 and 3, the offset point comes second.
            if (macro.alpha >= 0.0)
            {
                if (edge == 0 || edge == 3)
                {
                    un_point((Niveau)niv, edge, macro.d, y, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    un_point((Niveau)niv, edge, macro.d + Cam.Shape.E * Math.Tan(Math.Abs(macro.alpha) * 3.141592653589793 / 180.0), y + sgn * Cam.Shape.E, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                }
                else
                {
                    un_point((Niveau)niv, edge, macro.d + Cam.Shape.E * Math.Tan(Math.Abs(macro.alpha) * 3.141592653589793 / 180.0), y, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    un_point((Niveau)niv, edge, macro.d, y + sgn * Cam.Shape.E, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                }
            }
            else if (edge == 0 || edge == 3)
            {
                un_point((Niveau)niv, edge, macro.d + Cam.Shape.E * Math.Tan(Math.Abs(macro.alpha) * 3.141592653589793 / 180.0), y, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_point((Niveau)niv, edge, macro.d, y + sgn * Cam.Shape.E, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            }
            else
            {
                un_point((Niveau)niv, edge, macro.d, y, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_point((Niveau)niv, edge, macro.d + Cam.Shape.E * Math.Tan(Math.Abs(macro.alpha) * 3.141592653589793 / 180.0), y + sgn * Cam.Shape.E, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            }
            // This step outline matches the one in the type 0 branch, measured from the starting
            // baseline with the starting sgn.
            un_point((Niveau)niv, edge, macro.e, y + sgn * Cam.Shape.E, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_point((Niveau)niv, edge, macro.e, y + sgn * (macro.f - macro.s), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_point((Niveau)niv, edge, macro.e - macro.s, y + sgn * (macro.f - macro.s), macro.s, ad, aa, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_point((Niveau)niv, edge, macro.e - macro.s, y + sgn * macro.f, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_point((Niveau)niv, edge, macro.a, y + sgn * macro.f, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            // This is the same flip to the opposite edge. Edge, y and sgn keep these values after
            // the method returns.
            edge = 3 - edge;
            if (edge < 2)
            {
                y = 0.0;
            }
            else
            {
                y = Cam.Shape.H;
            }
            sgn = -sgn;
            label = edge;
            // These are half-turn angles again, for the r arc drawn after the flip.
            switch (label)
            {
                case 0:
                    ad = 270.0;
                    aa = 90.0;
                    break;
                case 1:
                    ad = 90.0;
                    aa = 270.0;
                    break;
                case 2:
                    ad = 90.0;
                    aa = 270.0;
                    break;
                case 3:
                    ad = 270.0;
                    aa = 90.0;
                    break;
            }
            // This test uses > rather than ≥. At alpha = 0 the tangent term is 0, so every branch
            // emits (b, y) then (b, y + sgn·E), and the choice makes no difference.
            if (macro.alpha > 0.0)
            {
                if (edge == 0 || edge == 3)
                {
                    un_point((Niveau)niv, edge, macro.b + Cam.Shape.E * Math.Tan(Math.Abs(macro.alpha) * 3.141592653589793 / 180.0), y, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    un_point((Niveau)niv, edge, macro.b, y + sgn * Cam.Shape.E, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                }
                else
                {
                    un_point((Niveau)niv, edge, macro.b, y, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    un_point((Niveau)niv, edge, macro.b + Cam.Shape.E * Math.Tan(Math.Abs(macro.alpha) * 3.141592653589793 / 180.0), y + sgn * Cam.Shape.E, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                }
            }
            else if (edge == 0 || edge == 3)
            {
                un_point((Niveau)niv, edge, macro.b, y, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_point((Niveau)niv, edge, macro.b + Cam.Shape.E * Math.Tan(Math.Abs(macro.alpha) * 3.141592653589793 / 180.0), y + sgn * Cam.Shape.E, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            }
            else
            {
                un_point((Niveau)niv, edge, macro.b + Cam.Shape.E * Math.Tan(Math.Abs(macro.alpha) * 3.141592653589793 / 180.0), y, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_point((Niveau)niv, edge, macro.b, y + sgn * Cam.Shape.E, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            }
            // This profile adds a point at (c − r, y + sgn·E) before the arc, which gives a
            // straight run from the chamfer top to the arc start.
            un_point((Niveau)niv, edge, macro.c - macro.r, y + sgn * Cam.Shape.E, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_point((Niveau)niv, edge, macro.c - macro.r, y + sgn * (Cam.Shape.E + macro.r), macro.r, ad, aa, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_point((Niveau)niv, edge, macro.c - macro.r, y + sgn * (Cam.Shape.E + 2.0 * macro.r), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_point((Niveau)niv, edge, macro.a, y + sgn * (Cam.Shape.E + 2.0 * macro.r), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            // The face roles are swapped relative to the type 0 branch: face[2] gets usi 2 and v1,
            // and face[1] gets usi 1 and v0. The final edge again chooses between the Deb and Fin
            // fields.
            if (edge == 0 || edge == 3)
            {
                face[2].usiDeb = macro.alpha > 0.0 ? 2 : 0;
                face[2].v1Deb = macro.alpha;
                face[1].usiDeb = Convert.ToInt32((macro.alpha > 0.0));
                face[1].v0Deb = macro.alpha;
                return;
            }
            face[2].usiFin = macro.alpha > 0.0 ? 2 : 0;
            face[2].v1Fin = macro.alpha;
            face[1].usiFin = Convert.ToInt32((macro.alpha > 0.0));
            face[1].v0Fin = macro.alpha;
        }
    }
}
