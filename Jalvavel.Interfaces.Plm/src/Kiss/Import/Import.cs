/*
 * Imports Kiss XML files into the CAM/PLM system on a background worker, in two phases. Phase one
 * reads each selected XML file and can match its parts against DSTV (.nc) files in the same
 * folder. It builds one CCam record per part, or one per assembly sequence when that option is on,
 * fills its header from the file and from the configured property mappings, and appends the
 * records to two temporary CAM files. Phase two runs once SetSecondPhaseStatus has armed it while
 * blueprint management is on. It turns the drawings of the files kept by phase one into blueprint
 * records and hands them to BlueprintManager. Options come from SetOptions, DeserializeOptions or
 * the options dialog, and the import, the options dialog and CheckLicense all depend on a valid
 * licence entry.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.Base.Attributes;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Profile;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam.Toolings;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Dstv;
using ElnoRa;
using NormeLin.Base;
using NormeLin.Base.Profile;
using NormeLin.Plm.Assembly;
using NormeLin.Plm.BlueprintEvent;
using NormeLin.Plm.Import;
using NormeLin.Plm.Import.Bridador_Project;
using NormeLin.Plm.Import.Bridador_Assembly;
using NormeLin.Plm.Part;
using NormeLin.Plm.PartView;
using Jalvavel.Fnc;
using Jalvavel.Forms.Data.Link;
using Jalvavel.Forms.Plm;
using Jalvavel.Interfaces.Plm.Kiss.File;
using VelviLor;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Plm.Blueprints;
using Jalvavel.Processes.Plm.Import;
using MessageBox = ElnoRa.MessageBox;
using Math = System.Math;
using Directory = System.IO.Directory;
#endregion

namespace Jalvavel.Interfaces.Plm.Kiss.Import
{
    /// <summary>
    /// Import 
    /// </summary>
    [LinkObjectInfo((int)Jalvavel.Interfaces.Plm.Common.LinkObjectInfoId.Kiss)]
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Jalvavel.Interface_Export must be refactored")]
    public class Import : BackgroundImport, IProjectImport, ILinkImport, ILinkDataImport, ILinkObject, ILinkImportWithCallback, SOLVEVANReadOnly
    {
        /// <summary>
        /// Read-only flag handed to the options dialog; only SetReadOnly changes it.
        /// </summary>
        private bool readOnly;
        /// <summary>
        /// Licence entry for the interface feature. It is looked up in the constructor only when
        /// Manager is initialized, so otherwise it stays null and CheckLicense returns false.
        /// </summary>
        private FeatureInfo licenceInfo;
        /// <summary>
        /// Current import options. SetOptions and DeserializeOptions replace the whole object;
        /// DeserializeOptions falls back to a fresh instance, so the field is not left null by it.
        /// </summary>
        private ImportOptions importOptions;

        /// <summary>
        /// Set only by SetSecondPhaseStatus and never reset here, so once armed every later DoWork
        /// run executes phase two instead of phase one.
        /// </summary>
        private bool _hasSecondPhase;
        /// <summary>
        /// When false, phase two only reports completion and builds no blueprints.
        /// </summary>
        private bool _phase2Status;
        /// <summary>
        /// Import identifier used by phase two to fetch project and assembly rows; -1 until
        /// SetSecondPhaseStatus supplies a value.
        /// </summary>
        private int _bridadorId = -1;

        /// <summary>
        /// Backing field for the lazily loaded profile table used by the plate branches of phase
        /// one.
        /// </summary>
        private Profile_Table _profileTable;
        /// <summary>
        /// Loads the whole profile table on first access and reuses it for the lifetime of this
        /// instance, so later changes to the table are not seen.
        /// </summary>
        private Profile_Table ProfileTable
        {
            get
            {
                if (_profileTable is null)
                { _profileTable = Profile_Factory.GetAll(); }

                return _profileTable;
            }
        }
        /// <summary>
        /// Names of parts for which DSTV matching was expected but no entry was found. Rebuilt for
        /// each XML file, it feeds the missing-DSTV warning, and its parts are left out of the
        /// second temporary CAM file.
        /// </summary>
        private List<string> noCamFile;
        /// <summary>
        /// Maps an assembly mark to its part names, each flagged true unless the part expected a
        /// DSTV file and none was found. The drawing records of phase one use it to decide whether
        /// they also go into the second temporary file.
        /// </summary>
        private Dictionary<string, Dictionary<string, bool>> correspondanceFolioFichierCam;
        /// <summary>
        /// Keyed by part name, these are parts whose per-sequence module count came out zero or
        /// negative. The tuple holds assembly mark, assembly quantity, part name and part quantity
        /// for the report. Parts listed here are written to neither temporary file.
        /// </summary>
        private Dictionary<string, Tuple<string, string, string, string>> crseCamInfo;

        /// <summary>
        /// Each XML file that phase one fully processed, paired with its path. It accumulates
        /// across runs and is never cleared here, and phase two reads it to build blueprints.
        /// </summary>
        private List<Tuple<KissFile, string>> listKissFile = new List<Tuple<KissFile, string>>();

        /// <summary>
        /// Constructeur
        /// </summary>
        public Import()
        {
            // The licence lookup depends on Manager being initialized; without it the import
            // cannot pass CheckLicense.
            if (Manager.Initialized)
                licenceInfo = Manager.CompleteFeatureInfoList[ValvoNia.Base.Features.FABTROLInterface];
            // Starts with default options so GetOptions and the dialog have an object even before
            // options are set.
            importOptions = new ImportOptions();
        }

        #region Overrides

        /// <summary>
        /// Gets a value indicating whether this instance has options
        /// </summary>
        /// <value><c>true</c> if this instance has options; otherwise, <c>false</c></value>
        public override bool HasOptions
        {
            // Always true, so the host can offer the options dialog for this import.
            get { return true; }
        }

        /// <summary>
        /// Gets the name of the team used when saving object use.
        /// </summary>
        /// <value>The name of the team.</value>
        public override string Name
        {
            get
            {

                // Fixed identifier reported as the import's name.
                return "Kiss.Import";
            }
        }

        /// <summary>
        /// Gets the file filter.
        /// </summary>
        /// <returns></returns>
        public override string GetFileFilter()
        {
            // Standard file dialog filter: only files with the XML extension are offered.
            return "Kiss Files (*.XML)|*.XML";
        }

        /// <summary>
        /// Teams the allow retrieve folder.
        /// </summary>
        /// <value><c>true</c> if [team allow retrieve folder]; otherwise, <c>false</c>.</value>
        public override bool SingleFile { get { return false; } }

        /// <summary>
        /// Gets a value indicating whether sub folders are searched.
        /// </summary>
        public override bool LookInSubFolders { get { return false; } }


        /// <summary>
        /// Worker body. It turns logging on, refuses to start without a valid licence by throwing
        /// ProtectException, then runs phase two if SetSecondPhaseStatus armed it, otherwise phase
        /// one. Completion is reported at the end even when a phase returned early because of
        /// cancellation.
        /// </summary>
        [SuppressMessage("Jalvavel.Style", "SP1306:ReviewBlankLines", Justification = "Reviewed. Suppression is OK here.")]
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Jalvavel.Interface_Export must be refactored")]
        [SuppressMessage("Jalvavel.Style", "SP1309:ReviewAsyncVoidMethod", Justification = "Reviewed. Suppression is OK here.")]
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Jalvavel.Interface_Export must be refactored")]
        [SuppressMessage("Jalvavel.Style", "SP1404:VariableNameStyle", Justification = "Reviewed. Suppression is OK here.")]
        /// <summary>
        /// Handles the DoWork event of the bgwImport control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.DoWorkEventArgs"/> instance containing the event data.</param>
        protected override void BgwImportDoWork(object sender, DoWorkEventArgs e)
        {

            // Logging is enabled before any work so messages from the file checks and caught
            // exceptions are recorded.
            bgwImport.LogEnabled = true;
            if (!CheckLicense())
            {
                // The licence is checked again here because the worker can be started without the
                // options dialog having been shown.
                throw new ProtectException((string)null);
            }

            // Phase selection depends only on the flag, so phase one must have run earlier on this
            // instance for phase two to find files in listKissFile.
            if (_hasSecondPhase)
            {
                importPhase2(e);
            }
            else
            {
                importPhase1(e);
            }


            // Reported unconditionally, including after a cancel or after phase two returned
            // early.
            bgwImport.ReportProgress(100);
        }

        /// <summary>
        /// Arms phase two only when the global blueprint-management parameter is on. It stores the
        /// status and import id and clears any leftover log text so phase two's log starts empty.
        /// It returns whether phase two was armed; on false nothing changes and the next run
        /// repeats phase one.
        /// </summary>
        public bool SetSecondPhaseStatus(bool phase2Status, int bridadorId)
        {
            if (ValvoNia.Base.Param.BlueprintManagement == true)
            {
                _hasSecondPhase = true;
                _phase2Status = phase2Status;
                _bridadorId = bridadorId;
                // The log is cleared only when it holds non-blank text.
                if (!string.IsNullOrWhiteSpace(bgwImport.GetLogText()))
                {
                    bgwImport.ClearLogText();
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Shows the dialog options.
        /// </summary>
        /// <returns></returns>
        public override DialogResult ShowDialogOptions()
        {
            // Same licence guard as the worker: without a valid licence the dialog is never built.
            if (!CheckLicense())
            {
                throw new ProtectException((string)null);
            }
            var result = DialogResult.None;

            // The dialog receives the current options object and the read-only flag and is
            // disposed once closed; its result is returned unchanged to the caller.
            using (var fm = new FormImportOptionsManager(importOptions, readOnly))
            {
                fm.Load();
                result = fm.ShowDialog();
            }
            return result;
        }

        /// <summary>
        /// Gets the command options.
        /// </summary>
        /// <returns></returns>
        public override LinkOptions GetOptions()
        {
            return importOptions;
        }

        /// <summary>
        /// Sets the command options.
        /// </summary>
        /// <param name="options">The options.</param>
        public override void SetOptions(LinkOptions options)
        {
            // A null argument is ignored and the current options stay in place.
            if (options != null)
            {
                var o = options as ImportOptions;
                // Any options object of another type is rejected with ArgumentOutOfRangeException
                // rather than being stored.
                if (o == null)
                    throw new ArgumentOutOfRangeException();
                importOptions = o;
                // When the global default-unit parameter is set, the global unit overrides
                // whatever unit the incoming options carried.
                if (ValvoNia.Base.Param.UniteDefaut)
                    importOptions.Unit = ValvoNia.Base.Param.Unite;
            }
        }

        /// <summary>
        /// Serializes the command options.
        /// </summary>
        /// <returns>Option serialized</returns>
        public override string SerializeOptions()
        {
            // Serializes the current options object as it stands; DeserializeOptions reverses
            // this.
            return Jalvavel.Processes.Api.Link.LinkDllLoader.Serialize(importOptions);
        }

        /// <summary>
        /// Deserializes the command options.
        /// </summary>
        /// <param name="xml">The option serialized.</param>
        public override void DeserializeOptions(string xml)
        {
            // The result is cast with as, so unreadable XML or another type yields null and is
            // replaced by default options.
            importOptions = Processes.Api.Link.LinkDllLoader.Deserialize(xml, typeof(ImportOptions)) as ImportOptions;
            if (importOptions == null)
                importOptions = new ImportOptions();

            // Applies the same global unit override as SetOptions, so deserialized options never
            // keep their own unit while the default-unit parameter is on.
            if (ValvoNia.Base.Param.UniteDefaut)
                importOptions.Unit = ValvoNia.Base.Param.Unite;
        }

        /// <summary>
        /// Checks the license.
        /// </summary>
        public override bool CheckLicense()
        {
            // False when the licence entry was never loaded or is not valid.
            return licenceInfo != null && licenceInfo.IsValid;
        }

        #endregion

        #region IProjectImport Members

        /// <summary>
        /// Only stores the flag; it takes effect the next time the options dialog is opened.
        /// </summary>
        public void SetReadOnly(bool value)
        {
            readOnly = value;
        }

        #endregion


        #region ILinkImport Membres

        /// <summary>
        /// Always false for this import.
        /// </summary>
        public bool Restitution
        {
            get { return false; }
        }

        #endregion

        public Processes.Api.Model.Link.ILinkImportResult GetResult()
        {
            // Always null; this import exposes no result object.
            return null;
        }

        /// <summary>
        /// Phase one. It deletes both temporary CAM files, then processes each selected XML file in
        /// order. Every kept part becomes a CCam record appended to the first file, and to the
        /// second file when it is not missing DSTV data. Drawing records follow when sequences for
        /// phases and jobs are enabled. The method reports per-file warnings and at the end copies
        /// the first file over the second.
        /// </summary>
        private void importPhase1(DoWorkEventArgs e)
        {
            // Both temporary files are deleted before the loop so records from an earlier run are
            // not carried over; every XML file of this run then appends to the same two files.
            var tmpCamFilePath = System.IO.Path.Combine(Variables.TempDirectory, Variables.TempImportCamFileName);
            System.IO.File.Delete(tmpCamFilePath);
            var tmpCamFilePath2 = System.IO.Path.Combine(Variables.TempDirectory, Variables.TempImportCamFileName2);
            System.IO.File.Delete(tmpCamFilePath2);

            //On découpe le fichier à importer en plusieurs fichiers cam
            for (int it = 0; it < filePath.Length; it++)
            {
                // Cancellation is checked once per XML file, before it is read; the parts of a
                // file already being processed are not interrupted.
                if (bgwImport.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }
                // The bare file name is used as the progress text for this file.
                string fileName = Path.GetFileName(filePath[it]);
                // An exception anywhere while processing one XML file is caught below, logged, and
                // the loop moves on; that file is then not added to listKissFile.
                try
                {
                    var kissFile = new KissFile();
                    kissFile.ReadFrom(filePath[it]);
                    // Local copy of the validity flag, so a Yes from the user can override the
                    // file's own result.
                    var isValid = kissFile.IsValid;
                    // The user is asked only when the file is invalid and file checking is on; the
                    // reader's log lines are added first so they appear in the import log.
                    if (kissFile.IsValid == false && importOptions.CheckFile == true)
                    {
                        if (kissFile.Logs?.Count > 0)
                            foreach (var log in kissFile.Logs)
                            {
                                bgwImport.AddLogMessage(log);
                            }
                        // The message box is raised through the worker's invoke helper; its
                        // delegate writes the user's answer into the captured isValid read by the
                        // next test.
                        bgwImport.InvokMethod(new MethodInvoker(delegate
                        {
                            if (MessageBox.Show(Traduction.TradWord("Le fichier XML que vous vez charger semble incomplet ou erroné.") + Environment.NewLine + Traduction.TradWord("Voulez vous continuer quand meme l'importation?"), "Fichier XML invalide", SP_Message_Image.Warning, MessageBoxButtons.YesNo) == DialogResult.Yes)
                                isValid = true;
                        }));
                    }

                    // Processing goes ahead when the file is valid, the user accepted it, or
                    // checking is off; otherwise the whole import is cancelled and the remaining
                    // files are skipped.
                    if (isValid || importOptions.CheckFile == false)
                    {
                        // Per-part progress for this file starts at zero.
                        bgwImport.ReportProgress(0, fileName);
                        // The per-file collections are recreated here, so the missing-DSTV and
                        // module-count warnings cover only the current XML file.
                        noCamFile = new List<string>();
                        correspondanceFolioFichierCam = new Dictionary<string, Dictionary<string, bool>>();
                        crseCamInfo = new Dictionary<string, Tuple<string, string, string, string>>();

                        // Stays null when DSTV matching is off, which later disables every DSTV
                        // lookup and the missing-DSTV bookkeeping.
                        List<DstvPartInfo> ldstvFile = null;
                        if (importOptions.UseDstv)
                        {
                            // Scans the folder that holds the XML file for DSTV files and collects
                            // one entry per part they contain.
                            ldstvFile = fillLdstvFileWithDstvPartInfos(filePath[it]);
                        }

                        // One-based index of the part being processed; for example the 3rd of 12
                        // parts reports (3 * 100) / 12 = 25 percent.
                        int itOfCurrentPart = 0;
                        // Local alias of this instance used by the progress and message calls
                        // below.
                        var caller = this;
                        foreach (var part in kissFile.Parts)
                        {
                            itOfCurrentPart++;
                            caller.bgwImport.ReportProgress((itOfCurrentPart * 100) / kissFile.Parts.Count, fileName);
                            // Parts with an empty material type are skipped entirely and produce
                            // no record.
                            if (!string.IsNullOrEmpty(part.TypeOfMaterial))
                            {
                                // The ignore list has its spaces removed and is wrapped in pipes,
                                // so a list of "PL | FB" becomes "|PL|FB|". Material "FB" matches
                                // "|FB|" exactly, while "F" does not.
                                if (("|" + importOptions.IgnorePrefixList.Replace(" ", "") + "|").Contains("|" + part.TypeOfMaterial + "|") == true)
                                {
                                    continue;
                                }

                                // Part name is the first non-blank of PartMark and PartName, and
                                // null when both are blank.
                                var partName = new List<string>() { part.PartMark, part.PartName }.Find(match => { return !string.IsNullOrWhiteSpace(match); });
                                // Drawing and assembly are matched by number and mark; either may
                                // be null, and the code below tests both before use.
                                var dwg = kissFile.Drawings.Find(d => d.Number == part.DrawingNumber);
                                var ass = kissFile.Assemblies.Find(d => d.Mark == part.AssemblyMark);
                                var seqCount = 1;
                                // With sequences for drawings on and an assembly that has
                                // sequences, the part yields one record per sequence; for example
                                // an assembly with 3 sequences makes this loop run 3 times for
                                // each of its parts.
                                if (importOptions.UseSequencesForDrawings == true && ass != null && ass.Sequences?.Count > 0)
                                { seqCount = ass.Sequences != null ? ass.Sequences.Count : 1; }
                                for (int s = 0; s < seqCount; s++)
                                {
                                    // Default record type for a part; product handling below may
                                    // replace the record.
                                    var cam = new CCam()
                                    {
                                        nom = Variables.TempImportCamFileName,
                                        type = CamEntitee.CAM_PIECE
                                    };
                                    // Product materials are recognised with the same pipe-wrapped
                                    // matching as the ignore list.
                                    var isProductType = ("|" + importOptions.ProductPrefixList.Replace(" ", "") + "|").Contains("|" + part.TypeOfMaterial + "|");
                                    if (isProductType == true)
                                    {
                                        // With product management on, products get a fresh record
                                        // of type Piece; otherwise they keep the default part
                                        // record type.
                                        if (ValvoNia.Base.Param.GestionProduit == true)
                                        {
                                            cam = new CCam()
                                            {
                                                nom = Variables.TempImportCamFileName,
                                                type = CamEntitee.Piece
                                            };
                                        }
                                        // Products are named by PartMark when present, else by
                                        // material type plus size, for example "BOLT" and "M16"
                                        // give "BOLTM16".
                                        partName = !string.IsNullOrEmpty(part.PartMark) ? $"{part.PartMark}" : $"{part.TypeOfMaterial}{part.SizeOfMaterial}";
                                    }
                                    // Records without a name are dropped.
                                    if (string.IsNullOrEmpty(partName))
                                        continue;
                                    // The record's sequence is the s-th sequence of the assembly.
                                    // When only sequences for phases and jobs are on, seqCount
                                    // stays 1, so the first sequence is used.
                                    SequenceLine partSequence = null;
                                    if (importOptions.UseSequencesForDrawings == true || importOptions.UseSequencesForPhasesAndJobs == true)
                                    {
                                        if (ass != null && ass.Sequences?.Count > 0)
                                            partSequence = ass.Sequences[s];
                                    }
                                    //On initialise d'abord la pièce
                                    bool dstvFileExist = false;
                                    string dstvFile;
                                    // DSTV geometry is looked up only when matching is on, the
                                    // DSTV list was built and the part is not a product.
                                    if (importOptions.UseDstv && ldstvFile != null)
                                    {
                                        if (!string.IsNullOrEmpty(partName))
                                        {
                                            if (isProductType == false)
                                            {
                                                // With project-name checking, a DSTV entry must also
                                                // carry the header job number, compared
                                                // case-insensitively. An empty job number therefore
                                                // never matches.
                                                if (importOptions.CheckProjectName)
                                                    dstvFileExist = ldstvFile.Exists(l => l.Name.ToUpper() == partName.ToUpper() && !string.IsNullOrEmpty(kissFile.Header.JobNumber) && l.ProjectName.ToUpper() == kissFile.Header.JobNumber.ToUpper());
                                                else
                                                    dstvFileExist = ldstvFile.Exists(l => l.Name.ToUpper() == partName.ToUpper());

                                                // When a match exists, Find repeats the same
                                                // predicate and takes the first matching entry's
                                                // file. When no entry matches, the name is added
                                                // once to noCamFile.
                                                if (dstvFileExist == true)
                                                {
                                                    dstvFile = "";
                                                    if (importOptions.CheckProjectName)
                                                        dstvFile = ldstvFile.Find(l => l.Name.ToUpper() == partName.ToUpper() && !string.IsNullOrEmpty(kissFile.Header.JobNumber) && l.ProjectName.ToUpper() == kissFile.Header.JobNumber.ToUpper()).DstvFile;
                                                    else
                                                        dstvFile = ldstvFile.Find(l => l.Name.ToUpper() == partName.ToUpper()).DstvFile;

                                                    // The default record is replaced by the DSTV record
                                                    // only when the file still exists and conversion
                                                    // yields a record; a null conversion keeps the
                                                    // default.
                                                    if (string.IsNullOrEmpty(dstvFile) == false)
                                                        if (System.IO.File.Exists(dstvFile))
                                                            cam = createFromDstv(dstvFile) ?? cam;
                                                }
                                                else if (noCamFile.Contains(partName) == false)
                                                    noCamFile.Add(partName);
                                            }
                                        }
                                    }

                                    // Project-level header. Text fields come from the job header
                                    // or from the property mappings via getPartDetailInfos, which
                                    // returns an empty string when no mapping resolves.
                                    cam.WriteHead(CamDataName.NOM_DU_CLIENT, kissFile.Header.JobNumber);
                                    cam.WriteHead(CamDataName.NOM_PROJECT, getPartDetailInfos(PlmEntity.Project, PlmProperty.Description, part, kissFile, partSequence));
                                    cam.WriteDateHead(CamDataName.DATE_DOC, kissFile.Header.CreatedDateTime);
                                    cam.WriteHead(CamDataName.UNITE, importOptions.Unit == Unite.Inch ? CamDataName.UNITE_INCH : CamDataName.UNITE_METRIC);
                                    cam.WriteHead(CamDataName.NOM_CLIENT, kissFile.Header.CustomerName);
                                    cam.WriteHead(CamDataName.COMMENTAIRE, getPartDetailInfos(PlmEntity.Project, PlmProperty.Comment1, part, kissFile, partSequence));
                                    cam.WriteHead(CamDataName.Comment2, getPartDetailInfos(PlmEntity.Project, PlmProperty.Comment2, part, kissFile, partSequence));
                                    cam.WriteHead(CamDataName.Comment3, getPartDetailInfos(PlmEntity.Project, PlmProperty.Comment3, part, kissFile, partSequence));
                                    cam.WriteHead(CamDataName.NOM_FOLIO_CAD, CamDataName.VAL_DEFAUT);

                                    // Without per-drawing sequences, sequence and phase start at
                                    // the default value; when a drawing matches, the sequence
                                    // becomes the drawing number and the drawing's details are
                                    // added.
                                    if (importOptions.UseSequencesForDrawings == false || ass == null || partSequence == null)
                                    {
                                        cam.WriteHead(CamDataName.NOM_SEQUENCE, CamDataName.VAL_DEFAUT);
                                        cam.WriteHead(CamDataName.NOM_PHASE, CamDataName.VAL_DEFAUT);
                                        if (dwg != null)
                                        {
                                            cam.WriteHead(CamDataName.NOM_SEQUENCE, dwg.Number);
                                            cam.WriteHead(CamDataName.NOM_PHASE_DESCRIPTION, getPartDetailInfos(PlmEntity.Drawing, PlmProperty.Description, part, kissFile, partSequence));
                                            cam.WriteHead(CamDataName.DRW_BY, dwg.DrawnBy);
                                            cam.WriteHead(CamDataName.COMMENT_PHASE, getPartDetailInfos(PlmEntity.Drawing, PlmProperty.Comment1, part, kissFile, partSequence));
                                            cam.WriteDateHead(CamDataName.DATE_BILAN, dwg.DateTime);
                                            cam.WriteHead(CamDataName.Drawing_Comment2, getPartDetailInfos(PlmEntity.Drawing, PlmProperty.Comment2, part, kissFile, partSequence));
                                            cam.WriteHead(CamDataName.Drawing_Comment3, getPartDetailInfos(PlmEntity.Drawing, PlmProperty.Comment3, part, kissFile, partSequence));
                                        }
                                    }
                                    else
                                    {
                                        // Per-sequence records use the sequence name as their
                                        // sequence, which matches the job drawing written for
                                        // drawing records further down; drawn-by and date are not
                                        // written in this branch.
                                        cam.WriteHead(CamDataName.NOM_SEQUENCE, partSequence.Sequence);
                                        cam.WriteHead(CamDataName.NOM_PHASE_DESCRIPTION, getPartDetailInfos(PlmEntity.Drawing, PlmProperty.Description, part, kissFile, partSequence));
                                        cam.WriteHead(CamDataName.COMMENT_PHASE, getPartDetailInfos(PlmEntity.Drawing, PlmProperty.Comment1, part, kissFile, partSequence));
                                        cam.WriteHead(CamDataName.Drawing_Comment2, getPartDetailInfos(PlmEntity.Drawing, PlmProperty.Comment2, part, kissFile, partSequence));
                                        cam.WriteHead(CamDataName.Drawing_Comment3, getPartDetailInfos(PlmEntity.Drawing, PlmProperty.Comment3, part, kissFile, partSequence));
                                    }
                                    // The assembly mark, or the default value when it is null,
                                    // serves as the record's project name and as the key of
                                    // correspondanceFolioFichierCam.
                                    var projectName = part.AssemblyMark;
                                    if (projectName == null)
                                        projectName = CamDataName.VAL_DEFAUT;
                                    cam.WriteHead(CamDataName.NOM_TRONCON, projectName);
                                    if (ass != null)
                                    {
                                        cam.WriteHead(CamDataName.NOM_TRONCON_DESCRIPTION, getPartDetailInfos(PlmEntity.Assembly, PlmProperty.Description, part, kissFile, partSequence));
                                        cam.WriteHead(CamDataName.COMMENTAIRE_TRONCON, getPartDetailInfos(PlmEntity.Assembly, PlmProperty.Comment1, part, kissFile, partSequence));
                                        cam.WriteHead(CamDataName.ProjectComment2, getPartDetailInfos(PlmEntity.Assembly, PlmProperty.Comment2, part, kissFile, partSequence));
                                        cam.WriteHead(CamDataName.ProjectComment3, getPartDetailInfos(PlmEntity.Assembly, PlmProperty.Comment3, part, kissFile, partSequence));
                                        // Item count is the assembly quantity, or the sequence
                                        // quantity when sequences are used for drawings, with a
                                        // zero or negative sequence quantity written as "1".
                                        if (importOptions.UseSequencesForDrawings == false || partSequence == null)
                                            cam.WriteHead(CamDataName.NUMBER_ITEM, ass.QuantityValue.ToString());
                                        else
                                            cam.WriteHead(CamDataName.NUMBER_ITEM, partSequence.QuantityValue > 0 ? partSequence.QuantityValue.ToString() : "1");

                                        // When the assembly has details, the first one names the
                                        // module part, using the same PartMark then PartName rule
                                        // as partName.
                                        if (ass.Details?.Count > 0)
                                        {
                                            var detail = ass.Details[0];
                                            var drawingNumer = new List<string>() { detail.PartMark, detail.PartName }.Find(match => { return !string.IsNullOrWhiteSpace(match); });
                                            cam.WriteHead(CamDataName.MODULE_PART_NAME, drawingNumer);
                                            cam.WriteHead(CamDataName.MODULE_PART_QTY, "1");
                                        }
                                    }
                                    else
                                    {
                                        cam.WriteHead(CamDataName.NUMBER_ITEM, CamDataName.VAL_DEFAUT);
                                    }

                                    // The lot name is the part name computed above.
                                    cam.WriteHead(CamDataName.NOM_LOT, partName);
                                    if (string.IsNullOrEmpty(partName))
                                    {
                                        cam.WriteHead(CamDataName.NOM_LOT, part.AssemblyMark ?? CamDataName.VAL_DEFAUT);
                                    }

                                    if (string.IsNullOrEmpty(partName) && isProductType)
                                    {
                                        if (ValvoNia.Base.Param.GestionProduit == true)
                                            cam.WriteHead(CamDataName.NOM_LOT, $"{part.TypeOfMaterial}{part.SizeOfMaterial}");
                                    }
                                    // Part-level descriptive fields, each resolved through the
                                    // property mappings.
                                    cam.WriteHead(CamDataName.COMMENTAIRE_ITEM, getPartDetailInfos(PlmEntity.Part, PlmProperty.Description, part, kissFile, partSequence));
                                    cam.WriteHead(CamDataName.BESOIN_INFORMATION, getPartDetailInfos(PlmEntity.Part, PlmProperty.Comment1, part, kissFile, partSequence));
                                    cam.WriteHead(CamDataName.Part_Comment2, getPartDetailInfos(PlmEntity.Part, PlmProperty.Comment2, part, kissFile, partSequence));
                                    cam.WriteHead(CamDataName.INFORMATION_NON_INTALE, getPartDetailInfos(PlmEntity.Part, PlmProperty.Comment3, part, kissFile, partSequence));
                                    cam.WriteHead(CamDataName.Part_Comment4, getPartDetailInfos(PlmEntity.Part, PlmProperty.Comment4, part, kissFile, partSequence));

                                    // Without a sequence, the module count is the part quantity.
                                    if (importOptions.UseSequencesForDrawings == false || ass == null || partSequence == null)
                                    {
                                        cam.WriteHead(CamDataName.NUMBER_ITEM_MODULE, part.QuantityValue.ToString());
                                    }
                                    else
                                    {
                                        // With a sequence, the count scales per sequence. For
                                        // example part quantity 8, assembly quantity 4 and
                                        // sequence quantity 3 give 8 / 4 * 3 = 6. A default
                                        // assembly keeps the raw part quantity.
                                        var itemsNum = part.QuantityValue / ass.QuantityValue * partSequence.QuantityValue;
                                        if (ass.IsDefault == true)
                                            itemsNum = part.QuantityValue;
                                        // A zero or negative count is not written; the first such
                                        // record for a part name is kept in crseCamInfo for the
                                        // report. From then on, no record of that name is written
                                        // to either temporary file.
                                        if (itemsNum > 0)
                                        {
                                            cam.WriteHead(CamDataName.NUMBER_ITEM_MODULE, itemsNum.ToString());

                                        }
                                        else
                                        {
                                            //s'il est possible que des pieces avec la meme PartName ait des 
                                            //NOMBRE_ITEM_MODULE pas egaux, sum ne marche pas
                                            if (crseCamInfo.ContainsKey(partName) == false)
                                                crseCamInfo.Add(partName, new Tuple<string, string, string, string>(cam.ReadHead(CamDataName.NOM_TRONCON), ass.QuantityValue.ToString(), partName, part.QuantityValue.ToString()));
                                        }
                                    }

                                    // Grade, finish and item unit are written for every record,
                                    // whether or not DSTV geometry was found.
                                    cam.WriteHead(CamDataName.GRADE, part.Grade);
                                    cam.WriteHead(CamDataName.FINISH_TYPE, part.Finish);
                                    cam.WriteHead(CamDataName.UNITE_ITEM, importOptions.Unit == Unite.Inch ? CamDataName.UNITE_INCH : CamDataName.UNITE_METRIC);

                                    // Without DSTV geometry, the length comes from the XML and the
                                    // profile is resolved in one of three branches: plate
                                    // materials, product materials, or a standard profile lookup.
                                    if (importOptions.UseDstv == false || dstvFileExist == false)
                                    {
                                        cam.WriteHead(CamDataName.HEADER_LENGTH, part.LengthValue.ToString());
                                        // Working values shared by the three branches and by the
                                        // final profile initialisation after them.
                                        var catProNo = Profile_Category.Unknown;
                                        Profile_Row profilRow = null;
                                        double width = 0.0;
                                        double thickness = 0.0;
                                        // The shape unit starts as the options unit; the branches
                                        // below may switch it to the profile's or the file's unit.
                                        cam.Shape.Unit = importOptions.Unit;
                                        // Pour les plaque on traite les matérieux commande au métre en priorité
                                        if (("|" + importOptions.PlatePrefixList.Replace(" ", "") + "|").Contains("|" + part.TypeOfMaterial + "|") == true)
                                        {
                                            // Plate size is split at the first X: "10X250" gives
                                            // first dimension "10" and second "250", with commas
                                            // turned into dots. The first becomes the width in the
                                            // profile name and the second the thickness.
                                            var dimInMill = "";
                                            var dimInInch = "";
                                            if (part.SizeOfMaterial.ToUpper().Contains("X") == true)
                                            {
                                                var xLetterIndex = part.SizeOfMaterial.ToUpper().IndexOf("X");
                                                dimInMill = part.SizeOfMaterial.Substring(0, xLetterIndex).Replace(",", ".");
                                                dimInInch = part.SizeOfMaterial.Substring(xLetterIndex + 1, part.SizeOfMaterial.Length - xLetterIndex - 1).Replace(",", ".");
                                                // When the text before X holds no digit, the whole
                                                // size string is used as the first dimension; the
                                                // second dimension is still the text after X.
                                                if (dimInMill.Any(c => char.IsDigit(c)) == false)
                                                { //lorsque la largeur n'est pas un dimmesion
                                                    dimInMill = part.SizeOfMaterial;
                                                }

                                            }
                                            else  //si il n'y a pas X : on récupere la largeur standard automatiquement

                                            {
                                                // Without an X, the whole size is the first
                                                // dimension and the second stays empty, so it parses
                                                // to 0.
                                                dimInMill = part.SizeOfMaterial;
                                            }
                                            // Looks up the configured default auto-plate profile
                                            // by id in the cached table.
                                            profilRow = ProfileTable.FirstOrDefault(match => { return match.PRF_ID.ToInt32(0) == Param.DefaultPrfAutoPlateMetricId; });
                                            // A configured (positive) and found default profile
                                            // takes over the shape unit. The two dimensions are
                                            // converted in one of three ways depending on that
                                            // profile's unit and the file's metric flag.
                                            if (Param.DefaultPrfAutoPlateMetricId > 0 && profilRow != null)
                                            {
                                                cam.Shape.Unit = profilRow.PRF_UNI.ToEnumType<Unite>();
                                                // Inch profile: both dimensions are read as
                                                // feet/inch values and rounded to two decimals away
                                                // from zero, so a value of 12.345 becomes "12.35".
                                                if (profilRow.PRF_UNI.ToEnumType<Unite>() == Unite.Inch)
                                                {
                                                    width = ConversionFunctions.GetPiedPouce(dimInMill);
                                                    thickness = ConversionFunctions.GetPiedPouce(dimInInch);
                                                    dimInMill = Math.Round(width, 2, MidpointRounding.AwayFromZero).ToString();
                                                    dimInInch = Math.Round(thickness, 2, MidpointRounding.AwayFromZero).ToString();
                                                }
                                                else if (kissFile.Header.MetricBool == false)
                                                {
                                                    // Imperial file with a non-inch profile: the values
                                                    // are read as feet/inch. Metric options get rounded
                                                    // text; other options get rounded numbers, while the
                                                    // text keeps its original form.
                                                    width = ConversionFunctions.GetPiedPouce(dimInMill);
                                                    thickness = ConversionFunctions.GetPiedPouce(dimInInch);
                                                    if (importOptions.Unit == Unite.Metric)
                                                    {
                                                        dimInMill = Math.Round(width, 2, MidpointRounding.AwayFromZero).ToString();
                                                        dimInInch = Math.Round(thickness, 2, MidpointRounding.AwayFromZero).ToString();
                                                    }
                                                    else
                                                    {
                                                        // Round-tripping through a string leaves the numbers
                                                        // at two decimals; the dimension text used in the
                                                        // profile name is not touched here.
                                                        thickness = Math.Round(thickness, 2, MidpointRounding.AwayFromZero);
                                                        var thicknessString = thickness.ToString();
                                                        width = Math.Round(width, 2, MidpointRounding.AwayFromZero);
                                                        var widthString = width.ToString();

                                                        thickness = thicknessString.ToDouble(0);
                                                        width = widthString.ToDouble(0);
                                                    }
                                                }
                                                else
                                                {
                                                    // Metric file: plain parsing, with 0 when a
                                                    // dimension is not a number.
                                                    width = dimInMill.ToDouble(0);
                                                    thickness = dimInInch.ToDouble(0);
                                                }

                                                // With a default plate profile, the name is the
                                                // gusset prefix for the options unit plus the first
                                                // dimension. The profile itself is initialised after
                                                // this branch from the table row, with the parsed
                                                // width.
                                                cam.WriteHead(CamDataName.PROFILE_NAME, ValvoNia.Base.Param.GetGussetPrefix(importOptions.Unit) + dimInMill);
                                                cam.WriteHead(CamDataName.PROFILE_HAUTEUR, thickness.ToString());

                                            }

                                            else
                                            {
                                                // Without a default plate profile, the same unit
                                                // conversions are applied. The record is then
                                                // initialised here as a plate named material type
                                                // plus first dimension.
                                                if (kissFile.Header.MetricBool == false)
                                                {
                                                    width = ConversionFunctions.GetPiedPouce(dimInMill);
                                                    thickness = ConversionFunctions.GetPiedPouce(dimInInch);
                                                    if (importOptions.Unit == Unite.Metric)
                                                    {
                                                        dimInMill = Math.Round(width, 2, MidpointRounding.AwayFromZero).ToString();
                                                        dimInInch = Math.Round(thickness, 2, MidpointRounding.AwayFromZero).ToString();
                                                    }
                                                    else
                                                    {
                                                        thickness = Math.Round(thickness, 2, MidpointRounding.AwayFromZero);
                                                        var thicknessString = thickness.ToString();
                                                        width = Math.Round(width, 2, MidpointRounding.AwayFromZero);
                                                        var widthString = width.ToString();

                                                        thickness = thicknessString.ToDouble(0);
                                                        width = widthString.ToDouble(0);
                                                    }
                                                }
                                                else
                                                {
                                                    width = dimInMill.ToDouble(0);
                                                    thickness = dimInInch.ToDouble(0);
                                                }

                                                cam.WriteHead(CamDataName.PROFILE_NAME, part.TypeOfMaterial + dimInMill);
                                                cam.WriteHead(CamDataName.PROFILE_HAUTEUR, thickness.ToString());

                                                catProNo = Profile_Category.PLATE;
                                                cam.WriteHead(CamDataName.Profile_Cat_No, catProNo.ToString());
                                                var tmp2 = new ProfileCam();
                                                tmp2.A = width;
                                                tmp2.Name = part.TypeOfMaterial + dimInMill;
                                                tmp2.Category = Profile_Category.PLATE;
                                                // The plate's unit follows the file's metric flag
                                                // and is set on both the temporary profile and the
                                                // record's shape.
                                                tmp2.Unit = cam.Shape.Unit = kissFile.Header.MetricBool == true ? Unite.Metric : Unite.Inch;
                                                // Initialises the record's geometry from the
                                                // temporary plate profile with the part length and
                                                // parsed thickness.
                                                cam.InitCam(tmp2, part.LengthValue, thickness, cam.Shape.Unit, true);
                                            }

                                        }
                                        else  //si le materiaux n'est pas commandé au metre 
                                        {
                                            //si c'est un produit = > récheche de profil auto dans STD_PRODUCTS
                                            if (("|" + importOptions.ProductPrefixList.Replace(" ", "") + "|").Contains("|" + part.TypeOfMaterial + "|") == true)
                                            {
                                                // With product management on, product data is
                                                // written straight into the header; no profile is
                                                // looked up and no geometry is initialised.
                                                if (Param.GestionProduit == true)
                                                {
                                                    var productName = part.TypeOfMaterial + part.SizeOfMaterial;
                                                    cam.WriteHead(CamDataName.NOM_LOT, !string.IsNullOrEmpty(part.PartMark) ? $"{part.PartMark}" : productName);
                                                    // Material type is written as grade and the part
                                                    // grade as profile type, swapping the two against
                                                    // the non-product headers.
                                                    cam.WriteHead(CamDataName.GRADE, part.TypeOfMaterial);
                                                    cam.WriteHead(CamDataName.PROFILE_TYPE, part.Grade);
                                                    // The profile unit is inferred only from these two
                                                    // note prefixes; other notes leave it unset.
                                                    if (part.Notes.StartsWith("IPS(ProfileSpec):"))
                                                        cam.WriteHead(CamDataName.UNITE_PROFILE, CamDataName.UNITE_INCH);
                                                    else if (part.Notes.StartsWith("MPS(ProfileSpec):"))
                                                        cam.WriteHead(CamDataName.UNITE_PROFILE, CamDataName.UNITE_METRIC);
                                                    // Piece count divides the part quantity by the
                                                    // assembly quantity. With sequences for drawings and
                                                    // a sequence present it divides by the sequence
                                                    // quantity instead, taken as 1 when zero or
                                                    // negative; for example 12 parts over a sequence
                                                    // quantity of 3 gives 4.
                                                    if (ass != null)
                                                    {
                                                        var itemsNum = part.QuantityValue / ass.QuantityValue;
                                                        if (importOptions.UseSequencesForDrawings == true)
                                                            if (partSequence != null)
                                                                itemsNum = part.QuantityValue / (partSequence.QuantityValue > 0 ? partSequence.QuantityValue : 1);
                                                        cam.WriteHead(CamDataName.NUMBER_OF_PIECE, itemsNum.ToString());
                                                    }
                                                    else
                                                        cam.WriteHead(CamDataName.NUMBER_OF_PIECE, part.QuantityValue.ToString());

                                                    cam.WriteHead(CamDataName.PROFILE_LENGTH, part.LengthValue.ToString());

                                                    // Product dimension is the text before the first X,
                                                    // so "M16X50" gives "M16"; without an X the whole
                                                    // size is used.
                                                    var dimInMill = "";
                                                    if (part.SizeOfMaterial.ToUpper().Contains("X") == true)
                                                    {
                                                        var xLetterIndex = part.SizeOfMaterial.ToUpper().IndexOf("X");
                                                        dimInMill = part.SizeOfMaterial.Substring(0, xLetterIndex).Replace(",", ".");
                                                    }
                                                    else
                                                    {
                                                        dimInMill = part.SizeOfMaterial;
                                                    }

                                                    cam.WriteHead(CamDataName.PROFILE_DIM_NAME, dimInMill);
                                                    cam.WriteHead(CamDataName.FINISH_TYPE, part.Finish);
                                                    cam.WriteHead(CamDataName.REMARKS, part.Notes);
                                                    cam.WriteHead(CamDataName.PART_NAME, part.PartName);
                                                }
                                                else
                                                {
                                                    // Without product management, the product is looked
                                                    // up as a profile by material type plus size. A
                                                    // retry replaces commas with dots, and when both
                                                    // fail the original name is kept.
                                                    var productName = part.TypeOfMaterial + part.SizeOfMaterial;
                                                    profilRow = PartView_Table.GetProfil(productName, cam.Shape.Unit);
                                                    if (profilRow == null)
                                                    {
                                                        productName = productName.Replace(",", ".");
                                                        profilRow = PartView_Table.GetProfil(productName, cam.Shape.Unit);
                                                        if (profilRow == null)
                                                        {
                                                            productName = part.TypeOfMaterial + part.SizeOfMaterial;
                                                            catProNo = Profile_Category.Unknown1;
                                                            cam.WriteHead(CamDataName.Profile_Cat_No, catProNo.ToString());
                                                        }
                                                    }
                                                    // The category written here is Unknown1 whether or
                                                    // not a profile row was found.
                                                    cam.WriteHead(CamDataName.PROFILE_NAME, productName);
                                                    catProNo = Profile_Category.Unknown1;
                                                    cam.WriteHead(CamDataName.Profile_Cat_No, catProNo.ToString());
                                                    // A found row initialises the geometry with zero
                                                    // length and thickness, in the unit given by the
                                                    // file's metric flag.
                                                    if (profilRow != null)
                                                    {
                                                        cam.Shape.Unit = kissFile.Header.MetricBool == true ? Unite.Metric : Unite.Inch;
                                                        cam.InitCam(profilRow.ToProfileCam(), 0, 0, cam.Shape.Unit, true);
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                //Récherche d'un profil std dans les profiles
                                                var ti = part.TypeOfMaterial + part.SizeOfMaterial;
                                                // Standard profiles are looked up by material type
                                                // plus size with the same comma-to-dot retry; when
                                                // both fail, the original name is kept and the
                                                // category is marked Unknown2.
                                                profilRow = PartView_Table.GetProfil(ti, cam.Shape.Unit);
                                                if (profilRow == null)
                                                {
                                                    ti = ti.Replace(",", ".");
                                                    profilRow = PartView_Table.GetProfil(ti, cam.Shape.Unit);
                                                    if (profilRow == null)
                                                    {
                                                        ti = part.TypeOfMaterial + part.SizeOfMaterial;
                                                        catProNo = Profile_Category.Unknown2;
                                                        cam.WriteHead(CamDataName.Profile_Cat_No, catProNo.ToString());
                                                    }
                                                }
                                                cam.WriteHead(CamDataName.PROFILE_NAME, ti);
                                            }
                                        }
                                        // For non-products with a profile row, coming from the
                                        // default-plate branch or the standard lookup, the row is
                                        // converted to a profile. A plate takes the parsed width,
                                        // the category comes from the 3D profile, and the
                                        // thickness argument is the profile width, or the parsed
                                        // thickness when that width is not positive.
                                        if (profilRow != null && isProductType == false)
                                        {
                                            var tmpPrf = profilRow.ToProfileCam();
                                            if (tmpPrf.Category == Profile_Category.PLATE)
                                            { tmpPrf.A = width; }

                                            var prf = profilRow.ToCam3D() as Profile;
                                            catProNo = prf.GetProfileCategory();
                                            cam.WriteHead(CamDataName.Profile_Cat_No, catProNo.ToString());
                                            cam.InitCam(tmpPrf, part.LengthValue, prf.GetWidth() > 0 ? prf.GetWidth() : thickness, profilRow.PRF_UNI.ToEnumType<Unite>(), true);
                                        }
                                    }
                                    else
                                    {
                                        // DSTV records already carry their geometry; this branch
                                        // only adjusts the profile name. It starts from material
                                        // type plus size.
                                        if (importOptions.UseDstv && dstvFileExist)
                                        {
                                            var profileName = part.TypeOfMaterial + part.SizeOfMaterial;
                                            cam.WriteHead(CamDataName.PROFILE_NAME, profileName);
                                            var catNo = Profile_Category.Unknown;
                                            Profile_Row profilRow = null;
                                            double width = 0.0;
                                            double thickness = 0.0;
                                            cam.Shape.Unit = importOptions.Unit;
                                            // Dans le cas ou la piece est une plaque, il faut le traiter diferement pour trouver le profil standard
                                            if (cam.Shape.Category == Profile_Category.PLATE)
                                            {
                                                // For plate shapes whose material is not a plate
                                                // prefix, a conversion to a standard flat profile is
                                                // tried. When the default flat-standard profile is
                                                // configured, the name passed to the converter is
                                                // the standard flats prefix plus size.
                                                var isInStandardFlatProfile = false;
                                                if (("|" + importOptions.PlatePrefixList.Replace(" ", "") + "|").Contains("|" + part.TypeOfMaterial + "|") == false)
                                                {
                                                    profilRow = ProfileTable.FirstOrDefault(match => { return match.PRF_ID.ToInt32(0) == Param.DefaultPrfAutoFlatStdId; });
                                                    if (Param.DefaultPrfAutoFlatStdId > 0 && profilRow != null)
                                                    {
                                                        profileName = Param.StandardFlatsPrefix + part.SizeOfMaterial;
                                                    }
                                                    var fFlatStdConv = new FlatStdConverter(FlatStdConverterParams.FromParams());
                                                    fFlatStdConv.ProfileNameFlatStd = profileName;
                                                    // Conversion counts as done only when TryConvert
                                                    // succeeds and leaves the category Undefined; the
                                                    // notch check then runs on the record.
                                                    if (fFlatStdConv.TryConvert(cam) == true)// il faut tenter la convertion dans un notch
                                                        if (cam.Shape.Category == Profile_Category.Undefined)
                                                        {
                                                            CamHelper.VerifieNotch(cam);
                                                            isInStandardFlatProfile = true;
                                                        }
                                                }
                                                // si on a reussi a le convertir on ajoute rien de plus, sinon on essaie via le systeme metrique
                                                if (("|" + importOptions.PlatePrefixList.Replace(" ", "") + "|").Contains("|" + part.TypeOfMaterial + "|") == true || isInStandardFlatProfile == false)
                                                {
                                                    // Plate-prefix materials and failed flat conversions
                                                    // get named as plates. The first dimension comes
                                                    // from the size. The second comes from a height
                                                    // already present in the header, else from the text
                                                    // after X.
                                                    var dimInMillInInch = "";
                                                    var dimInInchInInch = "";
                                                    if (part.SizeOfMaterial.ToUpper().Contains("X") == true)
                                                    {
                                                        var xLetterIndex = part.SizeOfMaterial.ToUpper().IndexOf("X");
                                                        dimInMillInInch = part.SizeOfMaterial.Substring(0, xLetterIndex).Replace(",", ".");
                                                        if (string.IsNullOrEmpty(cam.ReadHead(CamDataName.PROFILE_HAUTEUR)) == false)
                                                            dimInInchInInch = cam.ReadHead(CamDataName.PROFILE_HAUTEUR);
                                                        else
                                                            dimInInchInInch = part.SizeOfMaterial.Substring(xLetterIndex + 1, part.SizeOfMaterial.Length - xLetterIndex - 1).Replace(",", ".");
                                                        if (string.IsNullOrEmpty(cam.ReadHead(CamDataName.PROFILE_HAUTEUR)) == false)
                                                        {
                                                            // For imperial files, a header height is turned into
                                                            // feet/inch text first, so the GetPiedPouce calls
                                                            // below can read it like a value taken from the XML.
                                                            if (kissFile.Header.MetricBool == false)
                                                                dimInInchInInch = ConversionFunctions.SetPiedPouce(dimInInchInInch.ToDouble(0));
                                                        }
                                                    }
                                                    else
                                                    {
                                                        dimInMillInInch = part.SizeOfMaterial;
                                                    }
                                                    // Same default-plate lookup and unit handling as the
                                                    // non-DSTV branch. Here the geometry is initialised
                                                    // in this branch with false as the last argument,
                                                    // using the profile row's unit.
                                                    profilRow = ProfileTable.FirstOrDefault(match => { return match.PRF_ID.ToInt32(0) == Param.DefaultPrfAutoPlateMetricId; });
                                                    if (Param.DefaultPrfAutoPlateMetricId > 0 && profilRow != null)
                                                    {
                                                        if (profilRow.PRF_UNI.ToEnumType<Unite>() == Unite.Inch)
                                                        {
                                                            if (kissFile.Header.MetricBool == false)
                                                            {
                                                                width = ConversionFunctions.GetPiedPouce(dimInMillInInch);
                                                                thickness = ConversionFunctions.GetPiedPouce(dimInInchInInch);
                                                                if (importOptions.Unit == Unite.Metric)
                                                                {
                                                                    dimInMillInInch = Math.Round(width, 2, MidpointRounding.AwayFromZero).ToString();
                                                                    dimInInchInInch = Math.Round(thickness, 2, MidpointRounding.AwayFromZero).ToString();
                                                                }
                                                                else
                                                                {
                                                                    thickness = Math.Round(thickness, 2, MidpointRounding.AwayFromZero);
                                                                    var thicknessString = thickness.ToString();
                                                                    width = Math.Round(width, 2, MidpointRounding.AwayFromZero);
                                                                    var widthString = width.ToString();

                                                                    thickness = thicknessString.ToDouble(0);
                                                                    width = widthString.ToDouble(0);
                                                                }
                                                            }
                                                            else
                                                            {
                                                                width = dimInMillInInch.ToDouble(0);
                                                                thickness = dimInInchInInch.ToDouble(0);
                                                            }
                                                        }
                                                        else if (kissFile.Header.MetricBool == false)
                                                        {
                                                            width = ConversionFunctions.GetPiedPouce(dimInMillInInch);
                                                            thickness = ConversionFunctions.GetPiedPouce(dimInInchInInch);
                                                            if (importOptions.Unit == Unite.Metric)
                                                            {
                                                                dimInMillInInch = Math.Round(width, 2, MidpointRounding.AwayFromZero).ToString();
                                                                dimInInchInInch = Math.Round(thickness, 2, MidpointRounding.AwayFromZero).ToString();
                                                            }
                                                            else
                                                            {
                                                                thickness = Math.Round(thickness, 2, MidpointRounding.AwayFromZero);
                                                                var thicknessString = thickness.ToString();
                                                                width = Math.Round(width, 2, MidpointRounding.AwayFromZero);
                                                                var widthString = width.ToString();

                                                                thickness = thicknessString.ToDouble(0);
                                                                width = widthString.ToDouble(0);
                                                            }
                                                        }
                                                        else
                                                        {
                                                            width = dimInMillInInch.ToDouble(0);
                                                            thickness = dimInInchInInch.ToDouble(0);
                                                        }

                                                        cam.WriteHead(CamDataName.PROFILE_NAME, ValvoNia.Base.Param.GetGussetPrefix(importOptions.Unit) + dimInMillInInch);
                                                        cam.WriteHead(CamDataName.PROFILE_HAUTEUR, thickness.ToString());

                                                        catNo = Profile_Category.PLATE;
                                                        cam.WriteHead(CamDataName.Profile_Cat_No, catNo.ToString());
                                                        var tmp2 = new ProfileCam();
                                                        tmp2.A = width;
                                                        tmp2.Name = part.TypeOfMaterial + dimInMillInInch;
                                                        tmp2.Category = Profile_Category.PLATE;
                                                        tmp2.Unit = profilRow.PRF_UNI.ToEnumType<Unite>();
                                                        cam.InitCam(tmp2, part.LengthValue, thickness, profilRow.PRF_UNI.ToEnumType<Unite>(), false);
                                                    }
                                                    else
                                                    {
                                                        // Without a default plate profile, the plate is
                                                        // named material type plus first dimension and
                                                        // initialised in the unit given by the file's metric
                                                        // flag.
                                                        if (kissFile.Header.MetricBool == false)
                                                        {
                                                            width = ConversionFunctions.GetPiedPouce(dimInMillInInch);
                                                            thickness = ConversionFunctions.GetPiedPouce(dimInInchInInch);
                                                            if (importOptions.Unit == Unite.Metric)
                                                            {
                                                                dimInMillInInch = Math.Round(width, 2, MidpointRounding.AwayFromZero).ToString();
                                                                dimInInchInInch = Math.Round(thickness, 2, MidpointRounding.AwayFromZero).ToString();
                                                            }
                                                            else
                                                            {
                                                                thickness = Math.Round(thickness, 2, MidpointRounding.AwayFromZero);
                                                                var thicknessString = thickness.ToString();
                                                                width = Math.Round(width, 2, MidpointRounding.AwayFromZero);
                                                                var widthString = width.ToString();

                                                                thickness = thicknessString.ToDouble(0);
                                                                width = widthString.ToDouble(0);
                                                            }
                                                        }
                                                        else
                                                        {
                                                            width = dimInMillInInch.ToDouble(0);
                                                            thickness = dimInInchInInch.ToDouble(0);
                                                        }

                                                        cam.WriteHead(CamDataName.PROFILE_NAME, part.TypeOfMaterial + dimInMillInInch);
                                                        cam.WriteHead(CamDataName.PROFILE_HAUTEUR, thickness.ToString());

                                                        catNo = Profile_Category.PLATE;
                                                        cam.WriteHead(CamDataName.Profile_Cat_No, catNo.ToString());
                                                        var tmp2 = new ProfileCam();
                                                        tmp2.A = width;
                                                        tmp2.Name = part.TypeOfMaterial + dimInMillInInch;
                                                        tmp2.Category = Profile_Category.PLATE;
                                                        tmp2.Unit = cam.Shape.Unit = kissFile.Header.MetricBool == true ? Unite.Metric : Unite.Inch;
                                                        cam.InitCam(tmp2, part.LengthValue, thickness, cam.Shape.Unit, false);
                                                    }
                                                }
                                            }
                                            // For H shapes, a size of three X-separated values is
                                            // split and compared with the DSTV geometry. For
                                            // example "200X300X10" gives 200, 300 and 10; when
                                            // floor(B) is 200 and floor(H) is 300, the name
                                            // becomes material type plus "300X200X10".
                                            if (cam.Shape.Category == Profile_Category.H)
                                            {
                                                var xPlaqueHT = 0.0;
                                                var yPlaqueHT = "";
                                                var yPlaqueHB = "";
                                                var yPlaqueEpa = "";
                                                if (part.SizeOfMaterial.ToUpper().Contains("X") == true)
                                                {
                                                    var xLetterIndex = part.SizeOfMaterial.ToUpper().IndexOf("X");
                                                    yPlaqueHT = part.SizeOfMaterial.Substring(0, xLetterIndex).Replace(",", ".");
                                                    if (part.SizeOfMaterial.Substring(xLetterIndex + 1, part.SizeOfMaterial.Length - xLetterIndex - 1).ToUpper().Contains("X"))
                                                    {
                                                        var xLetterIndex2 = part.SizeOfMaterial.Substring(xLetterIndex + 1, part.SizeOfMaterial.Length - xLetterIndex - 1).ToUpper().IndexOf("X");
                                                        yPlaqueHB = part.SizeOfMaterial.Substring(xLetterIndex + 1, part.SizeOfMaterial.Length - xLetterIndex - 1).Substring(0, xLetterIndex2).Replace(",", ".");
                                                        yPlaqueEpa = part.SizeOfMaterial.Substring(xLetterIndex + 1, part.SizeOfMaterial.Length - xLetterIndex - 1).Substring(xLetterIndex2 + 1, part.SizeOfMaterial.Substring(xLetterIndex + 1, part.SizeOfMaterial.Length - xLetterIndex - 1).Length - xLetterIndex2 - 1).Replace(",", ".");
                                                        // Imperial files read the three values as feet/inch.
                                                        // Metric options replace the text with rounded
                                                        // numbers, other options round the numbers, and
                                                        // metric files parse directly.
                                                        if (kissFile.Header.MetricBool == false)
                                                        {
                                                            xPlaqueHT = ConversionFunctions.GetPiedPouce(yPlaqueHT);
                                                            thickness = ConversionFunctions.GetPiedPouce(yPlaqueHB);
                                                            width = ConversionFunctions.GetPiedPouce(yPlaqueEpa);
                                                            if (importOptions.Unit == Unite.Metric)
                                                            {
                                                                yPlaqueHT = Math.Round(xPlaqueHT, 2, MidpointRounding.AwayFromZero).ToString();
                                                                yPlaqueHB = Math.Round(thickness, 2, MidpointRounding.AwayFromZero).ToString();
                                                                yPlaqueEpa = Math.Round(width, 2, MidpointRounding.AwayFromZero).ToString();
                                                            }
                                                            else
                                                            {
                                                                var xPlaqueHTString = Math.Round(xPlaqueHT, 2, MidpointRounding.AwayFromZero).ToString();
                                                                var thicknessString = Math.Round(thickness, 2, MidpointRounding.AwayFromZero).ToString();
                                                                var widthString = Math.Round(width, 2, MidpointRounding.AwayFromZero).ToString();

                                                                xPlaqueHT = xPlaqueHTString.ToDouble(0);
                                                                thickness = thicknessString.ToDouble(0);
                                                                width = widthString.ToDouble(0);
                                                            }
                                                        }
                                                        else
                                                        {
                                                            xPlaqueHT = yPlaqueHT.ToDouble(0);
                                                            thickness = yPlaqueHB.ToDouble(0);
                                                            width = yPlaqueEpa.ToDouble(0);
                                                        }

                                                        if (Math.Floor(xPlaqueHT) == Math.Floor(cam.Shape.B) && Math.Floor(thickness) == Math.Floor(cam.Shape.H))
                                                        {
                                                            profileName = part.TypeOfMaterial + (yPlaqueHB + "X" + yPlaqueHT + "X" + yPlaqueEpa);
                                                            cam.WriteHead(CamDataName.PROFILE_NAME, profileName);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    // Records the part under its assembly: true on first sight,
                                    // and false whenever DSTV data was expected but not found. A
                                    // part name therefore stays true only if no occurrence missed
                                    // its DSTV file.
                                    if (partName != null)
                                    {
                                        if (!string.IsNullOrEmpty(projectName))
                                        {
                                            if (string.IsNullOrEmpty(partName) == false)
                                            {
                                                if (correspondanceFolioFichierCam.ContainsKey(projectName) == false)
                                                { correspondanceFolioFichierCam.Add(projectName, new Dictionary<string, bool>()); }
                                                if (correspondanceFolioFichierCam[projectName].ContainsKey(partName) == false)
                                                { correspondanceFolioFichierCam[projectName].Add(partName, true); }
                                                if (importOptions.UseDstv == true)
                                                    if (ldstvFile != null)
                                                        if (string.IsNullOrEmpty(partName) == false && isProductType == false && dstvFileExist == false)
                                                        {
                                                            correspondanceFolioFichierCam[projectName][partName] = false;
                                                        }


                                            }
                                        }
                                        // The first temporary file receives every record not in
                                        // crseCamInfo; the second also leaves out parts in
                                        // noCamFile, so it holds only records with the geometry
                                        // they needed.
                                        if (string.IsNullOrEmpty(partName) == false)
                                        {
                                            if (crseCamInfo.ContainsKey(partName) == false)
                                            {
                                                cam.Ecrire_Entite_In_File(tmpCamFilePath, true);
                                            }
                                            if (crseCamInfo.ContainsKey(partName) == false)
                                            {
                                                if (noCamFile.Contains(partName) == false)
                                                {
                                                    cam.Ecrire_Entite_In_File(tmpCamFilePath2, true);
                                                }
                                            }
                                        }
                                    }
                                }

                            }

                        }

                        // Drawing records: every sequence line with a sequence and lot name gets
                        // one plan record per drawing of each assembly that has drawings.
                        if (importOptions.UseSequencesForPhasesAndJobs)
                        {
                            foreach (var dwg in kissFile.Sequences)
                            {
                                if (!string.IsNullOrEmpty(dwg.Sequence))
                                {
                                    if (!string.IsNullOrEmpty(dwg.LotName))
                                    {
                                        if (dwg.Assemblies?.Count > 0)
                                        {
                                            foreach (var ass in dwg.Assemblies)
                                            {
                                                if (ass.Drawings?.Count > 0)
                                                {
                                                    var hasCamfile = false;
                                                    // The assembly mark, with the default value for
                                                    // null, is the same key the part records used, so
                                                    // the lookup finds that assembly's parts.
                                                    var projectName = ass.Mark;
                                                    if (projectName == null)
                                                        projectName = CamDataName.VAL_DEFAUT;
                                                    if (string.IsNullOrEmpty(projectName) == false)
                                                    {
                                                        // hasCamfile becomes true as soon as one part of the
                                                        // assembly is flagged as having CAM data; it decides
                                                        // whether the plan record also goes into the second
                                                        // file.
                                                        if (correspondanceFolioFichierCam.ContainsKey(projectName))
                                                        {
                                                            foreach (var camFileName in correspondanceFolioFichierCam[projectName].Keys)
                                                            {
                                                                if (correspondanceFolioFichierCam[projectName][camFileName])
                                                                {
                                                                    hasCamfile = true;
                                                                    break;
                                                                }
                                                            }
                                                        }
                                                    }
                                                    foreach (var drw in ass.Drawings)
                                                    {
                                                        var drwBase = new CCam()
                                                        {
                                                            nom = Variables.TempImportCamFileName,
                                                            type = CamEntitee.PLAN
                                                        };
                                                        drwBase.WriteHead(CamDataName.NOM_DU_CLIENT, kissFile.Header.JobNumber);
                                                        drwBase.WriteHead(CamDataName.NOM_SEQUENCE, dwg.Sequence);
                                                        drwBase.WriteHead(CamDataName.NOM_LOT, dwg.LotName);
                                                        var camJob = new CamJob();
                                                        camJob.aff = kissFile.Header.JobNumber;
                                                        // The job drawing is the drawing number, or the
                                                        // sequence name when sequences are used for
                                                        // drawings, matching the sequence the part records
                                                        // carry.
                                                        if (importOptions.UseSequencesForDrawings == false || ass == null || dwg == null)
                                                        {
                                                            camJob.dwg = CamDataName.VAL_DEFAUT;
                                                            if (drw != null)
                                                                camJob.dwg = drw.Number;
                                                        }
                                                        else
                                                            camJob.dwg = dwg.Sequence;
                                                        camJob.ass = ass.Mark == null ? CamDataName.VAL_DEFAUT : ass.Mark;
                                                        // The job quantity is the sequence line's quantity.
                                                        camJob.qte = dwg.QuantityValue;
                                                        drwBase.Job.Add(camJob);
                                                        // Plan records always go into the first file and
                                                        // into the second only when their assembly has a
                                                        // part with CAM data.
                                                        drwBase.Ecrire_Entite_In_File(tmpCamFilePath, true);
                                                        if (hasCamfile)
                                                            drwBase.Ecrire_Entite_In_File(tmpCamFilePath2, true);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // Lists each part with a non-positive module count on its own line, with
                        // no line break after the last. The warning is informational and the
                        // import continues.
                        if (crseCamInfo != null)
                            if (crseCamInfo.Count > 0)
                            {
                                var regenNumberInStr = ValvoNia.Base.Traduction.TradWord("Les pièces suivantes nécessitent une nouvelle generation des fichiers:") + Environment.NewLine;
                                var failedDic = 0;
                                foreach (var camInfo in crseCamInfo.Values)
                                {
                                    regenNumberInStr += ValvoNia.Base.Traduction.TradWord("Folio") + " : " + camInfo.Item1 + " " + ValvoNia.Base.Traduction.TradWord("Qte Folio") + " : " + camInfo.Item2 + " " + ValvoNia.Base.Traduction.TradWord("Nom pièce") + " : " + camInfo.Item3 + " " + ValvoNia.Base.Traduction.TradWord("NOMBRE_ITEM_MODULE") + " : " + camInfo.Item4 + " ";
                                    if (failedDic < crseCamInfo.Count - 1)
                                        regenNumberInStr += Environment.NewLine;
                                    failedDic++;
                                }

                                caller.bgwImport.InvokMethod(new MethodInvoker(delegate { MessageBox.Show(ValvoNia.Base.Traduction.TradWord("Certains fichiers de demi-produits n'ont pas bien été traités."), "!!!  ATTENTION !!!", SP_Message_Image.Warning, regenNumberInStr, System.Windows.Forms.MessageBoxButtons.OK, (string)null); }));

                            }
                        // With DSTV file checking on, missing DSTV names are listed with an .nc
                        // suffix and the user is asked whether to continue. No replaces the first
                        // temporary file with the second, keeping only records with DSTV data; Yes
                        // keeps the full first file.
                        if (importOptions.UseDstv)
                        {
                            if (importOptions.CheckDstvFiles)
                                if (noCamFile != null)
                                    if (noCamFile.Count > 0)
                                    {
                                        var missingDstvFiless = ValvoNia.Base.Traduction.TradWord("Les fichiers DSTV suivants n'ont pas été trouvés :") + Environment.NewLine;


                                        for (var i = 0; i < noCamFile.Count; i++)
                                        {
                                            missingDstvFiless += noCamFile[i] + ".nc";

                                            if (i < noCamFile.Count - 1)
                                            {
                                                missingDstvFiless += Environment.NewLine;
                                            }
                                        }


                                        caller.bgwImport.InvokMethod(new MethodInvoker(delegate
                                        {
                                            var reponse = MessageBox.Show(ValvoNia.Base.Traduction.TradWord("Certains fichiers DSTV nécessaires à l'importation de ce fichier XML n'ont pas été trouvés.") + Environment.NewLine + ValvoNia.Base.Traduction.TradWord("Voulez vous poursuivre l'intégration du fichier?"), "Erreur fichiers", SP_Message_Image.Warning, missingDstvFiless, System.Windows.Forms.MessageBoxButtons.YesNo, (String)null);
                                            if (reponse == DialogResult.Cancel)
                                            {
                                                bgwImport.Cancel();
                                                return;
                                            }
                                            if (reponse == DialogResult.No)
                                            {
                                                System.IO.File.Delete(tmpCamFilePath);
                                                if (System.IO.File.Exists(tmpCamFilePath2))
                                                    System.IO.File.Move(tmpCamFilePath2, tmpCamFilePath);
                                            }
                                        }));
                                    }
                        }
                        // The second file is brought level with the first before the next XML file.
                        if (System.IO.File.Exists(tmpCamFilePath))
                            System.IO.File.Copy(tmpCamFilePath, tmpCamFilePath2, true);
                        // Only files that got this far without an exception are kept for phase
                        // two.
                        listKissFile.Add(new Tuple<KissFile, string>(kissFile, filePath[it]));
                    }
                    else
                    {
                        // A file refused at the validity prompt cancels the whole import, so the
                        // files after it are not processed.
                        bgwImport.Cancel();
                        return;
                    }

                }
                catch (Exception exp)
                {
                    // The exception is only logged; the loop goes on with the next file.
                    bgwImport.AddLogMessage(exp);
                }

                // Overall progress by file: finishing the 2nd of 4 files reports (2 * 100) / 4 =
                // 50 percent.
                bgwImport.ReportProgress(((it + 1) * 100) / filePath.Length, fileName);
            }
            bgwImport.ReportProgress(100);
        }

        /// <summary>
        /// Collects every part of every .nc file in the folder of the given path. The folder is the
        /// text before the last backslash, so the path must contain one. Each part found becomes
        /// one entry recording its project, name, length, profile and source file.
        /// </summary>
        private List<DstvPartInfo> fillLdstvFileWithDstvPartInfos(string path)
        {
            //1 on cherche les fichiers dstv
            var files = Directory.GetFiles(path.Substring(0, path.LastIndexOf("\\")), "*.nc");
            //2 on stocke les infos du fichiers dans ldstvFile
            var ldstvFile = new List<DstvPartInfo>();

            // No DSTV files gives an empty list rather than null, so the caller still runs DSTV
            // matching and every non-product part ends up listed as missing.
            if (files.Length <= 0)
                return ldstvFile;

            for (var i = 0; i < files.Length; i++)
            {
                // Each file is read with the DSTV options; a file holding several parts yields
                // several entries sharing the same file path.
                var tmpdstv = new DstvFile(files[i], importOptions.Dstv.DstvOptions);
                tmpdstv.Read();
                foreach (var dstv in tmpdstv.DstvCollection)
                {
                    DstvPartInfo info = new DstvPartInfo();
                    info.ProjectName = dstv.StEntity.Affaire;
                    info.Name = dstv.StEntity.Piece;
                    info.DstvFile = files[i];
                    info.Length = dstv.StEntity.Length;
                    info.Profile = dstv.StEntity.Prf;
                    ldstvFile.Add(info);
                }
                // Each file is closed once its parts have been copied into entries.
                tmpdstv.CloseFile();
            }

            return ldstvFile;
        }

        /// <summary>
        /// Returns the first part converted from the file, or null when there is none, in which
        /// case the caller keeps its own record. An unknown profile is marked as an unknown
        /// product.
        /// </summary>
        private CCam createFromDstv(string dstvFile)
        {
            // The file is closed right after conversion, before the resulting records are
            // inspected.
            var file = new DstvFile(dstvFile, importOptions.Dstv.DstvOptions);
            file.Read();
            var cams = file.ConvertToCam();
            file.CloseFile();
            if (cams != null && cams.Count > 0)
            {
                // Only the first converted record is used; an Unknown category is changed to
                // Unknown1 both on the shape and in the header.
                var cam = cams[0];
                if (cam.Shape.Category == Profile_Category.Unknown)
                {
                    cam.Shape.Category = Profile_Category.Unknown1;
                    cam.WriteHead(CamDataName.Profile_Cat_No, cam.Shape.Category.ToString());
                }
                return cam;
            }
            return null;
        }

        /// <summary>
        /// Resolves one PLM property for one PLM entity through the configured mappings, scanned in
        /// order. The first mapping whose targets match and whose Kiss source resolves supplies the
        /// value, which may be null. For example a Part/Description mapping sourced from
        /// Detail/Notes returns the part's notes. With no mappings or no resolvable one the result
        /// is an empty string.
        /// </summary>
        private string getPartDetailInfos(PlmEntity plmEntity, PlmProperty plmProperty, DetailLine currentPart, KissFile kissFile, SequenceLine currentSequence = null)
        {
            if (importOptions.Properties != null)
            {
                if (importOptions.Properties.Count > 0)
                {
                    // The mapping collection is walked as a non-generic sequence and each item is
                    // cast to PropertyMapping.
                    foreach (PropertyMapping mapping in (System.Collections.IEnumerable)importOptions.Properties)
                    {
                        // Mappings for another PLM property or entity are skipped, so several
                        // mappings can share a source without clashing.
                        if (mapping.PlmProperty.Value != plmProperty)
                        {
                            continue;
                        }

                        if (mapping.PlmEntity.Value != plmEntity)
                        {
                            continue;
                        }
                        string ret;
                        switch (mapping.KissEntity.Value)
                        {
                            // Header values come from the file header; a missing header makes the
                            // mapping fall through to the next one.
                            case KissEntity.Header:
                                var head = kissFile.Header;

                                if (head == null)
                                {
                                    continue;
                                }


                                switch (mapping.KissProperty.Value)
                                {
                                    case KissProperty.Job:
                                        ret = (head.JobNumber);
                                        break;
                                    case KissProperty.JobName:
                                        ret = (head.JobName);
                                        break;
                                    case KissProperty.CustomerName:
                                        ret = (head.CustomerName);
                                        break;
                                    case KissProperty.FileType:
                                        ret = (head.FileType);
                                        break;
                                    default:
                                        continue;
                                }
                                break;

                            // Type, Sequence, LotName and Code are not taken from a detail line,
                            // so such mappings fall through and a later mapping can still supply
                            // the value.
                            case KissEntity.Detail:
                                switch (mapping.KissProperty.Value)
                                {
                                    case KissProperty.Type:
                                        continue;
                                    case KissProperty.Sequence:
                                        continue;
                                    case KissProperty.LotName:
                                        continue;
                                    case KissProperty.Code:
                                        continue;
                                    case KissProperty.DrawingNumber:
                                        ret = (currentPart.DrawingNumber);
                                        break;
                                    case KissProperty.AssemblyMark:
                                        ret = (currentPart.AssemblyMark);
                                        break;
                                    case KissProperty.Revision:
                                        ret = (currentPart.DrawingRevision);
                                        break;
                                    case KissProperty.Notes:
                                        ret = (currentPart.Notes);
                                        break;
                                    case KissProperty.PartName:
                                        ret = (currentPart.PartName);
                                        break;
                                    case KissProperty.CostCodeCategory:
                                        ret = (currentPart.CostCodeCategory);
                                        break;
                                    default:
                                        continue;
                                }
                                break;

                            // Only the part's first labor entry is consulted; a part without
                            // labors skips the mapping.
                            case KissEntity.Labor:
                                if (currentPart.Labors == null || currentPart.Labors.Count <= 0)
                                {
                                    continue;
                                }
                                var labor = currentPart.Labors.First();
                                switch (mapping.KissProperty.Value)
                                {
                                    case KissProperty.Type:
                                        ret = (labor.LaborType);
                                        break;
                                    case KissProperty.Notes:
                                        ret = (labor.Notes);
                                        break;
                                    default:
                                        continue;
                                }
                                break;

                            // Sequence values resolve only for per-sequence records, where a
                            // sequence was passed in.
                            case KissEntity.Sequence:
                                if (currentSequence == null)
                                {
                                    continue;
                                }

                                switch (mapping.KissProperty.Value)
                                {
                                    case KissProperty.Sequence:
                                        ret = (currentSequence.Sequence);
                                        break;
                                    case KissProperty.LotName:
                                        ret = (currentSequence.LotName);
                                        break;
                                    default:
                                        continue;
                                }
                                break;

                            // Only the part's first ABM entry is consulted, and only for its code.
                            case KissEntity.Abm:
                                if (currentPart.Abms == null || currentPart.Abms.Count <= 0)
                                {
                                    continue;
                                }
                                var abm = currentPart.Abms.First();
                                switch (mapping.KissProperty.Value)
                                {
                                    case KissProperty.Code:
                                        ret = (abm.Code);
                                        break;
                                    default:
                                        continue;
                                }
                                break;

                            // The drawing is found again by the part's drawing number on every
                            // call.
                            case KissEntity.Drawing:
                                var drawing = kissFile.Drawings.Find(d => d.Number == currentPart.DrawingNumber);
                                if (drawing == null)
                                {
                                    continue;
                                }
                                switch (mapping.KissProperty.Value)
                                {
                                    case KissProperty.DrawingNumber:
                                        ret = (drawing.Number);
                                        break;
                                    case KissProperty.Revision:
                                        ret = (drawing.Revision);
                                        break;
                                    case KissProperty.Title:
                                        ret = (drawing.Title);
                                        break;
                                    case KissProperty.Date:
                                        ret = (drawing.Date);
                                        break;
                                    case KissProperty.DrawnBy:
                                        ret = (drawing.DrawnBy);
                                        break;
                                    default:
                                        continue;
                                }
                                break;

                            // The assembly is found by the part's assembly mark; an unmatched mark
                            // skips the mapping.
                            case KissEntity.Assembly:
                                var ass = kissFile.Assemblies.Find(a => a.Mark == currentPart.AssemblyMark);
                                if (ass == null)
                                {
                                    continue;
                                }
                                switch (mapping.KissProperty.Value)
                                {
                                    case KissProperty.AssemblyMark:
                                        ret = (ass.Mark);
                                        break;
                                    case KissProperty.AssemblyName:
                                        ret = (ass.Name);
                                        break;
                                    case KissProperty.Type:
                                        ret = (ass.Type);
                                        break;
                                    case KissProperty.Description:
                                        ret = (ass.Description);
                                        break;
                                    case KissProperty.CostCodeCategory:
                                        ret = (ass.CostCodeCategory);
                                        break;
                                    default:
                                        continue;
                                }
                                break;

                            default:
                                continue;
                        }

                        // The first mapping that resolves ends the search.
                        return ret;
                    }
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Phase two. For each file kept by phase one it finds the project row whose company and
        /// job number match. It builds one blueprint per drawing with the assemblies of the parts
        /// on that drawing, attaches a matching PDF when present, and runs BlueprintManager once
        /// with all blueprints.
        /// </summary>
        private void importPhase2(DoWorkEventArgs e)
        {
            if (bgwImport.CancellationPending)
            {
                e.Cancel = true;
                return;
            }

            // With status false, phase two finishes without building any blueprint.
            if (!_phase2Status)
            {
                bgwImport.ReportProgress(100);
                return;
            }

            // Project and assembly rows are fetched once for the import id and filtered per file
            // below.
            var bridadorProject = Bridador_Project_Factory.GetByImportIdWithComId(_bridadorId);
            var blueprints = new List<Blueprint>();
            var bridadorAssemblies = Bridador_Assembly_Factory.GetByImportIdWithComId(_bridadorId);

            foreach (var kissfileAndPath in listKissFile)
            {
                // The project must belong to the current company and its trimmed source must equal
                // the header job number exactly; a file without such a project is skipped.
                var lpr = bridadorProject.Where(row => row.CPY_ID.ToInt32(0) == CurrentCompany.ID && row.COM_SRC.ToString().Trim() == kissfileAndPath.Item1.Header.JobNumber).FirstOrDefault();
                if (lpr == null)
                {
                    continue;
                }
                var comId = lpr.COM_ID.ToInt32(0);

                var dir = Path.GetDirectoryName(kissfileAndPath.Item2);

                // Blueprint PDFs are looked for in the configured subfolder of the XML file's
                // folder.
                string blueprintSubFolder = Path.Combine(dir, importOptions.BlueprintSubFolder);

                DirectoryInfo blueprintSubDirectory = new DirectoryInfo(blueprintSubFolder);
                // Assemblies are narrowed to the matched project.
                var bridadorAssembliesLocal = bridadorAssemblies.Where(ar => ar.COM_ID.ToInt32(0) == comId).ToList();


                foreach (var dwg in kissfileAndPath.Item1.Drawings)
                {

                    // Marks of the parts on this drawing are uppercased and de-duplicated. Row
                    // names are only trimmed, so a row matches only when its trimmed name equals
                    // an uppercased mark.
                    var assemblyNames = kissfileAndPath.Item1.Parts.Where(p => p.DrawingNumber == dwg.Number).Select(p => p.AssemblyMark?.ToUpper()).Distinct();
                    var blueprintAssemblies = bridadorAssembliesLocal.Where(ar => assemblyNames.Contains(ar.ASS_NAM.ToString().Trim())).Select(ar => new BlueprintRef()
                    {
                        Id = ar.ASS_ID.ToInt32(0),
                        Name = ar.ASS_NAM.ToString().Trim()
                    }).ToList();

                    // The name is the uppercased drawing number. The revision parses to 0 when not
                    // numeric, and the date is parsed with the invariant culture, null when
                    // unparsable.
                    var blueprint = new Blueprint()
                    {
                        CpyId = CurrentCompany.ID,
                        ComId = comId,
                        Name = dwg.Number.ToUpper(),
                        Author = dwg.DrawnBy,
                        Description = dwg.Title,
                        RevNum = dwg.Revision.ToInt32(0),
                        RevDate = DateTime.TryParse(dwg.Date, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.AssumeLocal, out var result) ? result : (DateTime?)null,
                        RevMark = null, //not in kissfile
                        Parts = null, //not in kissfile
                        Assemblies = blueprintAssemblies

                    };

                    if (blueprintSubDirectory.Exists)
                    {
                        // The PDF must be named after the blueprint name; when several files
                        // match, the first is attached.
                        var blueprintFile = Directory.GetFiles(blueprintSubFolder, blueprint.Name + ".pdf");
                        if (blueprintFile.Length > 0)
                        {
                            blueprint.DocPath = blueprintFile[0];
                        }

                    }

                    blueprints.Add(blueprint);
                }
            }

            // The manager runs only when at least one blueprint was built.
            if (blueprints.Count > 0)
            {
                new BlueprintManager().Run(blueprints);
            }
        }
    }
}
