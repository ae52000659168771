/*
 * Holds the controls of a Windows Forms user control derived from WaMetroUserControl, with a
 * settable DecodingBarCode flag, a constructor and a Dispose override. The constructor runs
 * InitializeComponent, which in the standard designer pattern creates the controls stored in these
 * fields and adds non-visual components to the components container. Dispose(true) disposes that
 * container when it exists and then always calls the base class, so anything in the container is
 * released with the control. Most fields are internal rather than private, so other code in the
 * same assembly can read and drive these controls directly.
 */
using Jalvavel.Forms.Base.WA;

namespace Jalvavel.WorkshopAssistant.Forms
{
    /// <summary>
    /// Interface to make Feedback on Parts or Bars
    /// </summary>
    public partial class FormFeedback : WaMetroUserControl
    {
        /// <summary>
        /// Container for non-visual components, disposed as a group in Dispose; it may stay null if
        /// nothing ever creates it, which is why Dispose checks it first.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.LabelX labelX1;
        internal DevComponents.DotNetBar.LabelX lblTrackId;
        private DevComponents.DotNetBar.LabelX labelX2;
        internal DevComponents.DotNetBar.ButtonX btnValidate;
        internal DevComponents.DotNetBar.ButtonX btnTotal;
        internal DevComponents.DotNetBar.ButtonX btnlogOut;
        internal ElnoRa.Data.DBSearchTextBox dbstbFabjob;
        internal ElnoRa.Data.DBSearchTextBox dbstbWorkstation;
        internal ElnoRa.SP_DataGridView dgvBars;
        /// <summary>
        /// A BindingSource hands its data source's list to any control bound to it, so swapping its
        /// DataSource or filter changes what those controls show without rebinding each one.
        /// </summary>
        internal System.Windows.Forms.BindingSource viewFeedbackManPce_TableBindingSource;
        internal System.Windows.Forms.BindingSource viewFeedbackManBar_TableBindingSource;
        /// <summary>
        /// TabStrip that owns TabItem entries; five TabItem fields are declared here (tiParts,
        /// tiBars, tiPlates, tiBundle, tiOpsApi), the same count as the SP_DataGridView fields.
        /// </summary>
        internal DevComponents.DotNetBar.TabStrip tsModeChoser;
        internal DevComponents.DotNetBar.TabItem tiParts;
        internal DevComponents.DotNetBar.TabItem tiBars;
        internal ElnoRa.SP_DataGridView dgvParts;
        internal ValvoNia.UI.SpDateTimeInput dateInput;
        internal ValvoNia.UI.SpDateTimeInput dtiTime;
        internal DevComponents.DotNetBar.ButtonX btnShowKbd;
        internal DevComponents.DotNetBar.PanelEx gpFabrication;
        internal DevComponents.DotNetBar.ButtonX btnClearFilters;
        /// <summary>
        /// Declared protected internal, unlike its internal neighbours, so derived classes in other
        /// assemblies can also reach it; errorProviderFabJob below is declared the same way.
        /// </summary>
        protected internal ElnoRa.ErrorProvider errorProviderForm;
        internal DevComponents.DotNetBar.TabItem tiPlates;
        internal System.Windows.Forms.BindingSource viewFeedbackManPlt_TableBindingSource;
        internal ElnoRa.SP_DataGridView dgvPlates;
        internal ElnoRa.Data.DBSearchTextBox dbstbProject;
        internal ElnoRa.Data.DBSearchTextBox dbstbNesting;
        internal ElnoRa.Data.DBSearchTextBox dbstbProfile;
        internal ElnoRa.Data.DBSearchTextBox dbstbAssembly;
        internal ElnoRa.Data.DBSearchTextBox dbstbThickness;
        internal ElnoRa.Data.DBSearchTextBox dbstbPhase;
        internal ElnoRa.Data.DBSearchTextBox dbstbJob;
        /// <summary>
        /// An ImageList keeps its images in index order, so code that picks an image by index
        /// depends on the order in which images are added; ilCheckingMode below works the same way.
        /// </summary>
        internal System.Windows.Forms.ImageList ilChecBoxImages;
        internal ElnoRa.Data.DBSearchTextBox dbstbDrawing;
        internal ElnoRa.SpComboBox cbEmployee;
        /// <summary>
        /// A DotNetBar Highlighter draws a coloured outline around the controls it is set on and
        /// does nothing to controls it is not set on.
        /// </summary>
        internal DevComponents.DotNetBar.Validator.Highlighter highlighter;
        internal DevComponents.DotNetBar.ButtonX btnRefresh;
        internal DevComponents.DotNetBar.Controls.GroupPanel gpValidation;
        internal DevComponents.DotNetBar.PanelEx pnlIconesSelect;
        internal DevComponents.DotNetBar.LabelX lblTotalPrevious;
        internal ElnoRa.SP_DataGridView dgvBundles;
        internal System.Windows.Forms.BindingSource viewFeedbackManBundle_TableBindingSource;
        internal DevComponents.DotNetBar.TabItem tiBundle;
        internal DevComponents.DotNetBar.LabelX lbWorkstation;
        internal DevComponents.DotNetBar.LabelX lbFabJob;
        internal DevComponents.DotNetBar.LabelX lblProfil;
        internal DevComponents.DotNetBar.LabelX lblThickness;
        internal DevComponents.DotNetBar.ButtonX btnInvert;
        internal DevComponents.DotNetBar.ButtonX btnSelectAll;
        internal DevComponents.DotNetBar.ButtonX btnUnSelect;
        internal DevComponents.DotNetBar.Controls.GroupPanel gbCheckingMode;
        internal DevComponents.DotNetBar.ButtonX btnCheckingStop;
        internal DevComponents.DotNetBar.ButtonX btnCheckingRecordPause;
        internal System.Windows.Forms.ImageList ilCheckingMode;
        internal DevComponents.DotNetBar.LabelX lblCheckingStart;
        internal DevComponents.DotNetBar.ButtonX btnDisplayPreviewPart;
        internal DevComponents.DotNetBar.ButtonX btnShowAssemblyInfos;
        internal DevComponents.DotNetBar.ButtonX btnCheckingCancel;
        internal DevComponents.DotNetBar.Controls.CheckBoxX cbEnableDateTime;
        /// <summary>
        /// A System.Windows.Forms.Timer raises Tick on the UI thread through the message loop, so
        /// its handlers can touch these controls without marshalling, but a slow handler delays the
        /// whole UI; timer1 below behaves the same.
        /// </summary>
        internal System.Windows.Forms.Timer timerDateTime;
        internal DevComponents.DotNetBar.LabelX lblCheckingTime;
        internal System.Windows.Forms.Timer timer1;
        internal DevComponents.DotNetBar.ButtonX btnDisplayPreviewAss;
        internal DevComponents.DotNetBar.ButtonX btnShowDocuments;
        internal DevComponents.DotNetBar.ButtonX btnWeld;
        internal DevComponents.DotNetBar.ButtonX btnTraceability;
        internal DevComponents.DotNetBar.ButtonX btnUnselectNext;
        protected internal ElnoRa.ErrorProvider errorProviderFabJob;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private DevComponents.DotNetBar.PanelEx panelEx2;
        private DevComponents.DotNetBar.PanelEx panelEx3;
        private DevComponents.DotNetBar.PanelEx panelEx4;
        internal DevComponents.DotNetBar.ButtonX btnCncSent;
        /// <summary>
        /// A LayoutControlItem wraps one control so a LayoutControl can place and size it;
        /// lcToolBar and layoutControl1 are the two LayoutControl fields that such items can belong
        /// to.
        /// </summary>
        internal DevComponents.DotNetBar.Layout.LayoutControlItem lciDate;
        internal DevComponents.DotNetBar.Layout.LayoutControlItem lciHour;
        internal DevComponents.DotNetBar.Layout.LayoutControlItem lciEnableDateTime;
        internal DevComponents.DotNetBar.Layout.LayoutControlItem lciSelectAll;
        internal DevComponents.DotNetBar.Layout.LayoutControlItem lciUnSelect;
        internal DevComponents.DotNetBar.Layout.LayoutControlItem lciInvert;
        internal DevComponents.DotNetBar.Layout.LayoutControlItem lciTrackId;
        internal DevComponents.DotNetBar.Layout.LayoutControl lcToolBar;
        internal DevComponents.DotNetBar.ButtonX btnPrintLabels;
        internal ElnoRa.Data.DBSearchTextBox dbstbBarTyp;
        internal DevComponents.DotNetBar.ButtonX btnMessage;
        internal DevComponents.DotNetBar.ButtonX btnChangeWorkstation;
        internal DevComponents.DotNetBar.ButtonX btnCheckingEdit;
        private DevComponents.DotNetBar.PanelEx panelEx5;
        internal DevComponents.DotNetBar.ButtonX btnPreview2D;
        internal DevComponents.DotNetBar.PanelEx pnlParts;
        internal DevComponents.DotNetBar.PanelEx pnlPartPreview;
        internal System.Windows.Forms.Splitter splitter1;
        private DevComponents.DotNetBar.PanelEx panelEx6;
        /// <summary>
        /// PreviewControl placed next to a Splitter (splitter1) and its own panels; barPreview
        /// below has the same arrangement with splitter2.
        /// </summary>
        internal ElnoRa.Graphics.Preview.PreviewControl partPreview;
        internal DevComponents.DotNetBar.PanelEx pnlBars;
        internal System.Windows.Forms.Splitter splitter2;
        internal DevComponents.DotNetBar.PanelEx pnlBarPreview;
        private DevComponents.DotNetBar.PanelEx panelEx7;
        internal ElnoRa.Graphics.Preview.PreviewControl barPreview;
        internal DevComponents.DotNetBar.Layout.LayoutControlItem lciDisplayPreviewAss;
        internal DevComponents.DotNetBar.Layout.LayoutControlItem lciDisplayPreviewPart;
        private DevComponents.DotNetBar.PanelEx panelEx8;
        private DevComponents.DotNetBar.Layout.LayoutControl layoutControl1;
        private DevComponents.DotNetBar.Layout.LayoutControlItem layoutControlItem1;
        private DevComponents.DotNetBar.Layout.LayoutControlItem layoutControlItem2;
        private DevComponents.DotNetBar.Layout.LayoutControlItem layoutControlItem3;
        private DevComponents.DotNetBar.Layout.LayoutControlItem layoutControlItem4;
        private DevComponents.DotNetBar.Layout.LayoutControlItem layoutControlItem5;
        private DevComponents.DotNetBar.Layout.LayoutControlItem layoutControlItem6;
        private DevComponents.DotNetBar.PanelEx panelEx9;
        private DevComponents.DotNetBar.Layout.LayoutControlItem layoutControlItem7;
        private DevComponents.DotNetBar.Layout.LayoutControlItem layoutControlItem8;
        private DevComponents.DotNetBar.Layout.LayoutControlItem layoutControlItem9;
        private DevComponents.DotNetBar.Layout.LayoutControlItem layoutControlItem10;
        internal DevComponents.DotNetBar.ExpandablePanel expandablePanelFilter;
        internal DevComponents.DotNetBar.ButtonX btnScanMode;
        private DevComponents.DotNetBar.Layout.LayoutControlItem layoutControlItem11;
        internal DevComponents.DotNetBar.ButtonX btnGuid;
        private DevComponents.DotNetBar.Layout.LayoutControlItem layoutControlItem12;
        internal DevComponents.DotNetBar.ButtonX btnCheckingPartialStop;
        internal DevComponents.DotNetBar.TabItem tiOpsApi;
        internal ElnoRa.SP_DataGridView dgvOpsApi;
        /// <summary>
        /// Typed as DoubleBufferedTableLayoutPanel and internal, while tableLayoutPanel2 and
        /// tableLayoutPanel3 are plain private TableLayoutPanel fields.
        /// </summary>
        internal DoubleBufferedTableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        internal System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chbTotalPrevious;
        internal DevComponents.DotNetBar.ItemPanel ipImportBtn;
        internal DevComponents.DotNetBar.ButtonItem btnFabJobProdImport;
        internal DevComponents.DotNetBar.LabelX lblProjectNesting;
        internal DevComponents.DotNetBar.LabelX lblDrawingBarTyp;
        internal System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chbPartialPrevious;
        internal DevComponents.DotNetBar.LabelX lblPartialPrevious;
        internal DevComponents.DotNetBar.LabelX lblAssembly;
        internal DevComponents.DotNetBar.LabelX lblPhase;
        internal DevComponents.DotNetBar.LabelX lblJob;
        private DevComponents.DotNetBar.PanelEx panelEx10;
        private DevComponents.DotNetBar.PanelEx panelEx11;
        internal DevComponents.DotNetBar.LabelX lblOpsTodayDuration;
        internal DevComponents.DotNetBar.ButtonX btnDetails;
        internal ElnoRa.SPTextBox tbStorage;
        internal ElnoRa.SPTextBox tbLocation;
        internal Jalvavel.WorkshopAssistant.MyControls.MoodSelector rmEmployeeMood;
        internal DevComponents.DotNetBar.ButtonX btnCurrentCheckings;
        internal System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chbDaySchedule;
        internal DevComponents.DotNetBar.LabelX lblDaySchedule;

        /// <summary>
        /// Auto-property with no validation or change notification: it starts as false, and setting
        /// it raises no event, so any code that reacts to it has to read it at the moment it
        /// matters.
        /// </summary>
        public bool DecodingBarCode { get; set; }


        /// <summary>
        /// InitializeComponent has to run before any control field is used; until it assigns them,
        /// every field above holds its default null, and touching one would throw
        /// NullReferenceException.
        /// </summary>
        public FormFeedback()
        {
            InitializeComponent();
        }

        /// <summary>
        /// disposing is true when reached through Dispose() and false when reached from a
        /// finalizer; managed objects such as the container are released only in the true case,
        /// because during finalization they may already have been finalized themselves.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Guards against a container that was never created; calling Dispose on a null
                // reference would throw NullReferenceException and stop the base cleanup below
                // from running.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // Runs whether disposing is true or false and comes after the container is released,
            // so the base class finishes its own cleanup last; leaving this call out would skip
            // the inherited release logic entirely.
            base.Dispose(disposing);
        }
    }
}
