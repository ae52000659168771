using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using Jalvavel.Forms;
using Jalvavel.Forms.Data.Plm;
using ValvoNia.Base.Enums;

namespace Jalvavel.Forms.Plm.Production
{
    /// <summary>
    /// Manager du formulaire FormSendToProduction
    /// </summary>
    public sealed partial class FormSendToProductionManager : FormWorkflowBaseManager<FormSendToProduction>
    {
        #region class - Methods

        /// <summary>
        /// Activation des boutons
        /// </summary>
        private void SetEnabledItems()
        {
            // Boutons de test
            this.Form.btnMefPlan.Visible = Variables.IsModeDebug;

            // Boutons d'action sur le parent
            this.Form.btnLinearNesting.Enabled = linearNestingFunction != null;
            this.Form.btnPlateNesting.Enabled = plateNestingFunction != null;
            this.Form.btn3DCutting.Enabled = cutting3DFunction != null && this.currentMefId > 0 ;
            this.Form.btnSimulation.Enabled = true;

            // Bouton exportation
            var isGestionAffaireManager= ParentForm is FormGestionAffaireManager;
            var isProject = isGestionAffaireManager && ((FormGestionAffaireManager)ParentForm).Mode == ProjectManagerMode.ProjectManager;
            // Export needs the ExportSelectManager function right and a loaded batch; in project
            // manager mode it also needs the MefProjectManagerExport parameter.
            var isExport = (CurrentUser.GetFunctionByType(typeof(ExportSelectManager)) != null && this.currentMefId > 0)
                && (!isProject || Param.MefProjectManagerExport == true);
            var isExportEnabled = isExport;
            var isActionEnabled = isExportEnabled;
            // Action starts from the export rights, so without export permission the action button
            // is also disabled; the status and stock checks below can only narrow both.
            if (this.fabjobRow != null && isExport)
            {
                if (Param.DrawingStatus == true)
                {
                    // Plan ni signé ni en imbrication
                    var status = this.fabjobRow.MEF_STA.ToInt32(0).ToEnumType((DrawingStatus)(-1));
                    switch (status)
                    {
                        // Any status other than DrawingSigned or EnNesting, including -1 for a
                        // missing or unknown MEF_STA, disables both export and action.
                        case var i when status != DrawingStatus.DrawnFinalRelease && status != DrawingStatus.Nested:
                            isExportEnabled = false;
                            isActionEnabled = false;
                            break;
                    }
                }

                if (this.isStockManagement)
                {
                    // Export is further blocked when MEF_DORREVIK_MIN equals 2, or when MEF_DORREVIK_MIN has
                    // no value while a run is in progress.
                    if (isExportEnabled && (this.fabjobRow.MEF_DORREVIK_MIN.ToInt32(0) == 2 || (this.fabjobRow.MEF_DORREVIK_MIN.IsNullOrDbNull() == true && this.isRunning == true)))
                    {
                        isExportEnabled = false;
                    }

                    // Blocks only the action button, not export: MEF_DORREVIK equal to 2, or no MEF_DORREVIK
                    // value while isChangeMode is set.
                    if (isActionEnabled && (this.fabjobRow.MEF_DORREVIK.ToInt32(0) == 2 || (this.fabjobRow.MEF_DORREVIK.IsNullOrDbNull() == true && this.isChangeMode == true)))
                    {
                        isActionEnabled = false;
                    }
                }
            }

            this.Form.btnAction.Enabled = isActionEnabled;
            this.Form.btnExport.Enabled = isExportEnabled;
            this.Form.btnTools.Enabled = true;

            // Boutons de mef
            this.Form.btnWorkLoad.Enabled = true;
            this.Form.btnEdition.Enabled = true;
            
            // Boutons visible
            this.Form.btnLinearNesting.Visible = this.currentMefId > 0;
            this.Form.btnPlateNesting.Visible = this.currentMefId > 0;
            this.Form.btn3DCutting.Visible = this.currentMefId > 0 && this.cutting3DFunction != null ;
            // Simulation stays hidden when it has no sub items, although it is always enabled.
            this.Form.btnSimulation.Visible = this.currentMefId > 0 && this.Form.btnSimulation.SubItems.Count > 0;
            this.Form.btnExport.Visible = this.currentMefId > 0;
            this.Form.btnAction.Visible = this.currentMefId > 0;
            this.Form.btnTools.Visible = this.currentMefId > 0;
            this.Form.btnWorkLoad.Visible = this.currentMefId > 0;
            this.Form.btnEdition.Visible = this.currentMefId > 0;
            this.Form.btnOpenMef.Visible = this.currentMefId > 0 && this.fabJobFunction != null;
            this.Form.btnMefShipping.Visible = this.currentMefId > 0 && this.packageFunction != null;
            // This overrides the debug visibility set at the top of the method.
            this.Form.btnMefPlan.Visible = this.currentMefId > 0 && this.productionPlanFunction != null;
            this.Form.btnTempCalc.Visible = this.currentMefId > 0;
        }

        /// <summary>
        /// Masque le calcul des temps
        /// </summary>
        private void HideCalculTime()
        {
            this.Form.btnTempCalc.Visible = false;
        }

        /// <summary>
        /// Désactive le calcul des temps
        /// </summary>
        private void DisableCalculTime()
        {
            this.Form.btnTempCalc.Enabled = false;
        }

        /// <summary>
        /// Réinitialisation des cellules par soucis de perdre les mises à jour par DDE
        /// </summary>
        private void ResetWorkflowGrid()
        {
            this.Form.tvProductionWorkflow.ResetBinding();
        }

        /// <summary>
        /// Initialise le fabjob relatif à la source
        /// </summary>
        private void InitializeData()
        {
            // Raised while the row and currentMefId are being reassigned, and lowered before the grid
            // and list are rebound.
            isFormLoading = true;
            // Fabjob
            if ((int)this.currentMefId <= 0)
            {
                fabjobRow = null;
            }
            else
            {
                // When the key is not found the row is null and the next line throws before
                // currentMefId can fall back to -1.
                fabjobRow = fabjobTable.FindPrimaryKey(this.currentMefId);
                ((NormeLin.Row)fabjobRow).PropertyChanged += FabJobRow_PropertyChanged;
            }

            // Id du mef
            if(fabjobRow != null)
                this.currentMefId = fabjobRow.MEF_ID.ToInt32(0);
            else
                this.currentMefId = -1;

            isFormLoading = false;

            // Rebinding the workstation list and resetting the grid happen on every call, even
            // when no batch is loaded.
            this.Form.bsWsTable.DataSource = this.wsTable;

            this.Form.tvProductionWorkflow.ResetBinding();
        }

        #endregion
    }
}
