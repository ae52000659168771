/*
 * Drives a Windows Forms dialog that edits an IFC ImportOptions object. Initialize loads each
 * option collection, binds it to its BindingSource and combo with the first item selected, binds
 * the options to bsOptions, and sets up the DSTV controls from the current company's link table.
 * HandleEvents sends changes from each option combo except the profile combo into UpdateControls.
 * UpdateControls enables or disables the property-set fields that go with each choice and shows or
 * hides the DSTV tab and apply button. The apply button replaces only the DSTV part of the options
 * with settings read from the chosen link row. Accept saves the CAD macro and analysis parameters
 * only after Verify passes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Dstv;
using ValvoNia.Cad.Ifc;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Data.Link;
using Jalvavel.Interfaces.Plm.Dstv;
using VelviLor;
using System.Xml.Serialization;
using System.IO;
using NormeLin.Base.Link;
using System.Linq;
using ValvoNia.Base.Extensions;

namespace Jalvavel.Interfaces.Plm.Ifc_Api
{
	/// <summary>
	/// Behaviour comes from overriding the base manager's Initialize, HandleEvents, UnhandleEvents
	/// and Accept hooks. Subclasses can override Verify to stop Accept before anything is saved.
	/// </summary>
	public class FormImportOptionsManager : FormBaseOptionsManager<FormImportOptions>
	{
		// Collections
		private OptionProfileCollection optionProfiles; 
		private CustomerOptionCollection customerOptions; 
		/// <summary>
		/// The customer, project manager and drawing designer role combos each bind their own
		/// ActorRoleCollection.GetAll result, so they do not share a single list.
		/// </summary>
		private ActorRoleCollection customerRoles; 
		private AddressOptionCollection addressOptions; 
		private MaterialOptionCollection materialOptions; 
		private MaterialTypeOptionCollection materialTypeOptions; 
		private FinishOptionCollection finishOptions; 
		private ContractNameCollection contractNames; 
		private ContractDescriptionCollection contractDescriptions; 
		private ProjectNameOptionCollection projectNameOptions; 
		private ProjectDescriptionOptionCollection projectDescriptionOptions; 
		private ProjectManagerOptionCollection projectManagerOptions; 
		private ActorRoleCollection projectManagerRoles; 
		private DrawingNameOptionCollection drawingNameOptions; 
		/// <summary>
		/// Kept in a field, not only in its binding source, because UpdateControls looks items up
		/// here with GetByValue when the drawing name choice forces a description.
		/// </summary>
		private DrawingDescriptionOptionCollection drawingDescriptionOptions; 
		private DrawingNameSpatialStructureOptionCollection drawingSpatialStructureOptions; 
		private DrawingDesignerOptionCollection drawingDesignerOptions; 
		private ActorRoleCollection drawingDesignerRoles; 
		private AssemblyNameOptionCollection assemblyNameOptions; 
		private AssemblyDescriptionOptionCollection assemblyDescriptionOptions; 
		private PartNameOptionCollection partNameOptions; 
		private PartDescriptionOptionCollection partDescriptionOptions; 
		private MainPartCollection mainParts; 
		private ProductNameOptionCollection productNameOptions; 
		private ProductDescriptionOptionCollection productDescriptionOptions; 
		private ProductFamilyOptionCollection productFamilyOptions; 
		/// <summary>
		/// The ImportOptions being edited, and the same reference the caller passed in. Its
		/// ConverterOptions.DstvOptions is reassigned when DSTV settings are applied, so the
		/// caller's object carries the change.
		/// </summary>
		private ImportOptions importOptions;
		/// <summary>
		/// Link rows for the current company. LoadDstvList shows only the rows whose LNK_DLL_ORD is
		/// 1, and each row's LNK_OPT holds the XML that the apply button deserializes.
		/// </summary>
		private Link_Table dstvLinks;

		// Constructors
		public FormImportOptionsManager(ImportOptions options, bool isReadOnly) : base(isReadOnly)
		{
			// Prepares the form's CAD parameter controls through CadParamsHelper, then stores the
			// options. The dialog opens on the General tab.
			CadParamsHelper<FormImportOptions>.UpdateForm(Form);
			importOptions = options;
			Form.ts.SelectedTab = Form.tiGeneral;
		}


		protected override void Initialize()
		{
			// These IFC entity labels and role combos are registered with SetTradControlException
			// before base.Initialize runs, so they are already registered when the base
			// initialization executes.
			SetTradControlException(Form.lblCustomerIfcEntity, Form.lblAddressIfcEntity, Form.lblMaterialIfcEntity, Form.lblFinishIfcEntity, Form.lblContractIfcEntity, Form.lblProjectIfcEntity, Form.lblDrawingIfcEntity, Form.lblDrawingIfcEntity2, Form.lblAssemblyIfcEntity, Form.lblPartIfcEntity, Form.lblProductIfcEntity, Form.cboCustomerRole, Form.cboProjectManagerRole, Form.cboDrawingDesignerRole);
			base.Initialize();
			// Each option list follows the same three steps: load it with GetAll, bind it to its
			// BindingSource, and select its item 0. Indexing item 0 assumes every collection holds
			// at least one item.
			optionProfiles = OptionProfileCollection.GetAll();
			Form.bsOptionProfile.DataSource = optionProfiles;
			Form.cboOptionsProfile.SelectedItem = optionProfiles[0];
			customerOptions = CustomerOptionCollection.GetAll();
			Form.bsCustomerOption.DataSource = customerOptions;
			Form.cboCustomerOption.SelectedItem = customerOptions[0];
			customerRoles = ActorRoleCollection.GetAll();
			Form.bsCustomerRole.DataSource = customerRoles;
			Form.cboCustomerRole.SelectedItem = customerRoles[0];
			addressOptions = AddressOptionCollection.GetAll();
			Form.bsAddressOption.DataSource = addressOptions;
			Form.cboAddressOption.SelectedItem = addressOptions[0];
			materialOptions = MaterialOptionCollection.GetAll();
			Form.bsMaterialOption.DataSource = materialOptions;
			Form.cboMaterialOption.SelectedItem = materialOptions[0];
			materialTypeOptions = MaterialTypeOptionCollection.GetAll();
			Form.bsMaterialTypeOption.DataSource = materialTypeOptions;
			Form.cboMaterialTypeOption.SelectedItem = materialTypeOptions[0];
			finishOptions = FinishOptionCollection.GetAll();
			Form.bsFinishOption.DataSource = finishOptions;
			Form.cboFinishOption.SelectedItem = finishOptions[0];
			contractNames = ContractNameCollection.GetAll();
			Form.bsContractOption.DataSource = contractNames;
			Form.cboContractOption.SelectedItem = contractNames[0];
			contractDescriptions = ContractDescriptionCollection.GetAll();
			Form.bsContractDescription.DataSource = contractDescriptions;
			Form.cboContractDescription.SelectedItem = contractDescriptions[0];
			projectNameOptions = ProjectNameOptionCollection.GetAll();
			Form.bsProjectOption.DataSource = projectNameOptions;
			Form.cboProjectOption.SelectedItem = projectNameOptions[0];
			projectDescriptionOptions = ProjectDescriptionOptionCollection.GetAll();
			Form.bsProjectDescription.DataSource = projectDescriptionOptions;
			Form.cboProjectDescription.SelectedItem = projectDescriptionOptions[0];
			projectManagerOptions = ProjectManagerOptionCollection.GetAll();
			Form.bsProjectManagerOption.DataSource = projectManagerOptions;
			Form.cboProjectManagerOption.SelectedItem = projectManagerOptions[0];
			projectManagerRoles = ActorRoleCollection.GetAll();
			Form.bsProjectManagerRole.DataSource = projectManagerRoles;
			Form.cboProjectManagerRole.SelectedItem = projectManagerRoles[0];
			drawingNameOptions = DrawingNameOptionCollection.GetAll();
			Form.bsDrawingOption.DataSource = drawingNameOptions;
			Form.cboDrawingOption.SelectedItem = drawingNameOptions[0];
			drawingSpatialStructureOptions = DrawingNameSpatialStructureOptionCollection.GetAll();
			Form.bsDrawingSpatialStructure.DataSource = drawingSpatialStructureOptions;
			Form.cboDrawingSpatialStructure.SelectedItem = drawingSpatialStructureOptions[0];
			drawingDescriptionOptions = DrawingDescriptionOptionCollection.GetAll();
			Form.bsDrawingDescription.DataSource = drawingDescriptionOptions;
			Form.cboDrawingDescription.SelectedItem = drawingDescriptionOptions[0];
			drawingDesignerOptions = DrawingDesignerOptionCollection.GetAll();
			Form.bsDrawingDesignerOption.DataSource = drawingDesignerOptions;
			Form.cboDrawingDesignerOption.SelectedItem = drawingDesignerOptions[0];
			drawingDesignerRoles = ActorRoleCollection.GetAll();
			Form.bsDrawingDesignerRole.DataSource = drawingDesignerRoles;
			Form.cboDrawingDesignerRole.SelectedItem = drawingDesignerRoles[0];
			assemblyNameOptions = AssemblyNameOptionCollection.GetAll();
			Form.bsAssemblyOption.DataSource = assemblyNameOptions;
			Form.cboAssemblyOption.SelectedItem = assemblyNameOptions[0];
			assemblyDescriptionOptions = AssemblyDescriptionOptionCollection.GetAll();
			Form.bsAssemblyDescription.DataSource = assemblyDescriptionOptions;
			Form.cboAssemblyDescription.SelectedItem = assemblyDescriptionOptions[0];
			partNameOptions = PartNameOptionCollection.GetAll();
			Form.bsPartOption.DataSource = partNameOptions;
			Form.cboPartOption.SelectedItem = partNameOptions[0];
			partDescriptionOptions = PartDescriptionOptionCollection.GetAll();
			Form.bsPartDescription.DataSource = partDescriptionOptions;
			Form.cboPartDescription.SelectedItem = partDescriptionOptions[0];
			mainParts = MainPartCollection.GetAll();
			Form.bsMainPartOption.DataSource = mainParts;
			Form.cboPartMainPart.SelectedItem = mainParts[0];
			productNameOptions = ProductNameOptionCollection.GetAll();
			Form.bsProductOption.DataSource = productNameOptions;
			Form.cboProductName.SelectedItem = productNameOptions[0];
			productDescriptionOptions = ProductDescriptionOptionCollection.GetAll();
			Form.bsProductDescription.DataSource = productDescriptionOptions;
			Form.cboProductDescription.SelectedItem = productDescriptionOptions[0];
			productFamilyOptions = ProductFamilyOptionCollection.GetAll();
			Form.bsProductFamily.DataSource = productFamilyOptions;
			Form.cboProductFamily.SelectedItem = productFamilyOptions[0];
			// Binding the options to bsOptions links the form's bound fields to the object being
			// edited. The DSTV control is given the very same DstvOptions object, so both views
			// edit one instance.
			Form.bsOptions.DataSource = ((ImportOptions)(importOptions));
			// The import unit can be changed only when Param.UniteDefaut is false.
			Form.upImportUnit.Enabled = !Param.UniteDefaut;
			Form.dstvOptionsControl.DstvOptions = importOptions.ConverterOptions.DstvOptions;
			// A null result leaves dstvLinks null, and LoadDstvList then leaves the DSTV combo
			// unbound.
			dstvLinks = Link_Factory.GetLinkByTypForCompany(CurrentCompany.ID, LinkType.None, null);
			// The DSTV checkbox is decided only when Manager is initialized. A valid DSTVImport
			// feature enables it, while a missing or invalid one unchecks and disables it. If
			// Manager is not initialized the checkbox keeps its designer state, although
			// UpdateControls still disables it when DSTVImport is not an active module.
			if (Manager.Initialized)
			{
				var dstvOptionsItem = Manager.CompleteFeatureInfoList[Features.DSTVImport];
				if (dstvOptionsItem != null && dstvOptionsItem.IsValid)
				{
					Form.chkUseDstv.Enabled = true;

				}
				else
				{
					Form.chkUseDstv.Checked = false;
					Form.chkUseDstv.Enabled = false;
				}
			}
			// LoadDstvList runs before UpdateControls, so the combo already has no selection
			// (index -1) when the apply button's visibility is first computed. This keeps the
			// button hidden at start.
			LoadDstvList();
			
			UpdateControls();
			// The category grid columns are built in code after the option lists are bound.
			InitComponent1();
			
			// The debug tab stays visible only in technical debug mode.
			if(!Variables.IsModeDebugTech)
				Form.stiDebug.Visible = false;
		}

		protected override void HandleEvents()
		{
			// Every option combo except the profile combo shares OnSelectedIndexChanged. Any
			// single choice therefore re-runs the whole of UpdateControls, not only its own block.
			base.HandleEvents();
			Form.cboOptionsProfile.SelectedIndexChanged += OnSelectedOptionsProfileChanged;
			Form.cboCustomerOption.SelectedIndexChanged += OnSelectedIndexChanged;
			Form.cboCustomerRole.SelectedIndexChanged += OnSelectedIndexChanged;
			Form.cboAddressOption.SelectedIndexChanged += OnSelectedIndexChanged;
			Form.cboMaterialOption.SelectedIndexChanged += OnSelectedIndexChanged;
			Form.cboMaterialTypeOption.SelectedIndexChanged += OnSelectedIndexChanged;
			Form.cboFinishOption.SelectedIndexChanged += OnSelectedIndexChanged;
			Form.cboContractOption.SelectedIndexChanged += OnSelectedIndexChanged;
			Form.cboContractDescription.SelectedIndexChanged += OnSelectedIndexChanged;
			Form.cboProjectOption.SelectedIndexChanged += OnSelectedIndexChanged;
			Form.cboProjectDescription.SelectedIndexChanged += OnSelectedIndexChanged;
			Form.cboProjectManagerOption.SelectedIndexChanged += OnSelectedIndexChanged;
			Form.cboProjectManagerRole.SelectedIndexChanged += OnSelectedIndexChanged;
			Form.cboDrawingOption.SelectedIndexChanged += OnSelectedIndexChanged;
			Form.cboDrawingSpatialStructure.SelectedIndexChanged += OnSelectedIndexChanged;
			Form.cboDrawingDescription.SelectedIndexChanged += OnSelectedIndexChanged;
			Form.cboDrawingDesignerOption.SelectedIndexChanged += OnSelectedIndexChanged;
			Form.cboDrawingDesignerRole.SelectedIndexChanged += OnSelectedIndexChanged;
			Form.cboAssemblyOption.SelectedIndexChanged += OnSelectedIndexChanged;
			Form.cboAssemblyDescription.SelectedIndexChanged += OnSelectedIndexChanged;
			Form.cboPartOption.SelectedIndexChanged += OnSelectedIndexChanged;
			Form.cboPartDescription.SelectedIndexChanged += OnSelectedIndexChanged;
			Form.cboPartMainPart.SelectedIndexChanged += OnSelectedIndexChanged;
			Form.cboProductName.SelectedIndexChanged += OnSelectedIndexChanged;
			Form.cboProductDescription.SelectedIndexChanged += OnSelectedIndexChanged;
			Form.cboProductFamily.SelectedIndexChanged += OnSelectedIndexChanged;
			this.Form.cbDstvList.SelectedIndexChanged += DstvList_SelectedIndexChanged;
			this.Form.btnApplyDstvOption.Click += BtnApplyDstvOption_Click;
			// OnFormLoad loads the CAD parameters when the form loads, which pairs with the save
			// that Accept performs.
			this.Form.Load += OnFormLoad;
			// AddingNew lets the category grid create its new rows as PrefixCategoryLinkIfcList
			// objects.
			this.Form.bsListCategories.AddingNew += OnAddingNewCategories;
		
		}


		protected override void UnhandleEvents()
		{
			// Each -= here uses the same method group that HandleEvents attached, so it removes
			// that earlier subscription.
			base.UnhandleEvents();
			Form.cboOptionsProfile.SelectedIndexChanged -= OnSelectedOptionsProfileChanged;
			Form.cboCustomerOption.SelectedIndexChanged -= OnSelectedIndexChanged;
			Form.cboCustomerRole.SelectedIndexChanged -= OnSelectedIndexChanged;
			Form.cboAddressOption.SelectedIndexChanged -= OnSelectedIndexChanged;
			Form.cboMaterialOption.SelectedIndexChanged -= OnSelectedIndexChanged;
			Form.cboMaterialTypeOption.SelectedIndexChanged -= OnSelectedIndexChanged;
			Form.cboFinishOption.SelectedIndexChanged -= OnSelectedIndexChanged;
			Form.cboContractOption.SelectedIndexChanged -= OnSelectedIndexChanged;
			Form.cboContractDescription.SelectedIndexChanged -= OnSelectedIndexChanged;
			Form.cboProjectOption.SelectedIndexChanged -= OnSelectedIndexChanged;
			Form.cboProjectDescription.SelectedIndexChanged -= OnSelectedIndexChanged;
			Form.cboProjectManagerOption.SelectedIndexChanged -= OnSelectedIndexChanged;
			Form.cboProjectManagerRole.SelectedIndexChanged -= OnSelectedIndexChanged;
			Form.cboDrawingOption.SelectedIndexChanged -= OnSelectedIndexChanged;
			Form.cboDrawingSpatialStructure.SelectedIndexChanged -= OnSelectedIndexChanged;
			Form.cboDrawingDescription.SelectedIndexChanged -= OnSelectedIndexChanged;
			Form.cboDrawingDesignerOption.SelectedIndexChanged -= OnSelectedIndexChanged;
			Form.cboDrawingDesignerRole.SelectedIndexChanged -= OnSelectedIndexChanged;
			Form.cboAssemblyOption.SelectedIndexChanged -= OnSelectedIndexChanged;
			Form.cboAssemblyDescription.SelectedIndexChanged -= OnSelectedIndexChanged;
			Form.cboPartOption.SelectedIndexChanged -= OnSelectedIndexChanged;
			Form.cboPartDescription.SelectedIndexChanged -= OnSelectedIndexChanged;
			Form.cboPartMainPart.SelectedIndexChanged -= OnSelectedIndexChanged;
			Form.cboProductName.SelectedIndexChanged -= OnSelectedIndexChanged;
			Form.cboProductDescription.SelectedIndexChanged -= OnSelectedIndexChanged;
			Form.cboProductFamily.SelectedIndexChanged -= OnSelectedIndexChanged;
			this.Form.Load -= OnFormLoad;
			this.Form.bsListCategories.AddingNew -= OnAddingNewCategories;
		}
		
		protected override void Accept()
		{
			// When Verify returns false, nothing is saved and base.Accept is skipped.
			if (Verify())
			{
				// The macro and analysis parameters are saved only when the form holds CAD
				// parameter controls. This is the same ContainsCadParams check OnFormLoad makes
				// before loading them, and it runs before base.Accept.
				if (CadParamsHelper<FormImportOptions>.ContainsCadParams(Form))
				{
					CadParamsHelper<FormImportOptions>.GetMacroParamsControl(Form).SaveParams();
					CadParamsHelper<FormImportOptions>.GetAnalysisParamsControl(Form).SaveParams();
				}
				base.Accept();
			}
		}
		
		/// <summary>
		/// The base check always passes. An override returning false stops Accept before the CAD
		/// parameters are saved.
		/// </summary>
		protected virtual bool Verify()
		{
			return true;
		}
		
		#region HandleControl
		/// <summary>
		/// Adds the category grid's two columns in code. One is a text column bound to each row's
		/// Value property, the other a profile-category column bound to Prefix. Both are 188 pixels
		/// wide, with headers passed through Traduction.TradWord.
		/// </summary>
		private void InitComponent1()
		{
			ElnoRa.SPProfileCategoryColumn prefixColumn = null;
			System.Windows.Forms.DataGridViewColumn valueColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			// 
			// col_value
			// 
			valueColumn.DataPropertyName = "Value";
			valueColumn.HeaderText = Traduction.TradWord("Valeurs");
			valueColumn.Name = "col_value";
			valueColumn.Width = 188;
			this.Form.dgvCategories.Columns.Add(valueColumn);
			// 
			// col_prefix
			// 
			prefixColumn = new ElnoRa.SPProfileCategoryColumn();
			prefixColumn.DataPropertyName = "Prefix";
			prefixColumn.HeaderText = Traduction.TradWord("Préfixe");
			prefixColumn.Name = "col_prefix";
			prefixColumn.Width = 188;
			this.Form.dgvCategories.Columns.Add(prefixColumn);
			// 
			// dgvCategories
			// 
			this.Form.dgvCategories.RowTemplateHeight = 31;
		}

		/// <summary>
		/// Fills the DSTV combo with rows whose LNK_DLL_ORD converts to 1, showing LNK_DES and
		/// using LNK_OPT as the value. ValueMember and DisplayMember are set before DataSource.
		/// SelectedIndex is then forced to -1, because binding a list would otherwise select its
		/// first row. Example: rows with LNK_DLL_ORD 1, 2, 1 give a two-item combo with nothing
		/// selected. When dstvLinks is null or no row matches, the combo is left unbound.
		/// </summary>
		private void LoadDstvList()
		{
			if (dstvLinks != null)
			{
				List<Link_Row> dstvCombolist = dstvLinks.Where(r => r.LNK_DLL_ORD.ToInt32() == 1).ToList();

				if (dstvCombolist != null && dstvCombolist.Count > 0)
				{
					this.Form.cbDstvList.ValueMember = "LNK_OPT";
					this.Form.cbDstvList.DisplayMember = "LNK_DES";
					this.Form.cbDstvList.DataSource = dstvCombolist;
					this.Form.cbDstvList.SelectedIndex = -1;
				}
			}
		}

		/// <summary>
		/// Asks the user to confirm overwriting the current DSTV options. On No, nothing changes
		/// and the selection stays. On Yes with a row selected, non-empty LNK_OPT text is
		/// deserialized into the DSTV options, while empty text resets them to a new DstvOptions.
		/// In both cases the binding source and the DSTV control are given the updated object.
		/// </summary>
		private void BtnApplyDstvOption_Click(object sender, EventArgs e)
		{
			if (ElnoRa.MessageBox.Show(Traduction.TradWord("Attention, Vous allez écraser les options DSTV ?"), "",
					SP_Message_Image.Question, MessageBoxButtons.YesNo) == DialogResult.Yes)
			{
				// A null here, when no row is selected, skips straight to clearing the selection.
				Link_Row selectedOption = this.Form.cbDstvList.SelectedItem as Link_Row;

				if (selectedOption != null)
				{
					if (!string.IsNullOrEmpty(selectedOption.LNK_OPT.ToString()))
					{
						XmlSerializer serializer = new XmlSerializer(typeof(Jalvavel.Interfaces.Plm.Dstv.Import.ImportOptions));
						using (StringReader reader = new StringReader(selectedOption.LNK_OPT.ToString()))
						{
							// The XML holds a DSTV ImportOptions from
							// Jalvavel.Interfaces.Plm.Dstv.Import, not the IFC ImportOptions. Only
							// its DstvOptions are copied across; every other IFC import setting is
							// kept. Malformed XML makes XmlSerializer throw
							// InvalidOperationException, and nothing here catches it.
							if (serializer.Deserialize(reader) is Jalvavel.Interfaces.Plm.Dstv.Import.ImportOptions jsonImportOptions)
							{
								importOptions.ConverterOptions.DstvOptions = jsonImportOptions.DstvOptions;
								// bsOptions is reassigned, and the DSTV control is pointed at the
								// new DstvOptions, because the control still holds the object that
								// was just replaced.
								this.Form.bsOptions.DataSource = importOptions;
								this.Form.dstvOptionsControl.DstvOptions = importOptions.ConverterOptions.DstvOptions;
							}
						}
					}
					else
					{
						// Empty LNK_OPT text means defaults: a fresh DstvOptions replaces the
						// current one. The control is then repointed exactly as after
						// deserialization.
						importOptions.ConverterOptions.DstvOptions = new DstvOptions();
						this.Form.bsOptions.DataSource = importOptions;
						this.Form.dstvOptionsControl.DstvOptions = importOptions.ConverterOptions.DstvOptions;
					}
				}
				
				// Clearing the selection raises SelectedIndexChanged when a row was selected. That
				// re-runs UpdateControls, which hides the apply button until another row is
				// chosen.
				Form.cbDstvList.SelectedIndex = -1;
			}
		}

		/// <summary>
		/// The apply button's visibility depends on whether a DSTV row is selected, so each
		/// selection change recomputes the controls.
		/// </summary>
		private void DstvList_SelectedIndexChanged(object sender, EventArgs e)
		{
			UpdateControls();
		}

		/// <summary>
		/// Loads the macro and analysis parameters into their controls when the form loads. Accept
		/// later saves them back under the same ContainsCadParams check.
		/// </summary>
		private void OnFormLoad(object sender, EventArgs e)
		{
			if (CadParamsHelper<FormImportOptions>.ContainsCadParams(Form))
			{
				CadParamsHelper<FormImportOptions>.GetMacroParamsControl(Form).LoadParams();
				CadParamsHelper<FormImportOptions>.GetAnalysisParamsControl(Form).LoadParams();
			}
		}

		#endregion

		/// <summary>
		/// Recomputes visibility and enabled state from the current options and combo selections.
		/// It only assigns properties, so repeated or nested calls give the same result. A block
		/// whose combo has no selection is skipped, leaving its fields as they were. The drawing
		/// name block runs before the drawing description block, so the description it forces is
		/// already selected when the description fields are set.
		/// </summary>
		private void UpdateControls()
		{
			// The DSTV tab and the apply button are both hidden when importOptions or its
			// ConverterOptions is null.
			if (importOptions != null && importOptions.ConverterOptions != null)
			{
				this.Form.tiDstv.Visible = importOptions.ConverterOptions.UseDstv;
			}
			else
			{
				this.Form.tiDstv.Visible = false;
			}

			if (importOptions != null && importOptions.ConverterOptions != null)
			{
				// Example: with UseDstv true and no row selected (index -1), the button stays
				// hidden. Choosing a row at index 0 or above shows it.
				this.Form.btnApplyDstvOption.Visible = importOptions.ConverterOptions.UseDstv && this.Form.cbDstvList.SelectedIndex > -1;
			}
			else
			{
				this.Form.btnApplyDstvOption.Visible = false;
			}

			// This check can only disable the checkbox, never enable it. It overrides a
			// valid-feature result from Initialize whenever DSTVImport is not in the active module
			// list.
			if (!Manager.ActiveModuleList.Contains(Features.DSTVImport))
			{
				Form.chkUseDstv.Enabled = false;
			}
			
			// Customer
			if (Form.cboCustomerOption.SelectedItem != null)
			{
				// Property-set name fields are enabled only for ByProperty, and the role combo
				// only for ByIfcEntity. Every other choice disables all three.
				switch (((CustomerOptionItem)Form.cboCustomerOption.SelectedItem).CustomerOption)
				{
					case CustomerOption.ByProperty:
						Form.cboCustomerRole.Enabled = false;
						Form.tbxCustomerNamePSet.Enabled = true;
						Form.tbxCustomerNamePName.Enabled = true;
						break;
					case CustomerOption.ByIfcEntity:
						Form.cboCustomerRole.Enabled = true;
						Form.tbxCustomerNamePSet.Enabled = false;
						Form.tbxCustomerNamePName.Enabled = false;
						break;
					default:
						Form.cboCustomerRole.Enabled = false;
						Form.tbxCustomerNamePSet.Enabled = false;
						Form.tbxCustomerNamePName.Enabled = false;
						break;
				}
			}

			// Address  
			if (Form.cboAddressOption.SelectedItem != null)
			{
				// The address, material, material type, finish, contract, project, assembly, part
				// and product blocks follow one pattern. ByProperty enables the pair of
				// property-set and property-name text fields, and any other value disables both.
				switch (((AddressOptionItem)Form.cboAddressOption.SelectedItem).AddressOption)
				{
					case AddressOption.ByProperty:
						Form.tbxAddressLabelPSet.Enabled = true;
						Form.tbxAddressLabelPName.Enabled = true;
						break;
					default:
						Form.tbxAddressLabelPSet.Enabled = false;
						Form.tbxAddressLabelPName.Enabled = false;
						break;
				}
			}

			// Material
			if (Form.cboMaterialOption.SelectedItem != null)
			{
				switch (((MaterialOptionItem)Form.cboMaterialOption.SelectedItem).MaterialOption)
				{
					case MaterialOption.ByProperty:
						Form.tbxMaterialNamePSet.Enabled = true;
						Form.tbxMaterialNamePName.Enabled = true;
						break;
					default:
						Form.tbxMaterialNamePSet.Enabled = false;
						Form.tbxMaterialNamePName.Enabled = false;
						break;
				}
			}
			
			// Material Type
			if (Form.cboMaterialTypeOption.SelectedItem != null)
			{
				switch (((MaterialTypeOptionItem)Form.cboMaterialTypeOption.SelectedItem).MaterialTypeOption)
				{
					case MaterialTypeOption.ByProperty:
						Form.tbxMaterialTypePSet.Enabled = true;
						Form.tbxMaterialTypePName.Enabled = true;
						break;
					default:
						Form.tbxMaterialTypePSet.Enabled = false;
						Form.tbxMaterialTypePName.Enabled = false;
						break;
				}
			}

			// Finish
			if (Form.cboFinishOption.SelectedItem != null)
			{
				switch (((FinishOptionItem)Form.cboFinishOption.SelectedItem).FinishOption)
				{
					case FinishOption.ByProperty:
						Form.tbxFinishNamePSet.Enabled = true;
						Form.tbxFinishNamePName.Enabled = true;
						break;
					default:
						Form.tbxFinishNamePSet.Enabled = false;
						Form.tbxFinishNamePName.Enabled = false;
						break;
				}
			}

			// Contract
			if (Form.cboContractOption.SelectedItem != null)
			{
				switch (((ContractNameItem)Form.cboContractOption.SelectedItem).ContractName)
				{
					case ContractNameOption.ByProperty:
						Form.tbxContractNamePSet.Enabled = true;
						Form.tbxContractNamePName.Enabled = true;
						break;
					default:
						Form.tbxContractNamePSet.Enabled = false;
						Form.tbxContractNamePName.Enabled = false;
						break;
				}
			}

			// Contract Description
			if (Form.cboContractDescription.SelectedItem != null)
			{
				switch (((ContractDescriptionItem)Form.cboContractDescription.SelectedItem).ContractDescription)
				{
					case ContractDescriptionOption.ByProperty:
						Form.tbxContractDescriptionPSet.Enabled = true;
						Form.tbxContractDescriptionPName.Enabled = true;
						break;
					default:
						Form.tbxContractDescriptionPSet.Enabled = false;
						Form.tbxContractDescriptionPName.Enabled = false;
						break;
				}
			}

			// Project
			if (Form.cboProjectOption.SelectedItem != null)
			{
				switch (((ProjectNameOptionItem)Form.cboProjectOption.SelectedItem).ProjectName)
				{
					case ProjectNameOption.ByProperty:
						Form.tbxProjectNamePSet.Enabled = true;
						Form.tbxProjectNamePName.Enabled = true;
						break;
					default:
						Form.tbxProjectNamePSet.Enabled = false;
						Form.tbxProjectNamePName.Enabled = false;
						break;
				}
			}

			// Project Description
			if (Form.cboProjectDescription.SelectedItem != null)
			{
				switch (((ProjectDescriptionOptionItem)Form.cboProjectDescription.SelectedItem).ProjectDescription)
				{
					case ProjectDescriptionOption.ByProperty:
						Form.tbxProjectDescriptionPSet.Enabled = true;
						Form.tbxProjectDescriptionPName.Enabled = true;
						break;
					default:
						Form.tbxProjectDescriptionPSet.Enabled = false;
						Form.tbxProjectDescriptionPName.Enabled = false;
						break;
				}
			}

			// Project Manager
			if (Form.cboProjectManagerOption.SelectedItem != null)
			{
				// ByProperty takes the manager name from a property, so the role combo is disabled
				// and the property pair enabled.
				switch (((ProjectManagerOptionItem)Form.cboProjectManagerOption.SelectedItem).ProjectManagerOption)
				{
					case ProjectManagerOption.ByProperty:
						Form.cboProjectManagerRole.Enabled = false;
						Form.tbxProjectManagerPSet.Enabled = true;
						Form.tbxProjectManagerPName.Enabled = true;
						break;
					// The default enables the manager role combo, unlike the customer block, where
					// the default disables its role combo.
					default:
						Form.cboProjectManagerRole.Enabled = true;
						Form.tbxProjectManagerPSet.Enabled = false;
						Form.tbxProjectManagerPName.Enabled = false;
						break;
				}
			}

			// Drawing
			if (Form.cboDrawingOption.SelectedItem != null)
			{
				// The spatial structure combo is enabled only for BySpatialStructure.
				switch (((DrawingNameOptionItem)Form.cboDrawingOption.SelectedItem).DrawingName)
				{
					// ByLayer enables only the prefix field among the name inputs. It is also the
					// one choice that leaves the description combo open to the user.
					case DrawingNameOption.ByLayer:
						Form.tbxDrawingNamePrefix.Enabled = true;
						Form.cboDrawingSpatialStructure.Enabled = false;
						Form.tbxDrawingNamePName.Enabled = false;
						// Choosing ByLayer for the drawing name forces the description to
						// Empty. Setting SelectedItem here raises cboDrawingDescription's
						// SelectedIndexChanged, which calls UpdateControls again while this call
						// is still running. The nested call sets the same item, so the index does
						// not change again and the recursion stops after one level.
						Form.cboDrawingDescription.SelectedItem = drawingDescriptionOptions.GetByValue((int)DrawingDescriptionOption.Empty);
						Form.cboDrawingDescription.Enabled = true;
						Form.tbxDrawingNamePSet.Enabled = false;
						break;
					case DrawingNameOption.BySpatialStructure:
						Form.tbxDrawingNamePrefix.Enabled = false;
						Form.cboDrawingSpatialStructure.Enabled = true;
						Form.tbxDrawingNamePName.Enabled = false;
						// Every drawing-name choice except ByLayer forces the description to
						// ByProperty and locks the combo. The user can only pick a
						// description when the name comes from the layer.
						Form.cboDrawingDescription.SelectedItem = drawingDescriptionOptions.GetByValue((int)DrawingDescriptionOption.ByProperty);
						Form.cboDrawingDescription.Enabled = false;
						Form.tbxDrawingNamePSet.Enabled = false;
						break;
					// ByProperty and any unlisted value share this branch. It enables both name
					// property fields and locks the description to ByProperty.
					case DrawingNameOption.ByProperty:
					default:
						Form.tbxDrawingNamePrefix.Enabled = false;
						Form.cboDrawingSpatialStructure.Enabled = false;
						Form.tbxDrawingNamePName.Enabled = true;
						Form.cboDrawingDescription.SelectedItem = drawingDescriptionOptions.GetByValue((int)DrawingDescriptionOption.ByProperty);
						Form.cboDrawingDescription.Enabled = false;
						Form.tbxDrawingNamePSet.Enabled = true;
						break;
				}
			}

			// Drawing Description
			if (Form.cboDrawingDescription.SelectedItem != null)
			{
				switch (((DrawingDescriptionOptionItem)Form.cboDrawingDescription.SelectedItem).DrawingDescription)
				{
					// Empty leaves the description property-set fields disabled. Every other
					// description value enables them.
					case DrawingDescriptionOption.Empty:
						Form.tbxDrawingDescriptionPSet.Enabled = false;
						Form.tbxDrawingDescriptionPName.Enabled = false;
						break;
					default:
						Form.tbxDrawingDescriptionPSet.Enabled = true;
						Form.tbxDrawingDescriptionPName.Enabled = true;
						break;
				}
			}

			// Drawing Designer
			if (Form.cboDrawingDesignerOption.SelectedItem != null)
			{
				// As in the project manager block, any value other than ByProperty enables the
				// designer role combo and disables the designer property fields.
				switch (((DrawingDesignerOptionItem)Form.cboDrawingDesignerOption.SelectedItem).DrawingDesignerOption)
				{
					case DrawingDesignerOption.ByProperty:
						Form.cboDrawingDesignerRole.Enabled = false;
						Form.tbxDrawingDesignerNamePSet.Enabled = true;
						Form.tbxDrawingDesignerNamePName.Enabled = true;
						break;
					default:
						Form.cboDrawingDesignerRole.Enabled = true;
						Form.tbxDrawingDesignerNamePSet.Enabled = false;
						Form.tbxDrawingDesignerNamePName.Enabled = false;
						break;
				}
			}

			// Assembly 
			if (Form.cboAssemblyOption.SelectedItem != null)
			{
				switch (((AssemblyNameOptionItem)Form.cboAssemblyOption.SelectedItem).AssemblyName)
				{
					case AssemblyNameOption.ByProperty:
						Form.tbxAssemblyNamePSet.Enabled = true;
						Form.tbxAssemblyNamePName.Enabled = true;
						break;
					default:
						Form.tbxAssemblyNamePSet.Enabled = false;
						Form.tbxAssemblyNamePName.Enabled = false;
						break;
				}
			}

			// Assembly Description
			if (Form.cboAssemblyDescription.SelectedItem != null)
			{
				switch (((AssemblyDescriptionOptionItem)Form.cboAssemblyDescription.SelectedItem).AssemblyDescription)
				{
					case AssemblyDescriptionOption.ByProperty:
						Form.tbxAssemblyDescriptionPSet.Enabled = true;
						Form.tbxAssemblyDescriptionPName.Enabled = true;
						break;
					default:
						Form.tbxAssemblyDescriptionPSet.Enabled = false;
						Form.tbxAssemblyDescriptionPName.Enabled = false;
						break;
				}
			}

			// Part Option 
			if (Form.cboPartOption.SelectedItem != null)
			{
				switch (((PartNameOptionItem)Form.cboPartOption.SelectedItem).PartName)
				{
					case PartNameOption.ByProperty:
						Form.tbxPartNamePSet.Enabled = true;
						Form.tbxPartNamePName.Enabled = true;
						break;
					default:
						Form.tbxPartNamePSet.Enabled = false;
						Form.tbxPartNamePName.Enabled = false;
						break;
				}
			}

			// Part Description Option 
			if (Form.cboPartDescription.SelectedItem != null)
			{
				switch (((PartDescriptionOptionItem)Form.cboPartDescription.SelectedItem).PartDescription)
				{
					case PartDescriptionOption.ByProperty:
						Form.tbxPartDescriptionPSet.Enabled = true;
						Form.tbxPartDescriptionPName.Enabled = true;
						break;
					default:
						Form.tbxPartDescriptionPSet.Enabled = false;
						Form.tbxPartDescriptionPName.Enabled = false;
						break;
				}
			}

			// Main Part Option 
			if (Form.cboPartMainPart.SelectedItem != null)
			{
				// ByProperty enables the property-set pair, and ByName enables only the main part
				// name field. Any other value disables all three fields.
				switch (((MainPartItem)Form.cboPartMainPart.SelectedItem).MainPart)
				{
					case MainPartOption.ByProperty:
						Form.tbxPartMainPartPSet.Enabled = true;
						Form.tbxPartMainPartPName.Enabled = true;
						Form.tbxPartMainPartName.Enabled = false;
						break;
					case MainPartOption.ByName:
						Form.tbxPartMainPartPSet.Enabled = false;
						Form.tbxPartMainPartPName.Enabled = false;
						Form.tbxPartMainPartName.Enabled = true;
						break;
					default:
						Form.tbxPartMainPartPSet.Enabled = false;
						Form.tbxPartMainPartPName.Enabled = false;
						Form.tbxPartMainPartName.Enabled = false;
						break;
				}
			}

			// Product Option 
			if (Form.cboProductName.SelectedItem != null)
			{
				switch (((ProductNameOptionItem)Form.cboProductName.SelectedItem).ProductName)
				{
					case ProductNameOption.ByProperty:
						Form.tbxProductNamePSet.Enabled = true;
						Form.tbxProductNamePName.Enabled = true;
						break;
					default:
						Form.tbxProductNamePSet.Enabled = false;
						Form.tbxProductNamePName.Enabled = false;
						break;
				}
			}

			// Product Description Option 
			if (Form.cboProductDescription.SelectedItem != null)
			{
				switch (((ProductDescriptionOptionItem)Form.cboProductDescription.SelectedItem).ProductDescription)
				{
					case ProductDescriptionOption.ByProperty:
						Form.tbxProductDescriptionPSet.Enabled = true;
						Form.tbxProductDescriptionPName.Enabled = true;
						break;
					default:
						Form.tbxProductDescriptionPSet.Enabled = false;
						Form.tbxProductDescriptionPName.Enabled = false;
						break;
				}
			}

			// Product Family Option 
			if (Form.cboProductFamily.SelectedItem != null)
			{
				switch (((ProductFamilyOptionItem)Form.cboProductFamily.SelectedItem).ProductFamily)
				{
					case ProductFamilyOption.ByProperty:
						Form.tbxProductFamilyPSet.Enabled = true;
						Form.tbxProductFamilyPName.Enabled = true;
						break;
					default:
						Form.tbxProductFamilyPSet.Enabled = false;
						Form.tbxProductFamilyPName.Enabled = false;
						break;
				}
			}
		}

		/// <summary>
		/// Runs only when a profile is selected and bsOptions is bound to an ImportOptions.
		/// LoadOptionProfile is then called on that object's ConverterOptions. UpdateControls is
		/// not called from here.
		/// </summary>
		private void OnSelectedOptionsProfileChanged(object sender, EventArgs e)
		{
			if (Form.cboOptionsProfile.SelectedItem != null)
			{
				OptionProfileItem profile = (OptionProfileItem)Form.cboOptionsProfile.SelectedItem;
				if (this.Form.bsOptions != null && this.Form.bsOptions.DataSource != null && this.Form.bsOptions.DataSource is ImportOptions)
				{
					((ImportOptions)(this.Form.bsOptions.DataSource)).ConverterOptions.LoadOptionProfile();
				}
			}
		}

		/// <summary>
		/// A single handler for every option combo. It ignores the sender and recomputes all
		/// controls.
		/// </summary>
		private void OnSelectedIndexChanged(object sender, EventArgs e)
		{
			UpdateControls();
		}

		/// <summary>
		/// New category rows start with an empty value and no profile category (Null).
		/// </summary>
		private void OnAddingNewCategories(object sender, System.ComponentModel.AddingNewEventArgs e)
		{
			e.NewObject = new PrefixCategoryLinkIfcList(string.Empty, Profile_Category.Null);
		}
	}
}
