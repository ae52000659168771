/*
 * Imports machine feedback from either CSV time files or DSTV part files into feedback rows on the
 * main PLM connection, doing the work on a background worker. Run checks the licence, stores the
 * file list and starts the worker, whose DoWork sets the thread culture and calls Export; when it
 * finishes, Completed is raised with the link row as sender. Export picks its mode from
 * ImportOptions.UseTimeFile and builds one feedback row per part or raw record. When a database
 * name is set, it also copies the raw records into that extra database within the same
 * transaction. The options object is shared state: it carries the last-import marker passed to the
 * next run's read, and Export writes the updated options back into the link row.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base.Link;
using NormeLin.Plm.Feedback;
using Jalvavel.Forms;
using Jalvavel.Interfaces.Feedback.Ixnolio.File;
using CsvFile = Jalvavel.Interfaces.Feedback.Ixnolio.File.CsvFile;
using VelviLor;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Link;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace Jalvavel.Interfaces.Feedback.Ixnolio.Import
{
    [ValvoNia.Base.Attributes.LinkObjectInfo(LinkObjectCategory.Import)]
    public class Import : IFeedbackDataImport, ILinkFileSearchOptions
    {
        /// <summary>
        /// Created on the first Run and reused for later runs; DoWork and RunWorkerCompleted are
        /// wired only once, so repeated Run calls don't stack handlers.
        /// </summary>
        private BackgroundWorker _bw;
        /// <summary>
        /// File paths from the last Run call; in CSV mode the first entry also anchors a relative
        /// DstvFolders path.
        /// </summary>
        private string[] _file;
        /// <summary>
        /// Passed to the options form together with the options; set through SetReadOnly.
        /// </summary>
        private bool _readOnly = false;
        /// <summary>
        /// Set only when Manager was initialized at construction; CheckLicense reads it.
        /// </summary>
        private FeatureInfo _featureInfo;
        /// <summary>
        /// Current options, replaced by SetOptions or DeserializeOptions; Export updates their
        /// LastPartImported and SaveAfterRun during a run.
        /// </summary>
        private ImportOptions _ImportOptions;
        /// <summary>
        /// Feedback dataset built during one Export pass; it is disposed after its UpdateDB attempt
        /// and reset to null.
        /// </summary>
        private Feedbacks _Feedback;

        private ILinkImportParameters _parameters;
        private ILinkData _linkData;
        public bool UseThread { get { return true; } set { } }

        public bool HasOptions { get { return true; } }

        public ILinkData LinkData
        {
            get { return this._linkData; }
            set { this._linkData = value; }
        }
        /// <summary>
        /// Casts LinkData to Link_Row; any other value, including null, throws
        /// ArgumentNullException, and both Export and the Completed handler reach the link row
        /// through this property.
        /// </summary>
        private Link_Row _LinkRow
        {
            get
            {
                if (LinkData != null && LinkData is Link_Row)
                {
                    return (Link_Row)LinkData;
                }
                else
                {
                    throw new ArgumentNullException();
                }
            }
        }
        private Exception _LastException = null;
        public Exception LastException
        {
            get { return _LastException; }
            private set { _LastException = value; }
        }

        public string Name
        {
            get { return "IxnoLio feedback import"; }
        }

        public bool SingleFile
        {
            get { return false; }
        }

        public bool LookInSubFolders
        {
            get { return false; }
        }

        /// <summary>
        /// CSV time files are searched only in the chosen folder, DSTV files in all its subfolders
        /// as well.
        /// </summary>
        public SearchOption Level
        {
            get
            {
                 if (_ImportOptions.UseTimeFile)
                    return SearchOption.TopDirectoryOnly;
                else
                    return SearchOption.AllDirectories;
            }
        }

        public event EventHandler Completed;

        /// <summary>
        /// Starts with default options so members that read _ImportOptions work before any options
        /// are loaded.
        /// </summary>
        public Import()
        {
             _ImportOptions = new ImportOptions();
            if (Manager.Initialized)
            {
                _featureInfo = VelviLor.Manager.CompleteFeatureInfoList[Features.IxnoLioExport];
            }
        }

        /// <summary>
        /// Runs on the worker thread. Without a workstation name nothing is imported; the name also
        /// becomes the cnc value of each row and tags the raws written to the extra database.
        /// </summary>
        private void Export()
        {
            if (string.IsNullOrWhiteSpace(_ImportOptions.WorkstationName))
            {
                Log.WriteLog(LogEventType.Warning, "No workstation name is set.", "", "");
                return;
            }
            // With a database name, the transaction spans the custom connection and the main PLM
            // one, and the raw tables for the chosen mode are checked on the custom database
            // first.
            ConnectionFlavorBase[] connection = null;
            CustomConnection custom = null;
            if (!string.IsNullOrWhiteSpace(_ImportOptions.DataBaseName))
            {
                custom = new CustomConnection(_ImportOptions.DataBaseName);
                if(_ImportOptions.UseTimeFile)
                    CsvFile.Raw.CheckDataBase(custom);
                else
                    DstvRaw.CheckDataBase(custom);
                connection = new ConnectionFlavorBase[] { custom, ConnexionManager.PlmMain };
            }
            else
                connection = new ConnectionFlavorBase[] { ConnexionManager.PlmMain };
            // A null or empty file list does nothing. Any exception below is logged by the outer
            // catch, and when one is thrown inside a transaction block, Commit is skipped.
            if (_file != null && _file.Length > 0)
            {
                try
                {
                    if (_ImportOptions.UseTimeFile)
                    {
                        // A relative folder is resolved against the first file's directory: with a
                        // file in C:\in and DstvFolders set to ..\nc1, the folder becomes C:\nc1.
                        string f = _ImportOptions.DstvFolders;
                        if (!Path.IsPathRooted(f))
                        {
                            f = Path.Combine(Path.GetDirectoryName(_file[0]), f);
                            f = Path.GetFullPath(new Uri(f).LocalPath);
                        }
                        // Raws after the last-import marker are read for this workstation and
                        // grouped into parts, with the resolved folder and DstvOptions as further
                        // inputs; a null result skips the whole CSV pass.
                        var f2 = CsvFile.File.Read(CsvFile.Raw.GetRawForFiles(_ImportOptions.WorkstationName, _file, _ImportOptions.LastPartImported), f, _ImportOptions.DstvOptions);
                        if (f2 != null) 
                        {
                            using (DbTransactionManager dbTrans = new DbTransactionManager(connection))
                            {
                                List<DstvRaw> _dstvRaw = new List<DstvRaw>();
                                if (f2.Count > 0)
                                {
                                    _Feedback = new Feedbacks();
                                    // Column defaults fill the company and the creation and
                                    // modification times on every new row.
                                    _Feedback.Feedback.CPY_IDColumn.DefaultValue = CurrentCompany.ID;
                                    _Feedback.Feedback.DATCColumn.DefaultValue = DateTime.Now;
                                    _Feedback.Feedback.DATMColumn.DefaultValue = DateTime.Now;
                                    foreach (CsvFile.Part item in f2)
                                    {
                                        Feedbacks.FeedbackRow bsrows;
                                        // The part's start is its end minus its run time: End
                                        // 14:05:30 with TotalTime 90 s gives a start of 14:04:00,
                                        // so timd is 140400 and rmt1 is 90.
                                        DateTime sdate = item.End - item.TotalTime;
                                        bsrows = _Feedback.Feedback.NewFeedbackRow();
                                        bsrows.typ = "IXNOLIO";

                                        bsrows.datd = sdate.ToString("yyyyMMdd").ToInt32(0);
                                        bsrows.timd = sdate.ToString("HHmmss").ToInt32(0);
                                        bsrows.dat = item.End.ToString("yyyyMMdd").ToInt32(0);
                                        bsrows.tim = item.End.ToString("HHmmss").ToInt32(0);
                                        bsrows.rmt1 = item.TotalTime.TotalSeconds;

                                        bsrows.prf = item.ProfileName;
                                        bsrows.mat = item.MaterialName;
                                        // The profile category is stored as the single character
                                        // of its enum value.
                                        bsrows.cat = ((char)item.ProfileCategory).ToString();

                                        bsrows.cnc = string.IsNullOrWhiteSpace(_ImportOptions.WorkstationName) ? "DSTV" : _ImportOptions.WorkstationName;
                                        bsrows.com = item.ProjectName;
                                        bsrows.rs = item.PartName;
                                        bsrows.rp = item.AssemblyName;

                                        bsrows.dwg = item.DrawingName;
                                        bsrows.FFR_MEF_MM = 0;
                                        bsrows.FFR_TRT_MM = 0;

                                        _Feedback.Feedback.AddFeedbackRow(bsrows);
                                        // Each part also yields a DstvRaw record, which is written
                                        // to the custom database further down.
                                        _dstvRaw.Add(DstvRaw.GetFromPart(item));
                                    }
                                    if (_Feedback != null)
                                    {
                                        using (Feedbacks fed = _Feedback)
                                        {
                                            Log.WriteLog(LogEventType.Information, string.Format("{0} feedback row(s) to import", _Feedback.Feedback.Rows.Count), Name, "");
                                            string massege = "";
                                            try
                                            {
                                                // The update goes only to the main PLM connection,
                                                // with the value 30 as its last argument. A failure
                                                // is logged and not rethrown, so the raw inserts,
                                                // the marker update and Commit still follow.
                                                if (_Feedback.UpdateDB(ref massege, ConnexionManager.PlmMain, 30) != UpdateError.None)
                                                {
                                                    throw new Exception(massege);
                                                }
                                            }
                                            catch (Exception ex)
                                            {
                                                Log.WriteLog(ex, string.Format("{0} feedback row(s) to import", _Feedback.Feedback.Rows.Count), Name, false);
                                            }
                                        }
                                        _Feedback = null;
                                    }
                                }
                                // lastIndex marks the last raw before any unfinished part. With 10
                                // raws and an unfinished part starting at raw 7 it is 6, and with
                                // no unfinished part it is 9. If the unfinished part starts at raw
                                // 0, or there are no raws, it stays null, and neither the raws nor
                                // the marker change.
                                int? lastIndex = null;
                                if (f2.Raws.Length > 0)
                                {
                                    if (f2.PartNotFinished != null)
                                    {
                                        if (f2.PartNotFinished.StartRawIndex >= 1)
                                            lastIndex = f2.PartNotFinished.StartRawIndex - 1;
                                    }
                                    else
                                        lastIndex = f2.Raws.Length - 1;
                                }
                                // Only raws 0 to lastIndex go to the custom database, so the raws
                                // of the unfinished part are not stored yet.
                                if (custom != null)
                                {
                                    if (lastIndex != null)
                                    {
                                        for (int i = 0; i <= lastIndex; i++)
                                        {
                                            CsvFile.Raw.InsertRaw(custom, f2.Raws[i]);
                                        }
                                    }
                                    if (_dstvRaw.Count > 0)
                                        DstvRaw.InsertRaws(custom, _dstvRaw, _ImportOptions.WorkstationName);
                                }
                                // The marker takes the timestamp and file date of the last stored
                                // raw and is passed to the next run's read.
                                if(lastIndex != null)
                                {
                                    _ImportOptions.LastPartImported = new LastImportData()
                                    {
                                        RawDateTime = f2.Raws[lastIndex.Value].TimeStamp,
                                        FileDate = f2.Raws[lastIndex.Value].FileDate
                                    };
                                    // Options are saved straight into the link row only when its
                                    // table uses the main PLM connection; otherwise SaveAfterRun
                                    // is set, so the options stay flagged for saving.
                                    if (_LinkRow.Table.ConnectionObject == ConnexionManager.PlmMain)
                                    {
                                        _LinkRow.LNK_OPT = SerializeOptions();
                                        _LinkRow.Table.FactorySave();
                                        _ImportOptions.SaveAfterRun = false;
                                    }
                                    else
                                        _ImportOptions.SaveAfterRun = true;
                                }
                                
                                // Commit is reached only when no exception escaped the steps
                                // above.
                                dbTrans.Commit();
                            }
                        }
                        // CSV mode ends here; the DSTV path below runs only when UseTimeFile is
                        // false.
                        return;
                    }
                    // A missing marker is replaced by a default one so that its RawDateTime can be
                    // passed to the read.
                    if (_ImportOptions.LastPartImported == null)
                        _ImportOptions.LastPartImported = new LastImportData();
                    // Reads DSTV raws newer than the marker, and time comes back from the read as
                    // the new marker. A null or empty list leaves the marker unchanged and opens
                    // no transaction.
                    var l = DstvRaw.GetRawForFiles(_file, _ImportOptions.LastPartImported.RawDateTime, _ImportOptions.DstvOptions, out DateTime time);
                    if (l != null && l.Count > 0)
                    {
                        using (DbTransactionManager dbTrans = new DbTransactionManager(connection))
                        {
                            {
                                _Feedback = new Feedbacks();
                                _Feedback.Feedback.CPY_IDColumn.DefaultValue = CurrentCompany.ID;
                                _Feedback.Feedback.DATCColumn.DefaultValue = DateTime.Now;
                                _Feedback.Feedback.DATMColumn.DefaultValue = DateTime.Now;
                                foreach (DstvRaw item in l)
                                {
                                    Feedbacks.FeedbackRow bsrows = _Feedback.Feedback.NewFeedbackRow();
                                    bsrows.typ = "IXNOLIO";


                                    bsrows.dat = item.TimeStamp.ToString("yyyyMMdd").ToInt32(0);
                                    bsrows.tim = item.TimeStamp.ToString("HHmmss").ToInt32(0);
                                    // DSTV rows carry the piece length instead of the start time
                                    // and run time used in CSV mode.
                                    bsrows.len = item.Length;

                                    bsrows.prf = item.ProfileName;
                                    bsrows.mat = item.MaterialName;
                                    bsrows.cat = ((char)item.ProfileCategory).ToString();

                                    bsrows.cnc = string.IsNullOrWhiteSpace(_ImportOptions.WorkstationName) ? "DSTV" : _ImportOptions.WorkstationName;
                                    bsrows.com = item.ProjectName;
                                    bsrows.rs = item.PartName;
                                    bsrows.FFR_TRT_MM = 0;
                                    bsrows.FFR_MEF_MM = 0;
                                    bsrows.FFR_ASS_MM = 0;
                                    bsrows.FFR_DWG_MM = 0;

                                    _Feedback.Feedback.AddFeedbackRow(bsrows);
                                }
                                if (_Feedback != null)
                                {
                                    using (Feedbacks fed = _Feedback)
                                    {
                                        Log.WriteLog(LogEventType.Information, string.Format("{0} feedback row(s) to import", _Feedback.Feedback.Rows.Count), Name, "");
                                        string massege = "";
                                        try
                                        {
                                            if (_Feedback.UpdateDB(ref massege, ConnexionManager.PlmMain, 30) != UpdateError.None)
                                            {
                                                throw new Exception(massege);
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            Log.WriteLog(ex, string.Format("{0} feedback row(s) to import", _Feedback.Feedback.Rows.Count), Name, false);
                                        }
                                    }
                                    _Feedback = null;
                                    // In this mode every raw that was read goes to the custom
                                    // database; there is no unfinished-part cut-off.
                                    if (custom != null)
                                        DstvRaw.InsertRaws(custom, l, _ImportOptions.WorkstationName);

                                    // The new marker holds only RawDateTime; a FileDate from an
                                    // earlier marker is not carried over.
                                    _ImportOptions.LastPartImported = new LastImportData()
                                    {
                                        RawDateTime = time
                                    };
                                    if (_LinkRow.Table.ConnectionObject == ConnexionManager.PlmMain)
                                    {
                                        _LinkRow.LNK_OPT = SerializeOptions();
                                        _LinkRow.Table.FactorySave();
                                        _ImportOptions.SaveAfterRun = false;
                                    }
                                    else
                                        _ImportOptions.SaveAfterRun = true;
                                }
                            }
                            dbTrans.Commit();
                        }
                    }
                }
                catch (Exception exc)
                {
                    // Errors are only logged, so DoWork ends normally and Completed is still
                    // raised.
                    Log.WriteLog(exc, "", "", false);
                }
            }
        }

        private void bw_DoWork(object sender, DoWorkEventArgs e)
        {
            // Sets the worker thread's culture to the application culture before Export runs on
            // it.
            System.Threading.Thread.CurrentThread.CurrentCulture = Variables.Culture;
            Export();
        }

        private void bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (Completed != null)
            {
                Completed(_LinkRow, e);
            }
        }

        /// <summary>
        /// Filter string in the file-dialog format, following the same mode switch as Level.
        /// </summary>
        public string GetFileFilter()
        {
            if (_ImportOptions.UseTimeFile)
                return "CSV files (*.csv)|*.csv";
            else
                return "DSTV files (*.nc1)|*.nc1";
        }

        /// <summary>
        /// The licence is checked before any state changes. The method returns at once while the
        /// work runs on the worker; calling it again while a run is still busy makes RunWorkerAsync
        /// throw InvalidOperationException.
        /// </summary>
        public void Run(string[] filePath, ILinkImportParameters parameters)
        {
            if (!CheckLicense())
                throw new ProtectException();
            _parameters = parameters;
            _file = filePath;
            if (this._bw == null)
            {
                this._bw = new BackgroundWorker();
                this._bw.DoWork += new DoWorkEventHandler(this.bw_DoWork);
                this._bw.WorkerSupportsCancellation = false;
                this._bw.WorkerReportsProgress = true;
                this._bw.RunWorkerCompleted += this.bw_RunWorkerCompleted;
            }
            this._bw.RunWorkerAsync();
        }

        /// <summary>
        /// Passes the current options and the read-only flag to the options form, loads it and
        /// returns the dialog result.
        /// </summary>
        public DialogResult ShowDialogOptions()
        {
            if (!CheckLicense())
                throw new ProtectException();
            DialogResult dialogResult = DialogResult.None;
            using (FormImportOptionsManager fio = new FormImportOptionsManager(_ImportOptions, _readOnly))
            {
                fio.Load();
                dialogResult = fio.ShowDialog();
            }

            return dialogResult;
        }

        /// <summary>
        /// A null argument leaves the options unchanged, and anything that is not an ImportOptions
        /// throws ArgumentOutOfRangeException. When Param.UniteDefaut is set, Param.Unite overrides
        /// the loaded unit.
        /// </summary>
        public void SetOptions(LinkOptions options)
        {
            if (options != null)
            {
                ImportOptions opt = (options) as ImportOptions;
                if (opt == null)
                {
                    throw new ArgumentOutOfRangeException();
                }
                _ImportOptions = opt;
                if(Param.UniteDefaut)
                    _ImportOptions.Unit = Param.Unite;
            }
        }

        public LinkOptions GetOptions()
        {
            return _ImportOptions;
        }

        /// <summary>
        /// Produces the text that Export stores in the link row's LNK_OPT.
        /// </summary>
        public string SerializeOptions()
        {
            return LinkDllLoader.Serialize(_ImportOptions);
        }

        /// <summary>
        /// A null or wrongly typed result falls back to default options, and the same unit override
        /// as in SetOptions then applies.
        /// </summary>
        public void DeserializeOptions(string xml)
        {
            _ImportOptions = LinkDllLoader.Deserialize(xml, typeof(ImportOptions)) as ImportOptions;
            if (_ImportOptions == null)
            {
                _ImportOptions = new ImportOptions();
            }
            if (Param.UniteDefaut)
                _ImportOptions.Unit = Param.Unite;
        }

        /// <summary>
        /// Run and ShowDialogOptions both throw ProtectException when this returns false.
        /// </summary>
        public bool CheckLicense()
        {
            return _featureInfo.CheckFeedbackDataExportLicense();
        }

        public void SetReadOnly(bool value)
        {
            _readOnly = value;
        }
    }
}
