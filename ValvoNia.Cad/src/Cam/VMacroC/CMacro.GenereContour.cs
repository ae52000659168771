/*
 * Builds the outer contour (Cam.Outline) and the inner contours (Cam.Inline) of a profile bar from
 * its break angles, its macros and its notches. GenereContour first turns each break angle into a
 * cut segment per level in coupe. It then passes every macro, matched by name prefix, to a drawing
 * routine chosen by group and type, and turns each notch into corner or entraxe points. Corner
 * points are clipped against the cut segments into start and end chains, face offsets are read
 * where flange chains reach y = 0, and the outline is rebuilt level by level. All steps share
 * fields of the partial class, so their order matters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Macro;

namespace ValvoNia.Cad.Cam.VMacroC
{
    internal partial class CMacro
    {
        /// <summary>
        /// Rebuilds Cam.Outline and Cam.Inline in place and returns nothing. On the way it may zero
        /// entries of Cam.Break.cut, which are restored before it returns. It can set End on the
        /// last Path and Outline entries, and it rewrites face[], coupe and the working point lists
        /// of this class, so every result is left on Cam or on fields.
        /// </summary>
        public void GenereContour(CCam Cam, bool isFromPlm = false)
        {       // procedure addOutline
                // construit les contours pour le logiciel

            InitializeForGeneratingOutline();
            // categ is a text code that is compared below with "S", "A", "V", "U", "Q" and "N". It
            // picks the reference height, the direction and the edge mirroring for each macro. The
            // lead-cut step at the end runs only when categ is not the empty string.
            categ = initialise_categorie(Cam);

            // Defaults for the four levels, Niveau 0 to 3. Each face ends at the full bar length,
            // and both cut segments of a level start as a vertical line at x = 0 running from
            // coin_haut down to coin_bas. The second index of coupe matches that of Cam.Break.cut:
            // index 0 feeds the start chain (deb_cou) built further down and index 1 the end chain
            // (fin_cou).
            for (int nivv=0; nivv<4; nivv++)
            {
                // face[].xf is only a default here; with the matching bInteraction flags set, the
                // end-side offsets computed after the chains replace it.
                face[nivv].xf = Cam.Shape.Length;
                coupe[nivv, 0].x1 = coupe[nivv, 1].x1 = 0;
                // Only the y values survive this loop: both branches below write x1 and x2 of
                // every coupe entry, on all four levels and both ends.
                coupe[nivv, 0].y1 = coupe[nivv, 1].y1 = coin_haut(Cam, (Niveau)nivv);
                coupe[nivv, 0].x2 = coupe[nivv, 1].x2 = 0;
                coupe[nivv, 0].y2 = coupe[nivv, 1].y2 = coin_bas(Cam, (Niveau)nivv);
            }

            // For every Cam.Shape.Category except A, levels 0 and 1 are computed from H and B, and
            // levels 2 and 3 are copies with the ends exchanged. Category A computes level 1 from
            // C and level 2 from B, then slides one of them so their midpoints line up.
            if (Cam.Shape.Category != Profile_Category.A)
            {//side face
                // x1 and x2 are shared fields reused for each of the four cuts. Resetting both to
                // 0 leaves only the end picked by the sign test shifted. Example: H = 300 and
                // cut[0,0] = 10 degrees give xcoupe = 300 × tan 10° ≈ 52.9, so x2 = 52.9 and x1 =
                // 0; at −10 degrees it is x1 = 52.9 and x2 = 0.
                x1 = x2 = 0; //important
                // The angle is in degrees and taken as absolute, so xcoupe is not negative for
                // angles under 90 in size, and the sign only decides which end gets it. A zero
                // angle gives xcoupe = 0 and keeps the cut vertical.
                xcoupe = Cam.Shape.H * Math.Tan(Math.Abs(Cam.Break.cut[0, 0]) * Math.PI / 180d);
                if (Cam.Break.cut[0, 0] > 0)
                    x2 = xcoupe;
                else
                    x1 = xcoupe;
                coupe[0, 0].x1 = x1;
                coupe[0, 0].x2 = x2;
                //
                x1 = x2 = 0; //important
                // The end cut uses the opposite sign test and negative offsets. cut[0,1] = 10
                // degrees with H = 300 puts x1 = −52.9 and leaves x2 = 0, while −10 degrees gives
                // x2 = −52.9. The end chain later compares −x1 with corner X values and negates
                // the corners it stores, so both end up in the same negative frame.
                xcoupe = Cam.Shape.H * Math.Tan(Math.Abs(Cam.Break.cut[0, 1]) * Math.PI / 180d);
                if (Cam.Break.cut[0, 1] < 0)
                    x2 = -xcoupe;
                else
                    x1 = -xcoupe;
                coupe[0, 1].x1 = x1;
                coupe[0, 1].x2 = x2;
                //            
                x1 = x2 = 0; //important
                // Level 1 shifts its cut over the width B instead of the height H. The sign rules
                // for start and end are the same as on level 0.
                xcoupe = Cam.Shape.B * Math.Tan(Math.Abs(Cam.Break.cut[1, 0]) * Math.PI / 180d);
                if (Cam.Break.cut[1, 0] > 0)
                    x2 = xcoupe;
                else
                    x1 = xcoupe;
                coupe[1, 0].x1 = x1;
                coupe[1, 0].x2 = x2;
                //
                x1 = x2 = 0;//important
                xcoupe = Cam.Shape.B * Math.Tan(Math.Abs(Cam.Break.cut[1, 1]) * Math.PI / 180d);
                if (Cam.Break.cut[1, 1] < 0)
                    x2 = -xcoupe;
                else
                    x1 = -xcoupe;
                coupe[1, 1].x1 = x1;
                coupe[1, 1].x2 = x2;
                //
                coupe[2, 0].x1 = coupe[1, 0].x2;
                coupe[2, 0].x2 = coupe[1, 0].x1;
                coupe[2, 1].x1 = coupe[1, 1].x2;
                coupe[2, 1].x2 = coupe[1, 1].x1;
                //
                coupe[3, 0].x1 = coupe[0, 0].x2;
                coupe[3, 0].x2 = coupe[0, 0].x1;
                coupe[3, 1].x1 = coupe[0, 1].x2;
                coupe[3, 1].x2 = coupe[0, 1].x1;
            }
            else
            {//angle
                // Category A: level 0 is computed as in the other branch. Level 1 is shifted over
                // C, and level 2 is computed from B with level 1's angles instead of being copied
                // from level 1.
                x1 = x2 = 0; //important
                xcoupe = Cam.Shape.H * Math.Tan(Math.Abs(Cam.Break.cut[0, 0]) * Math.PI / 180d);
                if (Cam.Break.cut[0, 0] > 0)
                    x2 = xcoupe;
                else
                    x1 = xcoupe;
                coupe[0, 0].x1 = x1;
                coupe[0, 0].x2 = x2;
                //
                x1 = x2 = 0; //important
                xcoupe = Cam.Shape.H * Math.Tan(Math.Abs(Cam.Break.cut[0, 1]) * Math.PI / 180d);
                if (Cam.Break.cut[0, 1] < 0)
                    x2 = -xcoupe;
                else
                    x1 = -xcoupe;
                coupe[0, 1].x1 = x1;
                coupe[0, 1].x2 = x2;
                //
                x1 = x2 = 0; //important
                // Because C and B differ in general, the same start angle gives level 1 and level
                // 2 different offsets here. The block below evens out their midpoints.
                xcoupe = Cam.Shape.C * Math.Tan(Math.Abs(Cam.Break.cut[1, 0]) * Math.PI / 180d);
                if (Cam.Break.cut[1, 0] > 0)
                    x2 = xcoupe;
                else
                    x1 = xcoupe;
                coupe[1, 0].x1 = x1;
                coupe[1, 0].x2 = x2;
                //
                x1 = x2 = 0; //important
                xcoupe = Cam.Shape.C * Math.Tan(Math.Abs(Cam.Break.cut[1, 1]) * Math.PI / 180d);
                if (Cam.Break.cut[1, 1] < 0)
                    x2 = -xcoupe;
                else
                    x1 = -xcoupe;
                coupe[1, 1].x1 = x1;
                coupe[1, 1].x2 = x2;
                //
                x1 = x2 = 0;//important
                // Level 2 is computed from B with level 1's start angle and stored with x1 and x2
                // exchanged. This is the same mirroring that the other branch gets by copying.
                xcoupe = Cam.Shape.B * Math.Tan(Math.Abs(Cam.Break.cut[1, 0]) * Math.PI / 180d);
                if (Cam.Break.cut[1, 0] > 0)
                    x2 = xcoupe;
                else
                    x1 = xcoupe;
                coupe[2, 0].x1 = x2;
                coupe[2, 0].x2 = x1;
                //
                x1 = x2 = 0; //important
                xcoupe = Cam.Shape.B * Math.Tan(Math.Abs(Cam.Break.cut[1, 1]) * Math.PI / 180d);
                if (Cam.Break.cut[1, 1] < 0)
                    x2 = -xcoupe;
                else
                    x1 = -xcoupe;
                coupe[2, 1].x1 = x2;
                coupe[2, 1].x2 = x1;
                //
                if (Cam.Shape.C > Cam.Shape.B)
                {
                    double xcc = (coupe[1, 0].x1 + coupe[1, 0].x2) / 2;
                    double x3 = (coupe[2, 0].x1 + coupe[2, 0].x2) / 2;
                    double diff = Math.Abs(xcc - x3);
                    coupe[2, 0].x1 += diff;
                    coupe[2, 0].x2 += diff;
                    //
                    double xc2 = (coupe[1, 1].x1 + coupe[1, 1].x2) / 2;
                    x3 = (coupe[2, 1].x1 + coupe[2, 1].x2) / 2;
                    diff = Math.Abs(xc2 - x3);
                    coupe[2, 1].x1 -= diff;
                    coupe[2, 1].x2 -= diff;
                }
                else
                {
                    // When B is at least C, level 2 has the larger offsets, so level 1 is moved by
                    // the midpoint difference instead. With B = C both midpoints are equal, diff
                    // is 0 and nothing moves.
                    double xcc = (coupe[1, 0].x1 + coupe[1, 0].x2) / 2;
                    double x3 = (coupe[2, 0].x1 + coupe[2, 0].x2) / 2;
                    double diff = Math.Abs(xcc - x3);
                    coupe[1, 0].x1 += diff;
                    coupe[1, 0].x2 += diff;
                    //
                    double xc2 = (coupe[1, 1].x1 + coupe[1, 1].x2) / 2;
                    x3 = (coupe[2, 1].x1 + coupe[2, 1].x2) / 2;
                    diff = Math.Abs(xc2 - x3);
                    coupe[1, 1].x1 -= diff;
                    coupe[1, 1].x2 -= diff;
                }
                //
                coupe[3, 0].x1 = coupe[0, 0].x2;
                coupe[3, 0].x2 = coupe[0, 0].x1;
                coupe[3, 1].x1 = coupe[0, 1].x2;
                coupe[3, 1].x2 = coupe[0, 1].x1;
            }

            // Keeps a copy of the break angles taken before any macro runs. The RobotSideModified
            // step after the macros may zero entries of Cam.Break.cut, and everything between that
            // step and the end of the method reads the zeroed values. The copy is put back just
            // before the lead-cut step.
            Robot2Break = (double[,])Cam.Break.cut.Clone();

            // With Param.MacroFenlavan set, DrawFenlavanMacros handles the macros, and none of the
            // prefix matching or dispatch below runs.
            if (Param.MacroFenlavan)
            {
                DrawFenlavanMacros(Cam);
            }
            else
            {
                // Macros are handled one at a time in list order. Each pass rewrites the shared
                // fields macro, groupe, niv, edge, y, sgn, dim and sstyp before it calls a drawing
                // routine. Nearly every routine below is passed only Cam, so these fields are set
                // before each call.
                for (int ii = 0; ii < Cam.Macro.Count; ii++)
                {// successive macros
                    macro = new CamMacro(Cam.Macro[ii]);
                    // −1 means not found. Every search loop below stops as soon as groupe (or
                    // edge, in the last search) is no longer −1, so the first matching table entry
                    // wins.
                    groupe = niv = edge = -1;
                    // First search: nivtxt is read as a 4 × 3 table of name prefixes. A match sets
                    // groupe to the row and niv to the column and leaves edge at −1. Rows are
                    // tried first, then columns, so when two prefixes both match, the one with the
                    // lower row and then the lower column is kept.
                    for (int nn1 = 0; nn1 < 4 && groupe == -1; nn1++)
                    {// 1st level group
                        for (int nn2 = 0; nn2 < 3 && groupe == -1; nn2++)
                        {// 2nd level group
                            // Table cells with an empty prefix are skipped, so unused cells of
                            // nivtxt never take part in matching.
                            if (nivtxt[nn1, nn2].Length > 0)
                            {
                                if (macro.nom.Left(nivtxt[nn1, nn2].Length) == nivtxt[nn1, nn2])
                                {
                                    groupe = nn1;
                                    niv = nn2;
                                }
                            }
                        }
                    }

                    // Second search, run only when nivtxt matched nothing: prefx is tried with
                    // rows 0 to 3 and columns 0 to 2. A hit sets groupe to the row and edge to the
                    // column, and fixes niv at 0.
                    if (groupe == -1)
                    {// this is a 2nd level macro
                        for (int gg = 0; gg < 4 && groupe == -1; gg++)
                        {
                            for (int eg = 0; eg < 3 && groupe == -1; eg++)
                            {
                                if (prefx[gg, eg].Length > 0 &&
                                    macro.nom.Left(prefx[gg, eg].Length) == prefx[gg, eg])
                                {
                                    groupe = gg;
                                    niv = 0;
                                    edge = eg;
                                }
                            }
                        }
                    }
                    else
                    {// macro has a name slightly different than its group name
                     // ie : TUT_01_trou_rond_ame -> group TUT_01_... edge empty but nivtxt = "TUT_01"
                        for (int nn3 = 0; nn3 < 4 && edge == -1; nn3++)
                        {
                            // temp is a shared field. It is rebuilt for every candidate here and
                            // again below for the chosen one, so after this block it only holds
                            // the last value built.
                            temp = $"{nivtxt[groupe, niv]}{prefx[groupe, nn3]}";
                            if (macro.nom.Left(temp.Length) == temp) edge = nn3;
                        }
                    }

                    // A macro that matched no prefix, or whose edge was not found, is passed over
                    // with nothing drawn and nothing recorded.
                    if (groupe >= 0 && niv >= 0 && edge >= 0)
                    {
                        // sstyp is whatever follows the combined prefix nivtxt[groupe, niv] +
                        // prefx[groupe, edge]. Substring needs the macro name to be at least as
                        // long as that prefix.
                        temp = $"{nivtxt[groupe, niv]}{prefx[groupe, edge]}";
                        // Example: a name made of the combined prefix followed by 17 leaves sstyp
                        // = "17", which becomes typ 17 below.
                        sstyp = macro.nom.Substring(temp.Length);
                        // First switch: sets the reference height y and the direction sgn (+1 or
                        // −1). For some categories it also replaces edge by 3 − edge, which swaps
                        // edge 0 with 3 and edge 1 with 2. It has no case for group 3.
                        switch (groupe)
                        {
                            case 0:
                                // Group 0: categ "S", "A" and "V" measure from y = 0 with sgn +1.
                                // "U" measures from H/2 and every other code from H, both with sgn
                                // −1 and with edge mirrored.
                                if (categ == "S" || categ == "A" || categ == "V")
                                {
                                    y = 0;
                                    sgn = 1;
                                }
                                else if (categ == "U")
                                {
                                    y = Cam.Shape.H / 2;
                                    sgn = -1;
                                    edge = 3 - edge;
                                }
                                else
                                {
                                    y = Cam.Shape.H;
                                    sgn = -1;
                                    edge = 3 - edge;
                                }
                                break;

                            case 1:
                                // Group 1 mirrors edge, except for categ "Q", when niv is 0 or
                                // when exactly one of "categ is N" and "niv is 1" holds. Traced
                                // case by case: niv 0 always mirrors; niv 1 mirrors for every code
                                // except "N"; niv 2 mirrors only for "N".
                                if (categ != "Q" && (niv == 0 || (categ == "N") ^ (niv == 1)))
                                {
                                    edge = 3 - edge;
                                }
                                // Edges 0 and 1 use y = 0 for niv 0 and coin_haut for niv 1 and 2.
                                // Edges 2 and 3 use H for niv 0 and coin_bas for niv 1 and 2. niv
                                // 2 keeps niv 1's height but takes the opposite sgn.
                                switch (edge)
                                {
                                    case 0:
                                    case 1:
                                        switch (niv)
                                        {
                                            case 0:
                                                y = 0;
                                                sgn = 1;
                                                break;

                                            case 1:
                                                y = coin_haut(Cam, (Niveau)niv);
                                                sgn = 1;
                                                break;

                                            case 2:
                                                y = coin_haut(Cam, (Niveau)niv);
                                                sgn = -1;
                                                break;
                                        }
                                        break;

                                    case 2:
                                    case 3:
                                        switch (niv)
                                        {
                                            case 0:
                                                y = Cam.Shape.H;
                                                sgn = -1;
                                                break;

                                            case 1:
                                                y = coin_bas(Cam, (Niveau)niv);
                                                sgn = -1;
                                                break;

                                            case 2:
                                                y = coin_bas(Cam, (Niveau)niv);
                                                sgn = 1;
                                                break;
                                        }
                                        break;
                                }
                                break;

                            case 2:
                                // For categ "Q", group 2 first lowers niv by one, so a "Q" macro
                                // matched at niv 1 gets its reference as if it were niv 0.
                                if (categ == "Q") niv--;
                                // Group 2 mirrors edge only at niv 1, and only for codes other
                                // than "Q" and "N". The reference heights then follow the same
                                // table as in group 1.
                                if (categ != "Q" && categ != "N" && niv == 1) edge = 3 - edge;
                                switch (edge)
                                {
                                    case 0:
                                    case 1:
                                        switch (niv)
                                        {
                                            case 0:
                                                y = 0;
                                                sgn = 1;
                                                break;

                                            case 1:
                                                y = coin_haut(Cam, (Niveau)niv);
                                                sgn = 1;
                                                break;

                                            case 2:
                                                y = coin_haut(Cam, (Niveau)niv);
                                                sgn = -1;
                                                break;
                                        }
                                        break;

                                    case 2:
                                    case 3:
                                        switch (niv)
                                        {
                                            case 0:
                                                y = Cam.Shape.H;
                                                sgn = -1;
                                                break;

                                            case 1:
                                                y = coin_bas(Cam, (Niveau)niv);
                                                sgn = -1;
                                                break;

                                            case 2:
                                                y = coin_bas(Cam, (Niveau)niv);
                                                sgn = 1;
                                                break;
                                        }
                                        break;
                                }
                                break;
                        }
                        // A suffix that is not an integer gives typ 0. In group 0 that selects
                        // DrawGroup1SubType0; in the other groups no case handles typ 0.
                        if (!int.TryParse(sstyp, out int typ)) typ = 0;
                        // Second switch: picks the drawing routine from groupe and typ. None of
                        // these switches has a default branch, so a typ with no case draws
                        // nothing, exactly like the cases that only break.
                        switch (groupe)
                        {
                            case 0:
                                switch (typ)
                                {
                                    //Cas spéciaux des macros non décrites directement par cette fonction mais décrites dans d'autres.
                                    //Ne pas supprimer les cas qui suivent
                                    case 3:
                                    case 4:
                                    case 5:
                                    case 6:
                                    case 7:
                                    case 10:
                                    case 13:
                                    case 15:
                                    case 16:
                                    case 22:
                                    case 25:
                                    case 29:
                                    case 30:
                                    case 36:
                                    case 38:
                                    case 41:
                                    case 42:
                                    case 44:
                                    case 45:
                                    case 47:
                                    case 49:
                                    case 64:
                                    case 65:
                                    case 66:
                                    case 69:
                                    case 70:
                                    case 71:
                                    case 72:
                                    case 79:
                                    case 83:
                                    case 85:
                                    case 86:
                                    case 87:
                                    case 88:
                                    case 89:
                                    case 93:
                                    case 95:
                                    case 96:
                                    case 98:
                                    case 99:
                                    case 104:
                                    case 105:
                                    case 111:
                                    case 112:
                                    case 113:
                                    case 114:
                                    case 119:
                                    case 120:
                                    case 121:
                                    case 122:
                                    case 123:
                                    case 124:
                                    case 125:
                                    case 126:
                                    case 127:
                                    case 133:
                                    case 134:
                                    case 135:
                                    case 136:
                                    case 139:
                                    case 144:
                                    case 145:
                                    case 146:
                                    case 147:
                                    case 151:
                                    case 152:
                                    case 154:
                                    case 155:
                                    case 156:
                                    case 168:
                                    case 174:
                                    case 176:
                                    case 181:
                                    case 182:
                                    case 183:
                                    case 505:
                                    case 507:
                                    case 508:
                                    case 509:
                                    case 510:
                                        // Pas de macros de trou pour l'ame
                                        break;

                                    // cadre le dessin de la face
                                    case 0:
                                        // The group number in the routine names is one higher than
                                        // groupe: group 0 calls DrawGroup1 routines, group 1
                                        // DrawGroup2Web or DrawGroup2Flange, group 2 DrawGroup3
                                        // and group 3 DrawGroup4.
                                        DrawGroup1SubType0(Cam);
                                        break;

                                    // dessine le carré de serrage
                                    case 1:
                                    case 2:
                                        DrawGroup1SubType1_2(Cam);
                                        break;

                                    // les nervures
                                    case 8:
                                        // typ 8 goes to DrawGroup1SubType3 and typ 9 to
                                        // DrawGroup1SubType4, and typ 102 goes to
                                        // DrawGroup1SubType102_L. The number in a routine's name
                                        // does not always follow typ, so look a routine up by its
                                        // case label, not by its name.
                                        DrawGroup1SubType3(Cam);
                                        break;

                                    // 2 trous sup et inf
                                    case 9:
                                        DrawGroup1SubType4(Cam);
                                        break;

                                    // fraisure sur tout le long
                                    case 11:
                                        DrawGroup1SubType11(Cam);
                                        break;

                                    // trou de plaque à gousset
                                    case 12:
                                        DrawGroup1SubType12(Cam);
                                        break;

                                    // fraisure longitudinale
                                    case 14:
                                        DrawGroup1SubType14(Cam);
                                        break;

                                    // cannelures rectangle
                                    case 17:
                                        DrawGroup1SubType17(Cam);
                                        break;

                                    // rangée de trous
                                    case 18:
                                        DrawGroup1SubType18(Cam);
                                        break;

                                    // 2 rangées de trous
                                    case 19:
                                        DrawGroup1SubType19(Cam);
                                        break;

                                    // 2 rangées de trous entraxe
                                    case 20:
                                        DrawGroup1SubType20(Cam);
                                        break;

                                    case 21:
                                        DrawGroup1SubType21(Cam);
                                        break;

                                    // rangée de trous avec points aux extrémités
                                    case 23:
                                        DrawGroup1SubType23(Cam);
                                        break;

                                    // trou trapèze
                                    case 24:
                                        DrawGroup1SubType24(Cam);
                                        break;

                                    // rangée de trous 7i avec points aux extrémités
                                    case 26:
                                        DrawGroup1SubType26(Cam);
                                        break;

                                    // trou oval
                                    case 27:
                                        DrawGroup1SubType27(Cam);
                                        break;

                                    // trou rond pour plaque à gousset
                                    case 28:
                                        DrawGroup1SubType28(Cam);
                                        break;

                                    // trous numérotés
                                    case 31:
                                        DrawGroup1SubType31(Cam);
                                        break;

                                    // serrages pour débord 2
                                    case 32:
                                        DrawGroup1SubType32(Cam);
                                        break;

                                    // cannelures pour plaque à gousset
                                    case 33:
                                        DrawGroup1SubType33(Cam);
                                        break;

                                    // fraisure rectangle
                                    case 34:
                                        DrawGroup1SubType34(Cam);
                                        break;

                                    // trous oval avec un flat
                                    case 35:
                                        DrawGroup1SubType35(Cam);
                                        break;

                                    // fraisure longitudinale
                                    case 37:
                                        DrawGroup1SubType37(Cam);
                                        break;

                                    // trou pour gousset avec cannelures
                                    case 39:
                                        DrawGroup1SubType39(Cam);
                                        break;

                                    // milieu de gousset pour entraxe
                                    case 40:
                                        DrawGroup1SubType40(Cam);
                                        break;

                                    // rangée de trou avec points de début
                                    case 43:
                                        DrawGroup1SubType43(Cam);
                                        break;

                                    // rangée de trou avec points de fin
                                    case 46:
                                        DrawGroup1SubType46(Cam);
                                        break;

                                    // trou rond avec carrés
                                    case 48:
                                        DrawGroup1SubType48(Cam);
                                        break;

                                    // rangée de trou avec milieu de carrés
                                    case 50:
                                        DrawGroup1SubType50(Cam);
                                        break;

                                    // rangée de trou avec points milieu et extrémité
                                    case 51:
                                        DrawGroup1SubType51(Cam);
                                        break;

                                    // rangée de trou avec milieu et extrémités
                                    case 52:
                                        DrawGroup1SubType52(Cam);
                                        break;

                                    // nervure longitudinale
                                    case 53:
                                        DrawGroup1SubType53(Cam);
                                        break;

                                    // début de trous
                                    case 54:
                                        DrawGroup1SubType54(Cam);
                                        break;

                                    // milieu de trou
                                    case 55:
                                        DrawGroup1SubType55(Cam);
                                        break;

                                    // fin de trous
                                    case 56:
                                        DrawGroup1SubType56(Cam); break;

                                    // points repères
                                    case 57:
                                        DrawGroup1SubType57(Cam);
                                        break;

                                    // flat intérieur droit
                                    case 58:
                                        DrawGroup1SubType58(Cam);
                                        break;

                                    // cannelures nervures
                                    case 59:
                                        DrawGroup1SubType59(Cam);
                                        break;

                                    // rangée de trou valeur et inc
                                    // pour nervures et serrages vérin
                                    case 60:
                                        DrawGroup1SubType60(Cam);
                                        break;

                                    // ouvertures extrémités
                                    case 61:
                                        DrawGroup1SubType61(Cam);
                                        break;

                                    // rangée de trous avec premier lg et un autre
                                    case 62:
                                        DrawGroup1SubType62(Cam);
                                        break;

                                    case 63:
                                        DrawGroup1SubType63(Cam);
                                        break;

                                    // rangées de trous trapéze
                                    case 67:
                                        DrawGroup1SubType67(Cam);
                                        break;

                                    case 68:
                                        DrawGroup1SubType68(Cam);
                                        break;

                                    // rangées entraxes de trous trapéze
                                    case 73:
                                        DrawGroup1SubType73(Cam);
                                        break;

                                    case 74:
                                        DrawGroup1SubType74(Cam);
                                        break;

                                    // plaque a gousset avec serrage
                                    case 75:
                                        DrawGroup1SubType75(Cam);
                                        break;

                                    case 76:
                                        DrawGroup1SubType76(Cam);
                                        break;

                                    // plaques à gousset d'ame pour rangée entraxe
                                    case 77:
                                        DrawGroup1SubType77(Cam);
                                        break;

                                    case 78:
                                        DrawGroup1SubType78(Cam);
                                        break;

                                    // plaque à gousset d'âme a plat
                                    case 80:
                                        DrawGroup1SubType80(Cam);
                                        break;

                                    // trous début trous fin de l'âme avec milieu
                                    case 81:
                                        DrawGroup1SubType81(Cam);
                                        break;

                                    case 82:
                                        DrawGroup1SubType82(Cam);
                                        break;

                                    // trous pour nervures et serrages pour vérin
                                    case 84:
                                        DrawGroup1SubType84(Cam);
                                        break;

                                    // trous numérotés 7i
                                    case 90:
                                        DrawGroup1SubType90(Cam);
                                        break;

                                    // débord 2
                                    case 91:
                                        DrawGroup1SubType91(Cam);
                                        break;

                                    // rangées de trou x-/x+/z+
                                    case 92:
                                        DrawGroup1SubType92(Cam);
                                        break;

                                    // rangées de trou points sup et inf avec numérotations
                                    case 94:
                                        DrawGroup1SubType94(Cam);
                                        break;

                                    // serrages au milieu de l'âme
                                    case 97:
                                        DrawGroup1SubType97(Cam);
                                        break;

                                    // trous pour milieu d'âme
                                    case 100:
                                        DrawGroup1SubType100(Cam);
                                        break;

                                    // trous pour serrages prédécoupeur
                                    case 101:
                                        DrawGroup1SubType101(Cam);
                                        break;

                                    // plaque à gousset d'âme
                                    case 102:
                                        DrawGroup1SubType102_L(Cam);
                                        break;

                                    // nervures trous et serrages
                                    case 103:
                                        DrawGroup1SubType103(Cam);
                                        break;

                                    // trous début trous fin de l'âme avec milieu par décalage
                                    case 106:
                                        DrawGroup1SubType106(Cam);
                                        break;

                                    // trous début trous fin de l'âme avec milieu par décalage et plaque ame+attaches
                                    case 107:
                                        DrawGroup1SubType107(Cam);
                                        break;

                                    // trous de gousset tg
                                    case 108:
                                        DrawGroup1SubType108(Cam);
                                        break;

                                    // trous de gousset th
                                    case 109:
                                        DrawGroup1SubType109(Cam);
                                        break;

                                    // trous de gousset th
                                    case 110:
                                        DrawGroup1SubType110(Cam);
                                        break;

                                    // serrages pour trou rond débord
                                    case 115:
                                        DrawGroup1SubType115(Cam);
                                        break;

                                    // rangées de trous serrages 1300
                                    case 116:
                                        DrawGroup1SubType116(Cam);
                                        break;

                                    // trous pour gousset sur bordé
                                    case 117:
                                        DrawGroup1SubType117(Cam);
                                        break;

                                    // du trou 2 au dernier
                                    case 118:
                                        DrawGroup1SubType118(Cam);
                                        break;

                                    // serrages pour trou rond de l'âme
                                    case 128:
                                        DrawGroup1SubType128(Cam);
                                        break;

                                    // serrages pour trou rond de l'âme
                                    case 502:
                                        DrawGroup1SubType502(Cam);
                                        break;

                                    // serrages pour marquage
                                    case 504:
                                        DrawGroup1SubType504(Cam);
                                        break;

                                    // trous alignés
                                    case 129:
                                        DrawGroup1SubType129(Cam);
                                        break;

                                    // trous étoilés avec réservations
                                    case 130:
                                        DrawGroup1SubType130(Cam);
                                        break;

                                    // trous rectangle avec milieu
                                    case 131:
                                        DrawGroup1SubType131(Cam);
                                        break;

                                    // entraxes pour nervures
                                    case 132:
                                        DrawGroup1SubType132(Cam);
                                        break;

                                    // trous pour traverse
                                    case 137:
                                        DrawGroup1SubType137(Cam);
                                        break;

                                    // traverses pour nervures
                                    case 138:
                                        DrawGroup1SubType138(Cam);
                                        break;

                                    //  lignes de serrages
                                    case 140:
                                        DrawGroup1SubType140(Cam);
                                        break;

                                    // nervures pour linteaux
                                    case 141:
                                        DrawGroup1SubType141(Cam);
                                        break;

                                    // nervure de bordé ISS_104
                                    case 142:
                                        DrawGroup1SubType142(Cam);
                                        break;

                                    // nervure de bordé
                                    case 143:
                                        DrawGroup1SubType143(Cam);
                                        break;

                                    // tags save de borde
                                    case 148:
                                        DrawGroup1SubType148(Cam);
                                        break;

                                    // gousset de borde
                                    case 149:
                                        DrawGroup1SubType149(Cam);
                                        break;

                                    // gousset de jarret
                                    case 150:
                                        DrawGroup1SubType150(Cam);
                                        break;

                                    // serrages sur oval débord 1
                                    case 153:
                                        DrawGroup1SubType153(Cam);
                                        break;

                                    // 2 ouvertures en oval + 2 désaxées par rapport à l'âme et à la me
                                    case 157:
                                        DrawGroup1SubType157(Cam);
                                        break;

                                    // serrage trou rond ame désaxé
                                    case 158:
                                        DrawGroup1SubType158(Cam);
                                        break;

                                    // trous milieu d'âme avec serrage en 1200
                                    case 159:
                                        DrawGroup1SubType159(Cam);
                                        break;

                                    // trous début trous fin pour attache
                                    case 160:
                                        DrawGroup1SubType160(Cam);
                                        break;

                                    // gousset avec serrage pour attache
                                    case 161:
                                        DrawGroup1SubType161(Cam);
                                        break;

                                    // trous début et fin avec milieu en 1200
                                    case 162:
                                        DrawGroup1SubType162(Cam);
                                        break;

                                    // milieu pour plaque à gousset
                                    case 163:
                                        DrawGroup1SubType163(Cam);
                                        break;

                                    // plaques à gousset d'ame avec serrage pour débord 2
                                    case 164:
                                        DrawGroup1SubType164(Cam);
                                        break;

                                    // milieu nervures d'âme avec serrage pour débord 2
                                    case 165:
                                        DrawGroup1SubType165(Cam);
                                        break;

                                    // trous au milieu d'âme avec serrage pour débord 2
                                    case 166:
                                        DrawGroup1SubType166(Cam);
                                        break;

                                    // serrages pour comblanc
                                    case 169:
                                        DrawGroup1SubType169(Cam);
                                        break;

                                    // serrages pour comblanc avec plat d'âme
                                    case 171:
                                        DrawGroup1SubType171(Cam);
                                        break;

                                    // nervures longitudinale avec réservation et serrage
                                    case 167:
                                        DrawGroup1SubType167(Cam);
                                        break;

                                    // nervures longitudinale et trois petits cercles
                                    case 170:
                                        DrawGroup1SubType170(Cam);
                                        break;

                                    // trou désaxé pour tags save
                                    case 172:
                                        DrawGroup1SubType172(Cam);
                                        break;

                                    // couple 1300 cassos débord
                                    case 173:
                                        DrawGroup1SubType173(Cam);
                                        break;

                                    // trous début fin milieu nervures
                                    case 175:
                                        DrawGroup1SubType175(Cam);
                                        break;

                                    // serrages pour cannelures trapèze
                                    case 177:
                                        DrawGroup1SubType177(Cam);
                                        break;

                                    // rangée de cercle avec numérotation
                                    case 178:
                                        DrawGroup1SubType178(Cam);
                                        break;

                                    // trous pour borde d'extrémité
                                    case 179:
                                        DrawGroup1SubType179(Cam);
                                        break;

                                    // rangée de trou pour ISS_D
                                    case 180:
                                        DrawGroup1SubType180(Cam);
                                        break;

                                    // trous pour nervures d'extrémité et poutre verticale
                                    case 184:
                                        DrawGroup1SubType184(Cam);
                                        break;

                                    // rangée de trou T7i
                                    case 185:
                                        DrawGroup1SubType185(Cam);
                                        break;

                                    // rangée de trou T7i serrage relevé
                                    case 186:
                                        DrawGroup1SubType186(Cam);
                                        break;

                                    // rangée de trou T7i serrage section
                                    case 187:
                                        DrawGroup1SubType187(Cam);
                                        break;

                                    // rangée de trou T7i serrages en plat
                                    case 188:
                                        DrawGroup1SubType188(Cam);
                                        break;

                                    // ROB2 repère axe Z milieu nervure T7i
                                    case 189:
                                        DrawGroup1SubType189(Cam);
                                        break;

                                    // ame type ractangle avec trous coulissants pour treuil du bauche
                                    case 190:
                                        DrawGroup1SubType190(Cam);
                                        break;

                                    // serrage pour numérotation des trous au plus près
                                    case 503:
                                        DrawGroup1SubType503(Cam);
                                        break;

                                    // serrages pour numérotation des trous
                                    case 506:
                                        DrawGroup1SubType506(Cam);
                                        break;

                                    // trous croisillons sup et inf
                                    case 511:
                                        // DrawGroup1SubType511 is the only group 0 routine that is
                                        // also given niv, cast to Niveau, as an argument.
                                        DrawGroup1SubType511(Cam, (Niveau)niv);
                                        break;

                                    // serrages 7i coulissants avec ouvertures trapèze T22 ISS_147
                                    case 512:
                                        DrawGroup1SubType512(Cam);
                                        break;

                                    // serrages 7i coulissants avec ouvertures trapèze T22 ISS_147 et inversées
                                    case 513:
                                        DrawGroup1SubType513(Cam);
                                        break;

                                    // milieu de trous avec décalage pour ouvertures trapèze T22 ISS_153
                                    case 514:
                                        DrawGroup1SubType514(Cam);
                                        break;

                                    // milieu de trous avec décalage pour ouvertures trapèze T22 ISS_153
                                    case 515:
                                        DrawGroup1SubType515(Cam);
                                        break;

                                }
                                break;

                            case 1:
                                // Group 1 splits on niv. niv 0 goes to the DrawGroup2Web routines
                                // keyed by typ; niv 1 and 2 go to the DrawGroup2Flange routines
                                // once dim, and for "Q" also y, sgn, niv and edge, have been set.
                                if (niv == 0)
                                {
                                    switch (typ)
                                    {
                                        // Pas de macros de trou pour l'aile sup
                                        case 16:
                                            // typ 16 at niv 0 is listed but draws nothing.
                                            break;

                                        // fraisure inf pour la demi-aile
                                        case 1:
                                        case 2:
                                        case 13:
                                        case 34:
                                            // typ 1, 2, 13 and 34 share one routine, and typ 12
                                            // and 14 share another further down.
                                            DrawGroup2WebSubType1_2_13_34(Cam);
                                            break;

                                        // encoches sur bord sup
                                        case 3:
                                            DrawGroup2WebSubType3(Cam);
                                            break;

                                        // rangée de trous
                                        case 4:
                                            DrawGroup2WebSubType4(Cam);
                                            break;

                                        // cannelures chaudronnerie
                                        case 5:
                                            DrawGroup2WebSubType5(Cam);
                                            break;

                                        // trou de cfaçonnage (ou profil HEA)
                                        case 6:
                                            DrawGroup2WebSubType6(Cam);
                                            break;

                                        // surcote sur bord sup
                                        case 7:
                                            DrawGroup2WebSubType7(Cam);
                                            break;

                                        // cadre l'aile supérieure
                                        case 8:
                                            DrawGroup2WebSubType8(Cam);
                                            break;

                                        // encoches avec intérieur l'aile supérieure
                                        case 9:
                                            DrawGroup2WebSubType9(Cam);
                                            break;

                                        // rangée de trous par rapport au centre de l'aile inf
                                        case 10:
                                            DrawGroup2WebSubType10(Cam);
                                            break;

                                        // encoche sup
                                        case 11:
                                            DrawGroup2WebSubType11(Cam);
                                            break;

                                        // rectangle par rapport au conte inf
                                        case 12:
                                        case 14:
                                            DrawGroup2WebSubType12_14(Cam);
                                            break;

                                        // trou cfaçonnage
                                        case 15:
                                            DrawGroup2WebSubType15(Cam);
                                            break;

                                        // rangées en U
                                        case 17:
                                            DrawGroup2WebSubType17(Cam);
                                            break;

                                        // encoches sup
                                        case 18:
                                            DrawGroup2WebSubType18(Cam);
                                            break;

                                        // surcote
                                        case 19:
                                            DrawGroup2WebSubType19(Cam);
                                            break;

                                        // raidisseurs ponctuels sup
                                        case 20:
                                            DrawGroup2WebSubType20(Cam);
                                            break;

                                        // rangée de trou
                                        case 21:
                                            DrawGroup2WebSubType21(Cam);
                                            break;

                                        // trou verticaux en haut de l'aile inf
                                        case 22:
                                            DrawGroup2WebSubType22(Cam);
                                            break;

                                        // encoche sup hanches pas d'entraxe
                                        case 23:
                                            DrawGroup2WebSubType23(Cam);
                                            break;

                                        // rangée de trou
                                        case 24:
                                            DrawGroup2WebSubType24(Cam);
                                            break;

                                        // rangées de trous avec fraisures aux premier et dernier trous
                                        case 25:
                                            DrawGroup2WebSubType25(Cam);
                                            break;

                                        // cannelures sup entraxes
                                        case 26:
                                            DrawGroup2WebSubType26(Cam);
                                            break;

                                        // cannelures verticales pour profils HEA
                                        case 27:
                                            DrawGroup2WebSubType27(Cam);
                                            break;

                                        // cannelures verticales aile inf
                                        case 28:
                                            DrawGroup2WebSubType28(Cam);
                                            break;

                                        // trous côté aile sup et aile inf
                                        case 29:
                                            DrawGroup2WebSubType29(Cam);
                                            break;

                                        // serrages pour nervures de bordé
                                        case 30:
                                            DrawGroup2WebSubType30(Cam);
                                            break;

                                        // rangées de trou avec trous 1ers et derniers 2 x Ø
                                        case 31:
                                            DrawGroup2WebSubType31(Cam);
                                            break;

                                        // rangée de trou aile sup
                                        case 32:
                                            DrawGroup2WebSubType32(Cam);
                                            break;

                                        // tôle verticale avec interieur
                                        case 33:
                                            DrawGroup2WebSubType33(Cam);
                                            break;

                                        // fraisure longitudinale
                                        case 35:
                                            DrawGroup2WebSubType35(Cam);
                                            break;

                                        // trou cfaçonnage encoignure
                                        case 36:
                                            DrawGroup2WebSubType36(Cam);
                                            break;

                                        // rangée de trous doubles
                                        case 37:
                                            DrawGroup2WebSubType37(Cam);
                                            break;

                                        // encoches sup
                                        case 38:
                                            DrawGroup2WebSubType38(Cam);
                                            break;

                                        // rangées de trous aile inf
                                        case 39:
                                            DrawGroup2WebSubType39(Cam);
                                            break;

                                        // cannelures pour jarret
                                        case 40:
                                            DrawGroup2WebSubType40(Cam);
                                            break;

                                        // rangée de trous aile inf centré
                                        case 41:
                                            DrawGroup2WebSubType41(Cam);
                                            break;

                                        // serrages dans rangée de trous
                                        case 42:
                                            DrawGroup2WebSubType42(Cam);
                                            break;

                                        // arrêt gousset sur âme
                                        case 43:
                                            DrawGroup2WebSubType43(Cam);
                                            break;

                                        // trous cfaçonnage hanches et bas de point limite
                                        case 44:
                                            DrawGroup2WebSubType44(Cam);
                                            break;

                                        // trous aile inf au milieu
                                        case 45:
                                            DrawGroup2WebSubType45(Cam);
                                            break;

                                        // cannelures encoche
                                        case 46:
                                            DrawGroup2WebSubType46(Cam);
                                            break;

                                        // cannelures sup large
                                        case 47:
                                            DrawGroup2WebSubType47(Cam);
                                            break;

                                        // rangées de trous lignes 5 92 92 83 87
                                        // cercle aile sup pour gousset sur âme
                                        case 48:
                                            DrawGroup2WebSubType48(Cam);
                                            break;

                                        // rangées de trou avec numerotation inf
                                        case 49:
                                            DrawGroup2WebSubType49(Cam);
                                            break;

                                        // encoches aile sup sur decale
                                        case 50:
                                            DrawGroup2WebSubType50(Cam);
                                            break;

                                        // trous de cfaçonnage centrés
                                        case 51:
                                            DrawGroup2WebSubType51(Cam);
                                            break;

                                        // encoche sup avec centré + nombre
                                        case 52:
                                            DrawGroup2WebSubType52(Cam);
                                            break;

                                        // encoche sup
                                        case 53:
                                            DrawGroup2WebSubType53(Cam);
                                            break;

                                        // nervures entre sections
                                        case 54:
                                            DrawGroup2WebSubType54(Cam);
                                            break;

                                        // rangée de trous pour pont
                                        case 55:
                                            DrawGroup2WebSubType55(Cam);
                                            break;

                                        // 3 trous sup / aile inf
                                        case 56:
                                            DrawGroup2WebSubType56(Cam);
                                            break;

                                        // encoches sup avec surcote
                                        case 57:
                                            DrawGroup2WebSubType57(Cam);
                                            break;

                                        // serrages poutres sur mat
                                        case 58:
                                            DrawGroup2WebSubType58(Cam);
                                            break;

                                        // serrages poutres sur sterlets
                                        case 59:
                                            DrawGroup2WebSubType59(Cam);
                                            break;

                                        // rangées de serrages 7i
                                        case 60:
                                            DrawGroup2WebSubType60(Cam);
                                            break;

                                        // rangées de serrages 7i
                                        case 61:
                                            DrawGroup2WebSubType61(Cam);
                                            break;

                                        // raidisseurs pour fer laminé
                                        case 62:
                                            DrawGroup2WebSubType62(Cam);
                                            break;

                                        // ponctuels sup
                                        case 63:
                                            DrawGroup2WebSubType63(Cam);
                                            break;

                                        // repères pour chaudronnerie
                                        case 64:
                                            DrawGroup2WebSubType64(Cam);
                                            break;

                                        // surcotes fines aile sup
                                        case 65:
                                            DrawGroup2WebSubType65(Cam);
                                            break;

                                        // aile pour l'aile inf
                                        case 66:
                                            DrawGroup2WebSubType66(Cam);
                                            break;

                                        // rangées de serrages verticaux sur aile inf
                                        case 67:
                                            DrawGroup2WebSubType67(Cam);
                                            break;

                                        // trous épaisseurs jusqu'à si profil a des épaisseursrang
                                        case 68:
                                            DrawGroup2WebSubType68(Cam);
                                            break;

                                        // encoches 50 mm verticales
                                        case 69:
                                            DrawGroup2WebSubType69(Cam);
                                            break;

                                        // épaisseurs par rapport à l'ame
                                        case 70:
                                            DrawGroup2WebSubType70(Cam);
                                            break;

                                        // cannelures ame
                                        case 71:
                                            DrawGroup2WebSubType71(Cam);
                                            break;

                                        // encoches centrées
                                        case 72:
                                            DrawGroup2WebSubType72(Cam);
                                            break;

                                        // rangées de serrages verticaux sur aile inf
                                        case 73:
                                            DrawGroup2WebSubType73(Cam);
                                            break;

                                        // ligne de découpes verticales
                                        case 74:
                                            DrawGroup2WebSubType74(Cam);
                                            break;

                                        // numérotation sup/inf
                                        case 75:
                                            DrawGroup2WebSubType75(Cam);
                                            break;

                                        // raidisseurs x+ x-
                                        case 76:
                                            DrawGroup2WebSubType76(Cam);
                                            break;

                                        // baguettes
                                        case 77:
                                            DrawGroup2WebSubType77(Cam);
                                            break;

                                        // markage sup pour plat
                                        case 78:
                                            DrawGroup2WebSubType78(Cam);
                                            break;

                                        // section sur aile inf
                                        case 79:
                                            DrawGroup2WebSubType79(Cam);
                                            break;

                                        // ligne de raidisseurs sur aile sup
                                        case 80:
                                            DrawGroup2WebSubType80(Cam);
                                            break;

                                        // serrages pour section 5000
                                        case 81:
                                            DrawGroup2WebSubType81(Cam);
                                            break;

                                        // raidisseurs ponctuels sup
                                        case 501:
                                            DrawGroup2WebSubType501(Cam);
                                            break;
                                    }
                                }
                                else
                                {
                                    // Category "Q" overrides what the first switch set. niv 2 is
                                    // redirected to level 1 with y = −B, dim = B and sgn = +1. niv
                                    // 1 is redirected to level 0 with y = H, dim = H and sgn = −1,
                                    // and its edge is mirrored. The first switch left edge alone
                                    // for "Q" in group 1, so this is the only mirroring such
                                    // macros get.
                                    if (categ == "Q")
                                    {
                                        if (niv == 2)
                                        {
                                            niv = 1;
                                            y = -Cam.Shape.B;
                                            dim = Cam.Shape.B;
                                            sgn = 1;
                                        }
                                        else
                                        {
                                            niv = 0;
                                            y = Cam.Shape.H;
                                            dim = Cam.Shape.H;
                                            edge = 3 - edge;
                                            sgn = -1;
                                        }
                                    }
                                    else
                                    {
                                        // Other codes keep y, sgn and niv from the first switch
                                        // and only set dim: half the width for "A" and the full
                                        // width otherwise. Example: B = 200 gives dim = 100 for
                                        // "A" and 200 for the others.
                                        if (categ == "A")
                                            dim = Cam.Shape.B / 2;
                                        else
                                            dim = Cam.Shape.B;
                                    }
                                    switch (typ)
                                    {

                                        // cannelures pour cadre
                                        case 1:
                                        case 2:
                                            // In this switch the flange typ numbers and the
                                            // routine names differ throughout. typ 1 and 2 use
                                            // DrawGroup2FlangeSubType5_6, typ 3 uses SubType7 and
                                            // typ 6 uses SubType16, and so on. There is no case
                                            // for typ 17.
                                            DrawGroup2FlangeSubType5_6(Cam);
                                            break;

                                        // rangées de trous
                                        case 3:
                                            DrawGroup2FlangeSubType7(Cam);
                                            break;

                                        // cadre l'aile inférieure/HEA
                                        case 4:
                                            DrawGroup2FlangeSubType8(Cam);
                                            break;

                                        // rangées de trou fin
                                        case 5:
                                            DrawGroup2FlangeSubType9(Cam);
                                            break;

                                        // trou de cfaçonnage aile inf .9
                                        case 6:
                                            DrawGroup2FlangeSubType16(Cam);
                                            break;

                                        // trous verticaux entraxes
                                        case 7:
                                            DrawGroup2FlangeSubType22(Cam);
                                            break;

                                        // cannelures jusqu'à l'âme
                                        case 8:
                                            DrawGroup2FlangeSubType25(Cam);
                                            break;

                                        // trous au quart
                                        case 9:
                                            DrawGroup2FlangeSubType37(Cam);
                                            break;

                                        // rangées de trous d'attaches
                                        case 10:
                                            DrawGroup2FlangeSubType38(Cam);
                                            break;

                                        // raidisseurs sup pour HEA
                                        case 11:
                                            DrawGroup2FlangeSubType39(Cam);
                                            break;

                                        // encoches 2.7
                                        case 12:
                                            DrawGroup2FlangeSubType42(Cam);
                                            break;

                                        // trous de fin de section par rapport au centre
                                        case 13:
                                            DrawGroup2FlangeSubType57_Q(Cam);
                                            break;

                                        // surcotes surélevées inf
                                        case 14:
                                            DrawGroup2FlangeSubType64(Cam);
                                            break;

                                        // encoches avec point
                                        case 15:
                                            DrawGroup2FlangeSubType67(Cam);
                                            break;

                                        // rangées de trous lignes de sur cote
                                        case 16:
                                            DrawGroup2FlangeSubType70(Cam);
                                            break;

                                        // cadre les aines
                                        case 18:
                                            DrawGroup2FlangeSubType73(Cam);
                                            break;

                                        // trous au milieu d'aile HEA
                                        case 19:
                                            DrawGroup2FlangeSubType84_U(Cam);
                                            break;

                                        // trous par décalage au milieu d'aile HEA
                                        case 20:
                                            DrawGroup2FlangeSubType85_U(Cam);
                                            break;

                                        // cannelures aile inf
                                        case 21:
                                            DrawGroup2FlangeSubType86(Cam);
                                            break;

                                        // cannelures verticales aile inf
                                        case 22:
                                            DrawGroup2FlangeSubType100(Cam);
                                            break;
                                    }
                                }
                                break;

                            // Group 2 only sets dim here. At niv 0 it is H for categ "N" and
                            // otherwise twice macro.b of the current macro. At other levels it is
                            // B/2 for "A" and B otherwise. y and sgn come from the first switch.
                            case 2:
                                if (niv == 0)
                                {
                                    if (categ == "N")
                                        dim = Cam.Shape.H;
                                    else
                                        dim = 2 * macro.b;
                                }
                                else
                                {
                                    if (categ == "A")
                                        dim = Cam.Shape.B / 2;
                                    else
                                        dim = Cam.Shape.B;
                                }
                                // Group 2 typ numbers also differ from the routine names. typ 1
                                // uses SubType1_4, typ 2 and 5 use SubType2_5_8_9, typ 3 uses
                                // SubType3_6, typ 4 uses SubType7_11 and typ 6 uses SubType10_12.
                                // typ 7 to 12 and 27 are listed but draw nothing.
                                switch (typ)
                                {
                                    case 7:
                                    case 8:
                                    case 9:
                                    case 10:
                                    case 11:
                                    case 12:
                                    case 27:
                                        break;

                                    // trous sur les bords
                                    case 1:
                                        DrawGroup3SubType1_4(Cam);
                                        break;

                                    // rangée de trous sur le bord
                                    case 2:
                                    case 5:
                                        DrawGroup3SubType2_5_8_9(Cam);
                                        break;

                                    // rangée de trou débord 2
                                    case 6:
                                        DrawGroup3SubType10_12(Cam);
                                        break;

                                    // encoches bord aile inf
                                    case 3:
                                        DrawGroup3SubType3_6(Cam);
                                        break;

                                    // trou milieu rempli
                                    case 4:
                                        DrawGroup3SubType7_11(Cam);
                                        break;

                                    // encoches apr fond
                                    case 13:
                                        DrawGroup3SubType13(Cam);
                                        break;

                                    // encoches aile sup milieu
                                    case 14:
                                        DrawGroup3SubType14(Cam);
                                        break;

                                    // rangée de trous bord aile inf
                                    case 15:
                                        DrawGroup3SubType15(Cam);
                                        break;

                                    // rangée trous milieu ailes inf
                                    case 16:
                                        DrawGroup3SubType16(Cam);
                                        break;

                                    // extrêmités cannelées - hanches
                                    case 17:
                                        DrawGroup3SubType17(Cam);
                                        break;

                                    // cannelures sur aile inférieure point
                                    case 18:
                                        DrawGroup3SubType18(Cam);
                                        break;

                                    // rangée de trous avec une en diagonal
                                    case 19:
                                        DrawGroup3SubType19(Cam);
                                        break;

                                    // fraisure sur aile inf
                                    case 20:
                                        DrawGroup3SubType20(Cam);
                                        break;

                                    // raidisseur aile extérieure
                                    case 21:
                                        DrawGroup3SubType21(Cam);
                                        break;

                                    // trous minorés ferme principale et familiale
                                    case 22:
                                        DrawGroup3SubType22(Cam);
                                        break;

                                    // rangée de trou moins espacés
                                    case 23:
                                        DrawGroup3SubType23(Cam);
                                        break;

                                    // flat pour début ou fin
                                    case 24:
                                        DrawGroup3SubType24(Cam);
                                        break;

                                    // rangée de trous + fraisure aux premier et dernier trous
                                    case 25:
                                        DrawGroup3SubType25(Cam);
                                        break;

                                    // trous plus rapprochés et trous avec flats aux extrémités
                                    case 26:
                                        DrawGroup3SubType26(Cam);
                                        break;

                                    // rangées de trous pour ah et marquage éxé bridge
                                    case 28:
                                        DrawGroup3SubType28(Cam);
                                        break;

                                    // encoches aile extérieur sup
                                    case 29:
                                        DrawGroup3SubType29(Cam);
                                        break;

                                    // serrages sur le pas de trous type HEB ferme
                                    case 30:
                                        // The second argument is 0 only for the exact name
                                        // SINEP3_30_3 and 1 for every other group 2 type 30 macro.
                                        DrawGroup3SubType30(Cam, macro.nom != "SINEP3_30_3" ? 1 : 0);
                                        break;

                                    // encoche
                                    case 31:
                                        DrawGroup3SubType31(Cam);
                                        break;

                                    // trous trapèze sur le flat HEB
                                    case 32:
                                        DrawGroup3SubType32(Cam);
                                        break;

                                    // rangées de trou par rapport au centre de l'âme
                                    case 33:
                                        DrawGroup3SubType33(Cam);
                                        break;

                                    // serrages sur le flat sup et inf type HEB
                                    case 34:
                                        DrawGroup3SubType34(Cam);
                                        break;

                                    // serrages en bas de section type HEB
                                    case 35:
                                        DrawGroup3SubType35(Cam);
                                        break;

                                    // entraxes à 87 et 67
                                    case 36:
                                        DrawGroup3SubType36(Cam);
                                        break;

                                    case 37:
                                        DrawGroup3SubType37(Cam);
                                        break;

                                    case 38:
                                        DrawGroup3SubType38(Cam);
                                        break;

                                    // serrages sur plat HEB pour pontage tribord
                                    case 39:
                                        DrawGroup3SubType39(Cam);
                                        break;

                                    // Fraisure habillage indus pour raidisseurs
                                    case 40:
                                        DrawGroup3SubType40(Cam);
                                        break;

                                    // Fraisure habillage indus pour raidisseurs
                                    case 41:
                                        DrawGroup3SubType41(Cam);
                                        break;

                                    // rangée de trous sur les bords aile S
                                    case 507:
                                        DrawGroup3SubType507(Cam);
                                        break;

                                    // rangées de trou centré à droite aile inf
                                    case 508:
                                        DrawGroup3SubType508(Cam);
                                        break;
                                }
                                break;

                            case 3:
                                // Group 3 routines run with whatever y, sgn and dim are already in
                                // the fields, since neither the first switch nor this case sets
                                // them. typ 19 and 21 are listed but draw nothing.
                                switch (typ)
                                {
                                    // encoche depuis l'aile sup
                                    case 19:
                                    // encoche depuis l'aile inf
                                    case 21:
                                        // cannelures sur encoches
                                        break;

                                    // référence repère A/B
                                    case 1:
                                    // typ 1 and 20 share a routine, as do typ 2 and 8 below.
                                    case 20:
                                        DrawGroup4SubType1_20(Cam);
                                        break;

                                    // référence repère principales
                                    case 2:
                                    case 8:
                                        DrawGroup4SubType2_8(Cam);
                                        break;

                                    // cannelures profil
                                    case 3:
                                        DrawGroup4SubType3(Cam);
                                        break;

                                    // trou cfaçonnage
                                    case 4:
                                        DrawGroup4SubType4(Cam);
                                        break;

                                    // trou aile inf
                                    case 5:
                                        DrawGroup4SubType5(Cam);
                                        break;

                                    // rangées de trous aile inf
                                    case 6:
                                        DrawGroup4SubType6(Cam);
                                        break;

                                    // fraisure trou nervure aile inférieur
                                    case 7:
                                        DrawGroup4SubType7(Cam);
                                        break;

                                    // rangées aile inférieure 5J
                                    case 9:
                                        DrawGroup4SubType9(Cam);
                                        break;

                                    // trous aile inférieure 5J
                                    case 10:
                                        DrawGroup4SubType10(Cam);
                                        break;

                                    // surcote
                                    case 11:
                                        DrawGroup4SubType11(Cam);
                                        break;

                                    // trous arrières inféreiur
                                    case 12:
                                        DrawGroup4SubType12(Cam);
                                        break;

                                    // rangée de trous cfaçonnage
                                    case 13:
                                        DrawGroup4SubType13(Cam);
                                        break;

                                    // rangée ext et interieur
                                    case 14:
                                        DrawGroup4SubType14(Cam);
                                        break;

                                    // nervures aile inférieure
                                    case 15:
                                        DrawGroup4SubType15(Cam);
                                        break;

                                    // Surcote canal aile inf
                                    case 16:
                                        DrawGroup4SubType16(Cam);
                                        break;

                                    // rangées de trous pour HE
                                    case 17:
                                        DrawGroup4SubType17(Cam);
                                        break;

                                    // rangée de trous aile inf
                                    case 18:
                                        DrawGroup4SubType18(Cam);
                                        break;

                                    // trous sur aile inf
                                    case 22:
                                        DrawGroup4SubType22(Cam);
                                        break;

                                    // trous sur sup et inf
                                    case 23:
                                        DrawGroup4SubType23(Cam);
                                        break;

                                    // rangées de trou cfaçonnage
                                    case 24:
                                        DrawGroup4SubType24(Cam);
                                        break;

                                    // interieur type HE
                                    case 25:
                                        DrawGroup4SubType25(Cam);
                                        break;

                                    // repère logo
                                    case 26:
                                        DrawGroup4SubType26(Cam);
                                        break;

                                    // tag PC
                                    case 27:
                                        DrawGroup4SubType27(Cam);
                                        break;

                                    // serrages pour sections et pour interieur l'aile inf
                                    case 28:
                                        DrawGroup4SubType28(Cam);
                                        break;

                                    // serrages pour pour interieur l'aile inf
                                    case 29:
                                        DrawGroup4SubType29(Cam);
                                        break;

                                    // rangées de trous pour tirant de l'aile inf
                                    case 30:
                                        DrawGroup4SubType30(Cam);
                                        break;

                                    // markage ouvertures pour pontage tribord
                                    case 31:
                                        DrawGroup4SubType31(Cam);
                                        break;

                                    // ligne pour logo
                                    case 32:
                                        DrawGroup4SubType32(Cam);
                                        break;

                                    // encoches verticales sur l'aile sup
                                    case 509:
                                        DrawGroup4SubType509(Cam);
                                        break;

                                    // encoches verticales sur l'aile sup et trous
                                    case 510:
                                        DrawGroup4SubType510(Cam);
                                        break;
                                }
                                break;
                        }
                    }
                }//next
            }
            // symetrie du côté de la machine
            if (RobotSideModified[0, 0])
            {
                coupe[3, 0].x2 = coupe[0, 0].x1 = 0;
                coupe[3, 0].x1 = coupe[0, 0].x2 = 0;
                Cam.Break.cut[0, 0] = 0;
            }
            if (RobotSideModified[0, 1])
            {
                coupe[3, 1].x2 = coupe[0, 1].x1 = 0;
                coupe[3, 1].x1 = coupe[0, 1].x2 = 0;
                Cam.Break.cut[0, 1] = 0;
            }
            if (RobotSideModified[1, 0])
            {
                coupe[1, 0].x2 = coupe[2, 0].x1 = 0;
                coupe[1, 0].x1 = coupe[2, 0].x2 = 0;
                Cam.Break.cut[1, 0] = 0;
            }
            if (RobotSideModified[1, 1])
            {
                coupe[1, 1].x2 = coupe[2, 1].x1 = 0;
                coupe[1, 1].x1 = coupe[2, 1].x2 = 0;
                Cam.Break.cut[1, 1] = 0;
            }
            // Notches: each Cam.Notch entry is wrapped in macro and matched by exact name. It is
            // turned into points through un_point or un_entraxe, and a notch whose name matches
            // none of the tests adds nothing. The tests are separate ifs up to SINEP1_52, so a
            // name listed in two of them would run both.
            for (int ii = 0; ii < Cam.Notch.Count; ii++)
            {// tous les grignotages
                macro = new CamMacro(Cam.Notch[ii]);
                // Defaults are level 0 and edge 0. The name must have at least three characters,
                // because its second and third characters are indexed; a shorter name throws.
                edge = niv = 0;
                // Enum ToString gives the member name, so these tests compare the second character
                // with the letters R, S and T. Any of them moves the notch to level 1.
                if (macro.nom[1].ToString() == Profile_Category.R.ToString()) niv = 1;
                if (macro.nom[1].ToString() == Profile_Category.S.ToString()) niv = 1;
                if (macro.nom[1].ToString() == Profile_Category.T.ToString()) niv = 1;
                // A third character 'F' selects edge 1. In the chains built later, edges 0 and 3
                // feed the start chain and edges 1 and 2 the end chain. So 3 − edge moves to the
                // other corner at the same end, while 1 − edge and 2 − edge move to the other end.
                if (macro.nom[2] == 'F') edge = 1;
                // dim is the far side of the chosen level: H for level 0 and B for level 1. The
                // blocks below use it for points measured from that side.
                if (niv == 0)
                    dim = Cam.Shape.H;
                else
                    dim = Cam.Shape.B;
                // SINC_01 and SINC_02_b put a bevel of c along x and d along y at corner edge, and
                // a bevel of a by b at the opposite corner of the same end measured from dim. They
                // then add two top-flange points with ContourChamfer.Type1 and the angle atan(c /
                // d) in degrees. Example: c = 10 and d = 10 give 45. The division is in double, so
                // d = 0 gives 90 rather than an exception.
                if (macro.nom == "SINC_01" || macro.nom == "SINC_02_b")
                {
                    un_point((Niveau)niv, edge, macro.c, 0, 0);
                    un_point((Niveau)niv, edge, 0, macro.d, 0);
                    un_point((Niveau)niv, 3 - edge, macro.a, dim, 0);
                    un_point((Niveau)niv, 3 - edge, 0, dim - macro.b, 0);
                    // Both flange points sit at x = 0, one at y = −B and one at y = 0, and carry
                    // the same chamfer kind and angle.
                    un_point(Niveau.AILE_SUP, edge, 0,
                        -Cam.Shape.B, 0, 0, 0, ContourChamfer.Type1,
                        Math.Atan(macro.c / macro.d) * 180d / Math.PI);
                    un_point(Niveau.AILE_SUP, edge, 0,
                        0, 0, 0, 0, ContourChamfer.Type1,
                        Math.Atan(macro.c / macro.d) * 180d / Math.PI);
                }
                // SINC_30 and SINC_02 draw the two bevels with negative y: c by d at the opposite
                // corner going down to −d, and a by b on edge measured from −dim.
                if (macro.nom == "SINC_30" || macro.nom == "SINC_02")
                {
                    un_point((Niveau)niv, 3 - edge, macro.c, 0, 0);
                    un_point((Niveau)niv, 3 - edge, 0, -macro.d, 0);
                    un_point((Niveau)niv, edge, macro.a, -dim, 0);
                    un_point((Niveau)niv, edge, 0, -dim + macro.b, 0);
                }
                // SINC_33 and SINC_03_b draw a stepped corner at 3 − edge. It goes from (a + c,
                // dim) down to (c, dim − b), then to (c, dim − d), then across to x = 0, so c
                // moves the a-by-b bevel away from x = 0.
                if (macro.nom == "SINC_33" || macro.nom == "SINC_03_b")
                {
                    un_point((Niveau)niv, 3 - edge, macro.a + macro.c, dim, 0);
                    un_point((Niveau)niv, 3 - edge, macro.c, dim - macro.b, 0);
                    un_point((Niveau)niv, 3 - edge, macro.c, dim - macro.d, 0);
                    un_point((Niveau)niv, 3 - edge, 0, dim - macro.d, 0);
                }
                // SINC_48 and SINC_04 treat c and d below 0.0001 as zero and then draw a plain
                // a-by-b bevel from −dim. Otherwise the bevel is moved along x by c and followed
                // by a step to −dim + d, as in the block above but on edge and with negative y.
                if (macro.nom == "SINC_48" || macro.nom == "SINC_04")
                {
                    if (macro.c < 0.0001 && macro.d < 0.0001)
                    {
                        un_point((Niveau)niv, edge, macro.a, -dim, 0);
                        un_point((Niveau)niv, edge, 0, -dim + macro.b, 0);
                    }
                    else
                    {
                        un_point((Niveau)niv, edge, macro.a + macro.c, -dim, 0);
                        un_point((Niveau)niv, edge, macro.c, -dim + macro.b, 0);
                        un_point((Niveau)niv, edge, macro.c, -dim + macro.d, 0);
                        un_point((Niveau)niv, edge, 0, -dim + macro.d, 0);
                    }
                }
                // SINC_30_a and SINC_30_b draw four web points over the full height H: a g-by-h
                // bevel at y = 0 and an e-by-f bevel at y = H on the opposite corner. The
                // top-flange outline then runs from −B back to 0. The chamfer and its angle are
                // set only when g and h are both positive; g = h = 20 gives venx = 45, otherwise
                // None with 0.
                if (macro.nom == "SINC_30_a" || macro.nom == "SINC_30_b")
                {
                    un_point(Niveau.AME, edge, macro.g, 0, 0);
                    un_point(Niveau.AME, edge, 0, macro.h, 0);
                    un_point(Niveau.AME, edge, 0, Cam.Shape.H - macro.f, 0);
                    un_point(Niveau.AME, 3 - edge, macro.e, Cam.Shape.H, 0);
                    ContourChamfer cfg = ContourChamfer.None;
                    double venx = 0;
                    if (macro.h > 0 && macro.g > 0)
                    {
                        cfg = ContourChamfer.Type1;
                        venx = Math.Atan(macro.g / macro.h) / Math.PI * 180d;
                    }
                    un_point(Niveau.AILE_SUP, edge, macro.a + macro.c, -Cam.Shape.B, 0);
                    un_point(Niveau.AILE_SUP, edge, macro.c, -Cam.Shape.B + macro.b, 0);
                    // With d = 0 the step to depth d is left out and the chamfer goes on the b
                    // point instead, so one flange point carries cfg in either case.
                    if (macro.d > 0)
                    {
                        un_point(Niveau.AILE_SUP, edge, macro.c, -Cam.Shape.B + macro.d, 0, 0, 0, cfg, venx);
                        un_point(Niveau.AILE_SUP, edge, 0, -Cam.Shape.B + macro.d, 0);
                    }
                    else
                        un_point(Niveau.AILE_SUP, edge, 0, -Cam.Shape.B + macro.b, 0, 0, 0, cfg, venx);
                    un_point(Niveau.AILE_SUP, 3 - edge, 0, 0, 0);
                }
                // SINEP1_30 covers web and top flange at both ends: corners edge and 3 − edge for
                // one end, 1 − edge and 2 − edge for the other. Zero values of i, s, c and m
                // select the simple shapes, and nonzero values add steps. The web uses e to j and
                // u at one end and o to t and v at the other; the flange uses a to d and w, and k
                // to n and z.
                if (macro.nom == "SINEP1_30")
                {
                    // With i = 0 the web edge is two bevels, g by h at y = 0 and e by f at y = H.
                    // Otherwise a step of offset i and depth j is cut near H with a rounded
                    // corner. The fifth un_point argument takes the radius u and the next two take
                    // the start and end angles, here 0 and 90, as in the other arc calls.
                    if (macro.i == 0)
                    {
                        un_point(Niveau.AME, edge, macro.g, 0, 0);
                        un_point(Niveau.AME, edge, 0, macro.h, 0);
                        un_point(Niveau.AME, edge, macro.i, Cam.Shape.H - macro.f, 0);
                        un_point(Niveau.AME, 3 - edge, macro.i + macro.e, Cam.Shape.H, 0);
                    }
                    else
                    {
                        un_point(Niveau.AME, edge, macro.g, 0, 0);
                        un_point(Niveau.AME, edge, 0, macro.h, 0);
                        un_point(Niveau.AME, edge, 0, Cam.Shape.H - macro.j, 0);
                        un_point(Niveau.AME, edge, macro.i - macro.u, Cam.Shape.H - macro.j, 0);
                        un_point(Niveau.AME, edge, macro.i - macro.u, Cam.Shape.H - macro.j + macro.u, macro.u, 0, 90);
                        un_point(Niveau.AME, edge, macro.i, Cam.Shape.H - macro.j + macro.u, 0);
                        un_point(Niveau.AME, edge, macro.i, Cam.Shape.H - macro.f, 0);
                        un_point(Niveau.AME, 3 - edge, macro.i + macro.e, Cam.Shape.H, 0);
                    }
                    // Same layout at the other end with o to t. Its rounded corner has radius v
                    // and runs from 90 to 180 degrees.
                    if (macro.s == 0)
                    {
                        un_point(Niveau.AME, 1 - edge, macro.q, 0, 0);
                        un_point(Niveau.AME, 1 - edge, 0, macro.r, 0);
                        un_point(Niveau.AME, 1 - edge, macro.s, Cam.Shape.H - macro.p, 0);
                        un_point(Niveau.AME, 2 - edge, macro.s + macro.o, Cam.Shape.H, 0);
                    }
                    else
                    {
                        un_point(Niveau.AME, 1 - edge, macro.q, 0, 0);
                        un_point(Niveau.AME, 1 - edge, 0, macro.r, 0);
                        un_point(Niveau.AME, 1 - edge, 0, Cam.Shape.H - macro.t, 0);
                        un_point(Niveau.AME, 1 - edge, macro.s - macro.v, Cam.Shape.H - macro.t, 0);
                        un_point(Niveau.AME, 1 - edge, macro.s - macro.v, Cam.Shape.H - macro.t + macro.v, macro.v, 90, 180);
                        un_point(Niveau.AME, 1 - edge, macro.s, Cam.Shape.H - macro.t + macro.v, 0);
                        un_point(Niveau.AME, 1 - edge, macro.s, Cam.Shape.H - macro.p, 0);
                        un_point(Niveau.AME, 2 - edge, macro.s + macro.o, Cam.Shape.H, 0);
                    }
                    // Top flange at the first end, with c = 0: a bevel of a by b from −B, given a
                    // Type2 chamfer with angle atan2(g, h) in degrees only when g and h are both
                    // positive. The Type2 call passes its angle one argument later than the Type1
                    // calls do. Then comes a rounded step of radius w down to −A when w ≠ 0, or a
                    // straight return at x = g.
                    if (macro.c == 0)
                    {
                        un_point(Niveau.AILE_SUP, edge, macro.g + macro.a, -Cam.Shape.B, 0);
                        if (macro.g > 0 && macro.h > 0)
                            un_point(Niveau.AILE_SUP, edge, macro.g, -Cam.Shape.B + macro.b, 0, 0, 0, ContourChamfer.Type2, 0, Math.Atan2(macro.g, macro.h) * 180d / Math.PI);
                        else
                            un_point(Niveau.AILE_SUP, edge, macro.g, -Cam.Shape.B + macro.b, 0);
                        if (macro.w != 0)
                        {
                            un_point(Niveau.AILE_SUP, edge, macro.g, -Cam.Shape.A - macro.w, 0);
                            un_point(Niveau.AILE_SUP, edge, macro.g - macro.w, -Cam.Shape.A - macro.w, macro.w, 270, 0);
                            un_point(Niveau.AILE_SUP, edge, macro.g - macro.w, -Cam.Shape.A, 0);
                            un_point(Niveau.AILE_SUP, edge, 0, -Cam.Shape.A, 0);
                            un_point(Niveau.AILE_SUP, 3 - edge, 0, 0, 0);
                        }
                        else
                        {
                            un_point(Niveau.AILE_SUP, edge, macro.g, 0, 0);
                            un_point(Niveau.AILE_SUP, 3 - edge, macro.g, 0, 0);
                        }
                    }
                    else
                    {
                        // With c ≠ 0 the flange bevel is shifted by c and followed by a step to
                        // depth d, then by the rounded step of radius w down to −A.
                        un_point(Niveau.AILE_SUP, edge, macro.g + macro.a + macro.c, -Cam.Shape.B, 0);
                        un_point(Niveau.AILE_SUP, edge, macro.g + macro.c, -Cam.Shape.B + macro.b, 0);
                        un_point(Niveau.AILE_SUP, edge, macro.g + macro.c, -Cam.Shape.B + macro.d, 0);
                        un_point(Niveau.AILE_SUP, edge, macro.g, -Cam.Shape.B + macro.d, 0);
                        un_point(Niveau.AILE_SUP, edge, macro.g, -Cam.Shape.A - macro.w, 0);
                        un_point(Niveau.AILE_SUP, edge, macro.g - macro.w, -Cam.Shape.A - macro.w, macro.w, 270, 0);
                        un_point(Niveau.AILE_SUP, edge, macro.g - macro.w, -Cam.Shape.A, 0);
                        un_point(Niveau.AILE_SUP, edge, 0, -Cam.Shape.A, 0);
                        un_point(Niveau.AILE_SUP, 3 - edge, 0, 0, 0);
                    }
                    // Same for the other end with k to n and radius z; this side uses Type1 with
                    // atan2(q, r) when q and r are both positive.
                    if (macro.m == 0)
                    {
                        un_point(Niveau.AILE_SUP, 1 - edge, macro.q + macro.k, -Cam.Shape.B, 0);
                        if (macro.q > 0 && macro.r > 0)
                            un_point(Niveau.AILE_SUP, 1 - edge, macro.q, -Cam.Shape.B + macro.l, 0, 0, 0, ContourChamfer.Type1, Math.Atan2(macro.q, macro.r) * 180d / Math.PI);
                        else
                            un_point(Niveau.AILE_SUP, 1 - edge, macro.q, -Cam.Shape.B + macro.l, 0);
                        if (macro.z != 0)
                        {
                            un_point(Niveau.AILE_SUP, 1 - edge, macro.q, -Cam.Shape.A - macro.z, 0);
                            un_point(Niveau.AILE_SUP, 1 - edge, macro.q - macro.z, -Cam.Shape.A - macro.z, macro.z, 180, 270);
                            un_point(Niveau.AILE_SUP, 1 - edge, macro.q - macro.z, -Cam.Shape.A, 0);
                            un_point(Niveau.AILE_SUP, 1 - edge, 0, -Cam.Shape.A, 0);
                            un_point(Niveau.AILE_SUP, 2 - edge, 0, 0, 0);
                        }
                        else
                        {
                            un_point(Niveau.AILE_SUP, 1 - edge, macro.q, 0, 0);
                            un_point(Niveau.AILE_SUP, 2 - edge, macro.q, 0, 0);
                        }
                    }
                    else
                    {
                        un_point(Niveau.AILE_SUP, 1 - edge, macro.q + macro.m + macro.k, -Cam.Shape.B, 0);
                        un_point(Niveau.AILE_SUP, 1 - edge, macro.q + macro.m, -Cam.Shape.B + macro.l, 0);
                        un_point(Niveau.AILE_SUP, 1 - edge, macro.q + macro.m, -Cam.Shape.B + macro.n, 0);
                        un_point(Niveau.AILE_SUP, 1 - edge, macro.q, -Cam.Shape.B + macro.n, 0);
                        un_point(Niveau.AILE_SUP, 1 - edge, macro.q, -Cam.Shape.A - macro.z, 0);
                        un_point(Niveau.AILE_SUP, 1 - edge, macro.q - macro.z, -Cam.Shape.A - macro.z, macro.z, 180, 270);
                        un_point(Niveau.AILE_SUP, 1 - edge, macro.q - macro.z, -Cam.Shape.A, 0);
                        un_point(Niveau.AILE_SUP, 1 - edge, 0, -Cam.Shape.A, 0);
                        un_point(Niveau.AILE_SUP, 2 - edge, 0, 0, 0);
                    }
                    // All four bInteraction flags are set. This lets the start and end face
                    // offsets below be taken from the web and top-flange chains at both ends.
                    bInteraction3 = bInteraction2 = bInteraction1 = bInteraction0 = true;
                }
                // SINE_30 covers the web only, at both ends, with straight steps and no arcs. Each
                // end gets a bevel shifted by c (or m), a step to d (or n), a notch of depth h and
                // width g below H (or t and s), and a bevel at H. No bInteraction flag is set.
                if (macro.nom == "SINE_30")
                {
                    un_point(Niveau.AME, edge, macro.c + macro.a, 0, 0);
                    un_point(Niveau.AME, edge, macro.c, macro.b, 0);
                    un_point(Niveau.AME, edge, macro.c, macro.d, 0);
                    un_point(Niveau.AME, edge, 0, macro.d, 0);
                    un_point(Niveau.AME, edge, 0, Cam.Shape.H - macro.h, 0);
                    un_point(Niveau.AME, edge, macro.g, Cam.Shape.H - macro.h, 0);
                    un_point(Niveau.AME, edge, macro.g, Cam.Shape.H - macro.f, 0);
                    un_point(Niveau.AME, 3 - edge, macro.g + macro.e, Cam.Shape.H, 0);
                    un_point(Niveau.AME, 1 - edge, macro.m + macro.k, 0, 0);
                    un_point(Niveau.AME, 1 - edge, macro.m, macro.l, 0);
                    un_point(Niveau.AME, 1 - edge, macro.m, macro.n, 0);
                    un_point(Niveau.AME, 1 - edge, 0, macro.n, 0);
                    un_point(Niveau.AME, 1 - edge, 0, Cam.Shape.H - macro.t, 0);
                    un_point(Niveau.AME, 1 - edge, macro.s, Cam.Shape.H - macro.t, 0);
                    un_point(Niveau.AME, 1 - edge, macro.s, Cam.Shape.H - macro.p, 0);
                    un_point(Niveau.AME, 2 - edge, macro.s + macro.o, Cam.Shape.H, 0);
                }
                // SINEP1_30_b draws a trapezoid of un_entraxe points hanging from H in the web
                // when f > 0, and rising from −B in the top flange when a ≠ 0. The bottom corners
                // are rounded when l (web) or k (flange) is nonzero.
                if (macro.nom == "SINEP1_30_b")
                {
                    if (macro.f > 0)
                    {
                        if (macro.l != 0)
                        {
                            // alpha = atan(i / h) is the slope of the web trapezoid's side. dz, rz
                            // and dx, derived from l and alpha, place the radius-l arc and the
                            // points beside it. Example: i = h gives 45 degrees, and with l = 10
                            // we get dz = 10, rz ≈ 7.07 and dx ≈ 7.07. The left point next to the
                            // arc is then at x = f − g/2 − 2.93 and depth h − 2.93.
                            double alpha = Math.Atan(macro.i / macro.h);
                            double dz = macro.l * Math.Tan(alpha);
                            double rz = macro.l * Math.Sin(alpha);
                            double dx = rz * Math.Tan(alpha);
                            double xca = macro.f - macro.g / 2d - dz + dx;
                            double yca = macro.h - macro.l + rz;
                            double xa = macro.f - macro.g / 2d + macro.l - dz;
                            double yya = macro.h - macro.l;
                            double xcb = macro.f + macro.g / 2d + dz - dx;
                            double ycb = macro.h - macro.l + rz;
                            double xb = macro.f + macro.g / 2d - macro.l + dz;
                            double yb = xb;
                            double ybb = macro.h - macro.l;

                            // un_entraxe is called like un_point: level, an integer in second
                            // position (edge here), x and y, and optionally a radius with two
                            // angles. Every web point here is placed relative to H.
                            un_entraxe(Niveau.AME, edge, macro.f - macro.g / 2d - macro.i, Cam.Shape.H);
                            un_entraxe(Niveau.AME, edge, xca, Cam.Shape.H - yca);
                            un_entraxe(Niveau.AME, edge, xa, Cam.Shape.H - yya, macro.l, 90, 180);
                            un_entraxe(Niveau.AME, edge, xa, Cam.Shape.H - macro.h);
                            un_entraxe(Niveau.AME, edge, xb, Cam.Shape.H - macro.h);
                            un_entraxe(Niveau.AME, edge, yb, Cam.Shape.H - ybb, macro.l, 0, 90);
                            un_entraxe(Niveau.AME, edge, xcb, Cam.Shape.H - ycb);
                            un_entraxe(Niveau.AME, edge, macro.f + macro.g / 2d + macro.j, Cam.Shape.H);
                        }
                        else
                        {
                            // Without a fillet the trapezoid is four points: top left at f − g/2 −
                            // i, the two bottom corners at f ± g/2 and depth h, and top right at f
                            // + g/2 + j.
                            un_entraxe(Niveau.AME, edge, macro.f - macro.g / 2d - macro.i, Cam.Shape.H);
                            un_entraxe(Niveau.AME, edge, macro.f - macro.g / 2d, Cam.Shape.H - macro.h);
                            un_entraxe(Niveau.AME, edge, macro.f + macro.g / 2d, Cam.Shape.H - macro.h);
                            un_entraxe(Niveau.AME, edge, macro.f + macro.g / 2d + macro.j, Cam.Shape.H);
                        }
                    }
                    // The flange version reads a, b, c, d, e and k in the same places: a is the
                    // middle, b the bottom width, c the depth, d and e the side runs and k the
                    // radius. It is measured up from −B, with the second argument fixed at 1 and
                    // alpha = atan(d / c).
                    if (macro.a != 0)
                    {
                        if (macro.k != 0)
                        {
                            double alpha = Math.Atan(macro.d / macro.c);
                            double dz = macro.k * Math.Tan(alpha);
                            double hz = macro.k * Math.Sin(alpha);
                            double dx = hz * Math.Tan(alpha);
                            double xca = macro.a - macro.b / 2d - dz + dx;
                            double yca = macro.c - macro.k + hz;
                            double xba = macro.a - macro.b / 2d + macro.k - dz;
                            double yba = xba;
                            double yya = macro.c - macro.k;
                            double xcb = macro.a + macro.b / 2d + dz - dx;
                            double ycb = macro.c - macro.k + hz;
                            double xbb = macro.a + macro.b / 2d - macro.k + dz;
                            double yb = xbb;
                            double yyb = macro.c - macro.k;
                            un_entraxe(Niveau.AILE_SUP, 1, macro.a - macro.b / 2d - macro.d, -Cam.Shape.B);
                            un_entraxe(Niveau.AILE_SUP, 1, xca, -Cam.Shape.B + yca);
                            un_entraxe(Niveau.AILE_SUP, 1, yba, -Cam.Shape.B + yya, macro.k, 180, 270);
                            un_entraxe(Niveau.AILE_SUP, 1, xba, -Cam.Shape.B + macro.c);
                            un_entraxe(Niveau.AILE_SUP, 1, xbb, -Cam.Shape.B + macro.c);
                            un_entraxe(Niveau.AILE_SUP, 1, yb, -Cam.Shape.B + yyb, macro.k, 270, 360);
                            un_entraxe(Niveau.AILE_SUP, 1, xcb, -Cam.Shape.B + ycb);
                            un_entraxe(Niveau.AILE_SUP, 1, macro.a + macro.b / 2d + macro.e, -Cam.Shape.B);
                        }
                        else
                        {
                            un_entraxe(Niveau.AILE_SUP, 1, macro.a - macro.b / 2d - macro.d, -Cam.Shape.B);
                            un_entraxe(Niveau.AILE_SUP, 1, macro.a - macro.b / 2d, -Cam.Shape.B + macro.c);
                            un_entraxe(Niveau.AILE_SUP, 1, macro.a + macro.b / 2d, -Cam.Shape.B + macro.c);
                            un_entraxe(Niveau.AILE_SUP, 1, macro.a + macro.b / 2d + macro.e, -Cam.Shape.B);
                        }
                    }
                }
                // SINEP1_24 and SINEP1_24_a draw a web edge at x = g that reaches H through a
                // c-by-d step and an a-by-b bevel, plus two flange bevels. All four bInteraction
                // flags are set, in two statements that together do what one would.
                if (macro.nom == "SINEP1_24" || macro.nom == "SINEP1_24_a")
                {
                    un_point(Niveau.AME, edge, macro.g, 0, 0);
                    un_point(Niveau.AME, edge, macro.g, Cam.Shape.H - macro.d, 0);
                    un_point(Niveau.AME, edge, macro.g + macro.c, Cam.Shape.H - macro.d, 0);
                    un_point(Niveau.AME, edge, macro.g + macro.c, Cam.Shape.H - macro.b, 0);
                    un_point(Niveau.AME, 3 - edge, macro.g + macro.c + macro.a, Cam.Shape.H, 0);
                    un_point(Niveau.AILE_SUP, 3 - edge, macro.g, 0, 0);
                    un_point(Niveau.AILE_SUP, 3 - edge, 0, -macro.h, 0);
                    un_point(Niveau.AILE_SUP, edge, macro.e, -Cam.Shape.B, 0);
                    un_point(Niveau.AILE_SUP, edge, 0, -Cam.Shape.B + macro.f, 0);
                    bInteraction3 = bInteraction0 = true;
                    bInteraction2 = bInteraction1 = true;
                }
                // SINEP1_24_b and SINEP1_24_c pull the web edge back to x = −a with a 45-degree
                // corner of size a at y = 0. theta is 60 degrees, so the flange's far point sits
                // B·sin 60° ≈ 0.866·B beyond a at −B. No bInteraction flag is set.
                if (macro.nom == "SINEP1_24_b" || macro.nom == "SINEP1_24_c")
                {
                    double theta = Math.PI / 3;
                    un_point(Niveau.AME, edge, 0, 0, 0);
                    un_point(Niveau.AME, edge, -macro.a, macro.a, 0);
                    un_point(Niveau.AME, edge, -macro.a, Cam.Shape.H - macro.b, 0);
                    un_point(Niveau.AME, 3 - edge, macro.b - macro.a, Cam.Shape.H, 0);
                    un_point(Niveau.AILE_SUP, 3 - edge, macro.a, 0, 0);
                    un_point(Niveau.AILE_SUP, 3 - edge, macro.a, -2 * Cam.Shape.A, 0);
                    un_point(Niveau.AILE_SUP, edge, macro.a + Cam.Shape.B * Math.Sin(theta), -Cam.Shape.B, 0);
                }
                // SINEP1_25 and SINEP1_25_a: theta is 30 degrees, so the last flange point sits at
                // x = a·tan 30° ≈ 0.577·a at −B; a = 20 gives about 11.5.
                if (macro.nom == "SINEP1_25" || macro.nom == "SINEP1_25_a")
                {
                    double theta = Math.PI / 6;
                    un_point(Niveau.AME, edge, macro.b, 0, 0);
                    un_point(Niveau.AME, edge, 0, macro.b, 0);
                    un_point(Niveau.AME, edge, 0, Cam.Shape.H - macro.c, 0);
                    un_point(Niveau.AME, 3 - edge, macro.c, Cam.Shape.H, 0);
                    un_point(Niveau.AILE_SUP, 3 - edge, 0, 0, 0);
                    un_point(Niveau.AILE_SUP, 3 - edge, 0, -Cam.Shape.B + macro.a, 0);
                    un_point(Niveau.AILE_SUP, edge, macro.a * Math.Tan(theta), -Cam.Shape.B, 0);
                }
                // SINEP1_26 and SINEP1_26_a: the web bevel at y = 0 spans d·tan 30° by d, and at H
                // there is a step of f by e. The flange gets a step at x = c between −B + b and −B
                // + a, closed by a run of a by a (45 degrees) down to −B.
                if (macro.nom == "SINEP1_26" || macro.nom == "SINEP1_26_a")
                {
                    double theta = Math.PI / 6;
                    un_point(Niveau.AME, edge, macro.d * Math.Tan(theta), 0, 0);
                    un_point(Niveau.AME, edge, 0, macro.d, 0);
                    un_point(Niveau.AME, edge, 0, Cam.Shape.H - macro.e, 0);
                    un_point(Niveau.AME, edge, macro.f, Cam.Shape.H - macro.e, 0);
                    un_point(Niveau.AME, 3 - edge, macro.f, Cam.Shape.H, 0);
                    un_point(Niveau.AILE_SUP, 3 - edge, 0, 0, 0);
                    un_point(Niveau.AILE_SUP, 3 - edge, 0, -Cam.Shape.B + macro.b, 0);
                    un_point(Niveau.AILE_SUP, 3 - edge, macro.c, -Cam.Shape.B + macro.b, 0);
                    un_point(Niveau.AILE_SUP, 3 - edge, macro.c, -Cam.Shape.B + macro.a, 0);
                    un_point(Niveau.AILE_SUP, edge, macro.c + macro.a, -Cam.Shape.B, 0);
                }
                // SINEP1_27_b draws a straight flange trapezoid, with the same point layout as the
                // no-fillet flange case of SINEP1_30_b.
                if (macro.nom == "SINEP1_27_b")
                {
                    un_entraxe(Niveau.AILE_SUP, 1, macro.a - macro.b / 2d - macro.d, -Cam.Shape.B);
                    un_entraxe(Niveau.AILE_SUP, 1, macro.a - macro.b / 2d, -Cam.Shape.B + macro.c);
                    un_entraxe(Niveau.AILE_SUP, 1, macro.a + macro.b / 2d, -Cam.Shape.B + macro.c);
                    un_entraxe(Niveau.AILE_SUP, 1, macro.a + macro.b / 2d + macro.e, -Cam.Shape.B);
                }
                // SINEP1_28_a is the web trapezoid hanging from H, with the second argument 0
                // instead of 1.
                if (macro.nom == "SINEP1_28_a")
                {
                    un_entraxe(Niveau.AME, 0, macro.a - macro.b / 2d - macro.d, Cam.Shape.H);
                    un_entraxe(Niveau.AME, 0, macro.a - macro.b / 2d, Cam.Shape.H - macro.c);
                    un_entraxe(Niveau.AME, 0, macro.a + macro.b / 2d, Cam.Shape.H - macro.c);
                    un_entraxe(Niveau.AME, 0, macro.a + macro.b / 2d + macro.e, Cam.Shape.H);
                }
                // SINEP1_28_b draws a V of depth b and half-width b around x = a, hanging from H,
                // so its sides are at 45 degrees.
                if (macro.nom == "SINEP1_28_b")
                {
                    un_entraxe(Niveau.AME, 0, macro.a - macro.b, Cam.Shape.H);
                    un_entraxe(Niveau.AME, 0, macro.a, Cam.Shape.H - macro.b);
                    un_entraxe(Niveau.AME, 0, macro.a + macro.b, Cam.Shape.H);
                }
                // The blocks from here mostly place simple bevels on the level picked from the
                // name, using dim as its far side. Points at 3 − edge are measured from dim, and
                // points on edge from 0 or −dim.
                if (macro.nom == "SINGRIG_30_a" || macro.nom == "SINGRADD_30_a")
                {
                    un_point((Niveau)niv, 3 - edge, macro.a, dim, 0);
                    un_point((Niveau)niv, 3 - edge, 0, dim - macro.b, 0);
                }
                if (macro.nom == "SINEP1_57" || macro.nom == "SINEP1_57_a")
                {
                    un_point((Niveau)niv, 3 - edge, macro.a, dim, 0);
                    un_point((Niveau)niv, 3 - edge, macro.a, dim - macro.b, 0);
                    un_point((Niveau)niv, 3 - edge, 0, dim - macro.b, 0);
                }
                // SINONOP1_30 and SINON_30: an a-by-b bevel on edge measured from −dim, as in
                // SINC_30.
                if (macro.nom == "SINONOP1_30" || macro.nom == "SINON_30")
                {
                    un_point((Niveau)niv, edge, macro.a, -dim, 0);
                    un_point((Niveau)niv, edge, 0, -dim + macro.b, 0);
                }
                // SINON_02 and SINOP1_30_b draw each bevel only when both of its sizes are
                // nonzero, so either corner can be left square.
                if (macro.nom == "SINON_02" || macro.nom == "SINOP1_30_b")
                {
                    if (macro.c != 0 && macro.d != 0)
                    {
                        un_point((Niveau)niv, edge, macro.c, 0, 0);
                        un_point((Niveau)niv, edge, 0, macro.d, 0);
                    }
                    if (macro.a != 0 && macro.b != 0)
                    {
                        un_point((Niveau)niv, 3 - edge, macro.a, dim, 0);
                        un_point((Niveau)niv, 3 - edge, 0, dim - macro.b, 0);
                    }
                }
                // SINN1_05: a bevel of depth b runs b·tan 60° ≈ 1.732·b along x, and the same
                // holds for a at the opposite corner. A zero size leaves that corner out.
                if (macro.nom == "SINN1_05")
                {
                    if (macro.b != 0)
                    {
                        un_point((Niveau)niv, edge, macro.b * Math.Tan(Math.PI / 3), 0, 0);
                        un_point((Niveau)niv, edge, 0, macro.b, 0);
                    }
                    if (macro.a != 0)
                    {
                        un_point((Niveau)niv, 3 - edge, macro.a * Math.Tan(Math.PI / 3), dim, 0);
                        un_point((Niveau)niv, 3 - edge, 0, dim - macro.a, 0);
                    }
                }
                // SINC_05_b and SINC_04_b: an a-by-b bevel shifted by c + d, a flat at height b,
                // then a d-by-e bevel only when both d and e are nonzero. The opposite corner gets
                // an f-by-g bevel only when both f and g are nonzero.
                if (macro.nom == "SINC_05_b" || macro.nom == "SINC_04_b")
                {
                    un_point((Niveau)niv, edge, macro.a + macro.c + macro.d, 0, 0);
                    un_point((Niveau)niv, edge, macro.c + macro.d, macro.b, 0);
                    un_point((Niveau)niv, edge, macro.d, macro.b, 0);
                    if (macro.d != 0 && macro.e != 0)
                        un_point((Niveau)niv, edge, 0, macro.b + macro.e, 0);
                    if (macro.g != 0 && macro.f != 0)
                    {
                        un_point((Niveau)niv, 3 - edge, macro.f, dim, 0);
                        un_point((Niveau)niv, 3 - edge, 0, dim - macro.g, 0);
                    }
                }
                // SINN1_06 draws a V of width b and depth c around x = a, starting from y = 0 of
                // the web, with second argument 1. The trailing 0 fills the fifth parameter, which
                // the arc calls use for the radius.
                if (macro.nom == "SINN1_06")
                {
                    un_entraxe(Niveau.AME, 1, macro.a - macro.b / 2, 0, 0);
                    un_entraxe(Niveau.AME, 1, macro.a, macro.c, 0);
                    un_entraxe(Niveau.AME, 1, macro.a + macro.b / 2, 0, 0);
                }
                // SINEP1_07 is the same V hanging from H, with second argument 0.
                if (macro.nom == "SINEP1_07")
                {
                    un_entraxe(Niveau.AME, 0, macro.a - macro.b / 2, Cam.Shape.H);
                    un_entraxe(Niveau.AME, 0, macro.a, Cam.Shape.H - macro.c);
                    un_entraxe(Niveau.AME, 0, macro.a + macro.b / 2, Cam.Shape.H);
                }
                // SINEP1_08 and SINC_08: a bevel of a by a, that is 45 degrees, at corner edge.
                if (macro.nom == "SINEP1_08" || macro.nom == "SINC_08")
                {
                    un_point((Niveau)niv, edge, macro.a, 0, 0);
                    un_point((Niveau)niv, edge, 0, macro.a, 0);
                }
                // SINEP1_13 and SINEP1_31 put a bevel of depth a on the top flange at −B, with a
                // run of a·tan 30° ≈ 0.577·a or a·tan 60° ≈ 1.732·a. SINEP1_29 and SINEP1_33 do
                // the same at the opposite corner of the chosen level, measured from dim.
                if (macro.nom == "SINEP1_13" || macro.nom == "SINEP1_13_a")
                {
                    un_point(Niveau.AILE_SUP, edge, macro.a * Math.Tan(Math.PI / 6), -Cam.Shape.B, 0);
                    un_point(Niveau.AILE_SUP, edge, 0, -Cam.Shape.B + macro.a, 0);
                }
                if (macro.nom == "SINEP1_29" || macro.nom == "SINEP1_29_a")
                {
                    un_point((Niveau)niv, 3 - edge, macro.a * Math.Tan(Math.PI / 6), dim, 0);
                    un_point((Niveau)niv, 3 - edge, 0, dim - macro.a, 0);
                }
                if (macro.nom == "SINEP1_31" || macro.nom == "SINEP1_31_a")
                {
                    un_point(Niveau.AILE_SUP, edge, macro.a * Math.Tan(Math.PI / 3), -Cam.Shape.B, 0);
                    un_point(Niveau.AILE_SUP, edge, 0, -Cam.Shape.B + macro.a, 0);
                }
                if (macro.nom == "SINEP1_33" || macro.nom == "SINEP1_33_a")
                {
                    un_point((Niveau)niv, 3 - edge, macro.a * Math.Tan(Math.PI / 3), dim, 0);
                    un_point((Niveau)niv, 3 - edge, 0, dim - macro.a, 0);
                }
                // SINEP1_32: a 30-degree bevel of depth a from dim, a straight run down to y = b
                // on the same corner, and a 30-degree bevel of depth b at corner edge.
                if (macro.nom == "SINEP1_32" || macro.nom == "SINEP1_32_a")
                {
                    un_point((Niveau)niv, 3 - edge, macro.a * Math.Tan(Math.PI / 6), dim, 0);
                    un_point((Niveau)niv, 3 - edge, 0, dim - macro.a, 0);
                    un_point((Niveau)niv, 3 - edge, 0, macro.b, 0);
                    un_point((Niveau)niv, edge, macro.b * Math.Tan(Math.PI / 6), 0, 0);
                }
                // SINEP1_39 cuts a rectangle of width b and depth c out of the flange around x =
                // a. When both b and c are at least 22, its inner corners are rounded with a fixed
                // radius of 22; otherwise they stay square.
                if (macro.nom == "SINEP1_39")
                {
                    un_entraxe(Niveau.AILE_SUP, 1, macro.a - macro.b / 2, -Cam.Shape.B);
                    if (macro.c >= 22 && macro.b >= 22)
                    {
                        un_entraxe(Niveau.AILE_SUP, 1, macro.a - macro.b / 2, -Cam.Shape.B + macro.c - 22);
                        un_entraxe(Niveau.AILE_SUP, 1, macro.a - macro.b / 2 + 22, -Cam.Shape.B + macro.c - 22, 22, 180, 270);
                        un_entraxe(Niveau.AILE_SUP, 1, macro.a - macro.b / 2 + 22, -Cam.Shape.B + macro.c);
                        un_entraxe(Niveau.AILE_SUP, 1, macro.a + macro.b / 2 - 22, -Cam.Shape.B + macro.c);
                        un_entraxe(Niveau.AILE_SUP, 1, macro.a + macro.b / 2 - 22, -Cam.Shape.B + macro.c - 22, 22, 270, 0);
                        un_entraxe(Niveau.AILE_SUP, 1, macro.a + macro.b / 2, -Cam.Shape.B + macro.c - 22);
                    }
                    else
                    {
                        un_entraxe(Niveau.AILE_SUP, 1, macro.a - macro.b / 2, -Cam.Shape.B + macro.c);
                        un_entraxe(Niveau.AILE_SUP, 1, macro.a + macro.b / 2, -Cam.Shape.B + macro.c);
                    }
                    un_entraxe(Niveau.AILE_SUP, 1, macro.a + macro.b / 2, -Cam.Shape.B);
                }
                // SINEP1_38 and SINEP1_49 use fixed corners 0 to 3 instead of edge and set all
                // four flags. (B − A)/2 serves as every flange x and as the arc radius. xWeb lies
                // back from b by (H − A)·tan 30° or tan 45°. Example: H = 200, A = 10 and b = 150
                // give xWeb ≈ 150 − 190 × 0.577 ≈ 40.3 for SINEP1_38, and 150 − 190 = −40 for
                // SINEP1_49.
                if (macro.nom == "SINEP1_38")
                {
                    double xWeb = macro.b - (Cam.Shape.H - Cam.Shape.A) * Math.Tan(Math.PI * 30d / 180d);
                    un_point(Niveau.AME, 0, (Cam.Shape.B - Cam.Shape.A) / 2d, 0, 0);
                    un_point(Niveau.AME, 0, (Cam.Shape.B - Cam.Shape.A) / 2d, Cam.Shape.A, 0);
                    un_point(Niveau.AME, 0, xWeb, Cam.Shape.A, 0);
                    un_point(Niveau.AME, 3, macro.b, Cam.Shape.H, 0);
                    un_point(Niveau.AME, 2, macro.b, Cam.Shape.H, 0);
                    un_point(Niveau.AME, 2, xWeb, Cam.Shape.A, 0);
                    un_point(Niveau.AME, 2, (Cam.Shape.B - Cam.Shape.A) / 2d, Cam.Shape.A, 0);
                    un_point(Niveau.AME, 1, (Cam.Shape.B - Cam.Shape.A) / 2d, 0, 0);
                    un_point(Niveau.AILE_SUP, 3, (Cam.Shape.B - Cam.Shape.A) / 2d, 0, 0);
                    un_point(Niveau.AILE_SUP, 3, (Cam.Shape.B - Cam.Shape.A) / 2d, -Cam.Shape.A, 0);
                    // Both flange arcs have radius (B − A)/2. One is given angles 90 then 270 on
                    // corner 3, the other 270 then 90 on corner 1.
                    un_point(Niveau.AILE_SUP, 3, (Cam.Shape.B - Cam.Shape.A) / 2d, -(Cam.Shape.B - Cam.Shape.A) / 2d - Cam.Shape.A, (Cam.Shape.B - Cam.Shape.A) / 2d, 90, 270);
                    un_point(Niveau.AILE_SUP, 0, (Cam.Shape.B - Cam.Shape.A) / 2d, -Cam.Shape.B, 0);
                    un_point(Niveau.AILE_SUP, 1, (Cam.Shape.B - Cam.Shape.A) / 2d, -Cam.Shape.B, 0);
                    un_point(Niveau.AILE_SUP, 1, (Cam.Shape.B - Cam.Shape.A) / 2d, -(Cam.Shape.B - Cam.Shape.A) / 2d - Cam.Shape.A, (Cam.Shape.B - Cam.Shape.A) / 2d, 270, 90);
                    un_point(Niveau.AILE_SUP, 1, (Cam.Shape.B - Cam.Shape.A) / 2d, -Cam.Shape.A, 0);
                    un_point(Niveau.AILE_SUP, 2, (Cam.Shape.B - Cam.Shape.A) / 2d, 0, 0);
                    bInteraction3 = bInteraction2 = bInteraction1 = bInteraction0 = true;
                }
                if (macro.nom == "SINEP1_49")
                {
                    double xWeb = macro.b - (Cam.Shape.H - Cam.Shape.A) * Math.Tan(Math.PI * 45d / 180d);
                    un_point(Niveau.AME, 0, (Cam.Shape.B - Cam.Shape.A) / 2d, 0, 0);
                    un_point(Niveau.AME, 0, (Cam.Shape.B - Cam.Shape.A) / 2d, Cam.Shape.A, 0);
                    un_point(Niveau.AME, 0, xWeb, Cam.Shape.A, 0);
                    un_point(Niveau.AME, 3, macro.b, Cam.Shape.H, 0);
                    un_point(Niveau.AME, 2, macro.b, Cam.Shape.H, 0);
                    un_point(Niveau.AME, 2, xWeb, Cam.Shape.A, 0);
                    un_point(Niveau.AME, 2, (Cam.Shape.B - Cam.Shape.A) / 2d, Cam.Shape.A, 0);
                    un_point(Niveau.AME, 1, (Cam.Shape.B - Cam.Shape.A) / 2d, 0, 0);
                    un_point(Niveau.AILE_SUP, 3, (Cam.Shape.B - Cam.Shape.A) / 2d, 0, 0);
                    un_point(Niveau.AILE_SUP, 3, (Cam.Shape.B - Cam.Shape.A) / 2d, -Cam.Shape.A, 0);
                    un_point(Niveau.AILE_SUP, 3, (Cam.Shape.B - Cam.Shape.A) / 2d, -(Cam.Shape.B - Cam.Shape.A) / 2d - Cam.Shape.A, (Cam.Shape.B - Cam.Shape.A) / 2d, 90, 270);
                    un_point(Niveau.AILE_SUP, 0, (Cam.Shape.B - Cam.Shape.A) / 2d, -Cam.Shape.B, 0);
                    un_point(Niveau.AILE_SUP, 1, (Cam.Shape.B - Cam.Shape.A) / 2d, -Cam.Shape.B, 0);
                    un_point(Niveau.AILE_SUP, 1, (Cam.Shape.B - Cam.Shape.A) / 2d, -(Cam.Shape.B - Cam.Shape.A) / 2d - Cam.Shape.A, (Cam.Shape.B - Cam.Shape.A) / 2d, 270, 90);
                    un_point(Niveau.AILE_SUP, 1, (Cam.Shape.B - Cam.Shape.A) / 2d, -Cam.Shape.A, 0);
                    un_point(Niveau.AILE_SUP, 2, (Cam.Shape.B - Cam.Shape.A) / 2d, 0, 0);
                    bInteraction3 = bInteraction2 = bInteraction1 = bInteraction0 = true;
                }
                // SINEP1_55 draws a web trapezoid hanging from H with 30-degree sides, whose
                // bottom corners are rounded with radius macx = 10. Each corner is described as
                // two lines in INTERSECTIONLINES and passed to GetArcFromIntersectingLines. Its
                // ARCDATA supplies the centre, two tangent points and a starting angle, all used
                // in the un_entraxe calls below.
                if (macro.nom == "SINEP1_55")
                {
                    double macx = 10;
                    double theta = Math.PI / 6;
                    var i1 = new CMacroVar.INTERSECTIONLINES();
                    i1.line1.point1.X = macro.a - macro.b / 2d;
                    i1.line1.point1.Y = Cam.Shape.H;
                    i1.line1.point2.X = macro.a - macro.b / 2d + macro.c * Math.Tan(theta);
                    i1.line1.point2.Y = Cam.Shape.H - macro.c;
                    i1.line2.point1.X = macro.a - macro.b / 2d + macro.c * Math.Cos(theta);
                    i1.line2.point1.Y = Cam.Shape.H - macro.c;
                    i1.line2.point2.X = macro.a + macro.b / 2d - macro.c * Math.Tan(theta);
                    i1.line2.point2.Y = Cam.Shape.H - macro.c;
                    i1.radius = macx;
                    GetArcFromIntersectingLines(Cam, i1, out CMacroVar.ARCDATA a1);
                    var i2 = new CMacroVar.INTERSECTIONLINES();
                    // The right corner mirrors the left: its side starts at a + b/2, and its
                    // horizontal line runs back toward the left.
                    i2.line1.point1.X = macro.a + macro.b / 2d;
                    i2.line1.point1.Y = Cam.Shape.H;
                    i2.line1.point2.X = macro.a + macro.b / 2d - macro.c * Math.Tan(theta);
                    i2.line1.point2.Y = Cam.Shape.H - macro.c;
                    i2.line2.point1.X = macro.a + macro.b / 2d - macro.c * Math.Cos(theta);
                    i2.line2.point1.Y = Cam.Shape.H - macro.c;
                    i2.line2.point2.X = macro.a - macro.b / 2d + macro.c * Math.Tan(theta);
                    i2.line2.point2.Y = Cam.Shape.H - macro.c;
                    i2.radius = macx;
                    GetArcFromIntersectingLines(Cam, i2, out CMacroVar.ARCDATA a2);
                    un_entraxe(Niveau.AME, 0, macro.a - macro.b / 2d, Cam.Shape.H);
                    un_entraxe(Niveau.AME, 0, a1.tangentPoint1.X, a1.tangentPoint1.Y);
                    // The left arc runs from 90 to 180 − (startingAngle − 90), and the right arc
                    // from 90 − startingAngle to 90. Points go in the order left side top, left
                    // arc, right arc, right side top.
                    un_entraxe(Niveau.AME, 0, a1.center.X, a1.center.Y, macx, 90, 180 - (a1.startingAngle - 90));
                    un_entraxe(Niveau.AME, 0, a1.tangentPoint2.X, a1.tangentPoint2.Y);
                    un_entraxe(Niveau.AME, 0, a2.tangentPoint2.X, a2.tangentPoint2.Y);
                    un_entraxe(Niveau.AME, 0, a2.center.X, a2.center.Y, macx, 90 - a2.startingAngle, 90);
                    un_entraxe(Niveau.AME, 0, a2.tangentPoint1.X, a2.tangentPoint1.Y);
                    un_entraxe(Niveau.AME, 0, macro.a + macro.b / 2d, Cam.Shape.H);
                }
                // SINEP1_40 and SINEP1_40_a: the web gets a step of a at height A, raised by a
                // fixed 3, then a 45-degree line up to H. The flange gets a step of g by h.
                // Corners edge and 3 − edge are both start or both end corners, so edges 0 and 3
                // set flags 0 and 3 and edges 1 and 2 set flags 1 and 2.
                if (macro.nom == "SINEP1_40" || macro.nom == "SINEP1_40_a")
                {
                    double theta = Math.PI * 45d / 180d;
                    un_point(Niveau.AME, edge, 0, 0, 0);
                    un_point(Niveau.AME, edge, 0, Cam.Shape.A, 0);
                    un_point(Niveau.AME, edge, macro.a, Cam.Shape.A, 0);
                    un_point(Niveau.AME, edge, macro.a, Cam.Shape.A + 3, 0);
                    // Example: H = 200 and A = 10 put this point at x = a + 187, since tan 45° =
                    // 1.
                    un_point(Niveau.AME, 3 - edge, macro.a + (Cam.Shape.H - Cam.Shape.A - 3) * Math.Tan(theta), Cam.Shape.H, 0);
                    un_point(Niveau.AILE_SUP, edge, 0, -Cam.Shape.B, 0);
                    un_point(Niveau.AILE_SUP, edge, 0, -macro.h, 0);
                    un_point(Niveau.AILE_SUP, edge, macro.g, -macro.h, 0);
                    un_point(Niveau.AILE_SUP, 3 - edge, macro.g, 0, 0);
                    if (edge == 0 || edge == 3)
                        bInteraction3 = bInteraction0 = true;
                    else
                        bInteraction2 = bInteraction1 = true;
                }
                // SINEP1_50 draws two rectangular flange steps, a by b at 3 − edge and c by d at 2
                // − edge; for edge 0 these are corners 3 and 2, one at each end.
                if (macro.nom == "SINEP1_50")
                {
                    un_point(Niveau.AILE_SUP, 3 - edge, macro.a, 0, 0);
                    un_point(Niveau.AILE_SUP, 3 - edge, macro.a, -macro.b, 0);
                    un_point(Niveau.AILE_SUP, 3 - edge, 0, -macro.b, 0);
                    un_point(Niveau.AILE_SUP, 2 - edge, macro.c, 0, 0);
                    un_point(Niveau.AILE_SUP, 2 - edge, macro.c, -macro.d, 0);
                    un_point(Niveau.AILE_SUP, 2 - edge, 0, -macro.d, 0);
                }
                // SINEP1_51 covers both web ends, each with a step and bevel near H and a bevel at
                // y = 0. It also covers both top-flange ends, each with a shifted bevel, a step to
                // d or n and a flat at −E. All four flags are set. The web points are listed from
                // H down to 0, the reverse order of SINEP1_30.
                if (macro.nom == "SINEP1_51")
                {
                    un_point(Niveau.AME, 3 - edge, macro.i + macro.e, Cam.Shape.H, 0);
                    un_point(Niveau.AME, 3 - edge, macro.i, Cam.Shape.H - macro.f, 0);
                    un_point(Niveau.AME, 3 - edge, macro.i, Cam.Shape.H - macro.j, 0);
                    un_point(Niveau.AME, 3 - edge, 0, Cam.Shape.H - macro.j, 0);
                    un_point(Niveau.AME, 3 - edge, 0, macro.h, 0);
                    un_point(Niveau.AME, edge, macro.g, 0, 0);
                    un_point(Niveau.AME, 2 - edge, macro.o + macro.s, Cam.Shape.H, 0);
                    un_point(Niveau.AME, 2 - edge, macro.s, Cam.Shape.H - macro.p, 0);
                    un_point(Niveau.AME, 2 - edge, macro.s, Cam.Shape.H - macro.t, 0);
                    un_point(Niveau.AME, 2 - edge, 0, Cam.Shape.H - macro.t, 0);
                    un_point(Niveau.AME, 2 - edge, 0, macro.r, 0);
                    un_point(Niveau.AME, 1 - edge, macro.q, 0, 0);
                    un_point(Niveau.AILE_SUP, edge, macro.g + macro.c + macro.a, -Cam.Shape.B, 0);
                    un_point(Niveau.AILE_SUP, edge, macro.g + macro.c, -Cam.Shape.B + macro.b, 0);
                    un_point(Niveau.AILE_SUP, edge, macro.g + macro.c, -Cam.Shape.B + macro.d, 0);
                    un_point(Niveau.AILE_SUP, edge, macro.g, -Cam.Shape.B + macro.d, 0);
                    un_point(Niveau.AILE_SUP, edge, macro.g, -Cam.Shape.E, 0);
                    un_point(Niveau.AILE_SUP, edge, 0, -Cam.Shape.E, 0);
                    un_point(Niveau.AILE_SUP, edge, 0, 0, 0);
                    un_point(Niveau.AILE_SUP, 1 - edge, macro.q + macro.m + macro.k, -Cam.Shape.B, 0);
                    un_point(Niveau.AILE_SUP, 1 - edge, macro.q + macro.m, -Cam.Shape.B + macro.l, 0);
                    un_point(Niveau.AILE_SUP, 1 - edge, macro.q + macro.m, -Cam.Shape.B + macro.n, 0);
                    un_point(Niveau.AILE_SUP, 1 - edge, macro.q, -Cam.Shape.B + macro.n, 0);
                    un_point(Niveau.AILE_SUP, 1 - edge, macro.q, -Cam.Shape.E, 0);
                    un_point(Niveau.AILE_SUP, 1 - edge, 0, -Cam.Shape.E, 0);
                    un_point(Niveau.AILE_SUP, 1 - edge, 0, 0, 0);
                    bInteraction3 = bInteraction2 = bInteraction1 = bInteraction0 = true;
                }
                // From here the tests form one else-if chain. The names are all different, so only
                // one of these blocks can run for a given notch either way.
                if (macro.nom == "SINEP1_52")
                {
                    // SINEP1_52: a rectangle of width b and height c standing on y = 0 of the web,
                    // around x = a, with second argument 1.
                    un_entraxe(Niveau.AME, 1, macro.a - macro.b / 2, 0, 0);
                    un_entraxe(Niveau.AME, 1, macro.a - macro.b / 2, macro.c, 0);
                    un_entraxe(Niveau.AME, 1, macro.a + macro.b / 2, macro.c, 0);
                    un_entraxe(Niveau.AME, 1, macro.a + macro.b / 2, 0, 0);
                }
                else if (macro.nom == "SINEP1_53")
                {
                    // SINEP1_53: the same rectangle hanging from H, with second argument 0.
                    un_entraxe(Niveau.AME, 0, macro.a - macro.b / 2, Cam.Shape.H, 0);
                    un_entraxe(Niveau.AME, 0, macro.a - macro.b / 2, Cam.Shape.H - macro.c, 0);
                    un_entraxe(Niveau.AME, 0, macro.a + macro.b / 2, Cam.Shape.H - macro.c, 0);
                    un_entraxe(Niveau.AME, 0, macro.a + macro.b / 2, Cam.Shape.H, 0);
                }
                else if (macro.nom == "SINEP1_54")
                {
                    // SINEP1_54: a rectangle of width c and height d centred on (a, H − b).
                    // Example: a = 100, b = 50, c = 20 and d = 10 give x from 90 to 110 and y from
                    // H − 45 to H − 55. num_entr goes in as the second argument and is then
                    // incremented, so each SINEP1_54 notch is given its own value.
                    un_entraxe(Niveau.AME, num_entr, macro.a - macro.c / 2, Cam.Shape.H - (macro.b - macro.d / 2), 0);
                    un_entraxe(Niveau.AME, num_entr, macro.a + macro.c / 2, Cam.Shape.H - (macro.b - macro.d / 2), 0);
                    un_entraxe(Niveau.AME, num_entr, macro.a + macro.c / 2, Cam.Shape.H - (macro.b + macro.d / 2), 0);
                    un_entraxe(Niveau.AME, num_entr, macro.a - macro.c / 2, Cam.Shape.H - (macro.b + macro.d / 2), 0);
                    num_entr++;
                }
                else if (macro.nom == "SINEP1_15" || macro.nom == "SINEP1_15_a")
                {
                    // SINEP1_15 and SINEP1_15_a: a rectangular step of a by b at y = 0 on corner
                    // edge.
                    un_point((Niveau)niv, edge, macro.a, 0, 0);
                    un_point((Niveau)niv, edge, macro.a, macro.b, 0);
                    un_point((Niveau)niv, edge, 0, macro.b, 0);
                }
                else if (macro.nom == "SINEP1_16" || macro.nom == "SINEP1_16_a")
                {
                    // SINEP1_16 and SINEP1_16_a: the same step at the opposite corner, measured
                    // from H even when niv is 1.
                    un_point((Niveau)niv, 3 - edge, macro.a, Cam.Shape.H, 0);
                    un_point((Niveau)niv, 3 - edge, macro.a, Cam.Shape.H - macro.b, 0);
                    un_point((Niveau)niv, 3 - edge, 0, Cam.Shape.H - macro.b, 0);
                }
                else if (macro.nom == "SINEP1_34" || macro.nom == "SINEP1_34_a")
                {
                    // SINEP1_34 and SINEP1_34_a: a slot of depth a and height c centred b below H,
                    // entered from x = 0. The points go down from (0, H) to the slot's top, across
                    // to a, down by c and back to 0.
                    un_point((Niveau)niv, 3 - edge, 0, Cam.Shape.H, 0);
                    un_point((Niveau)niv, 3 - edge, 0, Cam.Shape.H - macro.b + macro.c / 2, 0);
                    un_point((Niveau)niv, 3 - edge, macro.a, Cam.Shape.H - macro.b + macro.c / 2, 0);
                    un_point((Niveau)niv, 3 - edge, macro.a, Cam.Shape.H - macro.b - macro.c / 2, 0);
                    un_point((Niveau)niv, 3 - edge, 0, Cam.Shape.H - macro.b - macro.c / 2, 0);
                }
            }

            // When bIntersectionAmeArriere is set, every web corner is duplicated on level
            // AME_ARRIERE, and so is every web entraxe unless categ is "V". The loop bound reads
            // coin.Count on each pass, but the added copies are AME_ARRIERE and are never copied
            // again, so the loop ends.
            if (bIntersectionAmeArriere)
            {
                for (int nn = 0; nn < coin.Count; nn++)
                {
                    if (coin[nn].niv == Niveau.AME)
                    {
                        var back = (CamContour)coin[nn].Clone();
                        back.niv = Niveau.AME_ARRIERE;
                        coin.Add(back);
                    }
                }
                if (categ != "V")
                {
                    for (int nn = 0; nn < entraxe.Count; nn++)
                    {
                        if (entraxe[nn].niv == Niveau.AME)
                        {
                            var back = (CamContour)entraxe[nn].Clone();
                            back.niv = Niveau.AME_ARRIERE;
                            // Entraxe copies get their arc angles negated and exchanged: 90 to 180
                            // becomes −180 to −90, which mirrors the arc across the x axis. Corner
                            // copies keep their angles.
                            back.StartAngle = entraxe[nn].EndAngle * -1;
                            back.EndAngle = entraxe[nn].StartAngle * -1;
                            entraxe.Add(back);
                        }
                    }
                }
            }

            // d is how many levels the outline and inline loops walk: NbFace, plus VMacro.BackWeb
            // for categories U, B, C, N, A and J.
            int d = Cam.Shape.NbFace;
            switch (Cam.Shape.Category)
            {
                case Profile_Category.U:
                case Profile_Category.B:
                case Profile_Category.C:
                case Profile_Category.N:
                case Profile_Category.A:
                case Profile_Category.J:
                    d += VMacro.BackWeb;
                    break;
            }

            // Level 3's two cut segments have their endpoints exchanged here, after the
            // RobotSideModified reset. The chain building below therefore reads level 3's (x1, y1)
            // and (x2, y2) the other way round from levels 0 to 2.
            double swapX = coupe[3, 0].x1;
            double swapY = coupe[3, 0].y1;
            coupe[3, 0].x1 = coupe[3, 0].x2;
            coupe[3, 0].y1 = coupe[3, 0].y2;
            coupe[3, 0].x2 = swapX;
            coupe[3, 0].y2 = swapY;
            swapX = coupe[3, 1].x1;
            swapY = coupe[3, 1].y1;
            coupe[3, 1].x1 = coupe[3, 1].x2;
            coupe[3, 1].y1 = coupe[3, 1].y2;
            coupe[3, 1].x2 = swapX;
            coupe[3, 1].y2 = swapY;

            // For each level, the start chain deb_cou is built from corner list 0 (first to last)
            // and then list 3 (last to first). The end chain fin_cou is built from list 1 and then
            // list 2. Each is clipped against the level's cut segment, and both lists gather all
            // levels one after another.
            for (int nn1 = 0; nn1 <= 3; nn1++)
            {// bord inférieur à supérieur
                // deb holds the start-side chamfer kind, and deb0 or deb1 holds the absolute break
                // angle. They are reset for every level and filled only when a corner list of this
                // level is empty.
                int deb = 0;
                double deb0 = 0;
                double deb1 = 0;
                int ptA, ptB;

                nb = compte_coin((Niveau)nn1, 0);
                if (nb != 0)
                {
                    // A slanted cut (x1 ≠ x2) clips the corner chain. A vertical one takes the
                    // corners unchanged, which also keeps the division by x1 − x2 below away from
                    // zero.
                    if (coupe[nn1, 0].x1 != coupe[nn1, 0].x2)
                    {
                        lire_coin((Niveau)nn1, 0, 0, ref elt);
                        // The chain starts at the first corner when the cut starts left of it, and
                        // at the cut's start point otherwise.
                        if (coupe[nn1, 0].x1 < elt.X)
                            deb_cou.Add(new CamContour(elt));
                        else
                            deb_cou.Add(new CamContour((Niveau)nn1, coupe[nn1, 0].x1, coupe[nn1, 0].y1, 0));
                        // a and b are the slope and intercept of the cut line y = a·x + b.
                        // Example: a cut from (0, 300) to (52.9, 0) gives a ≈ −5.67 and b = 300.
                        // They are set right before the loop, and intersection_coupe gets only two
                        // point indices, so keep them set before it is called.
                        a = (coupe[nn1, 0].y1 - coupe[nn1, 0].y2) / (coupe[nn1, 0].x1 - coupe[nn1, 0].x2);
                        b = coupe[nn1, 0].y1 - a * coupe[nn1, 0].x1;
                        for (int nn2 = 0; nn2 < nb - 1; nn2++)
                        {
                            ptB = lire_coin((Niveau)nn1, 0, nn2 + 1, ref elt);
                            ptA = lire_coin((Niveau)nn1, 0, nn2, ref prec);
                            // For each pair of neighbouring corners: a positive result adds the
                            // crossing point (inter_x, inter_y). Zero adds the later corner only
                            // when the earlier one has a radius. A negative result adds the later
                            // corner, preceded by the earlier one when that has a radius.
                            sgn = intersection_coupe(ptA, ptB);
                            if (sgn >= 0)
                            {
                                if (sgn != 0)
                                    deb_cou.Add(new CamContour((Niveau)nn1, inter_x, inter_y, 0));
                                else if (prec.Radius > 0)
                                    deb_cou.Add(new CamContour(elt));
                            }
                            else
                            {
                                if (prec.Radius > 0)
                                    deb_cou.Add(new CamContour(prec));
                                deb_cou.Add(new CamContour(elt));
                            }
                        }
                    }
                    else
                    {
                        // With a vertical cut every corner of the list is added in order.
                        for (int nn2 = 0; nn2 < nb; nn2++)
                        {
                            lire_coin((Niveau)nn1, 0, nn2, ref elt);
                            deb_cou.Add(new CamContour(elt));
                        }
                    }
                }
                else
                {
                    // No corner in list 0: the cut's start point is used, tagged with a chamfer
                    // kind taken from the sign of the break angle beyond ±0.01. Its absolute value
                    // goes in deb0 for kind 1 or deb1 for kind 2. Levels 0 and 3 read cut[1, 0],
                    // levels 1 and 2 read cut[0, 0], and the sign rules are opposite within each
                    // pair. Example: cut[1, 0] = 15 gives kind 1 at level 0 and kind 2 at level 3,
                    // while 0.005 gives kind 0.
                    if (nn1 == 0)
                    {
                        if (Cam.Break.cut[1, 0] > 0.01) { deb = 1; deb0 = Math.Abs(Cam.Break.cut[1, 0]); }
                        else if (Cam.Break.cut[1, 0] < -0.01) { deb = 2; deb1 = Math.Abs(Cam.Break.cut[1, 0]); }
                    }
                    else if (nn1 == 1)
                    {
                        if (Cam.Break.cut[0, 0] < -0.01) { deb = 1; deb0 = Math.Abs(Cam.Break.cut[0, 0]); }
                        else if (Cam.Break.cut[0, 0] > 0.01) { deb = 2; deb1 = Math.Abs(Cam.Break.cut[0, 0]); }
                    }
                    else if (nn1 == 2)
                    {
                        if (Cam.Break.cut[0, 0] > 0.01) { deb = 1; deb0 = Math.Abs(Cam.Break.cut[0, 0]); }
                        else if (Cam.Break.cut[0, 0] < -0.01) { deb = 2; deb1 = Math.Abs(Cam.Break.cut[0, 0]); }
                    }
                    else if (nn1 == 3)
                    {
                        if (Cam.Break.cut[1, 0] > 0.01) { deb = 2; deb1 = Math.Abs(Cam.Break.cut[1, 0]); }
                        else if (Cam.Break.cut[1, 0] < -0.01) { deb = 1; deb0 = Math.Abs(Cam.Break.cut[1, 0]); }
                    }
                    deb_cou.Add(new CamContour((Niveau)nn1, coupe[nn1, 0].x1, coupe[nn1, 0].y1, 0, 0, 0, 0, false,
                        (ContourChamfer)deb, deb0, deb1, 0, 0));
                }

                // insert_deb holds extra points for all levels, and only those of this level are
                // added: in list order, but backwards for level 1. The chamfer goes on an inserted
                // point only when a kind was set, the point is the list's last entry and it lies
                // within 0.01 of the cut's start x.
                if (insert_deb.Count > 0)
                {
                    if (nn1 != 1)
                    {
                        for (int nn2 = 0; nn2 < insert_deb.Count; nn2++)
                        {
                            if ((int)insert_deb[nn2].niv == nn1)
                            {
                                if (deb > 0 && Math.Abs(insert_deb[nn2].X - coupe[nn1, 0].x1) < 0.01 && nn2 == insert_deb.Count - 1)
                                    deb_cou.Add(new CamContour((Niveau)nn1, insert_deb[nn2].X, insert_deb[nn2].Y, 0, 0, 0, 0, false,
                                        (ContourChamfer)deb, deb0, deb1, 0, 0));
                                else
                                    deb_cou.Add(new CamContour(insert_deb[nn2]));
                            }
                        }
                    }
                    else
                    {
                        for (int nn2 = insert_deb.Count - 1; nn2 >= 0; nn2--)
                        {
                            if ((int)insert_deb[nn2].niv == nn1)
                            {
                                if (deb > 0 && Math.Abs(insert_deb[nn2].X - coupe[nn1, 0].x1) < 0.01 && nn2 == insert_deb.Count - 1)
                                    deb_cou.Add(new CamContour((Niveau)nn1, insert_deb[nn2].X, insert_deb[nn2].Y, 0, 0, 0, 0, false,
                                        (ContourChamfer)deb, deb0, deb1, 0, 0));
                                else
                                    deb_cou.Add(insert_deb[nn2]);
                            }
                        }
                    }
                }

                // List 3 is walked from its last point back to its first, so its points are added
                // in reverse list order. prec and elt change roles compared with the list 0 loop.
                nb = compte_coin((Niveau)nn1, 3);
                if (nb != 0)
                {
                    if (coupe[nn1, 0].x1 != coupe[nn1, 0].x2)
                    {
                        a = (coupe[nn1, 0].y1 - coupe[nn1, 0].y2) / (coupe[nn1, 0].x1 - coupe[nn1, 0].x2);
                        b = coupe[nn1, 0].y1 - a * coupe[nn1, 0].x1;
                        for (int nn2 = nb - 1; nn2 > 0; nn2--)
                        {
                            ptB = lire_coin((Niveau)nn1, 3, nn2 - 1, ref prec);
                            ptA = lire_coin((Niveau)nn1, 3, nn2, ref elt);
                            sgn = intersection_coupe(ptA, ptB);
                            if (sgn >= 0)
                            {
                                if (sgn != 0)
                                    deb_cou.Add(new CamContour((Niveau)nn1, inter_x, inter_y, 0));
                                else if (elt.Radius > 0)
                                    deb_cou.Add(new CamContour(elt));
                            }
                            else
                            {
                                // On a negative result the current corner is added first, followed
                                // by the earlier one only when the current corner has a radius.
                                // This is the reverse of the list 0 loop, where prec came first.
                                deb_cou.Add(new CamContour(elt));
                                if (elt.Radius > 0)
                                    deb_cou.Add(new CamContour(prec));
                            }
                        }
                        // The chain ends at list 3's first corner when the cut's end x is left of
                        // it, and at the cut's end point otherwise.
                        lire_coin((Niveau)nn1, 3, 0, ref elt);
                        if (coupe[nn1, 0].x2 < elt.X)
                            deb_cou.Add(new CamContour(elt));
                        else
                            deb_cou.Add(new CamContour((Niveau)nn1, coupe[nn1, 0].x2, coupe[nn1, 0].y2, 0));
                    }
                    else
                    {
                        for (int nn2 = nb - 1; nn2 >= 0; nn2--)
                        {
                            lire_coin((Niveau)nn1, 3, nn2, ref elt);
                            deb_cou.Add(new CamContour(elt));
                        }
                    }
                }
                else
                {
                    if (nn1 == 0)
                    {
                        if (Cam.Break.cut[1, 0] > 0.01) { deb = 1; deb0 = Math.Abs(Cam.Break.cut[1, 0]); }
                        else if (Cam.Break.cut[1, 0] < -0.01) { deb = 2; deb1 = Math.Abs(Cam.Break.cut[1, 0]); }
                    }
                    else if (nn1 == 1)
                    {
                        if (Cam.Break.cut[0, 0] < -0.01) { deb = 1; deb0 = Math.Abs(Cam.Break.cut[0, 0]); }
                        else if (Cam.Break.cut[0, 0] > 0.01) { deb = 2; deb1 = Math.Abs(Cam.Break.cut[0, 0]); }
                    }
                    else if (nn1 == 2)
                    {
                        if (Cam.Break.cut[0, 0] > 0.01) { deb = 1; deb0 = Math.Abs(Cam.Break.cut[0, 0]); }
                        else if (Cam.Break.cut[0, 0] < -0.01) { deb = 2; deb1 = Math.Abs(Cam.Break.cut[0, 0]); }
                    }
                    else if (nn1 == 3)
                    {
                        if (Cam.Break.cut[1, 0] > 0.01) { deb = 2; deb1 = Math.Abs(Cam.Break.cut[1, 0]); }
                        else if (Cam.Break.cut[1, 0] < -0.01) { deb = 1; deb0 = Math.Abs(Cam.Break.cut[1, 0]); }
                    }
                    // No corner in list 3: the chamfer goes on the last point already added,
                    // unless that point has one, and the cut's end point is appended. That last
                    // point always belongs to this level, because the list 0 step and its fallback
                    // each add at least one point.
                    CamContour lastDeb = deb_cou.LastOrDefault();
                    if (lastDeb != null && lastDeb.Chamfer == ContourChamfer.None)
                    {
                        lastDeb.Chamfer = (ContourChamfer)deb;
                        lastDeb.V0 = deb0;
                        lastDeb.V1 = deb1;
                    }
                    deb_cou.Add(new CamContour((Niveau)nn1, coupe[nn1, 0].x2, coupe[nn1, 0].y2, 0));
                }

                // bord supérieur à inférieur
                int fin = 0;
                double fin0 = 0;
                double fin1 = 0;

                nb = compte_coin((Niveau)nn1, 1);
                if (nb != 0)
                {
                    // End chain: corner X values are negated as they are stored, and the cut test
                    // compares −x1 with the corner's X. Example: an end corner read with X = 30 is
                    // stored as −30. The outline step places it at face.xf − 30, which is Length −
                    // 30 with the default face end.
                    if (coupe[nn1, 1].x1 != coupe[nn1, 1].x2)
                    {
                        lire_coin((Niveau)nn1, 1, 0, ref elt);
                        if (-coupe[nn1, 1].x1 < elt.X)
                        {
                            elt.X *= -1;
                            fin_cou.Add(new CamContour(elt));
                        }
                        else
                            fin_cou.Add(new CamContour((Niveau)nn1, coupe[nn1, 1].x1, coupe[nn1, 1].y1, 0, 0, 0, 0, elt.End,
                                elt.Chamfer, elt.V0, elt.V1, elt.V2, elt.V3));
                        // The same cut line as on the start side, with x1 negated: a = (y1 − y2) /
                        // (x2 − x1) and b = y1 + a·x1.
                        a = (coupe[nn1, 1].y1 - coupe[nn1, 1].y2) / (-coupe[nn1, 1].x1 + coupe[nn1, 1].x2);
                        b = coupe[nn1, 1].y1 + a * coupe[nn1, 1].x1;
                        for (int nn2 = 0; nn2 < nb - 1; nn2++)
                        {
                            ptB = lire_coin((Niveau)nn1, 1, nn2 + 1, ref elt);
                            ptA = lire_coin((Niveau)nn1, 1, nn2, ref prec);
                            sgn = intersection_coupe(ptA, ptB);
                            if (sgn >= 0)
                            {
                                if (sgn != 0)
                                    fin_cou.Add(new CamContour((Niveau)nn1, -inter_x, inter_y, 0));
                                else if (prec.Radius > 0)
                                {
                                    elt.X *= -1;
                                    fin_cou.Add(new CamContour(elt));
                                }
                            }
                            else
                            {
                                if (prec.Radius > 0)
                                {
                                    prec.X *= -1;
                                    fin_cou.Add(new CamContour(prec));
                                }
                                elt.X *= -1;
                                fin_cou.Add(new CamContour(elt));
                            }
                        }
                    }
                    else
                    {
                        for (int nn2 = 0; nn2 < nb; nn2++)
                        {
                            lire_coin((Niveau)nn1, 1, nn2, ref elt);
                            elt.X *= -1;
                            fin_cou.Add(new CamContour(elt));
                        }
                    }
                }
                else
                {
                    // No corner in list 1: the kind comes from cut[1, 1] for levels 0 and 3 and
                    // from cut[0, 1] for levels 1 and 2. The sign rules are reversed from the
                    // start side: at level 0 a negative angle gives kind 1, at level 3 kind 2.
                    if (nn1 == 0)
                    {
                        if (Cam.Break.cut[1, 1] < -0.01) { fin = 1; fin0 = Math.Abs(Cam.Break.cut[1, 1]); }
                        else if (Cam.Break.cut[1, 1] > 0.01) { fin = 2; fin1 = Math.Abs(Cam.Break.cut[1, 1]); }
                    }
                    else if (nn1 == 1)
                    {
                        if (Cam.Break.cut[0, 1] > 0.01) { fin = 1; fin0 = Math.Abs(Cam.Break.cut[0, 1]); }
                        else if (Cam.Break.cut[0, 1] < -0.01) { fin = 2; fin1 = Math.Abs(Cam.Break.cut[0, 1]); }
                    }
                    else if (nn1 == 2)
                    {
                        if (Cam.Break.cut[0, 1] < -0.01) { fin = 1; fin0 = Math.Abs(Cam.Break.cut[0, 1]); }
                        else if (Cam.Break.cut[0, 1] > 0.01) { fin = 2; fin1 = Math.Abs(Cam.Break.cut[0, 1]); }
                    }
                    else if (nn1 == 3)
                    {
                        if (Cam.Break.cut[1, 1] < -0.01) { fin = 2; fin1 = Math.Abs(Cam.Break.cut[1, 1]); }
                        else if (Cam.Break.cut[1, 1] > 0.01) { fin = 1; fin0 = Math.Abs(Cam.Break.cut[1, 1]); }
                    }
                    fin_cou.Add(new CamContour((Niveau)nn1, coupe[nn1, 1].x1, coupe[nn1, 1].y1, 0, 0, 0, 0, false,
                        (ContourChamfer)fin, fin0, fin1, 0, 0));
                }

                // insert_fin follows the same rules as insert_deb, including the backward pass for
                // level 1, and every entry is added as a new CamContour built from it.
                if (insert_fin.Count > 0)
                {
                    if (nn1 != 1)
                    {
                        for (int nn2 = 0; nn2 < insert_fin.Count; nn2++)
                        {
                            if ((int)insert_fin[nn2].niv == nn1)
                            {
                                if (fin > 0 && Math.Abs(insert_fin[nn2].X - coupe[nn1, 1].x1) < 0.01 && nn2 == insert_fin.Count - 1)
                                    fin_cou.Add(new CamContour((Niveau)nn1, insert_fin[nn2].X, insert_fin[nn2].Y, 0, 0, 0, 0, false,
                                        (ContourChamfer)fin, fin0, fin1, 0, 0));
                                else
                                    fin_cou.Add(new CamContour(insert_fin[nn2]));
                            }
                        }
                    }
                    else
                    {
                        for (int nn2 = insert_fin.Count - 1; nn2 >= 0; nn2--)
                        {
                            if ((int)insert_fin[nn2].niv == nn1)
                            {
                                if (fin > 0 && Math.Abs(insert_fin[nn2].X - coupe[nn1, 1].x1) < 0.01 && nn2 == insert_fin.Count - 1)
                                    fin_cou.Add(new CamContour((Niveau)nn1, insert_fin[nn2].X, insert_fin[nn2].Y, 0, 0, 0, 0, false,
                                        (ContourChamfer)fin, fin0, fin1, 0, 0));
                                else
                                    fin_cou.Add(new CamContour(insert_fin[nn2]));
                            }
                        }
                    }
                }

                // List 2 is walked backwards like list 3 on the start side, with X negated.
                nb = compte_coin((Niveau)nn1, 2);
                if (nb != 0)
                {
                    if (coupe[nn1, 1].x1 != coupe[nn1, 1].x2)
                    {
                        a = (coupe[nn1, 1].y1 - coupe[nn1, 1].y2) / (-coupe[nn1, 1].x1 + coupe[nn1, 1].x2);
                        b = coupe[nn1, 1].y1 + a * coupe[nn1, 1].x1;
                        for (int nn2 = nb - 1; nn2 > 0; nn2--)
                        {
                            ptB = lire_coin((Niveau)nn1, 2, nn2 - 1, ref prec);
                            ptA = lire_coin((Niveau)nn1, 2, nn2, ref elt);
                            sgn = intersection_coupe(ptA, ptB);
                            if (sgn >= 0)
                            {
                                if (sgn != 0)
                                    fin_cou.Add(new CamContour((Niveau)nn1, -inter_x, inter_y, 0));
                                else if (elt.Radius > 0)
                                {
                                    elt.X *= -1;
                                    fin_cou.Add(new CamContour(elt));
                                }
                            }
                            else
                            {
                                elt.X *= -1;
                                fin_cou.Add(new CamContour(elt));
                                if (elt.Radius > 0)
                                {
                                    prec.X *= -1;
                                    fin_cou.Add(new CamContour(prec));
                                }
                            }
                        }
                        // The chain ends at list 2's first corner, compared with −x2, or at the
                        // cut's end point.
                        lire_coin((Niveau)nn1, 2, 0, ref elt);
                        if (-coupe[nn1, 1].x2 < elt.X)
                        {
                            elt.X *= -1;
                            fin_cou.Add(new CamContour(elt));
                        }
                        else
                            fin_cou.Add(new CamContour((Niveau)nn1, coupe[nn1, 1].x2, coupe[nn1, 1].y2, 0));
                    }
                    else
                    {
                        for (int nn2 = nb - 1; nn2 >= 0; nn2--)
                        {
                            lire_coin((Niveau)nn1, 2, nn2, ref elt);
                            elt.X *= -1;
                            fin_cou.Add(new CamContour(elt));
                        }
                    }
                }
                else
                {
                    if (nn1 == 0)
                    {
                        if (Cam.Break.cut[1, 1] < -0.01) { fin = 1; fin0 = Math.Abs(Cam.Break.cut[1, 1]); }
                        else if (Cam.Break.cut[1, 1] > 0.01) { fin = 2; fin1 = Math.Abs(Cam.Break.cut[1, 1]); }
                    }
                    else if (nn1 == 1)
                    {
                        if (Cam.Break.cut[0, 1] > 0.01) { fin = 1; fin0 = Math.Abs(Cam.Break.cut[0, 1]); }
                        else if (Cam.Break.cut[0, 1] < -0.01) { fin = 2; fin1 = Math.Abs(Cam.Break.cut[0, 1]); }
                    }
                    else if (nn1 == 2)
                    {
                        if (Cam.Break.cut[0, 1] < -0.01) { fin = 1; fin0 = Math.Abs(Cam.Break.cut[0, 1]); }
                        else if (Cam.Break.cut[0, 1] > 0.01) { fin = 2; fin1 = Math.Abs(Cam.Break.cut[0, 1]); }
                    }
                    else if (nn1 == 3)
                    {
                        if (Cam.Break.cut[1, 1] < -0.01) { fin = 2; fin1 = Math.Abs(Cam.Break.cut[1, 1]); }
                        else if (Cam.Break.cut[1, 1] > 0.01) { fin = 1; fin0 = Math.Abs(Cam.Break.cut[1, 1]); }
                    }
                    // As on the start side, the chamfer goes on the last end point when it has
                    // none, and the cut's end point is then appended.
                    CamContour lastFin = fin_cou.LastOrDefault();
                    if (lastFin != null && lastFin.Chamfer == ContourChamfer.None)
                    {
                        lastFin.Chamfer = (ContourChamfer)fin;
                        lastFin.V0 = fin0;
                        lastFin.V1 = fin1;
                    }
                    fin_cou.Add(new CamContour((Niveau)nn1, coupe[nn1, 1].x2, coupe[nn1, 1].y2, 0));
                }
            }

            // Start face offsets: with flag 0 the web's first start point gives face[1].xd, and
            // with flag 3 its last start point gives face[2].xd.
            nb = compte_deb(Niveau.AME);
            if (nb != 0)
            {
                if (bInteraction0)
                {
                    lire_deb(Niveau.AME, 0, ref elt);
                    face[1].xd = elt.X;
                }
                if (bInteraction3)
                {
                    lire_deb(Niveau.AME, nb - 1, ref elt);
                    face[2].xd = elt.X;
                }
            }
            bool etat;
            int nd;
            // The top-flange start chain is searched for its first segment whose ends lie on both
            // sides of y = 0 and are not at the same height. The x found there is the base for
            // face[0].xd and face[3].xd. This needs flags 0 and 3 and d > 1.
            if (bInteraction0)
            {
                if (bInteraction3 && d > 1)
                {
                    nb = compte_deb(Niveau.AILE_SUP);
                    for (nd = 1; nd < nb; nd++)
                    {// aile sup
                        lire_deb(Niveau.AILE_SUP, nd - 1, ref prec);
                        lire_deb(Niveau.AILE_SUP, nd, ref elt);
                        if (elt.Y != prec.Y && ((elt.Y >= 0 && prec.Y <= 0) || (elt.Y <= 0 && prec.Y >= 0)))
                        {
                            // x where the segment reaches y = 0, by linear interpolation. Example:
                            // prec (10, 5) and elt (20, −5) give x1 = −5 × 10 / −10 + 10 = 15. The
                            // test after it accepts x1 within 0.0001 of the segment's x range.
                            x1 = (-prec.Y * (elt.X - prec.X) / (elt.Y - prec.Y)) + prec.X;
                            if ((x1 >= prec.X && x1 <= elt.X + 0.0001) || (x1 <= prec.X && x1 >= elt.X - 0.0001))
                            {
                                // alfa is the segment's angle from the y axis in degrees, and
                                // elt.Y ≠ prec.Y keeps the divisor nonzero. Converted back,
                                // tan(alfa) equals |dx| / |dy|. Example: A = 10 and a 45-degree
                                // segment give y1 = y2 = 5 for categories B, C and A.
                                double alfa = Math.Atan(Math.Abs(prec.X - elt.X) / Math.Abs(prec.Y - elt.Y)) * 180d / Math.PI;
                                double y1 = 0;
                                double y2 = 0;
                                switch (Cam.Shape.Category)
                                {
                                    case Profile_Category.B:
                                    case Profile_Category.C:
                                    case Profile_Category.A:
                                        // B, C and A shift both faces by A/2 · tan(alfa). U, N and
                                        // J shift only face 3, by A · tan(alfa). F, H and any
                                        // other category leave both at 0.
                                        y1 = y2 = Cam.Shape.A / 2 * Math.Tan(alfa * Math.PI / 180);
                                        break;

                                    case Profile_Category.U:
                                    case Profile_Category.N:
                                    case Profile_Category.J:
                                        y2 = Cam.Shape.A * Math.Tan(alfa * Math.PI / 180);
                                        break;

                                    // D and L adjust x1 and face[1].xd from the start break angles
                                    // instead. A positive cut[0, 0] with a negative cut[1, 0] sets
                                    // x1 to 0. A negative cut[0, 0] with a positive cut[1, 0]
                                    // subtracts x1 from face[1].xd, clamps it at 0 and adds the
                                    // excess back to x1. Example: face[1].xd = 5 and x1 = 8 give
                                    // face[1].xd = 0 and x1 = 3.
                                    case Profile_Category.D:
                                    case Profile_Category.L:
                                        if (Cam.Break.cut[0, 0] > 0)
                                        {
                                            if (Cam.Break.cut[1, 0] < 0)
                                                x1 = 0;
                                        }
                                        else
                                        {
                                            if (Cam.Break.cut[0, 0] < 0 && Cam.Break.cut[1, 0] > 0)
                                            {
                                                face[1].xd -= x1;
                                                x1 = 0;
                                                if (face[1].xd < 0)
                                                {
                                                    x1 += Math.Abs(face[1].xd);
                                                    face[1].xd = 0;
                                                }
                                            }
                                        }
                                        break;

                                    case Profile_Category.F: break;
                                    case Profile_Category.H: break;
                                }
                                // The segment's direction picks the signs. Going toward larger x,
                                // face 0 gets x1 + y1 and face 3 gets x1 − y2; the other way both
                                // signs flip.
                                if (prec.X < elt.X)
                                {
                                    face[0].xd = x1 + y1;
                                    face[3].xd = x1 - y2;
                                }
                                else
                                {
                                    face[0].xd = x1 - y1;
                                    face[3].xd = x1 + y2;
                                }
                                // Only the first crossing found is used.
                                break;
                            }
                        }
                    }
                    // With more than three faces, the bottom-flange start chain sets face[3].xd
                    // again when it finds a crossing, replacing the value just computed.
                    if (Cam.Shape.NbFace > 3)
                    {// aile inf
                        nb = compte_deb(Niveau.AILE_INF);
                        for (nd = 1; nd < nb; nd++)
                        {
                            lire_deb(Niveau.AILE_INF, nd - 1, ref prec);
                            lire_deb(Niveau.AILE_INF, nd, ref elt);
                            if (elt.Y != prec.Y && ((elt.Y >= 0 && prec.Y <= 0) || (elt.Y <= 0 && prec.Y >= 0)))
                            {
                                // x1 is where the line through the two points reaches y = −B. The
                                // test after it is the dot product of the vectors from (x1, −B) to
                                // both points. A result of at most 1e-8 means that point lies
                                // between them, up to rounding.
                                x1 = (-Cam.Shape.B * (prec.X - elt.X) - (prec.X * elt.Y - elt.X * prec.Y)) / (prec.Y - elt.Y);
                                if ((prec.X - x1) * (elt.X - x1) + (prec.Y + Cam.Shape.B) * (elt.Y + Cam.Shape.B) <= 0.00000001)
                                {
                                    face[3].xd = x1;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            // End face offsets mirror the start ones: flag 1 takes face[1].xf from the web's first
            // end point and flag 2 takes face[2].xf from its last. Each adds Length, because end X
            // values were stored negated.
            nb = compte_fin(Niveau.AME);
            if (nb != 0)
            {
                if (bInteraction1)
                {
                    lire_fin(Niveau.AME, 0, ref elt);
                    face[1].xf = elt.X + Cam.Shape.Length;
                }
                if (bInteraction2)
                {
                    lire_fin(Niveau.AME, nb - 1, ref elt);
                    face[2].xf = elt.X + Cam.Shape.Length;
                }
            }
            // The top-flange end chain is searched only with flags 1 and 2 both set. Its range
            // test allows 0.001 on each bound, and x1 is interpolated as on the start side.
            if (bInteraction1 && bInteraction2)
            {
                for (nd = 1; nd < compte_fin(Niveau.AILE_SUP); nd++)
                {
                    lire_fin(Niveau.AILE_SUP, nd - 1, ref prec);
                    lire_fin(Niveau.AILE_SUP, nd, ref elt);
                    if (elt.Y != prec.Y && ((elt.Y >= 0 && prec.Y <= 0) || (elt.Y <= 0 && prec.Y >= 0)))
                    {
                        x1 = (-prec.Y * (elt.X - prec.X) / (elt.Y - prec.Y)) + prec.X;
                        if (((x1 >= prec.X || Math.Abs(x1 - prec.X) < 0.001) && (x1 <= elt.X || Math.Abs(x1 - elt.X) < 0.001)) ||
                             ((x1 <= prec.X || Math.Abs(x1 - prec.X) < 0.001) && (x1 >= elt.X || Math.Abs(x1 - elt.X) < 0.001)))
                        {
                            double alfa = Math.Atan(Math.Abs(prec.X - elt.X) / Math.Abs(prec.Y - elt.Y)) * 180d / Math.PI;
                            double x3 = 0;
                            double x4 = 0;
                            switch (Cam.Shape.Category)
                            {
                                case Profile_Category.B:
                                case Profile_Category.C:
                                case Profile_Category.A:
                                    x3 = x4 = Cam.Shape.A / 2 * Math.Tan(alfa * Math.PI / 180);
                                    break;

                                case Profile_Category.U:
                                case Profile_Category.N:
                                case Profile_Category.J:
                                    x4 = Cam.Shape.A * Math.Tan(alfa * Math.PI / 180);
                                    break;

                                // For D and L the end side reads cut[0, 1] and cut[1, 1]. A
                                // negative cut[0, 1] with a positive cut[1, 1] sets x1 to 0. A
                                // positive cut[0, 1] with a negative cut[1, 1] subtracts x1 from
                                // face[1].xf and sets x1 to 0. Whenever cut[0, 1] is positive, a
                                // face[1].xf beyond Length is capped at Length and the excess is
                                // taken off x1.
                                case Profile_Category.D:
                                case Profile_Category.L:
                                    if (Cam.Break.cut[0, 1] < 0)
                                    {
                                        if (Cam.Break.cut[1, 1] > 0)
                                            x1 = 0;
                                    }
                                    else
                                    {
                                        if (Cam.Break.cut[0, 1] > 0)
                                        {
                                            if (Cam.Break.cut[1, 1] < 0)
                                            {
                                                face[1].xf -= x1;
                                                x1 = 0;
                                            }
                                            if (face[1].xf > Cam.Shape.Length)
                                            {
                                                x1 -= face[1].xf - Cam.Shape.Length;
                                                face[1].xf = Cam.Shape.Length;
                                            }
                                        }
                                    }
                                    break;

                                case Profile_Category.F: break;
                                case Profile_Category.H: break;
                            }
                            // face[0].xf and face[3].xf are x1 + Length, with x3 and x4 applied
                            // with signs set by the segment's direction.
                            if (prec.X < elt.X)
                            {
                                face[0].xf = x1 + Cam.Shape.Length + x3;
                                face[3].xf = x1 + Cam.Shape.Length - x4;
                            }
                            else
                            {
                                face[0].xf = x1 + Cam.Shape.Length - x3;
                                face[3].xf = x1 + Cam.Shape.Length + x4;
                            }
                            break;
                        }
                    }
                }
                // Bottom-flange end chain, with the same y = −B test as on the start side; a hit
                // sets face[3].xf to x1 + Length.
                if (Cam.Shape.NbFace > 3)
                {
                    for (nd = 1; nd < compte_fin(Niveau.AILE_INF); nd++)
                    {
                        lire_fin(Niveau.AILE_INF, nd - 1, ref prec);
                        lire_fin(Niveau.AILE_INF, nd, ref elt);
                        if (elt.Y != prec.Y && ((elt.Y >= 0 && prec.Y <= 0) || (elt.Y <= 0 && prec.Y >= 0)))
                        {
                            x1 = (-Cam.Shape.B * (prec.X - elt.X) - (prec.X * elt.Y - elt.X * prec.Y)) / (prec.Y - elt.Y);
                            if ((prec.X - x1) * (elt.X - x1) + (prec.Y + Cam.Shape.B) * (elt.Y + Cam.Shape.B) <= 0.00000001)
                            {
                                face[3].xf = x1 + Cam.Shape.Length;
                                break;
                            }
                        }
                    }
                }
            }

            // RetourneJarret runs at most once: only when some macro has one of these four names
            // and VMacro.typeOriginal is A, C or B. The break leaves the loop after that call.
            for (int nn = 0; nn < Cam.Macro.Count; nn++)// flanc
            {
                if (Cam.Macro[nn].nom == "SIN_03_b" || Cam.Macro[nn].nom == "SIN_30_b" || Cam.Macro[nn].nom == "SIN_04_b" || Cam.Macro[nn].nom == "SIN_31_b")
                {
                    if (VMacro.typeOriginal == Profile_Category.A || VMacro.typeOriginal == Profile_Category.C || VMacro.typeOriginal == Profile_Category.B)
                    {
                        RetourneJarret(Cam);
                        break;
                    }
                }
            }

            // Liste creation
            var listOutline = new List<CamContour>();

            // Snapshot of the outline and inline entries as they were before the rebuild, taken
            // just before both lists are cleared. LeadCutTest compares each with its new list at
            // the end.
            for (int mm = 0; mm < Cam.Outline.Count; mm++)
            {
                CamContour gole = Cam.Outline[mm];
                listOutline.Add(gole);
            }

            var listInline = new List<CamContour>();
            for (int mm = 0; mm < Cam.Inline.Count; mm++)
            {
                listInline.Add(Cam.Inline[mm]);
            }

            #region OUTLINE

            int nbDeb, nbEntraxe, nbFin;
            nbDeb = nbEntraxe = nbFin = 0;

            Cam.Outline.Clear();
            Cam.Inline.Clear();

            // The outline is built level by level, for levels 0 to d − 1, in this order: the first
            // start point, the entraxes with Z = 1 going forward, every end point, the entraxes
            // with Z = 0 going backward, and the start points from last to second. The start
            // chain's first point thus opens each level and its others close it.
            for (int nn2 = 0; nn2 < d; nn2++)
            {
                nbDeb = compte_deb((Niveau)nn2);
                nbFin = compte_fin((Niveau)nn2);
                nbEntraxe = compte_entr((Niveau)nn2);

                if (nbDeb != 0)
                {
                    lire_deb((Niveau)nn2, 0, ref elt);
                    // Start points are shifted by face[nn2].xd, and this opening point carries no
                    // chamfer.
                    un_contour(Cam, (Niveau)nn2, elt.X + face[nn2].xd, elt.Y, elt.Radius, elt.StartAngle, elt.EndAngle, elt.End, ContourChamfer.None, 0, 0, 0, 0);
                }
                else
                {
                    // A level without start points opens at (xd, coin_haut) and closes later at
                    // (xd, coin_bas), giving a straight start edge.
                    un_contour(Cam, (Niveau)nn2, face[nn2].xd, coin_haut(Cam, (Niveau)nn2), 0, 0, 0, false, ContourChamfer.None, 0, 0, 0, 0);
                }

                for (int nn3 = 0; nn3 < nbEntraxe; nn3++)
                {
                    lire_entraxe((Niveau)nn2, nn3, ref elt);
                    // Entraxes with Z = 1 are added here with their own chamfer. Z = 0 entries
                    // wait for the backward pass, and those with Z of 2 or more go to Inline.
                    if (elt.Z == 1)
                        un_contour(Cam, (Niveau)nn2, elt.X, elt.Y, elt.Radius, elt.StartAngle, elt.EndAngle, elt.End, elt.Chamfer, elt.V0, elt.V1, elt.V2, elt.V3);
                }

                if (nbFin != 0)
                {
                    for (int nn3 = 0; nn3 < nbFin; nn3++)
                    {
                        lire_fin((Niveau)nn2, nn3, ref elt);
                        int cfrein = (int)elt.Chamfer;
                        double v0, v1, v2, v3;
                        v0 = elt.V0;
                        v1 = elt.V1;
                        v2 = elt.V2;
                        v3 = elt.V3;
                        // With exactly two end points, a first point with chamfer kind 0 takes the
                        // face's end defaults usiFin and v0Fin to v3Fin.
                        if (nbFin == 2 && nn3 == 0)
                        {
                            if (cfrein == 0)
                            {
                                cfrein = face[nn2].usiFin;
                                v0 = face[nn2].v0Fin;
                                v1 = face[nn2].v1Fin;
                                v2 = face[nn2].v2Fin;
                                v3 = face[nn2].v3Fin;
                            }
                        }

                        // End X values are offsets from the face end: elt.X + face[nn2].xf, for
                        // example −30 + Length.
                        double dia = elt.X + face[nn2].xf;
                        un_contour(Cam, (Niveau)nn2, dia, elt.Y, elt.Radius, elt.StartAngle, elt.EndAngle, elt.End, (ContourChamfer)cfrein, v0, v1, v2, v3);
                    }
                }
                else
                {
                    // A level without end points gets a straight end edge at xf, from coin_haut to
                    // coin_bas.
                    un_contour(Cam, (Niveau)nn2, face[nn2].xf, coin_haut(Cam, (Niveau)nn2), 0, 0, 0, false, ContourChamfer.None, 0, 0, 0, 0);
                    un_contour(Cam, (Niveau)nn2, face[nn2].xf, coin_bas(Cam, (Niveau)nn2), 0, 0, 0, false, ContourChamfer.None, 0, 0, 0, 0);
                }

                #region Retour en arrière sur les entraxes - Cette boucle doit être séparée de la boucle plus haut
                // Backward pass over the entraxes. It has to come after the end points so that the
                // Z = 0 points fall between the end chain and the closing start points. Each Z = 0
                // point takes the chamfer of the entry before it in list order, and the first
                // entry takes the last one's. Example: three Z = 0 entries with chamfers c0, c1,
                // c2 are added as 2, 1, 0 with c1, c0, c2.
                for (int nn3 = nbEntraxe - 1; nn3 >= 0; nn3--)
                {
                    lire_entraxe((Niveau)nn2, nn3, ref elt);
                    var casserole = new CamContour();
                    int idx = nn3 - 1;
                    if (idx < 0) idx = nbEntraxe - 1;
                    lire_entraxe((Niveau)nn2, idx, ref casserole);
                    if (elt.Z == 0)
                        un_contour(Cam, (Niveau)nn2, elt.X, elt.Y, elt.Radius, elt.StartAngle, elt.EndAngle, elt.End, casserole.Chamfer, casserole.V0, casserole.V1, casserole.V2, casserole.V3);
                }
                #endregion

                if (nbDeb != 0)
                {
                    // Start points from the last down to index 1 (index 0 opened the level), each
                    // taking the chamfer of the point added after it. With exactly two start
                    // points, a missing chamfer falls back to usiDeb and v0Deb to v3Deb.
                    for (int nn3 = nbDeb - 1; nn3 > 0; nn3--)
                    {
                        lire_deb((Niveau)nn2, nn3, ref elt);
                        double dxf = elt.X + face[nn2].xd;
                        var jug = new CamContour();
                        lire_deb((Niveau)nn2, nn3 - 1, ref jug);
                        int usi = (int)jug.Chamfer;
                        double v0, v1, v2, v3;
                        v0 = jug.V0;
                        v1 = jug.V1;
                        v2 = jug.V2;
                        v3 = jug.V3;
                        if (nbDeb == 2 && nn3 == nbDeb - 1)
                        {
                            if (usi == 0)
                            {
                                usi = face[nn2].usiDeb;
                                v0 = face[nn2].v0Deb;
                                v1 = face[nn2].v1Deb;
                                v2 = face[nn2].v2Deb;
                                v3 = face[nn2].v3Deb;
                            }
                        }
                        un_contour(Cam, (Niveau)nn2, dxf, elt.Y, elt.Radius, elt.StartAngle, elt.EndAngle, elt.End, (ContourChamfer)usi, v0, v1, v2, v3);
                        // When the point at index 1 is an arc, index 0 is added once more after
                        // it, with index 1's chamfer, and nn3 is lowered so the loop then ends.
                        if (nn3 == 1 && elt.Radius > 0)
                        {
                            // rajout d'un point pour pour gérer le filetage qui commence aprés le point de filetage
                            var tmp1 = elt.Clone() as CamContour;
                            nn3--;
                            lire_deb((Niveau)nn2, nn3, ref elt);
                            dxf = elt.X + face[nn2].xd;
                            usi = (int)tmp1.Chamfer;
                            v0 = tmp1.V0;
                            v1 = tmp1.V1;
                            v2 = tmp1.V2;
                            v3 = tmp1.V3;
                            if (nbDeb == 2 && nn3 == nbDeb - 1)
                            {
                                if (usi == 0)
                                {
                                    usi = face[nn2].usiDeb;
                                    v0 = face[nn2].v0Deb;
                                    v1 = face[nn2].v1Deb;
                                    v2 = face[nn2].v2Deb;
                                    v3 = face[nn2].v3Deb;
                                }
                            }
                            un_contour(Cam, (Niveau)nn2, dxf, elt.Y, elt.Radius, elt.StartAngle, elt.EndAngle, elt.End, (ContourChamfer)usi, v0, v1, v2, v3);
                        }
                    }
                }
                else
                {
                    // Closing point of a level that has no start points.
                    un_contour(Cam, (Niveau)nn2, face[nn2].xd, coin_bas(Cam, (Niveau)nn2), 0, 0, 0, false, ContourChamfer.None, 0, 0, 0, 0);
                }
            }
            #endregion

            // When more than three levels are walked, back-web arcs in the new outline get their
            // start and end angles negated and exchanged, the same mirroring given to the entraxe
            // copies.
            if (d > 3)
            {
                for (int nn = Cam.Outline.Count - 1; nn >= 0; nn--)
                {
                    CamContour can = Cam.Outline[nn];
                    if (can.niv == Niveau.AME_ARRIERE)
                    {
                        if (Math.Abs(can.Radius) > 0)
                        {
                            double tmp = can.StartAngle;
                            can.StartAngle = can.EndAngle * -1;
                            can.EndAngle = tmp * -1d;
                            Cam.Outline[nn] = can;
                        }
                    }
                }
            }

            #region INLINE
            // Inline: for each level, entraxes with Z of 2 or more are added in list order. etat
            // is true when the next entry has a different Z, or when there is no next entry, so it
            // marks the last point of each run. Example: Z values 2, 2, 3 give etat false, true,
            // true.
            for (int nn2 = 0; nn2 < d; nn2++)
            {
                nbEntraxe = compte_entr((Niveau)nn2);
                for (int nn3 = 0; nn3 < nbEntraxe; nn3++)
                {
                    lire_entraxe((Niveau)nn2, nn3, ref elt);
                    if (elt.Z >= 2)
                    {
                        if (nn3 < nbEntraxe - 1)
                        {
                            lire_entraxe((Niveau)nn2, nn3 + 1, ref prec);
                            etat = prec.Z != elt.Z;
                        }
                        else
                            etat = true;
                        un_inline(Cam, (Niveau)nn2, elt.X, elt.Y, elt.Radius, elt.StartAngle, elt.EndAngle, etat, elt.Chamfer, elt.V0, elt.V1, elt.V2, elt.V3);
                    }
                }
            }
            #endregion

            //dessine
            deb_cou.Clear();
            // The corner, entraxe and chain lists are emptied once the outline exists; insert_deb
            // and insert_fin are not cleared here.
            entraxe.Clear();
            fin_cou.Clear();
            coin.Clear();

            // Puts back the break angles copied before the macros, which undoes any
            // RobotSideModified zeroing.
            Cam.Break.cut = (double[,])Robot2Break.Clone();

            // Lead-cut handling needs a non-empty categ and a positive VMacro.leadcut.
            if (categ != "" && VMacro.leadcut > 0)
            {

                // For categ "U" the last outline point is flagged End; the last Path entry below
                // is flagged for every code.
                if (categ == "U" && Cam.Outline.Count > 0)
                    Cam.Outline[Cam.Outline.Count - 1].End = true;

                if (Cam.Path.Count > 0)
                    Cam.Path[Cam.Path.Count - 1].End = true;

                // LeadCutTest runs on the outline and the inline, each against its snapshot,
                // except for the FillerHead and FillerCut cut types read from the header and for
                // category I. The last argument is false for the outline and true for the inline.
                if ((Cam.ReadHead(TK.MSG.CutType).ToInt32() != (int)CamType.FillerHead
                    && Cam.ReadHead(TK.MSG.CutType).ToInt32() != (int)CamType.FillerCut
                    && Cam.Shape.Category != Profile_Category.I))
                {
                    LeadCutTest(Cam, listOutline, Cam.Outline, false);
                    LeadCutTest(Cam, listInline, Cam.Inline, true);
                }
            }
        }
    }
}
