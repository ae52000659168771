/*
 * Declares the controls and data sources of an import-options dialog as a partial WinForms form
 * derived from FormBaseImportOptions. It adds a constructor that only calls InitializeComponent
 * and a Dispose override that releases the components container. The fields are grouped by data
 * item (customer, address, material, finish, contract, project, drawing, assembly, part, product).
 * Most items have an option combo box, one or more pairs of ...PSet and ...PName text boxes and
 * caption labels, and many combo boxes have a BindingSource of matching name. Every field is null
 * until assigned, and the constructor's only step is InitializeComponent, so the controls must not
 * be used before that call has run.
 */
using DevComponents.DotNetBar;
using ElnoRa.Data.Cad;
using Jalvavel.Forms.Data.Link;

namespace Jalvavel.Interfaces.Plm.Ifc_Api
{
    public partial class FormImportOptions : FormBaseImportOptions
    {        
        /// <summary>
        /// Container that Dispose releases as a whole; it stays null unless something assigns it,
        /// which is why Dispose checks it before use.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Internal, like most input controls here, so other classes in the same assembly can read
        /// or preset the control directly instead of going through a property of this form.
        /// </summary>
        internal ElnoRa.UnitPicker upImportUnit;
        /// <summary>
        /// bsOptions and bsIfcConverter are the two BindingSource fields whose names match no combo
        /// box; as components they are not child controls of the form.
        /// </summary>
        internal System.Windows.Forms.BindingSource bsOptions;
        private PanelEx panelEx5;
        private LabelX lblUnit;
        private LabelX lblPrecision;
        /// <summary>
        /// The only field of type ElnoRa.TexteBoxMesure; being internal, its value can be read from
        /// elsewhere in the assembly.
        /// </summary>
        internal ElnoRa.TexteBoxMesure tbPrecision;
        /// <summary>
        /// Internal check boxes such as this one are addressed by field name from other classes, so
        /// renaming one breaks those callers at compile time.
        /// </summary>
        internal DevComponents.DotNetBar.Controls.CheckBoxX cbxCheckFile;
        internal System.Windows.Forms.BindingSource bsIfcConverter;
        private PanelEx panelEx6;
        private LabelX lblCustomerOption;
        /// <summary>
        /// Its BindingSource is bsOptionProfile, declared further down, whose name is not built
        /// from this combo box's name.
        /// </summary>
        internal ElnoRa.SpComboBox cboOptionsProfile;
        private LabelX lblOptionsProfile;
        internal ElnoRa.SpComboBox cboCustomerOption;
        /// <summary>
        /// Labels with numeric names carry only captions; being private, they can be renamed or
        /// removed without affecting other classes, as long as this form's own partial code is
        /// updated.
        /// </summary>
        private LabelX labelX31;
        internal ElnoRa.SpComboBox cboCustomerRole;
        private LabelX labelX32;
        private LabelX lblCustomerPSet;
        /// <summary>
        /// The customer name uses a ...PName and ...PSet text box pair; both halves are internal,
        /// so callers in the assembly may address either one by field name.
        /// </summary>
        internal ElnoRa.SPTextBox tbxCustomerNamePName;
        internal ElnoRa.SPTextBox tbxCustomerNamePSet;
        private LabelX labelX37;
        internal ElnoRa.SPTextBox tbxAddressLabelPName;
        internal ElnoRa.SPTextBox tbxAddressLabelPSet;
        private LabelX labelX39;
        private LabelX labelX40;
        private LabelX labelX41;
        internal ElnoRa.SpComboBox cboAddressOption;
        private LabelX lblAddressOption;
        internal ElnoRa.SPTextBox tbxMaterialNamePName;
        internal ElnoRa.SPTextBox tbxMaterialNamePSet;
        private LabelX labelX46;
        private LabelX lblMaterialPSet;
        private LabelX labelX51;
        internal ElnoRa.SpComboBox cboMaterialOption;
        private LabelX lblMaterialOption;
        private LabelX labelX59;
        private LabelX labelX60;
        internal ElnoRa.SPTextBox tbxMaterialNameSeparator;
        /// <summary>
        /// Tab containers are SuperTabControl, SuperTabControlPanel and SuperTabItem fields whose
        /// numbers match (panel 0 with item 0, panel 2 with item 2, and so on); these declarations
        /// alone do not fix which panel belongs to which tab control.
        /// </summary>
        private SuperTabControl superTabControl1;
        private SuperTabControlPanel superTabControlPanel0;
        private PanelEx panelEx3;
        private SuperTabItem superTabItem0;
        private SuperTabControlPanel superTabControlPanel2;
        private PanelEx panelEx4;
        private SuperTabItem superTabItem2;
        private SuperTabControlPanel superTabControlPanel3;
        private PanelEx panelEx8;
        private SuperTabItem superTabItem3;
        private SuperTabControlPanel superTabControlPanel4;
        private PanelEx panelEx9;
        private SuperTabItem superTabItem4;
        /// <summary>
        /// Two separate check boxes, not a radio group, so nothing in these declarations stops both
        /// from being checked at once.
        /// </summary>
        internal DevComponents.DotNetBar.Controls.CheckBoxX cbxFinishAsPainting;
        internal DevComponents.DotNetBar.Controls.CheckBoxX cbxFinishAsTreatment;
        private LabelX labelX66;
        private LabelX lblFinishOption;
        internal ElnoRa.SpComboBox cboFinishOption;
        private LabelX labelX90;
        private LabelX labelX91;
        private LabelX lblFinishPSet;
        internal ElnoRa.SPTextBox tbxFinishNamePSet;
        internal ElnoRa.SPTextBox tbxFinishNamePName;
        private SuperTabControl superTabControl2;
        private SuperTabControlPanel superTabControlPanel5;
        private PanelEx panelEx12;
        private SuperTabItem superTabItem5;
        private PanelEx panelEx2;
        private SuperTabControl superTabControl3;
        private SuperTabControlPanel superTabControlPanel6;
        private SuperTabItem superTabItem6;
        private PanelEx pnlContract;
        private SuperTabControlPanel superTabControlPanel7;
        private SuperTabItem superTabItem7;
        private SuperTabControlPanel superTabControlPanel8;
        private SuperTabItem superTabItem8;
        private SuperTabControlPanel superTabControlPanel9;
        private SuperTabItem superTabItem9;
        private SuperTabControlPanel superTabControlPanel10;
        private SuperTabItem superTabItem10;
        private PanelEx panelEx13;
        private PanelEx panelEx17;
        private PanelEx panelEx18;
        private PanelEx pnlProject;
        /// <summary>
        /// Contract and project each have an option combo box plus a separate description combo box
        /// (cboContractDescription, cboProjectDescription), each with its own BindingSource field.
        /// </summary>
        internal ElnoRa.SpComboBox cboContractOption;
        private LabelX labelX106;
        internal ElnoRa.SPTextBox tbxContractNamePName;
        internal ElnoRa.SPTextBox tbxContractNamePSet;
        private LabelX labelX110;
        private LabelX labelX114;
        private LabelX lblContractName;
        internal ElnoRa.SPTextBox tbxContractDescriptionPName;
        internal ElnoRa.SPTextBox tbxContractDescriptionPSet;
        private LabelX lblContractDescription;
        internal ElnoRa.SPTextBox tbxProjectDescriptionPName;
        internal ElnoRa.SPTextBox tbxProjectDescriptionPSet;
        private LabelX lblProjectDescription;
        private LabelX labelX138;
        private LabelX labelX143;
        internal ElnoRa.SPTextBox tbxProjectNamePName;
        internal ElnoRa.SPTextBox tbxProjectNamePSet;
        private LabelX lblProjectName;
        internal ElnoRa.SpComboBox cboProjectOption;
        private LabelX labelX145;
        /// <summary>
        /// Project comments come as three numbered PSet/PName pairs, the same 1-to-3 pattern used
        /// for assemblies and parts.
        /// </summary>
        internal ElnoRa.SPTextBox tbxProjectComment3PName;
        internal ElnoRa.SPTextBox tbxProjectComment3PSet;
        private LabelX lblProjectComment3;
        internal ElnoRa.SPTextBox tbxProjectComment2PName;
        internal ElnoRa.SPTextBox tbxProjectComment2PSet;
        private LabelX lblProjectComment2;
        internal ElnoRa.SPTextBox tbxProjectComment1PName;
        internal ElnoRa.SPTextBox tbxProjectComment1PSet;
        private LabelX lblProjectComment1;
        /// <summary>
        /// The project manager, like the customer and the drawing designer, has both an option
        /// combo box and a role combo box.
        /// </summary>
        internal ElnoRa.SpComboBox cboProjectManagerOption;
        private LabelX lblProjectManagerOption;
        internal ElnoRa.SPTextBox tbxProjectManagerPName;
        internal ElnoRa.SPTextBox tbxProjectManagerPSet;
        private LabelX lblProjectManager;
        private LabelX lblProjectManagerRole;
        internal ElnoRa.SpComboBox cboProjectManagerRole;
        internal ElnoRa.SPTextBox tbxProjectEndDatePName;
        internal ElnoRa.SPTextBox tbxProjectEndDatePSet;
        private LabelX lblProjectEndDate;
        internal ElnoRa.SPTextBox tbxProjectStartDatePName;
        internal ElnoRa.SPTextBox tbxProjectStartDatePSet;
        private LabelX lblProjectStartDate;
        internal ElnoRa.SPTextBox tbxProjectObjectPName;
        internal ElnoRa.SPTextBox tbxProjectObjectPSet;
        private LabelX lblProjectObject;
        /// <summary>
        /// The drawing item has more inputs than most: besides option, description, name and
        /// designer fields it has a spatial-structure combo box and free-text prefix and separator
        /// boxes.
        /// </summary>
        internal ElnoRa.SpComboBox cboDrawingOption;
        private LabelX labelX223;
        internal ElnoRa.SpComboBox cboDrawingSpatialStructure;
        private LabelX lblDrawingSpatialStructure;
        private LabelX labelX224;
        private LabelX lblDrawingNameSeparator;
        internal ElnoRa.SPTextBox tbxDrawingNameSeparator;
        private LabelX lblDrawingNamePrefix;
        internal ElnoRa.SPTextBox tbxDrawingNamePrefix;
        private LabelX lblDrawingDesignerRole;
        internal ElnoRa.SpComboBox cboDrawingDesignerRole;
        internal ElnoRa.SpComboBox cboDrawingDesignerOption;
        private LabelX labelX234;
        internal ElnoRa.SPTextBox tbxDrawingDesignerNamePName;
        internal ElnoRa.SPTextBox tbxDrawingDesignerNamePSet;
        private LabelX labelX237;
        private LabelX labelX238;
        private LabelX lblDrawingDesignerName;
        internal ElnoRa.SpComboBox cboAssemblyOption;
        private LabelX labelX253;
        /// <summary>
        /// These BindingSource fields are components, not controls, so disposing the form's control
        /// tree does not reach them; Dispose releases them only if they were added to the
        /// components container.
        /// </summary>
        internal System.Windows.Forms.BindingSource bsCustomerOption;
        internal System.Windows.Forms.BindingSource bsCustomerRole;
        internal System.Windows.Forms.BindingSource bsMaterialOption;
        internal System.Windows.Forms.BindingSource bsFinishOption;
        internal System.Windows.Forms.BindingSource bsAddressOption;
        internal System.Windows.Forms.BindingSource bsContractOption;
        internal System.Windows.Forms.BindingSource bsProjectOption;
        internal System.Windows.Forms.BindingSource bsProjectManagerOption;
        internal System.Windows.Forms.BindingSource bsProjectManagerRole;
        internal System.Windows.Forms.BindingSource bsDrawingOption;
        internal System.Windows.Forms.BindingSource bsDrawingSpatialStructure;
        internal System.Windows.Forms.BindingSource bsDrawingDesignerOption;
        internal System.Windows.Forms.BindingSource bsDrawingDesignerRole;
        internal System.Windows.Forms.BindingSource bsAssemblyOption;
        internal System.Windows.Forms.BindingSource bsPartOption;
        internal System.Windows.Forms.BindingSource bsMainPartOption;
        /// <summary>
        /// Assembly and part each have a description combo box backed by a like-named BindingSource
        /// (bsAssemblyDescription, bsPartDescription), besides their option combo box.
        /// </summary>
        internal ElnoRa.SpComboBox cboAssemblyDescription;
        private LabelX lblAssemblyDescriptionOption;
        internal ElnoRa.SPTextBox tbxAssemblyNamePName;
        internal ElnoRa.SPTextBox tbxAssemblyNamePSet;
        private LabelX labelX284;
        private LabelX labelX295;
        private LabelX lblAssemblyName;
        internal ElnoRa.SPTextBox tbxAssemblyDescriptionPName;
        internal ElnoRa.SPTextBox tbxAssemblyDescriptionPSet;
        private LabelX lblAssemblyDescription;
        internal ElnoRa.SPTextBox tbxAssemblyComment3PName;
        internal ElnoRa.SPTextBox tbxAssemblyComment3PSet;
        private LabelX lblAssemblyComment3;
        internal ElnoRa.SPTextBox tbxAssemblyComment2PName;
        internal ElnoRa.SPTextBox tbxAssemblyComment2PSet;
        private LabelX lblAssemblyComment2;
        internal ElnoRa.SPTextBox tbxAssemblyComment1PName;
        internal ElnoRa.SPTextBox tbxAssemblyComment1PSet;
        private LabelX lblAssemblyComment1;
        internal ElnoRa.SPTextBox tbxPartComment3PName;
        internal ElnoRa.SPTextBox tbxPartComment3PSet;
        private LabelX lblPartComment3;
        internal ElnoRa.SPTextBox tbxPartComment2PName;
        internal ElnoRa.SPTextBox tbxPartComment2PSet;
        private LabelX lblPartComment2;
        internal ElnoRa.SPTextBox tbxPartComment1PName;
        internal ElnoRa.SPTextBox tbxPartComment1PSet;
        private LabelX lblPartComment1;
        internal ElnoRa.SPTextBox tbxPartDescriptionPName;
        internal ElnoRa.SPTextBox tbxPartDescriptionPSet;
        private LabelX lblPartDescription;
        internal ElnoRa.SPTextBox tbxPartNamePName;
        internal ElnoRa.SPTextBox tbxPartNamePSet;
        private LabelX labelX308;
        private LabelX labelX309;
        private LabelX lblPartName;
        internal ElnoRa.SpComboBox cboPartDescription;
        private LabelX lblPartDescriptionOption;
        internal ElnoRa.SpComboBox cboPartOption;
        private LabelX labelX314;
        /// <summary>
        /// Stands alone, without a PSet/PName partner, unlike tbxPartMainPartPName and
        /// tbxPartMainPartPSet just below.
        /// </summary>
        internal ElnoRa.SPTextBox tbxPartMainPartName;
        private LabelX lblPartMainPartName;
        internal ElnoRa.SpComboBox cboPartMainPart;
        private LabelX lblPartMainPartOption;
        internal ElnoRa.SPTextBox tbxPartMainPartPName;
        internal ElnoRa.SPTextBox tbxPartMainPartPSet;
        private LabelX lblPartMainPart;
        /// <summary>
        /// Dimensions are PSet/PName pairs too: width and length for parts, and length, width and
        /// depth for assemblies.
        /// </summary>
        internal ElnoRa.SPTextBox tbxPartWidthPName;
        internal ElnoRa.SPTextBox tbxPartWidthPSet;
        private LabelX lblPartWidth;
        internal ElnoRa.SPTextBox tbxPartLengthPName;
        internal ElnoRa.SPTextBox tbxPartLengthPSet;
        private LabelX lblPartLength;
        internal System.Windows.Forms.BindingSource bsOptionProfile;
        /// <summary>
        /// The ...IfcEntity labels and lblDstvOption are the only LabelX fields declared internal,
        /// so their text can be set from other classes in the assembly; every other label is a
        /// private caption.
        /// </summary>
        internal LabelX lblCustomerIfcEntity;
        internal LabelX lblAddressIfcEntity;
        internal LabelX lblMaterialIfcEntity;
        internal LabelX lblFinishIfcEntity;
        internal LabelX lblContractIfcEntity;
        internal LabelX lblProjectIfcEntity;
        internal LabelX lblDrawingIfcEntity;
        internal LabelX lblAssemblyIfcEntity;
        internal LabelX lblPartIfcEntity;
        internal System.Windows.Forms.BindingSource bsAssemblyDescription;
        internal System.Windows.Forms.BindingSource bsPartDescription;
        internal System.Windows.Forms.BindingSource bsContractDescription;
        internal System.Windows.Forms.BindingSource bsProjectDescription;
        internal ElnoRa.SpComboBox cboContractDescription;
        private LabelX lblContractDescriptionOption;
        internal ElnoRa.SpComboBox cboProjectDescription;
        private LabelX lblProjectDescriptionOption;
        internal System.Windows.Forms.BindingSource bsDrawingDescription;
        internal ElnoRa.SpComboBox cboDrawingDescription;
        /// <summary>
        /// Material has a second combo box with its own BindingSource, plus name prefix and name
        /// separator text boxes alongside its name PSet/PName pair.
        /// </summary>
        internal System.Windows.Forms.BindingSource bsMaterialTypeOption;
        internal ElnoRa.SpComboBox cboMaterialTypeOption;
        private LabelX lblMaterialNamePrefix;
        internal ElnoRa.SPTextBox tbxMaterialNamePrefix;
        private LabelX lblMaterialType;
        internal ElnoRa.SPTextBox tbxMaterialTypePSet;
        internal ElnoRa.SPTextBox tbxMaterialTypePName;
        internal ElnoRa.SPTextBox tbxDrawingNamePName;
        internal ElnoRa.SPTextBox tbxDrawingNamePSet;
        private LabelX lblDrawingName;
        internal LabelX lblDrawingIfcEntity2;
        internal ElnoRa.SPTextBox tbxDrawingDescriptionPName;
        internal ElnoRa.SPTextBox tbxDrawingDescriptionPSet;
        private LabelX labelX439;
        private SuperTabControlPanel superTabControlPanel11;
        private PanelEx panelEx19;
        /// <summary>
        /// Private, unlike every other SPTextBox field, so only this form's own code can reach it.
        /// </summary>
        private ElnoRa.SPTextBox tbxAssembly;
        /// <summary>
        /// These internal check boxes sit beside stiDebug, the only SuperTabItem field declared
        /// internal, so other classes can read both boxes and reach that tab item.
        /// </summary>
        internal DevComponents.DotNetBar.Controls.CheckBoxX cbxDebugCam;
        internal DevComponents.DotNetBar.Controls.CheckBoxX cbxDebugCam3D;
        private LabelX lblAssembly;
        internal SuperTabItem stiDebug;
        internal TabStrip ts;
        /// <summary>
        /// The TabItem fields (tiBaseData, tiGeneral, tiProjectStructure and tiDstv) are internal,
        /// so code in the assembly can select or inspect these tabs directly.
        /// </summary>
        internal TabItem tiBaseData;
        internal TabItem tiGeneral;
        internal TabItem tiProjectStructure;
        internal ElnoRa.SPTextBox tbxAssemblyDepthPName;
        internal ElnoRa.SPTextBox tbxAssemblyDepthPSet;
        private LabelX lblAssemblyDepth;
        internal ElnoRa.SPTextBox tbxAssemblyWidthPName;
        internal ElnoRa.SPTextBox tbxAssemblyWidthPSet;
        private LabelX lblAssemblyWidth;
        internal ElnoRa.SPTextBox tbxAssemblyLengthPName;
        internal ElnoRa.SPTextBox tbxAssemblyLengthPSet;
        private LabelX lblAssemblyLength;
        private SuperTabControlPanel superTabControlPanel1;
        private PanelEx panelEx1;
        private SuperTabItem superTabItem1;
        internal ElnoRa.SpComboBox cboProductDescription;
        private LabelX lblProductDescriptionOption;
        internal ElnoRa.SpComboBox cboProductName;
        private LabelX labelX33;
        /// <summary>
        /// Plain check boxes with no BindingSource of their own among these declarations.
        /// </summary>
        internal DevComponents.DotNetBar.Controls.CheckBoxX chkImportProducts;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chkImportWelds;
        /// <summary>
        /// Named for an option while the product's first combo box is cboProductName, so the names
        /// alone do not show which combo box uses it.
        /// </summary>
        internal System.Windows.Forms.BindingSource bsProductOption;
        internal System.Windows.Forms.BindingSource bsProductDescription;
        internal ElnoRa.SPTextBox tbxProductDescriptionPName;
        internal ElnoRa.SPTextBox tbxProductDescriptionPSet;
        private LabelX lblProductDescription;
        internal ElnoRa.SPTextBox tbxProductNamePName;
        internal ElnoRa.SPTextBox tbxProductNamePSet;
        internal LabelX lblProductIfcEntity;
        private LabelX labelX42;
        private LabelX labelX43;
        private LabelX lblProductName;
        internal ElnoRa.SPTextBox tbxProductFamilyPName;
        internal ElnoRa.SPTextBox tbxProductFamilyPSet;
        private LabelX lblProductFamily;
        /// <summary>
        /// The product family repeats the full pattern: combo box, bsProductFamily, a PSet/PName
        /// pair and caption labels.
        /// </summary>
        internal ElnoRa.SpComboBox cboProductFamily;
        private LabelX lblProductFamilyOption;
        internal System.Windows.Forms.BindingSource bsProductFamily;
        /// <summary>
        /// The DSTV fields are declared together with pnlDstv and tiDstv; all of them except the
        /// panel are internal.
        /// </summary>
        internal DevComponents.DotNetBar.Controls.CheckBoxX chkUseDstv;
        internal DevComponents.DotNetBar.ButtonX btnApplyDstvOption;
        internal DevComponents.DotNetBar.LabelX lblDstvOption;
        /// <summary>
        /// A DevComponents ComboBoxEx, whereas every other combo box field here is an
        /// ElnoRa.SpComboBox.
        /// </summary>
        internal DevComponents.DotNetBar.Controls.ComboBoxEx cbDstvList;
        private PanelEx pnlDstv;
        internal TabItem tiDstv;
        internal DstvOptionsControl dstvOptionsControl;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
        /// <summary>
        /// The only grid field; bsListCategories is the BindingSource named for it.
        /// </summary>
        internal ElnoRa.SP_DataGridView dgvCategories;
        internal System.Windows.Forms.BindingSource bsListCategories;
        /// <summary>
        /// The last field; internal like the other import check boxes, and without a matching
        /// BindingSource.
        /// </summary>
        internal DevComponents.DotNetBar.Controls.CheckBoxX chkExplodeQuantities;

        /// <summary>
        /// By C# rules the FormBaseImportOptions constructor runs before this body, so the base
        /// form exists before any control here is created.
        /// </summary>
        public FormImportOptions()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            // Managed resources are released only when disposing is true; on the finalizer path
            // other managed objects may already be finalized, so only the base call runs.
            if(disposing)
            {
                // components may still be null, and the check avoids a NullReferenceException in
                // that case.
                if(components != null)
                {
                    components.Dispose();
                }
            }
            // Runs on both paths; the base Form releases its window handle and disposes its child
            // controls, so skipping it would leave the controls declared above undisposed.
            base.Dispose(disposing);
        }
    }
}
