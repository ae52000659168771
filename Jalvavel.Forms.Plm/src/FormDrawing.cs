/*
 * Defines a data-entry form, derived from FormStandard, whose state is a set of control references
 * typed from the DotNetBar, AdvTree and project control libraries. The constructor runs
 * InitializeComponent, so the control fields should be treated as unset until it returns. Dispose
 * releases the shared components container and then always hands off to the base form. Internal
 * fields can be read and changed directly by other classes in the same assembly, while private
 * ones are reachable only from code inside FormDrawing.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm
{
    [System.ComponentModel.DesignTimeVisible(false)]
    public partial class FormDrawing : Jalvavel.Forms.Data.FormStandard
    {
        // Methods
        public FormDrawing()
        {
            // This must stay the constructor's first step; any added setup that touches a control
            // field has to come after it, or the field may still be null.
            this.InitializeComponent();
        }

        /// <summary>
        /// disposing is true for an explicit Dispose call and false on the finalizer path; managed
        /// objects such as the container are released only in the first case.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components starts as null, so this check covers a form that never created a
            // container and avoids a NullReferenceException here.
            if (disposing && (this.components != null))
            {
                // Disposing the container also disposes every component that was added to it.
                this.components.Dispose();
            }
            // This runs whatever the value of disposing or components, so the base form always
            // gets to release its own resources.
            base.Dispose(disposing);
        }

        // Fields
        private System.ComponentModel.IContainer components = null;
        private LabelX labelX2;
        private LabelX labelX1;
        private GroupPanel groupPanel1;
        /// <summary>
        /// These internal text boxes, unlike the private labels around them, are open to other
        /// classes in the assembly.
        /// </summary>
        internal ElnoRa.SPTextBox tbDrawing;
        internal ElnoRa.SPTextBox tbDescription;
        /// <summary>
        /// A BindingSource sits between a data source and the controls bound to it, so it passes on
        /// the current item and any change notifications.
        /// </summary>
        internal System.Windows.Forms.BindingSource drawing_RowBindingSource;
        private LabelX labelX6;
        private LabelX labelX5;
        private LabelX labelX4;
        /// <summary>
        /// Each DBSearchTextBox is a separate instance; the form declares five more of these
        /// further down.
        /// </summary>
        internal ElnoRa.Data.DBSearchTextBox dbstbPainting;
        internal ElnoRa.Data.DBSearchTextBox dbstbMaterial;
        internal ElnoRa.Data.DBSearchTextBox dbstbTreatment;
        private GroupPanel groupPanel2;
        private ValvoNia.UI.SpDateTimeInput dtLivraison;
        private LabelX labelX9;
        private LabelX labelX8;
        private CheckBoxX checkBoxX1;
        private GroupPanel groupPanel3;
        private LabelX lblDatC;
        private ElnoRa.SPTextBox tbDatC;
        private LabelX lblDatM;
        private ElnoRa.SPTextBox tbDatM;
        internal GroupPanel gpPoidsSurface;
        private LabelX labelX18;
        private ElnoRa.Data.DBSearchTextBox dbstbDimension;
        private LabelX labelX13;
        private ElnoRa.Data.DBSearchTextBox dbstbSymbol;
        /// <summary>
        /// The three TexteBoxMesure fields here are paired one to one with the three ProgressBarX
        /// fields that follow.
        /// </summary>
        internal ElnoRa.TexteBoxMesure tbmArea;
        internal ElnoRa.TexteBoxMesure tbmWeightGross;
        internal ElnoRa.TexteBoxMesure tbmWeightPrd;
        internal ProgressBarX pbArea;
        internal ProgressBarX pbWeightGross;
        internal ProgressBarX pbWeightPrd;
        /// <summary>
        /// TabStrip and TabItem fields are declared apart from their content panels; the form holds
        /// references to both.
        /// </summary>
        internal TabStrip tsGeneral;
        private TabItem tabItemSynthese;
        private TabItem tabItemStatus;
        internal TabItem tiInformation;
        private PanelEx pnlFooter;
        private PanelEx pnlData;
        private PanelEx pnlFooterPerFunction;
        internal System.Windows.Forms.Panel pnlInfosGen;
        internal ElnoRa.SpComboBox cbDWG_CAT;
        internal LabelX lblStatut;
        private PanelEx panelEx1;
        internal TabItem tiStatus;
        private GroupPanel groupPanel4;
        internal ElnoRa.SP_DataGridView dgvStatus;
        internal TabItem tiSynthese;
        private PanelEx panelEx2;
        private ElnoRa.SpTreeView spTreeView1;
        /// <summary>
        /// These AdvTree column headers, nodes and element styles belong to the tree view declared
        /// just above them.
        /// </summary>
        internal DevComponents.AdvTree.ColumnHeader chFirst;
        internal DevComponents.AdvTree.ColumnHeader chLength;
        internal DevComponents.AdvTree.ColumnHeader chQuantity;
        internal DevComponents.AdvTree.ColumnHeader chWeight;
        internal DevComponents.AdvTree.Node nodeProfileCat;
        private DevComponents.DotNetBar.ElementStyle elementStyle4;
        internal DevComponents.AdvTree.Node nodeProfile;
        private DevComponents.DotNetBar.ElementStyle elementStyle2;
        internal DevComponents.DotNetBar.ElementStyle elementStyleFar;
        internal GroupPanel grpMisc;
        internal LabelX lblPriority;
        internal ElnoRa.SpIntegerInput iiPriority;
        private TabItem tiPartTool;
        internal ElnoRa.Data.Alridex.SP_DataGridViewPartTool dgvPartTool;
        internal ElnoRa.Data.Alridex.SP_DataGridViewAssemblyTool dgvAssemblyTool;
        private DevComponents.DotNetBar.ExpandableSplitter expandableSplitter1;
        private DevComponents.DotNetBar.PanelEx panelEx3;
        /// <summary>
        /// The ChartControl is declared together with its own Bar and ComboBoxItem; cbiQty and
        /// cbiPoids are ComboItem entries, and the list of a ComboBoxItem is made of ComboItem
        /// objects.
        /// </summary>
        internal ElnoRa.Chart.ChartControl profileTypesChartControl;
        internal DevComponents.DotNetBar.Bar barChartProfil;
        internal DevComponents.DotNetBar.ComboBoxItem cbChart;
        internal DevComponents.Editors.ComboItem cbiQty;
        internal DevComponents.Editors.ComboItem cbiPoids;
        /// <summary>
        /// dlAttachments and tiAttachments are both internal, so assembly code can reach the list
        /// and its tab item directly.
        /// </summary>
        internal ElnoRa.Data.Documents.DocumentList dlAttachments;
        internal DevComponents.DotNetBar.TabItem tiAttachments;
        internal LabelX lblNbDistinct;
        internal LabelX lblNb;
        internal LabelX lblNbAssembly;
        internal LabelX lblNbPart;
        internal LabelX lblArea;
        internal LabelX lblWeight;
        /// <summary>
        /// The four progress bars here match, in order, the four SPTextBox count fields declared
        /// after them.
        /// </summary>
        internal ProgressBarX pbNbDistinctAssembly;
        internal ProgressBarX pbNbDistinctPart;
        internal ProgressBarX pbNbAssembly;
        internal ProgressBarX pbNbPart;
        internal ElnoRa.SPTextBox tbNbDistinctAssembly;
        internal ElnoRa.SPTextBox tbNbDistinctPart;
        internal ElnoRa.SPTextBox tbNbAssembly;
        internal ElnoRa.SPTextBox tbNbPart;
        private DevComponents.DotNetBar.PanelEx panelEx5;
        /// <summary>
        /// tsSynthese is a second TabStrip inside the form, separate from tsGeneral.
        /// </summary>
        internal DevComponents.DotNetBar.TabStrip tsSynthese;
        internal DevComponents.DotNetBar.TabItem tiSyntheseProfil;
        internal DevComponents.DotNetBar.TabItem tiSyntheseLongueur;
        internal DevComponents.DotNetBar.PanelEx pnlSyntheseLongueur;
        /// <summary>
        /// The length tree repeats the profile tree layout: a tree, three column headers, element
        /// styles, a splitter and a chart with its Bar.
        /// </summary>
        internal ElnoRa.SpTreeView tvSyntheseLongueur;
        internal DevComponents.AdvTree.ColumnHeader chLengthRange;
        internal DevComponents.AdvTree.ColumnHeader chQty;
        internal DevComponents.AdvTree.ColumnHeader chPercent;
        private ElementStyle elementStyle7;
        internal DevComponents.DotNetBar.ElementStyle elementStyle1;
        internal DevComponents.DotNetBar.ElementStyle elementStyle3;
        private DevComponents.DotNetBar.ExpandableSplitter expandableSplitter2;
        private DevComponents.DotNetBar.PanelEx panelEx4;
        internal ElnoRa.Chart.ChartControl lengthsChartControl;
        internal DevComponents.DotNetBar.Bar barChartLengths;
        internal DevComponents.Editors.ComboItem comboItem1;
        internal DevComponents.Editors.ComboItem comboItem2;
        internal ElnoRa.SPTextBox tbDessinateur;
        /// <summary>
        /// The sub-assembly bar and text box pairs follow the same pattern as the assembly and part
        /// counts above.
        /// </summary>
        internal ProgressBarX pbDistinctNbSubAssembly;
        internal ProgressBarX pbNbSubAssembly;
        internal ElnoRa.SPTextBox tbNbDistinctSubAssembly;
        internal ElnoRa.SPTextBox tbNbSubAssembly;
        internal LabelX lblSubAssembly;
        internal LabelX lblExcCls;
        internal ElnoRa.Data.DBSearchTextBox dbstbExcCls;
        internal TabItem tiProvisional;
        private PanelEx panelEx7;
        internal ElnoRa.SP_DataGridView dgvProvisional;
        private TabItem tabItem1;
        internal LabelX lblQuantity;
        internal ElnoRa.SpIntegerInput iiQuantity;
        private ElnoRa.CommentControl commentControl1;
        internal LabelX lblPceGuid;
        /// <summary>
        /// The weight tab has the same layout as the length tab, with its own tree, column headers,
        /// styles, splitter and chart.
        /// </summary>
        internal DevComponents.DotNetBar.TabItem tiSyntheseWeight;
        internal DevComponents.DotNetBar.PanelEx pnlSyntheseWeight;
        internal ElnoRa.SpTreeView tvSyntheseWeight;
        internal DevComponents.AdvTree.ColumnHeader chWeightRange;
        internal DevComponents.AdvTree.ColumnHeader chQtyWeight;
        internal DevComponents.AdvTree.ColumnHeader chPercentWeight;
        private ElementStyle elementStyle9;
        internal DevComponents.DotNetBar.ElementStyle elementStyle5;
        internal DevComponents.DotNetBar.ElementStyle elementStyle6;
        private ExpandableSplitter expandableSplitter4;
        private PanelEx panelEx9;
        internal ElnoRa.Chart.ChartControl weightsChartControl;
        internal DevComponents.DotNetBar.Bar barChartWeight;
        internal DevComponents.DotNetBar.LabelX lblProjectCategory;
        internal ElnoRa.Data.DBSearchTextBox dbstbProjectCategory;
        internal DevComponents.DotNetBar.LabelX lblPrepDegree;
        internal ElnoRa.Data.DBSearchTextBox dbstbPrepDegree;
        internal LabelX labelX3;
        internal ProgressBarX pbNetWeight;
        internal ElnoRa.TexteBoxMesure tbmNetWeight;
        internal LabelX lblWeightPrd;
        /// <summary>
        /// tiPlanification and the panels and inputs after it are internal, so other classes in the
        /// assembly can read or set them directly.
        /// </summary>
        internal TabItem tiPlanification;
        internal DevComponents.DotNetBar.PanelEx pnlFeedbackType;
        internal DevComponents.DotNetBar.Controls.GroupPanel gpProductManagement;
        internal ElnoRa.Data.DBSearchTextBox dbstbFunctionalFamily;
        internal LabelX lblPercentSymbol;
        internal LabelX lblCoeffMajo;
        internal LabelX lblFunctionalFamily;
        /// <summary>
        /// iiCoefMajo is a SpDoubleInput, whereas the other numeric inputs on the form, iiPriority
        /// and iiQuantity, are SpIntegerInput.
        /// </summary>
        internal ValvoNia.UI.SpDoubleInput iiCoefMajo;
        internal GroupPanel groupPanel5;
        internal LabelX lblCad;
        /// <summary>
        /// This block pairs two measure boxes with one progress bar, unlike the one-to-one pairing
        /// higher up in the form.
        /// </summary>
        internal ElnoRa.TexteBoxMesure tbmWeightCad;
        internal ElnoRa.TexteBoxMesure tbmDwgPds;
        internal DevComponents.DotNetBar.Controls.ProgressBarX pbWeightCad;
        private GroupPanel groupPanel7;
        internal ElnoRa.SPTextBox tbRev;
        internal LabelX lblRev;
        private LabelX lblComSrc;
        private ElnoRa.SPTextBox tbDwgSrc;
        private LabelX lblDwgSrc;
        private ElnoRa.SPTextBox tbComSrc;
        internal LabelX lbTheoreticalWeight;
        private PanelEx pnlTheoWeight;
        /// <summary>
        /// The last group has four SpDateTimeInput fields, each declared near LabelX fields; no
        /// link between them is set in this class.
        /// </summary>
        internal ElnoRa.SP_DataGridView dgvFbkDrawing;
        internal LabelX labelX28;
        internal ValvoNia.UI.SpDateTimeInput spDateTimeInput2;
        internal LabelX labelX22;
        internal LabelX labelX27;
        internal ValvoNia.UI.SpDateTimeInput spDateTimeInput3;
        internal LabelX labelX7;
        internal ValvoNia.UI.SpDateTimeInput spDateTimeInput1;
        internal LabelX labelX10;
        internal LabelX labelX11;
        internal ValvoNia.UI.SpDateTimeInput spDateTimeInput4;
    }
}
