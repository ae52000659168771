/*
 * Emits the contour points of two macro shapes for a CNC piece and records the fillet angles at
 * the face ends. Each method branches on type: 0 draws the envelope and any other value draws the
 * raw stock. Points go out through un_point at level niv, some tagged with edge and some with 3 -
 * edge. Angle data goes into face[1] and face[2]: on the usiDeb and v*Deb fields for edges 0 and
 * 3, and on the usiFin and v*Fin fields otherwise. Both methods read the shared fields categ,
 * edge, niv, macro and face, and DrawGroup1SubType15 also writes the fields ad and aa before
 * passing them to un_point.
 */
using System;
using ValvoNia.Cad;

// cnc  
namespace ValvoNia.Cad.Cam.VMacroC
{
    internal partial class CMacro
    {
        //
        void DrawGroup1SubType13(CCam Cam, int type)
        {
            // The envelope is three points, (a, H), (c, H - b) and (0, 0). With a=50, b=30, c=20
            // and H=80 they are (50, 80), (20, 50) and (0, 0).
            if (type == 0) // Repetition du dessin de l'enveloppe de la piὒ±ce brute
            {
                // If categ matches neither jm.fwd value, no point is emitted, but the fillet
                // angles below are still written to face[1] and face[2].
                if (categ == jm.fwd(88407))
                {
                    // F1 et F3: Definition du polygone
                    un_point((Niveau)niv, 3 - edge, macro.a, Cam.Shape.H, 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
                    // The two categories differ only in the edge tag of the first two points: 3 -
                    // edge here, plain edge in the other branch.
                    un_point((Niveau)niv, 3 - edge, macro.c, Cam.Shape.H - macro.b, 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
                    un_point((Niveau)niv, edge, 0, 0, 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
                }
                else if (categ == jm.fwd(88425))
                {
                    // F2: Definition du polygone
                    un_point((Niveau)niv, edge, macro.a, Cam.Shape.H, 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
                    un_point((Niveau)niv, edge, macro.c, Cam.Shape.H - macro.b, 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
                    un_point((Niveau)niv, edge, 0, 0, 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
                }

                // Angles des congés (true si sens anti-horaire):
                if (edge == 0 || edge == 3)
                {
                    // Deb fields are used for edges 0 and 3. Whether c is below a picks between
                    // usi 1 with v0 and usi 2 with v1 on face[2]. face[1] gets usi 2 and v1 in
                    // both cases.
                    if (macro.c < macro.a)
                    {
                        face[1].usiDeb = 2;
                        // This is the angle in degrees of the segment from (c, H - b) to (0, 0),
                        // measured from the vertical. With c=20 and H - b=50 it is atan(0.4) ≈
                        // 21.8.
                        face[1].v1Deb = Math.Abs(((Math.Atan((macro.c) / (Cam.Shape.H - macro.b)) / Math.PI) * 180));
                        face[2].usiDeb = 1;
                        // This is the slant of the segment from (a, H) to (c, H - b) from the
                        // vertical. With a - c=30 and b=30 it is atan(1) = 45 degrees.
                        face[2].v0Deb = Math.Abs((Math.Atan((macro.a - macro.c) / macro.b) * 180) / Math.PI);
                    }
                    else
                    {
                        // Here c is at least a, so a - c is zero or negative. Math.Abs keeps the
                        // stored angle non-negative, and the sign is carried only by choosing usi
                        // 2 with v1 instead of usi 1 with v0.
                        face[1].usiDeb = 2;
                        face[1].v1Deb = Math.Abs(((Math.Atan(macro.c / (Cam.Shape.H - macro.b)) / Math.PI) * 180));
                        face[2].usiDeb = 2;
                        face[2].v1Deb = Math.Abs((Math.Atan((macro.a - macro.c) / (macro.b)) * 180) / Math.PI);
                    }
                }
                else
                {
                    // Edges 1 and 2 fill the Fin fields with the same formulas as the Deb case
                    // above.
                    if (macro.c < macro.a)
                    {
                        face[1].usiFin = 2;
                        face[1].v1Fin = Math.Abs(((Math.Atan(macro.c / (Cam.Shape.H - macro.b)) / Math.PI) * 180));
                        face[2].usiFin = 1;
                        face[2].v0Fin = Math.Abs((Math.Atan((macro.a - macro.c) / (macro.b)) * 180) / Math.PI);
                    }
                    else
                    {
                        face[1].usiFin = 2;
                        face[1].v1Fin = Math.Abs(((Math.Atan(macro.c / (Cam.Shape.H - macro.b)) / Math.PI) * 180));
                        face[2].usiFin = 2;
                        face[2].v1Fin = Math.Abs((Math.Atan((macro.a - macro.c) / (macro.b)) * 180) / Math.PI);
                    }
                }
            }
            else
            {
                // Repetition du brut (arὒ± (0: 1=>2  1: 2=>3  2: 3=>4  3: 4=>1))
                // Debit - Debit
                if (categ == jm.fwd(88407))
                {
                    // The raw stock is the envelope mirrored top to bottom: each y becomes H minus
                    // y, giving (a, 0), (c, b), (0, H).
                    un_point((Niveau)niv, edge, macro.a, 0, 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
                    un_point((Niveau)niv, edge, macro.c, macro.b, 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
                    un_point((Niveau)niv, edge, 0, Cam.Shape.H, 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
                }
                else if (categ == jm.fwd(88425))
                {
                    // In this branch the first two points take 3 - edge, which is the reverse of
                    // the envelope branch, where this category tagged them with plain edge.
                    un_point((Niveau)niv, 3 - edge, macro.a, 0, 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
                    un_point((Niveau)niv, 3 - edge, macro.c, macro.b, 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
                    un_point((Niveau)niv, edge, 0, Cam.Shape.H, 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
                }

                // Angles des congés (true si sens anti-horaire):
                if (edge == 0 || edge == 3)
                {
                    if (macro.c < macro.a)
                    {
                        // The formulas match the envelope case, but face[1] and face[2] swap
                        // roles: face[2] takes the angle with usi 2 and v1.
                        face[2].usiDeb = 2;
                        face[2].v1Deb = Math.Abs(((Math.Atan(macro.c / (Cam.Shape.H - macro.b)) / Math.PI) * 180));
                        face[1].usiDeb = 1;
                        face[1].v0Deb = Math.Abs((Math.Atan((macro.a - macro.c) / (macro.b)) * 180) / Math.PI);
                    }
                    else
                    {
                        face[2].usiDeb = 2;
                        face[2].v1Deb = Math.Abs(((Math.Atan(macro.c / (Cam.Shape.H - macro.b)) / Math.PI) * 180));
                        face[1].usiDeb = 2;
                        face[1].v1Deb = Math.Abs((Math.Atan((macro.a - macro.c) / (macro.b)) * 180) / Math.PI);
                    }
                }
                else
                {
                    if (macro.c < macro.a)
                    {
                        face[2].usiFin = 2;
                        face[2].v1Fin = Math.Abs(((Math.Atan(macro.c / (Cam.Shape.H - macro.b)) / Math.PI) * 180));
                        face[1].usiFin = 1;
                        face[1].v0Fin = Math.Abs((Math.Atan((macro.a - macro.c) / (macro.b)) * 180) / Math.PI);
                    }
                    else
                    {
                        face[2].usiFin = 2;
                        face[2].v1Fin = Math.Abs(((Math.Atan(macro.c / (Cam.Shape.H - macro.b)) / Math.PI) * 180));
                        face[1].usiFin = 2;
                        face[1].v1Fin = Math.Abs((Math.Atan((macro.a - macro.c) / (macro.b)) * 180) / Math.PI);
                    }
                }
            }
        }
        //
        void DrawGroup1SubType15(CCam Cam, int type)
        {
            int STDChlBas=0;  // Valeur du chanfrein sous la forme numérique standard

            // With no Cam the method returns before reading any shape dimension or writing any
            // point.
            if (Cam is null) return;
            double aAa;
            double aAd;

            int dctaAaAd;

            if (type == 0) // Repetition du dessin de l'enveloppe
            {
                // Initialisation des variables spécifiques à chaque face
                aAd = 0;
                aAa = 0;
                // The groups {0, 3} and {1, 2} map onto themselves under 3 - edge, so the angles
                // chosen here fit both the edge and the 3 - edge points. An edge outside 0..3
                // matches no case: ad and aa keep their earlier values, and aAa and aAd stay 0.
                dctaAaAd = edge;

                switch (dctaAaAd)
                {
                    case 0:
                    case 3:
                        {
                            // un -> deux
                            // triple_O_Double
                            ad = 270 + macro.alpha;
                            // ad and aa are class fields, so they persist after this call. They go
                            // with macro.r to the fillet point on edge, while the locals aAa and
                            // aAd serve the fillet on 3 - edge.
                            aa = 0;

                            // Rm
                            aAa = 0;
                            aAd = 90 + macro.alpha;

                            break;
                        }

                    case 1:
                    case 2:
                        {
                            // deux -> trois
                            // triple_Double_vers_Ouest
                            ad = 180;
                            aa = 270 - macro.alpha;

                            // Rm
                            aAa = 90 - macro.alpha;
                            aAd = 180;
                            break;
                        }
                }

                // Definition du polygone

                // Rpc
                un_point((Niveau)niv, edge, Cam.Shape.E * Math.Tan(Math.Abs(macro.b) * Math.PI / 180), 0, 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);

                // The chamfer code comes from macro.c, d, f, e and Shape.A. The same c, d, e, f
                // values travel with the point so un_point has both the code and the raw values.
                STDChlBas = GetStandardChamferUsiFromValue(macro.c, macro.d, macro.f, macro.e, Cam.Shape.A);
                // With no fillet radius the chamfer code is forced to 0 before being cast to
                // ContourChamfer.
                if (macro.r == 0) STDChlBas = 0;


                // This corner point at (0, E) is the only point in the envelope branch that
                // carries a chamfer.
                un_point((Niveau)niv, edge, 0, Cam.Shape.E, 0, 0, 0, (Blocs.ContourChamfer)STDChlBas, macro.c, macro.d, macro.e, macro.f);

                if (macro.r > 0)
                {
                    // Rm
                    un_point((Niveau)niv, edge, macro.r, Cam.Shape.E, 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
                    // Three points describe the fillet: its start offset by r along x, the corner
                    // with radius r and angles ad and aa, and its end along the alpha direction.
                    un_point((Niveau)niv, edge, 0, Cam.Shape.E, macro.r, ad, aa, Blocs.ContourChamfer.None, 0, 0, 0, 0);
                    // This is the end of the fillet arc. With r=5 and alpha=10 it lies at
                    // (5·sin10°, E + 5·cos10°) ≈ (0.87, E + 4.92).
                    un_point((Niveau)niv, edge, macro.r * Math.Sin(Math.Abs(macro.alpha) * Math.PI / 180), Cam.Shape.E + macro.r * Math.Cos(Math.Abs(macro.alpha) * Math.PI / 180), 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
                }

                // The top point has x equal to (H - E)·tan(alpha) plus E·tan(a). With H=100, E=10,
                // alpha=10 and a=5 this gives 15.87 + 0.87 ≈ 16.74.
                un_point((Niveau)niv, 3 - edge, (Cam.Shape.H - Cam.Shape.E) * Math.Tan(Math.Abs(macro.alpha) * Math.PI / 180) + Cam.Shape.E * Math.Tan(Math.Abs(macro.a) * Math.PI / 180), Cam.Shape.H, 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
                un_point((Niveau)niv, 3 - edge, (Cam.Shape.H - 2 * Cam.Shape.E) * Math.Tan(Math.Abs(macro.alpha) * Math.PI / 180), Cam.Shape.H - Cam.Shape.E, 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
                if (macro.r > 0)
                {
                    // Rm
                    un_point((Niveau)niv, 3 - edge, (Cam.Shape.H - 2 * Cam.Shape.E) * Math.Tan(Math.Abs(macro.alpha) * Math.PI / 180) + macro.r, Cam.Shape.H - Cam.Shape.E, 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
                    // This is the same fillet built on the 3 - edge side, using aAa and aAd
                    // instead of ad and aa. The last point is mirrored, so it lies r·cos(alpha)
                    // below H - E.
                    un_point((Niveau)niv, 3 - edge, (Cam.Shape.H - 2 * Cam.Shape.E) * Math.Tan(Math.Abs(macro.alpha) * Math.PI / 180), Cam.Shape.H - Cam.Shape.E, macro.r, aAa, aAd, Blocs.ContourChamfer.None, 0, 0, 0, 0);
                    un_point((Niveau)niv, 3 - edge, (Cam.Shape.H - 2 * Cam.Shape.E) * Math.Tan(Math.Abs(macro.alpha) * Math.PI / 180) - macro.r * Math.Sin(Math.Abs(macro.alpha) * Math.PI / 180), Cam.Shape.H - (Cam.Shape.E + macro.r * Math.Cos(Math.Abs(macro.alpha) * Math.PI / 180)), 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
                }

                // Angles des congés (true si sens anti-horaire):
                if (edge == 0 | edge == 3)
                {
                    // usi becomes 1 when the angle is positive and 0 otherwise, for example b=5
                    // gives 1 and b=0 or negative gives 0. The raw angle is stored in v0 either
                    // way.
                    face[1].usiDeb = Convert.ToInt32(macro.b > 0);
                    face[1].v0Deb = macro.b;
                    face[2].usiDeb = Convert.ToInt32(macro.a > 0);
                    face[2].v0Deb = macro.a;
                }
                else
                {
                    // Edges 1 and 2 store the same values in the Fin fields.
                    face[1].usiFin = Convert.ToInt32(macro.b > 0);
                    face[1].v0Fin = macro.b;
                    face[2].usiFin = Convert.ToInt32(macro.a > 0);
                    face[2].v0Fin = macro.a;
                }
            }
            else
            {
                // Repetition du brut (arὒ± (0: 1=>2  1: 2=>3  2: 3=>4  3: 4=>1))
                // Debit - Debit - Debit - Debit

                // Initialisation des variables spécifiques à chaque face
                aAd = 0;
                // For the stock, the alpha signs in ad, aa, aAa and aAd are the reverse of the
                // envelope case: the {0, 3} group now gets 270 - alpha.
                aAa = 0;
                dctaAaAd = edge;

                switch (dctaAaAd)
                {
                    case 0:
                    case 3:
                        {
                            // de un à deux
                            // triple_Double_vers_Ouest
                            ad = 270 - macro.alpha;
                            aa = 0;

                            // Rm
                            aAa = 0;
                            aAd = 90 - macro.alpha;

                            break;
                        }

                    case 1:
                    case 2:
                        {
                            // de deux à trois
                            // triple_O_Double
                            ad = 180;
                            aa = 270 + macro.alpha;

                            // Rm
                            aAa = 90 + macro.alpha;
                            aAd = 180;
                            break;
                        }
                }

                // Definition du polygone

                // Rpc
                un_point((Niveau)niv, edge, (Cam.Shape.H - Cam.Shape.E) * Math.Tan(Math.Abs(macro.alpha) * Math.PI / 180) + Cam.Shape.E * Math.Tan(Math.Abs(macro.b) * Math.PI / 180), 0, 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
                // Same chamfer rule as the envelope: the code is zeroed when macro.r is 0, and it
                // rides on the offset corner point at height E.
                STDChlBas = GetStandardChamferUsiFromValue(macro.c, macro.d, macro.f, macro.e, Cam.Shape.A);
                if (macro.r == 0) STDChlBas = 0;

                // Rm
                un_point((Niveau)niv, edge, (Cam.Shape.H - 2 * Cam.Shape.E) * Math.Tan(Math.Abs(macro.alpha) * Math.PI / 180), Cam.Shape.E, 0, 0, 0, (Blocs.ContourChamfer)STDChlBas, macro.c, macro.d, macro.e, macro.f);
                // The fillet on edge sits at x = (H - 2E)·tan(alpha) instead of 0, so the stock's
                // slanted side lies on this edge rather than on 3 - edge.
                if (macro.r > 0)
                {
                    un_point((Niveau)niv, edge, (Cam.Shape.H - 2 * Cam.Shape.E) * Math.Tan(Math.Abs(macro.alpha) * Math.PI / 180) + macro.r, Cam.Shape.E, 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
                    un_point((Niveau)niv, edge, (Cam.Shape.H - 2 * Cam.Shape.E) * Math.Tan(Math.Abs(macro.alpha) * Math.PI / 180), Cam.Shape.E, macro.r, ad, aa, Blocs.ContourChamfer.None, 0, 0, 0, 0);
                    un_point((Niveau)niv, edge, (Cam.Shape.H - 2 * Cam.Shape.E) * Math.Tan(Math.Abs(macro.alpha) * Math.PI / 180) - macro.r * Math.Sin(Math.Abs(macro.alpha) * Math.PI / 180), Cam.Shape.E + macro.r * Math.Cos(Math.Abs(macro.alpha) * Math.PI / 180), 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
                }


                // Rpc
                un_point((Niveau)niv, 3 - edge, Cam.Shape.E * Math.Tan(Math.Abs(macro.a) * Math.PI / 180), Cam.Shape.H, 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
                // On the 3 - edge side the stock corner is at x = 0. Together with the point above
                // it, at E·tan(a), this gives the straight side that the envelope placed on edge.
                un_point((Niveau)niv, 3 - edge, 0, Cam.Shape.H - Cam.Shape.E, 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
                if (macro.r > 0)
                {
                    // Rm
                    un_point((Niveau)niv, 3 - edge, macro.r, Cam.Shape.H - Cam.Shape.E, 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
                    un_point((Niveau)niv, 3 - edge, 0, Cam.Shape.H - Cam.Shape.E, macro.r, aAa, aAd, Blocs.ContourChamfer.None, 0, 0, 0, 0);
                    un_point((Niveau)niv, 3 - edge, macro.r * Math.Sin(Math.Abs(macro.alpha) * Math.PI / 180), Cam.Shape.H - (Cam.Shape.E + macro.r * Math.Cos(Math.Abs(macro.alpha) * Math.PI / 180)), 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
                }

                // Angles des congés (true si sens anti-horaire):
                if (edge == 0 | edge == 3)
                {
                    // face[2] takes macro.b and face[1] takes macro.a. This is the reverse of the
                    // envelope branch, and it matches the edge and 3 - edge sides being swapped.
                    face[2].usiDeb = Convert.ToInt32(macro.b > 0);
                    face[2].v0Deb = macro.b;
                    face[1].usiDeb = Convert.ToInt32(macro.a > 0);
                    face[1].v0Deb = macro.a;
                }
                else
                {
                    face[2].usiFin = Convert.ToInt32(macro.b > 0);
                    face[2].v0Fin = macro.b;
                    face[1].usiFin = Convert.ToInt32(macro.a > 0);
                    face[1].v0Fin = macro.a;
                }
            }
        }
    }
}
