/*
 * A user control that shows an XPS document in an embedded DocumentViewer, with a toolbar for page
 * navigation and zoom. The document comes from one of three sources: a file name, a stream wrapped
 * in a StreamReader, or an XpsDocument handed in from outside, and setting one source clears the
 * others. DoAffectWhenLoad opens the current source and gives its fixed document sequence to the
 * viewer, but only once the control has a window handle, so OnLoad runs it again. A package read
 * from a stream is registered in the process-wide PackageStore under a generated pack URI, and
 * that entry is removed before each reload and on dispose. Zoom flows from the slider and the
 * preset buttons into the viewer, and the viewer's ZoomChanged event writes it back to the slider
 * and the button caption.
 */
using DevComponents.DotNetBar;
using ElnoRa.Printing;
using ValvoNia.UI;
using System;
using System.ComponentModel;
using System.IO;
using System.IO.Compression;
using System.IO.Packaging;
using System.Windows;
using System.Windows.Xps;
using System.Windows.Xps.Packaging;

namespace ElnoRa.DocViewer.XpsViewer
{
    public partial class XpsViewer : SpUserControl, ICustomTradItem
    {

        #region Fields

        /// <summary>
        /// Used by DoTrad to translate the Text of the four page buttons.
        /// </summary>
        private CustomTradManager mTradManager;

        /// <summary>
        /// Wraps siZoom; the constructor sets its range to 5–500 with 100 at the centre.
        /// </summary>
        private ZoomSliderManager mZoomManager;

        /// <summary>
        /// True when mXpsDocument came through the XpsDocument setter; such a document is never
        /// closed here, and DoAffectWhenLoad shows it as-is instead of reopening it from a name or
        /// stream.
        /// </summary>
        private bool mExternalXpsDocument;

        /// <summary>
        /// Pack URI under which the package loaded from a stream is registered, or null.
        /// </summary>
        private Uri mPackageUri;

        #endregion Fields

        #region Properties

        private string mDocumentFileName;
        /// <summary>
        /// Gets or sets the file name of the Xps document showed by the viewer.
        /// </summary>
        public string DocumentFileName
        {
            internal get { return mDocumentFileName; }
            // Closes any pending reader and drops an external document without closing it. An
            // owned document stays until DoAffectWhenLoad closes it and reopens from this name.
            set
            {
                mDocumentFileName = value;
                if (mDocumentFileStream != null)
                {
                    mDocumentFileStream.Close();
                    mDocumentFileStream = null;
                }
                if (mExternalXpsDocument)
                    mXpsDocument = null;
                mExternalXpsDocument = false;
            }
        }

        private StreamReader mDocumentFileStream;
        /// <summary>
        /// Setting this clears the file name so GetXpsDocument takes the stream branch; closing the
        /// previous reader also closes its underlying stream.
        /// </summary>
        public StreamReader DocumentFileStream
        {
            internal get { return mDocumentFileStream; }
            set
            {
                mDocumentFileName = null;
                if (mDocumentFileStream != null)
                {
                    mDocumentFileStream.Close();
                }
                mDocumentFileStream = value;
                if (mExternalXpsDocument)
                    mXpsDocument = null;
                mExternalXpsDocument = false;
            }
        }

        private XpsDocument mXpsDocument;
        /// <summary>
        /// Gets a Xps document showed by the viewer.
        /// </summary>
        public XpsDocument XpsDocument
        {
            internal get { return mXpsDocument; }
            // A previous owned document is closed, an external one only released; the new value is
            // marked external and shown at once if the handle exists.
            set
            {
                if (mXpsDocument != null)
                {
                    if (!mExternalXpsDocument)
                        mXpsDocument.Close();
                    mXpsDocument = null;
                }
                if (mDocumentFileStream != null)
                    mDocumentFileStream.Close();

                mXpsDocument = value;
                mDocumentFileName = null;
                mExternalXpsDocument = true;
                DoAffectWhenLoad();
            }
        }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        public XpsViewer()
        {
            InitializeComponent();

            mTradManager = new CustomTradManager(this);

            mZoomManager = new ZoomSliderManager(siZoom);
            mZoomManager.MaxValue = 500d;
            mZoomManager.MinValue = 5d;
            mZoomManager.CenterValue = 100d;
            mZoomManager.Value = xpsDocumentViewer.Zoom;

            // Handlers are wired only at run time, not inside the designer.
            if (LicenseManager.UsageMode == LicenseUsageMode.Runtime)
                EnableMyEvent();
        }

        #endregion Constructors

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Earlier loads made before the handle existed did nothing, so the current source is
            // shown now.
            if (LicenseManager.UsageMode == LicenseUsageMode.Runtime)
            {
                DoAffectWhenLoad();
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Events are unhooked first; the owned document is closed before its package leaves
            // the PackageStore, and the reader, which owns the caller's stream, is closed last.
            if (disposing)
            {
                DisEnableMyEvent();
                if (components != null)
                    components.Dispose();
                if (mXpsDocument != null)
                {
                    if (!mExternalXpsDocument)
                        mXpsDocument.Close();
                    mXpsDocument = null;
                }
                ReleasePackage();
                if (mDocumentFileStream != null)
                {
                    mDocumentFileStream.Close();
                    mDocumentFileStream = null;
                }
            }
            base.Dispose(disposing);
        }

        private void EnableMyEvent()
        {
            mZoomManager.ValueChanged += new EventHandler(OnSliderZoomValueChanged);

            btnZoom10.Click += OnZoomButtonsClick;

            btnZoom25.Click += OnZoomButtonsClick;

            btnZoom50.Click += OnZoomButtonsClick;

            btnZoom100.Click += OnZoomButtonsClick;

            btnZoom200.Click += OnZoomButtonsClick;

            btnZoom300.Click += OnZoomButtonsClick;

            btnLastPage.Click += OnLastPageClick;

            btnNextPage.Click += OnNextPageClick;

            // The top Zoom button itself is also wired and resets the zoom to 100.
            btnZoom.Click += OnZoomButtonsClick;

            xpsDocumentViewer.ZoomChanged += new EventHandler(OnZoomChanged);

            btnFirstPage.Click += OnFirstPageClick;

            btnPreviousPage.Click += OnPreviousPageClick;

            xpsDocumentViewer.MasterPageNumberChanged += new EventHandler(OnMasterPageNumberChanged);
        }

        private void DisEnableMyEvent()
        {
            // Removing a fresh delegate works because delegates compare equal by target and
            // method.
            mZoomManager.ValueChanged -= new EventHandler(OnSliderZoomValueChanged);

            btnZoom300.Click -= OnZoomButtonsClick;

            btnNextPage.Click -= OnNextPageClick;

            xpsDocumentViewer.MasterPageNumberChanged -= new EventHandler(OnMasterPageNumberChanged);

            btnFirstPage.Click -= OnFirstPageClick;

            btnZoom.Click -= OnZoomButtonsClick;

            btnZoom100.Click -= OnZoomButtonsClick;

            btnPreviousPage.Click -= OnPreviousPageClick;

            btnZoom10.Click -= OnZoomButtonsClick;

            btnLastPage.Click -= OnLastPageClick;

            xpsDocumentViewer.ZoomChanged -= new EventHandler(OnZoomChanged);

            btnZoom25.Click -= OnZoomButtonsClick;

            btnZoom50.Click -= OnZoomButtonsClick;

            btnZoom200.Click -= OnZoomButtonsClick;
        }

        private void OnSliderZoomValueChanged(object sender, EventArgs e)
        {
            // Setting the viewer's zoom raises its ZoomChanged, which runs OnZoomChanged and
            // writes the value back to the slider manager.
            xpsDocumentViewer.Zoom = mZoomManager.Value;
        }

        private void OnFirstPageClick(object sender, EventArgs e)
        {
            xpsDocumentViewer.FirstPage();
        }

        private void OnPreviousPageClick(object sender, EventArgs e)
        {
            xpsDocumentViewer.PreviousPage();
        }

        private void OnNextPageClick(object sender, EventArgs e)
        {
            xpsDocumentViewer.NextPage();
        }

        private void OnLastPageClick(object sender, EventArgs e)
        {
            xpsDocumentViewer.LastPage();
        }

        private void OnZoomButtonsClick(object sender, EventArgs e)
        {

            // The sender picks the level, e.g. btnZoom25 gives 25. The parent Zoom button gives
            // 100, and any other sender leaves the zoom unchanged.
            if (sender == btnZoom)
            {
                xpsDocumentViewer.Zoom = 100;
            }
            else if (sender == btnZoom10)
            {
                xpsDocumentViewer.Zoom = 10;
            }
            else if (sender == btnZoom25)
            {
                xpsDocumentViewer.Zoom = 25;
            }
            else if (sender == btnZoom50)
            {
                xpsDocumentViewer.Zoom = 50;
            }
            else if (sender == btnZoom100)
            {
                xpsDocumentViewer.Zoom = 100;
            }
            else if (sender == btnZoom200)
            {
                xpsDocumentViewer.Zoom = 200;
            }
            else if (sender == btnZoom300)
            {
                xpsDocumentViewer.Zoom = 300;
            }
        }

        private void OnZoomChanged(object sender, EventArgs e)
        {
            mZoomManager.Value = xpsDocumentViewer.Zoom;
            // Math.Round rounds halves to even by default: a zoom of 37.6 shows "Zoom : 38 %", and
            // 12.5 shows "Zoom : 12 %".
            btnZoom.Text = string.Format("Zoom : {0} %", (int)Math.Round(xpsDocumentViewer.Zoom));
        }

        /// <summary>
        /// Fire when the Page selected is changed.
        /// </summary>
        private void OnMasterPageNumberChanged(object sender, EventArgs e)
        {
            // Shows the current page over the total, e.g. "3 / 12".
            lblNbPages.Text = string.Format("{0} / {1}", xpsDocumentViewer.MasterPageNumber, xpsDocumentViewer.PageCount);
        }

        /// <summary>
        /// Open the file specified by the DocumentFileName property.
        /// </summary>
        private void DoAffectWhenLoad()
        {
            // Without a handle nothing is loaded; OnLoad calls this method again.
            if (IsHandleCreated)
            {
                // Owned documents are reopened on every call. The old one is closed and its
                // package released first, so its pack URI does not stay in the PackageStore.
                if (!mExternalXpsDocument)
                {
                    if (mXpsDocument != null)
                        mXpsDocument.Close();
                    ReleasePackage();
                    mXpsDocument = GetXpsDocument();
                }
                if (mXpsDocument != null)
                {
                    try
                    {
                        // If the sequence cannot be read, the viewer is cleared instead of
                        // throwing.
                        xpsDocumentViewer.Document = mXpsDocument.GetFixedDocumentSequence();
                    }
                    catch
                    {
                        xpsDocumentViewer.Document = null;
                    }
                }
                else
                    xpsDocumentViewer.Document = null;
            }
        }

        /// <summary>
        /// Gets the Xps document from the file name or the stream.
        /// </summary>
        private XpsDocument GetXpsDocument()
        {
            XpsDocument xaps = null;
            try
            {
                // A non-blank file name wins over the stream. Any failure is swallowed and returns
                // null, which DoAffectWhenLoad turns into an empty viewer.
                if (!string.IsNullOrWhiteSpace(DocumentFileName))
                    xaps = new XpsDocument(DocumentFileName, FileAccess.Read);
                else if (DocumentFileStream != null && DocumentFileStream != StreamReader.Null)
                {
                    // The package is opened on the reader's BaseStream, so the reader's own text
                    // decoding is not used.
                    Package package = System.IO.Packaging.Package.Open(DocumentFileStream.BaseStream);

                    // A new Guid for each load keeps URIs distinct in the process-wide
                    // PackageStore, where AddPackage rejects a URI that is already registered.
                    string inMemoryURI = "pack://" + string.Format("inmemory/{0}", Guid.NewGuid());
                    Uri packageUri = new Uri(inMemoryURI);
                    PackageStore.AddPackage(packageUri, package);
                    // Stored right after registration, so ReleasePackage can remove the entry even
                    // if the XpsDocument constructor below fails.
                    mPackageUri = packageUri;

                    // The XpsDocument constructor finds the package by this URI in the
                    // PackageStore.
                    xaps = new XpsDocument(package, CompressionOption.Maximum, inMemoryURI);
                }
            }
            catch
            { }
            return xaps;
        }

        /// <summary>
        /// Removes the package loaded from a stream from the PackageStore.
        /// </summary>
        private void ReleasePackage()
        {
            // Returns early when no package is registered, so repeated calls are harmless.
            if (mPackageUri == null)
                return;
            PackageStore.RemovePackage(mPackageUri);
            mPackageUri = null;
        }

        /// <summary>
        /// Affiche le document fourni dans la fenêtre.
        /// </summary>
        /// <param name="documentFile">Document Xps qui doit être affiché</param>
        public void Navigate(string documentFile)
        {
            DocumentFileName = documentFile;
            // The setter only stores the name; this call opens it and displays it.
            DoAffectWhenLoad();
        }

        public void Navigate(Stream reader)
        {
            // The reader now owns the caller's stream, so the next Navigate or Dispose closes it.
            DocumentFileStream = new StreamReader(reader);
            DoAffectWhenLoad();
        }

        #region CustomTradManager

        /// <summary>
        /// Tells the translation manager not to go into sub-items.
        /// </summary>
        bool ICustomTradItem.TradSubItems => false;

        void ICustomTradItem.DoTrad()
        {
            // Only the four page buttons are translated; the zoom captions keep their fixed text.
            mTradManager.TradProperty(btnFirstPage, "Text");

            mTradManager.TradProperty(btnLastPage, "Text");

            mTradManager.TradProperty(btnNextPage, "Text");

            mTradManager.TradProperty(btnPreviousPage, "Text");
        }

        #endregion CustomTradManager
    }
}
