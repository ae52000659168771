/*
 * Builds the current macro for one recognised figure. It names the macro from
 * CAnalyseVar.tab_int[num], then reads geometry elements through ind, starting at position p, each
 * giving X, Y and Radius from anl. A formula chosen by num turns their coordinates, distances and
 * angles into the macro's numeric fields, adjusted by the level niv and the shared category cat,
 * often by reflecting an ordinate through Cam.Shape.H. After the switch, a TRUNCATED category can
 * rewrite the name, and a new macro that matches one already in Cam.Macro within a tolerance
 * absorbs it, removing the stored entry and updating g, f or the name. The macro is then
 * optionally checked by analyse_milling, added through AddMacro when still accepted, and traced at
 * the end. macro is not declared or reset here, so any field a case does not set keeps what it
 * held before.
 */
using System;
using System.Text;
using System.Windows.Forms;

using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Macro;
using ValvoNia.Base.Extensions;

namespace ValvoNia.Cad.Cam.VMacroC
{
    partial class CAnalyse
    {
        /// <summary>
        /// num selects the formulas and p is the position in ind of the figure's first element;
        /// each formula reads elements at fixed offsets p + k, so ind must hold at least as many
        /// entries past p as the largest offset the case uses, up to p + 21 for case 50.
        /// </summary>
        private void cotes_figure_int(Niveau niv, int num, int p)
        {
            CamMacro macro_tmp;
            double beta, alpha_tmp;
            int i;

            // The name is set before anything else because the renaming and merging after the
            // switch test it; case 45 sets no numeric field, so the macro keeps its previous
            // numbers under this new name.
            macro.nom = CAnalyseVar.tab_int[num].nom;

            switch (num)
            {
                // Cases 0 to 7 take the single element at p + 1 as a circle: its X, the absolute
                // value of its Y, and twice its Radius as diameter, with no level-dependent
                // reflection.
                case 0:
                case 1:
                case 2:
                case 3:
                case 4:
                case 5:
                case 6:
                case 7:
                    macro.a = anl[ind[p + 1]].X;
                    macro.b = Math.Abs(anl[ind[p + 1]].Y);
                    macro.c = anl[ind[p + 1]].Radius * 2;
                    break;

                //cotes angulaires
                case 22:
                    // Atan2 receives the X difference first and the Y difference second, so the
                    // angle is measured from the Y axis toward X: p at (10, 0) and p + 3 at (0, 0)
                    // give 90, p at (0, 10) gives 0. The two folds below bring it into -90..90, so
                    // 135 becomes -45.
                    macro.alpha = Math.Atan2(anl[ind[p]].X - anl[ind[p + 3]].X, anl[ind[p]].Y - anl[ind[p + 3]].Y) * 180 / Math.PI;
                    if (macro.alpha > 90) macro.alpha -= 180;
                    if (macro.alpha < -90) macro.alpha += 180;
                    //distance entre les 2 points
                    macro.d = Math.Sqrt(Math.Pow(anl[ind[p + 3]].X - anl[ind[p]].X, 2) + Math.Pow(anl[ind[p + 3]].Y - anl[ind[p]].Y, 2));
                    //taille
                    macro.c = Math.Sqrt(Math.Pow(anl[ind[p + 1]].X - anl[ind[p]].X, 2) + Math.Pow(anl[ind[p + 1]].Y - anl[ind[p]].Y, 2));

                    //centre milieu du carré avec coordonnées réelles
                    macro.a = anl[ind[p]].X + Math.Sqrt(Math.Pow(macro.c, 2) + Math.Pow(macro.d, 2)) / 2 * Math.Cos(macro.alpha * Math.PI / 180 + Math.Atan(macro.d / macro.c));
                    // With a above, this moves from element p by half the diagonal along alpha
                    // plus atan(d / c). For alpha 0, c 3 and d 4 the diagonal is 5 and atan(4 / 3)
                    // has cosine 0.6 and sine 0.8, so a = X + 1.5 and b = |Y - 2|. If c is zero
                    // and d is not, d / c is infinite and Atan gives pi / 2.
                    macro.b = Math.Abs(
                        anl[ind[p]].Y - Math.Sqrt(Math.Pow(macro.c, 2) + Math.Pow(macro.d, 2)) / 2 * Math.Sin(macro.alpha * Math.PI / 180 + Math.Atan(macro.d / macro.c)));

                    // On the AME level, categories YES, NORMAL and EXIT_NORMAL_MATIERE reflect b
                    // as Cam.Shape.H minus b; other categories keep the value taken from the
                    // figure.
                    if (niv == Niveau.AME)
                        if (cat == VMacroC.YES || cat == VMacroC.NORMAL || cat == VMacroC.EXIT_NORMAL_MATIERE) macro.b = Cam.Shape.H - macro.b;

                    // For AME_ARRIERE with NORMAL, g becomes 1 and b is reflected through
                    // Cam.Shape.H, the Abs keeping it non-negative if b exceeds H. A g of 1 is
                    // what the merges for "45", "40", "38" and "1450" after the switch look for.
                    if (niv == Niveau.AME_ARRIERE)
                        if (cat == VMacroC.NORMAL)
                        {
                            macro.g = 1;
                            macro.b = Math.Abs(Cam.Shape.H - macro.b);
                        }

                    break;

                //distance depuis la figure lié au plat
                case 8:
                case 9:
                case 10:
                case 11:
                    //recupere taille du rectangle
                    macro.d = Math.Sqrt(Math.Pow(anl[ind[p + 3]].X - anl[ind[p]].X, 2) + Math.Pow(anl[ind[p + 3]].Y - anl[ind[p]].Y, 2));
                    // Cases 8 to 11 use the same size, angle and centre as case 22 (d from p to p
                    // + 3, c from p to p + 1) but have no AME_ARRIERE branch, so g is not set
                    // here.
                    macro.c = Math.Sqrt(Math.Pow(anl[ind[p + 1]].X - anl[ind[p]].X, 2) + Math.Pow(anl[ind[p + 1]].Y - anl[ind[p]].Y, 2));
                    //recupere angle de la figure si bien dans le bon sens
                    macro.alpha = Math.Atan2(anl[ind[p]].X - anl[ind[p + 3]].X, anl[ind[p]].Y - anl[ind[p + 3]].Y) * 180 / Math.PI;
                    if (macro.alpha > 90) macro.alpha -= 180;
                    if (macro.alpha < -90) macro.alpha += 180;

                    //centre milieu reel du carrée
                    macro.a = anl[ind[p]].X + Math.Sqrt(Math.Pow(macro.c, 2) + Math.Pow(macro.d, 2)) / 2 * Math.Cos(macro.alpha * Math.PI / 180 + Math.Atan(macro.d / macro.c));
                    macro.b = Math.Abs(
                        anl[ind[p]].Y - Math.Sqrt(Math.Pow(macro.c, 2) + Math.Pow(macro.d, 2)) / 2 * Math.Sin(macro.alpha * Math.PI / 180 + Math.Atan(macro.d / macro.c)));

                    if (niv == Niveau.AME)
                        if (cat == VMacroC.YES || cat == VMacroC.NORMAL || cat == VMacroC.EXIT_NORMAL_MATIERE) macro.b = Cam.Shape.H - macro.b;

                    break;

                //distance depuis le point de pliage à partir du premier point de la macro
                case 23:
                    macro.r = anl[ind[p + 1]].Radius;
                    // Case 23 measures c from p to p + 5 and d from p + 2 to p + 9, takes r from
                    // element p + 1, and the angle from p + 11 to p, folded to -90..90 as in case
                    // 22.
                    macro.c = Math.Sqrt(Math.Pow(anl[ind[p + 5]].X - anl[ind[p]].X, 2) + Math.Pow(anl[ind[p + 5]].Y - anl[ind[p]].Y, 2));
                    macro.d = Math.Sqrt(Math.Pow(anl[ind[p + 9]].X - anl[ind[p + 2]].X, 2) + Math.Pow(anl[ind[p + 9]].Y - anl[ind[p + 2]].Y, 2));
                    //recupere angle de la figure si bien dans le bon sens
                    macro.alpha = Math.Atan2(anl[ind[p]].X - anl[ind[p + 11]].X, anl[ind[p]].Y - anl[ind[p + 11]].Y) * 180 / Math.PI;
                    if (macro.alpha > 90) macro.alpha -= 180;
                    if (macro.alpha < -90) macro.alpha += 180;

                    // The centre is found as in case 22 and then shifted by r: r sin(alpha) in X
                    // and r cos(alpha) in Y, the Y shift added outside the Abs. For alpha 0 the X
                    // shift is zero and b grows by r.
                    macro.a = anl[ind[p]].X + Math.Sqrt(Math.Pow(macro.c, 2) + Math.Pow(macro.d, 2)) / 2 * Math.Cos(macro.alpha * Math.PI / 180 + Math.Atan(macro.d / macro.c)) + macro.r * Math.Sin(macro.alpha * Math.PI / 180);
                    macro.b = Math.Abs(
                        anl[ind[p]].Y - Math.Sqrt(Math.Pow(macro.c, 2) + Math.Pow(macro.d, 2)) / 2 * Math.Sin(macro.alpha * Math.PI / 180 + Math.Atan(macro.d / macro.c))) + macro.r * Math.Cos(macro.alpha * Math.PI / 180);

                    // The AME reflection and the AME_ARRIERE flagging come after the r shift, so
                    // the shifted b is the one that gets reflected.
                    if (niv == Niveau.AME)
                        if (cat == VMacroC.YES || cat == VMacroC.NORMAL || cat == VMacroC.EXIT_NORMAL_MATIERE) macro.b = Cam.Shape.H - macro.b;

                    if (niv == Niveau.AME_ARRIERE)
                        if (cat == VMacroC.NORMAL)
                        {
                            macro.g = 1;
                            macro.b = Math.Abs(Cam.Shape.H - macro.b);
                        }
                    break;
                case 12:
                case 13:
                case 14:
                case 15:
                    macro.r = anl[ind[p + 1]].Radius;
                    // Cases 12 to 15 swap the roles used in case 23: c here runs from p + 2 to p +
                    // 9 and d from p to p + 5, and the centre uses atan(c / d) instead of atan(d /
                    // c).
                    macro.c = Math.Sqrt(Math.Pow(anl[ind[p + 9]].X - anl[ind[p + 2]].X, 2) + Math.Pow(anl[ind[p + 9]].Y - anl[ind[p + 2]].Y, 2));

                    macro.d = Math.Sqrt(Math.Pow(anl[ind[p + 5]].X - anl[ind[p]].X, 2) + Math.Pow(anl[ind[p + 5]].Y - anl[ind[p]].Y, 2));
                    //recupere angle de la figure si bien dans le bon sens
                    macro.alpha = Math.Atan2(anl[ind[p]].X - anl[ind[p + 11]].X, anl[ind[p]].Y - anl[ind[p + 11]].Y) * 180 / Math.PI;
                    // An angle that rounds to exactly 90 or -90 at three decimals skips the
                    // folding loops, which would keep 90 but turn -90 into 90 and flip 90.0004 to
                    // about -89.9996. Both branches compute a the same way and add 90, so the
                    // stored angle lies from about 0 to 180.
                    if (Math.Round(macro.alpha, 3) == 90 || Math.Round(macro.alpha, 3) == -90)
                    {
                        macro.a = anl[ind[p]].X + Math.Sqrt(Math.Pow(macro.c, 2) + Math.Pow(macro.d, 2)) / 2 * Math.Cos(macro.alpha * Math.PI / 180 + Math.Atan(macro.c / macro.d)) + macro.r * Math.Sin(macro.alpha * Math.PI / 180);
                        macro.alpha += 90;
                    }
                    else
                    {
                        while (macro.alpha > 90) macro.alpha -= 180;
                        while (macro.alpha <= -90) macro.alpha += 180;
                        macro.a = anl[ind[p]].X + Math.Sqrt(Math.Pow(macro.c, 2) + Math.Pow(macro.d, 2)) / 2 * Math.Cos(macro.alpha * Math.PI / 180 + Math.Atan(macro.c / macro.d)) + macro.r * Math.Sin(macro.alpha * Math.PI / 180);
                        macro.alpha += 90;
                    }

                    // b does not depend on the angle here; it is the absolute mean of the Y values
                    // of p + 1 and p + 7, so Y 2 and 6 give 4.
                    macro.b = Math.Abs(anl[ind[p + 1]].Y + anl[ind[p + 7]].Y) / 2;

                    if (niv == Niveau.AME)
                        if (cat == VMacroC.YES || cat == VMacroC.NORMAL || cat == VMacroC.EXIT_NORMAL_MATIERE) macro.b = Cam.Shape.H - macro.b;

                    // Only figure 14 with category TRUNCATED negates the final angle, after the 90
                    // has been added, so 120 becomes -120.
                    if (num == 14) if (cat == VMacroC.TRUNCATED) macro.alpha *= -1;

                    break;
                case 24:
                    // Case 24 takes r from element p + 2, c as the length from p to p + 1, and the
                    // direction from p + 4 to p; the centre lies half of c back from element p + 5
                    // along that direction.
                    macro.r = anl[ind[p + 2]].Radius;
                    macro.c = Math.Sqrt(Math.Pow(anl[ind[p + 1]].X - anl[ind[p]].X, 2) + Math.Pow(anl[ind[p + 1]].Y - anl[ind[p]].Y, 2));
                    macro.alpha = Math.Atan2(anl[ind[p]].X - anl[ind[p + 4]].X, anl[ind[p]].Y - anl[ind[p + 4]].Y) * 180 / Math.PI;
                    macro.a = anl[ind[p + 5]].X - macro.c / 2 * Math.Cos(macro.alpha * Math.PI / 180);
                    // b is reflected through Cam.Shape.H for every level here, unlike cases 16 to
                    // 19.
                    macro.b = Cam.Shape.H - Math.Abs(anl[ind[p + 5]].Y + macro.c / 2 * Math.Sin(macro.alpha * Math.PI / 180));

                    // The angle is folded only after a and b are computed, so they use the
                    // unfolded direction; folding first would flip the sign of their cosine and
                    // sine terms whenever a 180 shift occurs.
                    if (macro.alpha > 90) macro.alpha -= 180;
                    if (macro.alpha <= -90) macro.alpha += 180;

                    // On AME with category NO, b is replaced by the absolute mean of the Y values
                    // of p + 2 and p + 5 instead of the reflected value.
                    if (niv == Niveau.AME)
                        if (cat == VMacroC.NO) macro.b = Math.Abs(anl[ind[p + 2]].Y + anl[ind[p + 5]].Y) / 2;

                    // AME_ARRIERE with NORMAL only sets g to 1 here; b stays as computed above.
                    if (niv == Niveau.AME_ARRIERE)
                        if (cat == VMacroC.NORMAL)
                            macro.g = 1;

                    break;
                case 16:
                case 17:
                case 18:
                case 19:
                    // Cases 16 to 19 follow case 24 except that b is not reflected by default: on
                    // AME it is reflected only for YES and EXIT_NORMAL_MATIERE, not for NORMAL.
                    // The fold again comes after a and b have used the angle.
                    macro.r = anl[ind[p + 2]].Radius;
                    macro.c = Math.Sqrt(Math.Pow(anl[ind[p + 1]].X - anl[ind[p]].X, 2) + Math.Pow(anl[ind[p + 1]].Y - anl[ind[p]].Y, 2));
                    macro.alpha = Math.Atan2(anl[ind[p]].X - anl[ind[p + 4]].X, anl[ind[p]].Y - anl[ind[p + 4]].Y) * 180 / Math.PI;
                    macro.a = anl[ind[p + 5]].X - macro.c / 2 * Math.Cos(macro.alpha * Math.PI / 180);
                    macro.b = Math.Abs(anl[ind[p + 5]].Y + macro.c / 2 * Math.Sin(macro.alpha * Math.PI / 180));
                    if (macro.alpha > 90) macro.alpha -= 180;
                    if (macro.alpha <= -90) macro.alpha += 180;

                    if (niv == Niveau.AME)
                        if (cat == VMacroC.YES || cat == VMacroC.EXIT_NORMAL_MATIERE)
                            macro.b = Cam.Shape.H - macro.b;

                    // On AME with TRUNCATED the folded angle is negated; this happens before, and
                    // apart from, the TRUNCATED renaming after the switch.
                    if (niv == Niveau.AME)
                        if (cat == VMacroC.TRUNCATED)
                            macro.alpha = -macro.alpha;

                    break;
                case 20:
                case 21:
                case 34:
                    // Cases 20, 21 and 34 take the circle at p + 1 with b reflected through
                    // Cam.Shape.H; AME_ARRIERE with NORMAL sets g to 1, and AME with NO restores
                    // the raw, signed Y.
                    macro.a = anl[ind[p + 1]].X;
                    macro.b = Cam.Shape.H - anl[ind[p + 1]].Y;
                    macro.c = anl[ind[p + 1]].Radius * 2;

                    if (niv == Niveau.AME_ARRIERE)
                        if (cat == VMacroC.NORMAL)
                            macro.g = 1;

                    if (niv == Niveau.AME)
                        if (cat == VMacroC.NO) macro.b = anl[ind[p + 1]].Y;

                    break;
                case 25:
                case 26:
                    // Cases 25 and 26 set only a and b, b being the diameter of the circle at p +
                    // 1; c, d and the other fields keep earlier values.
                    macro.a = anl[ind[p + 1]].X;
                    macro.b = anl[ind[p + 1]].Radius * 2;
                    break;
                //tole ( important: distance entre les 2 points le plus loin en diamètre)
                case 27:
                    // Case 27 puts in e and f the midpoint of elements p and p + 6, with f
                    // reflected through Cam.Shape.H, and fills a to d with point-to-point
                    // distances: d from p + 1 to p + 2, b from p to p + 1, a from p + 1 to p + 6,
                    // c from p + 4 to p + 9. The angle from p + 1 to p is not folded.
                    macro.e = (anl[ind[p]].X + anl[ind[p + 6]].X) / 2;
                    macro.f = Cam.Shape.H - (anl[ind[p]].Y + anl[ind[p + 6]].Y) / 2;
                    macro.d = Math.Sqrt(Math.Pow(anl[ind[p + 1]].X - anl[ind[p + 2]].X, 2) + Math.Pow(anl[ind[p + 1]].Y - anl[ind[p + 2]].Y, 2));
                    macro.b = Math.Sqrt(Math.Pow(anl[ind[p + 1]].X - anl[ind[p]].X, 2) + Math.Pow(anl[ind[p + 1]].Y - anl[ind[p]].Y, 2));
                    macro.alpha = Math.Atan2(anl[ind[p]].X - anl[ind[p + 1]].X, anl[ind[p]].Y - anl[ind[p + 1]].Y) * 180 / Math.PI;

                    macro.a = Math.Sqrt(Math.Pow(anl[ind[p + 1]].X - anl[ind[p + 6]].X, 2) + Math.Pow(anl[ind[p + 1]].Y - anl[ind[p + 6]].Y, 2));
                    macro.c = Math.Sqrt(Math.Pow(anl[ind[p + 4]].X - anl[ind[p + 9]].X, 2) + Math.Pow(anl[ind[p + 4]].Y - anl[ind[p + 9]].Y, 2));
                    break;
                case 47:
                    // Case 47 uses only absolute coordinate differences, plus e and f as midpoints
                    // (e of the X of p + 2 and p + 9, f of the Y of p and p + 1) and r from
                    // element p + 4; nothing here depends on niv or cat.
                    macro.a = Math.Abs(anl[ind[p]].X - anl[ind[p + 10]].X);
                    macro.b = Math.Abs(anl[ind[p]].Y - anl[ind[p + 1]].Y);
                    macro.c = Math.Abs(anl[ind[p + 5]].Y - anl[ind[p + 15]].Y);
                    macro.d = Math.Abs(anl[ind[p + 1]].X - anl[ind[p + 2]].X);
                    macro.e = Math.Abs(anl[ind[p + 2]].X + anl[ind[p + 9]].X) / 2;
                    macro.f = Math.Abs(anl[ind[p]].Y + anl[ind[p + 1]].Y) / 2;
                    macro.r = anl[ind[p + 4]].Radius;
                    break;
                //Ame: cotes depuis le profile sur ame
                case 28:
                case 29:
                case 30:
                    // Cases 28 to 30 and 31 to 33 differ only in c: the distance from Cam.Shape.H
                    // to the Y of element p here, and to the Y of p + 2 below.
                    macro.a = anl[ind[p + 2]].X;
                    macro.b = Math.Abs(anl[ind[p]].X - anl[ind[p + 1]].X);
                    macro.d = Math.Abs(anl[ind[p]].Y - anl[ind[p + 2]].Y);
                    macro.c = Math.Abs(Cam.Shape.H - anl[ind[p]].Y);

                    break;
                //aile: cotes depuis le profile sur ame refs 31 & 32 & 33
                case 31:
                case 32:
                case 33:
                    macro.a = anl[ind[p + 2]].X;
                    macro.b = Math.Abs(anl[ind[p]].X - anl[ind[p + 1]].X);
                    macro.d = Math.Abs(anl[ind[p]].Y - anl[ind[p + 2]].Y);
                    macro.c = Math.Abs(Cam.Shape.H - anl[ind[p + 2]].Y);
                    break;
                //pliages arrondi second point 
                //Ame :b p/r point le plus a droite avec point le plus a gauche
                case 36:
                    // Case 36 uses the X width between p and p + 7 and the Y height between p + 3
                    // and p + 10; a lies half the width left of p and b half the height above p +
                    // 3, so X 20 and c 8 give a 16.
                    macro.r = anl[ind[p + 2]].Radius; ;
                    macro.d = Math.Abs(anl[ind[p + 3]].Y - anl[ind[p + 10]].Y);
                    macro.c = Math.Abs(anl[ind[p]].X - anl[ind[p + 7]].X);
                    macro.a = anl[ind[p + 0]].X - macro.c / 2;
                    macro.b = anl[ind[p + 3]].Y + macro.d / 2;
                    if (niv == Niveau.AME_ARRIERE)
                        if (cat == VMacroC.NORMAL)
                        {
                            macro.g = 1;
                            macro.b = Math.Abs(Cam.Shape.H - macro.b);
                        }

                    break;

                //cotes ame filetage  taraudage plat
                case 37:
                case 38:
                    // Cases 37 and 38 read the circle at p + 1 exactly as cases 0 to 7; cases 39
                    // and 40 differ only in keeping the signed Y when cat is NO, whatever the
                    // level.
                    macro.a = anl[ind[p + 1]].X;
                    macro.b = Math.Abs(anl[ind[p + 1]].Y);
                    macro.c = anl[ind[p + 1]].Radius * 2;
                   
                    break;
                case 39:
                case 40:
                    macro.a = anl[ind[p + 1]].X;
                    macro.b = Math.Abs(anl[ind[p + 1]].Y);
                   
                    if (cat == VMacroC.NO) macro.b = anl[ind[p + 1]].Y;

                    macro.c = anl[ind[p + 1]].Radius * 2;
                    break;
                //Taraudage
                case 41:
                    macro.r = anl[ind[p + 1]].Radius;
                    // Case 41 adds the diameter 2r to both the p + 1 to p + 4 distance (c) and the
                    // p + 1 to p + 10 distance (d), and takes the angle from p + 10 to p + 1,
                    // folded by loops into -90..90.
                    macro.c = Math.Sqrt(Math.Pow(anl[ind[p + 1]].X - anl[ind[p + 4]].X, 2) + Math.Pow(anl[ind[p + 1]].Y - anl[ind[p + 4]].Y, 2)) + 2 * anl[ind[p + 1]].Radius;
                    macro.alpha = Math.Atan2(anl[ind[p + 1]].X - anl[ind[p + 10]].X, anl[ind[p + 1]].Y - anl[ind[p + 10]].Y) * 180 / Math.PI;
                    macro.d = Math.Sqrt(Math.Pow(anl[ind[p + 1]].X - anl[ind[p + 10]].X, 2) + Math.Pow(anl[ind[p + 1]].Y - anl[ind[p + 10]].Y, 2)) + 2 * anl[ind[p + 1]].Radius;

                    while (macro.alpha > 90) macro.alpha -= 180;
                    while (macro.alpha < -90) macro.alpha += 180;

                    beta = macro.alpha / 180 * Math.PI;
                    // alpha_tmp is the unsigned slope angle between elements p + 2 and p + 3, in
                    // 0..pi/2; equal X values make the quotient infinite and give pi/2, and two
                    // equal points give NaN.
                    alpha_tmp = Math.Atan((Math.Abs(anl[ind[p + 2]].Y - anl[ind[p + 3]].Y)) / Math.Abs(anl[ind[p + 2]].X - anl[ind[p + 3]].X));

                    // The branches pick whichever of elements p, p + 3, p + 6 and p + 9 has the
                    // strictly smallest X and start a from it; if two share the smallest X no
                    // branch runs and a keeps its earlier value. Only the p + 3 branch also sets
                    // b, reflected through Cam.Shape.H, and it uses alpha_tmp and c / 2 - r
                    // instead of alpha and c / 2.
                    if ((anl[ind[p]].X < anl[ind[p + 3]].X) && (anl[ind[p]].X < anl[ind[p + 6]].X) && (anl[ind[p]].X < anl[ind[p + 9]].X))
                        macro.a = anl[ind[p]].X +
                            Math.Sin(macro.alpha / 180 * Math.PI) * (macro.d / 2) +
                            Math.Cos(macro.alpha / 180 * Math.PI) * (macro.c / 2);
                    else if ((anl[ind[p + 3]].X < anl[ind[p]].X) && (anl[ind[p + 3]].X < anl[ind[p + 6]].X) && (anl[ind[p + 3]].X < anl[ind[p + 9]].X))
                    {
                        macro.a = anl[ind[p + 3]].X +
                            Math.Sin(beta) * (macro.d / 2) -
                            Math.Cos(alpha_tmp) * (macro.c / 2 - macro.r);
                        macro.b = Cam.Shape.H - anl[ind[p + 3]].Y -
                            Math.Sin(alpha_tmp) * (macro.c / 2 - macro.r) -
                            Math.Cos(beta) * (macro.d / 2);
                    }
                    else if ((anl[ind[p + 6]].X < anl[ind[p]].X) && (anl[ind[p + 6]].X < anl[ind[p + 3]].X) && (anl[ind[p + 6]].X < anl[ind[p + 9]].X))
                        macro.a = anl[ind[p + 6]].X +
                            Math.Sin(macro.alpha / 180 * Math.PI) * (macro.d / 2) +
                            Math.Cos(macro.alpha / 180 * Math.PI) * (macro.c / 2);
                    else if ((anl[ind[p + 9]].X < anl[ind[p]].X) && (anl[ind[p + 9]].X < anl[ind[p + 3]].X) && (anl[ind[p + 9]].X < anl[ind[p + 6]].X))
                        macro.a = anl[ind[p + 9]].X +
                            Math.Sin(macro.alpha / 180 * Math.PI) * (macro.d / 2) +
                            Math.Cos(macro.alpha / 180 * Math.PI) * (macro.c / 2);

                    break;
                //pliage filatage plat
                case 42:
                case 43:
                    macro.a = anl[ind[p + 1]].X;
                    // Cases 42 and 43 reflect the Y of p + 1 through Cam.Shape.H on the AME levels
                    // and through Cam.Shape.B on all others.
                    if (niv == Niveau.AME || niv == Niveau.AME_ARRIERE)
                        macro.b = Math.Abs(Cam.Shape.H - anl[ind[p + 1]].Y);
                    else
                        macro.b = Math.Abs(Cam.Shape.B - anl[ind[p + 1]].Y);
                    macro.c = Math.Abs(anl[ind[p + 1]].X - anl[ind[p + 4]].X);
                    macro.d = anl[ind[p + 1]].Radius;
                    macro.r = anl[ind[p + 4]].Radius;

                    // f records the level as 0, 2, 1 or 3, and g is always 1; the merges for "132"
                    // and "134" below pair f 0 with 3 and 1 with 2 among macros whose g is 1. A
                    // level not listed leaves f unchanged.
                    switch (niv)
                    {
                        case Niveau.AME: macro.f = 0; break;
                        case Niveau.AILE_SUP: macro.f = 2; break;
                        case Niveau.AILE_INF: macro.f = 1; break;
                        case Niveau.AME_ARRIERE: macro.f = 3; break;
                    }
                    macro.g = 1;
                    break;
                //peigne
                case 44:
                    // Case 44 stores X gaps in d and e and a Y gap in c; a lies d / 2 right of
                    // element p, and b is that element's raw Y.
                    macro.d = Math.Abs(anl[ind[p]].X - anl[ind[p + 3]].X);
                    macro.e = Math.Abs(anl[ind[p + 1]].X - anl[ind[p + 2]].X);
                    macro.a = anl[ind[p]].X + macro.d / 2;
                    macro.c = Math.Abs(anl[ind[p + 1]].Y - anl[ind[p + 5]].Y);
                    macro.b = anl[ind[p]].Y;
                    break;
                //filet + rond aile
                case 45:
                    // Case 45 does not fill the macro. It finds each stored "RondAileSup" whose a
                    // equals the mid X of p and p + 13 and whose b equals the signed X difference
                    // p minus p + 13, both within VMacro.M_PRECISION, and writes r, c and d into
                    // every such entry.
                    for (i = 0; i < Cam.Macro.Count; ++i)
                        if (Cam.Macro[i].nom == "RondAileSup" &&
                            Math.Abs(Cam.Macro[i].a - (anl[ind[p]].X + anl[ind[p + 13]].X) / 2) < VMacro.M_PRECISION &&
                            Math.Abs(Cam.Macro[i].b - (anl[ind[p]].X - anl[ind[p + 13]].X)) < VMacro.M_PRECISION)
                        {
                            macro_tmp = Cam.Macro[i];
                            macro_tmp.r = anl[ind[p + 3]].Radius;
                            macro_tmp.c = Math.Abs(anl[ind[p + 7]].Y - anl[ind[p + 10]].Y);
                            macro_tmp.d = Math.Abs(anl[ind[p + 1]].X - anl[ind[p + 2]].X);
                            // The changed value is stored back at the same index in Cam.Macro.
                            Cam.Macro[i] = macro_tmp;
                        }
                    break;
                //Fillet/Filet
                case 46:
                    // Case 46 starts a from the X of p + 13 and adds half the X gap to p, which is
                    // the mid X when p + 13 lies left of p (4 and 10 give 7); b steps down from p
                    // + 7 by half the Y gap to p + 13.
                    macro.a = Math.Abs(anl[ind[p + 13]].X + Math.Abs(anl[ind[p]].X - anl[ind[p + 13]].X) / 2);
                    macro.b = Math.Abs(anl[ind[p + 7]].Y - Math.Abs(anl[ind[p + 13]].Y - anl[ind[p + 7]].Y) / 2);
                    macro.c = Math.Abs(anl[ind[p]].X - anl[ind[p + 13]].X);
                    macro.d = Math.Abs(anl[ind[p + 7]].Y - anl[ind[p + 13]].Y);
                    macro.e = Math.Abs(anl[ind[p + 2]].X - anl[ind[p + 1]].X);
                    // g is reset to 0 and raised to 1 only on AME_ARRIERE, so a g left by an
                    // earlier figure does not reach the merging below.
                    macro.g = 0;
                    if (niv == Niveau.AME_ARRIERE) macro.g = 1;
                    macro.r = anl[ind[p + 3]].Radius;
                    break;
                //cornieres
                case 48:
                    // Case 48 takes the direction from p + 3 to p + 2 and offsets from p + 2 by
                    // half the length a along it, giving f in X and g, reflected through
                    // Cam.Shape.H, in Y; g here receives a coordinate rather than 0, 1 or 2.
                    macro.alpha = Math.Atan2(anl[ind[p + 2]].X - anl[ind[p + 3]].X, anl[ind[p + 2]].Y - anl[ind[p + 3]].Y) * 180 / Math.PI;
                    macro.e = Math.Abs(anl[ind[p + 4]].Radius);
                    macro.a = Math.Sqrt(Math.Pow(anl[ind[p + 1]].X - anl[ind[p + 2]].X, 2) + Math.Pow(anl[ind[p + 1]].Y - anl[ind[p + 2]].Y, 2));
                    macro.f = Math.Abs(anl[ind[p + 2]].X) + macro.a / 2 * Math.Cos(macro.alpha * Math.PI / 180);
                    macro.h = Math.Abs(anl[ind[p + 6]].Y - anl[ind[p + 2]].Y);
                    macro.d = Math.Sqrt(Math.Pow(anl[ind[p + 4]].X - anl[ind[p + 3]].X, 2) + Math.Pow(anl[ind[p + 4]].Y - anl[ind[p + 3]].Y, 2));
                    macro.c = Math.Abs(anl[ind[p + 9]].X - anl[ind[p + 1]].X);
                    macro.b = Math.Sqrt(Math.Pow(anl[ind[p + 1]].X - anl[ind[p]].X, 2) + Math.Pow(anl[ind[p + 1]].Y - anl[ind[p]].Y, 2));
                    macro.r = Math.Abs(anl[ind[p + 7]].Radius);
                    macro.g = Cam.Shape.H - Math.Abs(anl[ind[p + 2]].Y - macro.a / 2 * Math.Sin(macro.alpha * Math.PI / 180));
                    break;
                //Trou plaque
                case 49:
                    // Case 49 reads the circle at p + 2 with b reflected through Cam.Shape.H, the
                    // X gap from p to p + 4 as d, and the radius at p + 11 as e.
                    macro.a = anl[ind[p + 2]].X;
                    macro.b = Math.Abs(Cam.Shape.H - anl[ind[p + 2]].Y);
                    macro.c = anl[ind[p + 2]].Radius * 2;
                    macro.d = Math.Abs(anl[ind[p]].X - anl[ind[p + 4]].X);
                    macro.e = anl[ind[p + 11]].Radius;
                    break;
                //Fillet/filet multi cotes peigne
                case 50:
                    // Case 50 follows case 46 with points p + 2, p + 19, p + 11 and p + 21, and
                    // also stores the radius at p + 1 in s.
                    macro.a = Math.Abs(anl[ind[p + 19]].X + Math.Abs(anl[ind[p + 2]].X - anl[ind[p + 19]].X) / 2);
                    macro.b = Math.Abs(anl[ind[p + 11]].Y - Math.Abs(anl[ind[p + 21]].Y - anl[ind[p + 11]].Y) / 2);
                    macro.c = Math.Abs(anl[ind[p + 2]].X - anl[ind[p + 19]].X);
                    macro.d = Math.Abs(anl[ind[p + 11]].Y - anl[ind[p + 21]].Y);
                    macro.e = Math.Abs(anl[ind[p + 3]].X - anl[ind[p + 4]].X);
                    macro.g = 0;
                    if (niv == Niveau.AME_ARRIERE) macro.g = 1;
                    macro.r = anl[ind[p + 5]].Radius;
                    macro.s = anl[ind[p + 1]].Radius;
                    break;
            }
            //deux premiere trames de la macro ame p/r a la gauche pour les pendants use tmp pour la lecture
            if (cat == VMacroC.TRUNCATED)
            {
                // On AME with TRUNCATED, a name ending in "33", "39" or "35" is replaced as a
                // whole by "45", "40" or "38", so "1233" becomes "45", and the merge checks below
                // then apply to it.
                if (niv == Niveau.AME)
                {
                    if (macro.nom.Right(2) == "33")
                        macro.nom = "45";
                    else if (macro.nom.Right(2) == "39")
                        macro.nom = "40";
                    else if (macro.nom.Right(2) == "35")
                        macro.nom = "38";
                }

                // On any level, a leading "8051" becomes "8141" with the rest kept, while a name
                // already starting with "8141" gets 'A' as its fourth character; the else keeps a
                // name just renamed from also getting that change.
                if ((macro.nom.Left(4) == "8051")) macro.nom = "8141" + macro.nom.Substring(4);
                else if (macro.nom.Left(4) == "8141")
                {
                    StringBuilder tmp = new StringBuilder(macro.nom);
                    tmp[3] = 'A';
                    macro.nom = tmp.ToString();
                }
            }


            // flag decides whether the macro is stored; a "RondAileSup" whose r is below
            // VMacro.M_PRECISION is not added but is still traced.
            bool flag = true;
            if (macro.nom == "RondAileSup" && Math.Abs(macro.r) < VMacro.M_PRECISION)
                flag = false;

            if (macro.nom == "45")
                for (i = 0; i < Cam.Macro.Count; ++i)
                {
                    // A stored "45" with the same a, b and c within VMacro.M_PRECISION is merged
                    // when either one has g 1: the stored entry is removed and the new macro,
                    // marked with g 2, is the one passed on to AddMacro.
                    if (Cam.Macro[i].nom == "45" && Math.Abs(Cam.Macro[i].a - macro.a) < VMacro.M_PRECISION && Math.Abs(Cam.Macro[i].b - macro.b) < VMacro.M_PRECISION && Math.Abs(Cam.Macro[i].c - macro.c) < VMacro.M_PRECISION)
                        if (macro.g == 1 || Cam.Macro[i].g == 1)
                        {
                            macro.g = 2;
                            Cam.Macro.RemoveAt(i);
                        }
                }
            if (macro.nom == "40")
            {
                for (i = 0; i < Cam.Macro.Count; ++i)
                {
                    // Names "40" and "38" also require d and r to match and compare the new angle
                    // with the absolute value of the stored one, so a stored -30 matches a new 30,
                    // but a new -30 matches nothing.
                    if (Cam.Macro[i].nom == "40" && Math.Abs(Cam.Macro[i].a - macro.a) < VMacro.M_PRECISION && Math.Abs(Cam.Macro[i].b - macro.b) < VMacro.M_PRECISION && Math.Abs(Cam.Macro[i].c - macro.c) < VMacro.M_PRECISION && Math.Abs(Cam.Macro[i].d - macro.d) < VMacro.M_PRECISION && Math.Abs(Cam.Macro[i].r - macro.r) < VMacro.M_PRECISION && Math.Abs(macro.alpha - Math.Abs(Cam.Macro[i].alpha)) < VMacro.M_PRECISION)
                        if (macro.g == 1 || Cam.Macro[i].g == 1)
                        {
                            macro.g = 2;
                            Cam.Macro.RemoveAt(i);
                        }
                }
            }
            if (macro.nom == "38")
            {
                for (i = 0; i < Cam.Macro.Count; ++i)
                {
                    if (Cam.Macro[i].nom == "38" && Math.Abs(Cam.Macro[i].a - macro.a) < VMacro.M_PRECISION && Math.Abs(Cam.Macro[i].b - macro.b) < VMacro.M_PRECISION && Math.Abs(Cam.Macro[i].c - macro.c) < VMacro.M_PRECISION && Math.Abs(Cam.Macro[i].d - macro.d) < VMacro.M_PRECISION && Math.Abs(Cam.Macro[i].r - macro.r) < VMacro.M_PRECISION && Math.Abs(macro.alpha - Math.Abs(Cam.Macro[i].alpha)) < VMacro.M_PRECISION)
                        if (macro.g == 1 || Cam.Macro[i].g == 1)
                        {
                            macro.g = 2;
                            Cam.Macro.RemoveAt(i);
                        }
                }
            }
            if (macro.nom == "132")
            {
                for (i = 0; i < Cam.Macro.Count; ++i)
                {
                    // Names "132" and "134" use a fixed tolerance of 0.01, require g 1 on both,
                    // and merge only complementary f pairs: 0 with 3 gives f 0, and 1 with 2 gives
                    // f 1. Each merge resets g to 0 and removes the stored entry.
                    if (Cam.Macro[i].nom == "132" && Math.Abs(Cam.Macro[i].a - macro.a) < 0.01 &&
                        Math.Abs(Cam.Macro[i].b - macro.b) < 0.01 &&
                        Math.Abs(Cam.Macro[i].c - macro.c) < 0.01 &&
                        Math.Abs(Cam.Macro[i].d - macro.d) < 0.01 &&
                        Math.Abs(Cam.Macro[i].r - macro.r) < 0.01 && macro.g == 1 && Cam.Macro[i].g == 1)
                        if ((macro.f == 0 && Cam.Macro[i].f == 3) || (macro.f == 3 && Cam.Macro[i].f == 0))
                        {
                            macro.f = 0;
                            macro.g = 0;
                            Cam.Macro.RemoveAt(i);
                        }
                        else if ((macro.f == 1 && Cam.Macro[i].f == 2) || (macro.f == 2 && Cam.Macro[i].f == 1))
                        {
                            macro.f = 1;
                            macro.g = 0;
                            Cam.Macro.RemoveAt(i);
                        }
                }
            }
            if (macro.nom == "134")
            {
                for (i = 0; i < Cam.Macro.Count; ++i)
                {
                    if (Cam.Macro[i].nom == "134" && Math.Abs(Cam.Macro[i].a - macro.a) < 0.01 &&
                        Math.Abs(Cam.Macro[i].b - macro.b) < 0.01 &&
                        Math.Abs(Cam.Macro[i].c - macro.c) < 0.01 &&
                        Math.Abs(Cam.Macro[i].d - macro.d) < 0.01 && Math.Abs(Cam.Macro[i].r - macro.r) < 0.01 && macro.g == 1 && Cam.Macro[i].g == 1)
                        if ((macro.f == 0 && Cam.Macro[i].f == 3) || (macro.f == 3 && Cam.Macro[i].f == 0))
                        {
                            macro.f = 0;
                            macro.g = 0;
                            Cam.Macro.RemoveAt(i);
                        }
                        else if ((macro.f == 1 && Cam.Macro[i].f == 2) || (macro.f == 2 && Cam.Macro[i].f == 1))
                        {
                            macro.f = 1;
                            macro.g = 0;
                            Cam.Macro.RemoveAt(i);
                        }
                }
            }
            if (macro.nom == "1450")
            {
                for (i = 0; i < Cam.Macro.Count; ++i)
                {
                    // "1450" matches on a, b, c, d, e and r and is then merged like "45".
                    if (Cam.Macro[i].nom == "1450" && Math.Abs(Cam.Macro[i].a - macro.a) < VMacro.M_PRECISION && Math.Abs(Cam.Macro[i].b - macro.b) < VMacro.M_PRECISION && Math.Abs(Cam.Macro[i].c - macro.c) < VMacro.M_PRECISION && Math.Abs(Cam.Macro[i].d - macro.d) < VMacro.M_PRECISION && Math.Abs(Cam.Macro[i].e - macro.e) < VMacro.M_PRECISION && Math.Abs(Cam.Macro[i].r - macro.r) < VMacro.M_PRECISION)
                        if (macro.g == 1 || Cam.Macro[i].g == 1)
                        {
                            macro.g = 2;
                            Cam.Macro.RemoveAt(i);
                        }
                }
            }
            if (macro.nom == "3010")
            {
                for (i = 0; i < Cam.Macro.Count; ++i)
                {
                    // A "3010" and a "3052" with equal a, b and c are fused only under category
                    // YES and only when b is near zero. The result is named "SP0001", its b takes
                    // the c value and its c becomes 0, and whichever arrived first is removed from
                    // Cam.Macro.
                    if (cat == VMacroC.YES)
                        if (Cam.Macro[i].nom == "3052" && Math.Abs(Cam.Macro[i].a - macro.a) < VMacro.M_PRECISION && Math.Abs(Cam.Macro[i].b - macro.b) < VMacro.M_PRECISION && Math.Abs(Cam.Macro[i].c - macro.c) < VMacro.M_PRECISION && Math.Abs(macro.b) < VMacro.M_PRECISION)
                        {
                            macro.nom = "SP0001";
                            macro.b = macro.c;
                            macro.c = 0;
                            Cam.Macro.RemoveAt(i);
                        }
                }
            }
            else if (macro.nom == "3052")
            {
                for (i = 0; i < Cam.Macro.Count; ++i)
                {
                    if (cat == VMacroC.YES)
                        if (Cam.Macro[i].nom == "3010" && Math.Abs(Cam.Macro[i].a - macro.a) < VMacro.M_PRECISION && Math.Abs(Cam.Macro[i].b - macro.b) < VMacro.M_PRECISION && Math.Abs(Cam.Macro[i].c - macro.c) < VMacro.M_PRECISION && Math.Abs(macro.b) < VMacro.M_PRECISION)
                        {
                            macro.nom = "SP0001";
                            macro.b = macro.c;
                            macro.c = 0;
                            Cam.Macro.RemoveAt(i);
                        }
                }
            }

            // With VMacro.Oxycoupage 3 every macro goes through analyse_milling, and with 4 only
            // those of type Milling; && skips the call when flag is already false, and a false
            // result keeps the macro out.
            if (VMacro.Oxycoupage == 3 || (((VMacro.Oxycoupage == 4 && macro.type == MacroType.Milling))))
                flag = flag && analyse_milling(macro);

            if (flag) AddMacro(Cam, macro);
            // The trace is written whether or not the macro was added, and lists the name, num and
            // every numeric field with their final values after the merging.
            VMacroTrace.Write(
                string.Format("Macro {0:s8} Reference {1:d} Abscisse {2:f} Ordonnee {3:f} Longueur {4:f} Largeur {5:f} Metre {6:f} FP1 {7:f} FP2 {8:f} FP3 {9:f} FPC {10:f} Groupe {11:f} Matiere {12:f} Rayon {13:f} Qualite {14:f} Intervalle {15:f} Temperature {16:f} DebitO2 {17:f} DebitPlasma {18:f} Zone {19:f} Alpha {20:f} Beta {21:f}",
                    macro.nom, num, macro.a, macro.b, macro.c, macro.d, macro.e, macro.f, macro.g, macro.h, macro.i, macro.l, macro.m, macro.r, macro.s, macro.t, macro.u, macro.v, macro.w, macro.z, macro.alpha, macro.beta));

        }
    }
}
