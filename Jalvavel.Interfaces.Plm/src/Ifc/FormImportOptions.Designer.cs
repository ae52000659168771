using ElnoRa;

namespace Jalvavel.Interfaces.Plm.Ifc
{
	public partial class FormImportOptions : Jalvavel.Forms.Data.Link.FormBaseImportOptions
	{
		private System.ComponentModel.IContainer components;

		internal ElnoRa.UnitPicker upImportUnit;

		internal System.Windows.Forms.BindingSource bsOptions;

		private DevComponents.DotNetBar.PanelEx panelEx2;

		private DevComponents.DotNetBar.LabelX lblUnit;

		private DevComponents.DotNetBar.LabelX lblPrecision;

		internal ElnoRa.TexteBoxMesure tbPrecision;

		internal DevComponents.DotNetBar.Controls.CheckBoxX cbxCheckFile;

		internal System.Windows.Forms.BindingSource bsIfcConverter;

		private DevComponents.DotNetBar.PanelEx panelEx4;

		private DevComponents.DotNetBar.LabelX lblCustomerOption;

		internal ElnoRa.SpComboBox cboOptionsProfile;

		private DevComponents.DotNetBar.LabelX lblOptionsProfile;

		internal ElnoRa.SpComboBox cboCustomerOption;

		private DevComponents.DotNetBar.LabelX LabelX28;

		internal ElnoRa.SpComboBox cboCustomerRole;

		private DevComponents.DotNetBar.LabelX LabelX30;

		private DevComponents.DotNetBar.LabelX lblCustomerPSet;

		internal ElnoRa.SPTextBox tbxCustomerNamePName;

		internal ElnoRa.SPTextBox tbxCustomerNamePSet;

		private DevComponents.DotNetBar.LabelX LabelX37;

		internal ElnoRa.SPTextBox tbxAddressLabelPName;

		internal ElnoRa.SPTextBox tbxAddressLabelPSet;

		private DevComponents.DotNetBar.LabelX LabelX39;

		private DevComponents.DotNetBar.LabelX LabelX36;

		private DevComponents.DotNetBar.LabelX LabelX35;

		internal ElnoRa.SpComboBox cboAddressOption;

		private DevComponents.DotNetBar.LabelX lblAddressOption;

		internal ElnoRa.SPTextBox tbxMaterialNamePName;

		internal ElnoRa.SPTextBox tbxMaterialNamePSet;

		private DevComponents.DotNetBar.LabelX LabelX69;

		private DevComponents.DotNetBar.LabelX lblMaterialPSet;

		private DevComponents.DotNetBar.LabelX LabelX70;

		internal ElnoRa.SpComboBox cboMaterialOption;

		private DevComponents.DotNetBar.LabelX lblMaterialOption;

		private DevComponents.DotNetBar.LabelX LabelX78;

		private DevComponents.DotNetBar.LabelX LabelX77;

		internal ElnoRa.SPTextBox tbxMaterialNameSeparator;

		private DevComponents.DotNetBar.SuperTabControl superTabControl8;

		private DevComponents.DotNetBar.SuperTabControlPanel superTabControlPanel8;

		private DevComponents.DotNetBar.PanelEx panelEx8;

		private DevComponents.DotNetBar.SuperTabItem superTabItem8;

		private DevComponents.DotNetBar.SuperTabControlPanel superTabControlPanel5;

		private DevComponents.DotNetBar.PanelEx panelEx5;

		private DevComponents.DotNetBar.SuperTabItem superTabItem5;

		private DevComponents.DotNetBar.SuperTabControlPanel superTabControlPanel11;

		private DevComponents.DotNetBar.PanelEx panelEx11;

		private DevComponents.DotNetBar.SuperTabItem superTabItem11;

		private DevComponents.DotNetBar.SuperTabControlPanel superTabControlPanel13;

		private DevComponents.DotNetBar.PanelEx panelEx13;

		private DevComponents.DotNetBar.SuperTabItem superTabItem13;

		internal DevComponents.DotNetBar.Controls.CheckBoxX cbxFinishAsPainting;

		internal DevComponents.DotNetBar.Controls.CheckBoxX cbxFinishAsTreatment;

		private DevComponents.DotNetBar.LabelX LabelX62;

		private DevComponents.DotNetBar.LabelX lblFinishOption;

		internal ElnoRa.SpComboBox cboFinishOption;

		private DevComponents.DotNetBar.LabelX lblFinishOption1;

		private DevComponents.DotNetBar.LabelX LabelX64;

		private DevComponents.DotNetBar.LabelX lblFinishPSet;

		internal ElnoRa.SPTextBox tbxFinishNamePSet;

		internal ElnoRa.SPTextBox tbxFinishNamePName;

		private DevComponents.DotNetBar.SuperTabControl superTabControl6;

		private DevComponents.DotNetBar.SuperTabControlPanel superTabControlPanel6;

		private DevComponents.DotNetBar.PanelEx panelEx6;

		private DevComponents.DotNetBar.SuperTabItem superTabItem6;

		private DevComponents.DotNetBar.PanelEx panelEx3;

		private DevComponents.DotNetBar.SuperTabControl superTabControl2;

		private DevComponents.DotNetBar.SuperTabControlPanel superTabControlPanel2;

		private DevComponents.DotNetBar.SuperTabItem superTabItem2;

		private DevComponents.DotNetBar.PanelEx pnlContract;

		private DevComponents.DotNetBar.SuperTabControlPanel superTabControlPanel14;

		private DevComponents.DotNetBar.SuperTabItem superTabItem1;

		private DevComponents.DotNetBar.SuperTabControlPanel superTabControlPanel3;

		private DevComponents.DotNetBar.SuperTabItem superTabItem3;

		private DevComponents.DotNetBar.SuperTabControlPanel superTabControlPanel4;

		private DevComponents.DotNetBar.SuperTabItem superTabItem4;

		private DevComponents.DotNetBar.SuperTabControlPanel superTabControlPanel7;

		private DevComponents.DotNetBar.SuperTabItem superTabItem7;

		private DevComponents.DotNetBar.PanelEx panelEx7;

		private DevComponents.DotNetBar.PanelEx panelEx9;

		private DevComponents.DotNetBar.PanelEx panelEx10;

		private DevComponents.DotNetBar.PanelEx pnlProject;

		internal ElnoRa.SpComboBox cboContractOption;

		private DevComponents.DotNetBar.LabelX LabelX118;

		internal ElnoRa.SPTextBox tbxContractNamePName;

		internal ElnoRa.SPTextBox tbxContractNamePSet;

		private DevComponents.DotNetBar.LabelX LabelX21;

		private DevComponents.DotNetBar.LabelX LabelX22;

		private DevComponents.DotNetBar.LabelX lblContractName;

		internal ElnoRa.SPTextBox tbxContractDescriptionPName;

		internal ElnoRa.SPTextBox tbxContractDescriptionPSet;

		private DevComponents.DotNetBar.LabelX lblContractDescription;

		internal ElnoRa.SPTextBox tbxProjectDescriptionPName;

		internal ElnoRa.SPTextBox tbxProjectDescriptionPSet;

		private DevComponents.DotNetBar.LabelX lblProjectDescription;

		private DevComponents.DotNetBar.LabelX LabelX34;

		private DevComponents.DotNetBar.LabelX LabelX40;

		internal ElnoRa.SPTextBox tbxProjectNamePName;

		internal ElnoRa.SPTextBox tbxProjectNamePSet;

		private DevComponents.DotNetBar.LabelX lblProjectName;

		internal ElnoRa.SpComboBox cboProjectOption;

		private DevComponents.DotNetBar.LabelX LabelX55;

		internal ElnoRa.SPTextBox tbxProjectComment3PName;

		internal ElnoRa.SPTextBox tbxProjectComment3PSet;

		private DevComponents.DotNetBar.LabelX lblProjectComment3;

		internal ElnoRa.SPTextBox tbxProjectComment2PName;

		internal ElnoRa.SPTextBox tbxProjectComment2PSet;

		private DevComponents.DotNetBar.LabelX lblProjectComment2;

		internal ElnoRa.SPTextBox tbxProjectComment1PName;

		internal ElnoRa.SPTextBox tbxProjectComment1PSet;

		private DevComponents.DotNetBar.LabelX lblProjectComment1;

		internal ElnoRa.SpComboBox cboProjectManagerOption;

		private DevComponents.DotNetBar.LabelX lblProjectManagerOption;

		internal ElnoRa.SPTextBox tbxProjectManagerPName;

		internal ElnoRa.SPTextBox tbxProjectManagerPSet;

		private DevComponents.DotNetBar.LabelX lblProjectManager;

		private DevComponents.DotNetBar.LabelX lblProjectManagerRole;

		internal ElnoRa.SpComboBox cboProjectManagerRole;

		internal ElnoRa.SPTextBox tbxProjectEndDatePName;

		internal ElnoRa.SPTextBox tbxProjectEndDatePSet;

		private DevComponents.DotNetBar.LabelX lblProjectEndDate;

		internal ElnoRa.SPTextBox tbxProjectStartDatePName;

		internal ElnoRa.SPTextBox tbxProjectStartDatePSet;

		private DevComponents.DotNetBar.LabelX lblProjectStartDate;

		internal ElnoRa.SPTextBox tbxProjectObjectPName;

		internal ElnoRa.SPTextBox tbxProjectObjectPSet;

		private DevComponents.DotNetBar.LabelX lblProjectObject;

		internal ElnoRa.SpComboBox cboDrawingOption;

		private DevComponents.DotNetBar.LabelX LabelX2;

		internal ElnoRa.SpComboBox cboDrawingSpatialStructure;

		private DevComponents.DotNetBar.LabelX lblDrawingSpatialStructure;

		private DevComponents.DotNetBar.LabelX LabelX59;

		private DevComponents.DotNetBar.LabelX lblDrawingNameSeparator;

		internal ElnoRa.SPTextBox tbxDrawingNameSeparator;

		private DevComponents.DotNetBar.LabelX lblDrawingNamePrefix;

		internal ElnoRa.SPTextBox tbxDrawingNamePrefix;

		private DevComponents.DotNetBar.LabelX lblDrawingDesignerRole;

		internal ElnoRa.SpComboBox cboDrawingDesignerRole;

		internal ElnoRa.SpComboBox cboDrawingDesignerOption;

		private DevComponents.DotNetBar.LabelX LabelX61;

		internal ElnoRa.SPTextBox tbxDrawingDesignerNamePName;

		internal ElnoRa.SPTextBox tbxDrawingDesignerNamePSet;

		private DevComponents.DotNetBar.LabelX LabelX63;

		private DevComponents.DotNetBar.LabelX LabelX65;

		private DevComponents.DotNetBar.LabelX lblDrawingDesignerName;

		internal ElnoRa.SpComboBox cboAssemblyOption;

		private DevComponents.DotNetBar.LabelX lblAssemblyOption;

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

		internal ElnoRa.SpComboBox cboAssemblyDescription;

		private DevComponents.DotNetBar.LabelX lblAssemblyDescriptionOption;

		internal ElnoRa.SPTextBox tbxAssemblyNamePName;

		internal ElnoRa.SPTextBox tbxAssemblyNamePSet;

		private DevComponents.DotNetBar.LabelX LabelX79;

		private DevComponents.DotNetBar.LabelX LabelX71;

		private DevComponents.DotNetBar.LabelX lblAssemblyName;

		internal ElnoRa.SPTextBox tbxAssemblyDescriptionPName;

		internal ElnoRa.SPTextBox tbxAssemblyDescriptionPSet;

		private DevComponents.DotNetBar.LabelX lblAssemblyDescription;

		internal ElnoRa.SPTextBox tbxAssemblyComment3PName;

		internal ElnoRa.SPTextBox tbxAssemblyComment3PSet;

		private DevComponents.DotNetBar.LabelX lblAssemblyComment3;

		internal ElnoRa.SPTextBox tbxAssemblyComment2PName;

		internal ElnoRa.SPTextBox tbxAssemblyComment2PSet;

		private DevComponents.DotNetBar.LabelX lblAssemblyComment2;

		internal ElnoRa.SPTextBox tbxAssemblyComment1PName;

		internal ElnoRa.SPTextBox tbxAssemblyComment1PSet;

		private DevComponents.DotNetBar.LabelX lblAssemblyComment1;

		internal ElnoRa.SPTextBox tbxPartComment3PName;

		internal ElnoRa.SPTextBox tbxPartComment3PSet;

		private DevComponents.DotNetBar.LabelX lblPartComment3;

		internal ElnoRa.SPTextBox tbxPartComment2PName;

		internal ElnoRa.SPTextBox tbxPartComment2PSet;

		private DevComponents.DotNetBar.LabelX lblPartComment2;

		internal ElnoRa.SPTextBox tbxPartComment1PName;

		internal ElnoRa.SPTextBox tbxPartComment1PSet;

		private DevComponents.DotNetBar.LabelX lblPartComment1;

		internal ElnoRa.SPTextBox tbxPartDescriptionPName;

		internal ElnoRa.SPTextBox tbxPartDescriptionPSet;

		private DevComponents.DotNetBar.LabelX lblPartDescription;

		internal ElnoRa.SPTextBox tbxPartNamePName;

		internal ElnoRa.SPTextBox tbxPartNamePSet;

		private DevComponents.DotNetBar.LabelX LabelX106;

		private DevComponents.DotNetBar.LabelX LabelX107;

		private DevComponents.DotNetBar.LabelX lblPartName;

		internal ElnoRa.SpComboBox cboPartDescription;

		private DevComponents.DotNetBar.LabelX lblPartDescriptionOption;

		internal ElnoRa.SpComboBox cboPartOption;

		private DevComponents.DotNetBar.LabelX lblPartOption;

		internal ElnoRa.SPTextBox tbxPartMainPartName;

		private DevComponents.DotNetBar.LabelX lblPartMainPartName;

		internal ElnoRa.SpComboBox cboPartMainPart;

		private DevComponents.DotNetBar.LabelX lblPartMainPartOption;

		internal ElnoRa.SPTextBox tbxPartMainPartPName;

		internal ElnoRa.SPTextBox tbxPartMainPartPSet;

		private DevComponents.DotNetBar.LabelX lblPartMainPart;

		internal ElnoRa.SPTextBox tbxPartWidthPName;

		internal ElnoRa.SPTextBox tbxPartWidthPSet;

		private DevComponents.DotNetBar.LabelX lblPartWidth;

		internal ElnoRa.SPTextBox tbxPartLengthPName;

		internal ElnoRa.SPTextBox tbxPartLengthPSet;

		private DevComponents.DotNetBar.LabelX lblPartLength;

		internal System.Windows.Forms.BindingSource bsOptionProfile;

		internal DevComponents.DotNetBar.LabelX lblCustomerIfcEntity;

		internal DevComponents.DotNetBar.LabelX lblAddressIfcEntity;

		internal DevComponents.DotNetBar.LabelX lblMaterialIfcEntity;

		internal DevComponents.DotNetBar.LabelX lblFinishIfcEntity;

		internal DevComponents.DotNetBar.LabelX lblContractIfcEntity;

		internal DevComponents.DotNetBar.LabelX lblProjectIfcEntity;

		internal DevComponents.DotNetBar.LabelX lblDrawingIfcEntity;

		internal DevComponents.DotNetBar.LabelX lblAssemblyIfcEntity;

		internal DevComponents.DotNetBar.LabelX lblPartIfcEntity;

		internal System.Windows.Forms.BindingSource bsAssemblyDescription;

		internal System.Windows.Forms.BindingSource bsPartDescription;

		internal System.Windows.Forms.BindingSource bsContractDescription;

		internal System.Windows.Forms.BindingSource bsProjectDescription;

		internal ElnoRa.SpComboBox cboContractDescription;

		private DevComponents.DotNetBar.LabelX lblContractDescriptionOption;

		internal ElnoRa.SpComboBox cboProjectDescription;

		private DevComponents.DotNetBar.LabelX lblProjectDescriptionOption;

		internal System.Windows.Forms.BindingSource bsDrawingDescription;

		internal ElnoRa.SpComboBox cboDrawingDescription;

		internal System.Windows.Forms.BindingSource bsMaterialTypeOption;

		internal ElnoRa.SpComboBox cboMaterialTypeOption;

		private DevComponents.DotNetBar.LabelX lblMaterialNamePrefix;

		internal ElnoRa.SPTextBox tbxMaterialNamePrefix;

		private DevComponents.DotNetBar.LabelX lblMaterialType;

		internal ElnoRa.SPTextBox tbxMaterialTypePSet;

		internal ElnoRa.SPTextBox tbxMaterialTypePName;

		internal ElnoRa.SPTextBox tbxDrawingNamePName;

		internal ElnoRa.SPTextBox tbxDrawingNamePSet;

		private DevComponents.DotNetBar.LabelX lblDrawingName;

		internal DevComponents.DotNetBar.LabelX lblDrawingIfcEntity2;

		internal ElnoRa.SPTextBox tbxDrawingDescriptionPName;

		internal ElnoRa.SPTextBox tbxDrawingDescriptionPSet;

		private DevComponents.DotNetBar.LabelX LabelX8;

		private DevComponents.DotNetBar.SuperTabControlPanel superTabControlPanel9;

		private DevComponents.DotNetBar.PanelEx panelEx17;

		private ElnoRa.SPTextBox tbxAssembly;

		internal DevComponents.DotNetBar.Controls.CheckBoxX cbxDebugCam;

		internal DevComponents.DotNetBar.Controls.CheckBoxX cbxDebugCam3D;

		private DevComponents.DotNetBar.LabelX lblAssembly;

		internal DevComponents.DotNetBar.SuperTabItem stiDebug;

		internal DevComponents.DotNetBar.TabStrip ts;

		internal DevComponents.DotNetBar.TabItem tiBaseData;

		internal DevComponents.DotNetBar.TabItem tiGeneral;

		internal DevComponents.DotNetBar.TabItem tiProjectStructure;

		internal ElnoRa.SPTextBox tbxAssemblyDepthPName;

		internal ElnoRa.SPTextBox tbxAssemblyDepthPSet;

		private DevComponents.DotNetBar.LabelX lblAssemblyDepth;

		internal ElnoRa.SPTextBox tbxAssemblyWidthPName;

		internal ElnoRa.SPTextBox tbxAssemblyWidthPSet;

		private DevComponents.DotNetBar.LabelX lblAssemblyWidth;

		internal ElnoRa.SPTextBox tbxAssemblyLengthPName;

		internal ElnoRa.SPTextBox tbxAssemblyLengthPSet;

		private DevComponents.DotNetBar.LabelX lblAssemblyLength;
		private DevComponents.DotNetBar.SuperTabControlPanel superTabControlPanel1;
		private DevComponents.DotNetBar.PanelEx panelEx12;
		private DevComponents.DotNetBar.SuperTabItem superTabItem12;
		internal ElnoRa.SpComboBox cboProductDescription;
		private DevComponents.DotNetBar.LabelX lblProductDescriptionOption;
		internal ElnoRa.SpComboBox cboProductName;
		private DevComponents.DotNetBar.LabelX LabelX151;
		internal DevComponents.DotNetBar.Controls.CheckBoxX chkImportProducts;
		internal DevComponents.DotNetBar.Controls.CheckBoxX chkImportWelds;
		internal System.Windows.Forms.BindingSource bsProductOption;
		internal System.Windows.Forms.BindingSource bsProductDescription;
		internal ElnoRa.SPTextBox tbxProductDescriptionPName;
		internal ElnoRa.SPTextBox tbxProductDescriptionPSet;
		private DevComponents.DotNetBar.LabelX lblProductDescription;
		internal ElnoRa.SPTextBox tbxProductNamePName;
		internal ElnoRa.SPTextBox tbxProductNamePSet;
		internal DevComponents.DotNetBar.LabelX lblProductIfcEntity;
		private DevComponents.DotNetBar.LabelX LabelX80;
		private DevComponents.DotNetBar.LabelX LabelX81;
		private DevComponents.DotNetBar.LabelX lblProductName;
		internal ElnoRa.SPTextBox tbxProductFamilyPName;
		internal ElnoRa.SPTextBox tbxProductFamilyPSet;
		private DevComponents.DotNetBar.LabelX lblProductFamily;
		internal ElnoRa.SpComboBox cboProductFamily;
		private DevComponents.DotNetBar.LabelX lblProductFamilyOption;
		internal System.Windows.Forms.BindingSource bsProductFamily;
		internal DevComponents.DotNetBar.Controls.CheckBoxX chkUseDstv;
		internal DevComponents.DotNetBar.ButtonX btnApplyDstvOption;
		internal DevComponents.DotNetBar.LabelX lblDstvOption;
		internal DevComponents.DotNetBar.Controls.ComboBoxEx cbDstvList;
		private DevComponents.DotNetBar.PanelEx pnlDstv;
		internal DevComponents.DotNetBar.TabItem tiDstv;
		internal ElnoRa.Data.Cad.DstvOptionsControl dstvOptionsControl;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
        internal SP_DataGridView dgvCategories;
        internal System.Windows.Forms.BindingSource bsListCategories;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chkExplodeQuantities;

        public FormImportOptions()
		{
			this.InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (this.components != null)
				{
					this.components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
	}
}
