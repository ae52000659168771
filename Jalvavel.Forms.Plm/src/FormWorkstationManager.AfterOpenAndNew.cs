/*
 * Prepares the workstation editing form each time a workstation is opened or created, and keeps
 * its DDX export and automatic marking tabs in step with the workstation's parameters.
 * AfterOpenAndNew resets per-workstation caches, loads the lookup and child tables, registers them
 * with SpDatabase, binds them to the form's binding sources and hooks their AddingNew and
 * BeforeSave handlers. It then sets which controls are visible and enabled from the subcontracting
 * setting, the workstation type, modules, authorisations and the read-only state.
 * RefreshDdxExportOptions and RefreshAutoMarkOptions read parameter rows from m_wsParamViewTable
 * and subscribe to their PropertyChanged events, so editing those parameters runs the refresh
 * again and edits in the option controls are copied back onto the workstation row.
 */
#region Using Directives

using WorkstationType = ValvoNia.Base.WorkstationType;
using DevComponents.DotNetBar;
using DlhSoft.Windows.Data;
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Data;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Module;
using ValvoNia.Base.Traductions;
using ValvoNia.Cad.DDX;
using ValvoNia.Services.Cad;
using NormeLin;
using NormeLin.Base;
using NormeLin.Base.Company;
using NormeLin.Base.Link;
using NormeLin.Base.Location;
using NormeLin.Base.Material;
using NormeLin.Base.Material_Typ;
using NormeLin.Base.Painting;
using NormeLin.Base.Treatment;
using Jalvavel.Edition;
using Jalvavel.Forms.Data;
using VelviLor;
using ZalneBex;
using Jalvavel.Processes.Plm;
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using Core = ValvoNia;

#endregion

namespace Jalvavel.Forms.Plm
{
    #region FormWorkstationManager

    public partial class FormWorkstationManager : FormStandardManager<FormWorkstation>
    {
        /// <summary>
        /// Runs once per open or new; each step depends on earlier ones, e.g. m_linkTable is loaded
        /// before it is handed to the alias column and link table, and LoadWorkstationTables runs
        /// before the parameter explorer and SpDatabase receive m_wsParamViewTable.
        /// </summary>
        protected override void AfterOpenAndNew()
        {
            // Clearing both storage tables makes the storage block further down reload them for
            // this workstation, because that block only loads when m_trashLocationTable is null.
            m_trashLocationTable = null;
            m_wsStorageTable = null;

            form.tbConnexion.Text = string.Empty;
            form.tbTELSAZOType.Text = string.Empty;
            form.tbTIPO.Text = string.Empty;

            Form.cbSelectType.SelectedIndex = -1;

            InitializeBeforeBinding();

            m_linkTable = Link_Factory.GetLinkByTypForCompany(m_companyId, LinkType.TimeNCost);

            if (Param.SubContracting)
            {
                // m_wsUsedOnLayout is only recomputed when subcontracting is on. Otherwise it keeps whatever
                // value it already held.
                m_wsUsedOnLayout = NormeLin.Plm.WsPath.WsPath_Factory.IsWsUsedOnLayout(m_currentWorkstation.WS_ID.ToInt32());
            }

            // The contractor checkbox follows m_wsUsedOnLayout, so with subcontracting off it
            // reflects whatever value the field held from an earlier workstation.
            form.chbContractor.Enabled = m_wsUsedOnLayout;

            Form.dbstbLabelReport.ModeRequete = true;

            // The three label report selectors use the same factory query, differing only in the
            // report module (part label, remaining label, packaging).
            Form.dbstbLabelReport.Requete = Jalvavel.Edition.ReportCRFull_Factory.GetQueryByCpyUserNLic(m_companyId, Core.Base.TradCombos.ReportModule.PartLabel);

            Form.dbstbFeedbackRemainLabelReport.ModeRequete = true;

            Form.dbstbFeedbackRemainLabelReport.Requete = Jalvavel.Edition.ReportCRFull_Factory.GetQueryByCpyUserNLic(m_companyId, Core.Base.TradCombos.ReportModule.RemainLabel);

            Form.dbstbPackagingLabelReport.ModeRequete = true;

            Form.dbstbPackagingLabelReport.Requete = Jalvavel.Edition.ReportCRFull_Factory.GetQueryByCpyUserNLic(m_companyId, Core.Base.TradCombos.ReportModule.Packaging);

            Form.dbstbWsAlias.ModeRequete = true;

            // The alias list command takes an array holding only the current workstation id, with
            // -1 when WS_ID cannot be read as an integer.
            Form.dbstbWsAlias.Command = NormeLin.Plm.Ws.Ws_Factory.GetCommandForCncWsList(m_companyId, new int[] { m_currentWorkstation.WsRow.WS_ID.ToInt32(-1) });

            Form.dbstbExport.Requete = Link_Factory.RequestLinkForCompany(m_companyId, LinkType.TimeNCost);

            // The export grid and the link editor share the same query and the same table m_linkTable, so
            // they show the same rows.
            m_wsAliasSearchColumn.Requete = Form.dbstbExport.Requete;

            m_wsAliasSearchColumn.SPTable = m_linkTable;

            m_wsLinkTable.LinkTable = m_linkTable;

            Form.dbstbAssemblyCategory.ModeRequete = false;

            Form.gpContractor.Enabled = true;

            // This first setting follows the workstation's WS_CON flag; the branch below may
            // override it.
            Form.dbstbContractorCompany.Enabled = m_currentWorkstation.WS_CON.ToBoolean(false);

            // With subcontracting off, or with a company count of 0 or 1, there is nothing to
            // pick, so the contractor company and feedback detail controls and their labels are
            // disabled and hidden.
            if (!Param.SubContracting || NormeLin.Base.Company.Company_Factory.NbEnregistrement() <= 1)
            {
                Form.dbstbContractorCompany.Enabled = false;
                Form.chbFbkDet.Enabled = false;
                Form.dbstbContractorCompany.Visible = false;
                Form.chbFbkDet.Visible = false;
                Form.lblContractorCompany.Visible = false;
                Form.lblFbkDet.Visible = false;
            }
            else
            {
                Form.dbstbContractorCompany.ModeRequete = true;

                Form.dbstbContractorCompany.Requete = NormeLin.Base.Company.Company_Factory.GetQueryCompanyContractorForDbstb(m_companyId);

                // Feedback detail is offered only once a contractor company id above 0 is set; an
                // empty id reads as 0 and leaves it disabled.
                Form.chbFbkDet.Enabled = m_currentWorkstation.WS_CON_CPY_ID.ToInt32(0) > 0;
            }

            LoadWorkstationTables();

            m_paramExplorer.PropertyList = m_wsParamViewTable;

            m_paramExplorer.BuildPropertyExplorer();

            m_paramExplorer.SetReadOnly(isReadOnly);

            // The workstation, parameter, link and the other tables added below are registered
            // with SpDatabase alongside one another.
            m_workstationTable.AddToDataBase(SpDatabase);

            SpDatabase.Add(m_wsParamViewTable.WsParamTable);

            SpDatabase.Add(m_wsLinkTable);

            Form.bsWsLinkTable.DataSource = m_wsLinkTable;

            m_wsLinkTable.AddingNew += new System.ComponentModel.AddingNewEventHandler(this.dgvExport_AddingNew);

            ((NormeLin.Table<NormeLin.Plm.WsTreatmentCnw.WsTreatmentCnw_Row>)m_wsTreatmentCnwTable).AddingNew += new System.ComponentModel.AddingNewEventHandler(this.WsTreatmentCnw_AddingNew);

            ((NormeLin.Table<NormeLin.Plm.WsPaintingCnw.WsPaintingCnw_Row>)m_wsPaintingCnwTable).AddingNew += new System.ComponentModel.AddingNewEventHandler(this.WsPaintingCnw_AddingNew);

            // The workstation table and the parameter view then work on the same parameter table
            // instance.
            m_workstationTable.WsParamTable = m_wsParamViewTable.WsParamTable;

            m_wsParamViewTable.BuildOnWstypChanged += new System.EventHandler(this.WsParamView_BuildOnWstypChanged);

            // Both refresh calls run after the parameter view is built, since they look parameters
            // up by name in m_wsParamViewTable.
            RefreshDdxExportOptions();

            RefreshAutoMarkOptions();

            // Text box limits come from the column lengths of the workstation table, so the form
            // does not accept names or descriptions longer than the column.
            Form.tbName.MaxLength = m_workstationTable.WsTable.WS_NAM_LENGTH;

            Form.tbDes.MaxLength = m_workstationTable.WsTable.WS_DES_LENGTH;

            Form.bsWsParamProfileTable.DataSource = m_wsParamProfileTable;

            SpDatabase.Add(m_wsParamProfileTable);

            ((NormeLin.Table<NormeLin.Plm.Ws.Ws_Row>)m_workstationTable.WsTable).OnAfterInsertRowInDatabase += new NormeLin.AfterInsertRowInDatabase(this.wsParamCollection_NewRowInsertInDatabaseEvent);

            m_materialTypTable = NormeLin.Base.Material_Typ.Material_Typ_Factory.GetAll();

            m_materialTable = NormeLin.Base.Material.Material_Factory.GetAll();

            m_treatmentTable = NormeLin.Base.Treatment.Treatment_Factory.GetAll();

            m_paintingTable = NormeLin.Base.Painting.Painting_Factory.GetAll();

            SpDatabase.Add(m_materialTable);

            SpDatabase.Add(m_treatmentTable);

            SpDatabase.Add(m_paintingTable);

            SpDatabase.Add(m_wsCutParamsetTable);

            Form.bsWsCutParamsetTable.DataSource = m_wsCutParamsetTable;

            // Each child table gets a BeforeSave handler that runs when the table is about to be
            // saved.
            m_wsCutParamsetTable.BeforeSave += WsCutParamset_SetWorkstationOnAddedRows;

            SpDatabase.Add(m_wsHoleParamsetTable);

            Form.bsWsHoleParamsetTable.DataSource = m_wsHoleParamsetTable;

            m_wsHoleParamsetTable.BeforeSave += WsHoleParamset_SetWorkstationOnAddedRows;

            SpDatabase.Add(m_wsUnloadingZoneTable);

            Form.bsUnloadingZone.DataSource = m_wsUnloadingZoneTable;

            m_wsUnloadingZoneTable.BeforeSave += BeforeSaveWsUZ;

            SpDatabase.Add(m_wsWeldingTimeTable);

            Form.bsWsWeldingTimeTable.DataSource = m_wsWeldingTimeTable;

            m_wsWeldingTimeTable.BeforeSave += WsWeldingTime_SetWorkstationOnAddedRows;

            SpDatabase.Add(m_wsTreatmentCnwTable);

            Form.bsWsTreatmentCnwTable.DataSource = m_wsTreatmentCnwTable;

            m_wsTreatmentCnwTable.BeforeSave += BeforeSaveWsTreatmentCnr;

            SpDatabase.Add(m_wsPaintingCnwTable);

            Form.bsWsPaintingCnwTable.DataSource = m_wsPaintingCnwTable;

            m_wsPaintingCnwTable.BeforeSave += BeforeSaveWsPaintingCnr;

            SpDatabase.Add(m_wsBenchTable);

            Form.bsWsBench.DataSource = m_wsBenchTable;

            m_wsBenchTable.BeforeSave += BindingSource_CurrentItemChanged;

            // Declares that the cut and hole parameter sets refer to materials through MAT_ID,
            // linking them to m_materialTable within SpDatabase.
            SpDatabase.AddDependency(m_wsCutParamsetTable, new string[] { "MAT_ID" }, m_materialTable, new string[] { "MAT_ID" }, "");

            SpDatabase.AddDependency(m_wsHoleParamsetTable, new string[] { "MAT_ID" }, m_materialTable, new string[] { "MAT_ID" }, "");

            SpDatabase.Add(m_tradWsAlrTable);

            InitializeAlarmTable();

            Form.bsWsAlrTable.DataSource = m_tradWsAlrTable;

            RefreshAlarmList();

            RefreshAlarmConfig();

            InitializeSecondaryTables();

            InitializeGridColumns();

            InitializeComboBoxes();

            InitializeTabs();

            // Grids normally use the current Function; in read-only mode they get a newly
            // constructed Function instead, and the buttons below read bModification from
            // whichever one was chosen.
            m_getAllFunction = Function;

            if (isReadOnly)
            {
                m_getAllFunction = new Function();
            }

            Form.dgvWsCutParamset.Function = m_getAllFunction;
            Form.dgvUnloadingZone.Function = m_getAllFunction;
            Form.dgvWsHoleParamset.Function = m_getAllFunction;
            Form.dgvWsTreatmentParamset.Function = m_getAllFunction;
            Form.dgvWsPaintingParamset.Function = m_getAllFunction;
            Form.dgvWsWeldingTime.Function = m_getAllFunction;
            Form.dgvExport.Function = m_getAllFunction;

            ((ButtonItem)Form.btnDeleteXlsFile).Enabled = m_getAllFunction.bModification;

            // Importing a parameter set needs modification rights and is never allowed for paint
            // robot workstations.
            Form.btnImportParamset.Enabled = m_getAllFunction.bModification && !(m_currentWorkstation.GetWorkstationType().Type == WorkstationType.WsType.PaintRobot);

            Form.dgvPlateGap.Function = m_getAllFunction;

            // The type selector and its label appear only in Workstation mode.
            Form.cbSelectType.Visible = m_formMode == FormWorkstationMode.Workstation;
            Form.lblSelectType.Visible = m_formMode == FormWorkstationMode.Workstation;

            Form.pnlContractor.Visible = Param.SubContracting && m_formMode == FormWorkstationMode.Workstation;

            Form.tiStorage.Visible = false;

            // The type cannot be changed while m_wsAlreadyUsed is set or in read-only mode.
            Form.cbSelectType.Enabled = !m_wsAlreadyUsed && !isReadOnly;

            // Storage data is fetched only for workstation types for which HasStorage is true, and
            // because of the reset at the start it is fetched once per open.
            if (HasStorage(m_currentWorkstation.GetWorkstationType().Type))
            {
                if (m_trashLocationTable == null)
                {
                    m_trashLocationTable = Location_Factory.GetStorageAndLocation(m_companyId);
                    m_wsStorageTable = NormeLin.Plm.Ws_Storage.Ws_Storage_Factory.GetByWsId(m_currentWorkstation.WS_ID.ToInt32());
                    Form.sourceDestStorage.EnTeteSource = Core.Base.Traduction.TradWord("Emplacement sur storage");
                    SpDatabase.Add(m_wsStorageTable);
                    LocationLoaded();
                }

                // The storage tab is shown only when the location query returned a table.
                Form.tiStorage.Visible = m_trashLocationTable != null;
                Form.btnImportPalettizingConfig.Visible = true;
                // The pallet label is enabled only when the Palletization module is present; the
                // pallet model combo box below follows the label.
                Form.lblPallet.Enabled = Core.Base.Module.ModuleManager.Manager.HaveModule(Features.Palletization);
            }
            else
            {
                Form.btnImportPalettizingConfig.Visible = false;
                Form.lblPallet.Enabled = false;
            }

            Form.cbPalletModel.Enabled = Form.lblPallet.Enabled;

            if (Form.dgvPlateGap.EditGrid)
            {
                Form.dgvPlateGap.EditGrid = false;
            }

            Form.btnRemovePlateGap.Enabled = !isReadOnly;

            // The memory dump button is shown only for users that IsUserSelbeRel accepts, and
            // starts disabled.
            form.btnDumpMemory.Visible = Core.Single.Tools.IsUserSelbeRel(Core.Base.CurrentUser.Login);

            form.btnDumpMemory.Enabled = false;

            // Cutting and drilling show the robot files button, assembly shows the plate files
            // button; for any other type both buttons keep their current visibility.
            if (m_currentWorkstation.GetWorkstationType().Type == WorkstationType.WsType.Cutting || m_currentWorkstation.GetWorkstationType().Type == WorkstationType.WsType.Drilling)
            {
                Form.btnGetPlateFiles.Visible = false;
                Form.btnGetRobotFiles.Visible = true;
                // Robot files apply only to TELSAZO cutting or drilling machines.
                Form.btnGetRobotFiles.Enabled = m_currentWorkstation.WsRow.IsTelsazoMachine();
            }
            else if (m_currentWorkstation.GetWorkstationType().Type == WorkstationType.WsType.Assembly)
            {
                Form.btnGetRobotFiles.Visible = false;
                Form.btnGetPlateFiles.Visible = true;
                // Plate files need modification rights, the TTSTimer authorisation and a TELSAZO
                // machine. Any missing condition disables the button.
                Form.btnGetPlateFiles.Enabled = (!m_getAllFunction.bModification) ? false : (VelviLor.Manager.HaveAutorisation(Features.TTSTimer) ? m_currentWorkstation.WsRow.IsTelsazoMachine() : false);
            }

            Form.btnRefresh.Enabled = true;

            Form.tiRemonte.Visible = m_formMode == FormWorkstationMode.Workstation;

            // WS_CNC_FBK is passed as its string form, and false is passed as the second argument.
            LoadFeedbackConfig(m_currentWorkstation.WsRow.WS_CNC_FBK.ToString(), false);

            // From here on, property changes on the workstation row reach
            // databindingWork_PropertyChanged.
            if (m_currentWorkstation != null && m_currentWorkstation.WsRow != null)
            { m_currentWorkstation.WsRow.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.databindingWork_PropertyChanged); }

            Form.HandleCreated -= Form_HandleCreated;

            // Macro import needs an existing workstation (not creation mode) and modification
            // rights.
            Form.btnImportMacros.Enabled = bEnCreation == false && m_getAllFunction.bModification;

            Form.dgvMacros.CanEditGrid = true;

            Form.dgvMacros.EditGrid = true;

            // The macro grid stays editable, but users cannot add rows through it.
            Form.dgvMacros.AllowUserToAddRows = false;

            Form.dgvMacros.AllowUserToChangeEditGrid = true;

            // Macros load only when m_wsMacroTable is set.
            if (m_wsMacroTable != null)
            {
                form.dgvMacros.LoadDataAuto();
            }

            RefreshQualityControlTab();
        }

        /// <summary>
        /// Shows the DDX tab only while the DDX-to-ISO conversion parameter reads true; a missing
        /// parameter or a value that is not a boolean counts as false.
        /// </summary>
        void RefreshDdxExportOptions()
        {
            NormeLin.Plm.WsParamView.WsParamView_Row activationDDX = m_wsParamViewTable.FindByNam(WsPlmParam.WS_ACTIVE_DDX_TO_ISO_CONVERSION);

            if (activationDDX != null)
            {
                // Removing before adding keeps exactly one subscription however often this method
                // runs, since delegates to the same method on the same instance compare equal.
                activationDDX.PropertyChanged -= new PropertyChangedEventHandler(DdxActivationParam_PropertyChanged);
                activationDDX.PropertyChanged += new PropertyChangedEventHandler(DdxActivationParam_PropertyChanged);
            }

            if (activationDDX != null && activationDDX.Val.ToBoolean(false))
            {
                form.tiDDX.Visible = true;

                // The control edits the row's own option object; when the row has none, a fresh
                // EwxConverterOptions is shown and reaches the row only once the control raises
                // PropertyChanged.
                form.dDXExportOptionControl.Options = m_currentWorkstation.WsRow.WS_DDX_OPT_Ewx;

                if (form.dDXExportOptionControl.Options == null)
                {
                    form.dDXExportOptionControl.Options = new EwxConverterOptions();
                }

                form.dDXExportOptionControl.PropertyChanged -= new PropertyChangedEventHandler(DdxExportOptionControl_PropertyChanged);
                form.dDXExportOptionControl.PropertyChanged += new PropertyChangedEventHandler(DdxExportOptionControl_PropertyChanged);

                // Returning here skips the hide and unsubscribe steps that apply when DDX is off.
                return;
            }

            form.tiDDX.Visible = false;

            // Detaching stops option edits from being written to the row while the tab is hidden.
            form.dDXExportOptionControl.PropertyChanged -= new PropertyChangedEventHandler(DdxExportOptionControl_PropertyChanged);
        }

        private void DdxExportOptionControl_PropertyChanged(object a, PropertyChangedEventArgs b)
        {
            // Replaces the row's DDX options with the control's current object on every property
            // change of the control.
            m_currentWorkstation.WsRow.WS_DDX_OPT_Ewx = form.dDXExportOptionControl.Options;
        }

        private void DdxActivationParam_PropertyChanged(object a, PropertyChangedEventArgs b)
        {
            // Any property change on the activation parameter re-evaluates tab visibility and
            // option binding.
            RefreshDdxExportOptions();
        }

        /// <summary>
        /// Shows the Automark tab only when automatic marking profiles are on and their
        /// WS_AUTOMARK_OPTIONS sub-parameter equals IdlType.Automark; for example, profiles on with
        /// another sub-parameter value leaves test false and hides the tab.
        /// </summary>
        void RefreshAutoMarkOptions()
        {
            bool test = false;

            NormeLin.Plm.WsParamView.WsParamView_Row markingProfilParams = m_wsParamViewTable.FindByNam(WsPlmParam.WS_AUTOMATIC_MARKING_PROFILES);

            // The null-conditional makes a missing parameter compare as not true, so the loop is
            // skipped.
            if ((markingProfilParams?.Val.ToBoolean(false) == true))
            {
                foreach (NormeLin.Plm.WsParamView.WsParamView_Row subParameter in markingProfilParams.SubParameter)
                {
                    if (subParameter.Nam == WsPlmParam.WS_AUTOMARK_OPTIONS)
                    {
                        // The parent and the sub-parameter are subscribed only when the parent is
                        // true and has this sub-parameter; both use remove-then-add so repeated
                        // refreshes do not stack handlers.
                        markingProfilParams.PropertyChanged -= AutoMarkParam_PropertyChanged;
                        markingProfilParams.PropertyChanged += AutoMarkParam_PropertyChanged;

                        subParameter.PropertyChanged -= AutoMarkParam_PropertyChanged;
                        subParameter.PropertyChanged += AutoMarkParam_PropertyChanged;

                        // The options control is always detached first and reattached only in the
                        // Automark case, so it never holds more than one subscription.
                        Form.autoMarkProfileOptions.PropertyChanged -= AutoMarkProfileOptions_PropertyChanged;

                        if (subParameter != null && subParameter.Val.ToInt32(0) == (int)IdlType.Automark)
                        {
                            test = true;

                            Form.tiAutomark.Visible = true;

                            Form.autoMarkProfileOptions.Options = m_currentWorkstation.WsRow.GetAutoMarkOptions();

                            Form.autoMarkProfileOptions.PropertyChanged += AutoMarkProfileOptions_PropertyChanged;
                        }

                        // Only the first sub-parameter named WS_AUTOMARK_OPTIONS is considered.
                        break;
                    }
                }
            }

            if (test == false)
            {
                Form.tiAutomark.Visible = false;
            }
        }

        private void AutoMarkProfileOptions_PropertyChanged(object a, PropertyChangedEventArgs b)
        {
            if (Form.autoMarkProfileOptions.Options != null)
            {
                // A null Options value is never written to the row, so clearing the control leaves
                // the row's previous options in place.
                m_currentWorkstation.WsRow.SetAutoMarkOptions(Form.autoMarkProfileOptions.Options);
            }
        }

        private void AutoMarkParam_PropertyChanged(object a, PropertyChangedEventArgs b)
        {
            // Any change to the marking profile parameter or its options sub-parameter reruns the
            // whole visibility and binding check.
            RefreshAutoMarkOptions();
        }
    }
    #endregion
}
