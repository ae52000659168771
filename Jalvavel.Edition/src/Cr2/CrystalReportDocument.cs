/*
 * A WinForms user control that shows one Crystal Reports document at a time, with its own
 * DotNetBar toolbar and status bar replacing the viewer's built-in ones. OpenDocument stores the
 * report row, language, calling context and comments, then RefreshDocument builds the report
 * through SpReportDocument.GetDocument, loads its tables with ReportTableLoader, counts pages and
 * binds the result to the viewer. CloseDocument releases the report and resets navigation. The
 * documentOpened flag sets the call order: OpenDocument throws when a document is already open,
 * and RefreshDocument and CloseDocument throw when none is open. Page changes pass through
 * SetPageNumber and zoom changes through SetZoomValue, which keep the toolbar, slider, label and
 * viewer in step; a FilterChanged event from the attached ReportFilter rebuilds the open document.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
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
using Jalvavel.Edition.Cr0;
using Jalvavel.Edition.Enum;
using MessageBox = ElnoRa.Data.MessageBox;
using Traduction = ValvoNia.Base.Traduction;
using Log = ValvoNia.Base.Log;
using SpIntegerInput = ElnoRa.SpIntegerInput;

namespace Jalvavel.Edition.Cr2
{
	[DesignTimeVisible(false)]
	public class CrystalReportDocument : SpUserControl, ICrystalReportDocument, IDisposable
	{
		/// <summary>
		/// Passed to GetDocument and to the table loader on every refresh; the ReportFilter setter
		/// subscribes this control to its FilterChanged event.
		/// </summary>
		private ReportFilter reportFilter;

		/// <summary>
		/// Current report wrapper. It is null before the first refresh, after CloseDocument, or
		/// when GetDocument returns null, and it is replaced on every refresh.
		/// </summary>
		private SpReportDocument reportDocument;

		private string reportName;

		private ReportContext callingContext;

		private ReportCRFull_Row reportRow;

		private Langue lngId;

		/// <summary>
		/// Updated only when OpenDocument receives a non-null row; reportName is derived from it.
		/// </summary>
		private string reportFile;

		private bool showTree;

		/// <summary>
		/// Guards the Open, Refresh and Close order; also checked by Dispose and by the
		/// filter-change handler.
		/// </summary>
		private bool documentOpened;

		/// <summary>
		/// Cast to int and passed to the viewer's Zoom. The initial 100% matches the slider's
		/// starting value 0 and the "100%" text on btnZoom.
		/// </summary>
		private ZoomValue currentZoom = ZoomValue.Zoom_100;

		private int lastPageNumber = -1;

		/// <summary>
		/// Starts at -1. RefreshDocument sets it to 0 just before SetPageNumber(1), so the
		/// "unchanged" test in SetPageNumber cannot skip the first update.
		/// </summary>
		private int currentPageNumber = -1;

		/// <summary>
		/// Disposed before reportDocument whenever the report is rebuilt or closed.
		/// </summary>
		private ReportTableLoader tableLoader;

		private string reportComments;

		/// <summary>
		/// Passed by ref to GetDocument, so the parameter values it returns carry over to the next
		/// refresh.
		/// </summary>
		private ParameterFields reportUserParameters;

		private IContainer components;

		private Bar commonToolbar;

		private Bar statusBar;

		private CrystalReportViewer crystalReportViewer;

		private ButtonItem btnUserTree;

		private SliderItem zoomSlider;

		internal ButtonItem btnZoom;

		internal ButtonItem btnZoom25;

		internal ButtonItem btnZoom50;

		internal ButtonItem btnZoom75;

		internal ButtonItem btnZoom100;

		internal ButtonItem btnZoom150;

		internal ButtonItem btnZoom200;

		internal ButtonItem btnZoom300;

		internal ButtonItem btnZoomTouteLaPage;

		internal ButtonItem btnZoomLargeurDeLaPage;

		private ButtonItem btnFirst;

		private ButtonItem btnPrevious;

		private ButtonItem btnNext;

		private ButtonItem btnLast;

		private LabelItem pageLabel;

		private SpIntegerInput pageNumberUd;

		private ControlContainerItem pageNumberContainer;

		private ButtonItem btnRefresh;

		private ButtonItem btnExport;

		private ButtonItem btnPrint;

		private ButtonItem btnParameters;

		public ReportFilter ReportFilter
		{
			get
			{
				return this.reportFilter;
			}
			set
			{
				// Compares references, so assigning the same filter again does not subscribe
				// twice. The old filter is unhooked before the new one is stored, so only the
				// current filter can trigger a refresh; setting null, as Dispose does, detaches
				// it.
				if ((object)this.reportFilter != (object)value)
				{
					if ((object)this.reportFilter != null)
					{
						this.reportFilter.FilterChanged -= this.ReportFilter_FilterChanged;
					}
					this.reportFilter = value;
					if ((object)this.reportFilter != null)
					{
						this.reportFilter.FilterChanged += this.ReportFilter_FilterChanged;
					}
				}
			}
		}

		public string ReportName => this.reportName;

		public bool ShowTree
		{
			get
			{
				return this.showTree;
			}
			set
			{
				// Acts only on a real change, keeping the button's checked state and the viewer's
				// group-tree panel in step.
				if (this.showTree != value)
				{
					this.showTree = value;
					this.btnUserTree.Checked = value;
					if (this.showTree)
					{
						this.crystalReportViewer.ToolPanelView = ToolPanelViewType.GroupTree;
					}
					else
					{
						this.crystalReportViewer.ToolPanelView = ToolPanelViewType.None;
					}
				}
			}
		}

		public Langue LngId
		{
			get
			{
				return this.lngId;
			}
			set
			{
				this.lngId = value;
			}
		}

		public ParameterFields ReportUserParameters
		{
			get
			{
				return this.reportUserParameters;
			}
			set
			{
				this.reportUserParameters = value;
			}
		}

		public CrystalReportDocument()
		{
			// Handlers are wired after InitializeComponent because the controls exist only then.
			// The designer's French texts and tooltips are then passed through
			// Traduction.TradWord.
			this.InitializeComponent();
			this.AddHandlers();
			this.btnZoomLargeurDeLaPage.Text = Traduction.TradWord(this.btnZoomLargeurDeLaPage.Text);
			this.btnZoomTouteLaPage.Text = Traduction.TradWord(this.btnZoomTouteLaPage.Text);
			this.btnNext.Tooltip = Traduction.TradWord(this.btnNext.Tooltip);
			this.btnPrevious.Tooltip = Traduction.TradWord(this.btnPrevious.Tooltip);
			this.btnLast.Tooltip = Traduction.TradWord(this.btnLast.Tooltip);
			this.btnFirst.Tooltip = Traduction.TradWord(this.btnFirst.Tooltip);
			this.btnUserTree.Tooltip = Traduction.TradWord(this.btnUserTree.Tooltip);
			this.btnRefresh.Tooltip = Traduction.TradWord(this.btnRefresh.Tooltip);
			this.btnExport.Tooltip = Traduction.TradWord(this.btnExport.Tooltip);
			this.btnPrint.Tooltip = Traduction.TradWord(this.btnPrint.Tooltip);
			this.btnParameters.Tooltip = Traduction.TradWord(this.btnParameters.Tooltip);
			this.crystalReportViewer.DisplayToolbar = false;
		}

		public void OpenDocument(ReportCRFull_Row reportRow, Langue lngId, ReportContext callingContext, string reportComments)
		{
			// Opening a second time without CloseDocument throws instead of silently replacing the
			// current report.
			if (this.documentOpened)
			{
				throw new InvalidOperationException("Document déjà ouvert. Appeler 'CloseDocument' avant.");
			}
			this.Cursor = Cursors.WaitCursor;
			this.documentOpened = true;
			this.lngId = lngId;
			this.reportRow = reportRow;
			this.callingContext = callingContext;
			this.reportComments = reportComments;
			if (this.reportRow != null)
			{
				// With a null row, reportFile keeps its previous value. Example: REP_RPT_FILE
				// "Sales.rpt" gives the reportName "Sales".
				this.reportFile = this.reportRow.REP_RPT_FILE.ToString();
			}
			this.reportName = Path.GetFileNameWithoutExtension(this.reportFile);
			// RefreshDocument catches its own exceptions, so the arrow cursor is restored below
			// even when building the report fails.
			this.RefreshDocument();
			this.Cursor = Cursors.Arrow;
		}

		public void CloseDocument()
		{
			if (!this.documentOpened)
			{
				throw new InvalidOperationException("Document pas ouvert. Appeler 'OpenDocument' avant.");
			}
			// Resets every per-document value, the language back to FRANCAIS, and navigation to
			// page 1 of 1 with all page controls disabled.
			this.documentOpened = false;
			this.reportName = null;
			this.reportFile = null;
			this.lngId = Langue.FRANCAIS;
			this.callingContext = null;
			this.reportRow = null;
			this.lastPageNumber = 1;
			this.pageNumberUd.MinValue = 1;
			this.pageNumberUd.MaxValue = 1;
			this.SetPageNumber(1);
			this.btnNext.Enabled = false;
			this.btnLast.Enabled = false;
			this.btnPrevious.Enabled = false;
			this.btnFirst.Enabled = false;
			this.pageNumberUd.Enabled = false;
			// The viewer is detached before the report is closed and disposed, and the table
			// loader is disposed before the report it was built for.
			this.crystalReportViewer.ReportSource = null;
			if (this.reportDocument != null)
			{
				if (this.tableLoader != null)
				{
					this.tableLoader.Dispose();
					this.tableLoader = null;
				}
				if (this.reportDocument.ReportDocument.IsLoaded)
				{
					this.reportDocument.ReportDocument.Close();
				}
				this.reportDocument.Dispose();
				this.reportDocument = null;
			}
		}

		/// <summary>
		/// forceReportParam is true only from the Parameters button and is passed on to
		/// GetDocument; every other caller uses the default false.
		/// </summary>
		public void RefreshDocument(bool forceReportParam = false)
		{
			if (!this.documentOpened)
			{
				throw new InvalidOperationException("Document pas encore ouvert. Appeler 'OpenDocument' avant.");
			}
			this.Cursor = Cursors.WaitCursor;
			try
			{
				// GetDocument takes this collection by ref, so it must exist before the call.
				if (this.ReportUserParameters == null)
				{
					this.ReportUserParameters = new ParameterFields();
				}
				// Detaches the viewer before the old report is closed and disposed below.
				this.crystalReportViewer.ReportSource = null;
				if (this.reportDocument != null)
				{
					if (this.tableLoader != null)
					{
						this.tableLoader.Dispose();
					}
					if (this.reportDocument.ReportDocument.IsLoaded)
					{
						this.reportDocument.ReportDocument.Close();
					}
					this.reportDocument.Dispose();
					this.reportDocument = null;
				}
				// GetDocument may set this to false; the page label is then hidden and the page
				// input's maximum is left as it was.
				bool countPages = true;
				this.reportDocument = SpReportDocument.GetDocument(this.reportRow, this.lngId, this.callingContext, this.reportFilter, forceReportParam, ref this.reportUserParameters, ref countPages);
				// When GetDocument returns null, the viewer is left without a source and no
				// exception is raised.
				if (this.reportDocument != null)
				{
					this.tableLoader = new ReportTableLoader(this.reportDocument, this.reportFilter, this.callingContext, null, this.reportRow);
					this.tableLoader.Load();
					// The comments are written into the report's summary info after its tables are
					// loaded.
					this.reportDocument.ReportDocument.SummaryInfo.ReportComments = this.reportComments;
					this.pageNumberUd.MinValue = 1;
					if (countPages)
					{
						// Asks the format engine for the page count. Example: a 12-page report
						// gives the page input a range of 1 to 12.
						this.lastPageNumber = this.reportDocument.ReportDocument.FormatEngine.GetLastPageNumber(new ReportPageRequestContext());
						this.pageNumberUd.MaxValue = this.lastPageNumber;
						this.pageLabel.Visible = true;
					}
					else
					{
						this.pageLabel.Visible = false;
					}
					this.pageNumberUd.Value = 1;
					this.crystalReportViewer.ReportSource = this.reportDocument.ReportDocument;
					// Forces the following SetPageNumber(1) to run in full; the zoom is then
					// reapplied because the viewer has a new source.
					this.currentPageNumber = 0;
					this.SetPageNumber(1);
					this.crystalReportViewer.Zoom((int)this.currentZoom);
					this.crystalReportViewer.Name = this.reportRow.REP_RPT_FILE.ToString();
				}
			}
			catch (LogOnException ex)
			{
				// A database logon failure is logged and shown but not rethrown.
				Log.WriteLog(ex, "Erreur de login sur le serveur de données pour les rapports : l'utilisateur ou le mot de passe pour se connecter à la base de données est peut-être incorrect.", "", false);
				MessageBox.Show(ex);
			}
			catch (EngineException ex2)
			{
				// Engine errors are logged with their ErrorID and then shown to the user.
				string message = string.Format("Erreur du moteur de rapports ({0}).", ex2.ErrorID);
				Log.WriteLog(ex2, message, "", false);
				MessageBox.Show(ex2);
			}
			catch (Exception ex3)
			{
				// Only this general handler clears the viewer source itself; the finally block
				// restores the cursor in every case.
				this.crystalReportViewer.ReportSource = null;
				Log.WriteLog(ex3, "Erreur lors de l'actualisation du rapport.", "", false);
				MessageBox.Show(ex3);
			}
			finally
			{
				this.Cursor = Cursors.Arrow;
			}
		}

		/// <summary>
		/// Rebuilds the whole report just to apply the new comments, so it throws when no document
		/// is open.
		/// </summary>
		public void ApplyComments(string reportComments)
		{
			this.reportComments = reportComments;
			this.RefreshDocument();
		}

		protected override void Dispose(bool disposing)
		{
			// Releases the report, detaches the filter through its setter and removes all control
			// handlers before the designer components are disposed.
			if (this.documentOpened)
			{
				this.CloseDocument();
			}
			this.ReportFilter = null;
			this.RemoveHandlers();
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void AddHandlers()
		{
			this.pageNumberUd.ValueChanged += this.PageNumberUd_ValueChanged;
			this.crystalReportViewer.Navigate += this.CrystalReportViewer_Navigate;
			this.btnUserTree.Click += this.BtnUserTree_Click;
			this.btnFirst.Click += this.BtnFirst_Click;
			this.btnPrevious.Click += this.BtnPrevious_Click;
			this.btnNext.Click += this.BtnNext_Click;
			this.btnLast.Click += this.BtnLast_Click;
			this.zoomSlider.ValueChanged += this.ZoomSlider_ValueChanged;
			this.btnZoom.Click += this.BtnZoom_Click;
			this.btnZoom25.Click += this.BtnZoom25_Click;
			this.btnZoom50.Click += this.BtnZoom50_Click;
			this.btnZoom75.Click += this.BtnZoom75_Click;
			this.btnZoom100.Click += this.BtnZoom100_Click;
			this.btnZoom150.Click += this.BtnZoom150_Click;
			this.btnZoom200.Click += this.BtnZoom200_Click;
			this.btnZoom300.Click += this.BtnZoom300_Click;
			this.btnZoomTouteLaPage.Click += this.BtnZoomTouteLaPage_Click;
			this.btnZoomLargeurDeLaPage.Click += this.BtnZoomLargeurDeLaPage_Click;
			this.btnRefresh.Click += this.BtnRefresh_Click;
			this.btnExport.Click += this.BtnExport_Click;
			this.btnPrint.Click += this.BtnPrint_Click;
			this.btnParameters.Click += this.BtnParameters_Click;
		}

		private void RemoveHandlers()
		{
			this.pageNumberUd.ValueChanged -= this.PageNumberUd_ValueChanged;
			this.crystalReportViewer.Navigate -= this.CrystalReportViewer_Navigate;
			this.btnUserTree.Click -= this.BtnUserTree_Click;
			this.btnFirst.Click -= this.BtnFirst_Click;
			this.btnPrevious.Click -= this.BtnPrevious_Click;
			this.btnNext.Click -= this.BtnNext_Click;
			this.btnLast.Click -= this.BtnLast_Click;
			this.zoomSlider.ValueChanged -= this.ZoomSlider_ValueChanged;
			this.btnZoom.Click -= this.BtnZoom_Click;
			this.btnZoom25.Click -= this.BtnZoom25_Click;
			this.btnZoom50.Click -= this.BtnZoom50_Click;
			this.btnZoom75.Click -= this.BtnZoom75_Click;
			this.btnZoom100.Click -= this.BtnZoom100_Click;
			this.btnZoom150.Click -= this.BtnZoom150_Click;
			this.btnZoom200.Click -= this.BtnZoom200_Click;
			this.btnZoom300.Click -= this.BtnZoom300_Click;
			this.btnZoomTouteLaPage.Click -= this.BtnZoomTouteLaPage_Click;
			this.btnZoomLargeurDeLaPage.Click -= this.BtnZoomLargeurDeLaPage_Click;
			this.btnRefresh.Click -= this.BtnRefresh_Click;
			this.btnExport.Click -= this.BtnExport_Click;
			this.btnPrint.Click -= this.BtnPrint_Click;
			this.btnParameters.Click -= this.BtnParameters_Click;
		}

		private void CrystalReportViewer_Navigate(object sender, CrystalDecisions.Windows.Forms.NavigateEventArgs e)
		{
			// fromViewer is true so that SetPageNumber does not ask the viewer to move to the page
			// it has just shown.
			this.SetPageNumber(e.NewPageNumber, true);
		}

		private void PageNumberUd_ValueChanged(object sender, EventArgs e)
		{
			// SetPageNumber also writes pageNumberUd.Value, which raises this event again. That
			// nested call ends at once because currentPageNumber already equals the value.
			this.SetPageNumber(this.pageNumberUd.Value);
		}

		private void BtnUserTree_Click(object sender, EventArgs e)
		{
			this.ShowTree = !this.ShowTree;
		}

		private void BtnFirst_Click(object sender, EventArgs e)
		{
			this.crystalReportViewer.ShowFirstPage();
		}

		private void BtnPrevious_Click(object sender, EventArgs e)
		{
			this.crystalReportViewer.ShowPreviousPage();
		}

		private void BtnNext_Click(object sender, EventArgs e)
		{
			this.crystalReportViewer.ShowNextPage();
		}

		private void BtnLast_Click(object sender, EventArgs e)
		{
			this.crystalReportViewer.ShowLastPage();
		}

		private void ZoomSlider_ValueChanged(object sender, EventArgs e)
		{
			// The slider runs from -90 to 90 in steps of 30 and maps to seven fixed zooms. For
			// example, -60 gives 50% and 90 gives 300%. Any value not listed leaves the zoom
			// unchanged.
			switch (this.zoomSlider.Value)
			{
			case -90:
				this.SetZoomValue(ZoomValue.Zoom_25);
				break;
			case -60:
				this.SetZoomValue(ZoomValue.Zoom_50);
				break;
			case -30:
				this.SetZoomValue(ZoomValue.Zoom_75);
				break;
			case 0:
				// SetZoomActivator also moves the slider to 0 for the two fit-to-page modes.
				// Without this test, that move would replace a fit mode with 100%.
				if (this.currentZoom != ZoomValue.Zoom_TouteLaPage && this.currentZoom != ZoomValue.Zoom_LargeurDeLaPage)
				{
					this.SetZoomValue(ZoomValue.Zoom_100);
				}
				break;
			case 30:
				this.SetZoomValue(ZoomValue.Zoom_150);
				break;
			case 60:
				this.SetZoomValue(ZoomValue.Zoom_200);
				break;
			case 90:
				this.SetZoomValue(ZoomValue.Zoom_300);
				break;
			}
		}

		private void BtnZoom_Click(object sender, EventArgs e)
		{
			// Clicking the main zoom button itself returns to 100%.
			this.BtnZoom100_Click(sender, e);
		}

		private void BtnZoom25_Click(object sender, EventArgs e)
		{
			// Each menu item copies its caption onto btnZoom and then applies its zoom; the other
			// item handlers below follow the same pattern.
			this.btnZoom.Text = this.btnZoom25.Text;
			this.SetZoomValue(ZoomValue.Zoom_25);
		}

		private void BtnZoom50_Click(object sender, EventArgs e)
		{
			this.btnZoom.Text = this.btnZoom50.Text;
			this.SetZoomValue(ZoomValue.Zoom_50);
		}

		private void BtnZoom75_Click(object sender, EventArgs e)
		{
			this.btnZoom.Text = this.btnZoom75.Text;
			this.SetZoomValue(ZoomValue.Zoom_75);
		}

		private void BtnZoom100_Click(object sender, EventArgs e)
		{
			this.btnZoom.Text = this.btnZoom100.Text;
			this.SetZoomValue(ZoomValue.Zoom_100);
		}

		private void BtnZoom150_Click(object sender, EventArgs e)
		{
			this.btnZoom.Text = this.btnZoom150.Text;
			this.SetZoomValue(ZoomValue.Zoom_150);
		}

		private void BtnZoom200_Click(object sender, EventArgs e)
		{
			this.btnZoom.Text = this.btnZoom200.Text;
			this.SetZoomValue(ZoomValue.Zoom_200);
		}

		private void BtnZoom300_Click(object sender, EventArgs e)
		{
			this.btnZoom.Text = this.btnZoom300.Text;
			this.SetZoomValue(ZoomValue.Zoom_300);
		}

		private void BtnZoomTouteLaPage_Click(object sender, EventArgs e)
		{
			this.btnZoom.Text = this.btnZoomTouteLaPage.Text;
			this.SetZoomValue(ZoomValue.Zoom_TouteLaPage);
		}

		private void BtnZoomLargeurDeLaPage_Click(object sender, EventArgs e)
		{
			this.btnZoom.Text = this.btnZoomLargeurDeLaPage.Text;
			this.SetZoomValue(ZoomValue.Zoom_LargeurDeLaPage);
		}

		private void BtnRefresh_Click(object sender, EventArgs e)
		{
			this.RefreshDocument();
		}

		private void BtnExport_Click(object sender, EventArgs e)
		{
			// Export and print are handed to the viewer's own dialogs.
			this.crystalReportViewer.ExportReport();
		}

		private void BtnPrint_Click(object sender, EventArgs e)
		{
			this.crystalReportViewer.PrintReport();
		}

		private void BtnParameters_Click(object sender, EventArgs e)
		{
			this.RefreshDocument(forceReportParam: true);
		}

		/// <summary>
		/// Filter changes are ignored while no document is open, so detaching or editing a filter
		/// then does not throw.
		/// </summary>
		private void ReportFilter_FilterChanged(object sender, EventArgs e)
		{
			if (this.documentOpened)
			{
				this.RefreshDocument();
			}
		}

		private void SetZoomValue(ZoomValue desiredZoom)
		{
			// Only a real change continues. currentZoom is set before the slider and menu are
			// updated, so the handlers those updates trigger call back here with the same value
			// and stop, which prevents recursion.
			if (this.currentZoom != desiredZoom)
			{
				this.currentZoom = desiredZoom;
				this.SetZoomActivator(this.currentZoom);
				this.SetZoomButtonText(this.currentZoom);
				this.crystalReportViewer.Zoom((int)this.currentZoom);
			}
		}

		private void SetZoomActivator(ZoomValue e)
		{
			// Both fit modes share slider position 0 with 100%.
			switch (e)
			{
			case ZoomValue.Zoom_TouteLaPage:
				this.zoomSlider.Value = 0;
				break;
			case ZoomValue.Zoom_LargeurDeLaPage:
				this.zoomSlider.Value = 0;
				break;
			case ZoomValue.Zoom_25:
				this.zoomSlider.Value = -90;
				break;
			case ZoomValue.Zoom_50:
				this.zoomSlider.Value = -60;
				break;
			case ZoomValue.Zoom_75:
				this.zoomSlider.Value = -30;
				break;
			case ZoomValue.Zoom_100:
				this.zoomSlider.Value = 0;
				break;
			case ZoomValue.Zoom_150:
				this.zoomSlider.Value = 30;
				break;
			case ZoomValue.Zoom_200:
				this.zoomSlider.Value = 60;
				break;
			case ZoomValue.Zoom_300:
				this.zoomSlider.Value = 90;
				break;
			}
		}

		private void SetZoomButtonText(ZoomValue e)
		{
			// Exactly one menu item ends up checked, the one matching the zoom.
			this.btnZoom25.Checked = (e == ZoomValue.Zoom_25);
			this.btnZoom50.Checked = (e == ZoomValue.Zoom_50);
			this.btnZoom75.Checked = (e == ZoomValue.Zoom_75);
			this.btnZoom100.Checked = (e == ZoomValue.Zoom_100);
			this.btnZoom150.Checked = (e == ZoomValue.Zoom_150);
			this.btnZoom200.Checked = (e == ZoomValue.Zoom_200);
			this.btnZoom300.Checked = (e == ZoomValue.Zoom_300);
			this.btnZoomTouteLaPage.Checked = (e == ZoomValue.Zoom_TouteLaPage);
			this.btnZoomLargeurDeLaPage.Checked = (e == ZoomValue.Zoom_LargeurDeLaPage);
			// The item's click handler is rerun only to copy its caption to btnZoom; its
			// SetZoomValue call does nothing because currentZoom already matches.
			switch (e)
			{
			case ZoomValue.Zoom_TouteLaPage:
				this.BtnZoomTouteLaPage_Click(this, new EventArgs());
				break;
			case ZoomValue.Zoom_LargeurDeLaPage:
				this.BtnZoomLargeurDeLaPage_Click(this, new EventArgs());
				break;
			case ZoomValue.Zoom_25:
				this.BtnZoom25_Click(this, new EventArgs());
				break;
			case ZoomValue.Zoom_50:
				this.BtnZoom50_Click(this, new EventArgs());
				break;
			case ZoomValue.Zoom_75:
				this.BtnZoom75_Click(this, new EventArgs());
				break;
			case ZoomValue.Zoom_100:
				this.BtnZoom100_Click(this, new EventArgs());
				break;
			case ZoomValue.Zoom_150:
				this.BtnZoom150_Click(this, new EventArgs());
				break;
			case ZoomValue.Zoom_200:
				this.BtnZoom200_Click(this, new EventArgs());
				break;
			case ZoomValue.Zoom_300:
				this.BtnZoom300_Click(this, new EventArgs());
				break;
			}
		}

		private void SetPageNumber(int pageNumber)
		{
			// Used for changes made from the toolbar or from code, which should move the viewer
			// when needed.
			this.SetPageNumber(pageNumber, false);
		}

		private void SetPageNumber(int pageNumber, bool fromViewer)
		{
			// Repeating the current page does nothing. This also ends the loop with the
			// pageNumberUd ValueChanged event.
			if (this.currentPageNumber != pageNumber)
			{
				this.currentPageNumber = pageNumber;
				this.pageNumberUd.Value = this.currentPageNumber;
				// The page count is read from the viewer's first child control as a PageView at
				// every page change.
				this.lastPageNumber = ((PageView)this.crystalReportViewer.Controls[0]).GetLastPageNumber();
				// A one-page report is tested first because its single page is both the first and
				// the last page. Example: page 3 of 3 disables Next and Last and sets the label to
				// "3 / 3".
				if (this.lastPageNumber == 1)
				{
					this.btnNext.Enabled = false;
					this.btnLast.Enabled = false;
					this.btnPrevious.Enabled = false;
					this.btnFirst.Enabled = false;
					this.pageNumberUd.Enabled = false;
					this.pageNumberUd.Value = 1;
				}
				else if (this.currentPageNumber == this.lastPageNumber)
				{
					this.btnNext.Enabled = false;
					this.btnLast.Enabled = false;
					this.btnPrevious.Enabled = true;
					this.btnFirst.Enabled = true;
					this.pageNumberUd.Enabled = true;
				}
				else if (this.currentPageNumber == 1)
				{
					this.btnNext.Enabled = true;
					this.btnLast.Enabled = true;
					this.btnPrevious.Enabled = false;
					this.btnFirst.Enabled = false;
					this.pageNumberUd.Enabled = true;
				}
				else
				{
					this.btnNext.Enabled = true;
					this.btnLast.Enabled = true;
					this.btnPrevious.Enabled = true;
					this.btnFirst.Enabled = true;
					this.pageNumberUd.Enabled = true;
				}
				this.pageLabel.Text = this.currentPageNumber.ToString() + " / " + this.lastPageNumber.ToString();
				// The viewer is moved only for requests that did not come from it, and only when
				// it shows a different page.
				if (this.currentPageNumber != this.crystalReportViewer.GetCurrentPageNumber() && !fromViewer)
				{
					this.crystalReportViewer.ShowNthPage(this.currentPageNumber);
				}
			}
		}

		/// <summary>
		/// Designer layout. The viewer's own toolbar, status bar and buttons are hidden in favour
		/// of the two bars, and the slider range of -90 to 90 with step 30 matches the mapping in
		/// ZoomSlider_ValueChanged. The viewer is added before the bars, so WinForms docks the bars
		/// to their edges first and the Fill viewer takes the remaining space.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(CrystalReportDocument));
			this.commonToolbar = new Bar();
			this.pageNumberUd = new SpIntegerInput();
			this.btnExport = new ButtonItem();
			this.btnPrint = new ButtonItem();
			this.btnUserTree = new ButtonItem();
			this.btnFirst = new ButtonItem();
			this.btnPrevious = new ButtonItem();
			this.pageNumberContainer = new ControlContainerItem();
			this.btnNext = new ButtonItem();
			this.btnLast = new ButtonItem();
			this.btnRefresh = new ButtonItem();
			this.statusBar = new Bar();
			this.pageLabel = new LabelItem();
			this.btnZoom = new ButtonItem();
			this.btnZoom25 = new ButtonItem();
			this.btnZoom50 = new ButtonItem();
			this.btnZoom75 = new ButtonItem();
			this.btnZoom100 = new ButtonItem();
			this.btnZoom150 = new ButtonItem();
			this.btnZoom200 = new ButtonItem();
			this.btnZoom300 = new ButtonItem();
			this.btnZoomTouteLaPage = new ButtonItem();
			this.btnZoomLargeurDeLaPage = new ButtonItem();
			this.zoomSlider = new SliderItem();
			this.crystalReportViewer = new CrystalReportViewer();
			this.btnParameters = new ButtonItem();
			((ISupportInitialize)this.commonToolbar).BeginInit();
			this.commonToolbar.SuspendLayout();
			((ISupportInitialize)this.pageNumberUd).BeginInit();
			((ISupportInitialize)this.statusBar).BeginInit();
			this.SuspendLayout();
			this.commonToolbar.AntiAlias = true;
			this.commonToolbar.Controls.Add(this.pageNumberUd);
			this.commonToolbar.Dock = DockStyle.Top;
			this.commonToolbar.Font = new Font("Tahoma", 9f);
			this.commonToolbar.IsMaximized = false;
			this.commonToolbar.Items.AddRange(new BaseItem[10]
			{
				this.btnParameters,
				this.btnExport,
				this.btnPrint,
				this.btnUserTree,
				this.btnFirst,
				this.btnPrevious,
				this.pageNumberContainer,
				this.btnNext,
				this.btnLast,
				this.btnRefresh
			});
			this.commonToolbar.Location = new Point(1, 1);
			this.commonToolbar.Name = "commonToolbar";
			this.commonToolbar.RoundCorners = false;
			this.commonToolbar.Size = new Size(639, 28);
			this.commonToolbar.Stretch = true;
			this.commonToolbar.Style = eDotNetBarStyle.OfficeMobile2014;
			this.commonToolbar.TabIndex = 0;
			this.commonToolbar.TabStop = false;
			this.commonToolbar.Text = "Outils";
			this.pageNumberUd.BackgroundStyle.Class = "DateTimeInputBackground";
			this.pageNumberUd.BackgroundStyle.CornerType = eCornerType.Square;
			this.pageNumberUd.ButtonFreeText.Shortcut = eShortcut.F2;
			this.pageNumberUd.Location = new Point(156, 2);
			this.pageNumberUd.MinValue = 0;
			this.pageNumberUd.Name = "pageNumberUd";
			this.pageNumberUd.ShowUpDown = true;
			this.pageNumberUd.Size = new Size(55, 23);
			this.pageNumberUd.TabIndex = 3;
			this.btnExport.Icon = (Icon)resources.GetObject("btnExport.Icon");
			this.btnExport.Name = "btnExport";
			this.btnExport.Text = "Exporter";
			this.btnExport.Tooltip = "Exporter";
			this.btnPrint.Icon = (Icon)resources.GetObject("btnPrint.Icon");
			this.btnPrint.Name = "btnPrint";
			this.btnPrint.Text = "Imprimer";
			this.btnPrint.Tooltip = "Imprimer";
			this.btnUserTree.BeginGroup = true;
			this.btnUserTree.Icon = (Icon)resources.GetObject("btnUserTree.Icon");
			this.btnUserTree.ImageFixedSize = new Size(19, 19);
			this.btnUserTree.Name = "btnUserTree";
			this.btnUserTree.Text = "Afficher/Masquer l'arbre du rapport";
			this.btnUserTree.Tooltip = "Afficher/Masquer l'arbre du rapport";
			this.btnFirst.BeginGroup = true;
			this.btnFirst.Icon = (Icon)resources.GetObject("btnFirst.Icon");
			this.btnFirst.Name = "btnFirst";
			this.btnFirst.Text = "Première page";
			this.btnFirst.Tooltip = "Première page";
			this.btnPrevious.Icon = (Icon)resources.GetObject("btnPrevious.Icon");
			this.btnPrevious.Name = "btnPrevious";
			this.btnPrevious.Text = "Page précédente";
			this.btnPrevious.Tooltip = "Page précédente";
			this.pageNumberContainer.AllowItemResize = false;
			this.pageNumberContainer.Control = this.pageNumberUd;
			this.pageNumberContainer.MenuVisibility = eMenuVisibility.VisibleAlways;
			this.pageNumberContainer.Name = "pageNumberContainer";
			this.btnNext.Icon = (Icon)resources.GetObject("btnNext.Icon");
			this.btnNext.Name = "btnNext";
			this.btnNext.Text = "Page suivante";
			this.btnNext.Tooltip = "Page suivante";
			this.btnLast.Icon = (Icon)resources.GetObject("btnLast.Icon");
			this.btnLast.Name = "btnLast";
			this.btnLast.Text = "Dernière page";
			this.btnLast.Tooltip = "Dernière page";
			this.btnRefresh.BeginGroup = true;
			this.btnRefresh.Icon = (Icon)resources.GetObject("btnRefresh.Icon");
			this.btnRefresh.Name = "btnRefresh";
			this.btnRefresh.Text = "Actualiser";
			this.btnRefresh.Tooltip = "Actualiser";
			this.statusBar.AntiAlias = true;
			this.statusBar.BarType = eBarType.StatusBar;
			this.statusBar.Dock = DockStyle.Bottom;
			this.statusBar.Font = new Font("Tahoma", 9f);
			this.statusBar.IsMaximized = false;
			this.statusBar.Items.AddRange(new BaseItem[3]
			{
				this.pageLabel,
				this.btnZoom,
				this.zoomSlider
			});
			this.statusBar.Location = new Point(1, 332);
			this.statusBar.Name = "statusBar";
			this.statusBar.RoundCorners = false;
			this.statusBar.Size = new Size(639, 26);
			this.statusBar.Stretch = true;
			this.statusBar.Style = eDotNetBarStyle.OfficeMobile2014;
			this.statusBar.TabIndex = 1;
			this.statusBar.TabStop = false;
			this.statusBar.Text = "crystalReportsBar2";
			this.pageLabel.Name = "pageLabel";
			this.pageLabel.Text = "Page";
			this.btnZoom.ItemAlignment = eItemAlignment.Far;
			this.btnZoom.Name = "btnZoom";
			this.btnZoom.SubItems.AddRange(new BaseItem[9]
			{
				this.btnZoom25,
				this.btnZoom50,
				this.btnZoom75,
				this.btnZoom100,
				this.btnZoom150,
				this.btnZoom200,
				this.btnZoom300,
				this.btnZoomTouteLaPage,
				this.btnZoomLargeurDeLaPage
			});
			this.btnZoom.Tag = "100%";
			this.btnZoom.Text = "100%";
			this.btnZoom25.Name = "btnZoom25";
			this.btnZoom25.Tag = "0";
			this.btnZoom25.Text = "25%";
			this.btnZoom50.Name = "btnZoom50";
			this.btnZoom50.Tag = "1/2";
			this.btnZoom50.Text = "50%";
			this.btnZoom75.Name = "btnZoom75";
			this.btnZoom75.Tag = "75";
			this.btnZoom75.Text = "75%";
			this.btnZoom100.Name = "btnZoom100";
			this.btnZoom100.Tag = "100%";
			this.btnZoom100.Text = "100%";
			this.btnZoom150.Name = "btnZoom150";
			this.btnZoom150.Tag = "150";
			this.btnZoom150.Text = "150%";
			this.btnZoom200.Name = "btnZoom200";
			this.btnZoom200.Tag = "2";
			this.btnZoom200.Text = "200%";
			this.btnZoom300.Name = "btnZoom300";
			this.btnZoom300.Tag = "3";
			this.btnZoom300.Text = "300%";
			this.btnZoomTouteLaPage.Name = "btnZoomTouteLaPage";
			this.btnZoomTouteLaPage.Text = "Toute la page";
			this.btnZoomLargeurDeLaPage.Name = "btnZoomLargeurDeLaPage";
			this.btnZoomLargeurDeLaPage.Text = "Largeur de la page";
			this.zoomSlider.ItemAlignment = eItemAlignment.Far;
			this.zoomSlider.LabelVisible = false;
			this.zoomSlider.Maximum = 90;
			this.zoomSlider.Minimum = -90;
			this.zoomSlider.Name = "zoomSlider";
			this.zoomSlider.Step = 30;
			this.zoomSlider.Text = "Zoom";
			this.zoomSlider.Value = 0;
			this.crystalReportViewer.ActiveViewIndex = -1;
			this.crystalReportViewer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.crystalReportViewer.Cursor = Cursors.Default;
			this.crystalReportViewer.DisplayBackgroundEdge = false;
			this.crystalReportViewer.DisplayStatusBar = false;
			this.crystalReportViewer.DisplayToolbar = false;
			this.crystalReportViewer.Dock = DockStyle.Fill;
			this.crystalReportViewer.EnableToolTips = false;
			this.crystalReportViewer.Location = new Point(1, 29);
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
			this.crystalReportViewer.Size = new Size(639, 303);
			this.crystalReportViewer.TabIndex = 2;
			this.crystalReportViewer.ToolPanelView = ToolPanelViewType.None;
			this.btnParameters.Icon = (Icon)resources.GetObject("btnParameters.Icon");
			this.btnParameters.Name = "btnParameters";
			this.btnParameters.Text = "Paramètres";
			this.btnParameters.Tooltip = "Paramètres";
			this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.Controls.Add(this.crystalReportViewer);
			this.Controls.Add(this.statusBar);
			this.Controls.Add(this.commonToolbar);
			this.Name = "CrystalReportDocument";
			this.Padding = new System.Windows.Forms.Padding(1);
			this.Size = new Size(641, 359);
			((ISupportInitialize)this.commonToolbar).EndInit();
			this.commonToolbar.ResumeLayout(false);
			((ISupportInitialize)this.pageNumberUd).EndInit();
			((ISupportInitialize)this.statusBar).EndInit();
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Explicit interface member that reports the control's own IsDisposed state through
		/// ICrystalReportDocument.
		/// </summary>
		bool ICrystalReportDocument.IsDisposed => base.IsDisposed;
	}
}
