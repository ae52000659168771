/*
 * Imports machine feedback files into the feedback table in one of two modes, chosen by the
 * ManageOseon option when Run wires a BackgroundWorker. In the ManageOseon mode, the selected log
 * files and the part XML files of their folder go through OseonHelperClass. Each nesting then gets
 * one header row plus one row per produced piece, and all rows are saved in one database
 * transaction; on success the completed handler moves the inputs into a ProcessedMESFiles
 * subfolder. In the other mode, each .won file yields a bar identifier that is resolved through
 * nesting, stock and profile lookups into one DEBIT row, and the files are then renamed into
 * ProcessedMESFiles with an OK or PB suffix. Run sets _filePaths and _folderPath before the worker
 * starts, and the DoWork and completed handlers of a run share those fields and the per-mode
 * state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using ValvoNia.Base;
using ValvoNia.Base.Attributes;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base.Link;
using NormeLin.Base.Profile;
using NormeLin.Plm.Feedback;
using NormeLin.Plm.Neststk;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.Ws;
using Jalvavel.Forms;
using Jalvavel.Interfaces.Feedback.Trumpf.FileOseon;
using Jalvavel.Interfaces.Feedback.Trumpf.Oseon;
using VelviLor;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Link;


namespace Jalvavel.Interfaces.Feedback.Trumpf
{
    /// <summary>
    /// Implements IFeedbackDataImport: options, license and dialog members run on the caller's
    /// thread, while Run only prepares state and starts the background worker. Run and
    /// ShowDialogOptions throw ProtectException when CheckLicense fails.
    /// </summary>
    [LinkObjectInfo(9)]
    public class Import : IFeedbackDataImport
    {
        /// <summary>
        /// One run at a time: its DoWork and RunWorkerCompleted handlers read the fields below,
        /// which Run and the handlers overwrite on every run.
        /// </summary>
        private BackgroundWorker _backGroundWorker;
        /// <summary>
        /// Selected input files. Both modes take the folder of the first entry for logs, part XML
        /// and the ProcessedMESFiles output folder.
        /// </summary>
        private string[] _filePaths;
        /// <summary>
        /// Full path of the ProcessedMESFiles subfolder, set only when EnsureTempFolder succeeds;
        /// both completed handlers move files into it.
        /// </summary>
        private string _folderPath;
        /// <summary>
        /// Set in the ManageOseon DoWork from the input folder and the file count; when true, the
        /// completed handler also moves every top-level .xml file of that folder.
        /// </summary>
        private bool _moveFilesAfterProcessing;
        private bool _readOnly;
        /// <summary>
        /// Stays null when Manager was not initialized at construction, and CheckLicense passes it
        /// on as is.
        /// </summary>
        private FeatureInfo _license;
        private ImportOptions _options;
        /// <summary>
        /// Typed feedback dataset built by the current DoWork; it is disposed after saving and then
        /// reset to null.
        /// </summary>
        private Feedbacks _oseonFeedbacks;
        /// <summary>
        /// Filled by ReadFeedBackFile with at most one element per readable file. IsValid records
        /// whether that file's row was saved, and the non-ManageOseon completed handler renames
        /// each file by it.
        /// </summary>
        private List<BarIdElement> _nestBonElements;

        public Import()
        {
            if (Manager.Initialized)
            {
                _license = Manager.CompleteFeatureInfoList[Features.CustomInterface];
            }

            // Default options stay in place until SetOptions or DeserializeOptions replaces them.
            _options = new ImportOptions();
        }

        public bool UseThread
        {
            get { return true; }
            // The setter ignores its value, so UseThread always reads true.
            set
            {
                
            }
        }

        public bool HasOptions
        {
            get { return true; }
        }

        public ILinkData LinkData { get; set; }

        public bool SingleFile
        {
            get
            {
                return false;
            }
        }

        public bool LookInSubFolders
        {
            get { return false; }
        }

        public Exception LastException { get; private set; }

        public string Name
        {
            get { return "Trumpf - Oseon - Feedback"; }
        }

        /// <summary>
        /// Checks the license, stores the paths, ensures the output folder and starts the
        /// background run; it returns before any file is read.
        /// </summary>
        public void Run(string[] filePath, ILinkImportParameters parameters)
        {
            if (!(CheckLicense()))
                throw new ProtectException();
            _filePaths = filePath;
            // A null or empty selection skips the folder check, and the chosen DoWork handles it;
            // the ManageOseon path then cancels with a warning.
            if (_filePaths != null && !(_filePaths.Length == 0))
                if (!EnsureTempFolder(_filePaths[0]))
                {
                    Log.WriteLog(LogEventType.INFORMATION, "Le dossier temporaire utilisé par le connecteur " + Name + " n'a pu être créé.", "", "");
                    return;
                }
            // The worker and its handlers are wired again on each Run that does not overlap a busy
            // one, so a change of ManageOseon switches the import mode.
            if (_backGroundWorker == null || !_backGroundWorker.IsBusy)
            {
                _backGroundWorker = new BackgroundWorker();

                if (_options.ManageOseon)
                {
                    _backGroundWorker.WorkerReportsProgress = true;
                    _backGroundWorker.WorkerSupportsCancellation = false;
                    _backGroundWorker.DoWork += backGroundWorker1_Oseon_DoWork;
                    _backGroundWorker.RunWorkerCompleted += backGroundWorker1_OSeon_RunWorkerCompleted; 
                }
                else
                {
                    _backGroundWorker.DoWork += backGroundWorker1_DoWork;
                    _backGroundWorker.RunWorkerCompleted += backGroundWorker1_RunWorkerCompleted; // tout à la fin
                }

            }

            // RunWorkerAsync throws InvalidOperationException while the previous run is still
            // busy, so an overlapping Run fails here.
            _backGroundWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Runs on the worker thread. Every early exit sets e.Cancel, which the completed handler
        /// sees as Cancelled, so no file is moved.
        /// </summary>
        private void backGroundWorker1_Oseon_DoWork(object sender, DoWorkEventArgs e)
        {
            // Culture-sensitive formatting and parsing on this worker thread use Variables.Culture
            // instead of the thread's default.
            Thread.CurrentThread.CurrentCulture = Variables.Culture;
            var importedFiles = new List<FeedbackMainClass>();
            List<XmlDocument> loadedXmls = null;
            List<OseonMaterialCode> materialCodes = null;
      
            // A blank machine name cancels the run before any file is read or any folder is
            // created.
            if (String.IsNullOrEmpty(_options.WsName) || string.IsNullOrWhiteSpace(_options.WsName))
            {
                Log.WriteLog(LogEventType.WARNING, "Le nom de la machine n'est pas renseignée.", "", "");
                e.Cancel = true;
                return;
            }
            if (_filePaths == null || _filePaths.Length == 0)
            {
                Log.WriteLog(LogEventType.WARNING, "Aucun fichier de nesting à importer.", "", "");
                e.Cancel = true;
                return;
            }
            var ws = Ws_Factory.GetById(_options.WsId.ToInt32(-1)).GetFirst();
            // An unknown machine id cancels the run, since every row below needs its WS_ID and
            // CPY_ID.
            if (ws == null)
            {
                Log.WriteLog(LogEventType.WARNING, "La machine indiqué est inconnue.", "", "");
                e.Cancel = true;
                return;
            }
            // The history log, the part XML lookup and the move decision all use the folder of the
            // first selected file.
            var folder = Path.GetDirectoryName(_filePaths[0]);
            var oseonLog = new Oseon.OseonLog(folder + "\\OseonHisto.log");
            _moveFilesAfterProcessing = OseonHelperClass.CanMovePartFilesAfterProcessing(folder, _filePaths.Length);
            // The result is ignored; the call only refreshes _folderPath, which the completed
            // handler needs for its moves.
            EnsureTempFolder(_filePaths[0]);
            oseonLog.KeepLatestLogFiles(10);
            if (_options.ImportId.HasValue)
                materialCodes = OseonHelperClass.GetMaterialCodes(_options.ImportId.Value);
            // Without material codes the run goes on, and every row of every nesting gets mat set
            // to INCONNU.
            if (materialCodes == null)
            {
                oseonLog.WriteLog("Matériaux non trouvés dans la base Plmass");
            }
            
            // ReadNesting appends the nestings it recognizes to importedFiles. Rejected files are
            // only logged, and the completed handler still moves them if the run succeeds.
            foreach (string filePath in _filePaths)
            {
                if (OseonHelperClass.ReadNesting(filePath, importedFiles) == false)
                    oseonLog.WriteLog("Le fichier suivant n'est pas un fichier de fin de nesting : " + filePath);
                else
                    oseonLog.WriteLog("Fichier traité : " + filePath);
            }
            // Part XML comes from the whole folder, not only from the selected files. An empty
            // result is only logged, and GetPartData is still called with it.
            loadedXmls = OseonHelperClass.LoadAllPartXml(folder);
            if (loadedXmls == null || loadedXmls.Count == 0)
            {
                oseonLog.WriteLog("Aucun fichier dtx trouvé");
            }
            OseonHelperClass.GetPartData(importedFiles, loadedXmls);

            // A nesting whose time computation throws is logged but kept, so it still gets
            // feedback rows below with whatever values it holds.
            foreach (var nest in importedFiles)
            {
                try
                {

                    oseonLog.WriteLog("Traitement du nesting : " + nest.FileName);
                    OseonHelperClass.ComputePartsTime(nest);
                }
                catch (Exception ex)
                {
                    oseonLog.WriteLog("Impossible de terminer le traitement du nesting : " + nest.FileName + ". Message : " + ex.Message + ". Le nesting a t-il été lancé ?");
                }
            }

            try
            {
                // All rows go to the database in one transaction on the main connection. tm.Commit
                // is reached only after UpdateDB succeeds.
                using (var tm = new DbTransactionManager(ConnexionManager.PlmMain))
                {
                    _oseonFeedbacks = new Feedbacks();
                    // Column defaults give every new row the machine's company and the current
                    // time for creation and modification.
                    _oseonFeedbacks.Feedback.CPY_IDColumn.DefaultValue = ws.CPY_ID;
                    _oseonFeedbacks.Feedback.DATCColumn.DefaultValue = DateTime.Now;
                    _oseonFeedbacks.Feedback.DATMColumn.DefaultValue = DateTime.Now;
                    // Set after the first header row is added, so it means at least one nesting
                    // was read, not that a material code matched. With no nestings nothing is
                    // saved and the transaction is never committed.
                    var foundCode = false;
                    foreach (var nest in importedFiles)
                    {
                        Feedbacks.FeedbackRow fdb;

                        oseonLog.WriteLog("Création du feedback du nesting : " + nest.FileName);
                        var nestName = "OSEON";
                        var dStart = DateTime.Now;
                        var dEnd = DateTime.Now;
                        OseonMaterialCode code = null;
                        // The DateTime.Now values set above are always overwritten through the out
                        // parameters.
                        nest.GetStartDateEndDate(out dStart, out dEnd);

                        fdb = _oseonFeedbacks.Feedback.NewFeedbackRow();
                        // Dates and times are packed as digit integers: a time of 14:05:09 becomes
                        // 140509 in timd or tim, and dates become eight-digit year, month and day
                        // numbers.
                        fdb.datd = dStart.ToString("yyyyMMdd").ToInt32();
                        fdb.dat = dEnd.ToString("yyyyMMdd").ToInt32();
                        fdb.rmt1 = nest.ProcessingTime;
                        fdb.rmt7 = fdb.rmt1;
                        fdb.timd = dStart.ToString("HHmmss").ToInt32();
                        fdb.tim = dEnd.ToString("HHmmss").ToInt32();
                        if (materialCodes != null && materialCodes.Count > 0)
                        {       
                            // The first material code whose Code equals the nesting's RawMaterial
                            // supplies profile and material names and ids. code stays null
                            // otherwise, and the piece rows of this nesting reuse it.
                            code = materialCodes.FirstOrDefault(o => o.Code == nest.RawMaterial);
                            if (code != null)
                            {
                                fdb.prf = code.PrfNam;
                                fdb.mat = code.MatNam;
                                fdb.PRF_ID = code.PrfId;
                                fdb.MAT_ID = code.MatId;
                            }   
                            else
                                fdb.mat = "INCONNU";
                        }
                        else
                            fdb.mat = "INCONNU";
                        fdb.chu = 0;
                        fdb.len = nest.PltLen;
                        fdb.thk = nest.PltTck;
                        fdb.wdt = nest.PltWdt;
                        fdb.WS_ID = ws.WS_ID.ToInt32();
                        fdb.cnc = _options.WsName;
                        fdb.nt = nest.FileName;
                        fdb.nest = nestName;
                        // Header row of the nesting: typ IMPORTATION with type_g 50, plate sizes
                        // and the processing time, while the piece rows below carry typ DEBIT.
                        fdb.typ = "IMPORTATION";
                        fdb.des = nest.JobName;
                        fdb.type_g = 50;
                        fdb.cl = nest.BatchNo;
                        _oseonFeedbacks.Feedback.AddFeedbackRow(fdb);
                        foundCode = true;
                        foreach (var part in nest.Parts)
                        {
                            oseonLog.WriteLog("   traitement d'une pièce du nesting : " +
                                              nest.FileName + " quantité : " + part.Qty.ToString());
                            // An invalid part produces no rows and is only logged.
                            if (!part.IsValid())
                                oseonLog.WriteLog("   La pièce est invalide, elle est ignorée.");
                            else
                            {
                                var arr = part.PartNo.Split('-');
                                var hasDate = true;
                                // If either date is DateTime.MinValue, every piece of this part
                                // reuses the header row's dates and times.
                                if (part.StartDate == DateTime.MinValue || part.EndDate == DateTime.MinValue) hasDate = false;
                                var tempStartDate = part.StartDate;
                                // tempEnd starts at StartDate so that each piece's end moves
                                // forward from the previous piece's end.
                                var tempEnd = part.StartDate;

                                //On répète la feedback pour chaque pièce
                                for (var i = 1; i <= part.Qty; i++)
                                {
                                    Feedbacks.FeedbackRow feedR2;
                                    feedR2 = _oseonFeedbacks.Feedback.NewFeedbackRow();
                                    // Pieces split the part time evenly and chain one after
                                    // another. With Qty 3 and PartTime 90, piece 1 runs from
                                    // StartDate to +30 s, piece 2 from +30 to +60 s, and piece 3
                                    // from +60 s to EndDate, because the last piece always ends at
                                    // EndDate.
                                    if(hasDate)
                                    {
                                        feedR2.datd = tempStartDate.ToString("yyyyMMdd").ToInt32();
                                        feedR2.timd = tempStartDate.ToString("HHmmss").ToInt32();
                                        if (i < part.Qty)
                                            tempEnd = tempEnd.AddSeconds(part.PartTime / part.Qty);
                                        else
                                            tempEnd = part.EndDate;
                                        feedR2.dat = tempEnd.ToString("yyyyMMdd").ToInt32();
                                        feedR2.tim = tempEnd.ToString("HHmmss").ToInt32();
                                        tempStartDate = tempEnd;
                                    }
                                    else
                                    {
                                        feedR2.datd = fdb.datd;
                                        feedR2.timd = fdb.timd;
                                        feedR2.dat = fdb.dat;
                                        feedR2.tim = fdb.tim;
                                    }

                                    feedR2.typ = "DEBIT";
                                    feedR2.nt = fdb.nt;
                                    feedR2.WS_ID = ws.WS_ID.ToInt32();
                                    feedR2.des = nest.JobName;

                                    // Profile and ids are copied only when a code matched;
                                    // otherwise only mat is copied, and it holds INCONNU.
                                    if (code != null)
                                    {
                                        feedR2.prf = fdb.prf;
                                        feedR2.mat = fdb.mat;
                                        feedR2.PRF_ID = fdb.PRF_ID;
                                        feedR2.MAT_ID = fdb.MAT_ID;
                                    }
                                    else
                                        feedR2.mat = fdb.mat;

                                    feedR2.cnc = _options.WsName;
                                    feedR2.nest = fdb.nest;
                                    feedR2.len = part.Len;
                                    feedR2.wdt = part.Wdt;
                                    feedR2.pds = part.Pds;
                                    feedR2.srf = part.Srf;

                                    // A part number with exactly two dashes is split into order
                                    // and reference: X-1234-05 gives com 1234 and rs 05. Any other
                                    // form keeps OrderNo and PartNo as they are.
                                    if (arr.Count() == 3)
                                    {
                                        feedR2.com = arr[1];
                                        feedR2.rs = arr[2];
                                    }
                                    else
                                    {
                                        feedR2.com = part.OrderNo;
                                        feedR2.rs = part.PartNo;
                                    }

                                    // Each piece gets an equal share of the part time. Qty is at
                                    // least 1 here, since the loop body ran.
                                    feedR2.rmt1 = part.PartTime / part.Qty;

                                    feedR2.FFR_ASS_MM = 0;
                                    feedR2.FFR_DWG_MM = 0;
                                    feedR2.FFR_MAT_MM = 0;
                                    feedR2.FFR_MEF_MM = 0;
                                    feedR2.FFR_PRF_MM = 0;
                                    feedR2.FFR_TRT_MM = 0;

                                    feedR2.rmt7 = part.PartTime / part.Qty;

                                    _oseonFeedbacks.Feedback.AddFeedbackRow(feedR2);
                                }
                            }
                        }
                        oseonLog.WriteLog("Fin du traitement du nesting : " + nest.FileName);
                    }
                    if (foundCode && _oseonFeedbacks != null)
                    {
                            // Disposing the dataset here is why the field is reset to null right
                            // after. A failed UpdateDB is logged and rethrown, so the transaction
                            // is not committed.
                            using (var table = _oseonFeedbacks)
                            {
                                try
                                {
                                    oseonLog.WriteLog("Mise à jour des feedbacks : " + string.Format("Mise à jour de {0} feedback dans la PlManageD.", _oseonFeedbacks.Feedback.Rows.Count));
                                    Log.WriteLog(LogEventType.INFORMATION, string.Format("Mise à jour de {0} feedback dans la PlManageD.", _oseonFeedbacks.Feedback.Rows.Count), Name, "");
                                    string error = "";
                                    if (table.UpdateDB(ref error, ConnexionManager.PlmMain, 30) != UpdateError.NOERROR)
                                        throw new Exception(error);
                                }
                                catch (Exception ex)
                                {
                                    oseonLog.WriteLog("Impossible de mettre à jour les feedbacks dans la base PlManageD. Message: " + ex.Message);
                                    Log.WriteLog(ex, string.Format("Mise à jour de {0} feedback dans la PlManageD.", _oseonFeedbacks.Feedback.Rows.Count), Name, false);
                                    throw;
                                }
                            }
                            _oseonFeedbacks = null;
                            tm.Commit();
                    }
                }
            }
            catch (Exception ex2)
            { 
                // Failures while building or saving rows end here, and e.Cancel stops the
                // completed handler from moving files. Exceptions thrown before this try, such as
                // during file or XML reading, reach the completed handler as e.Error instead.
                oseonLog.WriteLog("Impossible de mettre à jour les feedbacks dans la base PlManageD. Message: " + ex2.Message);
                Log.WriteLog(LogEventType.WARNING, ex2.Message, "", "");
                e.Cancel = true;
            }
        }

        private void backGroundWorker1_OSeon_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Cancelled or failed runs leave every file where it was. Otherwise each selected file replaces
            // any file of the same name in ProcessedMESFiles.
            if (e.Cancelled || e.Error != null) return;
            // The history log is opened at the same path that DoWork used, in the first selected
            // file's folder.
            var log = new Oseon.OseonLog(Path.GetDirectoryName(_filePaths[0]) + @"\OseonHisto.log");
            log.ContinueOnLastCreatedLog();
            string nfile = null;
            log.WriteLog("Fin du traitement");

            for (int i = 0; i < _filePaths.Length; i++)
            {
                nfile = Path.Combine(_folderPath, Path.GetFileName(_filePaths[i]));
                // The delete sits outside the try, so only failed moves are caught and logged; the
                // loop then goes on with the next file.
                if (File.Exists(nfile))
                    File.Delete(nfile);
                try
                {
                    log.WriteLog("Deplacement du fichier de feedback : " + _filePaths[i]);
                    File.Move(_filePaths[i], nfile);
                }
                catch (Exception ex)
                {
                    log.WriteLog("Impossible de traiter le fichier " + _filePaths[i] + ", message " + ex.Message + " ...");
                }
            }
            log.WriteLog("Fin du traitement");
            if(_moveFilesAfterProcessing)
            {
                // Moves every top-level .xml file of the input folder, not only files tied to the
                // selection. Neither the delete nor the move is in a try here, so an exception
                // ends the handler.
                var xmlFiles = Directory.GetFiles(Path.GetDirectoryName(_filePaths[0]), "*.xml", SearchOption.TopDirectoryOnly);
                for (int i = 0; i < xmlFiles.Length; i++)
                {
                    nfile = Path.Combine(_folderPath, Path.GetFileName(xmlFiles[i]));
                    if (File.Exists(nfile))
                    {
                        File.Delete(nfile);
                    }
                    File.Move(xmlFiles[i], nfile);
                }
            }
        }

        /// <summary>
        /// Runs the non-ManageOseon mode on the worker thread: each recognized file gives one DEBIT
        /// row, stamped with the current time.
        /// </summary>
        private void backGroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            Thread.CurrentThread.CurrentCulture = Variables.Culture;
            Nesting_Row nesting = null;
            Neststk_Row neststk = null;
            Profile_Row profile = null;

            // Recreated on each run, so the completed handler sees only this run's files.
            _nestBonElements = new List<BarIdElement>();
            ReadFeedBackFile();
            // One timestamp serves every row of this run, for both start and end fields.
            var dtNow = DateTime.Now;
            int dateNow = dtNow.ToString("yyyyMMdd").ToInt32();
            int heureNow = dtNow.ToString("HHmmss").ToInt32();
            _oseonFeedbacks = new Feedbacks();

            foreach (var nestBonElement in _nestBonElements)
            {
                // Cleared first, so any skip below leaves the file marked as not processed.
                nestBonElement.IsValid = false;
                var id = nestBonElement.GetNestBon();
                // An id of 0 is treated as no nestbon found, and the element is skipped.
                if (id == 0)
                {
                    Log.WriteLog(LogEventType.WARNING, string.Format("Impossible de retrouver le nestbon pour le fichier {0} Guid : {1}", nestBonElement.FileName, nestBonElement.BarId), "", "");
                    continue;
                }

                // Nesting, stock and profile rows are cached across elements and fetched again
                // only when the needed id changes, so files of the same nesting share lookups.
                if (nesting == null || nesting.NES_BON.ToInt32() != id)
                    nesting = Nesting_Factory.GetByNesBon(id).FirstOrDefault();

                var nestBar = NestBar_Factory.GetBarByGuid(nestBonElement.BarId).FirstOrDefault();

                if (nestBar == null || nesting == null)
                {
                    Log.WriteLog(LogEventType.WARNING, string.Format("Impossible de retrouver le nestbar pour le fichier {0} Guid : {1}", nestBonElement.FileName, nestBonElement.BarId), "", "");
                    continue;
                }

                // Without an NST_ID no stock row can be found, so the element is skipped.
                if (nestBar.NST_ID == DBNull.Value)
                {
                    Log.WriteLog(LogEventType.WARNING, string.Format("NST_ID null sur le nestbar de nom : {0} Guid : {1}", nestBonElement.FileName, nestBonElement.BarId), "", "");
                    continue;                    
                }

                if (neststk == null || neststk.NST_ID.ToInt32() != nestBar.NST_ID.ToInt32())
                    neststk = Neststk_Factory.GetById(nestBar.NST_ID.ToInt32()).FirstOrDefault();

                if (neststk == null)
                {
                    Log.WriteLog(LogEventType.WARNING, string.Format("Impossible de retrouver le neststk pour le fichier {0} Guid : {1}", nestBonElement.FileName, nestBonElement.BarId), "", "");
                    continue;
                }

                // Elements whose stock or profile is not found are skipped.
                if (profile == null || profile.PRF_ID.ToInt32() != neststk.PRF_ID.ToInt32())
                    profile = Profile_Factory.GetById(neststk.PRF_ID.ToInt32()).FirstOrDefault();

                if (profile == null)
                {
                    Log.WriteLog(LogEventType.WARNING, string.Format("Impossible de retrouver le profil pour le fichier {0} Guid : {1}", nestBonElement.FileName, nestBonElement.BarId), "", "");
                    continue;
                }

                var feedR1 = _oseonFeedbacks.Feedback.NewFeedbackRow();
                    
                feedR1.FFR_PCE_MM = 0;
                feedR1.FFR_MAT_MM = 0;
                feedR1.FFR_WS_MM = 0;
                feedR1.FFR_COM_MM = 0;
                feedR1.FFR_DWG_MM = 0;
                feedR1.FFR_PRF_MM = 0;
                feedR1.FFR_TRT_MM = 0;
                feedR1.FFR_ASS_MM = 0;
                feedR1.FFR_BAR_MM = 0;
                feedR1.FFR_MEF_MM = 0;

                feedR1.dat = dateNow;
                feedR1.datd = dateNow;
                feedR1.tim = heureNow;
                feedR1.timd = heureNow;  
                feedR1.prf = profile.PRF_NAM.ToString();
                feedR1.len = neststk.NST_LEN.ToDouble();
                feedR1.wdt = neststk.NST_WDT.ToDouble();
                feedR1.chu = nestBar.BAR_CHU.ToDouble();
                feedR1.MAT_ID = neststk.MAT_ID.ToInt32();
                feedR1.WS_ID = nestBar.WS_ID.ToInt32();
                // nest holds the bar identifier read from the file, which ties the row to its
                // source file.
                feedR1.nest = nestBonElement.BarId;
                feedR1.BAR_ID = nestBar.BAR_ID.ToInt32();
                feedR1.MEF_ID = nesting.MEF_ID.ToInt32();
                feedR1.NES_ID = nesting.NES_ID.ToInt32();
                feedR1.PRF_ID = neststk.PRF_ID.ToInt32();
                feedR1.cat = "DEBIT";
                feedR1.DATM = dtNow;
                feedR1.DATC = dtNow;
                feedR1.CPY_ID = CurrentCompany.ID;
                feedR1.typ = "DEBIT";
                // These rows use type_g 95 and cat DEBIT, while the ManageOseon header rows use
                // type_g 50.
                feedR1.type_g = 95;
                feedR1.cnc = _options.WsName;
                _oseonFeedbacks.Feedback.AddFeedbackRow(feedR1);
                // A file counts as processed only once its row is in the dataset.
                nestBonElement.IsValid = true;
            }
            // These rows are saved without an explicit transaction, and UpdateDB gets a null
            // connection.
            if (_oseonFeedbacks != null)
            {
                using (var table = _oseonFeedbacks)
                {
                    try
                    {
                        Log.WriteLog(LogEventType.INFORMATION, string.Format("Mise à jour de {0} feedback dans la PlManageD.", _oseonFeedbacks.Feedback.Rows.Count), Name, "");
                        string error = "";
                        if (table.UpdateDB(ref error, (ConnectionFlavorBase)null, 30) != UpdateError.NOERROR)
                            throw new Exception(error);
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(ex, string.Format("Mise à jour de {0} feedback dans la PlManageD.", _oseonFeedbacks.Feedback.Rows.Count), Name, false);
                        // A failed save marks every file as not processed, so all of them are
                        // renamed with the PB suffix.
                        _nestBonElements.ForEach(o => o.IsValid = false);
                    }
                }
                _oseonFeedbacks = null;
            }
        }

        /// <summary>
        /// Renames each file read by ReadFeedBackFile into _folderPath, dropping its extension and
        /// adding a status suffix: job1.won becomes job1.feedback_OK.done when its row was saved
        /// and job1.feedback_PB.done otherwise. Files that gave no element stay where they are, and
        /// move errors are swallowed.
        /// </summary>
        private void backGroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            string nfile = null;
            foreach (var nestBonElement in _nestBonElements)
            {
                nfile = Path.Combine(_folderPath, Path.GetFileNameWithoutExtension(nestBonElement.FileName));
                if (nestBonElement.IsValid)
                {
                    Log.WriteLog(LogEventType.INFORMATION, string.Format("Trumpf - Le fichier {0} a bien été traité.", nestBonElement.FileName), "", "");
                    nfile += ".feedback_OK.done";
                }
                else
                {
                    Log.WriteLog(LogEventType.INFORMATION, String.Format("Trumpf - Le fichier {0} n'a pas été traité.", nestBonElement.FileName), "", "");
                    nfile += ".feedback_PB.done";
                }
                try
                {
                    if (File.Exists(nfile))
                        File.Delete(nfile);
                    File.Move(nestBonElement.FileName, nfile);
                }
                catch
                {
                }
            }
        }

        #region "Methods"
        /// <summary>
        /// Creates ProcessedMESFiles next to the given file and stores its path in _folderPath; an
        /// existing folder is fine. On failure false is returned and _folderPath keeps its previous
        /// value.
        /// </summary>
        private bool EnsureTempFolder(string filePath)
        {
            var path = Path.GetDirectoryName(filePath) + @"\ProcessedMESFiles";
            try
            {
                Directory.CreateDirectory(path);
                _folderPath = path;
            }
            catch 
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// For each selected file, takes the bar identifier from the first line whose Left(3) is
        /// CON and which splits on commas and apostrophes into at least two tokens: CON,'B42'
        /// yields B42. Each file adds at most one element. Unreadable, empty or unmatched files add
        /// none and are skipped silently.
        /// </summary>
        private void ReadFeedBackFile()
        {
            foreach (string file in _filePaths)
            {
                try
                {

                    var lines = File.ReadAllLines(file);
                    if (lines.Length > 0)
                    {
                        var elm = new BarIdElement();
                        elm.FileName = file;
                        for (int i = 0; i < lines.Length; i++)
                        {
                            string line = lines[i];
                            // Reaching the feedback header line ends the scan, so a CON line after
                            // it is ignored.
                            if (line == "#FEEDBACK TRUMPF 5000")
                                break;
                            if (line.Left(3) == "CON")
                            {
                                var arr = line.Split(new[] {',', '\''}, StringSplitOptions.RemoveEmptyEntries);
                                if (arr != null && arr.Length >= 2)
                                {
                                    elm.BarId = arr[1];
                                    _nestBonElements.Add(elm);
                                    break;
                                }
                            }
                        }
                    }
                }
                catch
                {
                }
            }
        }
        #endregion

        #region "IFeedbackDataImport"

        /// <summary>
        /// The filter is in description|pattern form and follows the ManageOseon option in place
        /// when it is called.
        /// </summary>
        public string GetFileFilter()
        {
            if (_options.ManageOseon)
                return "OseonLog.txt Fichier|OseonLog.txt";
            else
                return "Fichier de Feedback (*.won)|*.won";
        }

        public bool CheckLicense()
        {
            // Passes the feature info read in the constructor, which may be null, to the shared
            // feedback license check.
            return LinkExtensions.CheckFeedbackDataExportLicense(_license);
        }

        public void DeserializeOptions(string xml)
        {
            // A null result or one of another type falls back to default options, so _options is
            // never left null here.
            _options = LinkDllLoader.Deserialize(xml, typeof(ImportOptions)) as ImportOptions;
            if (_options == null)
                _options = new ImportOptions();
        }

        public LinkOptions GetOptions()
        {
            return _options;
        }

        public string SerializeOptions()
        {
            return LinkDllLoader.Serialize(_options);
        }

        public void SetOptions(LinkOptions options)
        {
            if (options != null)
            {
                // A null argument is ignored and the current options stay; any other LinkOptions
                // type throws ArgumentOutOfRangeException.
                var impOptions = options as ImportOptions;
                if (impOptions == null)
                    throw new ArgumentOutOfRangeException();
                _options = impOptions;
            }
        }

        public void SetReadOnly(bool value)
        {
            // Only read by ShowDialogOptions, which passes it to the options form.
            _readOnly = value;
        }

        public DialogResult ShowDialogOptions()
        {
            if (!(CheckLicense()))
                throw new ProtectException();
            DialogResult result = DialogResult.None;
            // The form gets the current options instance and the read-only flag; its result is
            // returned after the form is disposed.
            using (var manager = new FormImportOptionsManager(_options, _readOnly))
            {
                manager.Load();
                result = manager.ShowDialog();
            }
            return result;
        }

        #endregion

    }

}
