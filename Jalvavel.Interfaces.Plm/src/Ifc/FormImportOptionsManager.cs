/*
 * Runs the IFC import options dialog: it fills each option combo from its collection, binds the
 * dialog to the ImportOptions it is given, and sets which DSTV controls may be used. After that,
 * every change in an option combo goes through UpdateParamsVisibility, which re-reads all the
 * selections and enables only the property-set, property-name, role or prefix boxes that the
 * chosen option uses. A separate DSTV path lets the user pick a stored link row and replace the
 * current DSTV options with the ones serialized in it. On accept, CAD macro and analysis
 * parameters are saved before the base accept runs, mirroring the load done when the form loads.
 */
using DevComponents.DotNetBar;
using ElnoRa;
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Dstv;
using ValvoNia.Cad.Ifc;
using NormeLin.Base.Link;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Data.Link;
using VelviLor;
using Jalvavel.Processes.Plm;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Jalvavel.Interfaces.Plm.Ifc
{
    /// <summary>
    /// Provides a form manager class for the <see cref="FormImportOptions"/>.
    /// </summary>
    public partial class FormImportOptionsManager : FormBaseOptionsManager<FormImportOptions>
    {
        /// <summary>
        /// Data sources for the option combos, filled once in Initialize. Each one is assigned to a
        /// binding source and its first item becomes the initial selection.
        /// </summary>
        private OptionProfileCollection optionProfiles;
        private CustomerOptionCollection customerOptions;
        /// <summary>
        /// Role list for the customer combo. The project manager and drawing designer combos get
        /// their roles from separate GetAll calls stored in their own fields.
        /// </summary>
        private ActorRoleCollection customerRoles;
        private AddressOptionCollection addressOptions;
        private MaterialOptionCollection materialOptions;
        private MaterialTypeOptionCollection materialTypeOptions;
        private FinishOptionCollection finishOptions;
        private ContractNameCollection contractOptions;
        private ContractDescriptionCollection contractDescriptions;
        private ProjectNameOptionCollection projectOptions;
        private ProjectDescriptionOptionCollection projectDescriptions;
        private ProjectManagerOptionCollection projectManagerOptions;
        private ActorRoleCollection projectManagerRoles;
        private DrawingNameOptionCollection drawingOptions;
        /// <summary>
        /// Besides feeding its combo, this collection is searched with GetByValue when a drawing
        /// name option forces the drawing description selection.
        /// </summary>
        private DrawingDescriptionOptionCollection drawingDescriptionOptions;
        private DrawingNameSpatialStructureOptionCollection drawingSpatialStructures;
        private DrawingDesignerOptionCollection drawingDesignerOptions;
        private ActorRoleCollection drawingDesignerRoles;
        private AssemblyNameOptionCollection assemblyOptions;
        private AssemblyDescriptionOptionCollection assemblyDescriptions;
        private PartNameOptionCollection partOptions;
        private PartDescriptionOptionCollection partDescriptions;
        private MainPartCollection mainPartOptions;
        private ProductNameOptionCollection productOptions;
        private ProductDescriptionOptionCollection productDescriptions;
        private ProductFamilyOptionCollection productFamilies;
        /// <summary>
        /// The options object being edited. It is bound to bsOptions, and applying a DSTV preset
        /// replaces its ConverterOptions.DstvOptions in place.
        /// </summary>
        private ImportOptions options;
        /// <summary>
        /// Link rows for the current company, read in Initialize. CheckDstvListAvailable filters
        /// them into the DSTV preset list, and a null table leaves that list unfilled.
        /// </summary>
        private Link_Table dstvTable;

        /// <summary>
        /// Initializes a new instance of the <see cref="FormImportOptionsManager"/> class.
        /// </summary>
        /// <param name="options">The current options.</param>
        /// <param name="isReadOnly">Should the form be shown in read-only mode?</param>
        public FormImportOptionsManager(ImportOptions options, bool isReadOnly)
            : base(isReadOnly)
        {
            // The CAD parameter controls are set up on the form before the options are stored and
            // before the starting tab is chosen.
            CadParamsHelper<FormImportOptions>.UpdateForm(Form);
            this.options = options;
            // The dialog always opens on the general tab, whatever tab was selected in the
            // designer.
            this.Form.ts.SelectedTab = this.Form.tiGeneral;
        }

        /// <summary>
        /// Enables or disables the events.
        /// </summary>
        /// <remarks>Overridden.</remarks>
        protected override void HandleEvents()
        {
            // Every option combo gets the same handler, so a change in any one of them
            // re-evaluates the enabled state of all the dependent boxes, not only its own.
            base.HandleEvents();
            this.Form.cboOptionsProfile.SelectedIndexChanged += this.SelectedOptionProfileChanged;
            this.Form.cboCustomerRole.SelectedIndexChanged += this.CboSelectedIndexChanged;
            this.Form.cboCustomerOption.SelectedIndexChanged += this.CboSelectedIndexChanged;
            this.Form.cboAddressOption.SelectedIndexChanged += this.CboSelectedIndexChanged;
            this.Form.cboMaterialOption.SelectedIndexChanged += this.CboSelectedIndexChanged;
            this.Form.cboMaterialTypeOption.SelectedIndexChanged += this.CboSelectedIndexChanged;
            this.Form.cboFinishOption.SelectedIndexChanged += this.CboSelectedIndexChanged;
            this.Form.cboContractOption.SelectedIndexChanged += this.CboSelectedIndexChanged;
            this.Form.cboContractDescription.SelectedIndexChanged += this.CboSelectedIndexChanged;
            this.Form.cboProjectOption.SelectedIndexChanged += this.CboSelectedIndexChanged;
            this.Form.cboProjectDescription.SelectedIndexChanged += this.CboSelectedIndexChanged;
            this.Form.cboProjectManagerOption.SelectedIndexChanged += this.CboSelectedIndexChanged;
            this.Form.cboProjectManagerRole.SelectedIndexChanged += this.CboSelectedIndexChanged;
            this.Form.cboDrawingOption.SelectedIndexChanged += this.CboSelectedIndexChanged;
            this.Form.cboDrawingSpatialStructure.SelectedIndexChanged += this.CboSelectedIndexChanged;
            this.Form.cboDrawingDescription.SelectedIndexChanged += this.CboSelectedIndexChanged;
            this.Form.cboDrawingDesignerOption.SelectedIndexChanged += this.CboSelectedIndexChanged;
            this.Form.cboDrawingDesignerRole.SelectedIndexChanged += this.CboSelectedIndexChanged;
            this.Form.cboAssemblyOption.SelectedIndexChanged += this.CboSelectedIndexChanged;
            this.Form.cboAssemblyDescription.SelectedIndexChanged += this.CboSelectedIndexChanged;
            this.Form.cboPartOption.SelectedIndexChanged += this.CboSelectedIndexChanged;
            this.Form.cboPartDescription.SelectedIndexChanged += this.CboSelectedIndexChanged;
            this.Form.cboPartMainPart.SelectedIndexChanged += this.CboSelectedIndexChanged;
            this.Form.cboProductName.SelectedIndexChanged += this.CboSelectedIndexChanged;
            this.Form.cboProductDescription.SelectedIndexChanged += this.CboSelectedIndexChanged;
            this.Form.cboProductFamily.SelectedIndexChanged += this.CboSelectedIndexChanged;
            // New rows in the category list are built by CategoryListAddingNew rather than by the
            // binding source's default constructor call.
            this.Form.bsListCategories.AddingNew += this.CategoryListAddingNew;
            // A change in the DSTV preset selection only affects whether the apply button is
            // visible.
            this.Form.cbDstvList.SelectedIndexChanged += CbDstvList_SelectedIndexChanged;
            this.Form.btnApplyDstvOption.Click += BtnApplyDstvOption_Click;
            // Parameter loading is deferred to the form's Load event, which runs after this setup.
            base.Form.Load += this.FormMainLoad;
        }

        /// <summary>
        /// Enables or disables the events.
        /// </summary>
        protected override void UnhandleEvents()
        {
            // Removes the handlers added in HandleEvents, so a second HandleEvents call does not
            // attach each handler twice.
            base.UnhandleEvents();
            this.Form.cboOptionsProfile.SelectedIndexChanged -= this.SelectedOptionProfileChanged;
            this.Form.cboCustomerRole.SelectedIndexChanged -= this.CboSelectedIndexChanged;
            this.Form.cboCustomerOption.SelectedIndexChanged -= this.CboSelectedIndexChanged;
            this.Form.cboAddressOption.SelectedIndexChanged -= this.CboSelectedIndexChanged;
            this.Form.cboMaterialOption.SelectedIndexChanged -= this.CboSelectedIndexChanged;
            this.Form.cboMaterialTypeOption.SelectedIndexChanged -= this.CboSelectedIndexChanged;
            this.Form.cboFinishOption.SelectedIndexChanged -= this.CboSelectedIndexChanged;
            this.Form.cboContractOption.SelectedIndexChanged -= this.CboSelectedIndexChanged;
            this.Form.cboContractDescription.SelectedIndexChanged -= this.CboSelectedIndexChanged;
            this.Form.cboProjectOption.SelectedIndexChanged -= this.CboSelectedIndexChanged;
            this.Form.cboProjectDescription.SelectedIndexChanged -= this.CboSelectedIndexChanged;
            this.Form.cboProjectManagerOption.SelectedIndexChanged -= this.CboSelectedIndexChanged;
            this.Form.cboProjectManagerRole.SelectedIndexChanged -= this.CboSelectedIndexChanged;
            this.Form.cboDrawingOption.SelectedIndexChanged -= this.CboSelectedIndexChanged;
            this.Form.cboDrawingSpatialStructure.SelectedIndexChanged -= this.CboSelectedIndexChanged;
            this.Form.cboDrawingDescription.SelectedIndexChanged -= this.CboSelectedIndexChanged;
            this.Form.cboDrawingDesignerOption.SelectedIndexChanged -= this.CboSelectedIndexChanged;
            this.Form.cboDrawingDesignerRole.SelectedIndexChanged -= this.CboSelectedIndexChanged;
            this.Form.cboAssemblyOption.SelectedIndexChanged -= this.CboSelectedIndexChanged;
            this.Form.cboAssemblyDescription.SelectedIndexChanged -= this.CboSelectedIndexChanged;
            this.Form.cboPartOption.SelectedIndexChanged -= this.CboSelectedIndexChanged;
            this.Form.cboPartDescription.SelectedIndexChanged -= this.CboSelectedIndexChanged;
            this.Form.cboPartMainPart.SelectedIndexChanged -= this.CboSelectedIndexChanged;
            this.Form.cboProductName.SelectedIndexChanged -= this.CboSelectedIndexChanged;
            this.Form.cboProductDescription.SelectedIndexChanged -= this.CboSelectedIndexChanged;
            this.Form.cboProductFamily.SelectedIndexChanged -= this.CboSelectedIndexChanged;
            this.Form.bsListCategories.AddingNew -= this.CategoryListAddingNew;
            Form.Load -= FormMainLoad;
        }

        /// <summary>
        /// Initializes the form.
        /// </summary>
        protected override void Initialize()
        {
            // The IFC entity labels and the three role combos are registered with
            // SetTradControlException before base.Initialize is called.
            this.SetTradControlException(new Object[]
            {
                this.Form.lblCustomerIfcEntity,
                this.Form.lblAddressIfcEntity,
                this.Form.lblMaterialIfcEntity,
                this.Form.lblFinishIfcEntity,
                this.Form.lblContractIfcEntity,
                this.Form.lblProjectIfcEntity,
                this.Form.lblDrawingIfcEntity,
                this.Form.lblDrawingIfcEntity2,
                this.Form.lblAssemblyIfcEntity,
                this.Form.lblPartIfcEntity,
                this.Form.lblProductIfcEntity,
                this.Form.cboCustomerRole,
                this.Form.cboProjectManagerRole,
                this.Form.cboDrawingDesignerRole
            });
            base.Initialize();
            // Each combo is filled the same way: load the collection, assign it to the binding
            // source, then select its first item. Each collection needs at least one item, because
            // index 0 is read with no count check.
            this.optionProfiles = OptionProfileCollection.GetAll();
            this.Form.bsOptionProfile.DataSource = this.optionProfiles;
            this.Form.cboOptionsProfile.SelectedItem = this.optionProfiles[0];
            this.customerOptions = CustomerOptionCollection.GetAll();
            this.Form.bsCustomerOption.DataSource = this.customerOptions;
            this.Form.cboCustomerOption.SelectedItem = this.customerOptions[0];
            // ActorRoleCollection.GetAll is called three times, once each for the customer,
            // project manager and drawing designer role combos, so each combo has its own binding
            // source and its own list.
            this.customerRoles = ActorRoleCollection.GetAll();
            this.Form.bsCustomerRole.DataSource = this.customerRoles;
            this.Form.cboCustomerRole.SelectedItem = this.customerRoles[0];
            this.addressOptions = AddressOptionCollection.GetAll();
            this.Form.bsAddressOption.DataSource = this.addressOptions;
            this.Form.cboAddressOption.SelectedItem = this.addressOptions[0];
            this.materialOptions = MaterialOptionCollection.GetAll();
            this.Form.bsMaterialOption.DataSource = this.materialOptions;
            this.Form.cboMaterialOption.SelectedItem = this.materialOptions[0];
            this.materialTypeOptions = MaterialTypeOptionCollection.GetAll();
            this.Form.bsMaterialTypeOption.DataSource = this.materialTypeOptions;
            this.Form.cboMaterialTypeOption.SelectedItem = this.materialTypeOptions[0];
            this.finishOptions = FinishOptionCollection.GetAll();
            this.Form.bsFinishOption.DataSource = this.finishOptions;
            this.Form.cboFinishOption.SelectedItem = this.finishOptions[0];
            this.contractOptions = ContractNameCollection.GetAll();
            this.Form.bsContractOption.DataSource = this.contractOptions;
            this.Form.cboContractOption.SelectedItem = this.contractOptions[0];
            this.contractDescriptions = ContractDescriptionCollection.GetAll();
            this.Form.bsContractDescription.DataSource = this.contractDescriptions;
            this.Form.cboContractDescription.SelectedItem = this.contractDescriptions[0];
            this.projectOptions = ProjectNameOptionCollection.GetAll();
            this.Form.bsProjectOption.DataSource = this.projectOptions;
            this.Form.cboProjectOption.SelectedItem = this.projectOptions[0];
            this.projectDescriptions = ProjectDescriptionOptionCollection.GetAll();
            this.Form.bsProjectDescription.DataSource = this.projectDescriptions;
            this.Form.cboProjectDescription.SelectedItem = this.projectDescriptions[0];
            this.projectManagerOptions = ProjectManagerOptionCollection.GetAll();
            this.Form.bsProjectManagerOption.DataSource = this.projectManagerOptions;
            this.Form.cboProjectManagerOption.SelectedItem = this.projectManagerOptions[0];
            this.projectManagerRoles = ActorRoleCollection.GetAll();
            this.Form.bsProjectManagerRole.DataSource = this.projectManagerRoles;
            this.Form.cboProjectManagerRole.SelectedItem = this.projectManagerRoles[0];
            // The drawing name combo is filled before the drawing description combo, but the
            // initial selections here are only the first items. The forced description pairing is
            // applied later, when UpdateParamsVisibility runs.
            this.drawingOptions = DrawingNameOptionCollection.GetAll();
            this.Form.bsDrawingOption.DataSource = this.drawingOptions;
            this.Form.cboDrawingOption.SelectedItem = this.drawingOptions[0];
            this.drawingSpatialStructures = DrawingNameSpatialStructureOptionCollection.GetAll();
            this.Form.bsDrawingSpatialStructure.DataSource = this.drawingSpatialStructures;
            this.Form.cboDrawingSpatialStructure.SelectedItem = this.drawingSpatialStructures[0];
            this.drawingDescriptionOptions = DrawingDescriptionOptionCollection.GetAll();
            this.Form.bsDrawingDescription.DataSource = this.drawingDescriptionOptions;
            this.Form.cboDrawingDescription.SelectedItem = this.drawingDescriptionOptions[0];
            this.drawingDesignerOptions = DrawingDesignerOptionCollection.GetAll();
            this.Form.bsDrawingDesignerOption.DataSource = this.drawingDesignerOptions;
            this.Form.cboDrawingDesignerOption.SelectedItem = this.drawingDesignerOptions[0];
            this.drawingDesignerRoles = ActorRoleCollection.GetAll();
            this.Form.bsDrawingDesignerRole.DataSource = this.drawingDesignerRoles;
            this.Form.cboDrawingDesignerRole.SelectedItem = this.drawingDesignerRoles[0];
            this.assemblyOptions = AssemblyNameOptionCollection.GetAll();
            this.Form.bsAssemblyOption.DataSource = this.assemblyOptions;
            this.Form.cboAssemblyOption.SelectedItem = this.assemblyOptions[0];
            this.assemblyDescriptions = AssemblyDescriptionOptionCollection.GetAll();
            this.Form.bsAssemblyDescription.DataSource = this.assemblyDescriptions;
            this.Form.cboAssemblyDescription.SelectedItem = this.assemblyDescriptions[0];
            this.partOptions = PartNameOptionCollection.GetAll();
            this.Form.bsPartOption.DataSource = this.partOptions;
            this.Form.cboPartOption.SelectedItem = this.partOptions[0];
            this.partDescriptions = PartDescriptionOptionCollection.GetAll();
            this.Form.bsPartDescription.DataSource = this.partDescriptions;
            this.Form.cboPartDescription.SelectedItem = this.partDescriptions[0];
            this.mainPartOptions = MainPartCollection.GetAll();
            this.Form.bsMainPartOption.DataSource = this.mainPartOptions;
            this.Form.cboPartMainPart.SelectedItem = this.mainPartOptions[0];
            this.productOptions = ProductNameOptionCollection.GetAll();
            this.Form.bsProductOption.DataSource = this.productOptions;
            this.Form.cboProductName.SelectedItem = this.productOptions[0];
            this.productDescriptions = ProductDescriptionOptionCollection.GetAll();
            this.Form.bsProductDescription.DataSource = this.productDescriptions;
            this.Form.cboProductDescription.SelectedItem = this.productDescriptions[0];
            this.productFamilies = ProductFamilyOptionCollection.GetAll();
            this.Form.bsProductFamily.DataSource = this.productFamilies;
            this.Form.cboProductFamily.SelectedItem = this.productFamilies[0];
            // The options object is bound only after every option list exists, so controls bound
            // through bsOptions can find their items when the values are pushed to them.
            this.Form.bsOptions.DataSource = this.options;
            // The import unit control can be used only when Param.UniteDefaut is false.
            this.Form.upImportUnit.Enabled = !Param.UniteDefaut;
            // The DSTV control edits the same DstvOptions instance that the bound options hold, so
            // changes made in it are made on this.options.
            this.form.dstvOptionsControl.DstvOptions = options.ConverterOptions.DstvOptions;
            // Reads the company's link table with LinkType.None. The result may be null, which
            // CheckDstvListAvailable handles.
            dstvTable = Link_Factory.GetLinkByTypForCompany(CurrentCompany.ID, ValvoNia.Base.Enums.LinkType.None, null);
            // The DSTV checkbox is changed only once the licensing manager is initialized.
            // Otherwise it keeps its designer state here, although UpdateParamsVisibility may
            // still disable it.
            if (Manager.Initialized == true)
            {
                // The feature entry must both exist and be valid. A missing or invalid entry
                // unchecks the box as well as disabling it, so a stored UseDstv value bound to it
                // does not stay on.
                if (VelviLor.Manager.CompleteFeatureInfoList[Features.DSTVImport] != null
                    && VelviLor.Manager.CompleteFeatureInfoList[Features.DSTVImport].IsValid == true)
                {
                    this.form.chkUseDstv.Enabled = true;
                }
                else
                {
                    this.form.chkUseDstv.Checked = false;
                    this.form.chkUseDstv.Enabled = false;
                }
            }
            // These three steps run in this order: the preset list is filled, then the visibility
            // rules are applied (they read the list's SelectedIndex), and then the category grid
            // columns are added.
            CheckDstvListAvailable();
            UpdateParamsVisibility();
            SetupDataGridView();
            // The debug tab item is hidden unless technical debug mode is on. It is never shown
            // from here; it only keeps its designer visibility.
            if (Variables.IsModeDebugTech == false)
            {
                this.form.stiDebug.Visible = false;
            }
        }

        /// <summary>
        /// Verifies whether the form is valid.
        /// </summary>
        /// <returns>true if it is valid; otherwise, false.</returns>
        protected virtual Boolean Verify()
        {
            // Hook for derived managers. This base version accepts every state, so Accept always
            // proceeds unless it is overridden.
            return true;
        }

        /// <summary>
        /// Accepts the changes.
        /// </summary>
        /// <remarks>Overridden.</remarks>
        protected override void Accept()
        {
            // When Verify returns false, nothing is saved and base.Accept is not called, so the
            // dialog stays in its current state.
            if (this.Verify() == true)
            {
                // The macro and analysis controls exist only on forms that carry CAD parameters.
                // Both are saved before base.Accept, in the same order in which FormMainLoad loads
                // them.
                if (CadParamsHelper<FormImportOptions>.ContainsCadParams(Form))
                {
                    CadParamsHelper<FormImportOptions>.GetMacroParamsControl(Form).SaveParams();
                    CadParamsHelper<FormImportOptions>.GetAnalysisParamsControl(Form).SaveParams();
                }

                base.Accept();
            }
        }

        /// <summary>
        /// Builds the two columns of the category grid in code. Each DataPropertyName must match a
        /// property of the items in the grid's data source, or the column shows nothing.
        /// </summary>
        private void SetupDataGridView()
        {
            DataGridViewColumn idColumn = new DataGridViewTextBoxColumn();
            SPProfileCategoryColumn nameColumn = new SPProfileCategoryColumn();
            // Rows are set to 31 pixels high, presumably to fit the custom category column's
            // editor.
            this.Form.dgvCategories.RowTemplateHeight = 31;
            idColumn.HeaderText = Traduction.TradWord("Identifiant"); //$NON-NLS-1$
            // The column's Name is a lookup key and differs from the bound property
            // (VAL_PFL_CAT_VALUE). Code that finds this column by name must use VAL_PFL_CAT_ID.
            idColumn.Name = "VAL_PFL_CAT_ID"; //$NON-NLS-1$
            idColumn.Width = 188;
            idColumn.DataPropertyName = "VAL_PFL_CAT_VALUE"; //$NON-NLS-1$
            nameColumn.HeaderText = Traduction.TradWord("Prefix.Label"); //$NON-NLS-1$
            nameColumn.Name = "Prefixees"; //$NON-NLS-1$
            nameColumn.Width = 188;
            // The custom category column is bound to DLL_ORD. New rows from CategoryListAddingNew
            // start with Profile_Category.Null in it.
            nameColumn.DataPropertyName = "DLL_ORD"; //$NON-NLS-1$
            // The identifier column is added first, so it appears to the left of the category
            // column.
            this.Form.dgvCategories.Columns.Add(idColumn);
            this.Form.dgvCategories.Columns.Add(nameColumn);
        }

        /// <summary>
        /// Fills the DSTV preset combo with only those link rows whose LNK_DLL_ORD converts to 1.
        /// With no table or no matching row, the combo is left as it was.
        /// </summary>
        private void CheckDstvListAvailable()
        {
            if (dstvTable != null)
            {
                // Example: rows with LNK_DLL_ORD values 1, 0 and 1 give a list of two rows, in
                // table order.
                List<Link_Row> rows = dstvTable.Where(r => r.LNK_DLL_ORD.ToInt32(0) == 1).ToList();
                if (rows != null && rows.Count > 0)
                {
                    // ValueMember and DisplayMember are set before DataSource, so the list shows
                    // LNK_NAM from the moment it is bound.
                    this.form.cbDstvList.ValueMember = nameof(Link_Row.LNK_ID);
                    this.form.cbDstvList.DisplayMember = nameof(Link_Row.LNK_NAM);
                    this.form.cbDstvList.DataSource = rows;
                    // No preset is preselected. An index of -1 keeps the apply button hidden until
                    // the user picks one.
                    this.form.cbDstvList.SelectedIndex = -1;
                }
            }
        }

        /// <summary>
        /// Replaces the current DSTV options with those of the chosen preset, after the user
        /// confirms. Declining leaves both the options and the combo selection as they are.
        /// </summary>
        private void BtnApplyDstvOption_Click(object sender, EventArgs e)
        {
            if (ElnoRa.MessageBox.Show(Traduction.TradWord("Les options DSTV actuelles vont être écrasées par les nouvelles : Confirmer"), "", SP_Message_Image.Question, MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
            {
                // Confirming with no preset selected does nothing except the reset of the
                // selection at the end.
                if (this.form.cbDstvList.SelectedIndex > -1)
                {
                    Link_Row sel = this.form.cbDstvList.SelectedItem as Link_Row;
                    if (sel != null)
                    {
                        // A row with an empty LNK_OPT resets the DSTV options to a new default
                        // DstvOptions instead of deserializing.
                        if (string.IsNullOrEmpty(sel.LNK_OPT.ToString()) == true)
                        {
                            // The new instance replaces the previous one on the options object, so
                            // the old one is no longer edited by any control.
                            this.options.ConverterOptions.DstvOptions = new DstvOptions();
                            // Reassigning the same DataSource makes the bound controls read the
                            // options again and pick up the replaced DstvOptions.
                            this.form.bsOptions.DataSource = this.options;
                            this.form.dstvOptionsControl.DstvOptions = this.options.ConverterOptions.DstvOptions;
                        }
                        else
                        {
                            String s = sel.LNK_OPT.ToString();
                            // The stored text is read as a DSTV import options document, and only
                            // its DstvOptions part is used. XmlSerializer throws when the text
                            // does not fit that type, and nothing in this handler catches the
                            // exception.
                            XmlSerializer serialiser = new XmlSerializer(typeof(Jalvavel.Interfaces.Plm.Dstv.Import.ImportOptions));
                            using (StringReader r = new StringReader(s))
                            {
                                Jalvavel.Interfaces.Plm.Dstv.Import.ImportOptions d = serialiser.Deserialize(r) as Jalvavel.Interfaces.Plm.Dstv.Import.ImportOptions;
                                // If the result is not of the expected type, the current options
                                // stay unchanged.
                                if (d != null)
                                {
                                    // Only the DstvOptions reference is taken from the preset. The
                                    // rest of the current ImportOptions, including the IFC mapping
                                    // choices, is kept.
                                    this.options.ConverterOptions.DstvOptions = d.DstvOptions;
                                    this.form.bsOptions.DataSource = this.options;
                                    this.form.dstvOptionsControl.DstvOptions = this.options.ConverterOptions.DstvOptions;
                                }
                            }
                        }
                    }
                }
                // Clearing the selection afterwards raises the combo's change event when an item
                // was selected, and UpdateParamsVisibility then hides the apply button again, so
                // each apply needs a new pick.
                this.form.cbDstvList.SelectedIndex = -1;
            }
        }

        /// <summary>
        /// Reruns all visibility rules so that the apply button's visibility follows the preset
        /// selection.
        /// </summary>
        private void CbDstvList_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateParamsVisibility();
        }

        private void FormMainLoad(object sender, EventArgs e)
        {
            // Loads the same two parameter sets that Accept saves, and only on forms that carry
            // CAD parameters.
            if (CadParamsHelper<FormImportOptions>.ContainsCadParams(Form))
            {
                CadParamsHelper<FormImportOptions>.GetMacroParamsControl(Form).LoadParams();
                CadParamsHelper<FormImportOptions>.GetAnalysisParamsControl(Form).LoadParams();
            }
        }

        /// <summary>
        /// Recomputes which DSTV controls and which dependent boxes may be used from the current
        /// options and combo selections. It holds no state of its own, so calling it again with the
        /// same selections gives the same result.
        /// </summary>
        private void UpdateParamsVisibility()
        {
            // The DSTV tab is shown only when the converter options exist and UseDstv is on.
            // Missing options hide it.
            if (this.options != null && this.options.ConverterOptions != null)
            {
                this.form.tiDstv.Visible = this.options.ConverterOptions.UseDstv;
            }
            else
            {
                this.form.tiDstv.Visible = false;
            }

            if (this.options != null)
            {
                if (this.options.ConverterOptions != null)
                {
                    // The apply button needs both UseDstv and a selected preset. Example: UseDstv
                    // true with SelectedIndex -1 hides the button, and picking row 0 shows it.
                    this.form.btnApplyDstvOption.Visible = (this.options.ConverterOptions.UseDstv == true && this.form.cbDstvList.SelectedIndex > -1);
                }
                else
                {
                    this.form.btnApplyDstvOption.Visible = false;
                }
            }
            else
            {
                this.form.btnApplyDstvOption.Visible = false;
            }

            // Without the DSTVImport module active, the checkbox is disabled on every pass. This
            // method never enables it again, so enabling comes only from Initialize.
            if (Manager.ActiveModuleList.Contains(ValvoNia.Base.Features.DSTVImport) == false)
            {
                this.form.chkUseDstv.Enabled = false;
            }

            // Each block below runs only when its combo has a selection. A null selection leaves
            // that block's boxes in their previous enabled state. The casts expect the bound item
            // types, and another type throws InvalidCastException.
            if (this.Form.cboCustomerOption.SelectedItem != null)
            {
                // ByProperty enables the property set and property name boxes. ByIfcEntity enables
                // only the role combo. Any other value disables all three.
                switch (((CustomerOptionItem)this.Form.cboCustomerOption.SelectedItem).CustomerOption)
                {
                    case CustomerOption.ByProperty:
                        this.Form.cboCustomerRole.Enabled = false;
                        this.Form.tbxCustomerNamePSet.Enabled = true;
                        this.Form.tbxCustomerNamePName.Enabled = true;
                        break;
                    case CustomerOption.ByIfcEntity:
                        this.Form.cboCustomerRole.Enabled = true;
                        this.Form.tbxCustomerNamePSet.Enabled = false;
                        this.Form.tbxCustomerNamePName.Enabled = false;
                        break;
                    default:
                        this.Form.cboCustomerRole.Enabled = false;
                        this.Form.tbxCustomerNamePSet.Enabled = false;
                        this.Form.tbxCustomerNamePName.Enabled = false;
                        break;
                }
            }

            if (this.Form.cboAddressOption.SelectedItem != null)
            {
                // Only ByProperty enables the address label property fields. Other values disable
                // them.
                AddressOption selOption = ((AddressOptionItem)this.Form.cboAddressOption.SelectedItem).AddressOption;
                switch (selOption)
                {
                    default:
                        this.Form.tbxAddressLabelPSet.Enabled = false;
                        this.Form.tbxAddressLabelPName.Enabled = false;
                        break;
                    case AddressOption.ByProperty:
                        this.Form.tbxAddressLabelPSet.Enabled = true;
                        this.Form.tbxAddressLabelPName.Enabled = true;
                        break;
                }
            }

            // Only ByProperty enables the material name property fields. Every other value
            // disables them.
            if (this.Form.cboMaterialOption.SelectedItem != null)
            {
                MaterialOption o = ((MaterialOptionItem)this.Form.cboMaterialOption.SelectedItem).MaterialOption;
                switch (o)
                {
                    default:
                        this.Form.tbxMaterialNamePSet.Enabled = false;
                        this.Form.tbxMaterialNamePName.Enabled = false;
                        break;
                    case MaterialOption.ByProperty:
                        this.Form.tbxMaterialNamePSet.Enabled = true;
                        this.Form.tbxMaterialNamePName.Enabled = true;
                        break;
                }
            }

            // NoType shares the default branch, so it disables the material type fields like any
            // unlisted value.
            if (this.Form.cboMaterialTypeOption.SelectedItem != null)
            {
                switch (((MaterialTypeOptionItem)this.Form.cboMaterialTypeOption.SelectedItem).MaterialTypeOption)
                {
                    case MaterialTypeOption.NoType:
                    default:
                        this.Form.tbxMaterialTypePSet.Enabled = false;
                        this.Form.tbxMaterialTypePName.Enabled = false;
                        break;
                    case MaterialTypeOption.ByProperty:
                        this.Form.tbxMaterialTypePSet.Enabled = true;
                        this.Form.tbxMaterialTypePName.Enabled = true;
                        break;
                }
            }

            // Only ByProperty enables the finish property fields.
            if (this.Form.cboFinishOption.SelectedItem != null)
            {
                FinishOption o = ((FinishOptionItem)this.Form.cboFinishOption.SelectedItem).FinishOption;
                switch (o)
                {
                    default:
                        this.Form.tbxFinishNamePSet.Enabled = false;
                        this.Form.tbxFinishNamePName.Enabled = false;
                        break;
                    case FinishOption.ByProperty:
                        this.Form.tbxFinishNamePSet.Enabled = true;
                        this.Form.tbxFinishNamePName.Enabled = true;
                        break;
                }
            }

            if (this.Form.cboContractOption.SelectedItem != null)
            {
                // Only ByProperty uses the property fields.
                ContractNameOption o = ((ContractNameItem)this.Form.cboContractOption.SelectedItem).ContractName;
                switch (o)
                {
                    case ContractNameOption.NoContract:
                    default:
                        this.Form.tbxContractNamePSet.Enabled = false;
                        this.Form.tbxContractNamePName.Enabled = false;
                        break;
                    case ContractNameOption.ByProperty:
                        this.Form.tbxContractNamePSet.Enabled = true;
                        this.Form.tbxContractNamePName.Enabled = true;
                        break;
                }
            }

            // NoContract and unlisted values both disable the fields. The explicit NoContract case
            // behaves the same as the default.
            if (this.Form.cboContractDescription.SelectedItem != null)
            {
                switch (((ContractDescriptionItem)this.Form.cboContractDescription.SelectedItem).ContractDescription)
                {
                    case ContractDescriptionOption.NoContract:
                        this.Form.tbxContractDescriptionPSet.Enabled = false;
                        this.Form.tbxContractDescriptionPName.Enabled = false;
                        break;
                    // For contract descriptions, only ByProperty enables the property fields.
                    case ContractDescriptionOption.ByProperty:
                        this.Form.tbxContractDescriptionPSet.Enabled = true;
                        this.Form.tbxContractDescriptionPName.Enabled = true;
                        break;
                    default:
                        this.Form.tbxContractDescriptionPSet.Enabled = false;
                        this.Form.tbxContractDescriptionPName.Enabled = false;
                        break;
                }
            }

            if (this.Form.cboProjectOption.SelectedItem != null)
            {
                // Only ByProperty enables the property fields.
                ProjectNameOption o = ((ProjectNameOptionItem)this.Form.cboProjectOption.SelectedItem).ProjectName;
                switch (o)
                {
                    default:
                        this.Form.tbxProjectNamePSet.Enabled = false;
                        this.Form.tbxProjectNamePName.Enabled = false;
                        break;
                    case ProjectNameOption.ByProperty:
                        this.Form.tbxProjectNamePSet.Enabled = true;
                        this.Form.tbxProjectNamePName.Enabled = true;
                        break;
                }
            }

            // Project description rule: the property fields are enabled for ByProperty only.
            if (this.Form.cboProjectDescription.SelectedItem != null)
            {
                switch (((ProjectDescriptionOptionItem)this.Form.cboProjectDescription.SelectedItem).ProjectDescription)
                {
                    default:
                        this.Form.tbxProjectDescriptionPSet.Enabled = false;
                        this.Form.tbxProjectDescriptionPName.Enabled = false;
                        break;
                    // Like contract descriptions, only ByProperty enables the project description
                    // property fields.
                    case ProjectDescriptionOption.ByProperty:
                        this.Form.tbxProjectDescriptionPSet.Enabled = true;
                        this.Form.tbxProjectDescriptionPName.Enabled = true;
                        break;
                }
            }

            // Unlike the customer block, there is no value that disables both the role combo and
            // the property fields. Any value other than ByProperty enables the role.
            if (this.Form.cboProjectManagerOption.SelectedItem != null)
            {
                ProjectManagerOption selOption = (((ProjectManagerOptionItem)this.Form.cboProjectManagerOption.SelectedItem).ProjectManagerOption);
                switch (selOption)
                {
                    // ByProperty switches the project manager from a role to property fields. Every
                    // other value uses the role combo.
                    case ProjectManagerOption.ByProperty:
                        this.Form.cboProjectManagerRole.Enabled = false;
                        this.Form.tbxProjectManagerPSet.Enabled = true;
                        this.Form.tbxProjectManagerPName.Enabled = true;
                        break;
                    default:
                        this.Form.cboProjectManagerRole.Enabled = true;
                        this.Form.tbxProjectManagerPSet.Enabled = false;
                        this.Form.tbxProjectManagerPName.Enabled = false;
                        break;
                }
            }

            // Besides enabling controls, this block can change the drawing description selection.
            // Because that combo's change event is wired to this method, setting it can call
            // UpdateParamsVisibility again before this pass finishes.
            if (this.Form.cboDrawingOption.SelectedItem != null)
            {
                DrawingNameOption selOption = ((DrawingNameOptionItem)this.Form.cboDrawingOption.SelectedItem).DrawingName;
                switch (selOption)
                {
                    // ByLayer takes a name prefix. BySpatialStructure takes a spatial structure.
                    // ByProperty and unknown values take the name from property fields.
                    case DrawingNameOption.ByLayer:
                        this.Form.tbxDrawingNamePrefix.Enabled = true;
                        this.Form.tbxDrawingNamePName.Enabled = false;
                        this.Form.tbxDrawingNamePSet.Enabled = false;
                        this.Form.cboDrawingDescription.Enabled = true;
                        this.Form.cboDrawingSpatialStructure.Enabled = false;
                        // Picking a drawing name option also forces the drawing description
                        // selection, which overrides any earlier user choice: ByLayer forces Empty,
                        // while every other value forces ByProperty. This block
                        // must stay above the drawing description block so that block enables its
                        // text boxes from the forced value, not from the old one.
                        this.Form.cboDrawingDescription.SelectedItem = this.drawingDescriptionOptions.GetByValue(
                            (int)DrawingDescriptionOption.Empty);
                        break;
                    case DrawingNameOption.BySpatialStructure:
                        this.Form.tbxDrawingNamePrefix.Enabled = false;
                        this.Form.cboDrawingDescription.Enabled = false;
                        this.Form.tbxDrawingNamePSet.Enabled = false;
                        this.Form.tbxDrawingNamePName.Enabled = false;
                        this.Form.cboDrawingSpatialStructure.Enabled = true;
                        // BySpatialStructure forces the description to ByProperty and disables the
                        // description combo, so the user cannot change that pairing.
                        this.Form.cboDrawingDescription.SelectedItem = this.drawingDescriptionOptions.GetByValue(
                            (int)DrawingDescriptionOption.ByProperty);
                        break;
                    case DrawingNameOption.ByProperty:
                    default:
                        this.Form.tbxDrawingNamePrefix.Enabled = false;
                        this.Form.cboDrawingDescription.Enabled = false;
                        this.Form.tbxDrawingNamePSet.Enabled = true;
                        this.Form.tbxDrawingNamePName.Enabled = true;
                        this.Form.cboDrawingSpatialStructure.Enabled = false;
                        // ByProperty and unlisted values also lock the description combo and force
                        // it to ByProperty. Only ByLayer leaves the description combo open.
                        this.Form.cboDrawingDescription.SelectedItem = this.drawingDescriptionOptions.GetByValue(
                            (int)DrawingDescriptionOption.ByProperty);
                        break;
                }
            }

            // Reads the selection after the block above may have forced it. Example: switching the
            // name to ByLayer selects Empty, so the description fields end up disabled here.
            if (this.Form.cboDrawingDescription.SelectedItem != null)
            {
                DrawingDescriptionOption selOption = ((DrawingDescriptionOptionItem)this.Form.cboDrawingDescription.SelectedItem).DrawingDescription;
                switch (selOption)
                {
                    // ByProperty and unknown values enable the description property fields. Only
                    // Empty disables them.
                    case DrawingDescriptionOption.Empty:
                        this.Form.tbxDrawingDescriptionPSet.Enabled = false;
                        this.Form.tbxDrawingDescriptionPName.Enabled = false;
                        break;
                    case DrawingDescriptionOption.ByProperty:
                    default:
                        this.Form.tbxDrawingDescriptionPSet.Enabled = true;
                        this.Form.tbxDrawingDescriptionPName.Enabled = true;
                        break;
                }
            }

            // A designer option other than ByProperty enables the role combo, the same as for the
            // project manager.
            if (this.Form.cboDrawingDesignerOption.SelectedItem != null)
            {
                DrawingDesignerOption selOption = ((DrawingDesignerOptionItem)this.Form.cboDrawingDesignerOption.SelectedItem).DrawingDesignerOption;
                switch (selOption)
                {
                    // Same rule as the project manager: ByProperty uses property fields, and anything
                    // else uses the role combo.
                    case DrawingDesignerOption.ByProperty:
                        this.Form.cboDrawingDesignerRole.Enabled = false;
                        this.Form.tbxDrawingDesignerNamePSet.Enabled = true;
                        this.Form.tbxDrawingDesignerNamePName.Enabled = true;
                        break;
                    default:
                        this.Form.cboDrawingDesignerRole.Enabled = true;
                        this.Form.tbxDrawingDesignerNamePSet.Enabled = false;
                        this.Form.tbxDrawingDesignerNamePName.Enabled = false;
                        break;
                }
            }

            // Only ByProperty enables the assembly name fields.
            if (this.Form.cboAssemblyOption.SelectedItem != null)
            {
                AssemblyNameOption selOption = ((AssemblyNameOptionItem)this.Form.cboAssemblyOption.SelectedItem).AssemblyName;
                switch (selOption)
                {
                    default:
                        this.Form.tbxAssemblyNamePSet.Enabled = false;
                        this.Form.tbxAssemblyNamePName.Enabled = false;
                        break;
                    case AssemblyNameOption.ByProperty:
                        this.Form.tbxAssemblyNamePSet.Enabled = true;
                        this.Form.tbxAssemblyNamePName.Enabled = true;
                        break;
                }
            }

            // Only ByProperty enables the assembly description fields.
            if (this.Form.cboAssemblyDescription.SelectedItem != null)
            {
                switch (((AssemblyDescriptionOptionItem)this.Form.cboAssemblyDescription.SelectedItem).AssemblyDescription)
                {
                    case AssemblyDescriptionOption.ByProperty:
                        this.Form.tbxAssemblyDescriptionPSet.Enabled = true;
                        this.Form.tbxAssemblyDescriptionPName.Enabled = true;
                        break;
                    default:
                        this.Form.tbxAssemblyDescriptionPSet.Enabled = false;
                        this.Form.tbxAssemblyDescriptionPName.Enabled = false;
                        break;
                }
            }

            // Only ByProperty enables the part name fields.
            if (this.Form.cboPartOption.SelectedItem != null)
            {
                PartNameOption selOption = ((PartNameOptionItem)this.Form.cboPartOption.SelectedItem).PartName;
                switch (selOption)
                {
                    default:
                        this.Form.tbxPartNamePSet.Enabled = false;
                        this.Form.tbxPartNamePName.Enabled = false;
                        break;
                    case PartNameOption.ByProperty:
                        this.Form.tbxPartNamePSet.Enabled = true;
                        this.Form.tbxPartNamePName.Enabled = true;
                        break;
                }
            }

            // Only ByProperty enables the part description fields.
            if (this.Form.cboPartDescription.SelectedItem != null)
            {
                switch (((PartDescriptionOptionItem)this.Form.cboPartDescription.SelectedItem).PartDescription)
                {
                    case PartDescriptionOption.ByProperty:
                        this.Form.tbxPartDescriptionPSet.Enabled = true;
                        this.Form.tbxPartDescriptionPName.Enabled = true;
                        break;
                    default:
                        this.Form.tbxPartDescriptionPSet.Enabled = false;
                        this.Form.tbxPartDescriptionPName.Enabled = false;
                        break;
                }
            }

            // The three main part boxes are never enabled together. ByProperty uses the set and
            // name pair, and ByName uses only the single name box.
            if (this.Form.cboPartMainPart.SelectedItem != null)
            {
                switch (((MainPartItem)this.Form.cboPartMainPart.SelectedItem).MainPart)
                {
                    // ByProperty reads the main part from properties. ByName uses the fixed name box.
                    // Any other value disables all three.
                    case MainPartOption.ByProperty:
                        this.Form.tbxPartMainPartPSet.Enabled = true;
                        this.Form.tbxPartMainPartPName.Enabled = true;
                        this.Form.tbxPartMainPartName.Enabled = false;
                        break;
                    case MainPartOption.ByName:
                        this.Form.tbxPartMainPartPSet.Enabled = false;
                        this.Form.tbxPartMainPartPName.Enabled = false;
                        this.Form.tbxPartMainPartName.Enabled = true;
                        break;
                    default:
                        this.Form.tbxPartMainPartPSet.Enabled = false;
                        this.Form.tbxPartMainPartPName.Enabled = false;
                        this.Form.tbxPartMainPartName.Enabled = false;
                        break;
                }
            }

            // Only ByProperty enables the product name fields.
            if (this.Form.cboProductName.SelectedItem != null)
            {
                ProductNameOption selOption = ((ProductNameOptionItem)this.Form.cboProductName.SelectedItem).ProductName;
                switch (selOption)
                {
                    default:
                        this.Form.tbxProductNamePSet.Enabled = false;
                        this.Form.tbxProductNamePName.Enabled = false;
                        break;
                    case ProductNameOption.ByProperty:
                        this.Form.tbxProductNamePSet.Enabled = true;
                        this.Form.tbxProductNamePName.Enabled = true;
                        break;
                }
            }

            // Only ByProperty enables the product description fields.
            if (this.Form.cboProductDescription.SelectedItem != null)
            {
                switch (((ProductDescriptionOptionItem)this.Form.cboProductDescription.SelectedItem).ProductDescription)
                {
                    case ProductDescriptionOption.ByProperty:
                        this.Form.tbxProductDescriptionPSet.Enabled = true;
                        this.Form.tbxProductDescriptionPName.Enabled = true;
                        break;
                    default:
                        this.Form.tbxProductDescriptionPSet.Enabled = false;
                        this.Form.tbxProductDescriptionPName.Enabled = false;
                        break;
                }
            }

            // Only ByProperty enables the product family fields.
            if (this.Form.cboProductFamily.SelectedItem != null)
            {
                ProductFamilyOption selOption = ((ProductFamilyOptionItem)this.Form.cboProductFamily.SelectedItem).ProductFamily;
                switch (selOption)
                {
                    case ProductFamilyOption.ByProperty:
                        this.Form.tbxProductFamilyPSet.Enabled = true;
                        this.Form.tbxProductFamilyPName.Enabled = true;
                        break;
                    default:
                        this.Form.tbxProductFamilyPSet.Enabled = false;
                        this.Form.tbxProductFamilyPName.Enabled = false;
                        break;
                }
            }
        }

        #region Events

        /// <summary>
        /// Applies the selected profile by calling LoadOptionProfile on the converter options of
        /// the bound ImportOptions. It does nothing if there is no selection or if bsOptions is not
        /// bound to an ImportOptions.
        /// </summary>
        private void SelectedOptionProfileChanged(Object sender, System.EventArgs e)
        {
            if (this.Form.cboOptionsProfile.SelectedItem != null)
            {
                OptionProfileItem profileItem = (OptionProfileItem)this.Form.cboOptionsProfile.SelectedItem;

                // The checks run in sequence: the binding source exists, it has a DataSource, and
                // that DataSource is an ImportOptions. This lets the handler do nothing if it
                // fires before the options are bound.
                if (this.Form.bsOptions != null)
                {
                    if (this.Form.bsOptions.DataSource != null)
                    {
                        if (this.Form.bsOptions.DataSource is ImportOptions)
                        {
                            ((ImportOptions)this.Form.bsOptions.DataSource).ConverterOptions.LoadOptionProfile();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Shared by every option combo in HandleEvents, so any selection change reruns all the
        /// visibility rules.
        /// </summary>
        private void CboSelectedIndexChanged(Object sender, EventArgs e)
        {
            this.UpdateParamsVisibility();
        }

        private void CategoryListAddingNew(Object sender, AddingNewEventArgs e)
        {
            // New category rows start with an empty string and Profile_Category.Null, the values
            // the grid's two columns then show for the added row.
            e.NewObject = new PrefixCategoryLinkIfcList(String.Empty, Profile_Category.Null);
        }
        #endregion
    }
}
