using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ValvoNia.Base;
using ValvoNia.Base.Enums;

namespace Jalvavel.Interfaces.Plm.Ifc_Api
{
	/// <summary>
	/// The IFC options screen's code piece, which did not come with the commit: the controls that FormImportOptionsManager
	/// fills, reads and switches, on four tabs (general, base data, project structure, DSTV), each option combo bound to
	/// its list and to the converter option's value, each property set / property name box to the converter option's text.
	/// </summary>
	public partial class FormImportOptions
	{
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.bsOptions = new BindingSource(this.components);
			this.bsIfcConverter = new BindingSource(this.components);
			this.bsListCategories = new BindingSource(this.components);
			this.bsOptionProfile = new BindingSource(this.components);
			this.bsCustomerOption = new BindingSource(this.components);
			this.bsCustomerRole = new BindingSource(this.components);
			this.bsAddressOption = new BindingSource(this.components);
			this.bsMaterialOption = new BindingSource(this.components);
			this.bsMaterialTypeOption = new BindingSource(this.components);
			this.bsFinishOption = new BindingSource(this.components);
			this.bsContractOption = new BindingSource(this.components);
			this.bsContractDescription = new BindingSource(this.components);
			this.bsProjectOption = new BindingSource(this.components);
			this.bsProjectDescription = new BindingSource(this.components);
			this.bsProjectManagerOption = new BindingSource(this.components);
			this.bsProjectManagerRole = new BindingSource(this.components);
			this.bsDrawingOption = new BindingSource(this.components);
			this.bsDrawingSpatialStructure = new BindingSource(this.components);
			this.bsDrawingDescription = new BindingSource(this.components);
			this.bsDrawingDesignerOption = new BindingSource(this.components);
			this.bsDrawingDesignerRole = new BindingSource(this.components);
			this.bsAssemblyOption = new BindingSource(this.components);
			this.bsAssemblyDescription = new BindingSource(this.components);
			this.bsPartOption = new BindingSource(this.components);
			this.bsPartDescription = new BindingSource(this.components);
			this.bsMainPartOption = new BindingSource(this.components);
			this.bsProductOption = new BindingSource(this.components);
			this.bsProductDescription = new BindingSource(this.components);
			this.bsProductFamily = new BindingSource(this.components);
			this.bsOptions.DataSource = typeof(ImportOptions);
			this.bsIfcConverter.DataSource = this.bsOptions;
			this.bsIfcConverter.DataMember = "ConverterOptions";
			this.bsListCategories.DataSource = this.bsIfcConverter;
			this.bsListCategories.DataMember = "PrefixCategoryLinkIfcList";
			this.ts = new TabStrip();
			this.tiGeneral = new TabItem(this.components);
			this.tiBaseData = new TabItem(this.components);
			this.tiProjectStructure = new TabItem(this.components);
			this.tiDstv = new TabItem(this.components);
			PanelEx pnlGeneral = this.NewTabPanel(this.tiGeneral, "General");
			PanelEx pnlBaseData = this.NewTabPanel(this.tiBaseData, "Base data");
			PanelEx pnlProjectStructure = this.NewTabPanel(this.tiProjectStructure, "Project structure");
			PanelEx pnlDstvTab = this.NewTabPanel(this.tiDstv, "DSTV");
			this.ts.Dock = DockStyle.Top;
			this.ts.Height = 26;
			this.ts.Tabs.Add(this.tiGeneral);
			this.ts.Tabs.Add(this.tiBaseData);
			this.ts.Tabs.Add(this.tiProjectStructure);
			this.ts.Tabs.Add(this.tiDstv);
			// general tab: import unit, options profile, DSTV use, profile categories, debug tab
			int y = 10;
			this.upImportUnit = new ElnoRa.UnitPicker();
			this.upImportUnit.SP_Type = MeasurementType.Length;
			// UnitMode holds the Unite value as an int (ImportOptions.ConverterOptions converts it the same way)
			Binding unitBinding = new Binding("SP_Unite", this.bsOptions, "UnitMode", true, DataSourceUpdateMode.OnPropertyChanged);
			unitBinding.Format += (sender, e) => e.Value = Enum.ToObject(typeof(Unite), e.Value);
			unitBinding.Parse += (sender, e) => e.Value = Convert.ToInt32(e.Value);
			this.upImportUnit.DataBindings.Add(unitBinding);
			this.AddRow(pnlGeneral, ref y, "Unit", null, this.upImportUnit);
			this.cboOptionsProfile = this.NewCombo(this.bsOptionProfile, "OptionProfileValue");
			this.AddRow(pnlGeneral, ref y, "Options profile", null, this.cboOptionsProfile);
			this.chkUseDstv = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.chkUseDstv.Text = "Use DSTV";
			this.chkUseDstv.DataBindings.Add(new Binding("Checked", this.bsIfcConverter, "UseDstv", true, DataSourceUpdateMode.OnPropertyChanged));
			this.AddRow(pnlGeneral, ref y, "", null, this.chkUseDstv);
			this.dgvCategories = new ElnoRa.SP_DataGridView();
			this.dgvCategories.DataSource = this.bsListCategories;
			this.dgvCategories.Size = new Size(400, 160);
			this.AddRow(pnlGeneral, ref y, "Profile categories", null, this.dgvCategories);
			SuperTabControl stcDebug = new SuperTabControl();
			this.stiDebug = new SuperTabItem();
			this.stiDebug.Text = "Debug";
			stcDebug.Tabs.Add(this.stiDebug);
			stcDebug.Size = new Size(400, 60);
			this.AddRow(pnlGeneral, ref y, "", null, stcDebug);
			y = 10;
			this.lblCustomerIfcEntity = new LabelX();
			this.cboCustomerOption = this.NewCombo(this.bsCustomerOption, "CustomerValue");
			this.cboCustomerRole = this.NewCombo(this.bsCustomerRole, "CustomerActorRoleValue");
			this.tbxCustomerNamePSet = this.NewTextBox("CustomerPropertySet");
			this.tbxCustomerNamePName = this.NewTextBox("CustomerPropertyName");
			this.AddRow(pnlBaseData, ref y, "Customer", this.lblCustomerIfcEntity, this.cboCustomerOption, this.cboCustomerRole, this.tbxCustomerNamePSet, this.tbxCustomerNamePName);
			this.lblAddressIfcEntity = new LabelX();
			this.cboAddressOption = this.NewCombo(this.bsAddressOption, "AddressValue");
			this.tbxAddressLabelPSet = this.NewTextBox("AddressPropertySet");
			this.tbxAddressLabelPName = this.NewTextBox("AddressPropertyName");
			this.AddRow(pnlBaseData, ref y, "Address", this.lblAddressIfcEntity, this.cboAddressOption, this.tbxAddressLabelPSet, this.tbxAddressLabelPName);
			this.lblMaterialIfcEntity = new LabelX();
			this.cboMaterialOption = this.NewCombo(this.bsMaterialOption, "MaterialValue");
			this.tbxMaterialNamePSet = this.NewTextBox("MaterialNamePropertySet");
			this.tbxMaterialNamePName = this.NewTextBox("MaterialNamePropertyName");
			this.AddRow(pnlBaseData, ref y, "Material", this.lblMaterialIfcEntity, this.cboMaterialOption, this.tbxMaterialNamePSet, this.tbxMaterialNamePName);
			this.cboMaterialTypeOption = this.NewCombo(this.bsMaterialTypeOption, "MaterialTypeValue");
			this.tbxMaterialTypePSet = this.NewTextBox("MaterialTypePropertySet");
			this.tbxMaterialTypePName = this.NewTextBox("MaterialTypePropertyName");
			this.AddRow(pnlBaseData, ref y, "Material type", null, this.cboMaterialTypeOption, this.tbxMaterialTypePSet, this.tbxMaterialTypePName);
			this.lblFinishIfcEntity = new LabelX();
			this.cboFinishOption = this.NewCombo(this.bsFinishOption, "FinishValue");
			this.tbxFinishNamePSet = this.NewTextBox("FinishPropertySet");
			this.tbxFinishNamePName = this.NewTextBox("FinishPropertyName");
			this.AddRow(pnlBaseData, ref y, "Finish", this.lblFinishIfcEntity, this.cboFinishOption, this.tbxFinishNamePSet, this.tbxFinishNamePName);
			y = 10;
			this.lblContractIfcEntity = new LabelX();
			this.cboContractOption = this.NewCombo(this.bsContractOption, "ContractNameValue");
			this.tbxContractNamePSet = this.NewTextBox("ContractNamePropertySet");
			this.tbxContractNamePName = this.NewTextBox("ContractNamePropertyName");
			this.AddRow(pnlProjectStructure, ref y, "Contract", this.lblContractIfcEntity, this.cboContractOption, this.tbxContractNamePSet, this.tbxContractNamePName);
			this.cboContractDescription = this.NewCombo(this.bsContractDescription, "contractDescriptionValue");
			this.tbxContractDescriptionPSet = this.NewTextBox("ContractDescriptionPropertySet");
			this.tbxContractDescriptionPName = this.NewTextBox("ContractDescriptionPropertyName");
			this.AddRow(pnlProjectStructure, ref y, "Contract description", null, this.cboContractDescription, this.tbxContractDescriptionPSet, this.tbxContractDescriptionPName);
			this.lblProjectIfcEntity = new LabelX();
			this.cboProjectOption = this.NewCombo(this.bsProjectOption, "ProjectNameValue");
			this.tbxProjectNamePSet = this.NewTextBox("ProjectNamePropertySet");
			this.tbxProjectNamePName = this.NewTextBox("ProjectNamePropertyName");
			this.AddRow(pnlProjectStructure, ref y, "Project", this.lblProjectIfcEntity, this.cboProjectOption, this.tbxProjectNamePSet, this.tbxProjectNamePName);
			this.cboProjectDescription = this.NewCombo(this.bsProjectDescription, "ProjectDescriptionValue");
			this.tbxProjectDescriptionPSet = this.NewTextBox("ProjectDescriptionPropertySet");
			this.tbxProjectDescriptionPName = this.NewTextBox("ProjectDescriptionPropertyName");
			this.AddRow(pnlProjectStructure, ref y, "Project description", null, this.cboProjectDescription, this.tbxProjectDescriptionPSet, this.tbxProjectDescriptionPName);
			this.cboProjectManagerOption = this.NewCombo(this.bsProjectManagerOption, "ProjectManagerValue");
			this.cboProjectManagerRole = this.NewCombo(this.bsProjectManagerRole, "ProjectManagerActorRoleValue");
			this.tbxProjectManagerPSet = this.NewTextBox("ProjectManagerPropertySet");
			this.tbxProjectManagerPName = this.NewTextBox("ProjectManagerPropertyName");
			this.AddRow(pnlProjectStructure, ref y, "Project manager", null, this.cboProjectManagerOption, this.cboProjectManagerRole, this.tbxProjectManagerPSet, this.tbxProjectManagerPName);
			this.lblDrawingIfcEntity = new LabelX();
			this.cboDrawingOption = this.NewCombo(this.bsDrawingOption, "DrawingNameValue");
			this.cboDrawingSpatialStructure = this.NewCombo(this.bsDrawingSpatialStructure, "DrawingNameSpatialStructureOptionValue");
			this.tbxDrawingNamePrefix = this.NewTextBox("DrawingNamePrefix");
			this.tbxDrawingNamePSet = this.NewTextBox("DrawingNamePropertySet");
			this.tbxDrawingNamePName = this.NewTextBox("DrawingNamePropertyName");
			this.AddRow(pnlProjectStructure, ref y, "Drawing", this.lblDrawingIfcEntity, this.cboDrawingOption, this.cboDrawingSpatialStructure, this.tbxDrawingNamePrefix, this.tbxDrawingNamePSet, this.tbxDrawingNamePName);
			this.lblDrawingIfcEntity2 = new LabelX();
			this.cboDrawingDescription = this.NewCombo(this.bsDrawingDescription, "DrawingDescriptionValue");
			this.tbxDrawingDescriptionPSet = this.NewTextBox("DrawingDescriptionPropertySet");
			this.tbxDrawingDescriptionPName = this.NewTextBox("DrawingDescriptionPropertyName");
			this.AddRow(pnlProjectStructure, ref y, "Drawing description", this.lblDrawingIfcEntity2, this.cboDrawingDescription, this.tbxDrawingDescriptionPSet, this.tbxDrawingDescriptionPName);
			this.cboDrawingDesignerOption = this.NewCombo(this.bsDrawingDesignerOption, "DrawingDesignerValue");
			this.cboDrawingDesignerRole = this.NewCombo(this.bsDrawingDesignerRole, "DrawingDesignerActorRoleValue");
			this.tbxDrawingDesignerNamePSet = this.NewTextBox("DrawingDesignerPropertySet");
			this.tbxDrawingDesignerNamePName = this.NewTextBox("DrawingDesignerPropertyName");
			this.AddRow(pnlProjectStructure, ref y, "Drawing designer", null, this.cboDrawingDesignerOption, this.cboDrawingDesignerRole, this.tbxDrawingDesignerNamePSet, this.tbxDrawingDesignerNamePName);
			this.lblAssemblyIfcEntity = new LabelX();
			this.cboAssemblyOption = this.NewCombo(this.bsAssemblyOption, "AssemblyNameValue");
			this.tbxAssemblyNamePSet = this.NewTextBox("AssemblyNamePropertySet");
			this.tbxAssemblyNamePName = this.NewTextBox("AssemblyNamePropertyName");
			this.AddRow(pnlProjectStructure, ref y, "Assembly", this.lblAssemblyIfcEntity, this.cboAssemblyOption, this.tbxAssemblyNamePSet, this.tbxAssemblyNamePName);
			this.cboAssemblyDescription = this.NewCombo(this.bsAssemblyDescription, "AssemblyDescriptionValue");
			this.tbxAssemblyDescriptionPSet = this.NewTextBox("AssemblyDescriptionPropertySet");
			this.tbxAssemblyDescriptionPName = this.NewTextBox("AssemblyDescriptionPropertyName");
			this.AddRow(pnlProjectStructure, ref y, "Assembly description", null, this.cboAssemblyDescription, this.tbxAssemblyDescriptionPSet, this.tbxAssemblyDescriptionPName);
			this.lblPartIfcEntity = new LabelX();
			this.cboPartOption = this.NewCombo(this.bsPartOption, "PartNameValue");
			this.tbxPartNamePSet = this.NewTextBox("PartNamePropertySet");
			this.tbxPartNamePName = this.NewTextBox("PartNamePropertyName");
			this.AddRow(pnlProjectStructure, ref y, "Part", this.lblPartIfcEntity, this.cboPartOption, this.tbxPartNamePSet, this.tbxPartNamePName);
			this.cboPartDescription = this.NewCombo(this.bsPartDescription, "PartDescriptionValue");
			this.tbxPartDescriptionPSet = this.NewTextBox("PartDescriptionPropertySet");
			this.tbxPartDescriptionPName = this.NewTextBox("PartDescriptionPropertyName");
			this.AddRow(pnlProjectStructure, ref y, "Part description", null, this.cboPartDescription, this.tbxPartDescriptionPSet, this.tbxPartDescriptionPName);
			this.cboPartMainPart = this.NewCombo(this.bsMainPartOption, "MainPartValue");
			this.tbxPartMainPartName = this.NewTextBox("MainPartName");
			this.tbxPartMainPartPSet = this.NewTextBox("MainPartPropertySet");
			this.tbxPartMainPartPName = this.NewTextBox("MainPartPropertyName");
			this.AddRow(pnlProjectStructure, ref y, "Main part", null, this.cboPartMainPart, this.tbxPartMainPartName, this.tbxPartMainPartPSet, this.tbxPartMainPartPName);
			this.lblProductIfcEntity = new LabelX();
			this.cboProductName = this.NewCombo(this.bsProductOption, "ProductNameValue");
			this.tbxProductNamePSet = this.NewTextBox("ProductNamePropertySet");
			this.tbxProductNamePName = this.NewTextBox("ProductNamePropertyName");
			this.AddRow(pnlProjectStructure, ref y, "Product", this.lblProductIfcEntity, this.cboProductName, this.tbxProductNamePSet, this.tbxProductNamePName);
			this.cboProductDescription = this.NewCombo(this.bsProductDescription, "ProductDescriptionValue");
			this.tbxProductDescriptionPSet = this.NewTextBox("ProductDescriptionPropertySet");
			this.tbxProductDescriptionPName = this.NewTextBox("ProductDescriptionPropertyName");
			this.AddRow(pnlProjectStructure, ref y, "Product description", null, this.cboProductDescription, this.tbxProductDescriptionPSet, this.tbxProductDescriptionPName);
			this.cboProductFamily = this.NewCombo(this.bsProductFamily, "ProductFamilyValue");
			this.tbxProductFamilyPSet = this.NewTextBox("ProductFamilyPropertySet");
			this.tbxProductFamilyPName = this.NewTextBox("ProductFamilyPropertyName");
			this.AddRow(pnlProjectStructure, ref y, "Product family", null, this.cboProductFamily, this.tbxProductFamilyPSet, this.tbxProductFamilyPName);
			// DSTV tab: the stored DSTV presets and the DSTV options of the converter
			y = 10;
			this.cbDstvList = new DevComponents.DotNetBar.Controls.ComboBoxEx();
			this.cbDstvList.DropDownStyle = ComboBoxStyle.DropDownList;
			this.btnApplyDstvOption = new ButtonX();
			this.btnApplyDstvOption.Text = "Apply";
			this.AddRow(pnlDstvTab, ref y, "DSTV options", null, this.cbDstvList, this.btnApplyDstvOption);
			this.dstvOptionsControl = new ElnoRa.Data.Cad.DstvOptionsControl();
			this.dstvOptionsControl.Location = new Point(10, y);
			this.dstvOptionsControl.Size = new Size(700, 400);
			pnlDstvTab.Controls.Add(this.dstvOptionsControl);
			this.Controls.Add(pnlGeneral);
			this.Controls.Add(pnlBaseData);
			this.Controls.Add(pnlProjectStructure);
			this.Controls.Add(pnlDstvTab);
			this.Controls.Add(this.ts);
			this.ClientSize = new Size(900, 680);
			this.Name = "FormImportOptions";
			this.Text = "IFC import options";
		}

		private PanelEx NewTabPanel(TabItem tabItem, string text)
		{
			PanelEx panel = new PanelEx();
			panel.Dock = DockStyle.Fill;
			panel.AutoScroll = true;
			tabItem.Text = text;
			tabItem.AttachedControl = panel;
			return panel;
		}

		private ElnoRa.SpComboBox NewCombo(BindingSource list, string valueMember)
		{
			ElnoRa.SpComboBox combo = new ElnoRa.SpComboBox();
			combo.DropDownStyle = ComboBoxStyle.DropDownList;
			combo.DataSource = list;
			combo.DisplayMember = TradComboListItem.TradTextConstant;
			combo.ValueMember = TradComboListItem.ValueConstant;
			combo.DataBindings.Add(new Binding("SelectedValue", this.bsIfcConverter, valueMember, true, DataSourceUpdateMode.OnPropertyChanged));
			return combo;
		}

		private ElnoRa.SPTextBox NewTextBox(string dataMember)
		{
			ElnoRa.SPTextBox textBox = new ElnoRa.SPTextBox();
			textBox.DataBindings.Add(new Binding("Text", this.bsIfcConverter, dataMember, true, DataSourceUpdateMode.OnPropertyChanged));
			return textBox;
		}

		/// <summary>One line of a tab: its label, the IFC entity label where there is one, then the controls side by side.</summary>
		private void AddRow(Control panel, ref int y, string text, LabelX entityLabel, params Control[] controls)
		{
			LabelX label = new LabelX();
			label.Text = text;
			label.Location = new Point(10, y);
			label.Size = new Size(140, 20);
			panel.Controls.Add(label);
			int x = 150;
			if (entityLabel != null)
			{
				entityLabel.Location = new Point(x, y);
				entityLabel.Size = new Size(100, 20);
				panel.Controls.Add(entityLabel);
			}
			x += 110;
			int height = 20;
			foreach (Control control in controls)
			{
				control.Location = new Point(x, y);
				if (control.Height > height)
				{
					height = control.Height;
				}
				else if (!(control is ElnoRa.UnitPicker))
				{
					control.Size = new Size(150, 20);
				}
				panel.Controls.Add(control);
				x += control.Width + 8;
			}
			y += height + 6;
		}
	}
}
