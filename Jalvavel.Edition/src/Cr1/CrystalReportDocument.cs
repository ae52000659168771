/*
 * Hosts a Crystal Reports viewer inside a WinForms user control, with its own toolbar (search,
 * export, print, group tree, page navigation, refresh) and a status bar (page label, zoom menu,
 * zoom slider) that replace the viewer's built-in ones. A caller opens a report with OpenDocument,
 * which records the report row, language, context and comments and then calls RefreshDocument.
 * RefreshDocument builds the report through SpReportDocument.GetDocument, fills its tables with a
 * ReportTableLoader and hands it to the viewer; filter changes, the refresh and search buttons and
 * ApplyComments all go through it too. Page state in fPage_Actuelle and fDerniere_Page is kept in
 * step by remplirLabelFooter, and zoom state in fZoom by SetZoom. OpenDocument throws while a
 * report is open, so CloseDocument must run between two reports; Dispose calls it if needed.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using CrystalDecisions.Windows.Forms;

using DevComponents.DotNetBar;

using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.UI;

using NormeLin.Base;
using Jalvavel.Edition.Enum;
using NormeLin.Plm;

using ElnoRa;
using Jalvavel.Forms;
using Jalvavel.Edition;
using Jalvavel.Edition.Cr0;
using SpControlContainerItem = DevComponents.DotNetBar.ControlContainerItem;
using Traduction = ValvoNia.Base.Traduction;
using SpIntegerInput = ElnoRa.SpIntegerInput;

namespace Jalvavel.Edition.Cr1 {
	[System.ComponentModel.DesignTimeVisible(false)]
	public class CrystalReportDocument : SpUserControl, ICrystalReportDocument {
		#region Champs
		/// <summary>
		/// Filter whose FilterChanged event triggers a refresh while a report is open; the property
		/// setter manages the subscription.
		/// </summary>
		private ReportFilter fReportFilter;
		private SpReportDocument fReportDocument;
		private string fReportName;
		private ReportContext fCallingContext;
		private ReportCRFull_Row fReportRow;
		private ValvoNia.Base.Enums.Langue fLngId;
		private string fReportFileName;
		private bool fShowTree = false;
		/// <summary>
		/// True between OpenDocument and CloseDocument; OpenDocument, CloseDocument,
		/// RefreshDocument and Dispose all check it.
		/// </summary>
		private bool fIsOpen = false;
		/// <summary>
		/// Current zoom level, cast to int when passed to the viewer's Zoom method, and reapplied
		/// after every refresh.
		/// </summary>
		private ZoomValue fZoom = ZoomValue.Zoom_100;
		/// <summary>
		/// Table loader for the current report document; a new one is created on each refresh and
		/// the previous one disposed first.
		/// </summary>
		private ReportTableLoader fLoader;
		private string fReportComments;
		/// <summary>
		/// Passed by ref to SpReportDocument.GetDocument, so the parameter values it returns are
		/// kept and fed back on the next refresh.
		/// </summary>
		private ParameterFields fReportUserParameters;
		/// <summary>
		/// Page count of the current report; -1 until a report is loaded, 1 after CloseDocument.
		/// </summary>
		private int fDerniere_Page = -1;
		/// <summary>
		/// Page shown in the status label; RefreshDocument sets it to 0 so that the next
		/// remplirLabelFooter(1) sees a change and updates the pager.
		/// </summary>
		private int fPage_Actuelle = -1;
		#endregion //Champs

		#region Contrôles
		private System.ComponentModel.IContainer components = null;
		private Bar fbar1;
		private Bar fbar2;
		private CrystalReportViewer fCrystalReportViewer;
		private ButtonItem fbtnVolet;
		private SliderItem sliderItem;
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
		private ButtonItem btnPremierePage;
		private ButtonItem btnPagePrectedent;
		private ButtonItem btnPageSuivante;
		private ButtonItem btnDernierPage;
		private LabelItem lblStatusText;
		private SpIntegerInput bntPageNumber;
		private ControlContainerItem fItemPanelNumericUpDown;
		private ButtonItem fRefreshButtonItem;
		private ButtonItem fbtnExporter;
		private ButtonItem fbtnImprimer;
		private ButtonItem fbtnCherche;
		#endregion //Contrôles

		#region Constructeurs
		/// <summary>
		/// Event handlers are attached only after InitializeComponent, because the controls they
		/// hook into are created there.
		/// </summary>
		public CrystalReportDocument() {
			InitializeComponent();
			AdapterEtatAffichageBouton();
			Traduire();
			fCrystalReportViewer.DisplayToolbar = false;
		}
		#endregion //Constructeurs

		#region Propriétés
		/// <summary>
		/// Unsubscribes from the old filter before subscribing to the new one, so only the current
		/// filter can trigger refreshes; Dispose sets it to null to drop the subscription.
		/// </summary>
		public ReportFilter ReportFilter {
			get { return fReportFilter; }
			set {
				if (fReportFilter != value) {
					if (fReportFilter != null) {
						fReportFilter.FilterChanged -= new EventHandler(ReportFilter_FilterChanged);
					}
					fReportFilter = value;
					if (fReportFilter != null) {
						fReportFilter.FilterChanged += new EventHandler(ReportFilter_FilterChanged);
					}
				}
			}
		}

		public string ReportName {
			get { return fReportName; }
		}

		/// <summary>
		/// Keeps the group-tree button's checked state and the viewer's tool panel in step;
		/// assigning the current value changes nothing.
		/// </summary>
		public bool ShowTree {
			get {
				return fShowTree;
			}
			set {
				if (fShowTree != value) {
					fShowTree = value;
					fbtnVolet.Checked = value;
					if (fShowTree) {
						fCrystalReportViewer.ToolPanelView = ToolPanelViewType.GroupTree;
					}
					else {
						fCrystalReportViewer.ToolPanelView = ToolPanelViewType.None;
					}
				}
			}
		}

		public ValvoNia.Base.Enums.Langue LngId {
			get {
				return fLngId;
			}
			set {
				fLngId = value;
			}
		}

		public ParameterFields ReportUserParameters {
			get { return fReportUserParameters; }
			set { fReportUserParameters = value; }
		}

		/// <summary>
		/// Explicit interface implementation exposing the control's own disposed state.
		/// </summary>
		bool ICrystalReportDocument.IsDisposed {
			get { return base.IsDisposed; }
		}
		#endregion //Propriétés
		#region Méthodes
		/// <summary>
		/// Closes an open report first, so the viewer source is cleared and the report document and
		/// loader are released before the controls are disposed; then detaches the filter and all
		/// control events.
		/// </summary>
		override protected void Dispose(bool disposing) {
			if (fIsOpen) {
				CloseDocument();
			}
			this.ReportFilter = null;
			DetachEvents();
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Méthodes Publiques
		/// <summary>
		/// Throws if a report is already open. When reportRow is null the file name is not read
		/// from it, and Path.GetFileNameWithoutExtension returns null for a null path.
		/// </summary>
		public void OpenDocument(
				ReportCRFull_Row reportRow
				, ValvoNia.Base.Enums.Langue lngId
				, ReportContext callingContext
				, string reportComments) {
			if (fIsOpen) {
				throw new InvalidOperationException("Cannot open report document. " +
					"A report document is already open in this window instance.");
			}
			Cursor = Cursors.WaitCursor;

			// Must be set before RefreshDocument, which throws when no report is open.
			fIsOpen = true;
			fCallingContext = callingContext;
			fLngId = lngId;
			fReportRow = reportRow;
			fReportComments = reportComments;
			if (fReportRow != null) {
				fReportFileName = fReportRow.REP_RPT_FILE.ToString();
			}
			fReportName = Path.GetFileNameWithoutExtension(fReportFileName);

			RefreshDocument();

			Cursor = Cursors.Arrow;
		}

		/// <summary>
		/// Throws if nothing is open. Resets the stored state and disables the pager, then clears
		/// the viewer source before closing and disposing the report document, so the viewer no
		/// longer refers to it.
		/// </summary>
		public void CloseDocument() {
			if (!fIsOpen) {
				throw new InvalidOperationException("Cannot close report document. " +
					"No report document is open in this window instance.");
			}
			fIsOpen = false;
			fCallingContext = null;
			fLngId = ValvoNia.Base.Enums.Langue.FRANCAIS;
			fReportRow = null;
			fReportName = null;
			fReportFileName = null;
			fDerniere_Page = 1;
			bntPageNumber.MinValue = 1;
			bntPageNumber.MaxValue = 1;
			// Updates the label only if the current page differs from 1; the navigation controls
			// are disabled explicitly below in every case.
			remplirLabelFooter(1);
			btnPageSuivante.Enabled = false;
			btnDernierPage.Enabled = false;
			btnPagePrectedent.Enabled = false;
			btnPremierePage.Enabled = false;
			bntPageNumber.Enabled = false;
			fCrystalReportViewer.ReportSource = null;
			if (fReportDocument != null) {
				if (fLoader != null) {
					fLoader.Dispose();
					fLoader = null;
				}
				if (fReportDocument.ReportDocument.IsLoaded) {
					fReportDocument.ReportDocument.Close();
				}
				fReportDocument.Dispose();
				fReportDocument = null;
			}
		}

		/// <summary>
		/// Rebuilds the report from the stored row, language, context, filter and user parameters;
		/// forceReportParam is passed through to GetDocument, and the search button sets it to
		/// true. Logon, engine and other exceptions are logged, shown to the user and not rethrown;
		/// the wait cursor is restored in finally.
		/// </summary>
		public void RefreshDocument(bool forceReportParam = false) {
			if (!fIsOpen) {
				throw new InvalidOperationException("Cannot close report document. " +
					"No report document is open in this window instance.");
			}
			Cursor = Cursors.WaitCursor;
			try {
				if (ReportUserParameters == null) {
					ReportUserParameters = new ParameterFields();
				}
				// The viewer is detached before the old loader and document are disposed, so it
				// never shows a closed document.
				fCrystalReportViewer.ReportSource = null;
				if (fReportDocument != null) {
					if (fLoader != null) {
						fLoader.Dispose();
					}
					if (fReportDocument.ReportDocument.IsLoaded) {
						fReportDocument.ReportDocument.Close();
					}
					fReportDocument.Dispose();
					fReportDocument = null;
				}
				// GetDocument may set this to false through ref; in that case the page count is
				// not recomputed and the status label is hidden.
				bool newDocumentCreated = true;
				fReportDocument = SpReportDocument.GetDocument( fReportRow,
																fLngId,
																fCallingContext, 
																fReportFilter, 
																forceReportParam, 
																ref fReportUserParameters,
																ref newDocumentCreated);
				// A null document leaves the viewer empty with no loader created.
				if (fReportDocument != null) {
					fLoader = new ReportTableLoader(fReportDocument, fReportFilter, fCallingContext, null, fReportRow);
					fLoader.Load();
					fReportDocument.ReportDocument.SummaryInfo.ReportComments = fReportComments;
					bntPageNumber.MinValue = 1;
					if (newDocumentCreated) {
						// Asks the format engine for the last page number; this becomes the upper
						// bound of the page number box.
						fDerniere_Page = fReportDocument.ReportDocument.FormatEngine.GetLastPageNumber(new ReportPageRequestContext());
						bntPageNumber.MaxValue = fDerniere_Page;
						lblStatusText.Visible = true;
						
					}
					else lblStatusText.Visible = false;
					bntPageNumber.Value = 1;

					fCrystalReportViewer.ReportSource = fReportDocument.ReportDocument;
					// With fPage_Actuelle at 0, remplirLabelFooter(1) always recomputes the pager,
					// even when the previous report was also on page 1.
					fPage_Actuelle = 0;
					remplirLabelFooter(1);
					// Reapplies the stored zoom, because the newly attached source starts at the
					// viewer's default.
					fCrystalReportViewer.Zoom((int) fZoom);
					fCrystalReportViewer.Name = fReportRow.REP_RPT_FILE.ToString();
				}
			}
			catch (LogOnException logex) {
				ValvoNia.Base.Log.WriteLog(logex, "CrystalReportDocument.cs RefreshReportDocument()", "", false);
				ElnoRa.Data.MessageBox.Show(logex);
				return;
			}
			catch (EngineException enginex) {
				ValvoNia.Base.Log.WriteLog(enginex);
				ElnoRa.Data.MessageBox.Show(enginex);
				return;
			}
			catch (Exception ex) {
				fCrystalReportViewer.ReportSource = null;
				ValvoNia.Base.Log.WriteLog(ex, "CrystalReportDocument.cs RefreshReportDocument() ", "", false);
				ElnoRa.Data.MessageBox.Show(ex);
				return;
			}
			finally {
				Cursor = Cursors.Arrow;
			}
		}

		/// <summary>
		/// Comments are written into the report's SummaryInfo only during RefreshDocument, so
		/// storing them requires a full refresh.
		/// </summary>
		public void ApplyComments(string reportComments) {
			fReportComments = reportComments;
			RefreshDocument(false);
		}
		#endregion //Méthodes Publiques

		#region Méthodes Privées
		/// <summary>
		/// Wires every toolbar, menu, slider and viewer event. DetachEvents removes the same
		/// handlers with new delegates, which works because delegates compare equal by target and
		/// method, so both lists must be kept in step.
		/// </summary>
		private void AdapterEtatAffichageBouton() {
			bntPageNumber.ValueChanged += new EventHandler(fMiniFormPanelNumericUpDown_ValueChanged);

			fCrystalReportViewer.Navigate += new CrystalDecisions.Windows.Forms.NavigateEventHandler(fCrystalReportViewer_Navigate);

			fRefreshButtonItem.Click += new EventHandler(FRefreshButtonItem_Click);
			fbtnCherche.Click += new EventHandler(FbtnSearchButtonItem_Click);
			fbtnExporter.Click += new EventHandler(fbtnExporter_Click);
			fbtnImprimer.Click += new EventHandler(fbtnImprimer_Click);
			btnZoom100.Click += new EventHandler(fbtnZoom100_Click);
			btnZoom150.Click += new EventHandler(fbtnZoom150_Click);
			btnZoom200.Click += new EventHandler(fbtnZoom200_Click);
			btnZoom300.Click += new EventHandler(fbtnZoom300_Click);
			btnZoom.Click += new EventHandler(fbtnZoom_Click);
			btnZoom25.Click += new EventHandler(fbtnZoom25_Click);
			btnZoom50.Click += new EventHandler(fbtnZoom50_Click);
			btnZoom75.Click += new EventHandler(fbtnZoom75_Click);
			fbtnVolet.Click += new EventHandler(fbtnVolet_Click);
			sliderItem.ValueChanged += new EventHandler(Slider_ValueChanged);
			btnPremierePage.Click += new EventHandler(FirstButtonItem_Click);
			btnPagePrectedent.Click += new EventHandler(fPreviousButtonItem_Click);
			btnPageSuivante.Click += new EventHandler(fNextButtonItem_Click);
			btnDernierPage.Click += new EventHandler(fLastButtonItem_Click);
			btnZoomTouteLaPage.Click += new EventHandler(fbtnZoomTouteLaPage_Click);
			btnZoomLargeurDeLaPage.Click += new EventHandler(fbtnZoomLargeurDeLaPage_Click);
		}

		private void DetachEvents() {
			bntPageNumber.ValueChanged -= new EventHandler(fMiniFormPanelNumericUpDown_ValueChanged);

			fCrystalReportViewer.Navigate -= new CrystalDecisions.Windows.Forms.NavigateEventHandler(fCrystalReportViewer_Navigate);

			fRefreshButtonItem.Click -= new EventHandler(FRefreshButtonItem_Click);
			btnPremierePage.Click -= new EventHandler(FirstButtonItem_Click);
			btnPagePrectedent.Click -= new EventHandler(fPreviousButtonItem_Click);
			btnPageSuivante.Click -= new EventHandler(fNextButtonItem_Click);
			btnDernierPage.Click -= new EventHandler(fLastButtonItem_Click);
			fbtnCherche.Click -= new EventHandler(FbtnSearchButtonItem_Click);
			fbtnImprimer.Click -= new EventHandler(fbtnImprimer_Click);

			btnZoom.Click -= new EventHandler(fbtnZoom_Click);
			btnZoom25.Click -= new EventHandler(fbtnZoom25_Click);
			btnZoom50.Click -= new EventHandler(fbtnZoom50_Click);
			btnZoom75.Click -= new EventHandler(fbtnZoom75_Click);
			btnZoom100.Click -= new EventHandler(fbtnZoom100_Click);
			btnZoom150.Click -= new EventHandler(fbtnZoom150_Click);
			btnZoom200.Click -= new EventHandler(fbtnZoom200_Click);
			btnZoom300.Click -= new EventHandler(fbtnZoom300_Click);
			btnZoomTouteLaPage.Click -= new EventHandler(fbtnZoomTouteLaPage_Click);
			btnZoomLargeurDeLaPage.Click -= new EventHandler(fbtnZoomLargeurDeLaPage_Click);

			sliderItem.ValueChanged -= new EventHandler(Slider_ValueChanged);
			fbtnExporter.Click -= new EventHandler(fbtnExporter_Click);
			fbtnVolet.Click -= new EventHandler(fbtnVolet_Click);
		}

		/// <summary>
		/// Called once from the constructor; replaces each tooltip and zoom label text with its
		/// translation, using the current text as the key.
		/// </summary>
		private void Traduire() {
			fbtnExporter.Tooltip = Traduction.TradWord(fbtnExporter.Tooltip);
			fRefreshButtonItem.Tooltip = Traduction.TradWord(fRefreshButtonItem.Tooltip);
			fbtnVolet.Tooltip = Traduction.TradWord(fbtnVolet.Tooltip);
			btnPremierePage.Tooltip = Traduction.TradWord(btnPremierePage.Tooltip);
			btnPagePrectedent.Tooltip = Traduction.TradWord(btnPagePrectedent.Tooltip);
			btnPageSuivante.Tooltip = Traduction.TradWord(btnPageSuivante.Tooltip);
			btnDernierPage.Tooltip = Traduction.TradWord(btnDernierPage.Tooltip);
			fbtnCherche.Tooltip = Traduction.TradWord(fbtnCherche.Tooltip);
			fbtnImprimer.Tooltip = Traduction.TradWord(fbtnImprimer.Tooltip);
			btnZoomTouteLaPage.Text = Traduction.TradWord(btnZoomTouteLaPage.Text);
			btnZoomLargeurDeLaPage.Text = Traduction.TradWord(btnZoomLargeurDeLaPage.Text);
		}

		/// <summary>
		/// Passes true so that remplirLabelFooter does not ask the viewer to navigate to a page it
		/// is already showing.
		/// </summary>
		private void fCrystalReportViewer_Navigate(object source,CrystalDecisions.Windows.Forms.NavigateEventArgs e) {
			remplirLabelFooter(e.NewPageNumber, true);
		}
		/// <summary>
		/// A page typed into the box reaches the viewer through remplirLabelFooter, which calls
		/// ShowNthPage.
		/// </summary>
		private void fMiniFormPanelNumericUpDown_ValueChanged(object sender, EventArgs e) {
			remplirLabelFooter((int)bntPageNumber.Value);
		}
		private void FRefreshButtonItem_Click(object sender, EventArgs e) {
			RefreshDocument();
		}
		private void fbtnVolet_Click(object sender, EventArgs e) {
			ShowTree = !ShowTree;
		}
		private void FirstButtonItem_Click(object sender, EventArgs e) {
			fCrystalReportViewer.ShowFirstPage();
		}
		private void fPreviousButtonItem_Click(object sender, EventArgs e) {
			fCrystalReportViewer.ShowPreviousPage();
		}
		private void fNextButtonItem_Click(object sender, EventArgs e) {
			fCrystalReportViewer.ShowNextPage();
		}
		private void fLastButtonItem_Click(object sender, EventArgs e) {
			fCrystalReportViewer.ShowLastPage();
		}
		/// <summary>
		/// Maps slider positions (-90 to 90 in steps of 30) to zoom levels; a position between
		/// steps matches no case and does nothing. At 0, whole-page and page-width zoom are kept,
		/// because SetSliderZoom moves the slider to 0 for them and the resulting event would
		/// otherwise reset the zoom to 100%.
		/// </summary>
		private void Slider_ValueChanged(Object sender, EventArgs e) {
			int valeur = sliderItem.Value;
			switch (valeur) {
				case -90:
					SetZoom(ZoomValue.Zoom_25);
					break;
				case -60:
					SetZoom(ZoomValue.Zoom_50);
					break;
				case -30:
					SetZoom(ZoomValue.Zoom_75);
					break;
				case 0:
					if (fZoom != ZoomValue.Zoom_TouteLaPage && fZoom != ZoomValue.Zoom_LargeurDeLaPage) {
						SetZoom(ZoomValue.Zoom_100);
					}
					break;
				case 30:
					SetZoom(ZoomValue.Zoom_150);
					break;
				case 60:
					SetZoom(ZoomValue.Zoom_200);
					break;
				case 90:
					SetZoom(ZoomValue.Zoom_300);
					break;

			}

		}
		/// <summary>
		/// Clicking the zoom menu button itself resets the zoom to 100%.
		/// </summary>
		private void fbtnZoom_Click(object sender, EventArgs e) {
			fbtnZoom100_Click( sender, e);

		}
		/// <summary>
		/// Each zoom menu handler shows the chosen item's text on the menu button, then applies the
		/// level through SetZoom.
		/// </summary>
		private void fbtnZoom25_Click(object sender, EventArgs e) {
			btnZoom.Text = btnZoom25.Text;
			SetZoom(ZoomValue.Zoom_25);
		}
		private void fbtnZoom50_Click(object sender, EventArgs e) {
			btnZoom.Text = btnZoom50.Text;
			SetZoom(ZoomValue.Zoom_50);
		}
		private void fbtnZoom75_Click(object sender, EventArgs e) {
			btnZoom.Text = btnZoom75.Text;
			SetZoom(ZoomValue.Zoom_75);
		}
		private void fbtnZoom100_Click(object sender, EventArgs e) {
			btnZoom.Text = btnZoom100.Text;
			SetZoom(ZoomValue.Zoom_100);
		}
		private void fbtnZoom150_Click(object sender, EventArgs e) {
			btnZoom.Text = btnZoom150.Text;
			SetZoom(ZoomValue.Zoom_150);
		}
		private void fbtnZoom200_Click(object sender, EventArgs e) {
			btnZoom.Text = btnZoom200.Text;
			SetZoom(ZoomValue.Zoom_200);
		}
		private void fbtnZoom300_Click(object sender, EventArgs e) {
			btnZoom.Text = btnZoom300.Text;
			SetZoom(ZoomValue.Zoom_300);
		}
		private void fbtnZoomTouteLaPage_Click(object sender, EventArgs e) {
			btnZoom.Text = btnZoomTouteLaPage.Text;
			SetZoom(ZoomValue.Zoom_TouteLaPage);
		}
		private void fbtnZoomLargeurDeLaPage_Click(object sender, EventArgs e) {
			btnZoom.Text = btnZoomLargeurDeLaPage.Text;
			SetZoom(ZoomValue.Zoom_LargeurDeLaPage);
		}
		private void fbtnExporter_Click(object sender, EventArgs e) {
			fCrystalReportViewer.ExportReport();
		}
		private void fbtnImprimer_Click(object sender, EventArgs e) {
			fCrystalReportViewer.PrintReport();
		}
		private void FbtnSearchButtonItem_Click(object sender, EventArgs e) {
			RefreshDocument(true);
		}
		private void ReportFilter_FilterChanged(object sender, EventArgs e) {
			if (fIsOpen) {
				RefreshDocument();
			}
		}
		/// <summary>
		/// The equality check stops the recursion: UpdateZoomLevelsState calls the matching click
		/// handler, which calls SetZoom again with the value already stored. Example: the slider is
		/// set to 30, giving SetZoom(150). fZoom becomes 150, the slider stays at 30,
		/// fbtnZoom150_Click updates the caption, its inner SetZoom(150) returns at once, and the
		/// viewer zooms to 150.
		/// </summary>
		private void SetZoom(ZoomValue z) {
			if (fZoom != z) {
				fZoom = z;
				SetSliderZoom(fZoom);
				UpdateZoomLevelsState(fZoom);
				fCrystalReportViewer.Zoom((int)fZoom);
			}
		}

		/// <summary>
		/// The branches split on the level's int value. Whole-page and page-width are handled in
		/// the first branch, so their values must stay at or below 50 or the slider will not move
		/// for them.
		/// </summary>
		private void SetSliderZoom(ZoomValue zoom) {
			if ((int) zoom <= 50 ){
				switch (zoom){
					case ZoomValue.Zoom_TouteLaPage:
						sliderItem.Value = 0;
						break;
					case ZoomValue.Zoom_LargeurDeLaPage:
						sliderItem.Value = 0;
						break;
					case ZoomValue.Zoom_25:
						sliderItem.Value = -90;
						break;
					case ZoomValue.Zoom_50:
						sliderItem.Value = -60;
						break;
				}
			}
			else {
				switch (zoom) {
					case ZoomValue.Zoom_75:
						sliderItem.Value = -30;
						break;
					case ZoomValue.Zoom_100:
						sliderItem.Value = 0;
						break;
					case ZoomValue.Zoom_150:
						sliderItem.Value = 30;
						break;
					case ZoomValue.Zoom_200:
						sliderItem.Value = 60;
						break;
					case ZoomValue.Zoom_300:
						sliderItem.Value = 90;
						break;
				}
			}
		}

		/// <summary>
		/// Checks exactly the matching menu item, then calls that item's click handler to update
		/// the menu caption; that handler re-enters SetZoom, which returns because fZoom already
		/// equals z.
		/// </summary>
		private void UpdateZoomLevelsState(ZoomValue z) {
			btnZoom25.Checked = (z == ZoomValue.Zoom_25);
			btnZoom50.Checked = (z == ZoomValue.Zoom_50);
			btnZoom75.Checked = (z == ZoomValue.Zoom_75);
			btnZoom100.Checked = (z == ZoomValue.Zoom_100);
			btnZoom150.Checked = (z == ZoomValue.Zoom_150);
			btnZoom200.Checked = (z == ZoomValue.Zoom_200);
			btnZoom300.Checked = (z == ZoomValue.Zoom_300);
			btnZoomTouteLaPage.Checked = (z == ZoomValue.Zoom_TouteLaPage);
			btnZoomLargeurDeLaPage.Checked = (z == ZoomValue.Zoom_LargeurDeLaPage);

			if ((int) z <= 50) {
				switch (z) {
					case ZoomValue.Zoom_TouteLaPage:
						fbtnZoomTouteLaPage_Click(this, new EventArgs());
						break;
					case ZoomValue.Zoom_LargeurDeLaPage:
						fbtnZoomLargeurDeLaPage_Click(this, new EventArgs());
						break;
					case ZoomValue.Zoom_25:
						fbtnZoom25_Click(this, new EventArgs());
						break;
					case ZoomValue.Zoom_50:
						fbtnZoom50_Click(this, new EventArgs());
						break;
					default:
						break;
				}
			}
			else {
				switch (z) {
					case ZoomValue.Zoom_75:
						fbtnZoom75_Click(this, new EventArgs());
						break;
					case ZoomValue.Zoom_100:
						fbtnZoom100_Click(this, new EventArgs());
						break;
					case ZoomValue.Zoom_150:
						fbtnZoom150_Click(this, new EventArgs());
						break;
					case ZoomValue.Zoom_200:
						fbtnZoom200_Click(this, new EventArgs());
						break;
					case ZoomValue.Zoom_300:
						fbtnZoom300_Click(this, new EventArgs());
						break;
					default:
						break;
				}
			}
		}
		/// <summary>
		/// Used for changes that do not come from the viewer, so the viewer is moved to the
		/// requested page if needed.
		/// </summary>
		private void remplirLabelFooter(int value) {
			remplirLabelFooter(value, false);
		}
		/// <summary>
		/// Does nothing when the page has not changed. Otherwise it reads the page count from the
		/// viewer's first child control, cast to PageView. With one page every navigation control
		/// is disabled; on the last page only forward navigation is disabled; on page 1 only
		/// backward navigation is disabled. Example: a 5-page report with 3 typed in the box
		/// enables all four buttons, shows "3 sur 5" and calls ShowNthPage(3).
		/// </summary>
		private void remplirLabelFooter(int value, bool depuisVisionneuse) {
			/*
			 * Code pour savoir si la page a changer
			 */
			if (fPage_Actuelle != value) {
				fPage_Actuelle = value;

				// Setting the box can raise ValueChanged and re-enter this method with the same
				// page, which the check above then ignores.
				bntPageNumber.Value = fPage_Actuelle;
				fDerniere_Page = ((PageView)fCrystalReportViewer.Controls[0]).GetLastPageNumber();

				if (fDerniere_Page == 1) {
					btnPageSuivante.Enabled = false;
					btnDernierPage.Enabled = false;
					btnPagePrectedent.Enabled = false;
					btnPremierePage.Enabled = false;
					bntPageNumber.Enabled = false;
					// A single-page report forces the box back to 1 whatever value was requested.
					bntPageNumber.Value = 1;
				}
				else if (fPage_Actuelle == fDerniere_Page) {
					btnPageSuivante.Enabled = false;
					btnDernierPage.Enabled = false;
					btnPagePrectedent.Enabled = true;
					btnPremierePage.Enabled = true;
					bntPageNumber.Enabled = true;
				}
				else if (fPage_Actuelle == 1) {
					btnPageSuivante.Enabled = true;
					btnDernierPage.Enabled = true;
					btnPagePrectedent.Enabled = false;
					btnPremierePage.Enabled = false;
					bntPageNumber.Enabled = true;
				}
				else {
					btnPageSuivante.Enabled = true;
					btnDernierPage.Enabled = true;
					btnPagePrectedent.Enabled = true;
					btnPremierePage.Enabled = true;
					bntPageNumber.Enabled = true;
				}

				lblStatusText.Text = fPage_Actuelle.ToString().Trim() + " sur " + fDerniere_Page.ToString().Trim();

				if (fPage_Actuelle != fCrystalReportViewer.GetCurrentPageNumber() && !depuisVisionneuse) {
					fCrystalReportViewer.ShowNthPage(fPage_Actuelle);
				}
			}
		}

		/// <summary>
		/// Builds the layout: the toolbar docks at the top, the status bar with label, zoom menu
		/// and slider at the bottom, and the viewer fills the rest with all its own buttons and
		/// bars hidden. The slider range of -90 to 90 in steps of 30 matches the cases in
		/// Slider_ValueChanged and SetSliderZoom.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CrystalReportDocument));
			this.fbar1 = new Bar();
			this.bntPageNumber = new SpIntegerInput();
			this.fbtnExporter = new ButtonItem();
			this.fbtnImprimer = new ButtonItem();
			this.fbtnVolet = new ButtonItem();
			this.btnPremierePage = new ButtonItem();
			this.btnPagePrectedent = new ButtonItem();
			this.fItemPanelNumericUpDown = new ControlContainerItem();
			this.btnPageSuivante = new ButtonItem();
			this.btnDernierPage = new ButtonItem();
			this.fRefreshButtonItem = new ButtonItem();
			this.fbar2 = new Bar();
			this.lblStatusText = new LabelItem();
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
			this.sliderItem = new SliderItem();
			this.fCrystalReportViewer = new CrystalReportViewer();
			this.fbtnCherche = new ButtonItem();
			((System.ComponentModel.ISupportInitialize)(this.fbar1)).BeginInit();
			this.fbar1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.bntPageNumber)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.fbar2)).BeginInit();
			this.SuspendLayout();
			// 
			// fbar1
			// 
			this.fbar1.AntiAlias = true;
			this.fbar1.Controls.Add(this.bntPageNumber);
			this.fbar1.Dock = System.Windows.Forms.DockStyle.Top;
			this.fbar1.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont.FontFamily, 9F);
			this.fbar1.IsMaximized = false;
			this.fbar1.Items.AddRange(new BaseItem[] {
				this.fbtnCherche,
				this.fbtnExporter,
				this.fbtnImprimer,
				this.fbtnVolet,
				this.btnPremierePage,
				this.btnPagePrectedent,
				this.fItemPanelNumericUpDown,
				this.btnPageSuivante,
				this.btnDernierPage,
				this.fRefreshButtonItem});
			this.fbar1.Location = new System.Drawing.Point(1, 1);
			this.fbar1.Name = "fbar1";
			this.fbar1.RoundCorners = false;
			this.fbar1.Size = new System.Drawing.Size(639, 28);
			this.fbar1.Stretch = true;
			this.fbar1.Style = eDotNetBarStyle.StyleManagerControlled;
			this.fbar1.TabIndex = 0;
			this.fbar1.TabStop = false;
			this.fbar1.Text = "";
			// 
			// bntPageNumber
			// 
			this.bntPageNumber.BackgroundStyle.Class = "";
			this.bntPageNumber.BackgroundStyle.CornerType = eCornerType.Square;
			this.bntPageNumber.ButtonFreeText.Shortcut = eShortcut.F2;
			this.bntPageNumber.Location = new System.Drawing.Point(156, 2);
			this.bntPageNumber.MinValue = 0;
			this.bntPageNumber.Name = "bntPageNumber";
			this.bntPageNumber.ShowUpDown = true;
			this.bntPageNumber.Size = new System.Drawing.Size(55, 23);
			this.bntPageNumber.TabIndex = 3;
			// 
			// fbtnExporter
			// 
			this.fbtnExporter.Icon = ((System.Drawing.Icon)(resources.GetObject("fbtnExporter.Icon")));
			this.fbtnExporter.Name = "fbtnExporter";
			this.fbtnExporter.Text = "";
			this.fbtnExporter.Tooltip = "";
			// 
			// fbtnImprimer
			// 
			this.fbtnImprimer.Icon = ((System.Drawing.Icon)(resources.GetObject("fbtnImprimer.Icon")));
			this.fbtnImprimer.Name = "fbtnImprimer";
			this.fbtnImprimer.Text = "";
			this.fbtnImprimer.Tooltip = "";
			// 
			// fbtnVolet
			// 
			this.fbtnVolet.BeginGroup = true;
			this.fbtnVolet.Icon = ((System.Drawing.Icon)(resources.GetObject("fbtnVolet.Icon")));
			this.fbtnVolet.ImageFixedSize = new System.Drawing.Size(19, 19);
			this.fbtnVolet.Name = "fbtnVolet";
			this.fbtnVolet.Text = "";
			this.fbtnVolet.Tooltip = "";
			// 
			// btnPremierePage
			// 
			this.btnPremierePage.BeginGroup = true;
			this.btnPremierePage.Icon = ((System.Drawing.Icon)(resources.GetObject("btnPremierePage.Icon")));
			this.btnPremierePage.Name = "btnPremierePage";
			this.btnPremierePage.Text = "";
			this.btnPremierePage.Tooltip = "";
			// 
			// btnPagePrectedent
			// 
			this.btnPagePrectedent.Icon = ((System.Drawing.Icon)(resources.GetObject("btnPagePrectedent.Icon")));
			this.btnPagePrectedent.Name = "btnPagePrectedent";
			this.btnPagePrectedent.Text = "";
			this.btnPagePrectedent.Tooltip = "";
			// 
			// fItemPanelNumericUpDown
			// 
			this.fItemPanelNumericUpDown.AllowItemResize = false;
			this.fItemPanelNumericUpDown.Control = this.bntPageNumber;
			this.fItemPanelNumericUpDown.MenuVisibility = eMenuVisibility.VisibleAlways;
			this.fItemPanelNumericUpDown.Name = "fItemPanelNumericUpDown";
			// 
			// btnPageSuivante
			// 
			this.btnPageSuivante.Icon = ((System.Drawing.Icon)(resources.GetObject("btnPageSuivante.Icon")));
			this.btnPageSuivante.Name = "btnPageSuivante";
			this.btnPageSuivante.Text = "";
			this.btnPageSuivante.Tooltip = "";
			// 
			// btnDernierPage
			// 
			this.btnDernierPage.Icon = ((System.Drawing.Icon)(resources.GetObject("btnDernierPage.Icon")));
			this.btnDernierPage.Name = "btnDernierPage";
			this.btnDernierPage.Text = "";
			this.btnDernierPage.Tooltip = "";
			// 
			// fRefreshButtonItem
			// 
			this.fRefreshButtonItem.BeginGroup = true;
			this.fRefreshButtonItem.Icon = ((System.Drawing.Icon)(resources.GetObject("fRefreshButtonItem.Icon")));
			this.fRefreshButtonItem.Name = "fRefreshButtonItem";
			this.fRefreshButtonItem.Text = "";
			this.fRefreshButtonItem.Tooltip = "";
			// 
			// fbar2
			// 
			this.fbar2.AntiAlias = true;
			this.fbar2.BarType = eBarType.StatusBar;
			this.fbar2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.fbar2.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont.FontFamily, 9F);
			this.fbar2.IsMaximized = false;
			this.fbar2.Items.AddRange(new BaseItem[] {
				this.lblStatusText,
				this.btnZoom,
				this.sliderItem});
			this.fbar2.Location = new System.Drawing.Point(1, 332);
			this.fbar2.Name = "fbar2";
			this.fbar2.RoundCorners = false;
			this.fbar2.Size = new System.Drawing.Size(639, 26);
			this.fbar2.Stretch = true;
			this.fbar2.Style = eDotNetBarStyle.StyleManagerControlled;
			this.fbar2.TabIndex = 1;
			this.fbar2.TabStop = false;
			this.fbar2.Text = "";
			// 
			// lblStatusText
			// 
			this.lblStatusText.Name = "lblStatusText";
			this.lblStatusText.Text = "";
			// 
			// btnZoom
			// 
			this.btnZoom.ItemAlignment = eItemAlignment.Far;
			this.btnZoom.Name = "btnZoom";
			this.btnZoom.SubItems.AddRange(new BaseItem[] {
				this.btnZoom25,
				this.btnZoom50,
				this.btnZoom75,
				this.btnZoom100,
				this.btnZoom150,
				this.btnZoom200,
				this.btnZoom300,
				this.btnZoomTouteLaPage,
				this.btnZoomLargeurDeLaPage});
			this.btnZoom.Tag = "";
			this.btnZoom.Text = "";
			// 
			// btnZoom25
			// 
			this.btnZoom25.Name = "btnZoom25";
			this.btnZoom25.Tag = "";
			this.btnZoom25.Text = "";
			// 
			// btnZoom50
			// 
			this.btnZoom50.Name = "btnZoom50";
			this.btnZoom50.Tag = "";
			this.btnZoom50.Text = "";
			// 
			// btnZoom75
			// 
			this.btnZoom75.Name = "btnZoom75";
			this.btnZoom75.Tag = "";
			this.btnZoom75.Text = "";
			// 
			// btnZoom100
			// 
			this.btnZoom100.Name = "btnZoom100";
			this.btnZoom100.Tag = "";
			this.btnZoom100.Text = "";
			// 
			// btnZoom150
			// 
			this.btnZoom150.Name = "btnZoom150";
			this.btnZoom150.Tag = "";
			this.btnZoom150.Text = "";
			// 
			// btnZoom200
			// 
			this.btnZoom200.Name = "btnZoom200";
			this.btnZoom200.Tag = "";
			this.btnZoom200.Text = "";
			// 
			// btnZoom300
			// 
			this.btnZoom300.Name = "btnZoom300";
			this.btnZoom300.Tag = "";
			this.btnZoom300.Text = "";
			// 
			// btnZoomTouteLaPage
			// 
			this.btnZoomTouteLaPage.Name = "btnZoomTouteLaPage";
			this.btnZoomTouteLaPage.Text = "";
			// 
			// btnZoomLargeurDeLaPage
			// 
			this.btnZoomLargeurDeLaPage.Name = "btnZoomLargeurDeLaPage";
			this.btnZoomLargeurDeLaPage.Text = "";
			// 
			// sliderItem
			// 
			this.sliderItem.ItemAlignment = eItemAlignment.Far;
			this.sliderItem.LabelVisible = false;
			this.sliderItem.Maximum = 90;
			this.sliderItem.Minimum = -90;
			this.sliderItem.Name = "sliderItem";
			this.sliderItem.Step = 30;
			this.sliderItem.Text = "";
			this.sliderItem.Value = 0;
			// 
			// fCrystalReportViewer
			// 
			this.fCrystalReportViewer.ActiveViewIndex = -1;
			this.fCrystalReportViewer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.fCrystalReportViewer.Cursor = System.Windows.Forms.Cursors.Default;
			this.fCrystalReportViewer.DisplayBackgroundEdge = false;
			this.fCrystalReportViewer.DisplayStatusBar = false;
			this.fCrystalReportViewer.DisplayToolbar = false;
			this.fCrystalReportViewer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.fCrystalReportViewer.EnableToolTips = false;
			this.fCrystalReportViewer.Location = new System.Drawing.Point(1, 29);
			this.fCrystalReportViewer.Name = "fCrystalReportViewer";
			this.fCrystalReportViewer.ShowCloseButton = false;
			this.fCrystalReportViewer.ShowExportButton = false;
			this.fCrystalReportViewer.ShowGotoPageButton = false;
			this.fCrystalReportViewer.ShowGroupTreeButton = false;
			this.fCrystalReportViewer.ShowPageNavigateButtons = false;
			this.fCrystalReportViewer.ShowParameterPanelButton = false;
			this.fCrystalReportViewer.ShowPrintButton = false;
			this.fCrystalReportViewer.ShowRefreshButton = false;
			this.fCrystalReportViewer.ShowTextSearchButton = false;
			this.fCrystalReportViewer.ShowZoomButton = false;
			this.fCrystalReportViewer.Size = new System.Drawing.Size(639, 303);
			this.fCrystalReportViewer.TabIndex = 2;
			this.fCrystalReportViewer.ToolPanelView = ToolPanelViewType.None;
			// 
			// fbtnCherche
			// 
			this.fbtnCherche.Icon = ((System.Drawing.Icon)(resources.GetObject("fbtnCherche.Icon")));
			this.fbtnCherche.Name = "fbtnCherche";
			this.fbtnCherche.Text = "";
			this.fbtnCherche.Tooltip = "";
			// 
			// CrystalReportDocument
			// 
			this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.Controls.Add(this.fCrystalReportViewer);
			this.Controls.Add(this.fbar2);
			this.Controls.Add(this.fbar1);
			this.Name = "CrystalReportDocument";
			this.Padding = new System.Windows.Forms.Padding(1);
			this.Size = new System.Drawing.Size(641, 359);
			((System.ComponentModel.ISupportInitialize)(this.fbar1)).EndInit();
			this.fbar1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.bntPageNumber)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.fbar2)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion //Méthodes Privées
		#endregion //Méthodes
	}//CrystalReportDocument
}
