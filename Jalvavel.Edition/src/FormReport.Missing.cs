// The report screen, which no part holds: written from its manager (FormReportManager), with only the controls the
// manager touches (the report list in its dock tab, the dock manager and its fill site for the report tabs, the
// comment box, the selection, export, filter, weight and about buttons, the print dialog and the export worker); no layout.
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Jalvavel.Forms.Data;

namespace Jalvavel.Edition
{
    [DesignTimeVisible(false)]
    public class FormReport : FormStandard
    {
        internal DotNetBarManager reportBarManager;
        internal DockSite fillDockSite;
        internal DockSite leftDockSite;
        internal Bar barReportList;
        internal DockContainerItem reportDockContainerItem;
        internal PanelDockContainer pnlReportList;
        internal ListViewForReport lvReport;
        internal RichTextBox rtbComments;
        internal BackgroundWorker bgwExecuteAction;
        internal PrintDialog pdPrintDocument;
        internal Bar barActions;
        internal ButtonItem btnFiltre;
        internal ButtonItem btnComments;
        internal ButtonItem btnApplyComments;
        internal ButtonItem btnSelectAll;
        internal ButtonItem btnDeselectAll;
        internal ButtonItem btnInverseSelection;
        internal ButtonItem btnAbout;
        internal ButtonItem btnExcel;
        internal ButtonItem btnWord;
        internal ButtonItem btnPdf;
        internal ButtonItem btnPrint;
        internal ButtonItem btnSetWeight;
        internal ButtonItem btnSetWeightNet;
        internal ButtonItem btnSetWeightGross;
        internal ButtonItem btnSetWeightCAD;
        internal ButtonItem btnSetWeightCustomer;

        public FormReport()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            reportBarManager = new DotNetBarManager();
            fillDockSite = new DockSite { Name = "fillDockSite", Dock = DockStyle.Fill };
            leftDockSite = new DockSite { Name = "leftDockSite", Dock = DockStyle.Left };
            lvReport = new ListViewForReport { Name = "lvReport", CheckBoxes = true, View = View.Details, Dock = DockStyle.Fill };
            pnlReportList = new PanelDockContainer { Name = "pnlReportList" };
            pnlReportList.Controls.Add(lvReport);
            reportDockContainerItem = new DockContainerItem("reportDockContainerItem") { Name = "reportDockContainerItem", Control = pnlReportList };
            barReportList = new Bar { Name = "barReportList", LayoutType = eLayoutType.DockContainer };
            barReportList.Controls.Add(pnlReportList);
            barReportList.Items.Add(reportDockContainerItem);
            leftDockSite.Controls.Add(barReportList);
            reportBarManager.FillDockSite = fillDockSite;
            reportBarManager.LeftDockSite = leftDockSite;
            rtbComments = new RichTextBox { Name = "rtbComments", Dock = DockStyle.Bottom };
            bgwExecuteAction = new BackgroundWorker { WorkerReportsProgress = true };
            pdPrintDocument = new PrintDialog { AllowSomePages = true, UseEXDialog = true };
            btnFiltre = new ButtonItem { Name = "btnFiltre" };
            btnComments = new ButtonItem { Name = "btnComments" };
            btnApplyComments = new ButtonItem { Name = "btnApplyComments" };
            btnSelectAll = new ButtonItem { Name = "btnSelectAll" };
            btnDeselectAll = new ButtonItem { Name = "btnDeselectAll" };
            btnInverseSelection = new ButtonItem { Name = "btnInverseSelection" };
            btnAbout = new ButtonItem { Name = "btnAbout" };
            btnExcel = new ButtonItem { Name = "btnExcel" };
            btnWord = new ButtonItem { Name = "btnWord" };
            btnPdf = new ButtonItem { Name = "btnPdf" };
            btnPrint = new ButtonItem { Name = "btnPrint" };
            btnSetWeight = new ButtonItem { Name = "btnSetWeight" };
            btnSetWeightNet = new ButtonItem { Name = "btnSetWeightNet" };
            btnSetWeightGross = new ButtonItem { Name = "btnSetWeightGross" };
            btnSetWeightCAD = new ButtonItem { Name = "btnSetWeightCAD" };
            btnSetWeightCustomer = new ButtonItem { Name = "btnSetWeightCustomer" };
            btnSetWeight.SubItems.AddRange(new BaseItem[] { btnSetWeightNet, btnSetWeightGross, btnSetWeightCAD, btnSetWeightCustomer });
            btnComments.SubItems.Add(btnApplyComments);
            barActions = new Bar { Name = "barActions", Dock = DockStyle.Top };
            barActions.Items.AddRange(new BaseItem[] { btnFiltre, btnSelectAll, btnDeselectAll, btnInverseSelection, btnExcel, btnWord, btnPdf, btnPrint, btnSetWeight, btnComments, btnAbout });
            Controls.Add(fillDockSite);
            Controls.Add(rtbComments);
            Controls.Add(leftDockSite);
            Controls.Add(barActions);
            Name = "FormReport";
        }
    }
}
