/*
 * Merges the CAM programs of the pieces that make up a tee-to-I part into one program and stores
 * it on this row. BuildCamForTToI_Macro covers the macro route. It compares the heights of the two
 * tee halves with the profile height, fills a CamMacro with one of three window variants, and
 * passes it to another overload. BuildCamForTToI_LeadCut lays the upper-flange pieces end to end
 * along X and then lays the lower-flange pieces from X = 0, mirroring their features into negative
 * Y. It runs AnalyzeCuts twice, stores the result through UpdateCam3DWithCam, assigns tools and
 * queues a database command on the owning table.
 */
using ValvoNia;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam.Blocs;
using NormeLin.Base;
using NormeLin.Base.Profile;
using NormeLin.Plm.Cam3D;
using NormeLin.Plm.OptimizeCuttingView;
using NormeLin.Plm.PartTool;
using NormeLin.Plm.ToolStd;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;

namespace NormeLin.Plm.Part
{
    using CamMacro = ValvoNia.Cad.Cam.Blocs.CamMacro;
    using CamStatus = ValvoNia.Cad.Cam.Blocs.MarkStatus;
    public partial class Part_Row : Part_Base_Row, SOLVEVAN_MasterPartRow, SOLVEVAN_ProgressMonitorRow, SOLVEVAN_LateLoading
    {
        /// <summary>
        /// Picks the window macro from the two tee halves, clears their break lists and hands over
        /// to the overload that builds the program. Index 0 and 1 must both exist in bradavanPart;
        /// either may be null but not both, since the fallback branch reads bradavanPart[0] when
        /// bradavanPart[1] is null.
        /// </summary>
        public void BuildCamForTToI_Macro(List<Cam3DPartRowManager> bradavanPart, Profile_Row profile, PartTool_Table partToolTable, int nbRev, CamFromManager getCamAutoMark, double Lung20_b, double Lung20_c, double Lung20_d, double Lung20_e)
        {
            // PRF_ID is copied from the profile before any branch, so the row carries the profile
            // id whichever macro variant is chosen.
            PRF_ID = profile.PRF_ID;
            CamMacro macro = new CamMacro();
            if (bradavanPart[0] != null && bradavanPart[1] != null)
            {
                if (bradavanPart[0].Cam.Shape.H == bradavanPart[1].Cam.Shape.H)
                {
                    // z is the height the two halves leave unaccounted for. With PRF_H 400 and
                    // both halves 200 high, z is 0 and the full LEGERE macro is chosen.
                    double z = profile.PRF_H.ToDouble() - bradavanPart[0].Cam.Shape.H - bradavanPart[1].Cam.Shape.H;
                    // Both bounds are strict, so a z exactly equal to ±MebToleranceT takes the
                    // else branch.
                    if (z > -Param.MebToleranceT && z < Param.MebToleranceT)
                    {
                        macro.H = bradavanPart[0].Cam.Shape.H.ToDouble();
                        macro.B = Lung20_b;
                        macro.Ailes = Lung20_c;
                        macro.H1 = Lung20_d;
                        macro.Roof = Lung20_e;
                        macro.Nom = "FENETRE T I X (LEGERE)";
                    }
                    else
                    {
                        // This LEGERE2 variant sets only H, B and Ailes; H1 and Roof keep whatever
                        // the new CamMacro starts with.
                        macro.H = bradavanPart[0].Cam.Shape.H.ToDouble();
                        macro.B = Lung20_b;
                        macro.Ailes = Lung20_c;
                        macro.Nom = "FENETRE T I X (LEGERE2)";
                    }
                }
                else
                {
                    // The halves differ in height, so the macro height is taken from the second
                    // half rather than the first. The same leftover-height test decides the
                    // variant.
                    double z = profile.PRF_H.ToDouble() - bradavanPart[0].Cam.Shape.H - bradavanPart[1].Cam.Shape.H;
                    if (z > -Param.MebToleranceT && z < Param.MebToleranceT)
                    {
                        macro.H = bradavanPart[1].Cam.Shape.H.ToDouble();
                        macro.B = Lung20_b;
                        macro.Ailes = Lung20_c;
                        macro.H1 = Lung20_d;
                        macro.Roof = Lung20_e;
                        macro.Nom = "FENETRE T I X (LEGERE)";
                    }
                    else
                    {
                        // LEGERE3 carries both half heights and none of the Lung20 values: the
                        // second half gives H and the first gives H1.
                        macro.H = bradavanPart[1].Cam.Shape.H.ToDouble();
                        macro.H1 = bradavanPart[0].Cam.Shape.H.ToDouble();
                        macro.Nom = "FENETRE T I X (LEGERE3)";
                    }
                }

            }
            else
            {
                // Only one half exists here. When it is the second half, its own height is used
                // directly.
                if (bradavanPart[1] != null)
                {
                    macro.H = bradavanPart[1].Cam.Shape.H.ToDouble();
                    macro.B = Lung20_b;
                    macro.Ailes = Lung20_c;
                    macro.H1 = Lung20_d;
                    macro.Roof = Lung20_e;
                    macro.Nom = "FENETRE T I X (LEGERE)";
                }
                else
                {
                    // Only the first half exists, so the height is derived as the rest of the
                    // profile: PRF_H 400 with a first half 150 high gives H = 250.
                    macro.H = profile.PRF_H.ToDouble() - bradavanPart[0].Cam.Shape.H.ToDouble();
                    macro.B = Lung20_b;
                    macro.Ailes = Lung20_c;
                    macro.H1 = Lung20_d;
                    macro.Roof = Lung20_e;
                    macro.Nom = "FENETRE T I X (LEGERE)";
                }
            }
            // The break lists are cleared only after every height has been read. Each half is
            // null-checked here because only one may exist.
            if (bradavanPart[0] != null)
            {
                bradavanPart[0].Cam.Break.RemoveAll();
            }
            if (bradavanPart[1] != null)
            {
                bradavanPart[1].Cam.Break.RemoveAll();
            }
            // The chosen macro goes to the overload with null and false for the extra arguments.
            // The break lists were cleared just before this call.
            BuildCamForTToI_Macro(bradavanPart, partToolTable, nbRev, macro, null, false, getCamAutoMark, false);
        }

        /// <summary>
        /// Merges every upper-flange part and every lower-flange part into one program laid end to
        /// end along X, with a gap of sl between parts. bradavanPartAileSup must hold at least one item,
        /// because its first item seeds the header program.
        /// </summary>
        public void BuildCamForTToI_LeadCut(List<Cam3DPartRowManager> bradavanPartAileSup, List<Cam3DPartRowManager> bradavanPartAileInf, double sl,
            Profile_Row profile, PartTool_Table partToolTable, int nbRev, double Lung20_b, double Lung20_c, double Lung20_d, double Lung20_e,
            bool addStitchesOnFlanges, CamFromManager getCamAutoMark)
        {
            // Entête
            double offsetX = 0;
            int i = 0;
            bool isOuverture = false;
            CCam camTot = null;
            // The header program comes from the first upper-flange piece. A null from
            // getCamAutoMark falls back to parsing that piece's CamString, the same as when no
            // delegate is given.
            if (getCamAutoMark != null)
            {
                CCam camAutom = getCamAutoMark(bradavanPartAileSup[0]);
                if (camAutom != null) camTot = camAutom.Copy();
                if (camTot == null)
                {
                    camTot = new CCam();
                    camTot.Lire(bradavanPartAileSup[0].CamString);
                }
            }
            else
            {
                camTot = new CCam();
                camTot.Lire(bradavanPartAileSup[0].CamString);
            }
            // The opening flag reads the piece's own Cam.Path, not camTot, and stays true once any
            // piece has a path.
            if (!isOuverture) isOuverture = bradavanPartAileSup[0].Cam.Path.Count > 0;

            // Traiter le cam de l'aile sup
            offsetX = bradavanPartAileSup[0].PartRow.PCE_LEN.ToDouble() + sl;
            i = 1;
            // Path is emptied here and never filled by the merge loops, so after the first
            // AnalyzeCuts call it holds only what that call produced.
            camTot.Path.Clear();
            while (i < bradavanPartAileSup.Count)
            {
                // Copier le cam de la partie à laile sup actuelle
                CCam cam = null;
                if (getCamAutoMark != null)
                {
                    CCam camAutom = getCamAutoMark(bradavanPartAileSup[i]);
                    if (camAutom != null) cam = camAutom.Copy();
                    if (cam == null)
                    {
                        cam = new CCam();
                        cam.Lire(bradavanPartAileSup[i].CamString);
                    }
                }
                else
                {
                    cam = new CCam();
                    cam.Lire(bradavanPartAileSup[i].CamString);
                }
                // The flag is set from the copied or parsed program, unlike the header check,
                // which reads the piece's Cam.
                if (!isOuverture) isOuverture = cam.Path.Count > 0;
                // Traiter les trous
                foreach (CamHole camHole in cam.Hole)
                {
                    CamHole camHoleTot = new CamHole(camHole);
                    camHoleTot.X += offsetX;
                    camTot.Hole.Add(camHoleTot);
                }
                // Traiter les contours
                foreach (CamContour camCon in cam.Outline)
                {
                    CamContour camConTot = new CamContour(camCon);
                    camConTot.X += offsetX;
                    camTot.Outline.Add(camConTot);
                }
                foreach (CamMark camMark in cam.Mark)
                {
                    //on n'ajoute pas les marquages poincçonnés
                    if (camMark.Status == CamStatus.Poinçonné) continue;
                    CamMark camMarkTot = new CamMark(camMark);
                    camMarkTot.X += offsetX;
                    camTot.Mark.Add(camMarkTot);
                }
                // Sets End on the last scribing path already merged, so it is flagged before the
                // next piece's scribing is appended. On the first pass this flags the header
                // piece's last path.
                if (camTot.Scribing != null && camTot.Scribing.Count > 0) camTot.Scribing[camTot.Scribing.Count - 1].End = true;
                foreach (CamPath camSc in cam.Scribing)
                {
                    CamPath camScTot = new CamPath(camSc);
                    camScTot.X += offsetX;
                    camTot.Scribing.Add(camScTot);
                }
                // Each piece adds its length plus the gap: lengths 1000 and 1500 with sl 10 move
                // offsetX from 1010 to 2520.
                offsetX += bradavanPartAileSup[i].PartRow.PCE_LEN.ToDouble() + sl;
                i++;
            }
            // c is a separate offset that starts at 0, so the lower-flange run shares X with the
            // upper-flange run instead of following it.
            double c = 0;
            int j = 0;
            while (j < bradavanPartAileInf.Count)
            {
                // Copier le cam de la partie à laile inf actuelle
                CCam cam = null;
                if (getCamAutoMark != null)
                {
                    CCam camAutom = getCamAutoMark(bradavanPartAileInf[j]);
                    if (camAutom != null) cam = camAutom.Copy();
                    if (cam == null)
                    {
                        cam = new CCam();
                        cam.Lire(bradavanPartAileInf[j].CamString);
                    }
                }
                else
                {
                    cam = new CCam();
                    cam.Lire(bradavanPartAileInf[j].CamString);
                }
                if (!isOuverture) isOuverture = cam.Path.Count > 0;
                // Traiter les trous
                foreach (CamHole camHoleItem in cam.Hole)
                {
                    CamHole camHole = camHoleItem as CamHole;
                    CamHole camHoleTot = new CamHole(camHole);
                    camHoleTot.X = camHoleTot.X + c;
                    // Items on level E get Z negated, Y pinned to -PRF_H and their level changed
                    // to I. Items on level S are mirrored as -PRF_H - Y, so with PRF_H 300 a Y of
                    // 20 becomes -320. Other levels keep their Y.
                    if (camHole.niv == Niveau.E)
                    {
                        camHoleTot.Z *= -1;
                        camHoleTot.Y = -1 * profile.PRF_H.ToDouble();
                        camHoleTot.niv = Niveau.I;
                    }
                    else if (camHole.niv == Niveau.S)
                    {
                        camHoleTot.Y = -profile.PRF_H.ToDouble() - camHoleTot.Y;
                    }
                    camTot.Hole.Add(camHoleTot);
                }
                // Traiter les contours
                foreach (CamContour camConItem in cam.Outline)
                {
                    CamContour camCon = camConItem as CamContour;
                    CamContour camConTot = new CamContour(camCon);
                    camConTot.X += c;
                    // Outlines follow the same level mapping as holes, reading Y from the source
                    // contour.
                    if (camCon.niv == Niveau.E)
                    {
                        camConTot.Z *= -1;
                        camConTot.Y = -1 * profile.PRF_H.ToDouble();
                        camConTot.niv = Niveau.I;
                    }
                    else if (camCon.niv == Niveau.S)
                    {
                        camConTot.Y = -profile.PRF_H.ToDouble() - camCon.Y;
                    }
                    camTot.Outline.Add(camConTot);
                }
                foreach (CamMark camMarkItem in cam.Mark)
                {
                    CamMark camMark = camMarkItem as CamMark;
                    //on n'ajoute pas les marquages poincçonnés
                    if (camMark.Status == CamStatus.Poinçonné) continue;
                    CamMark camMarkTot = new CamMark(camMark);
                    camMarkTot.X = camMarkTot.X + c;
                    // Marks follow the same level mapping; punched marks were already skipped
                    // above.
                    if (camMark.niv == Niveau.E)
                    {
                        camMarkTot.Z *= -1;
                        camMarkTot.Y = -1 * profile.PRF_H.ToDouble();
                        camMarkTot.niv = Niveau.I;
                    }
                    else if (camMark.niv == Niveau.S)
                    {
                        camMarkTot.Y = -profile.PRF_H.ToDouble() - camMark.Y;
                    }
                    camTot.Mark.Add(camMarkTot);
                }
                // Flags End on the last merged scribing path before appending this lower piece, as
                // in the upper loop.
                if (camTot.Scribing != null && camTot.Scribing.Count > 0) camTot.Scribing[camTot.Scribing.Count - 1].End = true;
                foreach (CamPath camScItem in cam.Scribing)
                {
                    CamPath camSc = camScItem as CamPath;
                    CamPath camScTot = new CamPath(camSc);
                    camScTot.X += c;
                    // Scribing follows the same level mapping as the other lower-flange features.
                    if (camSc.niv == Niveau.E)
                    {
                        camScTot.Z *= -1;
                        camScTot.Y = -1 * profile.PRF_H.ToDouble();
                        camScTot.niv = Niveau.I;
                    }
                    else if (camSc.niv == Niveau.S)
                    {
                        camScTot.Y = -profile.PRF_H.ToDouble() - camSc.Y;
                    }
                    camTot.Scribing.Add(camScTot);
                }

                // The lower-flange offset grows in the same way as offsetX and only affects this
                // loop.
                c += bradavanPartAileInf[j].PartRow.PCE_LEN.ToDouble() + sl;
                j++;
            }

            // The shape is taken from the profile as a whole rather than from any single piece.
            camTot.Shape.Category = profile.GetCategory();
            camTot.Shape.H = profile.PRF_H.ToDouble();
            camTot.Shape.B = profile.PRF_B.ToDouble();
            // Both offsets end with a trailing gap, so sl is taken off the longer run. Upper
            // pieces of 1000 and 1500 with sl 10 give offsetX 2520 and a length of 2510.
            if (offsetX > c) camTot.Shape.Length = offsetX - sl;
            else camTot.Shape.Length = c - sl;

            camTot.Input.Clear();

            // Recalculer les percements
            camTot.Break.RemoveAll();
            // The first pass runs with the Lung20 values, the stitch flag and isTIX set. Its Path
            // and Path3D output is set aside below.
            camTot.AnalyzeCuts(true, false, true, true, sl, Lung20_b, Lung20_c, Lung20_d, Lung20_e, addStitchesOnFlanges, isTIX: true);

            // The first-pass paths are held in lists and cleared from camTot, so the second pass
            // sees only the opening paths.
            List<CamPath> bradavanNewCamPath = camTot.Path.ToList();
            List<CamPath3D> bradavanCamPath3D = camTot.Path3D.ToList();
            camTot.Path.Clear();
            camTot.Path3D.Clear();
            // Opening paths are added back only when at least one piece had a path. Otherwise the
            // second pass runs on an empty Path.
            if (isOuverture)
            {
                offsetX = 0;
                i = 0;
                // These paths come from each piece's own Cam.Path rather than the delegate copies.
                // Offsets restart at 0, so they include the first piece.
                while (i < bradavanPartAileSup.Count)
                {
                    // End is set on the last path before each upper piece's paths are added. The
                    // lower-flange loop sets no such flag between pieces.
                    if (camTot.Path.Count > 0) camTot.Path.Last().End = true;
                    foreach (CamPath camSc in bradavanPartAileSup[i].Cam.Path)
                    {
                        CamPath camScTot = new CamPath(camSc);
                        camScTot.X += offsetX;
                        camTot.Path.Add(camScTot);
                    }
                    offsetX += bradavanPartAileSup[i].PartRow.PCE_LEN.ToDouble() + sl;
                    i++;
                }
                offsetX = 0;
                i = 0;
                while (i < bradavanPartAileInf.Count)
                {
                    foreach (CamPath camPathItem in bradavanPartAileInf[i].Cam.Path)
                    {
                        CamPath camSc = camPathItem;
                        CamPath camScTot = new CamPath(camSc);
                        camScTot.X += offsetX;
                        // Lower-flange opening paths get the same level mapping as the other
                        // lower-flange features.
                        if (camSc.niv == Niveau.E)
                        {
                            camScTot.Z *= -1;
                            camScTot.Y = -1 * profile.PRF_H.ToDouble();
                            camScTot.niv = Niveau.I;
                        }
                        else if (camSc.niv == Niveau.S)
                        {
                            camScTot.Y = -profile.PRF_H.ToDouble() - camSc.Y;
                        }
                        camTot.Path.Add(camScTot);
                    }
                    offsetX += bradavanPartAileInf[i].PartRow.PCE_LEN.ToDouble() + sl;
                    i++;
                }
            }
            // The second pass runs with zero Lung20 values and no stitches, still with isTIX set.
            camTot.AnalyzeCuts(true, false, true, true, sl, 0, 0, 0, 0, false, isTIX: true);
            // After the last second-pass paths are flagged End, the held first-pass output is
            // appended behind them.
            if (camTot.Path.Count > 0) camTot.Path.Last().End = true;
            if (camTot.Path3D.Count > 0) camTot.Path3D.Last().End = true;
            camTot.Path3D.AddRange(bradavanCamPath3D);
            camTot.Path.AddRange(bradavanNewCamPath);
            // The merged program is stored on this row before tools are assigned, because the tool
            // assignment reads GetManager().Cam.
            UpdateCam3DWithCam(camTot);
            PartTool_Factory.AffecteUsiCorrespondance(PCE_ID.ToInt32(), GetManager().Cam, partToolTable, nbRev, this, profile.PRF_CAT);
            // The command is built from the profile category and names a standard sequence for the
            // automatic saw.
            DbCommand cmdPart = NormeLin.Plm.ToolStd.ToolStd_Factory.GetCommandAffecteUsinageStandard(PRF_CAT.ToString_NullMax(), "ProgrammeTIXRetailCorrespondanceCompatible", null, "AutomaticSaw", null);
            DbRowCommand dbRowCommand = new DbRowCommand(cmdPart, this);
            // Ajouter le lien vers la machine voulue dans les paramètres
            ConnexionManager.PlmMain.AddParameter(cmdPart, "@TOOL_SEQ", System.Data.DbType.Int32, "ProgrammeTIXRetailCorrespondanceCompatible", System.Data.DataRowVersion.Current);
            // The command is not run here. It is queued with this row on the table's
            // DbRowCommandExecAfterCollection list.
            this.Table.DbRowCommandExecAfterCollection.Add(dbRowCommand);

        }
    }
}
