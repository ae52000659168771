/*
 * Declares the controls of a Windows Forms window: grids, list views, text boxes, buttons and
 * panels spread over tabs of a tab control, with binding sources that feed the grids. The
 * constructor builds the control tree through InitializeComponent before the form is used. Dispose
 * releases the designer component container first and then lets the base form release its handle
 * and child controls. Most controls are internal, so other code in the same assembly can reach
 * them directly.
 */
using System.ComponentModel;
using System.Windows.Forms;
using ElnoRa.Data.Alridex;
using ValvoNia.UI;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Analysis;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Validator;
using ElnoRa;
using PeriodSelector = ElnoRa.Data.Alridex.Plan.PeriodSelector;
using SpDateTimeInput = ElnoRa.SpDateTimeInput;

namespace Jalvavel.Forms.Plm.Feedback
{
    [DesignTimeVisible(false)]
    public partial class FormFixMissmatch : FormStandard
    {
        /// <summary>
        /// Holds the non-visual components the designer registers, such as image lists and binding
        /// sources, so that Dispose can release them together; it stays null if nothing was
        /// registered.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Internal, like most controls here, so code elsewhere in the assembly can read and drive
        /// it; renaming or making it private would break any such code.
        /// </summary>
        internal PeriodSelector periodSelector;

        private LabelX lblDiaInfo;

        internal DataGridViewX dgvxMissmatchSummary;

        private GroupPanel pnlMatch;

        internal PanelEx pnlMatchProjects;

        internal SpListViewEx lveUnmatched;

        internal SpListViewEx lvePossibleMatch;

        private ColumnHeader lvcSugg;

        private LabelX lblSuggestionBtm;

        internal ElnoRa.Data.DBSearchTextBox dbstbMulti;

        internal ButtonX btnAddSuggestion;

        internal GroupPanel gpFix;

        internal ColumnHeader lvcMMDiscardCaption;

        internal ImageList ilUnmatched;

        internal ColumnHeader lvcEndDate;

        internal ColumnHeader lvcSuggestedCaption;

        internal ImageList ilSuggestions;

        private ContextMenuBar contextMenuBar1;

        internal ButtonItem ctxBtnDateV;

        internal ButtonX btnDiscardAll;

        private LabelX lblPossibleMatches;

        private LabelX labelX7;

        private LabelX lblMultiSummary;

        private LabelX labelX6;

        private LabelX labelX1;

        private LabelX labelX5;

        private LabelX labelX2;

        private LabelX labelX4;

        private LabelX labelX3;

        private LabelX labelX8;

        private SuperTabControlPanel superTabControlPanel1;

        private SuperTabControlPanel superTabControlPanel2;

        /// <summary>
        /// This grid and its binding source work as a pair: rows shown in dgvRawFeedback come from
        /// whatever data source is assigned to bsRawFeedback.
        /// </summary>
        internal SP_DataGridView dgvRawFeedback;

        internal BindingSource bsRawFeedback;

        internal ElnoRa.Data.DBSearchTextBox dbstbWsWithQrt;

        internal ButtonX btnRefresh;

        private PanelEx pnlBar;

        private LabelX lblBarDetails;

        internal Bar bar1;

        internal LabelX lblFilters;

        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;

        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;

        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;

        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn42;

        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn43;

        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn44;

        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn45;

        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;

        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;

        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn41;

        private ItemContainer itemContainer1;

        internal ButtonItem btnShowErrors;

        internal ButtonItem btnShowManual;

        internal ButtonItem btnShowGood;

        /// <summary>
        /// The Remonte text boxes and the Expect text boxes below form parallel sets for length,
        /// treatment, material and profile, so related values can be shown side by side.
        /// </summary>
        internal SPTextBox tbRemonteLen;

        internal SPTextBox tbRemonteTrt;

        internal SPTextBox tbRemonteMat;

        internal SPTextBox tbRemontePrf;

        internal SPTextBox tbRemonteWS;

        internal SPTextBox tbRemonteSummary;

        internal PanelEx pnlMainGrid;

        internal PanelEx pnlBarDetails;

        internal GroupPanel gpInfoBar;

        internal LabelX labelX14;

        internal LabelX labelX13;

        internal LabelX labelX12;

        internal LabelX labelX11;

        internal LabelX labelX10;

        internal LabelX labelX9;

        internal SPTextBox tbExpectMat;

        internal SPTextBox tbExpectLen;

        internal SPTextBox tbExpectPrf;

        internal SPTextBox tbExpectTrt;

        private Panel panel1;

        private Panel panel5;

        private Panel panel3;

        private Panel panel4;

        private Panel panel2;

        private Panel panel6;

        internal CollapsibleSplitContainer collapsibleSplitContainer1;

        internal ImageList ilLargeIcons;

        internal WarningBox wbDiaBox;

        /// <summary>
        /// The tab control hosts the separate panels declared as SuperTabControlPanel fields; each
        /// SuperTabItem field is one of its tabs.
        /// </summary>
        internal SuperTabControl stcMain;

        internal SuperTabItem stiConsolide;

        internal SuperTabItem stiConsistence;

        internal LabelX lblMaterial;

        internal LabelX lblProfile;

        internal ElnoRa.Data.DBSearchTextBox dbstbFixMaterial;

        internal ElnoRa.Data.DBSearchTextBox dbstbFixProfile;

        internal GroupPanel gpFixPrfMat;

        internal ButtonX btnFixPrfMat;

        internal Highlighter highlighter;

        internal PanelEx pnlTopFilters;

        internal GroupPanel gpValManualBar;

        private LabelX labelX24;

        internal ButtonX btnValManBar;

        internal GroupPanel gpWarningIncompleteConsolid;

        private LabelX labelX26;

        internal Panel pnlValManualBar;

        internal Panel pnlWarningIncompleteConsolid;

        internal Panel pnlFixPrfMat;

        internal FeedbackBarDetailViewer feedbackBarDetailViewer;

        internal Panel pnlMakeManual;

        internal GroupPanel gpMakeManual;

        private LabelX labelX28;

        internal ButtonX btnMakeManual;

        internal Panel pnlBuildBar;

        internal GroupPanel gpBuildBar;

        private LabelX labelX29;

        internal ButtonX btnBuildBar;

        private LabelX labelX27;

        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;

        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;

        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;

        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn9;

        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn10;

        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn14;

        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn15;

        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn16;

        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn17;

        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn18;

        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn19;

        internal LabelX lblFixDate;

        internal SpDateTimeInput dtiFixEndDate;

        internal Panel pnlIgnoreBar;

        internal GroupPanel gpIgnoreNesting;

        private LabelX labelX23;

        internal ButtonX btnIgnoreBar;

        internal Panel pnlWarningNotFixable;

        internal GroupPanel gpWarningNotFixable;

        private LabelX labelX25;

        private SuperTabControlPanel superTabPanelPlanning;

        /// <summary>
        /// The fields ending in FFE repeat the grid, filter bar, detail text boxes and action
        /// panels declared earlier, giving a second tab its own independent set of controls;
        /// changes to one set do not affect the other.
        /// </summary>
        internal PanelEx pnlMainGridFFE;

        internal PanelEx pnlBarDetailsFFE;

        internal Panel pnlIgnoreBarFFE;

        internal GroupPanel gpInfoBarFFE;

        /// <summary>
        /// The fully qualified type name refers to the same WarningBox type as wbDiaBox, because
        /// that namespace is also imported above.
        /// </summary>
        internal DevComponents.DotNetBar.Controls.WarningBox wbDiaBoxFFE;

        internal CollapsibleSplitContainer collapsibleSplitContainer2;

        internal SPTextBox tbRemonteLenFFE;

        private Panel panel13;

        internal SPTextBox tbRemonteTrtFFE;

        private Panel panel8;

        internal SPTextBox tbRemonteMatFFE;

        private Panel panel9;

        internal SPTextBox tbRemontePrfFFE;

        internal SPTextBox tbExpectLenFFE;

        private Panel panel10;

        internal SPTextBox tbExpectTrtFFE;

        private Panel panel7;

        internal SPTextBox tbExpectMatFFE;

        private Panel panel11;

        internal SPTextBox tbExpectPrfFFE;

        internal LabelX labelX30;

        internal LabelX labelX31;

        internal LabelX labelX32;

        internal LabelX labelX33;

        internal LabelX labelX34;

        internal LabelX labelX35;

        internal SPTextBox tbRemonteWSFFE;

        internal SPTextBox tbRemonteSummaryFFE;

        internal SP_DataGridView dgvRawFeedbackFFE;

        internal PanelEx pnlTopFiltersFFE;

        internal Bar bar2;

        private ItemContainer itemContainer2;

        internal LabelX lblFiltersFFE;

        private PanelEx panel15;

        internal ButtonX btnRefreshFFE;

        internal ElnoRa.Data.DBSearchTextBox dbstbWsWithQrtFFE;

        private LabelX labelX29FFE;

        internal SuperTabItem stiConsistenceFFE;

        /// <summary>
        /// Binding source for dgvRawFeedbackFFE, kept separate from bsRawFeedback so the two grids
        /// can show different rows.
        /// </summary>
        internal BindingSource bsFeedbackFbkError;

        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn20;

        internal ButtonItem btnShowErrorsFFE;

        internal ButtonItem btnShowBundlesFFE;

        internal GroupPanel gpIgnoreBarFFE;

        private LabelX labelX21;

        internal ButtonX btnIgnoreBarFFE;

        internal GroupPanel gpValBarFFE;

        private LabelX labelX26FFE;

        internal ButtonX btnValidBarFFE;

        private SuperTabControlPanel tcpConsistenceFFE;

        internal SuperTabItem tiFbkMan;

        internal SP_DataGridView dgvFbkMan;

        internal PanelEx pnlFbkManFilters;

        private PanelEx panel18;

        internal ElnoRa.Data.DBSearchTextBox dbstbFbkManWs;

        private LabelX labelX32FFE;

        /// <summary>
        /// A period tool bar used as a filter alongside the workstation and employee search boxes
        /// on the same tab.
        /// </summary>
        internal ElnoRa.Data.Alridex.PeriodToolBar barPeriodFilter;

        internal BindingSource bsFbkMan;

        private LabelX labelX31FFE;

        private PanelEx panel14;

        internal ElnoRa.Data.DBSearchTextBox dbstbEmployee;

        internal ButtonItem btnRefreshFbkMan;

        private PanelEx panel16;

        internal ButtonItem btnSelect;

        internal ButtonItem btnUnselect;

        internal ButtonItem btnInvert;

        internal ExpandableSplitter expandableSplitter1;

        internal PmmGraphControl pmmGraphControl1;

        internal ButtonItem btnGraphics;

        internal LabelX lblTreatmentgrpFix;

        internal ElnoRa.Data.DBSearchTextBox dbstbFixTreatment;

        internal LabelX lbTrackId;

        internal SPTextBox tbTrackId;

        /// <summary>
        /// These three binding sources are private, unlike the others, so only this class can reach
        /// them directly.
        /// </summary>
        private BindingSource bsErrorWopIssue;

        private BindingSource bsFixabledWopIssue;

        private BindingSource bsMaybe;

        internal Panel pnlAssignPartsToOrphanBar;

        internal DevComponents.DotNetBar.Controls.GroupPanel gpAddPartsOnOrphanBar;

        private LabelX lblAddBarParts;

        internal ButtonX btnAddParts;

        internal Panel pnlAssignNesting;

        internal DevComponents.DotNetBar.Controls.GroupPanel gpAssignNesting;

        private LabelX lblAssignNesting;

        internal ButtonX btnAssignNesting;

        /// <summary>
        /// InitializeComponent must run first, because until it does every control field here is
        /// null and any access to one would throw.
        /// </summary>
        public FormFixMissmatch()
        {
            InitializeComponent();
        }

        /// <summary>
        /// disposing is true when called through Dispose() and false from the finalizer; only in
        /// the first case may other managed objects such as the component container be touched.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The null check covers a form whose designer registered no components, where the
                // container is never created.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // Called in both cases so the base form still frees its window handle and child
            // controls; skipping it would leak them.
            base.Dispose(disposing);
        }
    }
}
