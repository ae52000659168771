/*
 * Merges up to two CAM programs from per-part managers into one machining program for this part
 * row, then saves it back to the row's 3D CAM data and queues a database command that runs after
 * the table's collection. The first source gives the base program and the second is spliced in
 * through a break routine chosen by the break type. When inversion is on, a bevel offset is added
 * along X. The file also adjusts the row's length by stretching or shortening its CAM, copies a
 * template row's fields and CAM into this row, and reads an optional quantity.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Newtonsoft.Json;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Geometry;
using NormeLin.Plm.Cam3D;
using NormeLin.Plm.CamCutting;
using NormeLin.Plm.OptimizeCuttingView;
using NormeLin.Plm.PartTool;
using NormeLin.Plm.ToolStd;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam.Blocs;
using static ValvoNia.Cad.Cam.StretchHelper;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Services.Cad;
using NormeLin;
using NormeLin.Base;
using ValvoNia.Base.Enums;

namespace NormeLin.Plm.Part
{
    using CamMacro = ValvoNia.Cad.Cam.Blocs.CamMacro;
    public partial class Part_Row : Part_Base_Row, SOLVEVAN_MasterPartRow, SOLVEVAN_ProgressMonitorRow, SOLVEVAN_LateLoading
    {
        /// <summary>
        /// Each manager gives one tuple of a parsed CAM and its text, in order; the merge below
        /// reads only entries 0 and 1. An empty manager list makes the index at entry 0 throw, so
        /// at least one entry is required.
        /// </summary>
        private void SetUsinage(List<Cam3DPartRowManager> partRowManagers, PartTool_Table partToolTable, int usineur, CamMacro macro, CamBreak Break, bool inverser, CamFromManager CamReader, bool isScribeMacroLines)
        {
            List<Tuple<CCam, string>> camFileString = new List<Tuple<CCam, string>>();
            foreach (var partRow in partRowManagers)
            {
                CCam cam = null;
                string camString = null;
                if (partRow != null)
                {
                    // The reader delegate, when given and non-null in its result, takes priority
                    // over the manager's stored CAM; its text is rebuilt with ToString so both
                    // tuple items stay in step.
                    cam = CamReader?.Invoke(partRow);
                    if (cam != null)
                        camString = cam.ToString();
                    else
                    {
                        cam = partRow.Cam;
                        camString = partRow.CamString;
                    }

                    camFileString.Add(new Tuple<CCam, string>(cam, camString));
                }
                else
                    camFileString.Add(null);
            }

            #region Merging CCam

            bool isPathEnd = false;
            CCam fileCamMerged = new CCam();
            double xDifference = 0;
            bool isMacroFileOneEmpty = false;
            bool isMacrofileTwoEmpty = false;
            // Defaults to this row's length. It is replaced by the second part's length unless the
            // second file has a positive bevel offset.
            double length = PCE_LEN.ToDouble(0);

            if (camFileString[0] != null)
            {
                fileCamMerged.Lire(camFileString[0].Item2);
                foreach (var macros in camFileString[0].Item1.Macro)
                {
                    if (inverser)
                    {
                        // Only N._DB and N.DB macros drive the shift on the first file; all others
                        // are skipped.
                        if (!(macros.nom == N._DB || macros.nom == N.DB))
                            continue;

                        // The offset is tan of the absolute break cut angle times the profile
                        // height less the macro's c value, or its a value for N.DB. Example: a 45°
                        // angle, height 200 and c 50 give 1 × 150 = 150.
                        xDifference = Math.Tan(Utility.DegreesToRadians(Math.Abs(Break.cut[0, 0]))) * (GetPartRow().PRF_H.ToDouble(0) - macros.c);
                        if (macros.nom == N.DB)
                            xDifference = Math.Tan(Utility.DegreesToRadians(Math.Abs(Break.cut[0, 0]))) * (GetPartRow().PRF_H.ToDouble(0) - macros.a);

                        // A positive offset marks that the copied paths further down must also be
                        // shifted by it.
                        isMacroFileOneEmpty = xDifference > 0;

                        // Each matching macro shifts holes, outlines, marks and scribings again,
                        // so two matching macros add two offsets.
                        foreach (var hole in fileCamMerged.Hole)
                        {
                            hole.X += xDifference;
                        }

                        foreach (var contour in fileCamMerged.Outline)
                        {
                            contour.X += xDifference;
                        }

                        foreach (var mark in fileCamMerged.Mark)
                        {
                            mark.X += xDifference;
                        }

                        foreach (var scribing in fileCamMerged.Scribing)
                        {
                            scribing.X += xDifference;
                        }
                    }
                }

                // Macros and paths from the first file are removed here. The new macro is added
                // later. Paths are copied back after contour generation, and only if either source
                // had any.
                fileCamMerged.Macro.Clear();
                isPathEnd = fileCamMerged.Path.Count > 0;
                fileCamMerged.Path.Clear();
            }

            if (camFileString.Count > 1)
            {
                if (camFileString[1] != null)
                {
                    // With no first file, the second file's text becomes the base program so that
                    // later steps still have geometry.
                    if (camFileString[0] == null)
                        fileCamMerged.Lire(camFileString[1].Item2);
                    var fileCamTwo = new CCam();
                    fileCamTwo.Lire(camFileString[1].Item2);

                    if (!isPathEnd)
                        isPathEnd = fileCamTwo.Path.Count > 0;

                    foreach (var macros in camFileString[1].Item1.Macro)
                    {
                        if (inverser)
                        {
                            // For the second file, only N._GD and N.GD macros are checked. Here
                            // the offset is only computed and flagged; nothing is shifted.
                            if (!(macros.nom == N._GD || macros.nom == N.GD))
                                continue;
                            xDifference = Math.Tan(Utility.DegreesToRadians(Math.Abs(Break.cut[0, 0]))) * (GetPartRow().PRF_H.ToDouble(0) - macros.c);
                            if (macros.nom == N.GD)
                                xDifference = Math.Tan(Utility.DegreesToRadians(Math.Abs(Break.cut[0, 0]))) * (GetPartRow().PRF_H.ToDouble(0) - macros.a);
                            isMacrofileTwoEmpty = xDifference > 0;
                        }
                    }

                    // partRowManagers[1] is non-null here, because entry 1 of the tuple list is
                    // non-null only when its manager was.
                    if (!isMacrofileTwoEmpty)
                        length = partRowManagers[1].PartRow.PCE_LEN.ToDouble(0);

                    // Contours at level SBE are removed from the base program before the second
                    // program is spliced in by the break routine.
                    fileCamMerged.RemoveContourByLevel(Niveau.SBE);

                    // The break type is worked out from the second program and the chosen length;
                    // Unknown leaves the merged program unchanged.
                    switch (getBreakType(fileCamTwo, length))
                    {
                        case BreakType.Type2:
                            BreakType2(fileCamTwo, fileCamMerged, length);
                            break;
                        case BreakType.Type3:
                            BreakType3(fileCamTwo, fileCamMerged, length);
                            break;
                        case BreakType.Type4:
                            BreakType4(fileCamTwo, fileCamMerged, length);
                            break;
                        case BreakType.Unknown:
                        default:
                            break;
                    }
                }
            }

            #endregion

            // The header and the shape length always use this row's length, even when the second
            // part's length was used for splicing.
            fileCamMerged.WriteHead(N.LONGUEUR, $"{PCE_LEN.ToDouble(0)}");
            fileCamMerged.Shape.Category = GetPartRow().GetCategory();
            fileCamMerged.Shape.B = GetPartRow().PRF_B.ToDouble(0);
            fileCamMerged.Shape.H = GetPartRow().PRF_H.ToDouble(0);
            fileCamMerged.Shape.Length = PCE_LEN.ToDouble(0);
            // A null Break leaves the program's existing break as it is.
            if (Break != null)
                fileCamMerged.Break = Break;

            if (!isScribeMacroLines)
            {
                fileCamMerged.Macro.Add(macro);
            }
            else
            {
                // The last existing scribing is closed first, so that the segments appended below
                // start a new chain.
                if (fileCamMerged.Scribing.Count > 0)
                    fileCamMerged.Scribing.Last().End = true;

                // The macro goes to the first 3D part only so it can be turned into scribing
                // toolings. The macro itself is not added to the 2D macro list in this branch, and
                // with no 3D part nothing is added at all.
                var part = fileCamMerged.ConvertToCam3D().ProjectStructure.Parts.FirstOrDefault();
                if (part != null)
                {
                    var partMacro = CamConverter.ToPartMacro(macro);
                    part.AddTooling(partMacro);
                    var scribing = partMacro.ConvertToScribing();
                    part.AddToolings(scribing);

                    foreach (var ps in scribing)
                    {
                        var pathScribing = CamConverter.ToCam(ps);
                        // Each non-empty converted path is appended and its last segment closed,
                        // which keeps every scribing separate.
                        if (pathScribing != null && pathScribing.Count > 0)
                        {
                            fileCamMerged.Scribing.AddRange(pathScribing);
                            fileCamMerged.Scribing.Last().End = true;
                        }
                    }
                }
            }

            // Input is cleared before contours are regenerated.
            fileCamMerged.Input.Clear();
            fileCamMerged.GenereContour(true);

            if (fileCamMerged.Scribing.Count > 0)
                fileCamMerged.Scribing[fileCamMerged.Scribing.Count - 1].End = true;

            // Paths are rebuilt only if the first or second source had paths before clearing.
            if (isPathEnd)
            {
                if (fileCamMerged.Path.Count > 0)
                    fileCamMerged.Path[fileCamMerged.Path.Count - 1].End = true;

                if (camFileString[0] != null)
                {
                    foreach (var path in camFileString[0].Item1.Path)
                    {
                        // Group is set to 0 on the source path object itself, before it is copied.
                        path.Group = 0;
                        var p = new CamPath(path);
                        // The copy is shifted by the last computed offset, which may come from the
                        // second file's macros if both files had matches.
                        if (isMacroFileOneEmpty)
                            p.X += xDifference;
                        fileCamMerged.Path.Add(p);
                    }
                    // The last path is closed only when Path is not empty after the copy.
                    if (fileCamMerged.Path.Count > 0)
                        fileCamMerged.Path[fileCamMerged.Path.Count - 1].End = true;
                }

                if (camFileString.Count > 1 && camFileString[1] != null)
                {
                    // The second program's break setup uses the same length that was chosen for
                    // splicing.
                    InitialiseBreak(camFileString[1].Item1, fileCamMerged, length);
                }
            }

            fileCamMerged.AnalyzeLeadcuts(true, true, false, 0, 0, 0, 0, 0, true);

            // The merged program is written to the 3D CAM before the tooling assignment reads it
            // back from the manager.
            UpdateCam3DWithCam(fileCamMerged, false);

            //chercher les données stocké dans PartToolTable
            PartTool_Factory.AffecteUsiCorrespondance(GetPartRow().PCE_ID.ToInt32(0), GetManager().Cam, partToolTable, usineur, this, GetPartRow().PRF_CAT);

            // The length query command is built with the part ID as parameter and is bound to this
            // row.
            var Command1 = ToolStd_Factory.GetCommandAffecteUsinageStandard(N.SELECT_PCE_LENGTH_LT, N.PCE_ID, null, N.REQUETE_PCE_ENTIER, null);
            ConnexionManager.PlmMain.AddParameter(Command1, N.PCE_LONGUEUR, DbType.Int32, N.PCE_ID, DataRowVersion.Current);
            DbRowCommand Update1 = new DbRowCommand(Command1, this);

            // It is only queued; it runs after the table's row collection is executed, not at this
            // point.
            Table.DbRowCommandExecAfterCollection.Add(Update1);
        }

        public Part_Row GetPartRow()
        {
            return this;
        }

        public object GetBaseObject()
        {
            return this;
        }
        #region "Cache late loading"
        /// <summary>
        /// Each read returns a new empty list, so no late-loading info is ever reported, and
        /// changes to the list are not kept.
        /// </summary>
        public List<LateLoadingInfo> LateLoadingInfos => new List<LateLoadingInfo>();

        public void UpdateLateLoading()
        {

        }
        #endregion

        /// <summary>
        /// Stretch returns true only when the CAM stretch succeeds. A non-positive length throws; a
        /// null CAM or a failed stretch returns false and changes no fields.
        /// </summary>
        public bool Stretch(double stretchLength)
        {
            if (stretchLength <= 0)
                throw new ArgumentOutOfRangeException("stretchLength");
            var cam = GetManager().Cam;
            // A CAM with type 0 is treated as not loaded and is rebuilt from the row.
            if (cam.type == 0)
                cam = BuildCam();
            if (cam != null)
            {
                //Get the cam of the PCE and stretch it
               
                if(cam.Stretch(new PartStretchOptions { Length = stretchLength }))
                {
                    // Analysis type and length are read back from the stretched CAM, so the row
                    // keeps what the CAM produced and not the length that was asked for.
                    PCE_ANL = cam.ReadHead(N.TYPE_ANALYSE);
                    PCE_LEN = cam.Shape.Length;
                    UpdateCam3DWithCam(cam, false);
                    if (Param.PartChecking)
                        PCE_CHK = 0;
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// This mirrors Stretch. PCE_ANL is read here from the TYPE_ANALYSE head.
        /// </summary>
        public bool Shorten(double shortenLength)
        {
            // The same guard as in Stretch applies: zero or a negative value throws before any CAM
            // is read.
            if (shortenLength <= 0)
                throw new ArgumentOutOfRangeException("shortenLength");
            var cam = GetManager().Cam;
            if (cam.type == 0)
                cam = BuildCam();
            if (cam != null)
            {
                //Get the cam of the PCE and shorten it
                if (cam.Shorten(shortenLength))
                {
                    PCE_ANL = cam.ReadHead(N.TYPE_ANALYSE);
                    PCE_LEN = cam.Shape.Length;
                    UpdateCam3DWithCam(cam, false);
                    if (Param.PartChecking)
                        PCE_CHK = 0;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The template's CAM text is parsed as a post-processor CAM. Empty text is only logged,
        /// and the copy still goes ahead.
        /// </summary>
        public void UpdateChildRow(Part_Row templatePartRow)
        {
            var c = templatePartRow.GetManager().CamString;
            if (c == string.Empty)
                Log.WriteLog(LogEventType.Information, "", "Copy From TemplatePartRow.Cam", "");

            CPostCam cam = new CPostCam();
            cam.Lire(c);

            // The flag is set while the fields are copied and cleared before the CAM is applied
            // with the true argument.
            SuspendManagerUpdating = true;

            // The name comparison ignores surrounding whitespace. A real change sets both the name
            // and the source to the template's name.
            if (PCE_NAM.ToString().Trim() != templatePartRow.PCE_NAM.ToString().Trim())
            {
                PCE_NAM = templatePartRow.PCE_NAM;
                PCE_SRC = templatePartRow.PCE_NAM;
            }

            PCE_LEN = templatePartRow.PCE_LEN;
            PCE_APP = templatePartRow.PCE_APP;
            PCE_CMT1 = templatePartRow.PCE_CMT1;
            PCE_CMT2 = templatePartRow.PCE_CMT2;
            PCE_CMT3 = templatePartRow.PCE_CMT3;
            PCE_DES = templatePartRow.PCE_DES;
            PCE_MAJO = templatePartRow.PCE_MAJO;
            PCE_PRD_UTL = templatePartRow.PCE_PRD_UTL;
            PCE_TYP_ID = templatePartRow.PCE_TYP_ID;
            PCE_UNI = templatePartRow.PCE_UNI;
            PCE_WDT = templatePartRow.PCE_WDT;
            GRP_ID = templatePartRow.GRP_ID;
            MAT_ID = templatePartRow.MAT_ID;
            PNT_ID = templatePartRow.PNT_ID;
            PRD_ID = templatePartRow.PRD_ID;
            PRD_NAME = templatePartRow.PRD_NAME;
            PRF_ID = templatePartRow.PRF_ID;
            TRT_ID = templatePartRow.TRT_ID;
            SuspendManagerUpdating = false;
            UpdateCam3DWithCam(cam, true);
        }
        /// <summary>
        /// Returns null when the quantity property is absent, or when it is -1 or cannot be
        /// converted. For example, "12" gives 12.
        /// </summary>
        public int? GetPartQuantity()
        {
            if (ContainProperty(N.KEYR_QTY) && KEYR_QTY.ToInt32(-1) != -1)
            {
                return KEYR_QTY.ToInt32Nullable();
            }

            return null;
        }

        public string LateLoadingJoinExpression => JoinExpression;

        /// <summary>
        /// Both helpers return true exactly when n is absent from BradavanUsiNotMachine; their
        /// bodies are the same.
        /// </summary>
        private bool IsNotMachine(int n)
        {
            return !BradavanUsiNotMachine.Contains(n);
        }
        private bool IsNotUsineur(int n)
        {
            return !BradavanUsiNotMachine.Contains(n);
        }
    }
}
