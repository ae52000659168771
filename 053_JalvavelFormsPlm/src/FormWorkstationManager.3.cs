#region Using Directives

using DevComponents.DotNetBar;
using DlhSoft.Windows.Data;
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Base.Cad3D;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Data;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Module;
using ValvoNia.Base.Traductions;
using ValvoNia.Base.Trading;
using ValvoNia.Cad.DDX;
using ValvoNia.Services.Cad;
using ValvoNia.UI.Data.Cad;
using ValvoNia.Versions.Service;
using NormeLin;
using NormeLin.Base;
using NormeLin.Base.Company;
using NormeLin.Base.Link;
using NormeLin.Base.Location;
using NormeLin.Base.Location.Storage;
using NormeLin.Base.Machiningpack;
using NormeLin.Base.Material;
using NormeLin.Base.Material_Typ;
using NormeLin.Base.Painting;
using NormeLin.Base.Tag;
using NormeLin.Base.Tag.Representations;
using NormeLin.Base.Treatment;
using NormeLin.Data.Versions;
using NormeLin.Edition;
using NormeLin.Edition.Configuration;
using Jalvavel.Edition;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Base.Nesting;
using Jalvavel.Forms.Plm.Barcodes;
using Jalvavel.Forms.Plm.Plan;
using Jalvavel.Forms.Plm.Storage;
using VelviLor;
using ZalneBex;
using Jalvavel.Processes.Plm;
using Jalvavel.Processes.Plm.Configuration.Ws;
using Jalvavel.Processes.Plm.Paletization;
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;

#endregion

namespace Jalvavel.Forms.Plm
{
    #region FormWorkstationManager

    public partial class FormWorkstationManager : FormStandardManager<FormWorkstation>
    {
        protected override void AfterOpenAndNew()
        {
            // Clearing these forces the storage block below to reload locations for the record now
            // opened instead of reusing the previous one.
            fzc = null;
            fzd = null;

            form.tbConnexion.Text = string.Empty;
            form.tbTELSAZOType.Text = string.Empty;
            form.tbTIPO.Text = string.Empty;

            // -1 leaves the type combo with no selection.
            Form.cbSelectType.SelectedIndex = -1;

            InitializeBeforeBinding();

            fxu = Link_Factory.GetLinkByTypForCompany(fyu, LinkType.TimeNCost);

            if (Param.SubContracting)
            {
                // gam is only recomputed when subcontracting is on. Otherwise it keeps whatever
                // value it already held.
                gam = NormeLin.Plm.WsPath.WsPath_Factory.IsWsUsedOnLayout(fxy.WS_ID.ToInt32());
            }

            form.chbContractor.Enabled = gam;

            Form.dbstbLabelReport.ModeRequete = true;

            Form.dbstbLabelReport.Requete = Jalvavel.Edition.ReportCRFull_Factory.GetQueryByCpyUserNLic(fyu, Core.Base.TradCombos.ReportModule.LabelPieceReport);

            Form.dbstbFeedbackRemainLabelReport.ModeRequete = true;

            Form.dbstbFeedbackRemainLabelReport.Requete = Jalvavel.Edition.ReportCRFull_Factory.GetQueryByCpyUserNLic(fyu, Core.Base.TradCombos.ReportModule.FeedbackRemainLabelReport);

            Form.dbstbPackagingLabelReport.ModeRequete = true;

            Form.dbstbPackagingLabelReport.Requete = Jalvavel.Edition.ReportCRFull_Factory.GetQueryByCpyUserNLic(fyu, Core.Base.TradCombos.ReportModule.PackagingLabelReport);

            Form.dbstbWsAlias.ModeRequete = true;

            // ToInt32(-1) supplies -1 when the row has no WS_ID yet, as with a new entry.
            Form.dbstbWsAlias.Command = NormeLin.Plm.Ws.Ws_Factory.GetCommandForCncWsList(fyu, new int[] { fxy.WsRow.WS_ID.ToInt32(-1) });

            Form.dbstbExport.Requete = Link_Factory.RequestLinkForCompany(fyu, LinkType.TimeNCost);

            // The export grid and the link editor share the same query and the same table fxu, so
            // they show the same rows.
            fyy.Requete = Form.dbstbExport.Requete;

            fyy.SPTable = fxu;

            fyh.LinkTable = fxu;

            Form.dbstbAssemblyCategory.ModeRequete = false;

            Form.gpContractor.Enabled = true;

            Form.dbstbContractorCompany.Enabled = fxy.WS_CON.ToBoolean(false);

            // The contractor fields are pointless without subcontracting or with at most one
            // company, so they are hidden as well as disabled.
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

                Form.dbstbContractorCompany.Requete = NormeLin.Base.Company.Company_Factory.GetQueryCompanyContractorForDbstb(fyu);

                // Feedback detail is available only once a contractor company is chosen. A null id
                // reads as 0, which leaves it disabled.
                Form.chbFbkDet.Enabled = fxy.WS_CON_CPY_ID.ToInt32(0) > 0;
            }

            LoadWorkstationTables();

            fxv.PropertyList = fyn;

            fxv.BuildPropertyExplorer();

            fxv.SetReadOnly(isReadOnly);

            fxw.AddToDataBase(SpDatabase);

            SpDatabase.Add(fyn.WsParamTable);

            SpDatabase.Add(fyh);

            Form.bsWsLinkTable.DataSource = fyh;

            fyh.AddingNew += new System.ComponentModel.AddingNewEventHandler(this.WsLinkTable_AddingNew);

            ((NormeLin.Table<NormeLin.Plm.WsTreatmentCnw.WsTreatmentCnw_Row>)fyd).AddingNew += new System.ComponentModel.AddingNewEventHandler(this.WsTreatmentCnwTable_AddingNew);

            ((NormeLin.Table<NormeLin.Plm.WsPaintingCnw.WsPaintingCnw_Row>)fye).AddingNew += new System.ComponentModel.AddingNewEventHandler(this.WsPaintingCnwTable_AddingNew);

            fxw.WsParamTable = fyn.WsParamTable;

            fyn.BuildOnWstypChanged += new System.EventHandler(this.WsParamView_BuildOnWstypChanged);

            RefreshDdxExportOptions();

            RefreshAutoMarkOptions();

            // Text boxes are capped at the database column lengths so a save cannot overflow them.
            Form.tbName.MaxLength = fxw.WsTable.WS_NAM_LENGTH;

            Form.tbDes.MaxLength = fxw.WsTable.WS_DES_LENGTH;

            Form.bsWsParamProfileTable.DataSource = fza;

            SpDatabase.Add(fza);

            ((NormeLin.Table<NormeLin.Plm.Ws.Ws_Row>)fxw.WsTable).OnAfterInsertRowInDatabase += new NormeLin.AfterInsertRowInDatabase(this.WsTable_OnAfterInsertRowInDatabase);

            fyl = NormeLin.Base.Material_Typ.Material_Typ_Factory.GetAll();

            fyi = NormeLin.Base.Material.Material_Factory.GetAll();

            fyj = NormeLin.Base.Treatment.Treatment_Factory.GetAll();

            fyk = NormeLin.Base.Painting.Painting_Factory.GetAll();

            SpDatabase.Add(fyi);

            SpDatabase.Add(fyj);

            SpDatabase.Add(fyk);

            SpDatabase.Add(fxz);

            Form.bsWsCutParamsetTable.DataSource = fxz;

            fxz.BeforeSave += WsCutParamsetTable_BeforeSave;

            SpDatabase.Add(fyb);

            Form.bsWsHoleParamsetTable.DataSource = fyb;

            fyb.BeforeSave += WsHoleParamsetTable_BeforeSave;

            SpDatabase.Add(fya);

            Form.bsUnloadingZone.DataSource = fya;

            fya.BeforeSave += UnloadingZoneTable_BeforeSave;

            SpDatabase.Add(fyf);

            Form.bsWsWeldingTimeTable.DataSource = fyf;

            fyf.BeforeSave += WsWeldingTimeTable_BeforeSave;

            SpDatabase.Add(fyd);

            Form.bsWsTreatmentCnwTable.DataSource = fyd;

            fyd.BeforeSave += WsTreatmentCnwTable_BeforeSave;

            SpDatabase.Add(fye);

            Form.bsWsPaintingCnwTable.DataSource = fye;

            fye.BeforeSave += WsPaintingCnwTable_BeforeSave;

            SpDatabase.Add(fyg);

            Form.bsWsBench.DataSource = fyg;

            fyg.BeforeSave += WsBenchTable_BeforeSave;

            // Links both parameter sets to the material table through MAT_ID.
            SpDatabase.AddDependency(fxz, new string[] { "MAT_ID" }, fyi, new string[] { "MAT_ID" }, "");

            SpDatabase.AddDependency(fyb, new string[] { "MAT_ID" }, fyi, new string[] { "MAT_ID" }, "");

            SpDatabase.Add(fym);

            InitializeAlarmTable();

            Form.bsWsAlrTable.DataSource = fym;

            RefreshAlarmList();

            RefreshAlarmConfig();

            InitializeSecondaryTables();

            InitializeGridColumns();

            InitializeComboBoxes();

            InitializeTabs();

            // In read-only mode the grids receive a fresh Function instead of the form's own, so
            // they do not inherit the form's rights.
            fyt = Function;

            if (isReadOnly)
            {
                fyt = new Function();
            }

            Form.dgvWsCutParamset.Function = fyt;
            Form.dgvUnloadingZone.Function = fyt;
            Form.dgvWsHoleParamset.Function = fyt;
            Form.dgvWsTreatmentParamset.Function = fyt;
            Form.dgvWsPaintingParamset.Function = fyt;
            Form.dgvWsWeldingTime.Function = fyt;
            Form.dgvExport.Function = fyt;

            ((ButtonItem)Form.btnDeleteXlsFile).Enabled = fyt.bModification;

            // Parameter-set import is never offered for paint robots, even with modification
            // rights.
            Form.btnImportParamset.Enabled = fyt.bModification && !(fxy.GetWorkstationType().Type == WorkstationType.WsType.PaintRobot);

            Form.dgvPlateGap.Function = fyt;

            Form.cbSelectType.Visible = fyv == FormWorkstationMode.Workstation;
            Form.lblSelectType.Visible = fyv == FormWorkstationMode.Workstation;

            Form.pnlContractor.Visible = Param.SubContracting && fyv == FormWorkstationMode.Workstation;

            Form.tiStorage.Visible = false;

            // The type cannot be changed while fzl is set or in read-only mode.
            Form.cbSelectType.Enabled = !fzl && !isReadOnly;

            if (HasStorage(fxy.GetWorkstationType().Type))
            {
                if (fzc == null)
                {
                    fzc = Location_Factory.GetStorageAndLocation(fyu);
                    fzd = NormeLin.Plm.Ws_Storage.Ws_Storage_Factory.GetByWsId(fxy.WS_ID.ToInt32());
                    Form.sourceDestStorage.EnTeteSource = Core.Base.Traduction.TradWord("Emplacement sur storage");
                    SpDatabase.Add(fzd);
                    FillStorageLocations();
                }

                // The storage tab is shown only if the storage locations were actually loaded.
                Form.tiStorage.Visible = fzc != null;
                Form.btnImportPalettizingConfig.Visible = true;
                // Pallet options require a storage-type workstation and the palletization module.
                Form.lblPallet.Enabled = Core.Base.Module.ModuleManager.Manager.HaveModule(Features.Palletization);
            }
            else
            {
                Form.btnImportPalettizingConfig.Visible = false;
                Form.lblPallet.Enabled = false;
            }

            // The pallet model combo follows the pallet label's enabled state.
            Form.cbPalletModel.Enabled = Form.lblPallet.Enabled;

            // The plate gap grid always opens outside edit mode.
            if (Form.dgvPlateGap.EditGrid)
            {
                Form.dgvPlateGap.EditGrid = false;
            }

            Form.btnRemovePlateGap.Enabled = !isReadOnly;

            form.btnDumpMemory.Visible = Core.Single.Tools.IsUserSelbeRel(Core.Base.CurrentUser.Login);

            // The dump button may be visible but starts disabled.
            form.btnDumpMemory.Enabled = false;

            if (fxy.GetWorkstationType().Type == WorkstationType.WsType.Cutting || fxy.GetWorkstationType().Type == WorkstationType.WsType.Drilling)
            {
                Form.btnGetPlateFiles.Visible = false;
                Form.btnGetRobotFiles.Visible = true;
                // Robot files apply only to TELSAZO cutting or drilling machines.
                Form.btnGetRobotFiles.Enabled = fxy.WsRow.IsTelsazoMachine();
            }
            else if (fxy.GetWorkstationType().Type == WorkstationType.WsType.Assembly)
            {
                Form.btnGetRobotFiles.Visible = false;
                Form.btnGetPlateFiles.Visible = true;
                // Plate files need modification rights, the TTSTimer authorisation and a TELSAZO
                // machine. Any missing condition disables the button.
                Form.btnGetPlateFiles.Enabled = (!fyt.bModification) ? false : (Licensing.Manager.HaveAutorisation(Features.TTSTimer) ? fxy.WsRow.IsTelsazoMachine() : false);
            }

            Form.btnRefresh.Enabled = true;

            Form.tiRemonte.Visible = fyv == FormWorkstationMode.Workstation;

            UpdateCncFeedback(fxy.WsRow.WS_CNC_FBK.ToString(), false);

            if (fxy != null && fxy.WsRow != null)
            { fxy.WsRow.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.WsRow_PropertyChanged); }

            // Detaches Form_HandleCreated so it does not run after this initialisation.
            Form.HandleCreated -= Form_HandleCreated;

            // Macros cannot be imported while the record is still being created.
            Form.btnImportMacros.Enabled = bEnCreation == false && fyt.bModification;

            Form.dgvMacros.CanEditGrid = true;

            Form.dgvMacros.EditGrid = true;

            Form.dgvMacros.AllowUserToAddRows = false;

            Form.dgvMacros.AllowUserToChangeEditGrid = true;

            // Macros load only when fyo is set.
            if (fyo != null)
            {
                form.dgvMacros.LoadDataAuto();
            }

            RefreshQualityControlTab();
        }

        void RefreshDdxExportOptions()
        {
            NormeLin.Plm.WsParamView.WsParamView_Row activationDDX = fyn.FindByNam(WsPlmParam.WS_ACTIVE_DDX_TO_ISO_CONVERSION);

            if (activationDDX != null)
            {
                // Detach before attaching so the handler is never registered twice. This method
                // runs on every open and also from its own handler, and each duplicate would fire
                // another refresh.
                activationDDX.PropertyChanged -= new PropertyChangedEventHandler(DdxActivationParam_PropertyChanged);
                activationDDX.PropertyChanged += new PropertyChangedEventHandler(DdxActivationParam_PropertyChanged);
            }

            if (activationDDX != null && activationDDX.Val.ToBoolean(false))
            {
                form.tiDDX.Visible = true;

                form.dDXExportOptionControl.Options = fxy.WsRow.WS_DDX_OPT_Ewx;

                if (form.dDXExportOptionControl.Options == null)
                {
                    // A row with no stored options gets a default instance in the control. The row
                    // itself only receives it once the control raises PropertyChanged.
                    form.dDXExportOptionControl.Options = new EwxConverterOptions();
                }

                form.dDXExportOptionControl.PropertyChanged += new PropertyChangedEventHandler(DdxExportOptionControl_PropertyChanged);

                return;
            }

            form.tiDDX.Visible = false;

            // Unsubscribe when the DDX tab is hidden, so later edits in the option control are no
            // longer copied into WS_DDX_OPT_Ewx.
            form.dDXExportOptionControl.PropertyChanged -= new PropertyChangedEventHandler(DdxExportOptionControl_PropertyChanged);
        }

        private void DdxExportOptionControl_PropertyChanged(object a, PropertyChangedEventArgs b)
        {
            // Writes the whole options object back to the row on any property change in the
            // control.
            fxy.WsRow.WS_DDX_OPT_Ewx = form.dDXExportOptionControl.Options;
        }

        private void DdxActivationParam_PropertyChanged(object a, PropertyChangedEventArgs b)
        {
            RefreshDdxExportOptions();
        }

        void RefreshAutoMarkOptions()
        {
            bool test = false;

            NormeLin.Plm.WsParamView.WsParamView_Row markingProfilParams = fyn.FindByNam(WsPlmParam.WS_AUTOMATIC_MARKING_PROFILES);

            if ((markingProfilParams?.Val.ToBoolean(false) == true))
            {
                foreach (NormeLin.Plm.WsParamView.WsParamView_Row subParameter in markingProfilParams.SubParameter)
                {
                    if (subParameter.Nam == WsPlmParam.WS_AUTOMARK_OPTIONS)
                    {
                        // Same detach-then-attach pattern as the DDX activation parameter. Both
                        // the parent and the sub-parameter trigger a refresh when changed.
                        markingProfilParams.PropertyChanged -= AutoMarkParam_PropertyChanged;
                        markingProfilParams.PropertyChanged += AutoMarkParam_PropertyChanged;

                        subParameter.PropertyChanged -= AutoMarkParam_PropertyChanged;
                        subParameter.PropertyChanged += AutoMarkParam_PropertyChanged;

                        // Always detach here, and reattach below only when the mode is Automark.
                        // Otherwise a hidden tab would keep pushing its options into the row.
                        Form.autoMarkProfileOptions.PropertyChanged -= AutoMarkProfileOptions_PropertyChanged;

                        if (subParameter != null && subParameter.Val.ToInt32(0) == (int)IdlType.Automark)
                        {
                            test = true;

                            Form.tiAutomark.Visible = true;

                            Form.autoMarkProfileOptions.Options = fxy.WsRow.GetAutoMarkOptions();

                            Form.autoMarkProfileOptions.PropertyChanged += AutoMarkProfileOptions_PropertyChanged;
                        }

                        // Only the first sub-parameter named WS_AUTOMARK_OPTIONS is considered.
                        break;
                    }
                }
            }

            // The tab stays hidden when the parameter is missing, is false, has no options
            // sub-parameter, or its value is not Automark.
            if (test == false)
            {
                Form.tiAutomark.Visible = false;
            }
        }

        private void AutoMarkProfileOptions_PropertyChanged(object a, PropertyChangedEventArgs b)
        {
            // A null option set is ignored, so the row keeps its last stored marking options.
            if (Form.autoMarkProfileOptions.Options != null)
            {
                fxy.WsRow.SetAutoMarkOptions(Form.autoMarkProfileOptions.Options);
            }
        }

        private void AutoMarkParam_PropertyChanged(object a, PropertyChangedEventArgs b)
        {
            RefreshAutoMarkOptions();
        }
    }
    #endregion
}
