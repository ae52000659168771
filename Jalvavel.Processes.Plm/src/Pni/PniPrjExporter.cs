/*
 * Exports project part data into a PNI file and records each written file path in the run result.
 * OnRun checks the arguments and then takes one of two routes: it resolves a single project from a
 * part selection, or it walks a list of project ids, setting the shared Project_Id before each
 * call to SerializeProject. SerializeProject loads the part and profile tables and reads one row
 * per project part. From those rows it builds order projects, order parts and, unless the format
 * is FjProperty, CNC parts, then passes the finished object to Save. Save writes the file,
 * disposes the object and stores the path under the selection id or the project id. Cancellation
 * is checked before each project in the list and before each save.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Dstv;
using ValvoNia.UI;
using NormeLin.Base.Profile;
using NormeLin.Plm.Part;
using Jalvavel.Processes.Base;
using Jalvavel.Processes.Base.Nesting;
using Jalvavel.Pni;
using Jalvavel.Pni.Serialization;
using Jalvavel.Processes.Plm.ProductionTree;

using Extensions = Jalvavel.Processes.Plm.Pni.Extensions;
using Data = NormeLin;
using Core = ValvoNia;
using Math = System.Math;
using Traduction = ValvoNia.Base.Traduction;

namespace Jalvavel.Processes.Plm.Pni
{
    /// <summary>作業を発注/プロジェクト情報をPniファイルへ出力する</summary>
    public partial class PniPrjExporter : ApplicationProcess<PniPrjExporterArgs, PniPrjExporterResult>, System.IDisposable
    {
        // ███████████████████████████████████████████████████████████████████████████████████████████████
        // ██                                                                                           ██
        // ██  Class Properties & Declaration                                                           ██
        // ██                                                                                           ██
        // ███████████████████████████████████████████████████████████████████████████████████████████████

        #region Class Properties

        /// <summary> RunParam</summary>
        private RunParam<PniPrjExporterArgs, PniPrjExporterResult> RParam;

        // Member declaration
        private NormeLin.Base.Profile.Profile_Table Profile_Tab = null;
        /// <summary>
        /// Holds the project's parts for building CNC data; LoadTables leaves it null when the
        /// export format is FjProperty, which also skips every CNC lookup.
        /// </summary>
        private NormeLin.Plm.Part.Part_Table Part_Tab = null;
        /// <summary>
        /// Project currently being exported; OnRun must set it before SerializeProject runs, and
        /// Save uses it as the result key when no selection is loaded.
        /// </summary>
        private int Project_Id = 0;
        /// <summary>
        /// Loaded only when the run uses a selection id; while it holds rows it filters which
        /// project rows are exported and supplies the result key.
        /// </summary>
        private NormeLin.Plm.Select_Part.Select_Part_Table Select_Part_Tab;

        #region Caption

        /// <summary> Name </summary>
        public override string Name { get { return (nameof(PniPrjExporter)); } }

        /// <summary> Name </summary>
        public override string Text { get { return (Name + " - PNI export function"); } }

        #endregion Caption

        #endregion Class Properties

        #region Anomaly

        /// <summary>
        /// 中止プロンプト
        /// </summary>
        /// <returns>中止したかどうかを返す</returns>
        private bool MustBreak()
        {
            // Checked by OnRun before each project in the list and by Save before writing, so a
            // cancel stops the run between files rather than partway through one.
            if (Cancel)
            {
                // Raises the cancelled notification and logs a warning before returning true, so
                // callers only need to return or break.
                OnCancelled();
                OnLog(ValvoNia.Base.Enums.LogEventType.Warning, this.Text + " - Canceled");
                return true;
            }
            return false;
        }

        #endregion Anomaly
        #region Process

        /// <summary>
        /// Runs at the start of every SerializeProject call; the part table is reloaded per
        /// project, while the profile table is loaded once and then reused for later projects on
        /// the same instance.
        /// </summary>
        private void LoadTables()
        {
            // Cleared first so that a previous project's parts are never matched when the current
            // format skips loading them.
            Part_Tab = null;
            NbProcessed = 0;

            // FjProperty exports do not build CNC parts, so the part table is not needed for that
            // format.
            if (RParam.Args.PartExportFormat != Jalvavel.Pni.PartExportFormat.FjProperty)
                Part_Tab = Data.Plm.Part.Part_Factory.GetByProjectId(Project_Id);

            // Load profiles
            if (Profile_Tab == null)
                Profile_Tab = Profile_Factory.GetAll();
        }

        #endregion Process

        #region Methods

        /// <summary> Constructor </summary>
        public PniPrjExporter()
        {
            CanCancel = true;
            TradStatus = false;
        }

        /// <summary>
        /// Writes one file per SerializeProject call; refPrj is the project name from the first
        /// exported row and is used only to build a default file name.
        /// </summary>
        private void Save(ProductionNestingIntegration pni, string refPrj)
        {
            // ファイルの保存
            if (pni != null)
            {
                if (MustBreak())
                    return;

                // The using block disposes the integration object once it is written, so it must
                // not be used after Save returns.
                using (ProductionNestingIntegration P = pni)
                {
                    string exportFolderPath = RParam.Args.ExportFolderPath;
                    // Falls back to the system temp folder when no export folder is given.
                    if (string.IsNullOrWhiteSpace(exportFolderPath))
                        exportFolderPath = System.IO.Path.GetTempPath();

                    string name = RParam.Args.ExportFilename;
                    // The default name is "PNI-F", the upper-cased project name and the current
                    // time in yyMMdd HHmmss form, so two exports of the same project a second
                    // apart get different names.
                    if (string.IsNullOrWhiteSpace(name))
                        name = string.Format("PNI-F {0} {1}", refPrj.ToUpperInvariant(), System.DateTime.Now.ToString("yyMMdd HHmmss"));

                    // Applied to supplied names as well as the default one, so characters that
                    // cannot appear in a file name are replaced before the path is combined.
                    name = StringFunctions.ReplaceInvalidFileChars(name);

                    string path = System.IO.Path.Combine(exportFolderPath, name);

                    PniSerializer.Save(pni, path);

                    // In selection mode the path is keyed by the first selected row's SLC_ID; Add
                    // is used, so a second save under the same selection id would throw.
                    if ((Select_Part_Tab != null) && (Select_Part_Tab.Count > 0))
                    {
                        RParam.Result.dctResult.Add(Select_Part_Tab[0].SLC_ID.ToInt32(0), path);
                        return;
                    }
                    // In project-list mode an id that already has a path keeps its first path and
                    // is not overwritten.
                    if (!RParam.Result.dctResult.ContainsKey(Project_Id))
                        RParam.Result.dctResult.Add(Project_Id, path);
                }
            }
        }

        /// <summary>Serialize the project</summary>
        private void SerializeProject()
        {
            // Every exception in loading, building or saving is caught below, logged and reported
            // as aborted; OnRun then carries on with the next project id and still reports
            // completion.
            try
            {
                LoadTables();

                DataTable prjTable = null;

                ProductionNestingIntegration pni = null;
                List<Tuple<ProjectEntity, OrderPart>> orderStructure = null;
                int nbProcessed = 0;
                string treatment = null;
                int NBPART = 0;
                int assemblyId = 0;
                int prevAssemblyId = 0;

                // Returns one row per part with project, drawing, assembly and part columns; the
                // GestionGuid flag is passed through to the query.
                prjTable = Data.Base.Project.Project_Factory.GetProjectParts(Project_Id, Param.GestionGuid, false);

                // A project with no part rows produces no file and no result entry.
                if ((prjTable == null) || (prjTable.Rows.Count <= 0))
                    return;

                pni = new ProductionNestingIntegration();
                orderStructure = new List<Tuple<ProjectEntity, OrderPart>>();
                nbProcessed = 0;
                treatment = null;
                NBPART = 0;
                assemblyId = 0;
                prevAssemblyId = 0;

                foreach (DataRow prjRow in prjTable.Rows)
                {
                    // Only the first row's project name is kept; it names the file in Save.
                    if (treatment == null)
                        treatment = prjRow[ColProject].ToTrim();

                    OrderProject orderProject = null;
                    OrderPart orderPart = null;
                    bool incrementQuantity = false;
                    int cntAssembly = 0;
                    int refProject = prjRow[ColProjectId].ToInt32(0);
                    int refDrawing = prjRow[ColDrawingId].ToInt32(0);
                    int refAssembly = prjRow[ColAssemblyId].ToInt32(0);
                    int refPart = prjRow[ColPartId].ToInt32(0);

                    // The filter runs only in selection mode with a non-empty selection table, so
                    // in project-list mode every row is exported.
                    if (Select_Part_Tab != null)
                    {
                        if (Select_Part_Tab.Count > 0)
                        {
                            // The filter places the project id under PRJ_ID, the drawing id under
                            // DRW_ID and the assembly id under ASS_ID; a row is kept only when the
                            // selection holds a matching row, so with an empty selection table
                            // every row passes.
                            string filtre = string.Format("PRJ_ID = {0} AND DRW_ID = {1} AND ASS_ID = {2}", refProject, refDrawing, refAssembly);
                            DataRow[] rows = Select_Part_Tab.SelectDataRows(filtre);
                            // Rows whose project, drawing and assembly do not appear in the
                            // selection are skipped and do not count toward progress.
                            if (rows == null) continue;
                            if (rows.Length == 0) continue;
                        }
                    }

                    var key = new ProjectEntity { ProjectId = refProject, DrawingId = refDrawing, AssemblyId = refAssembly, PartId = refPart };
                    // NBPART counts assembly instances within one assembly id, so it restarts when
                    // the rows move on to another assembly.
                    if (prevAssemblyId != refAssembly)
                    {
                        NBPART = 0;
                    }

                    orderProject = new OrderProject
                    {
                        Project = prjRow[ColProject].ToTrim(),
                        Customer = prjRow[ColCustomer].ToTrim(),
                        PrjObject = prjRow[ColPrjObject].ToTrim(),
                        Typology = prjRow[ColTypology].ToTrim(),
                        Manager = prjRow[ColManager].ToTrim(),
                        AccountManager = prjRow[ColAccountManager].ToTrim(),
                        Category = prjRow[ColCategory].ToTrim(),
                        FinalDate = prjRow[ColFinalDate].ToString() != string.Empty ? prjRow[ColFinalDate].ToDateTime(true).ToShortDateString() : null,
                        Comment = prjRow[ColPrjComment1].ToTrim(),
                        Comment2 = prjRow[ColPrjObject].ToTrim(),
                        Comment3 = prjRow[ColPrjComment3].ToTrim(),
                        Comment4 = prjRow[ColPrjComment4].ToTrim(),
                        Comment5 = prjRow[ColPrjComment5].ToTrim()
                    };

                    // Ajoute le projet si besoin
                    if (!pni.OrderProjects.Exists(match => match.Project == orderProject.Project))
                    {
                        //Add
                        if (orderProject.Project != Param.ProjectNameSubBar)
                            pni.OrderProjects.Add(orderProject);
                    }

                    orderPart = new OrderPart
                    {
                        ItemCode = prjRow[ColRef].ToTrim(),
                        Project = prjRow[ColProject].ToTrim(),
                        Assembly = prjRow[ColAssembly].ToTrim(),
                        Drawing = prjRow[ColDrawing].ToTrim(),
                        Part = prjRow[ColPart].ToTrim(),
                        Profile = prjRow[ColProfile].ToTrim(),
                        ProfileGroup = prjRow[ColProfileGroup].ToTrim(),
                        Grade = prjRow[ColGrade].ToTrim(),
                        Treatment = prjRow[ColTreatment].ToTrim(),
                        Painting = prjRow[ColPainting].ToTrim(),
                        Quantity = prjRow[ColQuantity].ToInt32(0),
                        AssemblyComment1 = prjRow[ColAsmComment1].ToTrim(),
                        AssemblyComment2 = prjRow[ColAsmComment2].ToTrim(),
                        AssemblyComment3 = prjRow[ColAsmComment3].ToTrim(),
                        AssemblyDescription = prjRow[ColAsmDescription].ToTrim(),
                        AssemblyQuantity = prjRow[ColAssemblyQuantity].ToInt32(0),
                        Comment = prjRow[ColComment1].ToTrim(),
                        Comment2 = prjRow[ColComment2].ToTrim(),
                        Comment3 = prjRow[ColComment3].ToTrim(),
                        Comment4 = prjRow[ColComment4].ToTrim(),
                        Comment5 = prjRow[ColComment5].ToTrim(),
                        MainPart = prjRow[ColHighestPrt].ToBoolean(),
                    };

                    // Non-plate categories are mapped through the DSTV converter to a profile
                    // code; plates are given code B.
                    Profile_Category profileCategory = prjRow[ColProfileCategory].ToProfileCategory(Profile_Category.Undefined);
                    if (profileCategory != Profile_Category.Plate)
                    {
                        orderPart.DSTVProgarlaVel = Extensions.ToDstvProgarlaVel(DstvConverter.ConvertPrf_CAM_TO_DSTV(profileCategory));
                    }
                    else
                    {
                        orderPart.DSTVProgarlaVel = DstvProgarlaVel.B;
                        // For DSTV exports, plate rows are skipped entirely and produce no order
                        // part or CNC part.
                        if (RParam.Args.DstvExport)
                            continue;
                    }

                    orderPart.Length.UOM = prjRow[ColPartUnitUOM].ToUOM();
                    orderPart.Length.Value = Extensions.ToMeasure(prjRow[ColLength], orderPart.Length.UOM);
                    // Only B-coded parts carry a width, and it is measured in the same unit as the
                    // length.
                    if (orderPart.DSTVProgarlaVel == DstvProgarlaVel.B)
                    {
                        orderPart.Width.UOM = prjRow[ColPartUnitUOM].ToUOM();
                        orderPart.Width.Value = Extensions.ToMeasure(prjRow[ColWidth], orderPart.Length.UOM);
                    }

                    // The cast to byte requires the column to hold a byte; a zero value leaves
                    // PartType unset, and any other value is stored as its string form.
                    if ((byte)prjRow[ColPartType] > 0)
                    {
                        orderPart.PartType = prjRow[ColPartType].ToString();
                    }
                    // In GUID mode, rows that map to an existing order part are merged into it,
                    // and each assembly and part instance is recorded as a GUID entry.
                    if (Param.GestionGuid)
                    {
                        string assExtGuid = prjRow[ColAssemblyGuid].ToTrim();
                        cntAssembly = prjRow[ColGestionGuid].ToInt32(0);

                        // ColGestionGuid identifies an assembly instance; for rows with values 5,
                        // 5 and 7 in one assembly, NBPART goes 1, 1 and then 2, because it only
                        // rises when the value differs from the previous row's.
                        if (assemblyId != cntAssembly)
                            NBPART++;

                        // Matching uses OrderPart's == operator; on a match the row only increases
                        // the existing part's quantity and adds GUIDs, and incrementQuantity keeps
                        // it from being added again further below.
                        var find = pni.OrderParts.Find(match => match == orderPart);
                        if (find == null)
                        {
                            find = orderPart;
                        }
                        else
                        {
                            incrementQuantity = true;
                            find.Quantity++;
                        }
                        string refGuid = prjRow[ColAssemblyPartGuid].ToTrim();
                        if (!string.IsNullOrWhiteSpace(assExtGuid))
                        {
                            if (find.AssemblyGuids == null)
                                find.AssemblyGuids = new Jalvavel.Pni.Base.GuidInfoList();

                            int NB_PART_USED = 0;
                            // The assembly index is recorded only when the row also has a part
                            // GUID; otherwise the entry gets index 0.
                            if (!string.IsNullOrWhiteSpace(refGuid))
                                NB_PART_USED = NBPART;

                            find.AssemblyGuids.Add(new Jalvavel.Pni.Base.GuidInfo(assExtGuid, NB_PART_USED));

                            // Assembly quantity is recalculated as the number of assembly GUIDs
                            // collected on the part so far.
                            find.AssemblyQuantity = find.AssemblyGuids.Count;
                        }
                        if (!string.IsNullOrWhiteSpace(refGuid))
                        {
                            if (find.PartGuids == null)
                                find.PartGuids = new Jalvavel.Pni.Base.GuidInfoList();

                            // The part GUID inherits the index of the assembly GUID that matches
                            // this row's assembly GUID, which links each part instance to its
                            // assembly instance.
                            var found = find.AssemblyGuids.FirstOrDefault(info => info.Guid == new Guid(assExtGuid));
                            if (found != null)
                            {
                                var refIndex = found.AssemblyIndex;
                                var asmPartGuid = new Jalvavel.Pni.Base.GuidInfo(refGuid, refIndex);
                                find.PartGuids.Add(asmPartGuid);
                            }
                        }
                    }

                    if (Param.bPhase)
                    {
                        orderPart.JobName = prjRow[ColJobName].ToTrim();
                        orderPart.PhaseName = prjRow[ColPhaseName].ToTrim();
                    }

                    // Only rows that created a new order part add entries to the part lists and
                    // may create a CNC part.
                    if (!incrementQuantity)
                    {
                        if (RParam.Args.PartExportFormat != Jalvavel.Pni.PartExportFormat.FjProperty)
                        {
                            // One CNC part is built per project and part name, even when several
                            // order parts share that name.
                            if (!pni.CNCParts.Exists(match => match.Project == orderPart.Project
                            && match.Part == orderPart.Part))
                            {
                                CNCPart CNCP = null;
                                if ((Part_Tab != null) && (Part_Tab.Count > 0))
                                {
                                    Part_Row PCE_Row = Part_Tab.FindPrimaryKey(refPart);
                                    if (null != PCE_Row)
                                    {
                                        // The Cam3D model is refreshed down to profile level
                                        // before its first part is read; if the row or the model
                                        // part is missing, no CNC part is added.
                                        PCE_Row.UpdateManager(Data.Cam3DUpdateMode.OnlyEntities, Data.Cam3DUpdateLevel.Profile);

                                        Core.Cad.Cam3D.ProjectStructure.Part prt = PCE_Row.Cam3D.ProjectStructure.Parts.GetFirst();
                                        if (prt != null)
                                        {

                                            if (RParam.Args.PartExportFormat == Jalvavel.Pni.PartExportFormat.DSTV)
                                            {
                                                //convert to dstv.
                                                var dstvNC = DstvConverter.ToDstv(prt, RParam.Args.DstvOptions);
                                                if (dstvNC != null)
                                                {
                                                    // A mismatch between the converted DSTV profile code
                                                    // and the order part's code throws, which aborts
                                                    // this project without saving a file.
                                                    if (Extensions.ToDstvProgarlaVel(dstvNC.StEntity.Code_prf) != orderPart.DSTVProgarlaVel)
                                                        throw new System.Exception("Orderpart profile not concistant");

                                                    CNCP = new CNCPart { CNCData = dstvNC.ToDstvString() };
                                                    List<ValvoNia.Cad.Cam3D.Toolings.PartToolPath> toolPaths = prt.GetToolings().ToolPaths;
                                                    if (toolPaths != null
                                                        && toolPaths.Count > 0)
                                                        Extensions.SetToolPaths(CNCP, toolPaths);
                                                    List<ValvoNia.Cad.Cam3D.Toolings.PartMarking> partMarkings = prt.GetToolings().Markings;
                                                    if (partMarkings != null
                                                        && partMarkings.Count > 0)
                                                        Extensions.SetMarkings(CNCP, partMarkings);
                                                }
                                                else
                                                    CNCP = new CNCPart();
                                            }
                                            else
                                            {
                                                CNCP = new CNCPart(PCE_Row.Cam3D);
                                            }
                                            // Weight and surface are rounded to four decimals;
                                            // weight is converted to the weight unit derived from
                                            // Param.Unite.
                                            CNCP.Weight = Math.Round(PCE_Row.GetWeightAccordingWithSetup(), 4).ToWeight(Param.Unite.ToUOW());
                                            CNCP.Surface = Math.Round(ConversionFunctions.ZeroSiNull(PCE_Row.PCE_SUR.ToDouble(0)), 4);
                                            CNCP.Project = orderPart.Project;
                                            CNCP.Part = orderPart.Part;
                                            pni.CNCParts.Add(CNCP);
                                        }
                                    }
                                }

                            }
                        }
                        pni.OrderParts.Add(orderPart);
                        orderStructure.Add(Tuple.Create(key, orderPart));
                    }
                    // Both values are remembered for the next row: the instance id for the NBPART
                    // count and the assembly id for the NBPART reset.
                    assemblyId = cntAssembly;
                    prevAssemblyId = refAssembly;

                    // Integer percent of all fetched rows, so the third of eight rows reports 37;
                    // skipped rows do not report progress, so the last value can stay below 100.
                    OnProgressChanged(++nbProcessed * 100 / prjTable.Rows.Count);
                }

                // Save is called even when every row was filtered out, so the file may contain no
                // order parts.
                Save(pni, treatment);
            }
            catch (Exception ex)
            {
                OnLog(ex, $"Erreur lors de la sérialisation du projet {this.Text}");
                OnAborted(ex);
            }

        }

        /// <summary>
        /// Derives the project from the first selected row: its PCE_ID is looked up in the part
        /// table and that part's COM_ID is returned, or 0 when anything is missing.
        /// </summary>
        private int GetProjectId()
        {
            if (Select_Part_Tab.Count == 0)
                return 0;

            Part_Table ParT = Data.Plm.Part.Part_Factory.GetById(Select_Part_Tab[0].PCE_ID.ToInt32(0));

            if (ParT == null || ParT.Count == 0)
                return 0;

            return ParT[0].COM_ID.ToInt32(0);
        }

        /// <summary>Main Process</summary>
        /// <param name="param">Process Arguments</param>
        protected override void OnRun(RunParam<PniPrjExporterArgs, PniPrjExporterResult> param)
        {
            // Missing args throw, while a missing result is created, so callers can pass only
            // arguments.
            if (param.Args == null)
                throw new System.ArgumentNullException(nameof(param.Args));

            if (param.Result == null)
                param.Result = new PniPrjExporterResult();

            // Check arguments
            if (param.Args.BradavanPrjId == null || param.Args.BradavanPrjId.Count == 0)
            {
                // A run needs either a non-empty project id list or a positive selection id; the
                // selection id takes priority when both are given.
                if (param.Args.SelectionId <= 0)
                    throw new System.ArgumentNullException(nameof(ProductionNestingIntegration.OrderProjects));
            }

            // Stored before any export because SerializeProject and Save read the arguments and
            // result through this field.
            RParam = param;

            OnLog(LogEventType.Information, Text + " - Generating PNI file from parts...");
            // Generate PNI file
            OnStarted(Traduction.TradWord("Generating PNI File..."));

            // Generation Parts
            if (param.Args.SelectionId > 0)
            {
                Select_Part_Tab = Data.Plm.Select_Part.Select_Part_Factory.GetById(param.Args.SelectionId);

                if (Select_Part_Tab == null || Select_Part_Tab.Count == 0)
                    throw new System.Exception("Part list Error");

                // A selection whose first part does not resolve to a project throws the same error
                // as an empty selection.
                Project_Id = GetProjectId();
                if (Project_Id <= 0)
                    throw new System.Exception("Part list Error");

                SerializeProject(); // <H031>
            }
            else
            {
                // Génération projets
                // <H033> Traitement pour chaque projet de manière autonome
                foreach (int projId in param.Args.BradavanPrjId)
                {
                    // Ids that already have a result path are skipped, so duplicate ids in the
                    // list produce only one file.
                    if (!RParam.Result.dctResult.ContainsKey(projId))
                    {
                        if (MustBreak())
                            break;

                        Project_Id = projId;
                        SerializeProject(); // <H031>
                    }
                }
            }

            // Reached even after individual projects have aborted inside SerializeProject, so this
            // completion does not mean every file was written.
            OnLog(LogEventType.Information, Text + " - Finished");
            OnCompleted(Traduction.TradWord("Generation terminée !"));
        }
        #endregion Methods
    }
}
