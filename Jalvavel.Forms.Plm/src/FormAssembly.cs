/*
 * Declares the assembly editing form, a partial class derived from FormStandard that holds the
 * designer-created controls for its tabs, panels, trees, charts and inputs. The constructor calls
 * InitializeComponent, which must run first, then sets the quantity input's bounds and makes the
 * GUID grid a fixed, read-only view. Dispose releases the components container before passing
 * control to the base form. The designer-generated part of the class builds and lays out the
 * controls declared here.
 */
using System.ComponentModel;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.AdvTree;
using DevComponents.DotNetBar.Schedule;
using DevComponents.Editors;

using ElnoRa;
using ElnoRa.Data;
using ElnoRa.Data.Documents;
using ElnoRa.Data.Alridex;
using ElnoRa.Data.Alridex.Blueprints;
using ElnoRa.Graphics;
using ElnoRa.Chart;

using ValvoNia;
using ValvoNia.UI;
using ValvoNia.Cad;

using Jalvavel.Forms;
using Jalvavel.Forms.Data;

using Jalvavel.Logic;
using Jalvavel.Processes;
using Jalvavel.Processes.Plm;
using Jalvavel.Processes.Base;

using Jalvavel.Hmi;

using ZalneBex;
using Jalvavel.Solrozo;
using Jalvavel.Solrozo.Base;

using NormeLin.Plm;

using NormeLin;
using NormeLin.Base;

using TeldaRia;

namespace Jalvavel.Forms.Plm {
    [DesignTimeVisible(false)]
    public partial class FormAssembly : FormStandard {
        #region Fields
        /// <summary>
        /// Holds components that must be released with the form. Dispose checks it for null first,
        /// so the form still closes cleanly if nothing was ever put into it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.LabelX labelX3;
        private DevComponents.DotNetBar.LabelX labelX1;
        /// <summary>
        /// Internal fields such as this one can be read from other types in the same assembly,
        /// while private ones can only be used inside FormAssembly. Changing a field's access level
        /// can therefore break code elsewhere in the assembly that uses it.
        /// </summary>
        internal ElnoRa.SPTextBox tbAssembly;
        internal ElnoRa.SPTextBox tbDescription;
        private DevComponents.DotNetBar.Controls.GroupPanel gpFinishing;
        private DevComponents.DotNetBar.LabelX labelX6;
        private DevComponents.DotNetBar.LabelX labelX5;
        private DevComponents.DotNetBar.LabelX labelX4;
        internal ElnoRa.Data.DBSearchTextBox dbstbPainting;
        internal ElnoRa.Data.DBSearchTextBox dbstbMaterial;
        internal ElnoRa.Data.DBSearchTextBox dbstbTreatment;
        private DevComponents.DotNetBar.LabelX labelX7;
        private ValvoNia.UI.SpDateTimeInput dateTimeInput1;
        private DevComponents.DotNetBar.Controls.GroupPanel gpQuantity;
        /// <summary>
        /// The constructor casts this control to DevComponents.Editors.IntegerInput to set its
        /// bounds. If SpIntegerInput stopped deriving from IntegerInput, the cast would throw
        /// InvalidCastException and the form could not be created.
        /// </summary>
        internal ElnoRa.SpIntegerInput II_QTY;
        private DevComponents.DotNetBar.LabelX labelX9;
        internal System.Windows.Forms.BindingSource bsAssemblyViewRow;
        private DevComponents.DotNetBar.Controls.GroupPanel gpReference;
        private DevComponents.DotNetBar.LabelX labelX2;
        private ElnoRa.SPTextBox tbReference;
        private DevComponents.DotNetBar.Controls.GroupPanel gpDrawing;
        private DevComponents.DotNetBar.LabelX labelX8;
        private ElnoRa.SPTextBox tbDrawing;
        private DevComponents.DotNetBar.LabelX labelX13;
        private ElnoRa.Data.DBSearchTextBox dbstbLookup1;
        private DevComponents.DotNetBar.LabelX labelX12;
        private ElnoRa.Data.DBSearchTextBox dbstbLookup2;
        internal ElnoRa.TexteBoxMesure tbmPoidsBrutPiece;
        private DevComponents.DotNetBar.LabelX lblGrossWeight;
        internal DevComponents.DotNetBar.TabStrip tsGeneral;
        private DevComponents.DotNetBar.TabItem tiMisc;
        private DevComponents.DotNetBar.TabItem tiProperties;
        private DevComponents.DotNetBar.PanelEx pnlGeneral;
        private DevComponents.DotNetBar.PanelEx pnlDetails;
        private DevComponents.DotNetBar.PanelEx pnlGuid;
        internal DevComponents.DotNetBar.TabItem tiGuid;
        internal System.Windows.Forms.BindingSource bsGuid;
        /// <summary>
        /// Not editable by the user: the constructor turns off resizing, editing, the toolbar and
        /// row headers, so this grid only displays rows that come from its data source.
        /// </summary>
        internal ElnoRa.SP_DataGridView dgvGuid;
        private ElnoRa.SPTextBox tbDwgSrc;
        private ElnoRa.SPTextBox tbComSrc;
        private DevComponents.DotNetBar.LabelX lblDwgSrc;
        private DevComponents.DotNetBar.LabelX lblComSrc;
        internal ElnoRa.SPTextBox tbRev;
        internal DevComponents.DotNetBar.LabelX lblRev;
        private DevComponents.DotNetBar.TabItem tiTools;
        internal ElnoRa.Data.Alridex.SP_DataGridViewPartTool dgvPartTool;
        internal ElnoRa.Data.Alridex.SP_DataGridViewAssemblyTool dgvAssemblyTool;
        internal DevComponents.DotNetBar.TabItem tiSynthese;
        private ElnoRa.SpTreeView tvSyntheseProfil;
        internal DevComponents.AdvTree.ColumnHeader chFirst;
        internal DevComponents.AdvTree.ColumnHeader chLength;
        internal DevComponents.AdvTree.ColumnHeader chQuantity;
        internal DevComponents.AdvTree.ColumnHeader chWeight;
        internal DevComponents.AdvTree.Node nodeProfileCat;
        private DevComponents.DotNetBar.ElementStyle elementStyleProfileCat;
        internal DevComponents.AdvTree.Node nodeProfile;
        private DevComponents.DotNetBar.ElementStyle elementStyleProfile;
        internal DevComponents.DotNetBar.ElementStyle elementStyleFar;
        private DevComponents.DotNetBar.PanelEx pnlSyntheseProfil;
        private DevComponents.DotNetBar.ExpandableSplitter splitterSyntheseProfil;
        private DevComponents.DotNetBar.PanelEx pnlChartProfil;
        internal DevComponents.DotNetBar.Bar barChart;
        internal DevComponents.DotNetBar.ComboBoxItem cbChart;
        internal DevComponents.Editors.ComboItem cbiQty;
        internal DevComponents.Editors.ComboItem cbiPoids;
        internal DevComponents.DotNetBar.TabItem tiAttachments;
        internal ElnoRa.Data.Documents.DocumentList dlAttachments;
        internal DevComponents.DotNetBar.LabelX lblExcCls;
        internal ElnoRa.Data.DBSearchTextBox dbstbExcCls;
        internal ElnoRa.Chart.ChartControl profileTypesChartControl;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chbFinishedPiece;
        internal DevComponents.DotNetBar.LabelX lblAssFin;
        private DevComponents.DotNetBar.TabItem tiComments;
        private ElnoRa.CommentControl commentControl;
        private ElnoRa.ControlValidator cvQuantity;
        private ElnoRa.ValidatorBindingSource vbsAssembly;
        internal DevComponents.DotNetBar.LabelX lblLength;
        internal ElnoRa.TexteBoxMesure tbmWidth;
        internal DevComponents.DotNetBar.LabelX lblWidth;
        internal ElnoRa.TexteBoxMesure tbmLength;
        internal ElnoRa.TexteBoxMesure tbmDepth;
        internal DevComponents.DotNetBar.LabelX lblDepth;
        internal DevComponents.DotNetBar.TabItem tiBlueprints;
        internal ElnoRa.Data.Alridex.Blueprints.BlueprintEditor blueprintEditor;
        internal DevComponents.DotNetBar.TabItem tiGeneral;
        private DevComponents.DotNetBar.Controls.GroupPanel gpDimensions;
        internal DevComponents.DotNetBar.ButtonX btnRefreshDimensions;
        internal DevComponents.DotNetBar.PanelEx pnlSyntheseLongueur;
        private DevComponents.DotNetBar.ExpandableSplitter splitterSyntheseLongueur;
        private DevComponents.DotNetBar.PanelEx pnlChartLengths;
        internal ElnoRa.Chart.ChartControl lengthsChartControl;
        internal DevComponents.DotNetBar.Bar barChartLengths;
        internal ElnoRa.SpTreeView tvSyntheseLongueur;
        internal DevComponents.AdvTree.ColumnHeader chLengthRange;
        internal DevComponents.AdvTree.ColumnHeader chQty;
        internal DevComponents.AdvTree.ColumnHeader chPercent;
        private DevComponents.DotNetBar.ElementStyle elementStyleLengths;
        internal DevComponents.DotNetBar.ElementStyle elementStyle1;
        internal DevComponents.DotNetBar.ElementStyle elementStyle3;
        internal DevComponents.DotNetBar.PanelEx pnlSyntheseWeight;
        internal ElnoRa.SpTreeView tvSyntheseWeight;
        internal DevComponents.AdvTree.ColumnHeader chWeightRange;
        internal DevComponents.AdvTree.ColumnHeader chQtyWeight;
        internal DevComponents.AdvTree.ColumnHeader chPercentWeight;
        private DevComponents.DotNetBar.ElementStyle elementStyleWeights;
        internal DevComponents.DotNetBar.ElementStyle elementStyle5;
        internal DevComponents.DotNetBar.ElementStyle elementStyle6;
        private DevComponents.DotNetBar.ExpandableSplitter splitterSyntheseWeight;
        private DevComponents.DotNetBar.PanelEx pnlChartWeights;
        internal ElnoRa.Chart.ChartControl weightsChartControl;
        internal DevComponents.DotNetBar.Bar barChartWeight;
        private DevComponents.DotNetBar.PanelEx pnlSynthese;
        internal DevComponents.DotNetBar.TabStrip tsSynthese;
        internal DevComponents.DotNetBar.TabItem tiSyntheseLongueur;
        internal DevComponents.DotNetBar.TabItem tiSyntheseProfil;
        internal DevComponents.DotNetBar.TabItem tiSyntheseWeight;
        internal DevComponents.DotNetBar.LabelX lblPrepDegree;
        internal ElnoRa.Data.DBSearchTextBox dbstbPrepDegree;
        internal DevComponents.DotNetBar.LabelX lblAssCat;
        internal ElnoRa.Data.DBSearchTextBox dbstbAssCat;
        internal ElnoRa.TexteBoxMesure tbmNetWeight;
        internal DevComponents.DotNetBar.LabelX lblNetWeight;
        internal ElnoRa.TexteBoxMesure tbmProductWeight;
        internal DevComponents.DotNetBar.LabelX lblProductWeight;
        internal DevComponents.DotNetBar.Controls.GroupPanel gpProductManagement;
        internal ElnoRa.Data.DBSearchTextBox dbstbFunctionalFamily;
        internal DevComponents.DotNetBar.LabelX lblPercentSymbol;
        internal DevComponents.DotNetBar.LabelX lblCoeffMajo;
        internal DevComponents.DotNetBar.LabelX lblFunctionalFamily;
        internal ValvoNia.UI.SpDoubleInput iiCoefMajo;
        private DevComponents.DotNetBar.Controls.GroupPanel gpStatistics;
        internal ElnoRa.SPTextBox tbNbDistinctPart;
        internal DevComponents.DotNetBar.LabelX labelX15;
        internal DevComponents.DotNetBar.LabelX labelX18;
        internal ElnoRa.SPTextBox tbNbPart;
        internal DevComponents.DotNetBar.LabelX labelX19;
        internal ElnoRa.TexteBoxMesure tbmSurface;
        private DevComponents.DotNetBar.LabelX labelX20;
        internal ElnoRa.TexteBoxMesure tbmCustomerWeight;
        internal DevComponents.DotNetBar.LabelX lblCustomerWeight;
        internal ElnoRa.TexteBoxMesure tbmCadWeight;
        internal DevComponents.DotNetBar.LabelX lblCadWeight;
        private DevComponents.DotNetBar.Controls.GroupPanel gpWeights;
        #endregion

        #region Constructors
        /// <summary>
        /// The order of steps matters: every field starts as null until InitializeComponent assigns
        /// it, so the control settings below can only run after that call.
        /// </summary>
        public FormAssembly()
        {
            // If the lines below were moved above this call, they would dereference null fields
            // and throw NullReferenceException.
            InitializeComponent();
            ((DevComponents.Editors.IntegerInput)this.II_QTY).MinValue = 1;
            ((DevComponents.Editors.IntegerInput)this.II_QTY).MaxValue = 9999;
            // These six settings together make the GUID grid a fixed, read-only list. Users cannot
            // resize its columns or rows, edit cells or open its toolbar. Column headers stay
            // visible so each column is still labelled, while row headers are hidden.
            this.dgvGuid.AllowUserToResizeColumns = false;
            this.dgvGuid.AllowUserToResizeRows = false;
            this.dgvGuid.CanEditGrid = false;
            this.dgvGuid.CanShowToolBar = false;
            this.dgvGuid.RowHeadersVisible = false;
            // ColumnHeaderVisible is set to true here directly, so the headers show no matter what
            // InitializeComponent set for this property.
            this.dgvGuid.ColumnHeaderVisible = true;
        }
        #endregion

#region CustomMethods
        /// <summary>
        /// Follows the standard dispose pattern. disposing is true when Dispose() is called
        /// explicitly and false when called from a finalizer. Managed objects such as the
        /// components container are released only in the first case, because during finalization
        /// they may already have been collected.
        /// </summary>
        protected override void Dispose(bool disposing) {
            // On the finalizer path, components is skipped and only the base class runs its own
            // cleanup.
            if (disposing) {
                if (components != null) components.Dispose();
            }
            // Runs on both paths and after the container is released, so FormStandard and the
            // underlying Form free their handles and child controls whether or not disposing is
            // true.
            base.Dispose(disposing);
        }
#endregion
    }
}
