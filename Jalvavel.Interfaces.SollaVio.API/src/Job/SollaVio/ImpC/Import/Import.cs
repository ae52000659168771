/*
 * Imports a fabrication work order from XML files into nesting data. For each selected file,
 * BgwImportDoWork loads the order and turns its parts into a keyed collection. When the order
 * carries DSTV data, GetCamCollection converts it to CAM blocks and GenerateCamFile appends each
 * matched block to one temporary CAM file before the parts are imported. CreateNest then builds a
 * single nest definition from the parts and the available stock and hands it to the fabrication
 * job creator. UpdateFab then finds the fabrication job created under the same name and writes
 * each part's work package number into its detail rows.
 */
using DevComponents.DotNetBar;
using ValvoNia.Base;
using ValvoNia.Base.Attributes;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Module;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Dstv;
using ValvoNia.Cad.Dstv.Export;
using NormeLin.Base.Link;
using NormeLin.Base.Param;
using NormeLin.Base.Profile;
using NormeLin.Base.Project;
using NormeLin.Base.Tooling;
using NormeLin.Plm.Fabdet;
using NormeLin.Plm.Fabjob;
using NormeLin.Plm.Ws;
using Jalvavel.Forms;
using Jalvavel.Forms.Data.Link;
using Jalvavel.Interfaces.SollaVio.API;
using Jalvavel.Interfaces.SollaVio.Tools;
using Jalvavel.Interfaces.Job.SollaVio.ImpC.File;
using Jalvavel.Interfaces.Plm.PartImport;
using VelviLor;
using Jalvavel.Processes;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Link;
using Jalvavel.Processes.Base.Nesting;
using Jalvavel.Processes.Plm.Nesting;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using static ValvoNia.Base.Traduction;

namespace Jalvavel.Interfaces.Job.SollaVio.ImpC.Import
{

    /// <summary>
    /// Background import plugin; options, the cached workstation and tooling tables, and the
    /// missing-machine and missing-machining lists live on the instance and are shared by all files
    /// of one run.
    /// </summary>
    [LinkObjectInfo(0)]
    public class Import : BackgroundImport, IFabricationJobImport
    {

        /// <summary>
        /// Maps each part key to the work order part it came from; insertion order is the order
        /// CreateNest adds the entities.
        /// </summary>
        private class ImportDictionnary : Dictionary<ImportKey, fsWorkOrderPart> { }

        /// <summary>
        /// Value key for one part; both builders pass the resolved sequence into DrawingName, the
        /// main mark or lot into AssemblyName, and the piece mark into PartName.
        /// </summary>
        private class ImportKey
        {
            public string ProjectName { get; }
            public string DrawingName { get; }
            public string AssemblyName { get; }
            public string PartName { get; }

            public ImportKey(string projectName, string drawingName, string assemblyName, string partName)
            {
                ProjectName = projectName;
                DrawingName = drawingName;
                AssemblyName = assemblyName;
                PartName = partName;
            }
            /// <summary>
            /// Equality needs the exact runtime type and compares all four strings with ordinal,
            /// case-sensitive ==, which is why callers upper-case the job and piece mark before
            /// building a key.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj == null) return false;
                if (obj.GetType() == GetType())
                {
                    var key = (ImportKey)obj;
                    return key.ProjectName == ProjectName
                        && key.DrawingName == DrawingName
                        && key.AssemblyName == AssemblyName
                        && key.PartName == PartName;
                }
                return false;
            }
            /// <summary>
            /// Combines the four string hashes with the 17/31 scheme; a null field adds 0, which
            /// stays consistent with Equals treating two nulls as equal.
            /// </summary>
            public override int GetHashCode()
            {
                unchecked
                {
                    int hash = 17;
                    hash = hash * 31 + (ProjectName?.GetHashCode() ?? 0);
                    hash = hash * 31 + (DrawingName?.GetHashCode() ?? 0);
                    hash = hash * 31 + (AssemblyName?.GetHashCode() ?? 0);
                    hash = hash * 31 + (PartName?.GetHashCode() ?? 0);
                    return hash;
                }
            }
            /// <summary>
            /// Handles null on either side before delegating to Equals, so two null keys compare
            /// equal and a null never equals a real key.
            /// </summary>
            public static bool operator ==(ImportKey obj1, ImportKey obj2)
            {
                if (((object)obj1 == null) && ((object)obj2 == null))
                    return true;
                if (((object)obj1 == null) && ((object)obj2 != null))
                    return false;
                if (((object)obj1 != null) && ((object)obj2 == null))
                    return false;
                return obj1.Equals(obj2);
            }

            public static bool operator !=(ImportKey obj1, ImportKey obj2)
            {
                return !(obj1 == obj2);
            }
        }

        /// <summary>
        /// Prefix of the machining name looked up per workstation, giving names such as
        /// EXIT_&lt;workstation&gt;.
        /// </summary>
        private const string mefExit = "EXIT";

        #region Variables

        public override bool HasOptions
        {
            get { return true; }
        }
        public override string Name
        {
            get { return "Sp.Interfaces.Job.SollaVio.ImpC"; }
        }
        /// <summary>
        /// Several files may be selected at once, and subfolders are not searched.
        /// </summary>
        public override bool SingleFile
        {
            get { return false; }
        }
        public override bool LookInSubFolders
        {
            get { return false; }
        }


        /// <summary>
        /// Workstation names already reported as invalid, so each is logged at most once while this
        /// instance lives.
        /// </summary>
        private List<string> machinesMissing = new List<string>();
        /// <summary>
        /// Machining names already reported as missing, logged at most once per name in the same
        /// way.
        /// </summary>
        private List<string> usinagesMissing = new List<string>();

        /// <summary>
        /// Temporary CAM file.
        /// </summary>
        private string camFile;

        /// <summary>
        ///  Feature
        /// </summary>
        private FeatureInfo feature;

        /// <summary>
        ///  Interdit modification de l'importation (imp manuelle)
        /// </summary>
        private bool readOnly;

        /// <summary>
        /// Options.
        /// </summary>
        private ImportOptions importOptions;

        /// <summary>
        /// All Ws_Table
        /// </summary>
        private Ws_Table ws_Table;

        /// <summary>
        /// Tous les usinage
        /// </summary>
        private Tooling_Table tooling_Table;
        #endregion

        #region Constructor

        /// <summary>
        /// Default constructor
        /// </summary>
        public Import()
        {
            // When the manager is not initialized, feature stays null and CheckLicense returns
            // false, so both the import and the options dialog throw.
            if (Manager.Initialized)
                feature = Manager.CompleteFeatureInfoList[Features.SOLLAVIOInterface];
            importOptions = new ImportOptions();
            // One fixed temporary path, reused for every file in the run.
            camFile = Path.Combine(Variables.TempDirectory, Variables.TempImportCamFileName);
            bgwImport.StartLogMode(false);
        }
        #endregion

        #region Methods
        /// <summary>
        ///  Traitement d'import pour les fichiers selectionnes, dll appelee par bgwImport.RunWorkerAsync();
        /// </summary>
        protected override void BgwImportDoWork(object sender, DoWorkEventArgs e)
        {
            // Fails the whole run before any file is touched when the license check fails.
            if (!CheckLicense()) throw new ProtectException((string)null);

            //Declare the user
            var userId = LinkRow.GetUserId();

            // Files are processed one after another; a cancellation request is honored only at the
            // checkpoints in this loop and in CreateNest's progress handler.
            for (int nFile = 0; nFile < filePath.Length; nFile++)
            {
                if (bgwImport.CancellationPending) { e.Cancel = true; return; }
                string fName = Path.GetFileName(filePath[nFile]);

                bgwImport.ReportProgress(0, fName);

                bgwImport.AddLogMessage(String.Format("========================================"));
                bgwImport.AddLogMessage(String.Format("    {0}", fName));

                try
                {
                    bgwImport.AddLogMessage(String.Empty);

                    bgwImport.AddLogMessage(String.Format("-------------------------------------------------------------------------"));

                    bgwImport.AddLogMessage(String.Format("        {0}...", TradWord("Ouverture")));

                    bgwImport.AddLogMessage(String.Format("-------------------------------------------------------------------------"));

                    bgwImport.AddLogMessage(String.Empty);

                    // Removes the previous file's CAM output so that the blocks GenerateCamFile
                    // writes for this file are not mixed with the earlier ones.
                    System.IO.File.Delete(camFile);

                    var wo = fsSollaVioWorkOrder.LoadFromFile(filePath[nFile]);

                    // Must run before part import because, in the DSTV case, it writes the CAM
                    // file and may overwrite part sequences that UpdateFab later reads.
                    var camcollection = GetCamCollection(wo);

                    bgwImport.AddLogMessage(String.Empty);
                    bgwImport.AddLogMessage(String.Format("{0}", TradWord("Termine")));

                    if (bgwImport.CancellationPending) { e.Cancel = true; return; }

                    e.Cancel = false;
                    // Part import and geometry refresh happen only when CNC data was used; if that
                    // step sets e.Cancel, the remaining files are abandoned.
                    if (!wo.IsImporWithoutDSTV)
                    {
                        PartImportHelper.ImportPartAndRefreshGeometries(bgwImport, LinkRow.LNK_ID.ToInt32(-1), e, null);
                        if (e.Cancel) return;
                    }
                    bgwImport.AddLogMessage(String.Empty);

                    bgwImport.AddLogMessage(String.Format("-------------------------------------------------------------------------"));
                    bgwImport.AddLogMessage(String.Format("        {0}...", TradWord("Import de la MEF")));
                    bgwImport.AddLogMessage(String.Format("-------------------------------------------------------------------------"));
                    bgwImport.AddLogMessage(String.Empty);

                    // The nest name is derived from the file name and the work order ID;
                    // CreateNest stores it and UpdateFab looks the fabrication job up by it, so
                    // both must receive the same string.
                    var outputHt = CreatePlars(filePath[nFile], wo.WorkOrderID);

                    // CreateNest returns true both on user cancellation and when the creator
                    // reports exceptions, so either case skips UpdateFab for this file.
                    e.Cancel = CreateNest(outputHt, wo, camcollection, userId.ToInt32(0));

                    if (!e.Cancel) { UpdateFab(outputHt, wo); }

                    bgwImport.AddLogMessage(String.Empty);
                    bgwImport.AddLogMessage(String.Format("{0}", TradWord("Termine")));
                }
                catch (Exception ex)
                {
                    // Any failure is logged and the loop moves on to the next file instead of
                    // stopping the run.
                    bgwImport.AddLogMessage(ex);
                    bgwImport.AddLogMessage(String.Empty);
                }

                bgwImport.AddLogMessage(String.Format("========================================"));
                bgwImport.AddLogMessage(String.Empty);
                bgwImport.AddLogMessage(String.Empty);
                bgwImport.ReportProgress(100, fName);
            }

            // Runs once after all files, including when every file failed.
            EndLogMode();
        }

        private void EndLogMode()
        {
            // Wraps the call in a MethodInvoker and passes it to InvokMethod instead of calling
            // EndLogMode directly from the worker.
            bgwImport.InvokMethod(new System.Windows.Forms.MethodInvoker(() => bgwImport.EndLogMode()));
        }

        /// <summary>
        /// Retour collection des pieces.
        /// </summary>
        /// <returns></returns>
        private ImportDictionnary GetCamCollection(fsSollaVioWorkOrder wo)
        {
            var camcollection = new ImportDictionnary();

            // Without CNC data every work order part becomes an entry; a part whose key repeats an
            // earlier one is dropped, so the first part wins.
            if (wo.IsImporWithoutDSTV)
            {
                foreach (var part in wo.WorkOrderParts)
                {
                    var projectName = part.JobNumber.ToStringValue(String.Empty).ToUpper();
                    var drawingName = part.PieceMark.Trim().ToUpper();
                    var assemblyName = part.Sequence.Trim();

                    // The sequence goes into the key's DrawingName and the piece mark into its
                    // PartName, the same layout the DSTV branch below uses.
                    var importKey = new ImportKey(projectName, assemblyName, (importOptions.UseLotInsteadOfMainMark ? part.LotNumber : part.MainMark), drawingName);

                    if (!camcollection.ContainsKey(importKey))
                        camcollection.Add(importKey, part);
                }
            }
            else
            {
                // Only CNC entries whose format is one of five exact, case-sensitive strings are
                // converted; for example, "dstv" in lower case is skipped.
                foreach (var part in wo.WorkOrderCNCData)
                {
                    if (part.CNCFormat != "DSTV" &&
                       part.CNCFormat != ".NC" &&
                       part.CNCFormat != ".NC1" &&
                       part.CNCFormat != "NC" &&
                       part.CNCFormat != "NC1") continue;

                    var projectName = part.JobNumber.ToStringValue(String.Empty).ToUpper();
                    var partName = (part.PieceMark).ToStringValue(String.Empty).ToUpper();
                    // One CNC data blob can yield several CAM blocks, or null, which the next
                    // check skips.
                    var cams = DstvConverter.ToCam(part.CNCData, new ValvoNia.Cad.Dstv.DstvOptions(importOptions.Scribing_ko, importOptions.TopFlangeClockwiseRadius, null, null,
                        DstvHeaderComment.Comment1, DstvHeaderComment.Comment2, DstvHeaderComment.Comment3, DstvHeaderComment.Comment4));

                    if (cams != null)
                    {
                        // Every block is tested against every work order part, so the cost grows
                        // as blocks times parts; only parts whose upper-cased job number and piece
                        // mark equal the CNC entry's produce a CAM block.
                        foreach (var cam in cams)
                        {
                            foreach (var workorderPart in wo.WorkOrderParts)
                            {
                                var drawingName = workorderPart.PieceMark.Trim().ToUpper();
                                // Starts from the block's DWG_NAM header as the sequence
                                // candidate, reread for each part because the previous iteration
                                // may have changed it.
                                var assemblyName = cam.ReadHead("DWG_NAM");
                                var partName1 = (importOptions.UseLotInsteadOfMainMark ? workorderPart.LotNumber : workorderPart.MainMark);
                                var projectName1 = workorderPart.JobNumber.ToStringValue(string.Empty).ToUpper();
                                string sequence = workorderPart.Sequence;
                                // A non-blank part sequence that differs from the CNC header
                                // DWG_NAM wins. Otherwise, for a matching block, the part's Sequence
                                // is overwritten with the header value, and UpdateFab later reads
                                // that changed Sequence as ID2.
                                if (!string.IsNullOrWhiteSpace(sequence) && sequence.Trim() != assemblyName)
                                {
                                    assemblyName = sequence.Trim();
                                }
                                else if (projectName == projectName1 && partName == drawingName)
                                {
                                    workorderPart.Sequence = assemblyName;
                                }

                                var importKey = new ImportKey(projectName1, assemblyName, partName1, drawingName);
                                // Skips a key that is already present, so a second block resolving
                                // to the same job, sequence, mark and piece mark is not written
                                // again.
                                if (projectName == projectName1 && partName == drawingName)
                                    if (!camcollection.ContainsKey(importKey))
                                        GenerateCamFile(camcollection, cam, workorderPart, projectName1,
                                            drawingName, partName1, assemblyName,
                                             workorderPart.Category?.Trim(),
                                             (importOptions.UseLotInsteadOfMainMark ? workorderPart.MainMark : workorderPart.LotNumber?.Trim()), workorderPart.Remark?.Trim(),
                                             importKey);
                            }
                        }
                    }
                }
            }
            return camcollection;
        }

        /// <summary>
        /// Rewrites the CAM header from the work order part, optionally adds an exit machining,
        /// appends the block to the shared CAM file and records the key; the caller passes the
        /// piece mark as partName, the main mark or lot as assemblyName and the resolved sequence
        /// as drawingName.
        /// </summary>
        private void GenerateCamFile(ImportDictionnary camcollection, CCam cam, fsWorkOrderPart workorderPart, string projectName,
            string partName, string assemblyName, string drawingName,
                        string comment1, string comment2, string comment3,
                        ImportKey importKey)
        {
            cam.Shape.Unit = Param.Unite;
            cam.WriteHead("PCE_NAM", partName);
            cam.WriteHead("ASS_NAM", assemblyName);
            cam.WriteHead("COM_NAM", projectName);
            cam.WriteHead("DWG_NAM", drawingName);
            // The assembly quantity is always 1 and the piece quantity comes from the work order
            // part.
            cam.WriteHead("ASS_QTY", "1");
            cam.WriteHead("PCE_QTY", workorderPart.Quantity.ToString());
            // Comments carry the category, whichever of main mark or lot is not used in the key,
            // and the remark.
            cam.WriteHead("PCE_CMT1", comment1);
            cam.WriteHead("PCE_CMT2", comment2);
            cam.WriteHead("PCE_CMT3", comment3);

            if (!string.IsNullOrWhiteSpace(workorderPart.PayCategory))
            {
                // Both tables are loaded once per instance on first need and reused for every
                // later part and file.
                if (ws_Table == null) ws_Table = Ws_Factory.GetAll();
                if (tooling_Table == null) tooling_Table = Tooling_Factory.GetAll();

                // The pay category is parsed as an integer with 0 as the fallback, then turned
                // back into text, so for example "07" becomes the code "7" before the workstation
                // lookup.
                int machine = workorderPart.PayCategory.ToInt32(0);
                var machineCode = machine.ToString().ToTrimmedString();
                var machineName = importOptions.GetWsCodesList().GetWsName(machineCode);
                if (!String.IsNullOrWhiteSpace(machineName))
                {
                    // The workstation must exist in the table and the matching EXIT machining must
                    // exist too; otherwise the block is still written, just without the machining,
                    // and the gap is logged once.
                    if (ws_Table.Select(String.Format("WS_NAM = '{0}'", machineName.StringToRowFilter())).Length > 0)
                    {
                        var toolingName = string.Format("{0}_{1}", mefExit, machineName);
                        if (tooling_Table.Select(String.Format("TOL_NAM = '{0}'", toolingName.StringToRowFilter())).Length > 0)
                        {
                            var machining = new CamMachining();

                            machining.Name = toolingName;

                            machining.Unit = CamMachiningUnit.Mm;

                            machining.Quantity = 1;

                            machining.Correspondence = ValvoNia.Base.Enums.Usinage.Aucun;

                            cam.Machining.Add(machining);
                        }
                        else
                        {
                            if (!usinagesMissing.Contains(toolingName))
                            {
                                bgwImport.AddLogMessage(TradWord("USINAGE MANQUANT") + " : " + toolingName);
                                usinagesMissing.Add(toolingName);
                            }
                        }
                    }
                    else if (!machinesMissing.Contains(machineName))
                    {
                        bgwImport.AddLogMessage(TradWord("MACHINE INVALIDE") + " : " + machineName);
                        machinesMissing.Add(machineName);
                    }
                }
            }

            // Le fichier CAM sera utilise directement
            cam.Ecrire_Entite_In_File(camFile, true);
            // Add would throw on a duplicate key; the caller's ContainsKey check prevents that.
            camcollection.Add(importKey, workorderPart);
        }

        /// <summary>
        /// Builds one nest definition named after plars, with one entity per collected part and one
        /// stock item per inventory bar, runs the fabrication job creator on it, and returns true
        /// when the run was cancelled or reported errors.
        /// </summary>
        private bool CreateNest(string plars, fsSollaVioWorkOrder wo, ImportDictionnary camcollection, int userId)
        {
            ProjectEntity projectEntity;

            var currentMef = new MefEntity();

            currentMef.Name = plars;
            currentMef.Description = wo.WorkOrderID;
            // Stores the order ID as an XML element string, for example
            // <WorkOrderID>WO42</WorkOrderID>.
            currentMef.ExternalID = new XElement("WorkOrderID", wo.WorkOrderID).ToString();

            bool canceled = false;

            var projectName = String.Empty;

            foreach (var cam in camcollection)
            {
                projectEntity = new ProjectEntity();
                projectEntity.ProjectName = cam.Key.ProjectName;
                projectEntity.DrawingName = cam.Key.DrawingName;
                projectEntity.AssemblyName = cam.Key.AssemblyName;
                projectEntity.PartName = cam.Key.PartName;
                // A quantity that cannot be read as an integer falls back to 1.
                projectEntity.Quantity = cam.Value.Quantity.ToInt32(1);
                currentMef.Entities.Add(projectEntity);

                // The first non-blank job number becomes the project used for the profile lookup
                // below; any later, different job numbers are not used for it.
                if (string.IsNullOrWhiteSpace(projectName))
                    projectName = cam.Key.ProjectName;
            }

            var profiles = Profile_Factory.GetInProject(Project_Factory.GetProjectId(CurrentCompany.ID, projectName).ToInt32(-1));

            // When the MEF_LNK_EXPORT parameter is missing, importLnk stays null and the stock
            // items carry no import link.
            var exportotion = Param_Factory.ValeurParam(CurrentCompany.ID, "MEF_LNK_EXPORT")?.ToInt32(0);
            int? importLnk = exportotion != null ? (int?)exportotion.ToInt32(0) : null;

            foreach (var bar in wo.AvailableInventory)
            {
                var item = new StockBarEntity();

                item.MaterialName = bar.Grade;

                var forcedCunsmtion = false;
                // A bar with an external inventory ID is treated as an offcut: its ID names a .dpr
                // offcut file and forces the offcut stock types below.
                if (!String.IsNullOrWhiteSpace(bar.ExternalInventoryID))
                {
                    item.OffcutId = bar.ExternalInventoryID;
                    item.OffcutFileName = Path.ChangeExtension(bar.ExternalInventoryID, ".dpr");
                    forcedCunsmtion = true;
                }
                item.ImportLinkId = importLnk;

                if (importOptions.KeepImportedStock)
                    item.OrigineStock = 3;

                item.ItemCode = bar.ID;

                // "ANY" quantity or ID "0" marks unmanaged stock, with 9999 as the ToInt32
                // fallback; otherwise a blank job reserve gives Chute_stock for an offcut or Stock
                // for other bars, and a non-blank one sets the project and gives
                // Stock_chute_affaire for an offcut or Stock_reserve_affaire for other bars.
                if (bar.Quantity?.ToUpper() == "ANY" || bar.ID == "0")
                {
                    item.Quantity = bar.Quantity.ToInt32(9999);
                    item.StockType = StockType.Stock_Non_Gere;
                }
                else
                {
                    item.Quantity = bar.Quantity.ToInt32(0);
                    if (String.IsNullOrWhiteSpace(bar.JobReserve))
                    {
                        item.StockType = forcedCunsmtion ? StockType.Chute_stock : StockType.Stock;
                    }
                    else
                    {
                        item.Project = bar.JobReserve.Trim().ToUpper();
                        item.StockType = forcedCunsmtion ? StockType.Stock_chute_affaire : StockType.Stock_reserve_affaire;
                    }
                }

                if (!String.IsNullOrWhiteSpace(bar.Location))
                    item.Warehouse = bar.Location;

                if (!String.IsNullOrWhiteSpace(bar.SecondaryLocation))
                    item.Location = bar.SecondaryLocation;

                if (!String.IsNullOrWhiteSpace(bar.HeatNumber))
                    item.HeatNumber = bar.HeatNumber;

                // Remarks take priority over the type for the first comment; if both are blank,
                // Comment1 is left unset.
                if (!String.IsNullOrWhiteSpace(bar.Remarks))
                    item.Comment1 = bar.Remarks.Trim();
                else if (!string.IsNullOrWhiteSpace(bar.Type))
                    item.Comment1 = bar.Type.Trim();

                // Shape and dimensions are joined with "??" between them.
                item.Comment2 = String.Format("{0}??{1}", bar.Shape.Trim(), bar.Dimensions.Value);

                item.Comment3 = bar.PartNumber;

                if (!String.IsNullOrWhiteSpace(bar.PONumber))
                    item.Order = bar.PONumber.Trim();

                item.Length = bar.Length.GetMM();

                item.Unit = bar.Length.GetUnit();

                // A positive width and thickness marks a plate bar, which is resolved against the
                // project's profiles; any other bar gets candidate profile names built from its
                // shape and dimensions.
                if (bar.Width != null && bar.Width.Value > 0
                    && bar.PlateThickness != null && bar.PlateThickness.Value > 0)
                {
                    var width = bar.Width.GetMM();
                    var thickness = bar.PlateThickness.GetMM();
                    var precision = 0.79375;

                    Profile_Row profile = null;
                    // Flat matching, when enabled, needs both height and thickness within 0.79375
                    // mm; for example, a 100 x 10 bar matches a flat with PRF_H 100.5 and PRF_A
                    // 10.
                    if (Param.FlatStdAnalysis)
                        profile = profiles.FirstOrDefault(pr => pr.PRF_CAT.ToString() == Profile_Category.Flat.ToString()
                            && System.Math.Abs(pr.PRF_H.ToDouble(0d) - width) < precision
                            && System.Math.Abs(pr.PRF_A.ToDouble(0d) - thickness) < precision);

                    // Falls back to the first plate profile matching on thickness alone; if
                    // neither lookup finds one, the bar gets no width and no profile name.
                    if (profile == null)
                        profile = profiles.FirstOrDefault(pr => pr.PRF_CAT.ToString() == Profile_Category.Plate.ToString()
                            && System.Math.Abs(pr.PRF_A.ToDouble(0d) - thickness) < precision);

                    if (profile != null)
                    {
                        item.Width = width;
                        item.ProfileNames.Add(profile.PRF_NAM.ToString());
                    }
                }
                else
                {
                    item.Width = null;
                    // Candidate names are the shape with spaces removed from the dimensions, the
                    // shape with the dimensions as written, then any standardized variants, so
                    // several spellings of the same section can match.
                    string profileName = bar.Shape.Trim() + bar.Dimensions.Value.Trim().Replace(" ", string.Empty);
                    item.ProfileNames.Add(profileName);

                    string fullProfileName = bar.Shape.Trim() + bar.Dimensions.Value.Trim();
                    item.ProfileNames.Add(fullProfileName);

                    var variants = Standardize.DimensionVariants(bar.Dimensions.Value.Trim(), false);
                    if (variants.Count > 0)
                    {
                        var profileVariants = variants.Select(v => bar.Shape.Trim() + v).ToList();
                        item.ProfileNames.AddRange(profileVariants);
                    }
                }

                currentMef.StockBars.Add(item);
            }

            using (var importer = new FabjobCreator())
            {
                // The creator saves despite exceptions and creates bars; plate and beam nesting
                // are enabled only when the matching modules are present.
                var args = new FabjobCreatorArgs()
                {
                    SaveWithException = true,
                    CreateBars = true,
                    CanCreatePlateNesting = ModuleManager.Manager.HaveModule(Features.PlateNesting),
                    CanCreateBeamNesting = ModuleManager.Manager.HaveModule(Features.SectionNesting),
                    MefList = new List<MefEntity>() { currentMef },
                    UserId = userId,
                };

                // Forwards creator progress to the worker; a pending cancellation stops the
                // creator and marks the result as cancelled.
                importer.ProgressChanged += (progressSender, progress) =>
                {
                    bgwImport.ReportProgress(progress.Percent, progress.StatusText);
                    if (bgwImport.CancellationPending)
                    {
                        importer.CancelProcess();
                        canceled = true;
                    }
                    bgwImport.AddLogMessage(String.Format("    {0}", progress.StatusText));
                };

                var result = importer.Run(args);


                // Reported exceptions are logged, the progress bar is set to the error state, and
                // the result is treated as cancelled.
                if ((result != null && result.Exceptions != null) && result.Exceptions.Count > 0)
                {
                    bgwImport.AddLogMessage(String.Empty);
                    foreach (var excep in result.Exceptions)
                    {
                        bgwImport.AddLogMessage(String.Format("    {0}", excep.Message));
                    }
                    bgwImport.ReportProgress(100, new BackgroundWorkerUserState("erreur", true, eProgressBarItemColor.Error));
                    canceled = true;
                }
            }
            return canceled;
        }


        /// <summary>
        /// Builds the nest name from the file name's first segment and the trimmed order ID, capped
        /// at 31 characters; for example, "ABC_123.xml" with " WO42 " gives "ABC-WO42".
        /// </summary>
        private string CreatePlars(string fileName, string woName)
        {
            woName = woName.Trim();

            String nomSansExt = Path.GetFileNameWithoutExtension(fileName);

            // The file name is cut at the first separator only when that separator is not the
            // first character.
            int iPos = nomSansExt.IndexOfAny(new char[] { '_', '.', ' ', '-' });
            if (iPos > 0)
                nomSansExt = nomSansExt.Substring(0, iPos);

            // For example, a 28-character prefix with a 5-character order gives 34, so the prefix
            // is cut to 25 characters and the result has 31.
            if (nomSansExt.Length + woName.Length + 1 > 31)
                nomSansExt = nomSansExt.Substring(0, 30 - woName.Length);

            return String.Format("{0}-{1}", nomSansExt, woName);
        }
        /// <summary>
        /// Finds the fabrication job named plars, matches each work order part to its detail row
        /// through the element description table, writes the work package number into LMF_CMT, and
        /// saves; it returns true only after a successful save.
        /// </summary>
        private bool UpdateFab(string plars, fsSollaVioWorkOrder wo)
        {
            var fab = Fabjob_Factory.GetByNam(plars);

            //Get mef
            if (fab != null && fab.Count > 0)
            {

                // Only the first job found under that name is used.
                var mefID = fab[0].MEF_ID.ToInt32(0);

                var fabdet = Fabdet_Factory.GetByMefId(new List<int> { mefID });
                var table = SollavioAPIHelper.GetElementDescriptionInFabDet(mefID);

                if (table != null && table.Rows.Count > 0 && fabdet != null && fabdet.Count > 0)
                {
                    DataRow elementDescriptionRow = null;
                    var sql = String.Empty;
                    Fabdet_Row fabdetRow = null;

                    foreach (var part in wo.WorkOrderParts)
                    {

                        var ID1 = part.JobNumber.ToStringValue(String.Empty).ToUpper();
                        var ID4 = (part.PieceMark.Trim()).ToStringValue(String.Empty).ToUpper();
                        var ID3 = (importOptions.UseLotInsteadOfMainMark ? part.LotNumber : part.MainMark);
                        // Reads the sequence after GetCamCollection may have replaced it with the
                        // CNC header value, so it lines up with the key that was imported.
                        var ID2 = part.Sequence.Trim();
                        var wpNumber = part.WorkPackageNumber?.Trim().ToUpper();

                        // Single quotes are doubled for the row filter, and a null ID3 formats as
                        // an empty string.
                        sql = String.Format("ID1='{0}' AND ID2='{1}' AND ID3='{2}' AND ID4='{3}'",
                            ID1.Replace("'", "''"), ID2.Replace("'", "''"), ID3?.Replace("'", "''"), ID4.Replace("'", "''"));

                        try
                        {
                            // First throws when no row matches; the catch turns that into null, so
                            // the part is skipped.
                            elementDescriptionRow = table.Select(sql)?.ToList().First();
                        }
                        catch { elementDescriptionRow = null; }


                        if (elementDescriptionRow != null)
                        {
                            sql = String.Format("LMF_ID={0}", elementDescriptionRow["LMF_ID"].ToInt32(0));

                            fabdetRow = fabdet.SelectFirst(sql);

                            if (fabdetRow != null)
                            {
                                // A blank work package number clears the comment to DBNull rather
                                // than leaving the old value.
                                if (!String.IsNullOrEmpty(wpNumber))
                                    fabdetRow.LMF_CMT = wpNumber;
                                else
                                    fabdetRow.LMF_CMT = DBNull.Value;
                            }
                        }
                    }
                    // A save failure is logged and reported as false, which the caller does not
                    // check.
                    try { fabdet.FactorySave(); } catch (Exception ex) { bgwImport.AddLogMessage(ex); return false; }
                    return true;
                }

            }
            return false;
        }

        #endregion

        #region IImport Membres

        /// <summary>
        /// CHeck for the valid licence.
        /// </summary>
        /// <returns></returns>
        public override bool CheckLicense()
        {
            return feature != null && feature.IsValid;
        }

        /// <summary>
        /// Display option dialog box.
        /// </summary>
        /// <returns></returns>
        public override DialogResult ShowDialogOptions()
        {
            // The options dialog is guarded by the same license check as the import.
            if (!CheckLicense()) throw new ProtectException((string)null);

            DialogResult dialogRes = DialogResult.None;
            // The read-only flag from SetReadOnly is passed to the dialog.
            using (FormImportOptionsManager form = new FormImportOptionsManager(importOptions, readOnly))
            {
                form.Load();
                dialogRes = form.ShowDialog();
            }
            return dialogRes;
        }

        /// <summary>
        /// Get the default file filter.
        /// </summary>
        /// <returns></returns>
        public override string GetFileFilter()
        {
            return "*.xml";
        }

        /// <summary>
        /// Set the import options.
        /// </summary>
        /// <param name="options">Options</param>
        public override void SetOptions(LinkOptions options)
        {
            // A null argument leaves the current options unchanged, while options of any other
            // type throw.
            if (options != null)
            {
                var importop = options as ImportOptions;
                if (importop == null)
                {
                    throw new ArgumentOutOfRangeException();
                }
                this.importOptions = importop;

                // When default units are enforced, the global unit overrides the one stored in the
                // options.
                if (Param.UniteDefaut)
                    this.importOptions.Unit = Param.Unite;
            }
        }

        /// <summary>
        /// Get the import options.
        /// </summary>
        /// <returns>Options</returns>
        public override LinkOptions GetOptions()
        {
            return importOptions;
        }

        /// <summary>
        /// Serialize the options of the import into a XML string.
        /// </summary>
        /// <returns></returns>
        public override string SerializeOptions()
        {
            return Jalvavel.Processes.Api.Link.LinkDllLoader.Serialize(importOptions);
        }

        /// <summary>
        /// Deserialize the Xml string and put into the current import options.
        /// </summary>
        /// <param name="xml"> Xml string (optional)</param>
        public override void DeserializeOptions(string xml)
        {
            // Any XML that does not deserialize to ImportOptions falls back to default options,
            // followed by the same unit override as SetOptions.
            this.importOptions = Jalvavel.Processes.Api.Link.LinkDllLoader.Deserialize(xml, typeof(ImportOptions)) as ImportOptions;
            if (this.importOptions == null)
            {
                this.importOptions = new ImportOptions();
            }

            if (Param.UniteDefaut)
                this.importOptions.Unit = Param.Unite;
        }


        /// <summary>
        /// Read only
        /// </summary>
        /// <param name="value"></param>
        public void SetReadOnly(bool value)
        {
            // Only affects the options dialog opened later.
            readOnly = value;
        }
        #endregion
    }
}
