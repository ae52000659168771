/*
 * Hosts a Crystal Reports viewer inside a user control that has its own top and bottom toolbars
 * for paging, zoom, group tree, print, export and refresh. A caller opens a report row with
 * OpenDocument, which stores the row, language, context and comments. RefreshDocument then builds
 * the report through SpReportDocument.GetDocument, loads its tables with ReportTableLoader and
 * binds it to the viewer, while CloseDocument releases it and resets the paging controls. The
 * isOpen flag gates these calls: OpenDocument throws when a report is already open, and
 * RefreshDocument and CloseDocument throw when none is open. Events bounce between the viewer,
 * page box, slider and zoom buttons, and the equality checks at the top of LoadReportPage and
 * UpdateZoom stop those loops.
 */
#region Imports

using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using CrystalDecisions.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using ElnoRa;
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.UI;
using Jalvavel.Edition.Enum;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MessageBox = ElnoRa.Data.MessageBox;
using Traduction = ValvoNia.Base.Traduction;
using Log = ValvoNia.Base.Log;
using NavigateEventHandler = CrystalDecisions.Windows.Forms.NavigateEventHandler;
using NavigateEventArgs = CrystalDecisions.Windows.Forms.NavigateEventArgs;

#endregion

namespace Jalvavel.Edition.Cr0
{
    /// <summary>
    /// Kept out of design-time listings. The control implements ICrystalReportDocument, whose only
    /// member shown here is IsDisposed.
    /// </summary>
    [System.ComponentModel.DesignTimeVisible(false)]
    public class CrystalReportDocument : SpUserControl, ICrystalReportDocument
    {
        #region Properties

        /// <summary>
        /// Filter whose FilterChanged event triggers a refresh of an open report.
        /// </summary>
        public ReportFilter ReportFilter
        {
            get { return reportFilter; }
            set
            {
                // Assigning the same instance does nothing, so the handler is never attached
                // twice. Assigning null detaches the old filter, which Dispose relies on.
                if (reportFilter != value)
                {
                    if (reportFilter != null) reportFilter.FilterChanged -= filter_FilterChanged;
                    reportFilter = value;
                    if (reportFilter != null) reportFilter.FilterChanged += filter_FilterChanged;
                }
            }
        }

        public string ReportName
        {
            get { return reportName; }
        }

        /// <summary>
        /// Toggles the viewer's group tree panel and keeps the toolbar button's checked state in
        /// step with it.
        /// </summary>
        public bool ShowTree
        {
            get { return showtree; }
            set
            {
                // Without this check, a value equal to the current one would still rewrite the
                // viewer panel. The field starts false, which matches the designer's ToolPanelView
                // of None.
                if (showtree != value)
                {
                    showtree = value;
                    if (showtree) crystalReportViewer.ToolPanelView = ToolPanelViewType.GroupTree;
                    else crystalReportViewer.ToolPanelView = ToolPanelViewType.None;

                    btnTree.Checked = value;
                }
            }
        }

        public Langue LngId
        {
            get { return lngId; }
            set { lngId = value; }
        }

        /// <summary>
        /// Parameter collection handed by reference to SpReportDocument.GetDocument on every
        /// refresh. If GetDocument replaces it, the new instance is kept for later refreshes.
        /// </summary>
        public ParameterFields ReportUserParameters
        {
            get { return reportUserParameters; }
            set
            {
                reportUserParameters = value;
            }
        }

        #endregion

        #region Constructor

        public CrystalReportDocument()
        {
            InitializeComponent();
            // Handlers are attached before the texts are translated. Translating the zoom item
            // texts also changes what btnZoom shows when one of those items is chosen, because the
            // click handlers copy the item's Text.
            suscribeEvents();

            // Each tooltip or text is passed through Traduction.TradWord using the designer value
            // as the key.
            btnPrint.Tooltip = Traduction.TradWord(btnPrint.Tooltip);
            btnTree.Tooltip = Traduction.TradWord(btnTree.Tooltip);
            btnHelp.Tooltip = Traduction.TradWord(btnHelp.Tooltip);
            btnExport.Tooltip = Traduction.TradWord(btnExport.Tooltip);
            btnZoomTouteLaPage.Text = Traduction.TradWord(btnZoomTouteLaPage.Text);
            btnZoomLargeurDeLaPage.Text = Traduction.TradWord(btnZoomLargeurDeLaPage.Text);
            btnRefresh.Tooltip = Traduction.TradWord(btnRefresh.Tooltip);
            btnFirstPage.Tooltip = Traduction.TradWord(btnFirstPage.Tooltip);
            btnPreviousPage.Tooltip = Traduction.TradWord(btnPreviousPage.Tooltip);
            btnNextPage.Tooltip = Traduction.TradWord(btnNextPage.Tooltip);
            btnLastPage.Tooltip = Traduction.TradWord(btnLastPage.Tooltip);

            // The viewer's own toolbar stays hidden because the two DotNetBar bars provide every
            // command.
            crystalReportViewer.DisplayToolbar = false;
        }

        #endregion

        #region Internal methods

        /// <summary>
        /// Loads a report into an idle control. A second call without CloseDocument throws, so a
        /// caller switching reports must close first.
        /// </summary>
        public void OpenDocument(ReportCRFull_Row reportRow, Langue lngId, ReportContext callingContext, string reportComments)
        {
            if (!isOpen)
            {
                this.Cursor = Cursors.WaitCursor;

                // isOpen is set before RefreshDocument because RefreshDocument throws when the
                // control is closed.
                isOpen = true;

                this.reportComments = reportComments;
                this.emdocEntity = reportRow;
                this.lngId = lngId;
                this.callingContext = callingContext;

                // fileName is only taken from the row when one is given. Otherwise it keeps its
                // current value, which is null after a close, and GetFileNameWithoutExtension then
                // returns null.
                if (this.emdocEntity != null) fileName = this.emdocEntity.REP_RPT_FILE.ToString();

                this.reportName = System.IO.Path.GetFileNameWithoutExtension(this.fileName);

                // RefreshDocument catches report errors itself and resets the cursor in its
                // finally block. A failed build therefore still leaves the control open, and the
                // next line still runs.
                RefreshDocument();

                this.Cursor = Cursors.Arrow;
            }
            else throw new InvalidOperationException("Report document already open, please close first");
        }
        /// <summary>
        /// Resets every piece of per-report state so that OpenDocument can be called again.
        /// </summary>
        public void CloseDocument()
        {
            if (isOpen)
            {
                isOpen = false;
                callingContext = null;
                // The language falls back to Langue.FRANCAIS rather than to the enum default.
                lngId = Langue.FRANCAIS;
                reportName = null;
                emdocEntity = null;
                fileName = null;
                // The page box is clamped to 1..1 before LoadReportPage(1). When pageBeingShown
                // differs from 1, that call updates the label and button states against the viewer
                // that still holds the report.
                lastPageNumber = 1;
                numOfPages.MinValue = 1;
                numOfPages.MaxValue = 1;
                LoadReportPage(1);
                // All navigation controls are then disabled explicitly, whatever page count
                // LoadReportPage read.
                btnNextPage.Enabled = false;
                btnLastPage.Enabled = false;
                btnPreviousPage.Enabled = false;
                btnFirstPage.Enabled = false;
                numOfPages.Enabled = false;
                // The viewer is detached before the report document is closed and disposed, so it
                // no longer points at a released document.
                crystalReportViewer.ReportSource = null;

                if (crystalReportDocument != null)
                {
                    // The table loader was built on this report document, so it is disposed before
                    // the document itself.
                    if (reportLoader != null) { reportLoader.Dispose(); reportLoader = null; }

                    if (crystalReportDocument.ReportDocument.IsLoaded) crystalReportDocument.ReportDocument.Close();

                    crystalReportDocument.Dispose();
                    crystalReportDocument = null;
                }
            }
            else
                throw new InvalidOperationException("Impossible to work on a closed report");
        }
        /// <summary>
        /// Rebuilds the report from scratch: drops the previous document, asks
        /// SpReportDocument.GetDocument for a new one, loads its data and rebinds the viewer on
        /// page 1. forceReportParam is passed through to GetDocument and is true only from the help
        /// button.
        /// </summary>
        public void RefreshDocument(bool forceReportParam = false)
        {
            if (isOpen)
            {
                this.Cursor = Cursors.WaitCursor;

                try
                {
                    // Guarantees GetDocument receives a collection rather than null for its ref
                    // parameter.
                    if (ReportUserParameters == null)
                        ReportUserParameters = new ParameterFields();

                    // Detaching first means the viewer never renders a document that is being
                    // closed below.
                    crystalReportViewer.ReportSource = null;

                    if (crystalReportDocument != null)
                    {
                        // The old loader is disposed here but not set to null. It is replaced a
                        // few lines later when a new document is returned.
                        if (reportLoader != null) reportLoader.Dispose();
                        if (crystalReportDocument.ReportDocument.IsLoaded) crystalReportDocument.ReportDocument.Close();
                        crystalReportDocument.Dispose();
                        crystalReportDocument = null;
                    }

                    // GetDocument can set this flag by reference. When it ends up false, no page
                    // count is computed and the page label is hidden.
                    bool isNeedParamReport = true;
                    crystalReportDocument = SpReportDocument.GetDocument(
                                                emdocEntity, 
                                                lngId, 
                                                callingContext, 
                                                reportFilter, 
                                                forceReportParam, 
                                                ref reportUserParameters,
                                                ref isNeedParamReport
                                            );

                    // GetDocument can return null. In that case the viewer stays empty and the
                    // paging controls are left unchanged.
                    if (crystalReportDocument != null)
                    {
                        reportLoader = new ReportTableLoader(crystalReportDocument, reportFilter, callingContext, null, emdocEntity);

                        // Loading the tables comes before reading the page count, since the format
                        // engine paginates with the data that is loaded.
                        reportLoader.Load();

                        // Comments supplied through OpenDocument or ApplyComments are written into
                        // the report summary on each rebuild.
                        crystalReportDocument.ReportDocument.SummaryInfo.ReportComments = reportComments;

                        numOfPages.MinValue = 1;

                        if (isNeedParamReport)
                        {
                            // Asks the format engine for the total page count, for example 7,
                            // which becomes the page box's upper bound.
                            lastPageNumber = crystalReportDocument.ReportDocument.FormatEngine.GetLastPageNumber(new ReportPageRequestContext());
                            numOfPages.MaxValue = lastPageNumber;
                            lblNumPage.Visible = true;
                        }
                        else
                        {
                            lblNumPage.Visible = false;
                        }
                        
                        numOfPages.Value = 1;
                        crystalReportViewer.ReportSource = crystalReportDocument.ReportDocument;
                        // pageBeingShown is forced to 0 so the LoadReportPage(1) guard passes even
                        // if page 1 was shown before the refresh.
                        pageBeingShown = 0;
                        LoadReportPage(1);

                        // The current zoom survives a refresh because it is reapplied from the
                        // zoom field after rebinding.
                        crystalReportViewer.Zoom((int)zoom);

                        // The viewer is named after the row's report file.
                        crystalReportViewer.Name = emdocEntity.REP_RPT_FILE.ToString();
                    }
                }
                catch (LogOnException logonExc)
                {
                    Log.WriteLog(logonExc);
                    MessageBox.Show(logonExc);
                }
                catch (EngineException engineExc)
                {
                    string message = string.Format("{0}", engineExc.ErrorID);
                    Log.WriteLog(engineExc);
                    MessageBox.Show(engineExc);
                }
                catch (Exception exc)
                {
                    // Only the generic case explicitly detaches the viewer before reporting.
                    crystalReportViewer.ReportSource = null;
                    Log.WriteLog(exc, "");
                    MessageBox.Show(exc);
                }
                finally
                {
                    this.Cursor = Cursors.Arrow;
                }
            }
            else throw new InvalidOperationException("Impossible to work on a closed report");
        }

        /// <summary>
        /// Stores new comments and rebuilds the report so they reach SummaryInfo. When the control
        /// is closed the comments are still stored before RefreshDocument throws.
        /// </summary>
        public void ApplyComments(string reportComments)
        {
            this.reportComments = reportComments;
            RefreshDocument();
        }

        #endregion

        #region Protected methods

        /// <summary>
        /// An open report is closed first, so its document and loader are released even if the
        /// owner never called CloseDocument.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (isOpen)
                CloseDocument();
            // Setting the property to null detaches filter_FilterChanged from the external filter,
            // so the filter no longer keeps this control reachable.
            this.ReportFilter = null;
            this.UnsuscribeEvents();
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Private methods

        #region suscribe - unsuscribe events

        /// <summary>
        /// Called once from the constructor. UnsuscribeEvents mirrors it handler for handler and
        /// runs during Dispose.
        /// </summary>
        private void suscribeEvents()
        {
            numOfPages.ValueChanged += numOfPages_ValueChanged;
            crystalReportViewer.Navigate += new NavigateEventHandler(crystalReportViewer_Navigate);
            btnTree.Click += btnTree_Click;
            btnFirstPage.Click += btnFirstPage_Click;
            btnPreviousPage.Click += btnPreviousPage_Click;
            btnNextPage.Click += btnNextPage_Click;
            btnLastPage.Click += btnLastPage_Click;
            btnZoom.Click += btnZoom_Click;
            btnZoom50.Click += btnZoom50_Click;
            btnZoom25.Click += btnZoom25_Click;
            btnZoom75.Click += btnZoom75_Click;
            btnZoomTouteLaPage.Click += btnZoomTouteLaPage_Click;
            btnZoom150.Click += btnZoom150_Click;
            btnZoom200.Click += btnZoom200_Click;
            btnZoom300.Click += btnZoom300_Click;
            btnZoomLargeurDeLaPage.Click += btnZoomLargeurDeLaPage_Click;
            btnZoom100.Click += btnZoom100_Click;
            btnPrint.Click += btnPrint_Click;
            btnHelp.Click += btnHelp_Click;
            zoomSlider.ValueChanged += zoomSlider_ValueChanged;
            btnRefresh.Click += btnRefresh_Click;
            btnExport.Click += btnExport_Click;
        }
        private void UnsuscribeEvents()
        {
            numOfPages.ValueChanged -= numOfPages_ValueChanged;
            crystalReportViewer.Navigate -= crystalReportViewer_Navigate;
            btnTree.Click -= btnTree_Click;
            btnFirstPage.Click -= btnFirstPage_Click;
            btnPreviousPage.Click -= btnPreviousPage_Click;
            btnNextPage.Click -= btnNextPage_Click;
            btnLastPage.Click -= btnLastPage_Click;
            btnZoom.Click -= btnZoom_Click;
            btnZoom50.Click -= btnZoom50_Click;
            btnZoom25.Click -= btnZoom25_Click;
            btnZoom75.Click -= btnZoom75_Click;
            btnZoomTouteLaPage.Click -= btnZoomTouteLaPage_Click;
            btnZoom150.Click -= btnZoom150_Click;
            btnZoom200.Click -= btnZoom200_Click;
            btnZoom300.Click -= btnZoom300_Click;
            btnZoomLargeurDeLaPage.Click -= btnZoomLargeurDeLaPage_Click;
            btnZoom100.Click -= btnZoom100_Click;
            btnPrint.Click -= btnPrint_Click;
            btnHelp.Click -= btnHelp_Click;
            zoomSlider.ValueChanged -= zoomSlider_ValueChanged;
            btnRefresh.Click -= btnRefresh_Click;
            btnExport.Click -= btnExport_Click;
        }

        #endregion

        #region events

        /// <summary>
        /// Raised by the viewer when it changes page, including after ShowNextPage and the other
        /// calls below. Passing true tells LoadReportPage not to send the viewer back to that page.
        /// </summary>
        private void crystalReportViewer_Navigate(object sender, NavigateEventArgs e)
        {
            LoadReportPage(e.NewPageNumber, true);
        }
        /// <summary>
        /// Fires both on user edits and when LoadReportPage sets the value itself. In the second
        /// case pageBeingShown already equals the value and the call does nothing.
        /// </summary>
        private void numOfPages_ValueChanged(object sender, EventArgs e)
        {
            LoadReportPage(numOfPages.Value);
        }
        private void btnTree_Click(object sender, EventArgs e)
        {
            ShowTree = !ShowTree;
        }
        /// <summary>
        /// The four navigation buttons only move the viewer. The toolbar is then synced through its
        /// Navigate event.
        /// </summary>
        private void btnFirstPage_Click(object sender, EventArgs e)
        {
            crystalReportViewer.ShowFirstPage();
        }
        private void btnPreviousPage_Click(object sender, EventArgs e)
        {
            crystalReportViewer.ShowPreviousPage();
        }
        private void btnNextPage_Click(object sender, EventArgs e)
        {
            crystalReportViewer.ShowNextPage();
        }
        private void btnLastPage_Click(object sender, EventArgs e)
        {
            crystalReportViewer.ShowLastPage();
        }
        /// <summary>
        /// Clicking the zoom drop-down button itself resets the zoom to 100%.
        /// </summary>
        private void btnZoom_Click(object sender, EventArgs e)
        {
            btnZoom100_Click(sender, e);
        }
        /// <summary>
        /// Each zoom item shows its caption on btnZoom and then applies its level. UpdateZoom
        /// ignores the call when that level is already active.
        /// </summary>
        private void btnZoom25_Click(object sender, EventArgs e)
        {
            btnZoom.Text = btnZoom25.Text;

            UpdateZoom(ZoomValue.Zoom_25);
        }
        private void btnZoom50_Click(object sender, EventArgs e)
        {
            btnZoom.Text = btnZoom50.Text;

            UpdateZoom(ZoomValue.Zoom_50);
        }
        private void btnZoom75_Click(object sender, EventArgs e)
        {
            btnZoom.Text = btnZoom75.Text;

            UpdateZoom(ZoomValue.Zoom_75);
        }
        private void btnZoom100_Click(object sender, EventArgs e)
        {
            btnZoom.Text = btnZoom100.Text;

            UpdateZoom(ZoomValue.Zoom_100);
        }
        private void btnZoom150_Click(object sender, EventArgs e)
        {
            btnZoom.Text = btnZoom150.Text;

            UpdateZoom(ZoomValue.Zoom_150);
        }
        private void btnZoom200_Click(object sender, EventArgs e)
        {
            btnZoom.Text = btnZoom200.Text;

            UpdateZoom(ZoomValue.Zoom_200);
        }
        private void btnZoom300_Click(object sender, EventArgs e)
        {
            btnZoom.Text = btnZoom300.Text;

            UpdateZoom(ZoomValue.Zoom_300);
        }
        private void btnZoomTouteLaPage_Click(object sender, EventArgs e)
        {
            btnZoom.Text = btnZoomTouteLaPage.Text;

            UpdateZoom(ZoomValue.Zoom_TouteLaPage);
        }
        private void btnZoomLargeurDeLaPage_Click(object sender, EventArgs e)
        {
            btnZoom.Text = btnZoomLargeurDeLaPage.Text;

            UpdateZoom(ZoomValue.Zoom_LargeurDeLaPage);
        }
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            RefreshDocument();
        }
        private void btnExport_Click(object sender, EventArgs e)
        {
            crystalReportViewer.ExportReport();
        }
        private void btnPrint_Click(object sender, EventArgs e)
        {
            crystalReportViewer.PrintReport();
        }
        /// <summary>
        /// The help button reuses RefreshDocument with forceReportParam set.
        /// </summary>
        private void btnHelp_Click(object sender, EventArgs e)
        {
            RefreshDocument(forceReportParam: true);
        }
        /// <summary>
        /// Filter changes on a closed control are ignored instead of throwing from RefreshDocument.
        /// </summary>
        private void filter_FilterChanged(object sender, EventArgs e)
        {
            if (isOpen)
            {
                RefreshDocument();   
            }  
        }

        /// <summary>
        /// Maps slider positions from -90 to 90 in steps of 30 onto the seven fixed zoom levels:
        /// -90→25%, -60→50%, -30→75%, 0→100%, 30→150%, 60→200%, 90→300%. A value between these
        /// steps matches no branch and leaves the zoom unchanged.
        /// </summary>
        private void zoomSlider_ValueChanged(object sender, System.EventArgs e)
        {
            int sliderZoom = zoomSlider.Value;

            if (sliderZoom <= -30)
            {
                if (sliderZoom == -90)
                    UpdateZoom(ZoomValue.Zoom_25);
                else if (sliderZoom == -60)
                    UpdateZoom(ZoomValue.Zoom_50);
                else if (sliderZoom == -30)
                    UpdateZoom(ZoomValue.Zoom_75);
            }
            else if (sliderZoom <= 30)
            {
                if (sliderZoom == 0)
                    UpdateZoom(ZoomValue.Zoom_100);
                else if (sliderZoom == 30)
                    UpdateZoom(ZoomValue.Zoom_150);
            }
            else
            {
                if (sliderZoom == 60)
                    UpdateZoom(ZoomValue.Zoom_200);
                else if (sliderZoom == 90)
                    UpdateZoom(ZoomValue.Zoom_300);
            }
        }

        #endregion

        #region Zoom

        /// <summary>
        /// The single place where the zoom changes. The field is updated before the slider and
        /// buttons are touched, so the handlers they raise call back into UpdateZoom with the same
        /// value and stop at this check. For example, slider to 60 sets Zoom_200, moves the slider
        /// to 60, checks btnZoom200 and calls its click handler, which re-enters here as a no-op.
        /// </summary>
        private void UpdateZoom(ZoomValue z)
        {
            if (zoom != z)
            {
                zoom = z;
                UpdateSlider(zoom);
                UpdateZoomButtons(zoom);
                // The enum's integer value is passed as-is to the viewer's Zoom method.
                crystalReportViewer.Zoom((int)zoom);
            }
        }

        /// <summary>
        /// Moves the slider to the position matching a fixed zoom. Setting Value raises
        /// zoomSlider_ValueChanged, which re-enters UpdateZoom with the level already stored.
        /// </summary>
        private void UpdateSlider(ZoomValue zoom)
        {
            switch (zoom)
            {
                case ZoomValue.Zoom_25:
                    zoomSlider.Value = -90;
                    break;
                case ZoomValue.Zoom_50:
                    zoomSlider.Value = -60;
                    break;
                case ZoomValue.Zoom_75:
                    zoomSlider.Value = -30;
                    break;
                case ZoomValue.Zoom_100:
                    zoomSlider.Value = 0;
                    break;
                case ZoomValue.Zoom_150:
                    zoomSlider.Value = 30;
                    break;
                case ZoomValue.Zoom_200:
                    zoomSlider.Value = 60;
                    break;
                case ZoomValue.Zoom_300:
                    zoomSlider.Value = 90;
                    break;
                // The two page-fit modes have no slider position. The handler is detached around
                // parking the slider at 0, because otherwise that 0 would be read back as a
                // request for 100% and would replace the fit mode.
                case ZoomValue.Zoom_TouteLaPage:
                    zoomSlider.ValueChanged -= zoomSlider_ValueChanged;
                    zoomSlider.Value = 0;
                    zoomSlider.ValueChanged += zoomSlider_ValueChanged;
                    break;
                case ZoomValue.Zoom_LargeurDeLaPage:
                    zoomSlider.ValueChanged -= zoomSlider_ValueChanged;
                    zoomSlider.Value = 0;
                    zoomSlider.ValueChanged += zoomSlider_ValueChanged;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Checks exactly one zoom item, the one matching the level. It then invokes that item's
        /// click handler so that btnZoom's caption matches; the handler's UpdateZoom call returns
        /// at once.
        /// </summary>
        private void UpdateZoomButtons(ZoomValue zoom)
        {
            btnZoom25.Checked = zoom == ZoomValue.Zoom_25;
            btnZoom50.Checked = zoom == ZoomValue.Zoom_50;
            btnZoom75.Checked = zoom == ZoomValue.Zoom_75;
            btnZoom100.Checked = zoom == ZoomValue.Zoom_100;
            btnZoom150.Checked = zoom == ZoomValue.Zoom_150;
            btnZoom200.Checked = zoom == ZoomValue.Zoom_200;
            btnZoom300.Checked = zoom == ZoomValue.Zoom_300;
            btnZoomTouteLaPage.Checked = zoom == ZoomValue.Zoom_TouteLaPage;
            btnZoomLargeurDeLaPage.Checked = zoom == ZoomValue.Zoom_LargeurDeLaPage;
            switch (zoom)
            {
                case ZoomValue.Zoom_25:
                    btnZoom25_Click(this, new EventArgs());
                    break;
                case ZoomValue.Zoom_50:
                    btnZoom50_Click(this, new EventArgs());
                    break;
                case ZoomValue.Zoom_75:
                    btnZoom75_Click(this, new EventArgs());
                    break;
                case ZoomValue.Zoom_100:
                    btnZoom100_Click(this, new EventArgs());
                    break;
                case ZoomValue.Zoom_150:
                    btnZoom150_Click(this, new EventArgs());
                    break;
                case ZoomValue.Zoom_200:
                    btnZoom200_Click(this, new EventArgs());
                    break;
                case ZoomValue.Zoom_300:
                    btnZoom300_Click(this, new EventArgs());
                    break;
                case ZoomValue.Zoom_TouteLaPage:
                    btnZoomTouteLaPage_Click(this, new EventArgs());
                    break;
                case ZoomValue.Zoom_LargeurDeLaPage:
                    btnZoomLargeurDeLaPage_Click(this, new EventArgs());
                    break;
                default:
                    break;
            }
        }

        #endregion

        #region Navigate between report pages

        /// <summary>
        /// Moves the page state without treating the request as coming from the viewer, so the
        /// viewer is also told to show the page when needed.
        /// </summary>
        private void LoadReportPage(int newPage)
        {
            LoadReportPage(newPage, false);
        }

        /// <summary>
        /// Makes newPage the current page, keeps the page box, label and navigation buttons
        /// consistent with it and, when invokeViewerNavigate is false, moves the viewer too. A
        /// request for the page already shown is ignored, which ends the loop with
        /// numOfPages_ValueChanged.
        /// </summary>
        private void LoadReportPage(int newPage, bool invokeViewerNavigate)
        {
            if (pageBeingShown != newPage)
            {
                pageBeingShown = newPage;
                numOfPages.Value = pageBeingShown;
                // The page count is read from the viewer's first child control cast to PageView.
                lastPageNumber = ((PageView)crystalReportViewer.Controls[0]).GetLastPageNumber();

                // Button states by position, e.g. with 5 pages: page 1 enables only Next/Last,
                // page 5 only First/Previous, pages 2 to 4 enable all four. With a single page
                // everything is disabled and the box is pinned to 1.
                if (lastPageNumber == 1)
                {
                    btnNextPage.Enabled = false;
                    btnLastPage.Enabled = false;
                    btnPreviousPage.Enabled = false;
                    btnFirstPage.Enabled = false;
                    numOfPages.Enabled = false;
                    numOfPages.Value = 1;
                }
                else if (pageBeingShown == lastPageNumber)
                {
                    btnNextPage.Enabled = false;
                    btnLastPage.Enabled = false;
                    btnPreviousPage.Enabled = true;
                    btnFirstPage.Enabled = true;
                    numOfPages.Enabled = true;
                }
                else if (pageBeingShown == 1)
                {
                    btnNextPage.Enabled = true;
                    btnLastPage.Enabled = true;
                    btnPreviousPage.Enabled = false;
                    btnFirstPage.Enabled = false;
                    numOfPages.Enabled = true;
                }
                else
                {
                    btnNextPage.Enabled = true;
                    btnLastPage.Enabled = true;
                    btnPreviousPage.Enabled = true;
                    btnFirstPage.Enabled = true;
                    numOfPages.Enabled = true;
                }

                // Produces text such as "3 / 7".
                lblNumPage.Text = pageBeingShown.ToString() + " / " + lastPageNumber.ToString();

                // The viewer is only asked to navigate when it shows another page. Calls coming
                // from its own Navigate event skip this step, since the viewer is already moving
                // there.
                if (pageBeingShown != crystalReportViewer.GetCurrentPageNumber())
                {
                    if (!invokeViewerNavigate)
                        crystalReportViewer.ShowNthPage(pageBeingShown);
                }
            }
        }

        #endregion

        #region InitializeComponent

        /// <summary>
        /// Designer layout: a top bar with the file and navigation commands, the page number box
        /// hosted through ctrlContainerItem, a bottom status bar with page label, zoom menu and
        /// slider, and the viewer filling the rest. The slider's -90..90 range and 30 step must
        /// stay in line with zoomSlider_ValueChanged and UpdateSlider. The viewer is added to
        /// Controls first so that the two docked bars take their edges and the viewer fills what
        /// remains.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CrystalReportDocument));
            this.topToolStrip = new DevComponents.DotNetBar.Bar();
            this.numOfPages = new ElnoRa.SpIntegerInput();
            this.btnExport = new DevComponents.DotNetBar.ButtonItem();
            this.btnPrint = new DevComponents.DotNetBar.ButtonItem();
            this.btnTree = new DevComponents.DotNetBar.ButtonItem();
            this.btnFirstPage = new DevComponents.DotNetBar.ButtonItem();
            this.btnPreviousPage = new DevComponents.DotNetBar.ButtonItem();
            this.ctrlContainerItem = new DevComponents.DotNetBar.ControlContainerItem();
            this.btnNextPage = new DevComponents.DotNetBar.ButtonItem();
            this.btnLastPage = new DevComponents.DotNetBar.ButtonItem();
            this.btnRefresh = new DevComponents.DotNetBar.ButtonItem();
            this.bottomToolStrip = new DevComponents.DotNetBar.Bar();
            this.lblNumPage = new DevComponents.DotNetBar.LabelItem();
            this.btnZoom = new DevComponents.DotNetBar.ButtonItem();
            this.btnZoom25 = new DevComponents.DotNetBar.ButtonItem();
            this.btnZoom50 = new DevComponents.DotNetBar.ButtonItem();
            this.btnZoom75 = new DevComponents.DotNetBar.ButtonItem();
            this.btnZoom100 = new DevComponents.DotNetBar.ButtonItem();
            this.btnZoom150 = new DevComponents.DotNetBar.ButtonItem();
            this.btnZoom200 = new DevComponents.DotNetBar.ButtonItem();
            this.btnZoom300 = new DevComponents.DotNetBar.ButtonItem();
            this.btnZoomTouteLaPage = new DevComponents.DotNetBar.ButtonItem();
            this.btnZoomLargeurDeLaPage = new DevComponents.DotNetBar.ButtonItem();
            this.zoomSlider = new DevComponents.DotNetBar.SliderItem();
            this.crystalReportViewer = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
            this.btnHelp = new DevComponents.DotNetBar.ButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.topToolStrip)).BeginInit();
            this.topToolStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numOfPages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bottomToolStrip)).BeginInit();
            this.SuspendLayout();
            // 
            // topToolStrip
            // 
            this.topToolStrip.AntiAlias = true;
            this.topToolStrip.Controls.Add(this.numOfPages);
            this.topToolStrip.Dock = System.Windows.Forms.DockStyle.Top;
            this.topToolStrip.Font = new System.Drawing.Font("Tahoma", 9F);
            this.topToolStrip.IsMaximized = false;
            this.topToolStrip.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnHelp,
            this.btnExport,
            this.btnPrint,
            this.btnTree,
            this.btnFirstPage,
            this.btnPreviousPage,
            this.ctrlContainerItem,
            this.btnNextPage,
            this.btnLastPage,
            this.btnRefresh});
            this.topToolStrip.Location = new System.Drawing.Point(1, 1);
            this.topToolStrip.Name = "topToolStrip";
            this.topToolStrip.RoundCorners = false;
            this.topToolStrip.Size = new System.Drawing.Size(639, 28);
            this.topToolStrip.Stretch = true;
            this.topToolStrip.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.topToolStrip.TabIndex = 0;
            this.topToolStrip.TabStop = false;
            this.topToolStrip.Text = "Barre d\'Outils";
            // 
            // numOfPages
            // 
            this.numOfPages.BackgroundStyle.Class = "DateTimeInputBackground";
            this.numOfPages.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.numOfPages.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.numOfPages.Location = new System.Drawing.Point(156, 2);
            this.numOfPages.MinValue = 0;
            this.numOfPages.Name = "numOfPages";
            this.numOfPages.ShowUpDown = true;
            this.numOfPages.Size = new System.Drawing.Size(55, 23);
            this.numOfPages.TabIndex = 3;
            // 
            // btnExport
            // 
            this.btnExport.Icon = ((System.Drawing.Icon)(resources.GetObject("btnExport.Icon")));
            this.btnExport.Name = "btnExport";
            this.btnExport.Text = "&Export";
            this.btnExport.Tooltip = "&Export";
            // 
            // btnPrint
            // 
            this.btnPrint.Icon = ((System.Drawing.Icon)(resources.GetObject("btnPrint.Icon")));
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Text = "Imprimer";
            this.btnPrint.Tooltip = "Imprimer";
            // 
            // btnTree
            // 
            this.btnTree.BeginGroup = true;
            this.btnTree.Icon = ((System.Drawing.Icon)(resources.GetObject("btnTree.Icon")));
            this.btnTree.ImageFixedSize = new System.Drawing.Size(19, 19);
            this.btnTree.Name = "btnTree";
            this.btnTree.Text = "Arbre";
            this.btnTree.Tooltip = "Arbre";
            // 
            // btnFirstPage
            // 
            this.btnFirstPage.BeginGroup = true;
            this.btnFirstPage.Icon = ((System.Drawing.Icon)(resources.GetObject("btnFirstPage.Icon")));
            this.btnFirstPage.Name = "btnFirstPage";
            this.btnFirstPage.Text = "<< First Page";
            this.btnFirstPage.Tooltip = "<< First Page";
            // 
            // btnPreviousPage
            // 
            this.btnPreviousPage.Icon = ((System.Drawing.Icon)(resources.GetObject("btnPreviousPage.Icon")));
            this.btnPreviousPage.Name = "btnPreviousPage";
            this.btnPreviousPage.Text = "< Previous Page";
            this.btnPreviousPage.Tooltip = "< Previous Page";
            // 
            // ctrlContainerItem
            // 
            this.ctrlContainerItem.AllowItemResize = false;
            this.ctrlContainerItem.Control = this.numOfPages;
            this.ctrlContainerItem.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            this.ctrlContainerItem.Name = "ctrlContainerItem";
            // 
            // btnNextPage
            // 
            this.btnNextPage.Icon = ((System.Drawing.Icon)(resources.GetObject("btnNextPage.Icon")));
            this.btnNextPage.Name = "btnNextPage";
            this.btnNextPage.Text = "Next Page >";
            this.btnNextPage.Tooltip = "Next Page >";
            // 
            // btnLastPage
            // 
            this.btnLastPage.Icon = ((System.Drawing.Icon)(resources.GetObject("btnLastPage.Icon")));
            this.btnLastPage.Name = "btnLastPage";
            this.btnLastPage.Text = "Last Page >>";
            this.btnLastPage.Tooltip = "Last Page >>";
            // 
            // btnRefresh
            // 
            this.btnRefresh.BeginGroup = true;
            this.btnRefresh.Icon = ((System.Drawing.Icon)(resources.GetObject("btnRefresh.Icon")));
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Text = "Refresh";
            this.btnRefresh.Tooltip = "Refresh";
            // 
            // bottomToolStrip
            // 
            this.bottomToolStrip.AntiAlias = true;
            this.bottomToolStrip.BarType = DevComponents.DotNetBar.eBarType.StatusBar;
            this.bottomToolStrip.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bottomToolStrip.Font = new System.Drawing.Font("Tahoma", 9F);
            this.bottomToolStrip.IsMaximized = false;
            this.bottomToolStrip.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.lblNumPage,
            this.btnZoom,
            this.zoomSlider});
            this.bottomToolStrip.Location = new System.Drawing.Point(1, 332);
            this.bottomToolStrip.Name = "bottomToolStrip";
            this.bottomToolStrip.RoundCorners = false;
            this.bottomToolStrip.Size = new System.Drawing.Size(639, 26);
            this.bottomToolStrip.Stretch = true;
            this.bottomToolStrip.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.bottomToolStrip.TabIndex = 1;
            this.bottomToolStrip.TabStop = false;
            this.bottomToolStrip.Text = "bottomToolStrip";
            // 
            // lblNumPage
            // 
            this.lblNumPage.Name = "lblNumPage";
            this.lblNumPage.Text = "Page";
            // 
            // btnZoom
            // 
            this.btnZoom.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnZoom.Name = "btnZoom";
            this.btnZoom.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnZoom25,
            this.btnZoom50,
            this.btnZoom75,
            this.btnZoom100,
            this.btnZoom150,
            this.btnZoom200,
            this.btnZoom300,
            this.btnZoomTouteLaPage,
            this.btnZoomLargeurDeLaPage});
            this.btnZoom.Tag = "Zoom100Percent";
            this.btnZoom.Text = "100%";
            // 
            // btnZoom25
            // 
            this.btnZoom25.Name = "btnZoom25";
            this.btnZoom25.Tag = "Zoom25Percent";
            this.btnZoom25.Text = "25%";
            // 
            // btnZoom50
            // 
            this.btnZoom50.Name = "btnZoom50";
            this.btnZoom50.Tag = "Zoom50Percent";
            this.btnZoom50.Text = "50%";
            // 
            // btnZoom75
            // 
            this.btnZoom75.Name = "btnZoom75";
            this.btnZoom75.Tag = "Zoom75Percent";
            this.btnZoom75.Text = "75%";
            // 
            // btnZoom100
            // 
            this.btnZoom100.Name = "btnZoom100";
            this.btnZoom100.Tag = "Zoom100Percent";
            this.btnZoom100.Text = "100%";
            // 
            // btnZoom150
            // 
            this.btnZoom150.Name = "btnZoom150";
            this.btnZoom150.Tag = "Zoom150Percent";
            this.btnZoom150.Text = "150%";
            // 
            // btnZoom200
            // 
            this.btnZoom200.Name = "btnZoom200";
            this.btnZoom200.Tag = "Zoom200Percent";
            this.btnZoom200.Text = "200%";
            // 
            // btnZoom300
            // 
            this.btnZoom300.Name = "btnZoom300";
            this.btnZoom300.Tag = "Zoom300Percent";
            this.btnZoom300.Text = "300%";
            // 
            // btnZoomTouteLaPage
            // 
            this.btnZoomTouteLaPage.Name = "btnZoomTouteLaPage";
            this.btnZoomTouteLaPage.Text = "Toute la Page";
            // 
            // btnZoomLargeurDeLaPage
            // 
            this.btnZoomLargeurDeLaPage.Name = "btnZoomLargeurDeLaPage";
            this.btnZoomLargeurDeLaPage.Text = "LargeurDeLaPage";
            // 
            // zoomSlider
            // 
            this.zoomSlider.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.zoomSlider.LabelVisible = false;
            this.zoomSlider.Maximum = 90;
            this.zoomSlider.Minimum = -90;
            this.zoomSlider.Name = "zoomSlider";
            this.zoomSlider.Step = 30;
            this.zoomSlider.Text = "sliderItem1";
            this.zoomSlider.Value = 0;
            // 
            // crystalReportViewer
            // 
            this.crystalReportViewer.ActiveViewIndex = -1;
            this.crystalReportViewer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.crystalReportViewer.Cursor = System.Windows.Forms.Cursors.Default;
            this.crystalReportViewer.DisplayBackgroundEdge = false;
            this.crystalReportViewer.DisplayStatusBar = false;
            this.crystalReportViewer.DisplayToolbar = false;
            this.crystalReportViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.crystalReportViewer.EnableToolTips = false;
            this.crystalReportViewer.Location = new System.Drawing.Point(1, 29);
            this.crystalReportViewer.Name = "crystalReportViewer";
            this.crystalReportViewer.ShowCloseButton = false;
            this.crystalReportViewer.ShowExportButton = false;
            this.crystalReportViewer.ShowGotoPageButton = false;
            this.crystalReportViewer.ShowGroupTreeButton = false;
            this.crystalReportViewer.ShowPageNavigateButtons = false;
            this.crystalReportViewer.ShowParameterPanelButton = false;
            this.crystalReportViewer.ShowPrintButton = false;
            this.crystalReportViewer.ShowRefreshButton = false;
            this.crystalReportViewer.ShowTextSearchButton = false;
            this.crystalReportViewer.ShowZoomButton = false;
            this.crystalReportViewer.Size = new System.Drawing.Size(639, 303);
            this.crystalReportViewer.TabIndex = 2;
            this.crystalReportViewer.ToolPanelView = CrystalDecisions.Windows.Forms.ToolPanelViewType.None;
            // 
            // btnHelp
            // 
            this.btnHelp.Icon = ((System.Drawing.Icon)(resources.GetObject("btnHelp.Icon")));
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Text = "A propos";
            this.btnHelp.Tooltip = "A propos";
            // 
            // CrystalReportDocument
            // 
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.crystalReportViewer);
            this.Controls.Add(this.bottomToolStrip);
            this.Controls.Add(this.topToolStrip);
            this.Name = "CrystalReportDocument";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.Size = new System.Drawing.Size(641, 359);
            ((System.ComponentModel.ISupportInitialize)(this.topToolStrip)).EndInit();
            this.topToolStrip.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numOfPages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bottomToolStrip)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        #endregion

        #region Instance vars

        /// <summary>
        /// Filter shared with the caller and with ReportTableLoader. Its FilterChanged subscription
        /// is managed only through the ReportFilter property.
        /// </summary>
        private ReportFilter reportFilter;
        /// <summary>
        /// The current report wrapper. Each refresh replaces it, and the control closes and
        /// disposes it.
        /// </summary>
        private SpReportDocument crystalReportDocument;
        private string reportName;
        private ReportContext callingContext;
        /// <summary>
        /// Report row given to OpenDocument. It supplies the report file name and is passed to
        /// GetDocument and the table loader.
        /// </summary>
        private ReportCRFull_Row emdocEntity;
        private Langue lngId;
        private string fileName;

        private bool showtree;
        /// <summary>
        /// Guards OpenDocument, CloseDocument, RefreshDocument and filter refreshes.
        /// </summary>
        private bool isOpen = false;

        /// <summary>
        /// Starts at 100%, matching btnZoom's designer text and the slider's initial 0.
        /// </summary>
        private ZoomValue zoom = ZoomValue.Zoom_100;

        /// <summary>
        /// Loader built for the current document. It is disposed before that document is closed.
        /// </summary>
        private ReportTableLoader reportLoader;

        private string reportComments;

        /// <summary>
        /// Both start at -1 so the first LoadReportPage call always passes its equality check.
        /// RefreshDocument later sets pageBeingShown to 0 for the same reason.
        /// </summary>
        private int lastPageNumber = -1;
        private int pageBeingShown = -1;

        private ParameterFields reportUserParameters;

        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.Bar topToolStrip;
        private DevComponents.DotNetBar.Bar bottomToolStrip;
        private CrystalDecisions.Windows.Forms.CrystalReportViewer crystalReportViewer;
        private DevComponents.DotNetBar.ButtonItem btnTree;
        private DevComponents.DotNetBar.SliderItem zoomSlider;
        internal DevComponents.DotNetBar.ButtonItem btnZoom;
        internal DevComponents.DotNetBar.ButtonItem btnZoom25;
        internal DevComponents.DotNetBar.ButtonItem btnZoom50;
        internal DevComponents.DotNetBar.ButtonItem btnZoom75;
        internal DevComponents.DotNetBar.ButtonItem btnZoom100;
        internal DevComponents.DotNetBar.ButtonItem btnZoom150;
        internal DevComponents.DotNetBar.ButtonItem btnZoom200;
        internal DevComponents.DotNetBar.ButtonItem btnZoom300;
        internal DevComponents.DotNetBar.ButtonItem btnZoomTouteLaPage;
        internal DevComponents.DotNetBar.ButtonItem btnZoomLargeurDeLaPage;
        private DevComponents.DotNetBar.ButtonItem btnFirstPage;
        private DevComponents.DotNetBar.ButtonItem btnPreviousPage;
        private DevComponents.DotNetBar.ButtonItem btnNextPage;
        private DevComponents.DotNetBar.ButtonItem btnLastPage;
        private DevComponents.DotNetBar.LabelItem lblNumPage;
        private ElnoRa.SpIntegerInput numOfPages;
        private DevComponents.DotNetBar.ControlContainerItem ctrlContainerItem;
        private DevComponents.DotNetBar.ButtonItem btnRefresh;
        private DevComponents.DotNetBar.ButtonItem btnExport;
        private DevComponents.DotNetBar.ButtonItem btnPrint;
        private DevComponents.DotNetBar.ButtonItem btnHelp;

        #endregion

        #region ICrystalReportDocument Members

        /// <summary>
        /// Explicit interface member that returns the control's own IsDisposed flag.
        /// </summary>
        bool ICrystalReportDocument.IsDisposed
        {
            get
            {
                return this.IsDisposed ;
            }
        }

        #endregion
    }
}
