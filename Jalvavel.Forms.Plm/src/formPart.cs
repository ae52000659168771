/*
 * A Windows Forms form for viewing one part, derived from FormPartViewBase, that is sealed and
 * marked as not visible at design time. This partial piece holds the designer-created control
 * fields: text and measure boxes, search boxes, grids with their binding sources, preview
 * controls, and tab items hosted in the tsGeneral strip. The constructor must first call
 * InitializeComponent to create those controls. It then limits the quantity input, makes the GUID
 * grid read-only when a parameter flag is set, and opens the form on the tiInfo tab. Dispose
 * releases the components container before handing off to the base class.
 */
using System.Windows.Forms;

using ElnoRa;
using ElnoRa.Data;

namespace Jalvavel.Forms.Plm
{
    [System.ComponentModel.DesignTimeVisible(false)]
    public sealed partial class FormPart : FormPartViewBase
    {
        /// <summary>
        /// Container for the designer-created components that need disposal; Dispose releases it,
        /// and it stays null if the designer never created it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.LabelX labelX3;
        private DevComponents.DotNetBar.LabelX labelX1;
        /// <summary>
        /// Fields declared internal can be read by other code in the same assembly, while private
        /// ones are used only by this class; changing that access can break code elsewhere in the
        /// assembly.
        /// </summary>
        internal SPTextBox tbRepereSecondaire;
        internal ElnoRa.Data.AutoCompleteDataTextBox tbDescription;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
        private DevComponents.DotNetBar.LabelX labelX7;
        private DevComponents.DotNetBar.LabelX labelX6;
        private DevComponents.DotNetBar.LabelX labelX5;
        private DevComponents.DotNetBar.LabelX labelX4;
        internal DBSearchTextBox dbstbPainting;
        internal DBSearchTextBox dbstbTreatment;
        internal DBSearchTextBox dbstbMaterial;
        internal DBSearchTextBox dbstbProfile;
        internal DevComponents.DotNetBar.LabelX labelX8;
        internal DBSearchTextBox dbstbGrpFab;
        internal TexteBoxMesure tbmLargeur;
        private DevComponents.DotNetBar.LabelX labelX10;
        private DevComponents.DotNetBar.LabelX labelX9;
        internal TexteBoxMesure tbmLongueur;
        internal ElnoRa.UnitPicker uptUnitPicker;
        internal DevComponents.DotNetBar.Controls.GroupPanel groupPanel2;
        private DevComponents.DotNetBar.LabelX labelX11;
        /// <summary>
        /// Quantity input whose range is set in the constructor, not in the designer.
        /// </summary>
        internal ElnoRa.SpIntegerInput II_QTY;
        private SPTextBox spTextBox1;
        private DevComponents.DotNetBar.LabelX labelX13;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel3;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel4;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel5;
        private DevComponents.DotNetBar.LabelX labelX14;
        private SPTextBox tbDatM;
        private DevComponents.DotNetBar.LabelX labelX15;
        private DBSearchTextBox dbSearchTextBox1;
        private DevComponents.DotNetBar.LabelX labelX17;
        private DevComponents.DotNetBar.LabelX labelX16;
        private DevComponents.DotNetBar.LabelX labelX18;
        private DBSearchTextBox dbSearchTextBox2;
        internal TexteBoxMesure tbmPoids;
        internal TexteBoxMesure tbmPoidsNet;
        internal ElnoRa.Graphics.Preview.PreviewControl partPreview;
        /// <summary>
        /// Tab strip holding the tab items declared below; the constructor picks which one is shown
        /// first.
        /// </summary>
        internal DevComponents.DotNetBar.TabStrip tsGeneral;
        internal DevComponents.DotNetBar.TabItem tiPreview;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private DevComponents.DotNetBar.PanelEx panelEx2;
        internal DevComponents.DotNetBar.PanelEx pnlProfile;
        internal DevComponents.DotNetBar.TabItem tiSubAssemblyPart;
        internal ElnoRa.SP_DataGridView dgvSubAssembly;
        /// <summary>
        /// Each grid here has its own binding source (bsSubAssembly, bsGUID, bsPartRev), and the
        /// pairing is set in the designer.
        /// </summary>
        internal System.Windows.Forms.BindingSource bsSubAssembly;
        internal DevComponents.DotNetBar.TabItem tiGuidPart;
        /// <summary>
        /// Grid whose look and editing rights the constructor overrides only when the GUID
        /// parameter flag is true.
        /// </summary>
        internal ElnoRa.SP_DataGridView dgvGUID;
        internal System.Windows.Forms.BindingSource bsGUID;
        private DevComponents.DotNetBar.PanelEx panelEx3;
        private DevComponents.DotNetBar.TabItem tabItem1;
        internal ProfileCatWatcher sP_ProfileCatWatcher1;
        internal SPTextBox tbProfilDim;
        internal DevComponents.DotNetBar.ButtonX btnNextGrp;
        internal DevComponents.DotNetBar.Controls.GroupPanel groupPanel7;
        private DevComponents.DotNetBar.PanelEx panelEx4;
        internal RadioButtonPanel rbpAme;
        private DevComponents.DotNetBar.TabItem tabItem2;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX1;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX2;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX3;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX4;
        internal RadioButtonPanel rbpAmeArriere;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX5;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX6;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX7;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX8;
        internal RadioButtonPanel rbpAileInf;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX9;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX10;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX11;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX12;
        internal RadioButtonPanel rbpAileSup;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX13;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX14;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX15;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX16;
        internal ElnoRa.Data.Alridex.SP_DataGridViewPartTool dgvPartTool;
        internal DevComponents.DotNetBar.PanelEx pnlRevision;
        internal DevComponents.DotNetBar.Controls.GroupPanel grpPnlRevision;
        internal ElnoRa.SP_DataGridView dgvRevision;
        internal DevComponents.DotNetBar.TabItem tiRevision;
        internal ElnoRa.Graphics.Preview.PreviewControl revisionPreview;
        internal System.Windows.Forms.BindingSource bsPartRev;
        internal DevComponents.DotNetBar.Controls.GroupPanel grpPnlPerimetre;
        private TexteBoxMesure texteBoxMesure1;
        private DevComponents.DotNetBar.LabelX lblPeriExt;
        private DevComponents.DotNetBar.LabelX lblPeriInt;
        private TexteBoxMesure texteBoxMesure2;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel1;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel6;
        internal SPTextBox tbRevisionSrc;
        internal SPTextBox tbPartSrc;
        internal SPTextBox tbProjectSrc;
        private DevComponents.DotNetBar.LabelX labelX19;
        private DevComponents.DotNetBar.LabelX labelX22;
        internal DevComponents.DotNetBar.LabelX lblRevisionSrc;
        internal DevComponents.DotNetBar.TabItem tiChecked;
        private System.Windows.Forms.ImageList imageList1;
        private DevComponents.DotNetBar.ButtonItem buttonItem1;
        private DevComponents.AdvTree.Cell cell1;
        internal ElnoRa.Data.Alridex.PartChecking.PartErrorList partErrorList;
        internal DevComponents.DotNetBar.TabItem tiAttachments;
        internal ElnoRa.Data.Documents.DocumentList dlAttachments;
        internal DevComponents.DotNetBar.Controls.GroupPanel groupPanel8;
        internal DevComponents.DotNetBar.LabelX lblExcCls;
        internal DBSearchTextBox dbstbExcCls;
        /// <summary>
        /// Tab item selected when the form opens.
        /// </summary>
        internal DevComponents.DotNetBar.TabItem tiInfo;
        internal DevComponents.DotNetBar.TabItem tiToolings;
        private System.Windows.Forms.Panel panel3;
        internal SPTextBox tbCod;
        private DevComponents.DotNetBar.LabelX labelX12;
        private ElnoRa.CommentControl commentControl1;
        internal DevComponents.DotNetBar.TabItem tiHistory;
        internal ElnoRa.Data.Alridex.PartStatus.ProjectPartLog partLog;
        /// <summary>
        /// Validator components created by InitializeComponent like the other controls, so they are
        /// not usable before the constructor's first line runs.
        /// </summary>
        private ControlValidator cvQuantity;
        private ValidatorBindingSource validatorBindingSource1;
        internal DevComponents.DotNetBar.TabItem tiBlueprints;
        internal ElnoRa.Data.Alridex.Blueprints.BlueprintEditor blueprintEditor;
        internal DBSearchTextBox dbstbType;
        private DevComponents.DotNetBar.LabelX labelX23;
        internal DevComponents.DotNetBar.LabelX lblPrepDegree;
        internal DBSearchTextBox dbstbPrepDegree;
        internal TexteBoxMesure tbmSurface;
        private DevComponents.DotNetBar.LabelX labelX20;
        private DevComponents.DotNetBar.LabelX labelX24;
        internal TexteBoxMesure tbmPoidsClient;
        internal DevComponents.DotNetBar.PanelEx panelGuid;
        internal DevComponents.DotNetBar.LabelX lblGuidCount;
        private DevComponents.DotNetBar.PanelEx panelEx5;
        private DevComponents.DotNetBar.LabelX labelX25;
        private DevComponents.DotNetBar.LabelX labelX26;
        private DevComponents.DotNetBar.LabelX labelX27;
        private DevComponents.DotNetBar.LabelX labelX28;
        internal DevComponents.DotNetBar.TabItem tiCutting;
        internal SpComboBox cbMacroCuttingChoice;
        internal DevComponents.DotNetBar.PanelEx pnlMacroCuttingI;
        internal System.Windows.Forms.Panel pnlMacroCuttingImgI;
        internal DevComponents.DotNetBar.Controls.GroupPanel pnlCuttingInformations;
        internal DevComponents.DotNetBar.Controls.GroupPanel gpCuttingAngle;
        internal TexteBoxMesure tbmCuttingA;
        internal TexteBoxMesure tbmCuttingC;
        internal TexteBoxMesure tbmCuttingD;
        internal TexteBoxMesure tbmCuttingB;
        internal TexteBoxMesure tbmCuttingBeta;
        internal TexteBoxMesure tbmCuttingAlpha;
        private System.Windows.Forms.BindingSource bindingSource1;
        internal DevComponents.DotNetBar.ButtonX btnCancelCuttingMacro;
        internal DevComponents.DotNetBar.ButtonX btnValidateCuttingMacro;
        private DevComponents.DotNetBar.LabelX labelX29;
        private DevComponents.DotNetBar.LabelX lblCuttingAlpha;
        internal DevComponents.DotNetBar.PanelEx pnlMacroCuttingU_L;
        internal System.Windows.Forms.Panel pnlMacroCuttingImgU_L;
        private DevComponents.DotNetBar.LabelX labelX21;
        internal SpComboBox cbType;
        internal DevComponents.DotNetBar.LabelX lblSupplier;
        internal DBSearchTextBox dbstbSupplier;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel9;
        internal TexteBoxMesure tbmPoidsBrut;
        private DevComponents.DotNetBar.LabelX labelX30;
        private System.Windows.Forms.Panel panel4;
        private DevComponents.DotNetBar.PanelEx panelEx6;
        private DevComponents.DotNetBar.PanelEx panelEx7;
        private DevComponents.DotNetBar.ExpandableSplitter expandableSplitter1;
        private DevComponents.DotNetBar.PanelEx panelEx8;
        internal DevComponents.DotNetBar.Controls.GroupPanel grpPanel3DCutting;
        internal DevComponents.DotNetBar.LabelX lbl3DCutting;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX17;
        /// <summary>
        /// Builds the control tree, then applies settings that depend on runtime values, so they
        /// override whatever the designer set.
        /// </summary>
        public FormPart()
        {
            // Creates and lays out every control field; each later line uses those fields, so
            // moving any of them above this call would throw a NullReferenceException.
            this.InitializeComponent();

            // Bounds for the quantity input, giving an allowed range of 1 to 9999 that rules out
            // zero or negative quantities; how a value outside the range is handled is up to
            // SpIntegerInput.
            II_QTY.MinValue = 1;
            II_QTY.MaxValue = 9999;
            // The flag is read only here, so changing it after construction does not reconfigure a
            // form that already exists; when it is false the grid keeps its designer settings.
            if (ValvoNia.Base.Param.GestionGuid)
            {
                // These settings make the GUID grid display-only, with no row headers or toolbar,
                // column headers shown, and no editing, column or row resizing, or row deletion by
                // the user.
                dgvGUID.RowHeadersVisible = false;
                dgvGUID.CanShowToolBar = false;
                dgvGUID.ColumnHeaderVisible = true;
                dgvGUID.CanEditGrid = false;
                dgvGUID.AllowUserToResizeColumns = false;
                dgvGUID.AllowUserToResizeRows = false;
                dgvGUID.AllowUserToDeleteRows = false;
            }
            // Runs last, so the form always opens on the info tab whatever tab the designer left
            // selected and whatever the flag was.
            tsGeneral.SelectedTab = tiInfo;
        }
        /// <summary>
        /// Standard dispose pattern: disposing is true when called through Dispose and false from a
        /// finalizer, where managed objects must not be touched.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The null check covers a form whose designer code never created the container, so
                // disposing such a form does not throw.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // Called on both paths, so the base form always frees its own resources and window
            // handle even when disposing is false.
            base.Dispose(disposing);
        }
    }
}
