/*
 * Hosts a document list that loads, saves and downloads documents on a BackgroundWorker, and
 * raises events when an upload or download is wanted. Each public Start method sets one request
 * flag and calls StartWork. StartWork lets BeforeStartWork subscribers cancel, then locks the UI,
 * suspends list binding and runs the worker with an optional argument. The origin properties
 * (entity type and five keys) hold the link to the owning record, which
 * InitializeFromExternalCondition applies in OnLoad and Reset. CleanUp must run when the control
 * is discarded: it detaches the file dialog handler and deletes the files queued in
 * _filesToDelete.
 */
namespace ElnoRa.Data.Documents
{
    using System;
    using System.Threading;
    using System.Windows.Forms;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using DevComponents.DotNetBar;
    using ValvoNia.Base;
    using ZalneBex.Enums.Documents;
    using Jalvavel.Forms.Plm.Stock;
    using ZalneBex.IO;
    using ValvoNia.Base.Extensions;
    using ElnoRa;
    using ValvoNia.UI;
    
    public partial class DocumentListControl : SpUserControl
    {
        #region Private fields
        /// <summary>
        /// The list the control binds to; Reset replaces it with a new instance instead of clearing
        /// it.
        /// </summary>
        DocumentViewModelList _DocumentViewModelList = new DocumentViewModelList (false);
        /// <summary>
        /// Paths queued for deletion, which CleanUp removes one by one through
        /// FileStreamHelper.TryDeleteFile.
        /// </summary>
        List<string> _filesToDelete = new List<string> ( );
        #endregion

        #region Public events

        [Browsable (true)]
        [Category ("Northwind-Suite")]
        [Description ("Evénement de demande d'upload d'un document.")]
        public event UploadDocumentEventHandler UploadDocumentRequired
        {
            // Lock-free subscribe: it builds the combined delegate from the value it read, and
            // CompareExchange stores it only if the field still holds that value. If another
            // thread changed the field in between, the loop retries from the newer value, so no
            // handler is lost.
            add
            {
                UploadDocumentEventHandler combined;
                UploadDocumentEventHandler original;
                UploadDocumentEventHandler uploadDocumentEvent = UploadDocumentRequiredEvent;
                do
                {
                    original = uploadDocumentEvent;
                    combined = (UploadDocumentEventHandler)Delegate.Combine(original, value);
                    uploadDocumentEvent = System.Threading.Interlocked.CompareExchange (ref UploadDocumentRequiredEvent, combined, original);
                }
                while ((object)uploadDocumentEvent != (object)original);
            }
            // Same compare-and-swap loop as add; removing a handler that was never added leaves
            // the delegate unchanged, so the loop ends after one pass.
            remove
            {
                UploadDocumentEventHandler combined;
                UploadDocumentEventHandler original;
                UploadDocumentEventHandler uploadDocumentEvent = UploadDocumentRequiredEvent;
                do
                {
                    original = uploadDocumentEvent;
                    combined = (UploadDocumentEventHandler)Delegate.Remove(original, value);
                    uploadDocumentEvent = System.Threading.Interlocked.CompareExchange (ref UploadDocumentRequiredEvent, combined, original);
                }
                while ((object)uploadDocumentEvent != (object)original);
            }
        }

        [Browsable (true)]
        [Category ("Northwind-Suite")]
        [Description ("Evénement de demande de download des documents.")]
        public event DownloadDocumentEventHandler DownloadDocumentRequired
        {
            // Same compare-and-swap subscribe as UploadDocumentRequired, applied to the download
            // delegate.
            add
            {
                DownloadDocumentEventHandler combined;
                DownloadDocumentEventHandler original;
                DownloadDocumentEventHandler downloadDocumentEvent = DownloadDocumentRequiredEvent;
                do
                {
                    original = downloadDocumentEvent;
                    combined = (DownloadDocumentEventHandler)Delegate.Combine(original, value);
                    downloadDocumentEvent = System.Threading.Interlocked.CompareExchange (ref DownloadDocumentRequiredEvent, combined, original);
                }
                while ((object)downloadDocumentEvent != (object)original);
            }
            remove
            {
                DownloadDocumentEventHandler combined;
                DownloadDocumentEventHandler original;
                DownloadDocumentEventHandler downloadDocumentEvent = DownloadDocumentRequiredEvent;
                do
                {
                    original = downloadDocumentEvent;
                    combined = (DownloadDocumentEventHandler)Delegate.Remove(original, value);
                    downloadDocumentEvent = System.Threading.Interlocked.CompareExchange (ref DownloadDocumentRequiredEvent, combined, original);
                }
                while ((object)downloadDocumentEvent != (object)original);
            }
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Hidden from the designer and not serialized, so the origin and its keys must be set in
        /// code before the control loads or before Reset is called.
        /// </summary>
        [Browsable (false), 
         DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden),
         Category ("Northwind-Suite"),
         Description ("Entité d'origine des documents (nom d'une table en général).")]
        public DocumentOrigins DocumentOrigin
        {
            get
            {
                return _originEntityType;
            }
            set
            {
                _originEntityType = value;
            }
        }

        /// <summary>
        /// The first two keys are nullable integers and keys 3 to 5 are strings, so a caller can
        /// leave any key unset.
        /// </summary>
        [Browsable (false), 
         DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden),
         EditorBrowsable (EditorBrowsableState.Never), 
         Category ("Northwind-Suite"),
         Description ("Clé 1 permettant de faire le lien avec l'entité d'origine.")]
        public int? DocumentOriginKey1
        {
            get
            {
                return _originEntityId;
            }
            set
            {
                _originEntityId = value;
            }
        }

        [Browsable (false),
         DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden),
         EditorBrowsable (EditorBrowsableState.Never), 
         Category ("Northwind-Suite"), 
         Description ("Clé 2 permettant de faire le lien avec l'entité d'origine.")]
        public int? DocumentOriginKey2
        {
            get
            {
                return documentOriginKey2;
            }
            set
            {
                documentOriginKey2 = value;
            }
        }

        [Browsable (false),
         DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden),
         EditorBrowsable (EditorBrowsableState.Never), 
         Category ("Northwind-Suite"),
         Description ("Clé 3 permettant de faire le lien avec l'entité d'origine.")]
        public string DocumentOriginKey3
        {
            get
            {
                return documentOriginKey3;
            }
            set
            {
                documentOriginKey3 = value;
            }
        }

        [Browsable (false),
         DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden),
         EditorBrowsable (EditorBrowsableState.Never), 
         Category ("Northwind-Suite"),
         Description ("Clé 4 permettant de faire le lien avec l'entité d'origine.")]
        public string DocumentOriginKey4
        {
            get
            {
                return documentOriginKey4;
            }
            set
            {
                documentOriginKey4 = value;
            }
        }

        [Browsable (false),
         DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden),
         EditorBrowsable (EditorBrowsableState.Never), 
         Category ("Northwind-Suite"), 
         Description ("Clé 5 permettant de faire le lien avec l'entité d'origine.")]
        public string DocumentOriginKey5
        {
            get
            {
                return documentOriginKey5;
            }
            set
            {
                documentOriginKey5 = value;
            }
        }

        public bool SimpleMode
        {
            get
            {
                return simpleMode;
            }
            
            set
            {
                // The details panel is toggled only on a real change; simple mode collapses the
                // panel and normal mode expands it.
                if (simpleMode != value.ToBoolean (false))
                {
                    simpleMode = value;
                    epnlDetails.Expanded = !simpleMode;
                }
            }
        }

        /// <summary>
        /// Switching view-only refreshes the control states, then forces SimpleMode to the same
        /// value and hides the details panel. Turning it off therefore also turns simple mode off,
        /// whatever was set before.
        /// </summary>
        public bool ViewOnly
        {
            get
            {
                return viewOnly;
            }

            set
            {
                if (viewOnly != value)
                {
                    viewOnly = value;
                    updateUIControlsState (false, -1, 0);
                    SimpleMode = value;
                    epnlDetails.Visible = !value;
                }
            }
        }

        /// <summary>
        /// True while the tree view shows its wait animation, which StartWork switches on before
        /// the worker starts.
        /// </summary>
        public bool IsBusy
        {
            get
            {
                return spTreeView.EnableWaitAnim;
            }
        }
        #endregion

        #region Public methods

        public DocumentListControl ()
        {
            InitializeComponent ();
            bkv.Visible = false;
            bku.Visible = false;
            bkg.Visible = false;
            bkj.Visible = false;
            btnEditFile.Visible = false;
            bkm.Visible = false;
            // Button btnOpen moves into the slot of the hidden bkj, so no gap is left.
            btnOpen.Left = bkj.Left;
            bkp.Text = "Documents";
            lblStatus.Text = string.Empty;
            lblStatusCount.Text = string.Empty;
            // Only the width is scaled for DPI; the height keeps its designer value. The icon
            // image is resized the same way before it is hidden.
            epnlDetails.Size = new Size (DpiManager.GetDefault ().GetX (epnlDetails.Size.Width), epnlDetails.Size.Height);
            pbIcon.Image = ImageExtensions.ResizeImage (pbIcon.Image, DpiManager.GetDefault ().Get (pbIcon.Image.Size));
            pbIcon.Visible = false;
            if (!DesignMode)
            {
                // CleanUp detaches this handler under the same DesignMode test, so the two stay
                // paired.
                ofdUpload.FileOk += openFileDialog1_FileOk;
            }
        }

        protected override void OnLoad (EventArgs e)
        {
            base.OnLoad (e);
            // The origin and bindings are applied here rather than in the constructor, so values
            // set by the host after construction are used.
            if (!DesignMode)
            {
                InitializeFromExternalCondition ();
                InitializeBindings ();
                epnlDetails.Expanded = !simpleMode;
            }
            // Centres the warning box horizontally 40 pixels from the top; with a width of 600 and
            // a box 200 wide, X is 600/2 − 200/2 = 200.
            warningBox.Location = new Point (Width / 2 - warningBox.Width / 2, 40);
        }

        public void StartLoadDocuments ()
        {
            // GetWorkKind checks the flags in the order load, save, download, so the first set
            // flag decides the kind reported to BeforeStartWork.
            loadRequested = true;
            StartWork ();
        }

        public void StartSaveDocuments ()
        {
            saveRequested = true;
            StartWork ();
        }

        internal void StartDownloadDocument (DocumentViewModel documentViewModel)
        {
            downloadRequested = true;
            // The view model travels as the worker argument, so DoWork receives it as its
            // argument.
            StartWork (documentViewModel);
        }

        public void CleanUp ()
        {
            if (!DesignMode)
            {
                ofdUpload.FileOk -= openFileDialog1_FileOk;
            }
            // A failure while deleting is only logged; Clear is then skipped, so the paths not yet
            // handled stay queued.
            try
            {
                if (_filesToDelete != null && _filesToDelete.Count > 0)
                {
                    foreach (var item in _filesToDelete)
                    {
                        FileStreamHelper.TryDeleteFile (item);
                    }
                    _filesToDelete.Clear ();
                }
            }
            catch (Exception ex)
            {
                ValvoNia.Base.Log.WriteLog (ex);
            }
        }

        internal DocumentViewModelList GetDocumentViewModelList ()
        {
            // Returns the live instance, so changes made through it reach the bound list directly.
            return _DocumentViewModelList;
        }

        internal void Reset ()
        {
        // The handler is detached from the old list first, so a discarded list can no longer call
        // into the control.
        if (_DocumentViewModelList != null)
        {
            _DocumentViewModelList.ListChanged -= _DocumentViewModelList_ListChanged;
        }
            _DocumentViewModelList = new DocumentViewModelList (false);
            if (_DocumentViewModelList != null)
            {
                _DocumentViewModelList.ListChanged += _DocumentViewModelList_ListChanged;
            }
            // Reapplies the origin entity and keys to the new, empty list.
            InitializeFromExternalCondition ();
        }
        #endregion

        #region Private methods

        WorkKind GetWorkKind ()
        {
            if (loadRequested)
            {
                return WorkKind.Load;
            }
            if (saveRequested)
            {
                return WorkKind.Save;
            }
            if (downloadRequested)
            {
                return WorkKind.Download;
            }
            return WorkKind.None;
        }

        /// <summary>
        /// The optional arg is passed unchanged to RunWorkerAsync; only a download passes one.
        /// </summary>
        void StartWork (object arg = null)
        {
            try
            {
                var beforeStartWorkEventArgs = new BeforeStartWorkEventArgs ();
                beforeStartWorkEventArgs.WorkKind = GetWorkKind ();
                if (BeforeStartWorkEvent != null)
                {
                    BeforeStartWorkEvent (this, beforeStartWorkEventArgs);
                }
                // A subscriber that sets Cancel stops the work before the cursor, panels or
                // binding are touched.
                if (beforeStartWorkEventArgs.Cancel)
                {
                    return;
                }
                Cursor = Cursors.WaitCursor;
                // One worker is created and then reused. Its three handlers are detached before
                // being attached again, so each runs once per start instead of once more for every
                // earlier call.
                if (_backgroundWorker == null)
                {
                    _backgroundWorker = new BackgroundWorker ();
                    _backgroundWorker.WorkerSupportsCancellation = false;
                    _backgroundWorker.WorkerReportsProgress = true;
                }
                else
                {
                    _backgroundWorker.DoWork -= _backgroundWorker_DoWork;
                    _backgroundWorker.RunWorkerCompleted -= _backgroundWorker_RunWorkerCompleted;
                    _backgroundWorker.ProgressChanged -= _backgroundWorker_ProgressChanged;
                }
                _backgroundWorker.DoWork += _backgroundWorker_DoWork;
                _backgroundWorker.RunWorkerCompleted += _backgroundWorker_RunWorkerCompleted;
                _backgroundWorker.ProgressChanged += _backgroundWorker_ProgressChanged;
                spTreeView.EnableWaitAnim = true;
                epnlDetails.Enabled = false;
                // The progress bar is reset to 0 with a range of 0 to 100 and shown in marquee
                // style for any of the three jobs.
                if (saveRequested || downloadRequested || loadRequested)
                {
                    progressLoading.Value = 0;
                    progressLoading.Maximum = 0;
                    progressLoading.Maximum = 100;
                    progressLoading.ProgressType = eProgressItemType.Marquee;
                    progressLoading.Visible = true;
                }
                // List change events and binding are suspended so the worker can fill or read the
                // list off the UI thread without updating the bound controls mid-change.
                _DocumentViewModelList.RaiseListChangedEvents = false;
                bsDocumentList.SuspendBinding ();
                // RunWorkerAsync throws if the worker is still busy; the catch below then shows
                // that exception to the user.
                _backgroundWorker.RunWorkerAsync (arg);
            }
            catch (Exception ex)
            {
                ElnoRa.MessageBox.Show (ex);
            }
        }
        #endregion
    }
}
