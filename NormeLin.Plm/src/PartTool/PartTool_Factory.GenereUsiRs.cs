/*
 * Builds the list of machining (tooling) rows for one CAM part and merges rows that match. It
 * works in three passes. First it fills a count table, indexed by operation category and
 * sub-operation, from each feature collection of the CCam: macros, breaks, holes, notches, marks,
 * folds, contours, scribing, milling and toolpaths. Then each positive count becomes a
 * PartTool_Temp row, with up to four measured quantities and a common machining status worked out
 * from that category's features. Header-driven assembly, outline and cutting rows may be added
 * after that. Last, each row gets its tool id from the tooling table, and rows that compare equal
 * are summed into one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NormeLin.Base;
using NormeLin.Base.Tooling;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Part;
using ValvoNia.Cad;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using Usinage = NormeLin.Plm.PartTool.PartTool_Usinage;

namespace NormeLin.Plm.PartTool
{
    /// <summary>
    /// Summary description for PartTool_Factory.
    /// </summary>
    public static partial class PartTool_Factory
    {
        /// <summary>
        /// Returns the merged rows for part sPart/iPart of project sProject. usiAssembly enables
        /// the shape-size row. tblTooling is loaded for the current company when it is null.
        /// Profile_Category Pavement, Pavement3D and Pavement_Flat switch many counts between
        /// contour-based and macro/milling-based rules.
        /// </summary>
        public static List<PartTool_Temp> GenereUsiRs(CCam Cam, string sProject, string sPart, int iPart,
                    bool cutLength, bool usiAssembly,
                    Part_Row partRow = null, Tooling_Table tblTooling = null)
        {
            int i, j;
            double dQT1, dQT2, dQT3, dQT4;
            // Count table: the first index is a Sous_Usinage category and the second is a
            // sub-operation index within it. The emit loop reads categories 1 to 11 and indices
            // below lib_soususi[i].Length, so each such length must be at most 13.
            int[,] aQty = new int[12, 13];
            List<PartTool_Temp> aRows = new List<PartTool_Temp>();
            bool bSawing = false;

            // 21/04/2008 hole, macro, notch, break cutting
            foreach (var cm in Cam.Macro)
            {
                // A macro can be counted twice: once as a sawing macro, and again as cursor
                // drilling when its diameter is positive.
                if (cm.IsSawingMacro())
                {
                    aQty[(int)Usinage.Sous_Usinage.Sciage, (int)Usinage.Sciage.Macro]++;
                    bSawing = true;
                }

                if (cm.dia > 0)
                {
                    aQty[(int)Usinage.Sous_Usinage.Percage, (int)Usinage.Percage.Curseur_Macro]++;
                }
            }

            // Break cuts are counted only when no macro is a sawing macro. Each non-zero entry of
            // Break.cut adds one, so each direction contributes 0 to 2.
            if (!bSawing)
            {
                for (i = 0; i < 2; i++)
                {
                    if (Cam.Break.cut[(int)MacroDirection.Horizontal, i] != 0)
                        aQty[(int)Usinage.Sous_Usinage.Sciage, (int)Usinage.Sciage.Dehalage_Horizontal]++;
                }
                for (i = 0; i < 2; i++)
                {
                    if (Cam.Break.cut[(int)MacroDirection.Vertical, i] != 0)
                        aQty[(int)Usinage.Sous_Usinage.Sciage, (int)Usinage.Sciage.Dehalage_Vertical]++;
                }
            }

            // Quantify receives the table by ref and receives each hole's type, so the drilling
            // counts are keyed by hole type.
            for (i = 0; i < Cam.Hole.Count; i++)
                Quantify(Cam.Hole[i].Type, ref aQty);

            // These assignments come after the hole pass, so they overwrite whatever earlier
            // passes left in the mortise, frame and macro slots. Cadre starts from the Grugeage
            // count.
            aQty[(int)Usinage.Sous_Usinage.Mortaisage, (int)Usinage.Mortaisage.Mortaise] = 0;
            aQty[(int)Usinage.Sous_Usinage.Mortaisage, (int)Usinage.Mortaisage.Cadre] = Cam.Grugeage.Count;
            aQty[(int)Usinage.Sous_Usinage.Mortaisage, (int)Usinage.Mortaisage.Macro] = 0;

            // 09/01/2008 rajout des macro en mortaisage
            if (Cam.Shape.Category != Profile_Category.Pavement && Cam.Shape.Category != Profile_Category.Pavement3D && Cam.Shape.Category != Profile_Category.Pavement_Flat)
            {
                // Only non-pavement parts classify their non-sawing macros. Cadre goes to the
                // macro slot, both Logement_Timide types go to Lntm, and every other type goes to
                // Mortaise. Lntm is added to, not reset.
                for (int iMacro = 0; iMacro < Cam.Macro.Count; iMacro++)
                {
                    if (!Cam.Macro[iMacro].IsSawingMacro())
                    {
                        if (Cam.Macro[iMacro].type == MacroType.Cadre)
                            aQty[(int)Usinage.Sous_Usinage.Mortaisage, (int)Usinage.Mortaisage.Macro] = aQty[(int)Usinage.Sous_Usinage.Mortaisage, (int)Usinage.Mortaisage.Macro] + 1;
                        else if (Cam.Macro[iMacro].type == MacroType.Logement_Timide || Cam.Macro[iMacro].type == MacroType.Logement_Timide_Monte)
                            aQty[(int)Usinage.Sous_Usinage.Mortaisage, (int)Usinage.Mortaisage.Lntm] = aQty[(int)Usinage.Sous_Usinage.Mortaisage, (int)Usinage.Mortaisage.Lntm] + 1;
                        else
                            aQty[(int)Usinage.Sous_Usinage.Mortaisage, (int)Usinage.Mortaisage.Mortaise] = aQty[(int)Usinage.Sous_Usinage.Mortaisage, (int)Usinage.Mortaisage.Mortaise] + 1;
                    }
                }
            }

            // Notch and serpentine-path counts are plain assignments from collection sizes,
            // replacing any earlier value.
            aQty[(int)Usinage.Sous_Usinage.Mortaisage, (int)Usinage.Mortaisage.Notch] = Cam.Notch.Count;
            aQty[(int)Usinage.Sous_Usinage.Mortaisage, (int)Usinage.Mortaisage.Chemin_De_Serpent] = Cam.Path.Count;

            // Marks are counted through Quantify by their Process value, which the emit loop later
            // compares with j when summing text lengths.
            for (i = 0; i < Cam.Mark.Count; i++)
                Quantify(Cam.Mark[i].Process, ref aQty);

            // Folds with zero angle are ignored. Every MacroFold entry then adds one more fold,
            // with no angle test.
            for (i = 0; i < Cam.Fold.Count; i++)
            {
                if (Cam.Fold[i].Angle != 0)
                    aQty[(int)Usinage.Sous_Usinage.Pliage, (int)Usinage.Pliage.Pli]++;
            }
            aQty[(int)Usinage.Sous_Usinage.Pliage, (int)Usinage.Pliage.Pli] += Cam.MacroFold.Count;

            // Pavement parts count each outer contour segment as an arc when its radius is
            // positive and as a straight segment otherwise. Inner contour (Inline) segments use
            // the bead slots instead.
            if (Cam.Shape.Category == Profile_Category.Pavement || Cam.Shape.Category == Profile_Category.Pavement3D || Cam.Shape.Category == Profile_Category.Pavement_Flat)
            {
                for (i = 0; i < Cam.Outline.Count; i++)
                {
                    if (Cam.Outline[i].Radius > 0)
                        aQty[(int)Usinage.Sous_Usinage.Contournage, (int)Usinage.Contournage.Arc_Panel]++;
                    else
                        aQty[(int)Usinage.Sous_Usinage.Contournage, (int)Usinage.Contournage.Droite_Panel]++;


                    // A positive chamfer other than Left or Right is counted under the Angle
                    // category, not under the left or right chamfer slots.
                    if (Cam.Outline[i].Chamfer > 0)
                    {
                        if (Cam.Outline[i].Chamfer == ContourChamfer.Left)
                            aQty[(int)Usinage.Sous_Usinage.Chanfrein_Conducteur, (int)Usinage.Chanfrein_Conducteur.Gauche]++;
                        else if (Cam.Outline[i].Chamfer == ContourChamfer.Right)
                            aQty[(int)Usinage.Sous_Usinage.Chanfrein_Conducteur, (int)Usinage.Chanfrein_Conducteur.Droite]++;
                        else
                            aQty[(int)Usinage.Sous_Usinage.Angle, (int)Usinage.Angle.Angle]++;
                    }
                }
                for (i = 0; i < Cam.Inline.Count; i++)
                {
                    if (Cam.Inline[i].Radius > 0)
                        aQty[(int)Usinage.Sous_Usinage.Contournage, (int)Usinage.Contournage.Arc_Bead]++;
                    else
                        aQty[(int)Usinage.Sous_Usinage.Contournage, (int)Usinage.Contournage.Droite_Bead]++;


                    if (Cam.Inline[i].Chamfer > 0)
                    {
                        if (Cam.Inline[i].Chamfer == ContourChamfer.Left)
                            aQty[(int)Usinage.Sous_Usinage.Chanfrein_Conducteur, (int)Usinage.Chanfrein_Conducteur.Gauche]++;
                        else if (Cam.Inline[i].Chamfer == ContourChamfer.Right)
                            aQty[(int)Usinage.Sous_Usinage.Chanfrein_Conducteur, (int)Usinage.Chanfrein_Conducteur.Droite]++;
                        else
                            aQty[(int)Usinage.Sous_Usinage.Angle, (int)Usinage.Angle.Angle]++;
                    }
                }
            }

            // Only unknown blocs whose name equals this exact bloc name are counted as labelling.
            // Other unknown blocs are ignored.
            for (i = 0; i < Cam.Unknown.Count; i++)
            {
                if (Cam.Unknown[i].GetBloc() == "KBM_LA01")
                    aQty[(int)Usinage.Sous_Usinage.Etiquetage, (int)Usinage.Etiquetage.Etiquetage_Bloc]++;
            }
            for (i = 0; i < Cam.Scribing.Count; i++)
                aQty[(int)Usinage.Sous_Usinage.Scribage, (int)Usinage.Scribage.Scribage]++;

            // Milling paths count only when chamfered Left or Right. Every toolpath counts on the
            // left-chamfer slot whatever its shape.
            for (i = 0; i < Cam.Milling.Count; i++)
            {
                if (Cam.Milling[i].Chamfer == PathChamfer.Left)
                    aQty[(int)Usinage.Sous_Usinage.Chanfrein_Conducteur, (int)Usinage.Chanfrein_Conducteur.Gauche]++;
                else if (Cam.Milling[i].Chamfer == PathChamfer.Right)
                    aQty[(int)Usinage.Sous_Usinage.Chanfrein_Conducteur, (int)Usinage.Chanfrein_Conducteur.Droite]++;
            }
            for (i = 0; i < Cam.Toolpath.Count; i++)
                aQty[(int)Usinage.Sous_Usinage.Chanfrein_Conducteur, (int)Usinage.Chanfrein_Conducteur.Gauche]++;

            // Set once the first Contournage row of a pavement part has received its
            // closed-contour count, so later Contournage rows keep QT1 at 0.
            bool bMacroUsi = false;

            PartCopingType type;
            PartMacroPosition sawingPosition;
            int dX, dY;

            double dSize;

            // Machining status for the row being built. It is 0 by default, a common status value
            // when all relevant features agree, -1 when they differ, and -2 when a sentinel search
            // found no matching feature.
            int iUsin = 0;

            bool bUsiCurseur;

            // Category 0 is never emitted. Within a category, j runs from the last sub-operation
            // down to 0, so the row order follows descending indices, and the first Contournage
            // row handled is the one with the highest index.
            for (i = 1; i < 12; i++)
            {
                for (j = Usinage.lib_soususi[i].Length - 1; j >= 0; j--)
                {
                    if (aQty[i, j] > 0)
                    {
                        // Quantities and status are reset for each emitted row. A category block
                        // below that does not apply leaves the row at status 0 and zero
                        // quantities.
                        iUsin = 0;
                        dQT1 = 0;
                        dQT2 = 0;
                        dQT3 = 0;
                        dQT4 = 0;

                        if (i == (int)Usinage.Sous_Usinage.Mortaisage && (Cam.Path.Count > 0 || Cam.Macro.Count > 0 || Cam.Notch.Count > 0 || Cam.Grugeage.Count > 0))
                        {
                            if (Cam.Shape.Category != Profile_Category.Pavement && Cam.Shape.Category != Profile_Category.Pavement3D && Cam.Shape.Category != Profile_Category.Pavement_Flat)
                            {
                                // Enum.Parse on the numeric string of j yields the PartCopingType
                                // with underlying value j. Coping types must therefore share the
                                // index order of the mortise sub-operations.
                                type = (PartCopingType)Enum.Parse(typeof(PartCopingType), j.ToString());
                                dX = 0;
                                dY = 0;

                                // ComputeCopingData gives two double quantities and two integer
                                // values, which are stored as QT3 and QT4.
                                Cam.ComputeCopingData(out dQT1, out dQT2, out dX, out dY, type);

                                dQT3 = dX;
                                dQT4 = dY;
                            }
                        }

                        // Status for mortise rows: if all macros share one status, that status
                        // stands, and a single differing macro gives -1. The notch check runs only
                        // when the macro result is not -1. Its common status then replaces the
                        // macro one, so macros all at 2 with notches all at 0 give 0.
                        if (i == (int)Usinage.Sous_Usinage.Mortaisage && Cam.Shape.Category != Profile_Category.Pavement && Cam.Shape.Category != Profile_Category.Pavement3D && Cam.Shape.Category != Profile_Category.Pavement_Flat)
                        {
                            // 21/04/2008 macro = bloc
                            if (Cam.Macro != null && Cam.Macro.Count > 0)
                            {
                                iUsin = Convert.ToInt32(Cam.Macro[0].status);
                                for (int iMacro = 1; iMacro < Cam.Macro.Count; iMacro++)
                                {
                                    if (Convert.ToInt32(Cam.Macro[iMacro].status) != iUsin)
                                    {
                                        iUsin = -1;
                                        break;
                                    }
                                }
                            }
                            if (Cam.Notch != null && Cam.Notch.Count > 0 && iUsin >= 0)
                            {
                                iUsin = Convert.ToInt32(Cam.Notch[0].status);
                                for (int iNotch = 1; iNotch < Cam.Notch.Count; iNotch++)
                                {
                                    if (Convert.ToInt32(Cam.Notch[iNotch].status) != iUsin)
                                    {
                                        iUsin = -1;
                                        break;
                                    }
                                }
                            }
                        }

                        // 21/04/2008 B1 is sawing library, but we don't know if Horizontal or Vertical, and we don't have value for the head
                        if (i == (int)Usinage.Sous_Usinage.Sciage && j == (int)Usinage.Sciage.Macro && Cam.Macro.Count > 0 && Cam.Shape.Category != Profile_Category.Pavement && Cam.Shape.Category != Profile_Category.Pavement3D && Cam.Shape.Category != Profile_Category.Pavement_Flat)
                        {
                            bUsiCurseur = false;
                            for (int iMacro = 0; iMacro < Cam.Macro.Count; iMacro++)
                            {

                                if (Cam.Macro[iMacro].IsSawingMacro())
                                {
                                    // 16/09/2010 use Macro to get macro position from toolingdb
                                    sawingPosition = ValvoNia.Cad.Cam3D.Toolings.PartMacro.GetPosition(Cam.Macro[iMacro].nom, PartMacroType.SAWING);

                                    if (sawingPosition == PartMacroPosition.TOP)
                                        dQT1 = dQT1 + Cam.Macro[iMacro].CutCountForSawingMacro(Cam.Shape.H);
                                    else if (sawingPosition == PartMacroPosition.BOTTOM)
                                        dQT2 = dQT2 + Cam.Macro[iMacro].CutCountForSawingMacro(Cam.Shape.H);


                                    // The first sawing macro fixes the reference status. The break
                                    // on a mismatch also stops the cut-count sums, so QT1 and QT2
                                    // then cover only the macros before and including the
                                    // differing one.
                                    if (!bUsiCurseur)
                                    {
                                        iUsin = Convert.ToInt32(Cam.Macro[iMacro].status);
                                        bUsiCurseur = true;
                                    }

                                    if (Convert.ToInt32(Cam.Macro[iMacro].status) != iUsin)
                                    {
                                        iUsin = -1;
                                        break;
                                    }
                                }
                            }
                        }

                        // 21/04/2008 Marking
                        if (i == (int)Usinage.Sous_Usinage.Marquage && Cam.Mark.Count > 0)
                        {
                            iUsin = (int)Cam.Mark[0].Status;
                            if (iUsin == -1 || iUsin == -2)
                                iUsin = 0;

                            for (int iMark = 1; iMark < Cam.Mark.Count; iMark++)
                            {
                                int iMarkUsin = (int)Cam.Mark[iMark].Status;
                                if (iMarkUsin == -1 || iMarkUsin == -2)
                                    iMarkUsin = 0;

                                if (iMarkUsin != iUsin)
                                {
                                    iUsin = -1;
                                    break;
                                }
                            }
                        }

                        // 17/05/2010 deduce hole usi from hole type and status from DuctRoll
                        if (i == (int)Usinage.Sous_Usinage.Percage && Cam.Hole.Count > 0)
                        {
                            iUsin = -2;
                            for (int iHole = 0; iHole < Cam.Hole.Count; iHole++)
                            {
                                if ((int)Cam.Hole[iHole].Type == Usinage.lib_soususi[(int)Usinage.Sous_Usinage.Percage][j].Code)
                                {
                                    if (iUsin == -2)
                                        iUsin = Convert.ToInt32(Cam.Hole[iHole].Status);
                                    else
                                        if (Convert.ToInt32(Cam.Hole[iHole].Status) != iUsin)
                                    {
                                        iUsin = -1;
                                        break;
                                    }
                                }
                            }
                        }

                        // 25/06/2011 added test on Usi_Pliage to avoid indexOutOfBoundException
                        if (i == (int)Usinage.Sous_Usinage.Pliage && Cam.Fold.Count > 0 && iUsin != -1)
                        {
                            iUsin = -2;
                            for (int iFold = 0; iFold < Cam.Fold.Count; iFold++)
                            {
                                if (Cam.Fold[iFold].Angle != 0)
                                {
                                    if (iUsin == -2)
                                        iUsin = Convert.ToInt32(Cam.Fold[iFold].Status);
                                    else if (Convert.ToInt32(Cam.Fold[iFold].Status) != iUsin)
                                    {
                                        iUsin = -1;
                                        break;
                                    }
                                }
                            }
                        }

                        // When macro folds exist, their common status replaces the result of the
                        // fold block above rather than being combined with it.
                        if (i == (int)Usinage.Sous_Usinage.Pliage && Cam.MacroFold.Count > 0)
                        {
                            iUsin = -2;
                            for (int iFold = 0; iFold < Cam.MacroFold.Count; iFold++)
                            {
                                if (iUsin == -2)
                                    iUsin = Convert.ToInt32(Cam.MacroFold[iFold].status);
                                else if (Convert.ToInt32(Cam.MacroFold[iFold].status) != iUsin)
                                {
                                    iUsin = -1;
                                    break;
                                }
                            }
                        }

                        // Every scribing path takes part in the scribing status. The first one
                        // sets the reference and any differing status gives -1.
                        if (i == (int)Usinage.Sous_Usinage.Scribage && Cam.Scribing.Count > 0)
                        {
                            iUsin = -2;
                            for (int iScribing = 0; iScribing < Cam.Scribing.Count; iScribing++)
                            {
                                if (iUsin == -2)
                                    iUsin = Convert.ToInt32(Cam.Scribing[iScribing].Status);
                                else if (Convert.ToInt32(Cam.Scribing[iScribing].Status) != iUsin)
                                {
                                    iUsin = -1;
                                    break;
                                }
                            }
                        }

                        // Chamfer status: only left- or right-chamfered milling paths set or test
                        // the status. Toolpaths continue from the same value unless it is already
                        // -1, so milling paths at 2 and toolpaths at 2 give 2.
                        if (i == (int)Usinage.Sous_Usinage.Chanfrein_Conducteur)
                        {
                            if (Cam.Milling.Count > 0 || Cam.Toolpath.Count > 0)
                            {
                                iUsin = -2;
                                for (int iMilling = 0; iMilling < Cam.Milling.Count; iMilling++)
                                {
                                    if (   Cam.Milling[iMilling].Chamfer == PathChamfer.Left
                                        || Cam.Milling[iMilling].Chamfer == PathChamfer.Right)
                                    {
                                        if (iUsin == -2)
                                            iUsin = Convert.ToInt32(Cam.Milling[iMilling].Status);
                                        else if (Convert.ToInt32(Cam.Milling[iMilling].Status) != iUsin)
                                        {
                                            iUsin = -1;
                                            break;
                                        }
                                    }

                                }
                                if (iUsin != -1)
                                {
                                    for (int iToolpath = 0; iToolpath < Cam.Toolpath.Count; iToolpath++)
                                    {
                                        if (iUsin == -2)
                                            iUsin = Convert.ToInt32(Cam.Toolpath[iToolpath].Status);
                                        else if (Convert.ToInt32(Cam.Toolpath[iToolpath].Status) != iUsin)
                                        {
                                            iUsin = -1;
                                            break;
                                        }
                                    }
                                }
                            }
                        }

                        // 25/05/2010 added marquage
                        if (i == (int)Usinage.Sous_Usinage.Marquage && Cam.Mark.Count > 0)
                        {
                            for (int iMark = 0; iMark < Cam.Mark.Count; iMark++)
                            {
                                if ((int)Cam.Mark[iMark].Process == j)
                                {
                                    dQT1 = dQT1 + Cam.Mark[iMark].Text.Length;
                                }
                            }
                        }

                        // On pavement parts, the Angle row adds the inner contour's left and/or
                        // right chamfer perimeter to QT2. Which sides are added depends on j
                        // matching the Les_Deux, Gauche or Droite values of Chanfrein_Conducteur.
                        if (i == (int)Usinage.Sous_Usinage.Angle)
                        {
                            if (Cam.Shape.Category == Profile_Category.Pavement || Cam.Shape.Category == Profile_Category.Pavement3D || Cam.Shape.Category == Profile_Category.Pavement_Flat)
                            {
                                {
                                    if (j == (int)Usinage.Chanfrein_Conducteur.Les_Deux || j == (int)Usinage.Chanfrein_Conducteur.Gauche)
                                    {
                                        dQT2 = dQT2 + Cam.GetPerimetreEx(Cam.Inline, Niveau.undefined, (int)PathChamfer.Left);
                                    }
                                    if (j == (int)Usinage.Chanfrein_Conducteur.Les_Deux || j == (int)Usinage.Chanfrein_Conducteur.Droite)
                                    {
                                        dQT2 = dQT2 + Cam.GetPerimetreEx(Cam.Inline, Niveau.undefined, (int)PathChamfer.Right);
                                    }

                                    int iPrecCont = 0;
                                    // For each outer segment with an angle chamfer (positive but
                                    // neither Left nor Right), the length of the following segment
                                    // is added. The last segment wraps to the first.
                                    for (int iCont = 0; iCont < Cam.Outline.Count; iCont++)
                                    {
                                        CamContour ctr = Cam.Outline[iCont];
                                        CamContour ctrNext;

                                        if (iCont == Cam.Outline.Count - 1)
                                            ctrNext = Cam.Outline[0];
                                        else
                                            ctrNext = Cam.Outline[iCont + 1];


                                        if (ctr.Chamfer > 0 && ctr.Chamfer != ContourChamfer.Left && ctr.Chamfer != ContourChamfer.Right)
                                        {
                                            // For an arc, the sweep is EndAngle minus StartAngle,
                                            // raised by 360 until positive, and its length is
                                            // π·r·sweep/180. For example, start 270 and end 0 give
                                            // -270, then 90, which with radius 10 gives about
                                            // 15.71. The arc segment is then skipped, so it is not
                                            // measured twice.
                                            if (ctrNext.Radius != 0)
                                            {
                                                dSize = (double)(ctrNext.EndAngle - ctrNext.StartAngle);
                                                while (dSize <= 0)
                                                    dSize += 360;

                                                dQT2 = dQT2 + (float)(Math.PI * ctrNext.Radius * dSize / 180);
                                                iCont = iCont + 1;
                                            }
                                            else
                                            {
                                                // For a straight segment, the length is the distance
                                                // from this segment's point to the next one's. The
                                                // result goes through float, so QT2 carries single
                                                // precision.
                                                dQT2 = dQT2 + (float)Math.Sqrt(Math.Pow(ctr.X - ctrNext.X, 2) + Math.Pow(ctr.Y - ctrNext.Y, 2));
                                            }
                                        }
                                    }

                                    iPrecCont = 0;
                                    // The inner contour holds several closed loops, each ending on
                                    // a segment flagged End. iPrecCont holds the index of the
                                    // current loop's first segment, so an End segment is measured
                                    // toward that first segment before iPrecCont moves past it.
                                    for (int iCont = 0; iCont < Cam.Inline.Count; iCont++)
                                    {
                                        CamContour ctr = Cam.Inline[iCont];
                                        CamContour ctrNext;

                                        if (ctr.End == true)
                                        {
                                            ctrNext = Cam.Inline[iPrecCont];
                                            iPrecCont = iCont + 1;
                                        }
                                        else
                                        {
                                            // A final segment without an End flag also closes back
                                            // to the first segment of its loop.
                                            if (iCont == Cam.Inline.Count - 1)
                                                ctrNext = Cam.Inline[iPrecCont];
                                            else
                                                ctrNext = Cam.Inline[iCont + 1];
                                        }

                                        if (ctr.Chamfer > 0 && ctr.Chamfer != ContourChamfer.Left && ctr.Chamfer != ContourChamfer.Right)
                                        {
                                            if (ctrNext.Radius != 0)
                                            {
                                                dSize = (double)(ctrNext.EndAngle - ctrNext.StartAngle);
                                                while (dSize <= 0)
                                                    dSize += 360; //circle

                                                dQT2 = dQT2 + (float)(Math.PI * ctrNext.Radius * dSize / 180);
                                                iCont = iCont + 1;
                                            }
                                            else
                                            {
                                                dQT2 = dQT2 + (float)Math.Sqrt(Math.Pow(ctr.X - ctrNext.X, 2) + Math.Pow(ctr.Y - ctrNext.Y, 2));
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // Scribing QT2 adds the path lengths of levels 0, 1 and 2, and QT4 is the
                        // length at the GLASS level. Each scribing element counted below must be a
                        // CamBNiv, or the cast throws.
                        if (i == (int)Usinage.Sous_Usinage.Scribage && Cam.Scribing.Count > 0)
                        {
                            for (int iScribing = 0; iScribing < 3; iScribing++)
                            {
                                dQT2 = dQT2 + Cam.GetPathLen(Cam.Scribing, (Niveau)iScribing, (int)PathChamfer.undefined);
                            }
                            dQT4 = Cam.GetPathLen(Cam.Scribing, Niveau.GLASS, (int)PathChamfer.undefined);

                            // Each Normal-status path end counts one path: on the GLASS level it
                            // goes to QT3, otherwise to QT1.
                            for (int iScribing = 0; iScribing < Cam.Scribing.Count; iScribing++)
                            {
                                if (Cam.Scribing[iScribing].End == true && Cam.Scribing[iScribing].Status == PathStatus.Normal)
                                {
                                    if (((CamBNiv)Cam.Scribing[iScribing]).niv == Niveau.GLASS)
                                        dQT3 = dQT3 + 1;
                                    else
                                        dQT1 = dQT1 + 1;
                                }
                            }
                            //rajout de 1
                            if (Cam.Scribing.Count > 0)
                            {
                                // A trailing Normal segment without an End flag is an open last
                                // path, so it is counted once more. For example, End flags on
                                // segments 2 and 5 of a 7-segment list give 3 paths.
                                if (Cam.Scribing[Cam.Scribing.Count - 1].Status == PathStatus.Normal && Cam.Scribing[Cam.Scribing.Count - 1].End != true)
                                {
                                    if (((CamBNiv)Cam.Scribing[Cam.Scribing.Count - 1]).niv == Niveau.GLASS)
                                        dQT3 = dQT3 + 1;
                                    else
                                        dQT1 = dQT1 + 1;
                                }
                            }
                        }

                        // 17/05/2010 in case of coping parts, we must add inline count to remove(j+1) and replace(j+1) qty
                        if (i == (int)Usinage.Sous_Usinage.Chanfrein_Conducteur)
                        {
                            if (Cam.Shape.Category == Profile_Category.Pavement || Cam.Shape.Category == Profile_Category.Pavement3D || Cam.Shape.Category == Profile_Category.Pavement_Flat)
                            {
                                if (j == (int)Usinage.Chanfrein_Conducteur.Gauche || j == (int)Usinage.Chanfrein_Conducteur.Les_Deux)
                                {
                                    dQT2 = dQT2 + Cam.GetPerimetreEx(Cam.Inline, Niveau.undefined, (int)PathChamfer.Left);
                                }
                                if (j == (int)Usinage.Chanfrein_Conducteur.Droite || j == (int)Usinage.Chanfrein_Conducteur.Les_Deux)
                                {
                                    dQT2 = dQT2 + Cam.GetPerimetreEx(Cam.Inline, Niveau.undefined, (int)PathChamfer.Right);
                                }

                                for (int iCont = 0; iCont < Cam.Inline.Count; iCont++)
                                {
                                    CamContour ctr = Cam.Inline[iCont];

                                    if (ctr.End == true)
                                    {
                                        if ((j == (int)Usinage.Chanfrein_Conducteur.Gauche || j == (int)Usinage.Chanfrein_Conducteur.Les_Deux) && ctr.Chamfer == ContourChamfer.Left)
                                        {
                                            dQT1 = dQT1 + 1;
                                        }

                                        if ((j == (int)Usinage.Chanfrein_Conducteur.Droite || j == (int)Usinage.Chanfrein_Conducteur.Les_Deux) && ctr.Chamfer == ContourChamfer.Right)
                                        {
                                            dQT1 = dQT1 + 1;
                                        }
                                    }
                                }
                                // The else-if adds at most one for the trailing loop, and a
                                // segment holds a single chamfer side, so Les_Deux cannot count it
                                // twice.
                                if (Cam.Inline.Count > 0 && Cam.Inline[Cam.Inline.Count - 1].End != true)
                                {
                                    if ((j == (int)Usinage.Chanfrein_Conducteur.Gauche || j == (int)Usinage.Chanfrein_Conducteur.Les_Deux) && Cam.Inline[Cam.Inline.Count - 1].Chamfer == ContourChamfer.Left)
                                    {
                                        dQT1 = dQT1 + 1;
                                    }
                                    else if ((j == (int)Usinage.Chanfrein_Conducteur.Droite || j == (int)Usinage.Chanfrein_Conducteur.Les_Deux) && Cam.Inline[Cam.Inline.Count - 1].Chamfer == ContourChamfer.Right)
                                    {
                                        dQT1 = dQT1 + 1;
                                    }
                                }
                            }
                            else
                            {
                                // 17/05/2010 we need also to add the chamfer margin on interior corners
                                if (Cam.Milling.Count > 0)
                                {
                                    if (j == (int)Usinage.Chanfrein_Conducteur.Gauche || j == (int)Usinage.Chanfrein_Conducteur.Les_Deux)
                                    {
                                        dQT2 = dQT2 + Cam.GetPathLen(Cam.Milling, Niveau.undefined, (int)PathChamfer.Left);
                                    }
                                    if (j == (int)Usinage.Chanfrein_Conducteur.Droite || j == (int)Usinage.Chanfrein_Conducteur.Les_Deux)
                                    {
                                        dQT2 = dQT2 + Cam.GetPathLen(Cam.Milling, Niveau.undefined, (int)PathChamfer.Right);
                                    }

                                    // This works like the inline count: only Normal milling paths
                                    // of the requested side count. The trailing segment closes the
                                    // last path even when it is not flagged End.
                                    for (int iMilling = 0; iMilling < Cam.Milling.Count; iMilling++)
                                    {
                                        CamPath pth = Cam.Milling[iMilling];

                                        if (pth.End == true)
                                        {
                                            if (pth.Status == PathStatus.Normal && (((j == (int)Usinage.Chanfrein_Conducteur.Gauche || j == (int)Usinage.Chanfrein_Conducteur.Les_Deux) && pth.Chamfer == PathChamfer.Left)
                                                || ((j == (int)Usinage.Chanfrein_Conducteur.Droite || j == (int)Usinage.Chanfrein_Conducteur.Les_Deux) && pth.Chamfer == PathChamfer.Right)))
                                            {
                                                dQT1 = dQT1 + 1;
                                            }
                                        }
                                    }
                                    if (Cam.Milling.Count > 0 && Cam.Milling[Cam.Milling.Count - 1].End != true)
                                    {
                                        if (Cam.Milling[Cam.Milling.Count - 1].Status == PathStatus.Normal && (((j == (int)Usinage.Chanfrein_Conducteur.Gauche || j == (int)Usinage.Chanfrein_Conducteur.Les_Deux) && Cam.Milling[Cam.Milling.Count - 1].Chamfer == PathChamfer.Left)
                                            || ((j == (int)Usinage.Chanfrein_Conducteur.Droite || j == (int)Usinage.Chanfrein_Conducteur.Les_Deux) && Cam.Milling[Cam.Milling.Count - 1].Chamfer == PathChamfer.Right)))
                                        {
                                            dQT1 = dQT1 + 1;
                                        }
                                    }
                                }
                            }

                            // Toolpath lengths are added to QT2 for every chamfer row, on pavement
                            // and non-pavement parts alike, and whatever the side of j.
                            if (Cam.Toolpath.Count > 0)
                            {
                                dQT2 = dQT2 + CCam.Length(Cam.Toolpath);
                            }
                        }

                        // On pavement parts, only the first Contournage row handled gets QT1. It
                        // is 1 for the outer contour when one exists, plus one per inner segment
                        // whose GetEnd is true, which gives the number of closed contours.
                        if (i == (int)Usinage.Sous_Usinage.Contournage)
                        {
                            if (bMacroUsi == false)
                            {
                                if (Cam.Shape.Category == Profile_Category.Pavement || Cam.Shape.Category == Profile_Category.Pavement3D || Cam.Shape.Category == Profile_Category.Pavement_Flat)
                                {
                                    dQT1 = Cam.Outline.Count > 0 ? 1 : 0;

                                    for (int iCont = 0; iCont < Cam.Inline.Count; iCont++)
                                    {
                                        CamContour ctr = Cam.Inline[iCont];

                                        // 28/11/2006 value of field fEnd of beadcontour is instead of bCreated (if polyline = true, fEnd is always true)
                                        if (ctr.GetEnd())
                                            dQT1 = dQT1 + 1;
                                    }
                                    bMacroUsi = true;
                                }
                            }
                        }

                        // The row carries the count from the table, the measured quantities, the
                        // common status and the tool correspondence of sub-operation j. The tool
                        // id itself is resolved during the merge below.
                        PartTool_Temp row = new PartTool_Temp();

                        row.PCE_NAM = sPart;
                        row.PCE_ID = iPart;
                        row.PTO_STD = 0;

                        row.PTO_QTY = aQty[i, j];
                        row.PTO_QT1 = dQT1;
                        row.PTO_QT2 = dQT2;
                        row.PTO_QT3 = dQT3;
                        row.PTO_QT4 = dQT4;
                        row.PTO_STD = 0;
                        row.PTO_USI = iUsin;
                        row.TOL_COR = Usinage.lib_soususi[i][j].Correspondance;
                        row.COM_NAM = sProject;
                        
                        //rajout des data usinage
                        aRows.Add(row);
                    }
                }
            }

            // 21/02/2012 [3108]
            if (usiAssembly && Cam.ReadHead("$ShapeX").ToDouble() > 0 && Cam.ReadHead("$ShapeY").ToDouble() > 0)
            {
                {
                    PartTool_Temp row = new PartTool_Temp();
                    row.PCE_ID = iPart;
                    row.PCE_NAM = sPart;
                    row.PTO_STD = 0;
                    row.PTO_QTY = 1;
                    row.PTO_QT1 = Cam.ReadHead("$ShapeX").ToDouble();
                    row.PTO_QT2 = Cam.ReadHead("$ShapeY").ToDouble();
                    row.PTO_QT3 = 0;
                    row.PTO_QT4 = 0;
                    row.PTO_USI = iUsin;
                    row.TOL_COR = 13;
                    row.COM_NAM = sProject;

                    aRows.Add(row);
                }
            }

            // The caller may pass a tooling table so the same one is reused; otherwise the current
            // company's table is loaded here.
            if (tblTooling == null) tblTooling = Tooling_Factory.GetToolingForCompany(CurrentCompany.ID);
            

            // 14/01/2017 [22169] added cutting=contournage+decoupe (for straight bars) and cutting+internal=decoupe (for straight stick panel)
            if (  Cam.ReadHead("$OtherInfo[2]") == "Straight" //Parcclose
                || Cam.Shape.Category == Profile_Category.Pavement || Cam.Shape.Category == Profile_Category.Pavement3D || Cam.Shape.Category == Profile_Category.Pavement_Flat
                || Cam.ReadHead("$OtherInfo[2]") == "StraightPanel" //TechnoStick
                || Cam.ReadHead("$OtherInfo[2]") == "Square" //Sunscreen
                )
            {
                //contournage linéaire
                if (Cam.Outline.Count() == 0)
                {
                    // If the company's outline tool is not found in the table, no row is added.
                    Tooling_Row toolLin = tblTooling.FindPrimaryKey(CurrentCompany.UsiOutline);
                    if (toolLin != null)
                    {
                        PartTool_Temp row = new PartTool_Temp();

                        row.COM_NAM = sProject;
                        row.PCE_NAM = sPart;
                        row.PCE_ID = iPart;
                        row.TOL_COR = ObjectExtensions.ToInt32(toolLin.TOL_COR);

                        row.PTO_QTY = 4;
                        row.PTO_QT1 = 0;
                        row.PTO_QT2 = 0;
                        row.PTO_QT3 = 0;
                        row.PTO_QT4 = 0;
                        row.PTO_STD = 99;

                        aRows.Add(row);
                    }
                }
            }
            else
            {
                // Other parts look for a row that already has this specific correspondence. The
                // cutting row below is added only when none exists and the part has no breaks.
                bool bFound = false;
                foreach(PartTool_Temp tmp in aRows)
                {
                    if (ObjectExtensions.ToInt32(tmp.TOL_COR) == 262145)
                    {
                        bFound = true;
                        break;
                    }
                }

                // 18/07/2017 [22806] decoupe for marking and etching
                if (Cam.Break.Count() == 0 && bFound == false)
                {
                    // The cutting row uses the company's cutting tool with quantity 1 and PTO_STD
                    // 99, and is skipped if that tool is missing from the table.
                    Tooling_Row toolLin = tblTooling.FindPrimaryKey(CurrentCompany.UsiCutting);
                        if (toolLin != null)
                        {
                            PartTool_Temp row = new PartTool_Temp();

                            row.COM_NAM = sProject;
                            row.PCE_NAM = sPart;
                            row.PCE_ID = iPart;
                            row.TOL_COR = ObjectExtensions.ToInt32(toolLin.TOL_COR);

                            row.PTO_QTY = 1;
                            row.PTO_QT1 = 0;
                            row.PTO_QT2 = 0;
                            row.PTO_QT3 = 0;
                            row.PTO_QT4 = 0;
                            row.PTO_STD = 99;

                            aRows.Add(row);
                        }

                }
            }

            //check number of rows and sum them
            List<PartTool_Temp> aRowsChk = new List<PartTool_Temp>();

            foreach (PartTool_Temp el in aRows)
            {
                // TOL_ID is resolved from the correspondence before the lookup, so every returned
                // row carries a tool id from tblTooling.
                el.TOL_ID = Tooling_Factory.iIdUsiAvecCorrespondance(el.TOL_COR, tblTooling);

                // IndexOf uses PartTool_Temp's equality. A row equal to one already kept is folded
                // into it, and the returned list keeps the order of first appearance.
                int p = aRowsChk.IndexOf(el);
                if (p >= 0)
                {
                    {
                        // Quantities and the four measures are summed. For example, rows with QTY
                        // 2 and 3 become one row with QTY 5.
                        aRowsChk[p].PTO_QTY = Convert.ToInt32(aRowsChk[p].PTO_QTY) + el.PTO_QTY;
                        aRowsChk[p].PTO_QT1 = Convert.ToDouble(aRowsChk[p].PTO_QT1) + el.PTO_QT1;
                        aRowsChk[p].PTO_QT2 = Convert.ToDouble(aRowsChk[p].PTO_QT2) + el.PTO_QT2;
                        aRowsChk[p].PTO_QT3 = Convert.ToDouble(aRowsChk[p].PTO_QT3) + el.PTO_QT3;
                        aRowsChk[p].PTO_QT4 = Convert.ToDouble(aRowsChk[p].PTO_QT4) + el.PTO_QT4;

                        // 23/09/2015 [17885] if 2 other values than -1 then -1
                        if (aRowsChk[p].PTO_USI != el.PTO_USI)
                            aRowsChk[p].PTO_USI = -1;
                    }
                }
                else
                {
                    aRowsChk.Add(el);
                }
            }

            // The kept rows are the first instances from aRows, with the sums written into those
            // same objects.
            return aRowsChk;
        }
    }
}
