/*
 * Checks whether a run of geometric entities matches a figure code for a given level and cutting
 * category. verif_figure_int takes the code num, the level niv and a start position p. It reads
 * entities from anl through the index table ind at fixed offsets from p and compares their X, Y
 * and Radius with each other, with the tolerance VMacro.M_PRECISION and with the dimensions of
 * Cam.Shape. The field cat, and for a few codes VMacro settings or the field str, chooses which
 * set of conditions applies. The result is true only when every condition of the chosen branch
 * holds, and codes without a case give false.
 */
using System;
using ValvoNia.Cad.Macro;
using devDept.Eyeshot.Translators;
using ValvoNia.Base;

namespace ValvoNia.Cad.Cam.VMacroC
{
    /// <summary>
    /// Cette classe permet d'analyser l'ETAT d'une figure MACRO selon les niveaux
    /// </summary>
    internal partial class CAnalyse
    {
        #region Les algorithmes
        /// <summary>
        /// Vérification etat figure
        /// </summary>
        private bool verif_figure_int(Niveau niv, Int32 num, int p)
        {
            // Starts false, so a code that reaches the default branch returns false; each case
            // overwrites it with its own test.
            var returnned = false;
            // Each case reads anl[ind[p + k]] for the offsets k it needs, so ind must have entries
            // up to the largest offset used, p + 21 for case 50. Because && short-circuits, later
            // offsets are read only when the earlier conditions pass.
            switch (num)
            {
                // For Laser the level must be AILE_SUP and p+1 and p+3 must agree within
                // M_PRECISION in radius, X and Y. Every other category needs AILE_INF, a nonzero
                // radius on p+1 with no radius comparison against p+3, the same X/Y match, and p+1
                // above zero in Y.
                case 0:
                    returnned = cat == Categorie.Laser ?
                        (niv == Niveau.AILE_SUP && Math.Abs(anl[ind[p + 1]].Radius - anl[ind[p + 3]].Radius) < VMacro.M_PRECISION && Math.Abs(anl[ind[p + 1]].X - anl[ind[p + 3]].X) < VMacro.M_PRECISION && Math.Abs(anl[ind[p + 1]].Y - anl[ind[p + 3]].Y) < VMacro.M_PRECISION) :
                        (niv == Niveau.AILE_INF && Math.Abs(anl[ind[p + 1]].Radius) != 0 && Math.Abs(anl[ind[p + 1]].X - anl[ind[p + 3]].X) < VMacro.M_PRECISION && Math.Abs(anl[ind[p + 1]].Y - anl[ind[p + 3]].Y) < VMacro.M_PRECISION && anl[ind[p + 1]].Y > 0);
                    break;
                // Mirror of case 0: Laser needs AME_FOND with the same radius and position match.
                // Other categories need AILE_SUP, a nonzero radius, the X/Y match and p+1 below
                // zero in Y.
                case 1:
                    returnned = cat == Categorie.Laser ?
                        (niv == Niveau.AME_FOND && Math.Abs(anl[ind[p + 1]].Radius - anl[ind[p + 3]].Radius) < VMacro.M_PRECISION && Math.Abs(anl[ind[p + 1]].X - anl[ind[p + 3]].X) < VMacro.M_PRECISION && Math.Abs(anl[ind[p + 1]].Y - anl[ind[p + 3]].Y) < VMacro.M_PRECISION) :
                        (niv == Niveau.AILE_SUP && Math.Abs(anl[ind[p + 1]].Radius) != 0 && Math.Abs(anl[ind[p + 1]].X - anl[ind[p + 3]].X) < VMacro.M_PRECISION && Math.Abs(anl[ind[p + 1]].Y - anl[ind[p + 3]].Y) < VMacro.M_PRECISION && anl[ind[p + 1]].Y < 0);
                    break;
                // Only LaserAir on AILE_INF can pass. It needs a nonzero radius on p+1, p+1 and
                // p+3 at the same X and Y within M_PRECISION, and p+1 below zero in Y.
                case 2:
                    returnned = niv == Niveau.AILE_INF ?
                    (cat == Categorie.LaserAir && Math.Abs(anl[ind[p + 1]].Radius) != 0 && Math.Abs(anl[ind[p + 1]].X - anl[ind[p + 3]].X) < VMacro.M_PRECISION && Math.Abs(anl[ind[p + 1]].Y - anl[ind[p + 3]].Y) < VMacro.M_PRECISION && anl[ind[p + 1]].Y < 0) : false;
                    break;
                // Same test as case 2 on AILE_SUP, with p+1 above zero in Y.
                case 3:
                    returnned = niv == Niveau.AILE_SUP ?
                        (cat == Categorie.LaserAir && Math.Abs(anl[ind[p + 1]].Radius) != 0 && Math.Abs(anl[ind[p + 1]].X - anl[ind[p + 3]].X) < VMacro.M_PRECISION && Math.Abs(anl[ind[p + 1]].Y - anl[ind[p + 3]].Y) < VMacro.M_PRECISION && anl[ind[p + 1]].Y > 0) : false;
                    break;
                // The nested conditionals choose by category first. Poincon and OxycoupageArrondi
                // need AILE_INF and a radius above M_PRECISION on p+1, and Laser needs AILE_SUP
                // with that radius. Any other category passes only as LaserAir on AILE_INF with p
                // below zero in Y, so Plasma on AILE_INF reaches the last branch and gets false
                // because cat is not LaserAir.
                case 4:
                    returnned = (cat == Categorie.Poincon || cat == Categorie.OxycoupageArrondi) ?
                        (niv == Niveau.AILE_INF && anl[ind[p + 1]].Radius > VMacro.M_PRECISION) :
                        cat == Categorie.Laser ?
                        (niv == Niveau.AILE_SUP && anl[ind[p + 1]].Radius > VMacro.M_PRECISION) :
                        niv == Niveau.AILE_INF ?
                        (cat == Categorie.LaserAir && anl[ind[p]].Y < 0) : false;
                    break;
                // Only LaserAir on AILE_INF with p above zero in Y; the sign of Y is what
                // separates it from the LaserAir branch of case 4.
                case 5:
                    returnned = niv == Niveau.AILE_INF ?
                        (cat == Categorie.LaserAir && anl[ind[p]].Y > 0) : false;
                    break;
                // Poincon, Laser and OxycoupageArrondi share the AILE_SUP radius test. Others need
                // LaserAir on AILE_SUP with p below zero in Y.
                case 6:
                    returnned = (cat == Categorie.Poincon || cat == Categorie.Laser || cat == Categorie.OxycoupageArrondi) ?
                        (niv == Niveau.AILE_SUP && anl[ind[p + 1]].Radius > VMacro.M_PRECISION) :
                        niv == Niveau.AILE_SUP ?
                        (cat == Categorie.LaserAir && anl[ind[p]].Y < 0) : false;
                    break;
                // LaserAir on AILE_SUP with p above zero in Y, the counterpart of the LaserAir
                // branch of case 6.
                case 7:
                    returnned = niv == Niveau.AILE_SUP ?
                        (cat == Categorie.LaserAir && anl[ind[p]].Y > 0) : false;
                    break;
                // Four-entity test: X must rise from p to p+1, and p+3 must lie left of p+2. anl
                // must hold exactly four entries, so this code matches only when the whole list is
                // this figure. Laser tests it on AILE_SUP and other categories on AILE_INF. Each
                // (cat != LaserAir || Y < 0) clause is true for non-LaserAir categories, so only
                // LaserAir must have all four Y values below zero.
                case 8:
                    returnned = cat == Categorie.Laser ?
                        (niv == Niveau.AILE_SUP && anl[ind[p]].X < anl[ind[p + 1]].X && anl[ind[p + 3]].X < anl[ind[p + 2]].X && anl.Count == 4) :
                        (niv == Niveau.AILE_INF && anl[ind[p]].X < anl[ind[p + 1]].X && anl[ind[p + 3]].X < anl[ind[p + 2]].X
                        && (cat != Categorie.LaserAir || anl[ind[p]].Y < 0)
                        && (cat != Categorie.LaserAir || anl[ind[p + 1]].Y < 0)
                        && (cat != Categorie.LaserAir || anl[ind[p + 2]].Y < 0)
                        && (cat != Categorie.LaserAir || anl[ind[p + 3]].Y < 0) && anl.Count == 4);

                    // The size limit only narrows a result that is already true. The X span from p
                    // to p+1 must be under Shape.Length and the Y span from p to p+3 under
                    // Shape.B. Both comparisons are strict, so an X span exactly equal to
                    // Shape.Length fails.
                    returnned = returnned
                        && Math.Abs(anl[ind[p]].X - anl[ind[p + 1]].X) < this.Cam.Shape.Length
                        && Math.Abs(anl[ind[p]].Y - anl[ind[p + 3]].Y) < this.Cam.Shape.B;
                    break;
                case 9:
                    // Same X ordering as case 8 on AILE_INF for every category, without the check
                    // that anl has four entries.
                    returnned = niv == Niveau.AILE_INF && anl[ind[p]].X < anl[ind[p + 1]].X && anl[ind[p + 3]].X < anl[ind[p + 2]].X;
                    if (returnned)
                    {
                        // LaserAir also needs the Y distance between p+1 and p+2 to stay below
                        // Shape.B - 1; with Shape.B = 10, a distance of 9 fails and 8.5 passes.
                        if (cat == Categorie.LaserAir)
                        {
                            returnned = Math.Abs(anl[ind[p + 1]].Y - anl[ind[p + 2]].Y) < this.Cam.Shape.B - 1;
                        }
                    }
                    // The span limits of case 8 then apply to every category.
                    returnned = returnned
                        && Math.Abs(anl[ind[p]].X - anl[ind[p + 1]].X) < this.Cam.Shape.Length
                        && Math.Abs(anl[ind[p]].Y - anl[ind[p + 3]].Y) < this.Cam.Shape.B;
                    break;
                case 10:
                    // Laser accepts either AILE_INF or AILE_SUP here, with the four-entry count.
                    // Other categories need AILE_SUP and the LaserAir negative-Y rule of case 8.
                    returnned = cat == Categorie.Laser ?
                        ((niv == Niveau.AILE_INF || niv == Niveau.AILE_SUP) && anl[ind[p]].X < anl[ind[p + 1]].X && anl[ind[p + 3]].X < anl[ind[p + 2]].X && anl.Count == 4) :
                        (niv == Niveau.AILE_SUP
                        && anl[ind[p]].X < anl[ind[p + 1]].X && anl[ind[p + 3]].X < anl[ind[p + 2]].X
                        && (cat != Categorie.LaserAir || anl[ind[p]].Y < 0)
                        && (cat != Categorie.LaserAir || anl[ind[p + 1]].Y < 0)
                        && (cat != Categorie.LaserAir || anl[ind[p + 2]].Y < 0)
                        && (cat != Categorie.LaserAir || anl[ind[p + 3]].Y < 0) && anl.Count == 4);
                    // Same Length and B span limits as case 8, applied after the category branch.
                    returnned = returnned
                        && Math.Abs(anl[ind[p]].X - anl[ind[p + 1]].X) < this.Cam.Shape.Length
                        && Math.Abs(anl[ind[p]].Y - anl[ind[p + 3]].Y) < this.Cam.Shape.B;

                    break;
                case 11:
                    // AILE_SUP counterpart of case 9 with no category-specific clause, followed by
                    // the usual span limits.
                    returnned = niv == Niveau.AILE_SUP && anl[ind[p]].X < anl[ind[p + 1]].X && anl[ind[p + 3]].X < anl[ind[p + 2]].X;
                    returnned = returnned
                       && Math.Abs(anl[ind[p]].X - anl[ind[p + 1]].X) < this.Cam.Shape.Length
                       && Math.Abs(anl[ind[p]].Y - anl[ind[p + 3]].Y) < this.Cam.Shape.B;
                    break;
                case 12:
                    // Twelve-entity test on the outer points: X must rise from p to p+5, and p+11
                    // must lie left of p+6. Laser tests it on AILE_SUP and others on AILE_INF,
                    // where LaserAir needs Y below zero for p through p+3 only.
                    returnned = cat == Categorie.Laser ?
                        (niv == Niveau.AILE_SUP && anl[ind[p]].X < anl[ind[p + 5]].X && anl[ind[p + 11]].X < anl[ind[p + 6]].X) :
                        (niv == Niveau.AILE_INF && anl[ind[p]].X < anl[ind[p + 5]].X && anl[ind[p + 11]].X < anl[ind[p + 6]].X
                        && (cat != Categorie.LaserAir || anl[ind[p]].Y < 0)
                        && (cat != Categorie.LaserAir || anl[ind[p + 1]].Y < 0)
                        && (cat != Categorie.LaserAir || anl[ind[p + 2]].Y < 0)
                        && (cat != Categorie.LaserAir || anl[ind[p + 3]].Y < 0));
                    break;
                case 13:
                    // AILE_INF version of the twelve-entity X ordering for every category, with no
                    // Y or size checks.
                    returnned = niv == Niveau.AILE_INF && anl[ind[p]].X < anl[ind[p + 5]].X && anl[ind[p + 11]].X < anl[ind[p + 6]].X;
                    break;
                case 14:
                    // Laser only needs the twelve-entity ordering on either AILE level. Other
                    // categories need AILE_SUP and also: p+2 above p+9, p+3 above p+8, p+1 not
                    // left of p and not above p+2, p above p+11, and p left of p+2. They also need
                    // the X span from p to p+5 under Shape.Length, the Y span from p+2 to p+9
                    // under Shape.B, and p+9 below M_PRECISION in Y.
                    returnned = cat == Categorie.Laser ?
                        ((niv == Niveau.AILE_INF || niv == Niveau.AILE_SUP) && anl[ind[p]].X < anl[ind[p + 5]].X && anl[ind[p + 11]].X < anl[ind[p + 6]].X) :
                        (niv == Niveau.AILE_SUP && anl[ind[p]].X < anl[ind[p + 5]].X && anl[ind[p + 11]].X < anl[ind[p + 6]].X
                        && anl[ind[p + 2]].Y > anl[ind[p + 9]].Y
                        && anl[ind[p + 3]].Y > anl[ind[p + 8]].Y
                        && anl[ind[p]].X <= anl[ind[p + 1]].X
                        && anl[ind[p + 1]].Y <= anl[ind[p + 2]].Y
                        && anl[ind[p]].Y > anl[ind[p + 11]].Y
                        && anl[ind[p]].X < anl[ind[p + 2]].X
                        && Math.Abs(anl[ind[p]].X - anl[ind[p + 5]].X) < this.Cam.Shape.Length
                        && Math.Abs(anl[ind[p + 2]].Y - anl[ind[p + 9]].Y) < this.Cam.Shape.B
                        && anl[ind[p + 9]].Y < VMacro.M_PRECISION);
                    break;
                case 15:
                    // AILE_SUP counterpart of case 13, ordering only.
                    returnned = niv == Niveau.AILE_SUP && anl[ind[p]].X < anl[ind[p + 5]].X && anl[ind[p + 11]].X < anl[ind[p + 6]].X;
                    break;
                case 16:
                    // Five-entity test with non-strict X comparisons: p not right of p+1, and p+4
                    // not right of p+3. Laser tests AILE_SUP and others AILE_INF, where both
                    // LaserAir and Plasma need p through p+3 below zero in Y.
                    returnned = cat == Categorie.Laser ?
                        (niv == Niveau.AILE_SUP && anl[ind[p]].X <= anl[ind[p + 1]].X && anl[ind[p + 4]].X <= anl[ind[p + 3]].X) :
                        (niv == Niveau.AILE_INF && anl[ind[p]].X <= anl[ind[p + 1]].X && anl[ind[p + 4]].X <= anl[ind[p + 3]].X
                        && ((cat != Categorie.LaserAir && cat != Categorie.Plasma) || anl[ind[p]].Y < 0)
                        && ((cat != Categorie.LaserAir && cat != Categorie.Plasma) || anl[ind[p + 1]].Y < 0)
                        && ((cat != Categorie.LaserAir && cat != Categorie.Plasma) || anl[ind[p + 2]].Y < 0)
                        && ((cat != Categorie.LaserAir && cat != Categorie.Plasma) || anl[ind[p + 3]].Y < 0));
                    break;
                case 17:
                    // AILE_INF version of the ordering of case 16 for all categories, with no Y
                    // clause.
                    returnned = niv == Niveau.AILE_INF && anl[ind[p]].X <= anl[ind[p + 1]].X && anl[ind[p + 4]].X <= anl[ind[p + 3]].X;
                    break;
                case 18:
                    // Laser on either AILE level, otherwise AILE_SUP with the LaserAir/Plasma
                    // negative-Y rule of case 16.
                    returnned = cat == Categorie.Laser ?
                        ((niv == Niveau.AILE_INF || niv == Niveau.AILE_SUP) && anl[ind[p]].X <= anl[ind[p + 1]].X
                        && anl[ind[p + 4]].X <= anl[ind[p + 3]].X) : (niv == Niveau.AILE_SUP && anl[ind[p]].X <= anl[ind[p + 1]].X && anl[ind[p + 4]].X <= anl[ind[p + 3]].X
                        && ((cat != Categorie.LaserAir && cat != Categorie.Plasma) || anl[ind[p]].Y < 0)
                        && ((cat != Categorie.LaserAir && cat != Categorie.Plasma) || anl[ind[p + 1]].Y < 0)
                        && ((cat != Categorie.LaserAir && cat != Categorie.Plasma) || anl[ind[p + 2]].Y < 0)
                        && ((cat != Categorie.LaserAir && cat != Categorie.Plasma) || anl[ind[p + 3]].Y < 0));
                    break;
                case 19:
                    // AILE_SUP version of the ordering of case 16 for all categories.
                    returnned = niv == Niveau.AILE_SUP && anl[ind[p]].X <= anl[ind[p + 1]].X && anl[ind[p + 4]].X <= anl[ind[p + 3]].X;
                    break;
                case 20:
                    // For OxycoupageArrondi the level must be neither AILE_SUP nor AILE_INF, while
                    // other categories need one of those two levels. Both branches then require
                    // p+1 and p+3 to share radius, X and Y within M_PRECISION.
                    returnned = cat == Categorie.OxycoupageArrondi ?
                        (((niv != Niveau.AILE_SUP && niv != Niveau.AILE_INF) || niv == Niveau.AME_ARRIERE) && Math.Abs(anl[ind[p + 1]].Radius - anl[ind[p + 3]].Radius) < VMacro.M_PRECISION && Math.Abs(anl[ind[p + 1]].X - anl[ind[p + 3]].X) < VMacro.M_PRECISION && Math.Abs(anl[ind[p + 1]].Y - anl[ind[p + 3]].Y) < VMacro.M_PRECISION) :
                        ((niv == Niveau.AILE_INF || niv == Niveau.AILE_SUP) && Math.Abs(anl[ind[p + 1]].Radius - anl[ind[p + 3]].Radius) < VMacro.M_PRECISION && Math.Abs(anl[ind[p + 1]].X - anl[ind[p + 3]].X) < VMacro.M_PRECISION && Math.Abs(anl[ind[p + 1]].Y - anl[ind[p + 3]].Y) < VMacro.M_PRECISION);
                    break;
                case 21:
                    // Same level split as case 20; the only geometric condition is a strictly
                    // positive radius on p+1, compared against zero rather than the tolerance.
                    returnned = cat == Categorie.OxycoupageArrondi ?
                        (((niv != Niveau.AILE_SUP && niv != Niveau.AILE_INF) || niv == Niveau.AME_ARRIERE) && anl[ind[p + 1]].Radius > 0) :
                        ((niv == Niveau.AILE_INF || niv == Niveau.AILE_SUP) && anl[ind[p + 1]].Radius > 0);
                    break;

                case 22:
                    // Only the Length of str is used, and it must be exactly 4. A null str would
                    // throw once the earlier conditions pass and Length is read.
                    var chaine = str;
                    // OxycoupageArrondi passes on a level other than AILE_SUP, AILE_INF and
                    // AME_ARRIERE, or on AME_ARRIERE when VMacro.Oxycoupage is neither 3 nor 9,
                    // and also needs p above both p+2 and p+3. Other categories need an AILE
                    // level. Both branches need the four-entity X ordering, p left of p+2, and
                    // spans under Shape.Length and Shape.H, not Shape.B as in cases 8 to 11.
                    returnned = cat == Categorie.OxycoupageArrondi ?
                        (((niv != Niveau.AILE_SUP && niv != Niveau.AILE_INF && niv != Niveau.AME_ARRIERE) || (niv == Niveau.AME_ARRIERE && VMacro.Oxycoupage != 3 && VMacro.Oxycoupage != 9)) && anl[ind[p]].X < anl[ind[p + 1]].X && anl[ind[p + 3]].X < anl[ind[p + 2]].X && anl[ind[p]].X < anl[ind[p + 2]].X && chaine.Length == 4
                        && anl[ind[p]].Y > anl[ind[p + 2]].Y && anl[ind[p]].Y > anl[ind[p + 3]].Y
                        && Math.Abs(anl[ind[p]].X - anl[ind[p + 1]].X) < this.Cam.Shape.Length
                        && Math.Abs(anl[ind[p]].Y - anl[ind[p + 3]].Y) < this.Cam.Shape.H) :
                        ((niv == Niveau.AILE_INF || niv == Niveau.AILE_SUP) && anl[ind[p]].X < anl[ind[p + 1]].X && anl[ind[p + 3]].X < anl[ind[p + 2]].X && anl[ind[p]].X < anl[ind[p + 2]].X && chaine.Length == 4
                        && Math.Abs(anl[ind[p]].X - anl[ind[p + 1]].X) < this.Cam.Shape.Length
                        && Math.Abs(anl[ind[p]].Y - anl[ind[p + 3]].Y) < this.Cam.Shape.H);
                    break;
                case 23:
                    // Category-independent twelve-entity test on levels other than AILE_SUP and
                    // AILE_INF. It repeats the shape conditions of the non-Laser branch of case
                    // 14, except that the Y span from p+2 to p+9 is limited by Shape.H and p+9 has
                    // no upper bound on Y.
                    returnned = ((niv != Niveau.AILE_SUP && niv != Niveau.AILE_INF) || niv == Niveau.AME_ARRIERE) && anl[ind[p]].X < anl[ind[p + 5]].X && anl[ind[p + 11]].X < anl[ind[p + 6]].X
                        && Math.Abs(anl[ind[p]].X - anl[ind[p + 5]].X) < this.Cam.Shape.Length
                        && anl[ind[p + 2]].Y > anl[ind[p + 9]].Y
                        && anl[ind[p + 3]].Y > anl[ind[p + 8]].Y
                        && anl[ind[p]].X <= anl[ind[p + 1]].X
                        && anl[ind[p + 1]].Y <= anl[ind[p + 2]].Y
                        && anl[ind[p]].Y > anl[ind[p + 11]].Y
                        && anl[ind[p]].X < anl[ind[p + 2]].X
                        && Math.Abs(anl[ind[p + 2]].Y - anl[ind[p + 9]].Y) < this.Cam.Shape.H;

                    break;
                case 24:
                    // Levels other than the two AILE levels; p+2 not right of p+3 and with a
                    // positive radius.
                    returnned = ((niv != Niveau.AILE_SUP && niv != Niveau.AILE_INF) || niv == Niveau.AME_ARRIERE) && anl[ind[p + 2]].X <= anl[ind[p + 3]].X && anl[ind[p + 2]].Radius > 0;
                    break;
                case 25:
                    // AILE_INF only: p+1 and p+3 share radius and position within M_PRECISION, and
                    // p+1 also lies within M_PRECISION of Y = 0.
                    returnned = niv == Niveau.AILE_INF && Math.Abs(anl[ind[p + 1]].Radius - anl[ind[p + 3]].Radius) < VMacro.M_PRECISION && Math.Abs(anl[ind[p + 1]].X - anl[ind[p + 3]].X) < VMacro.M_PRECISION &&
                    Math.Abs(anl[ind[p + 1]].Y - anl[ind[p + 3]].Y) < VMacro.M_PRECISION && Math.Abs(anl[ind[p + 1]].Y) < VMacro.M_PRECISION;
                    break;
                case 26:
                    // AILE_INF with any positive radius on p+1; category and position are not
                    // checked.
                    returnned = niv == Niveau.AILE_INF && anl[ind[p + 1]].Radius > 0;
                    break;
                case 27:
                    // One of four listed levels; p must be not right of p+11 and not above p+1.
                    returnned = (niv == Niveau.AILE_SUP || niv == Niveau.AILE_INF || niv == Niveau.AME_ARRIERE || niv == Niveau.AME) && anl[ind[p]].X <= anl[ind[p + 11]].X && anl[ind[p]].Y <= anl[ind[p + 1]].Y;
                    break;
                case 47:
                    // Case labels need not be in numeric order, and 47 is matched like any other.
                    // It needs p and p+1 at the same X with p below p+1, p left of p+11, and p at
                    // the same Y as p+19.
                    returnned = (niv == Niveau.AILE_SUP || niv == Niveau.AILE_INF || niv == Niveau.AME_FOND || niv == Niveau.AME_ARRIERE)
                        && Math.Abs(anl[ind[p]].X - anl[ind[p + 1]].X) < VMacro.M_PRECISION && anl[ind[p]].X < anl[ind[p + 11]].X && Math.Abs(anl[ind[p]].Y - anl[ind[p + 19]].Y) < VMacro.M_PRECISION
                        && anl[ind[p]].Y < anl[ind[p + 1]].Y;
                    break;
                case 28:
                case 29:
                case 30:
                    // Codes 28, 29 and 30 share one test: p and p+1 at the same Y, p+2 below them,
                    // and p+2 at the X midpoint of p and p+1. For example, p at X = 0 and p+1 at X
                    // = 10 need p+2 within M_PRECISION of X = 5.
                    returnned = (niv == Niveau.AILE_SUP || niv == Niveau.AILE_INF || niv == Niveau.AME_ARRIERE || niv == Niveau.AME)
                         && Math.Abs(anl[ind[p]].Y - anl[ind[p + 1]].Y) < VMacro.M_PRECISION && anl[ind[p + 2]].Y < anl[ind[p]].Y && Math.Abs(anl[ind[p + 2]].X - ((anl[ind[p]].X + anl[ind[p + 1]].X) / 2)) < VMacro.M_PRECISION;
                    break;
                case 31:
                case 32:
                case 33:
                    // Same as codes 28 to 30, but with p+2 above the line from p to p+1 instead of
                    // below it.
                    returnned = (niv == Niveau.AILE_SUP || niv == Niveau.AILE_INF || niv == Niveau.AME_ARRIERE || niv == Niveau.AME)
                         && Math.Abs(anl[ind[p]].Y - anl[ind[p + 1]].Y) < VMacro.M_PRECISION && anl[ind[p + 2]].Y > anl[ind[p]].Y && Math.Abs(anl[ind[p + 2]].X - ((anl[ind[p]].X + anl[ind[p + 1]].X) / 2)) < VMacro.M_PRECISION;
                    break;
                case 34:
                    // For OxycoupageArrondi the level must be neither AILE_SUP nor AILE_INF, or be
                    // AME_ARRIERE with VMacro.oxy or VMacro.plasma nonzero. Other categories
                    // except Laser need an AILE level. Both branches need a radius above tolerance
                    // on p+1, and the magnitudes of its X and Y strictly between M_PRECISION and
                    // Shape.Length or Shape.H.
                    returnned = cat == Categorie.OxycoupageArrondi ?
                        (((niv != Niveau.AILE_SUP && niv != Niveau.AILE_INF) || (niv == Niveau.AME_ARRIERE
                        && (VMacro.oxy != 0 || VMacro.plasma != 0)))
                        && Math.Abs(anl[ind[p + 1]].Radius) > VMacro.M_PRECISION && Math.Abs(anl[ind[p + 1]].X) > VMacro.M_PRECISION && Math.Abs(anl[ind[p + 1]].X) < this.Cam.Shape.Length
                        && Math.Abs(anl[ind[p + 1]].Y) > VMacro.M_PRECISION && Math.Abs(anl[ind[p + 1]].Y) < this.Cam.Shape.H) :
                        (cat != Categorie.Laser && (niv == Niveau.AILE_INF || niv == Niveau.AILE_SUP)
                        && Math.Abs(anl[ind[p + 1]].Radius) > VMacro.M_PRECISION && Math.Abs(anl[ind[p + 1]].X) > VMacro.M_PRECISION && Math.Abs(anl[ind[p + 1]].X) < this.Cam.Shape.Length
                        && Math.Abs(anl[ind[p + 1]].Y) > VMacro.M_PRECISION && Math.Abs(anl[ind[p + 1]].Y) < this.Cam.Shape.H);
                    break;
                case 36:
                    // Tests p, p+1, p+6 and p+7: p and p+1 share X, p+6 and p+7 share X, p and p+7
                    // share Y, and p+1 and p+6 share Y, so the four points are the corners of an
                    // axis-aligned rectangle. The branch for categories other than
                    // OxycoupageArrondi also needs AILE_SUP and cat equal to LaserAir.
                    returnned = cat == Categorie.OxycoupageArrondi ?
                        ((niv == Niveau.AILE_SUP || niv == Niveau.AILE_INF || niv == Niveau.AME_ARRIERE) && cat == Categorie.LaserAir &&
                        Math.Abs(anl[ind[p]].X - anl[ind[p + 1]].X) < VMacro.M_PRECISION && Math.Abs(anl[ind[p]].Y - anl[ind[p + 7]].Y) < VMacro.M_PRECISION && Math.Abs(anl[ind[p + 6]].X - anl[ind[p + 7]].X) < VMacro.M_PRECISION && Math.Abs(anl[ind[p + 1]].Y - anl[ind[p + 6]].Y) < VMacro.M_PRECISION) :
                        (niv == Niveau.AILE_SUP && cat == Categorie.LaserAir &&
                        Math.Abs(anl[ind[p]].X - anl[ind[p + 1]].X) < VMacro.M_PRECISION && Math.Abs(anl[ind[p]].Y - anl[ind[p + 7]].Y) < VMacro.M_PRECISION && Math.Abs(anl[ind[p + 6]].X - anl[ind[p + 7]].X) < VMacro.M_PRECISION && Math.Abs(anl[ind[p + 1]].Y - anl[ind[p + 6]].Y) < VMacro.M_PRECISION);
                    break;
                case 37:
                    // w is the larger of Shape.H and Shape.B and bounds the magnitude of Y for p+1
                    // in the Laser branch; H = 100 and B = 150 give w = 150.
                    var w = this.Cam.Shape.H;
                    if (this.Cam.Shape.B > this.Cam.Shape.H)
                        w = this.Cam.Shape.B;
                    // Laser needs AILE_SUP and p+1 with a radius and nonzero X and Y inside
                    // Shape.Length and w. LaserAir and Plasma need AILE_INF, a radius above
                    // tolerance, and both p and p+1 below zero in Y. Any other category needs only
                    // AILE_INF and the radius.
                    returnned = cat == Categorie.Laser ? niv == Niveau.AILE_SUP && Math.Abs(anl[ind[p + 1]].Radius) > VMacro.M_PRECISION && Math.Abs(anl[ind[p + 1]].X) > VMacro.M_PRECISION && Math.Abs(anl[ind[p + 1]].X) < this.Cam.Shape.Length
                        && Math.Abs(anl[ind[p + 1]].Y) > VMacro.M_PRECISION && Math.Abs(anl[ind[p + 1]].Y) < w :
                        (cat == Categorie.LaserAir || cat == Categorie.Plasma) ?
                        niv == Niveau.AILE_INF && anl[ind[p + 1]].Radius > VMacro.M_PRECISION && anl[ind[p]].Y < 0 && anl[ind[p + 1]].Y < 0 : niv == Niveau.AILE_INF && anl[ind[p + 1]].Radius > VMacro.M_PRECISION;
                    break;
                case 38:
                    // Counterpart of the LaserAir/Plasma branch of case 37, with p and p+1 at or
                    // above zero in Y and Laser also admitted.
                    returnned = niv == Niveau.AILE_INF && (cat == Categorie.LaserAir || cat == Categorie.Laser || cat == Categorie.Plasma)
                        && anl[ind[p + 1]].Radius > VMacro.M_PRECISION && anl[ind[p]].Y >= 0 && anl[ind[p + 1]].Y >= 0;
                    break;
                case 39:
                    // Laser passes on either AILE level or AME_ARRIERE with p+1 bounded as in case
                    // 37, but by Shape.H only. LaserAir and Plasma need AILE_SUP with p and p+1 at
                    // the same Y below zero. Other categories need AILE_SUP and a radius on p+1.
                    returnned = cat == Categorie.Laser ?
                        ((niv == Niveau.AILE_SUP || niv == Niveau.AILE_INF || niv == Niveau.AME_ARRIERE) && Math.Abs(anl[ind[p + 1]].Radius) > VMacro.M_PRECISION && Math.Abs(anl[ind[p + 1]].X) > VMacro.M_PRECISION
                        && Math.Abs(anl[ind[p + 1]].X) < this.Cam.Shape.Length && Math.Abs(anl[ind[p + 1]].Y) > VMacro.M_PRECISION && Math.Abs(anl[ind[p + 1]].Y) < this.Cam.Shape.H) :
                        (cat == Categorie.LaserAir || cat == Categorie.Plasma) ?
                        niv == Niveau.AILE_SUP && anl[ind[p + 1]].Radius > VMacro.M_PRECISION && Math.Abs(anl[ind[p]].Y - anl[ind[p + 1]].Y) < VMacro.M_PRECISION && anl[ind[p]].Y < 0 :
                        niv == Niveau.AILE_SUP && anl[ind[p + 1]].Radius > VMacro.M_PRECISION;
                    break;
                case 40:
                    // AILE_SUP counterpart of case 38.
                    returnned = niv == Niveau.AILE_SUP && (cat == Categorie.LaserAir || cat == Categorie.Laser || cat == Categorie.Plasma)
                        && anl[ind[p + 1]].Radius > VMacro.M_PRECISION && anl[ind[p]].Y >= 0 && anl[ind[p + 1]].Y >= 0;
                    break;
                case 41:
                    // p+1, p+4, p+7 and p+10 must share a positive radius, compared in a chain
                    // where each is within M_PRECISION of the next. The ends of the chain can
                    // therefore differ by almost three times the tolerance.
                    returnned = (niv == Niveau.AILE_SUP || niv == Niveau.AILE_INF || niv == Niveau.AME_FOND || niv == Niveau.AME || niv == Niveau.AME_ARRIERE)
                        && Math.Abs(anl[ind[p + 1]].Radius - anl[ind[p + 4]].Radius) < VMacro.M_PRECISION && Math.Abs(anl[ind[p + 4]].Radius - anl[ind[p + 7]].Radius) < VMacro.M_PRECISION
                        && Math.Abs(anl[ind[p + 7]].Radius - anl[ind[p + 10]].Radius) < VMacro.M_PRECISION && anl[ind[p + 1]].Radius > 0;
                    break;
                case 42:
                    // OxycoupageArrondi only, at any level: p+1 and p+4 both have positive radii,
                    // the radius of p+1 is larger, and p+1 lies left of p+4.
                    returnned = cat == Categorie.OxycoupageArrondi && anl[ind[p + 1]].X < anl[ind[p + 4]].X && anl[ind[p + 1]].Radius > 0 && anl[ind[p + 4]].Radius > 0 && anl[ind[p + 1]].Radius > anl[ind[p + 4]].Radius;
                    break;
                case 43:
                    // Same as case 42 with p+1 to the right of p+4.
                    returnned = cat == Categorie.OxycoupageArrondi && anl[ind[p + 1]].X > anl[ind[p + 4]].X && anl[ind[p + 1]].Radius > 0 && anl[ind[p + 4]].Radius > 0 && anl[ind[p + 1]].Radius > anl[ind[p + 4]].Radius;
                    break;
                case 44:
                    // p must be strictly left of each of p+1 through p+5, with p+1 and p+2 level
                    // in Y and p+4 and p+5 level in Y.
                    returnned = (niv == Niveau.AME_ARRIERE || niv == Niveau.AME || niv == Niveau.AILE_SUP || niv == Niveau.AILE_INF
                        || niv == Niveau.AME_FOND) && anl[ind[p]].X < anl[ind[p + 1]].X && anl[ind[p]].X < anl[ind[p + 2]].X && anl[ind[p]].X < anl[ind[p + 3]].X && anl[ind[p]].X < anl[ind[p + 4]].X
                        && anl[ind[p]].X < anl[ind[p + 5]].X && Math.Abs(anl[ind[p + 1]].Y - anl[ind[p + 2]].Y) < VMacro.M_PRECISION && Math.Abs(anl[ind[p + 4]].Y - anl[ind[p + 5]].Y) < VMacro.M_PRECISION;
                    break;
                case 45:
                    // OxycoupageArrondi on one of five levels: p right of p+13 at the same Y, p+6
                    // right of p+7 at the same Y, p below M_PRECISION in Y, and p+6 within
                    // tolerance of Y = Shape.H.
                    returnned = (niv == Niveau.AILE_INF || niv == Niveau.AILE_SUP || niv == Niveau.AME || niv == Niveau.AME_ARRIERE || niv == Niveau.AME_FOND) &&
                        cat == Categorie.OxycoupageArrondi && anl[ind[p]].X > anl[ind[p + 13]].X &&
                        Math.Abs(anl[ind[p]].Y - anl[ind[p + 13]].Y) < VMacro.M_PRECISION &&
                         anl[ind[p + 6]].X > anl[ind[p + 7]].X &&
                         anl[ind[p]].Y < VMacro.M_PRECISION &&
                         Math.Abs(anl[ind[p + 6]].Y - anl[ind[p + 7]].Y) < VMacro.M_PRECISION &&
                         Math.Abs(anl[ind[p + 6]].Y - this.Cam.Shape.H) < VMacro.M_PRECISION;
                    break;
                case 46:
                    // Like case 45, but both X comparisons need a margin of M_PRECISION, p must be
                    // above M_PRECISION in Y, and p+6 must lie away from Shape.H, which reverses
                    // the Y conditions of case 45.
                    returnned = (niv == Niveau.AILE_INF || niv == Niveau.AILE_SUP || niv == Niveau.AME || niv == Niveau.AME_ARRIERE || niv == Niveau.AME_FOND) &&
                       cat == Categorie.OxycoupageArrondi && anl[ind[p]].X > anl[ind[p + 13]].X + VMacro.M_PRECISION &&
                       Math.Abs(anl[ind[p]].Y - anl[ind[p + 13]].Y) < VMacro.M_PRECISION &&
                     anl[ind[p + 6]].X > anl[ind[p + 7]].X + VMacro.M_PRECISION &&
                     anl[ind[p]].Y > VMacro.M_PRECISION &&
                     Math.Abs(anl[ind[p + 6]].Y - anl[ind[p + 7]].Y) < VMacro.M_PRECISION &&
                     Math.Abs(anl[ind[p + 6]].Y - this.Cam.Shape.H) > VMacro.M_PRECISION;
                    break;
                case 48:
                    // Direction from p+3 to p+2 in degrees. Atan2 gets the X difference first, so
                    // 0 points along +Y and 90 along +X. For example, p+2 at (0,5) and p+3 at
                    // (0,0) give Atan2(0,5) = 0, and coincident points also give 0.
                    var angle = Math.Atan2(anl[ind[p + 2]].X - anl[ind[p + 3]].X, anl[ind[p + 2]].Y - anl[ind[p + 3]].Y) * 180 / Math.PI;
                    // Atan2 returns values from -180 to 180, so negative angles are moved into 0
                    // to 360.
                    if (angle < 0)
                        angle += 360;
                    // Exact angles 0 and 180 need p/p+1 and p+2/p+3 at the same X, p at the same Y
                    // as p+14, and p+8 at the same Y as p+9; exact 90 and 270 swap X and Y. Other
                    // angles use strict ordering instead, with the direction of the X inequalities
                    // chosen by whether the angle is below or above 180. Only an exactly zero
                    // difference reaches the aligned branches.
                    if (angle == 0 || angle == 180)
                        returnned = (niv == Niveau.AME_ARRIERE || niv == Niveau.AME || niv == Niveau.AILE_SUP || niv == Niveau.AILE_INF || niv == Niveau.AME_FOND) && Math.Abs(anl[ind[p]].X - anl[ind[p + 1]].X) < VMacro.M_PRECISION && Math.Abs(anl[ind[p + 2]].X - anl[ind[p + 3]].X) < VMacro.M_PRECISION &&
                                 Math.Abs(anl[ind[p]].Y - anl[ind[p + 14]].Y) < VMacro.M_PRECISION && Math.Abs(anl[ind[p + 8]].Y - anl[ind[p + 9]].Y) < VMacro.M_PRECISION;
                    else if (angle == 90 || angle == 270)
                        returnned = (niv == Niveau.AME_ARRIERE || niv == Niveau.AME || niv == Niveau.AILE_SUP || niv == Niveau.AILE_INF || niv == Niveau.AME_FOND) && Math.Abs(anl[ind[p]].Y - anl[ind[p + 1]].Y) < VMacro.M_PRECISION && Math.Abs(anl[ind[p + 2]].Y - anl[ind[p + 3]].Y) < VMacro.M_PRECISION &&
                                Math.Abs(anl[ind[p]].X - anl[ind[p + 14]].X) < VMacro.M_PRECISION && Math.Abs(anl[ind[p + 8]].X - anl[ind[p + 9]].X) < VMacro.M_PRECISION;
                    else if (angle > 0 && angle < 180)
                        returnned = (niv == Niveau.AME_ARRIERE || niv == Niveau.AME || niv == Niveau.AILE_SUP || niv == Niveau.AILE_INF || niv == Niveau.AME_FOND) && anl[ind[p]].X > anl[ind[p + 1]].X && anl[ind[p + 2]].X > anl[ind[p + 3]].X &&
                                anl[ind[p]].Y < anl[ind[p + 14]].Y && anl[ind[p + 8]].Y > anl[ind[p + 9]].Y;
                    else if (angle > 180 && angle < 360)
                        returnned = (niv == Niveau.AME_ARRIERE || niv == Niveau.AME || niv == Niveau.AILE_SUP || niv == Niveau.AILE_INF || niv == Niveau.AME_FOND) && anl[ind[p]].X < anl[ind[p + 1]].X && anl[ind[p + 2]].X < anl[ind[p + 3]].X &&
                                 anl[ind[p]].Y < anl[ind[p + 14]].Y && anl[ind[p + 8]].Y < anl[ind[p + 9]].Y;
                    break;
                case 49:
                    // LaserAir only, at any level: p and p+1 at the same Y with p to the left, p
                    // and p+10 at the same X, and p left of p+2. p+2 and p+8 must match in X, Y
                    // and positive radius, and p+5 and p+11 must share a positive radius.
                    returnned = cat == Categorie.LaserAir && anl[ind[p]].X < anl[ind[p + 1]].X &&
                        Math.Abs(anl[ind[p]].Y - anl[ind[p + 1]].Y) < VMacro.M_PRECISION && Math.Abs(anl[ind[p]].X - anl[ind[p + 10]].X) < VMacro.M_PRECISION &&
                        anl[ind[p]].X < anl[ind[p + 2]].X && Math.Abs(anl[ind[p + 2]].X - anl[ind[p + 8]].X) < VMacro.M_PRECISION &&
                        Math.Abs(anl[ind[p + 2]].Radius - anl[ind[p + 8]].Radius) < VMacro.M_PRECISION &&
                        anl[ind[p + 2]].Radius > 0 && Math.Abs(anl[ind[p + 2]].Y - anl[ind[p + 8]].Y) < VMacro.M_PRECISION &&
                        Math.Abs(anl[ind[p + 5]].Radius - anl[ind[p + 11]].Radius) < VMacro.M_PRECISION && anl[ind[p + 11]].Radius > 0;
                    break;
                case 50:
                    // OxycoupageArrondi limited to AME_ARRIERE, AME and AME_FOND, over 22
                    // entities. It needs p right of p+21 by more than M_PRECISION at the same Y
                    // and above M_PRECISION, p+10 right of p+11 by the same margin at the same Y,
                    // and p+10 away from Y = Shape.H.
                    returnned = (niv == Niveau.AME_ARRIERE || niv == Niveau.AME || niv == Niveau.AME_FOND) && cat == Categorie.OxycoupageArrondi && anl[ind[p]].X > anl[ind[p + 21]].X + VMacro.M_PRECISION &&
                        Math.Abs(anl[ind[p]].Y - anl[ind[p + 21]].Y) < VMacro.M_PRECISION &&
                     anl[ind[p]].Y > VMacro.M_PRECISION &&
                     anl[ind[p + 10]].X > anl[ind[p + 11]].X + VMacro.M_PRECISION &&
                     Math.Abs(anl[ind[p + 10]].Y - anl[ind[p + 11]].Y) < VMacro.M_PRECISION &&
                     Math.Abs(anl[ind[p + 10]].Y - this.Cam.Shape.H) > VMacro.M_PRECISION;
                    break;

                // Codes without a case, such as 35, negative codes or codes above 50, leave
                // returnned false.
                default:
                    break;
            }
            return returnned;
        }
        #endregion
    }
}
