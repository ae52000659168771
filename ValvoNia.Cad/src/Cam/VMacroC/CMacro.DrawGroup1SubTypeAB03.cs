/*
 * Builds the contour points of a bevelled edge profile through un_point and records the matching
 * machining code and angles on face[1] and face[2]. It works from the class fields niv, edge, y,
 * sgn, categ, macro and face. DrawGroup1SubTypeAB03 sends points from the current edge to the
 * opposite edge (3 - edge) across the shape height H. For categ "C" with a nonzero macro.a, an
 * extra point splits the profile into a beta segment and an alpha segment.
 * GetStandardChamferUsiFromValue rounds near-zero chamfer measurements to zero and sorts them into
 * a code from 0 to 6.
 */
using ValvoNia.Cad.Cam.Blocs;
using System;

namespace ValvoNia.Cad.Cam.VMacroC;

internal partial class CMacro
{
    /// <summary>
    /// When type is 0, the alpha slope meets the edge at offset 0 from y and opens toward y +
    /// sgn*H. Any other type mirrors the profile and swaps the roles of face[1] and face[2]. A
    /// categ other than "C", "D", "B" or "FF" emits no points and leaves the faces unchanged.
    /// </summary>
    private void DrawGroup1SubTypeAB03(CCam Cam, int type)
    {
        if (type == 0)
        {
            if (categ == "C")
            {
                if (macro.a != 0.0)
                {
                    // num is the distance along y covered by the beta segment. For example, a=2
                    // and beta=45 give num=2 and a first point at x=2. With H=10 and alpha=30, the
                    // third point is at x=(10-2)*tan(30)≈4.62.
                    double num = macro.a / Math.Tan(macro.beta * Math.PI / 180.0);
                    un_point((Niveau)niv, edge, macro.a * Math.Tan(macro.beta * Math.PI / 180.0), y + (double)sgn * 0.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    un_point((Niveau)niv, edge, 0.0, y + (double)sgn * num, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    // The last point goes to edge 3 - edge, which pairs 0 with 3 and 1 with 2, so
                    // the profile ends on the opposite edge.
                    un_point((Niveau)niv, 3 - edge, (Cam.Shape.H - num) * Math.Tan(macro.alpha * Math.PI / 180.0), y + (double)sgn * Cam.Shape.H, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    // Edges 0 and 3 write the start-side (Deb) fields and the other edges write
                    // the Fin fields, so the two ends of a face keep separate settings.
                    if (edge == 0 || edge == 3)
                    {
                        face[1].usiDeb = 5;
                        face[1].v0Deb = macro.beta;
                        face[1].v1Deb = macro.alpha;
                        // The absolute value keeps the stored length positive even when tan(beta)
                        // is negative.
                        face[1].v3Deb = Math.Abs(num);
                        face[2].usiDeb = 1;
                        face[2].v0Deb = macro.alpha;
                    }
                    else
                    {
                        face[1].usiFin = 5;
                        face[1].v0Fin = macro.beta;
                        face[1].v1Fin = macro.alpha;
                        face[1].v3Fin = Math.Abs(num);
                        face[2].usiFin = 1;
                        face[2].v0Fin = macro.alpha;
                    }
                }
                else
                {
                    // With no macro.a, the profile is a single alpha slope from x=0 at y out to
                    // H*tan(alpha) at y + sgn*H.
                    un_point((Niveau)niv, edge, 0.0, y + (double)sgn * 0.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    un_point((Niveau)niv, 3 - edge, Cam.Shape.H * Math.Tan(macro.alpha * Math.PI / 180.0), y + (double)sgn * Cam.Shape.H, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    if (edge == 0 || edge == 3)
                    {
                        face[2].usiDeb = 1;
                        face[2].v0Deb = macro.alpha;
                        face[1].usiDeb = 2;
                        face[1].v1Deb = macro.alpha;
                    }
                    else
                    {
                        face[2].usiFin = 1;
                        face[2].v0Fin = macro.alpha;
                        face[1].usiFin = 2;
                        face[1].v1Fin = macro.alpha;
                    }
                }
            }
            else if (categ == "D" || categ == "B" || categ == "FF")
            {
                un_point((Niveau)niv, edge, 0.0, y + (double)sgn * 0.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_point((Niveau)niv, 3 - edge, Cam.Shape.H * Math.Tan(macro.alpha * Math.PI / 180.0), y + (double)sgn * Cam.Shape.H, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                if (edge == 0 || edge == 3)
                {
                    // Category "B" swaps which face gets code 1 and which gets code 2, compared
                    // with "D" and "FF".
                    face[categ != "B" ? 1 : 2].usiDeb = 1;
                    face[categ != "B" ? 1 : 2].v0Deb = macro.alpha;
                    face[categ != "B" ? 2 : 1].usiDeb = 2;
                    face[categ != "B" ? 2 : 1].v1Deb = macro.alpha;
                }
                else
                {
                    face[categ != "B" ? 1 : 2].usiFin = 1;
                    face[categ != "B" ? 1 : 2].v0Fin = macro.alpha;
                    face[categ != "B" ? 2 : 1].usiFin = 2;
                    face[categ != "B" ? 2 : 1].v1Fin = macro.alpha;
                }
            }
            // Returning here stops the type-0 case from also running the mirrored code below.
            return;
        }
        if (categ == "C")
        {
            if (macro.a != 0.0)
            {
                double num = macro.a / Math.Tan(macro.beta * Math.PI / 180.0);
                // In the mirrored "C" profile, the alpha segment starts at y and the beta segment
                // ends the profile at full height. This reverses the type-0 point order.
                un_point((Niveau)niv, edge, (Cam.Shape.H - num) * Math.Tan(macro.alpha * Math.PI / 180.0), y + (double)sgn * 0.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_point((Niveau)niv, edge, 0.0, y + (double)sgn * (Cam.Shape.H - num), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_point((Niveau)niv, 3 - edge, macro.a * Math.Tan(macro.beta * Math.PI / 180.0), y + (double)sgn * Cam.Shape.H, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                if (edge == 0 || edge == 3)
                {
                    face[2].usiDeb = 5;
                    face[2].v0Deb = macro.beta;
                    face[2].v1Deb = macro.alpha;
                    face[2].v3Deb = Math.Abs(num);
                    face[1].usiDeb = 1;
                    face[1].v0Deb = macro.alpha;
                }
                else
                {
                    face[2].usiFin = 5;
                    face[2].v0Fin = macro.beta;
                    face[2].v1Fin = macro.alpha;
                    face[2].v3Fin = Math.Abs(num);
                    face[1].usiFin = 1;
                    face[1].v0Fin = macro.alpha;
                }
                // Returning here skips the single-slope points, which apply only when macro.a is
                // zero.
                return;
            }
            // Without macro.a, the full alpha offset now sits at y and the zero offset at the far
            // end, the reverse of the type-0 slope.
            un_point((Niveau)niv, edge, Cam.Shape.H * Math.Tan(macro.alpha * Math.PI / 180.0), y + (double)sgn * 0.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_point((Niveau)niv, 3 - edge, 0.0, y + (double)sgn * Cam.Shape.H, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            if (edge == 0 || edge == 3)
            {
                face[1].usiDeb = 1;
                face[1].v0Deb = macro.alpha;
                face[2].usiDeb = 2;
                face[2].v1Deb = macro.alpha;
            }
            else
            {
                face[1].usiFin = 1;
                face[1].v0Fin = macro.alpha;
                face[2].usiFin = 2;
                face[2].v1Fin = macro.alpha;
            }
        }
        else if (categ == "D" || categ == "B" || categ == "FF")
        {
            // The mirrored slope for "D", "B" and "FF" puts the alpha offset at y, and the face
            // indexes below are swapped compared with type 0.
            un_point((Niveau)niv, edge, Cam.Shape.H * Math.Tan(macro.alpha * Math.PI / 180.0), y + (double)sgn * 0.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_point((Niveau)niv, 3 - edge, 0.0, y + (double)sgn * Cam.Shape.H, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            if (edge == 0 || edge == 3)
            {
                face[categ != "B" ? 2 : 1].usiDeb = 1;
                face[categ != "B" ? 2 : 1].v0Deb = macro.alpha;
                face[categ != "B" ? 1 : 2].usiDeb = 2;
                face[categ != "B" ? 1 : 2].v1Deb = macro.alpha;
            }
            else
            {
                face[categ != "B" ? 2 : 1].usiFin = 1;
                face[categ != "B" ? 2 : 1].v0Fin = macro.alpha;
                face[categ != "B" ? 1 : 2].usiFin = 2;
                face[categ != "B" ? 1 : 2].v1Fin = macro.alpha;
            }
        }
    }

    /// <summary>
    /// Returns 0 when no case matches.
    /// </summary>
    private int GetStandardChamferUsiFromValue(
        double angleTop,
        double angleBot,
        double hauteurAngleBot,
        double talon,
        double epaisseur)
    {
        int standardChamferUsiFromValue = 0;
        // Angles count as zero when their absolute value is below 0.01. hauteurAngleBot and talon
        // are tested by signed value, so any negative value also becomes zero. talon uses the
        // larger 0.5 threshold.
        if (Math.Abs(angleTop) < 0.01) angleTop = 0.0;
        if (Math.Abs(angleBot) < 0.01) angleBot = 0.0;
        if (hauteurAngleBot < 0.01) hauteurAngleBot = 0.0;
        if (talon < 0.5) talon = 0.0;
        // Codes 1 and 3 both mean a top angle alone, and they differ only in whether a talon
        // remains.
        if (angleTop != 0.0 && angleBot == 0.0 && hauteurAngleBot == 0.0 && talon == 0.0)
        {
            standardChamferUsiFromValue = 1;
        }
        else if (angleTop == 0.0 && angleBot != 0.0 && Math.Abs(hauteurAngleBot - epaisseur) < 0.01)
        {
            // Code 2 needs the bottom height to equal epaisseur within 0.01, and code 4 needs it
            // to differ by more than 0.01. With epaisseur 10, a height of 10.005 gives 2 and a
            // height of 4 gives 4. A difference of exactly 0.01 matches neither.
            standardChamferUsiFromValue = 2;
        }
        else if (angleTop != 0.0 && angleBot == 0.0 && hauteurAngleBot == 0.0 && talon != 0.0)
        {
            standardChamferUsiFromValue = 3;
        }
        else if (angleTop == 0.0 && angleBot != 0.0 && Math.Abs(hauteurAngleBot - epaisseur) > 0.01)
        {
            standardChamferUsiFromValue = 4;
        }
        else if (angleTop != 0.0 && angleBot != 0.0 && hauteurAngleBot != 0.0 && talon == 0.0)
        {
            // Codes 5 and 6 both need both angles and a bottom height, and they are split by the
            // talon.
            standardChamferUsiFromValue = 5;
        }
        else if (angleTop != 0.0 && angleBot != 0.0 && hauteurAngleBot != 0.0 && talon != 0.0)
        {
            standardChamferUsiFromValue = 6;
        }
        // Unmatched inputs, such as both angles zero or a bottom height with no bottom angle, keep
        // the initial 0.
        return standardChamferUsiFromValue;
    }
}
