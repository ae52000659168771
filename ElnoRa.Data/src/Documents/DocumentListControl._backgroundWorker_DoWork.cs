using System;
using System.ComponentModel;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using ValvoNia.Base;
using Jalvavel.Forms.Plm.Stock;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Exceptions;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ElnoRa.Data.Properties;
using ValvoNia.Cad.Extensions;
using ValvoNia.UI;
using NormeLin.Base.Document;
using ZalneBex.Documents;
using Jalvavel.Processes.Base.BackendApi;
using Jalvavel.Processes.Base;

namespace ElnoRa.Data.Documents
{
    /// <summary>
    /// The document list control
    /// </summary>
    public partial class DocumentListControl : SpUserControl
    {
        /// <summary>
        /// Worker routine
        /// </summary>
        private void _backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Whether saving document(s) on database
            if (saveRequested)
            {
                // Several flags may be set together, and the steps then run in this order: save,
                // then load, then download.
                _backgroundWorker.ReportProgress(-1, ValvoNia.Base.Traduction.TradWord(ai.cfe(22153)));
                SaveDocuments();
            }
            // Whether loading documents from database
            if (loadRequested)
            {
                _backgroundWorker.ReportProgress(-1, ValvoNia.Base.Traduction.TradWord(ai.cfe(22202)));
                LoadDocuments();
            }
            // Whether downloading a single document
            if (downloadRequested)
            {
                _backgroundWorker.ReportProgress(-1, ValvoNia.Base.Traduction.TradWord(ai.cfe(22104)));
                // The download needs a DocumentViewModel as the worker argument; any other
                // argument is passed on as null.
                e.Result = DownloadToTempFile(e.Argument as DocumentViewModel);
            }
        }
        /// <summary>
        /// Report progress event
        /// </summary>
        private void _backgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // A percentage of -1 changes only the message, because ReportProgress sets the value
            // only when it is at least the bar minimum.
            ReportProgress(e.ProgressPercentage, e.UserState.ToStringValue());
        }
        /// <summary>
        /// Work completed event
        /// </summary>
        private void _backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
                MessageBox.Show(e.Error);
            Cursor = Cursors.Default;
            // Stops the wait animation
            spTreeView.EnableWaitAnim = false;
            // Enables editing of properties
            epnlDetails.Enabled = true;
            // Hides the progress bar again
            progressLoading.Visible = false;
            // Clears the progress message
            lblStatus.Text = string.Empty;
            // Re-enables list changed events
            _DocumentViewModelList.RaiseListChangedEvents = true;
            bsDocumentList.ResumeBinding();
            bsDocumentList.ResetBindings(false);
            // Whether documents were loaded
            if (loadRequested)
            {
                // InitializeFromExternalCondition has to run after the bindings are resumed, because it may set the list as
                // the binding source.
                InitializeFromExternalCondition();
                // An empty loaded list calls bmg; a null list is skipped here.
                if (_DocumentViewModelList != null && _DocumentViewModelList.Count == 0)
                    bmg();
            }
            // Whether a single document was downloaded
            else if (downloadRequested)
            {
                // A null result skips both opening actions; downloadToFile picks between DownloadFile with the path
                // and OpenFile.
                var res = e.Result as DocumentViewModel;
                if (res != null)
                    if (downloadToFile)
                        DownloadFile(res, res.FullPath);
                    else OpenFile(res.FullPath);
            }
            // The completion event is raised before the work flags are cleared, so GetWorkKind still sees
            // which work was done.
            if (WorkCompletedEvent != null)
                WorkCompletedEvent(this, new WorkCompletedEventArgs { Error = e.Error, WorkKind = GetWorkKind() });
            // All flags are reset after every run, whatever work ran, so the next run starts with
            // none set.
            loadRequested = false;
            saveRequested = false;
            downloadRequested = false;
            downloadToFile = false;
        }
        /// <summary>
        /// Clean up possible run worker
        /// </summary>
        public void CleanBgw()
        {
            // This repeats the reset done on completion, without raising the completion event and
            // without reporting errors.
            Cursor = Cursors.Default;
            spTreeView.EnableWaitAnim = false;
            epnlDetails.Enabled = true;
            progressLoading.Visible = false;
            lblStatus.Text = string.Empty;
            _DocumentViewModelList.RaiseListChangedEvents = true;
            bsDocumentList.ResumeBinding();
            bsDocumentList.ResetBindings(false);
            loadRequested = false;
            saveRequested = false;
            downloadRequested = false;
            downloadToFile = false;
        }

        /// <summary>
        /// Occurs on document list changed
        /// </summary>
        private void _DocumentViewModelList_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (DocumentListChangedEvent == null) return;
            // Raise on outside
            DocumentListChangedEvent(sender, e);
        }
        /// <summary>
        /// Loads documents
        /// </summary>
        private void LoadDocuments()
        {
            var e = new DocumentListEventArgs();
            if (LoadingDocumentsRequiredEvent != null)
                LoadingDocumentsRequiredEvent(this, e); // Load
            if (_DocumentViewModelList != null)
                _DocumentViewModelList.ListChanged -= _DocumentViewModelList_ListChanged;
            // The handler is moved from the old list to the new one, so list changes are raised
            // only for the current list.
            _DocumentViewModelList = DocumentViewModelList.ToViewModelObjectList(e.Documents, false);
            if (_DocumentViewModelList != null)
                _DocumentViewModelList.ListChanged += _DocumentViewModelList_ListChanged;
        }
        /// <summary>
        /// Saves documents
        /// </summary>
        private void SaveDocuments()
        {
            // Gets documents to save
            var modList = _DocumentViewModelList.ToModelList().OfType<DocumentDto>();
            var e = new DocumentListEventArgs { Documents = modList };
            if (SavingDocumentsRequiredEvent != null)
                SavingDocumentsRequiredEvent(this, e);
            // Save documents
            var bradavan = e.Documents;
            if (bradavan == null || !bradavan.Any()) return;
            // The handler may return a different sequence than it was given; an empty or null
            // result skips the refresh and the upload.
            Invoke(new Action(bmz));
            var lBradavan = bradavan.ToList();
            // Each save result is matched back to its list entry by Number, so a number changed by
            // the save handler will not find its entry and raises the error message below.
            for (var i = 0; i < lBradavan.Count; i++)
            {
                var resDoc = lBradavan[i];
                var selMod = _DocumentViewModelList.FirstOrDefault(fod => fod.Number == resDoc.Number);
                if (selMod != null)
                {
                    // Refresh data (they may contain changes whiwh can be imposed by data controller
                    selMod.Number = resDoc.Number;
                    selMod.Size = resDoc.Size;
                    selMod.CreationDate = resDoc.CreationDate;
                    selMod.ModificationDate = resDoc.ModificationDate;
                    // Only entries with a local path and an Id of zero or less have their file
                    // uploaded, using the Id returned by the save; entries already saved keep
                    // their stored file.
                    if (!string.IsNullOrWhiteSpace(selMod.FullPath) && selMod.Id <= default(int))
                        using (var fileReader = new StreamReader(selMod.FullPath))
                        {
                            // Upoload file content 
                            var content = new FileParameter(fileReader.BaseStream);
                            if (UploadDocumentRequiredEvent != null)
                            {
                                _backgroundWorker.ReportProgress(-1, string.Format(ai.cfe(22129), ValvoNia.Base.Traduction.TradWord(ai.cfe(22017)), selMod.Number));
                                UploadDocumentRequiredEvent(this, resDoc.Id, content);
                            }
                        }
                    // The Id is set after the upload so that the upload check above still sees the
                    // unsaved Id.
                    selMod.SetId(resDoc.Id);
                    selMod.HasChanged = false;
                }
                else
                    MessageBox.Show(ai.cfe(22034), Name, SP_Message_Image.Error, MessageBoxButtons.OK);
                // Progress runs from 100 / count up to 100; for 4 documents it reports 25, 50, 75
                // and 100. The loop is never entered when the list is empty, because of the early
                // return above.
                _backgroundWorker.ReportProgress((i + 1) * 100 / lBradavan.Count);
            }
        }
        /// <summary>
        /// Saves a document only
        /// </summary>
        private DocumentViewModel DownloadToTempFile(DocumentViewModel viewModel)
        {
            // The temporary file keeps the document file name, so two documents with the same name
            // share one temporary path.
            var tempFile = Path.Combine(Path.GetTempPath(), viewModel.FileName);
            // The file is saved into the temporary folder
            viewModel.FullPath = tempFile;
            // The temporary path is added to _filesToDelete before the download handler runs, so it is listed
            // even when the handler throws.
            _filesToDelete.Add(tempFile);
            if (DownloadDocumentRequiredEvent != null)
                DownloadDocumentRequiredEvent(this, viewModel.Id, tempFile);
            return viewModel;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            CleanUp();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Report Progress
        /// </summary>
        public void ReportProgress(int percentage, string message)
        {
            // A bar that is not of the Standard type is switched through SetStandardProgressType before the values are
            // set.
            if (progressLoading.ProgressType != DevComponents.DotNetBar.eProgressItemType.Standard)
                Invoke(new Action(SetStandardProgressType));
            Invoke(new Action(ShowProgressBar));
            if (percentage >= progressLoading.Minimum)
                progressLoading.Value = percentage;
            if (!string.IsNullOrWhiteSpace(message))
                lblStatus.Text = message;
            panelExStatusProgress.Refresh();
        }

        /// <summary>
        /// Initialize from external condition
        /// </summary>
        private void InitializeFromExternalCondition()
        {
            // Editing stays enabled only when file storage is migrated and ready; in every other
            // case the warning is shown and the details panel is disabled.
            if (NormeLin.Base.Document.FilesManagement.FilestreamMigrated && NormeLin.Base.Document.FilesManagement.IsReady)
            {
                // Hides warning box
                warningBox.Visible = false;

                // Enables properties editing according to external condition
                if (_DocumentViewModelList == null) return;
                bsDocumentList.DataSource = _DocumentViewModelList;
                InitializeTreeView(simpleMode);
            }
            else
            {
                // The larger warning box is used only when storage is migrated but not ready.
                if (NormeLin.Base.Document.FilesManagement.FilestreamMigrated && !NormeLin.Base.Document.FilesManagement.IsReady)
                    // Resize warning box
                    warningBox.Size = new System.Drawing.Size(400, 44);

                // Warn for any error or anything else
                warningBox.Text = NormeLin.Base.Document.FilesManagement.WarningMessage;
                // Disable control
                spTreeView.Enabled = false;
                // Show warning box
                warningBox.Visible = true;
                epnlDetails.Enabled = false;
            }
        }

        /// <summary>
        /// Initialize the component
        /// </summary>
        private void InitializeBindings()
        {
            // Bind component
            tbDocLabel.DataBindings.Add(ai.cfe(22298), bsDocumentList, ai.cfe(22311), true, DataSourceUpdateMode.OnPropertyChanged);
            bkk.DataBindings.Add(ai.cfe(22298), bsDocumentList, ai.cfe(21713), true, DataSourceUpdateMode.OnPropertyChanged);
            var formatBinding = new Binding(ai.cfe(22298), bsDocumentList, ai.cfe(21738), true, DataSourceUpdateMode.OnPropertyChanged);
            formatBinding.Format += formatBinding_Format;
            bkn.DataBindings.Add(formatBinding);
            tbDocName.DataBindings.Add(ai.cfe(22298), bsDocumentList, ai.cfe(21729), true, DataSourceUpdateMode.OnPropertyChanged);
            lblRedDatc.DataBindings.Add(ai.cfe(22298), bsDocumentList, ai.cfe(22334), true, DataSourceUpdateMode.OnPropertyChanged);
            lblRevDatm.DataBindings.Add(ai.cfe(22298), bsDocumentList, ai.cfe(21696), true, DataSourceUpdateMode.OnPropertyChanged);
            tbRevDatFic.DataBindings.Add(ai.cfe(22298), bsDocumentList, ai.cfe(21758), true, DataSourceUpdateMode.OnPropertyChanged);
            // Existing bindings are cleared first so that calling this again does not add a second
            // binding to the same property.
            bkh.DataBindings.Clear();
            var binding = new Binding(ai.cfe(22298), bsDocumentList, ai.cfe(21644), true, DataSourceUpdateMode.OnPropertyChanged);
            // The size is shown through StrFormatByteSize after conversion to Int32.
            binding.Format += (sender, e) => e.Value = FileSizeFormater.StrFormatByteSize(e.Value.ToInt32());
            bkh.DataBindings.Add(binding);
        }

        /// <summary>
        /// Format event
        /// </summary>
        private void formatBinding_Format(object sender, ConvertEventArgs e)
        {
            // Negative values are shown as a fixed text; zero and above use the format string.
            if (e.Value.ToInt32() < 0)
                e.Value = ai.cfe(21671);
            else e.Value = string.Format(ai.cfe(21684), e.Value);
        }
    }
}
