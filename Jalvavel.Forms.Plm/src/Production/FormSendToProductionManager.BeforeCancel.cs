using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.Schedule;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using Jalvavel.Forms;
using NormeLin;
using ElnoRa;
using ElnoRa.Data;
using ElnoRa.Graphics;
using ElnoRa.Data.Alridex;
using NormeLin.Plm.Production;
using NormeLin.Plm.Ws;
using NormeLin.Plm.GrpFab;
using NormeLin.Plm.Fabjob;
using NormeLin.Plm.Handling;
using NormeLin.Plm.Nestdet;
using Jalvavel.Forms.Plm.Production;
using Jalvavel.Forms.Plm.Nesting;
using Jalvavel.Forms.Plm.WorkloadScheduling;
using Jalvavel.Forms.Plm.Plan;
using VelviLor;
using Jalvavel.Fnc;
using ElnoRa.Data.Alridex.LayoutGamme;
using NormeLin.Base.Lock;
using NormeLin.Base.Supplier;


namespace Jalvavel.Forms.Plm.Production
{
    /// <summary>
    /// Classe manager du formlaire de l'interface de planification des postes.
    /// Elle permet de faire le lien avec la base de donnees.
    /// </summary>
    public sealed partial class FormSendToProductionManager : FormWorkflowBaseManager<FormSendToProduction>
    {
        #region X Private Methods
        protected override void BeforeCancel()
        {
            wsPathViewTable.GrpFabFilter = null;
            this.workstationViewTable.GrpFabFilter = null;
            // Layout and painting are suspended before the data sources are cleared and disposed,
            // so the screen does not redraw against data that is being torn down.
            Form.stcLayout.SuspendLayout();
            layoutManager.SuspendPainting(true);
            wur(false);
            // nestDetViewTable is disposed here but not set to null. It is unhooked and disposed a second time
            // in Dispose.
            this.nestDetViewTable.Dispose();
            selectedProductionEntities.Clear();
            this.processProductionManager.ProcessProductionData.BeforeCancel();
            base.BeforeCancel();
        }

        protected override void BeginOpenDialog()
        {
            base.BeginOpenDialog();
            this.wur(false);
        }

        protected override void EndOpenDialog()
        {
            base.EndOpenDialog();
            this.wur(true);
        }

        protected override void BeforeClose()
        {
            // SavePreviewLayout runs before base.BeforeClose, while the form state is still available.
            this.SavePreviewLayout();

            this.wur(false);

            base.BeforeClose();

            // On vient déverrouiller la fabjob.
            if (mefLock != null)
            {
                LockFonction.DelVerrou(mefLock);
                mefLock = null;
            }
        }

        public override bool Dispose()
        {
            bool done = base.Dispose();
            // Cleanup runs only when the base class reports that it really disposed.
            if (done)
            {
                if (Form != null)
                {
                    if (Form.previewControl != null)
                    {
                        // Preview options are saved to the local settings before the control is
                        // disposed, so they carry over to the next session.
                        Form.previewControl.Options.SaveToLocalSettings(SettingKeyBreaker.KeyPrvGantt, true, true, true);
                        Form.previewControl.Dispose();
                        Form.previewControl = null;
                    }
                }
                ReleaseTimeProcess();
                // The shared static time calculator is cleared so it stops pointing at this screen
                // once the screen is gone.
                ProductionEntity.TimeCalculator = null;

                if (nestDetViewTable != null)
                {
                    // The ErrorRow handler is removed before disposal, so ErrorRow_ListChanged no longer receives
                    // list change notifications.
                    nestDetViewTable.ErrorRow.ListChanged -= this.ErrorRow_ListChanged;
                    nestDetViewTable.Dispose();
                    nestDetViewTable = null;
                }

                if (this.processProductionManager != null)
                    this.processProductionManager.Dispose();
            }

            return done;
        }

        protected override void OnOpenFormShown(SpFormManager<SpForm> formManager, ManagedForm managedForm)
        {
            base.OnOpenFormShown(formManager, managedForm);

            if (managedForm is FormFabJobManager)
            {
                if (Variables.IsModeDebugTech)
                    formManager.SetTitleExtension($"[Id:{fabjobRow.MEF_ID.ToString()}]");
                ((FormFabJobManager)managedForm).SetCle1(fabjobRow.MEF_NAM.ToString().Trim(), fabjobRow.MEF_ID.ToInt32(-1), false);
            }

            if (managedForm is FormPartManager)
            {
                // The part form gets its keys only when exactly one part is selected. Zero or
                // several selected rows leave it unset.
                if (Form.dgvPart.SelectedRow.Count == 1)
                {
                    NormeLin.Plm.Nestdet.NestDetViewRow nestdetRow = Form.dgvPart.SelectedRow[0].DataBoundItem as NormeLin.Plm.Nestdet.NestDetViewRow;
                    if (nestdetRow != null)
                    {
                        if (Variables.IsModeDebugTech)
                        {
                            formManager.SetTitleExtension($"[Id:{nestdetRow.PCE_ID}]");
                        }
                        managedForm.SetCle0(nestdetRow.COM_NAM.ToString(), nestdetRow.COM_ID.ToInt32(0));
                        // Convert.ToInt32 is used here with no fallback, unlike COM_ID, which
                        // falls back to 0.
                        managedForm.SetCle1(nestdetRow.PCE_NAM.ToString(), System.Convert.ToInt32(nestdetRow.PCE_ID));
                    }
                }
            }
        }

        /// <summary>
        /// Marks the first production entity as the tree's default selection before the base
        /// handler runs. This throws when selectedProductionEntities is empty.
        /// </summary>
        protected override void ProductionToolingRemoved(ProductionToolingRemovedEventArgs e)
        {
            base.Form.processProductionTreeView.DefaultSelectedProductionEntity = selectedProductionEntities[0];
            base.ProductionToolingRemoved(e);
            // The loop works on a copy of selectedProductionEntities, so the base handler and the tooling removal can
            // change selectedProductionEntities without breaking the enumeration.
            List<ProductionEntity> productions = new List<ProductionEntity>(selectedProductionEntities);

            bool handlingListExist = this.handlingTable != null && this.handlingTable.Count > 0;
            // Tooling is removed as subcontracted only when the event asks for it, subcontracting
            // is enabled in Param, and at least one supplier is loaded.
            bool subcontract = e.SubContract && Param.SubContracting && processProductionManager.ProcessProductionData.SupplierTable.Count > 0;
            bool useCrawlingWithHandling = this.cutting3DWsTable != null && this.cutting3DWsTable.Count > 0;
            
            bool send = false;
            bool errorsHandling = false;

            int wsid = e.Workstation.WorkstationViewRow.WS_ID.ToInt32(0);

            foreach (ProductionEntity pe in productions)
            {
                bool removeTooling = true;
                // On regarde si une manutention n'est pas liée à une opération du poste.
                if(handlingListExist)
                {
                    // Gets the processing rows of this production entity on the target
                    // workstation. If one of them hands off through WKF_HAN_OUT to a known
                    // handling workflow, the tooling stays in place.
                    DataRow[] dr = this.processProductionManager.ProcessProductionData.ProcessingTable.SelectDataRows($"PDE_ID={pe.PDE_ID.ToInt32(0)} AND WS_ID={wsid}");
                    for (int i = 0; i < dr.Length; i++)
                    {
                        DataRow row = dr[i];
                        // One match is enough to keep the tooling and to raise the warning, so the
                        // scan stops at the first hit.
                        Handling_Row ro = this.handlingTable.SelectFirst($"WKF_ID={row["WKF_HAN_OUT"].ToInt32(0)}");
                        if (ro != null)
                        {
                            removeTooling = false;
                            errorsHandling = true;
                            break;
                        }
                    }
                }
                if (removeTooling)
                {
                    send = true;
                    // The part's error row is reset before the removal, so the error grid refresh
                    // further down is based on the new state.
                    pe.ResetErrorNestdetRow();
                    processProductionManager.RemoveToolingForProductionEntityOnWs(pe, wsid, e.TolId, subcontract);
                    // The 3D export status is recomputed only when crawler workflows exist.
                    // Otherwise it is left as it was.
                    if (useCrawlingWithHandling)
                    {
                        Nestdet_Row nestdetRow = pe.RowAttached as Nestdet_Row;
                        if (nestdetRow != null)
                        {
                            // A part marked as 3D cut becomes Crawler only if its PCE_3D_ROBOT
                            // matches one of the crawler workflows. Every other case falls back to
                            // NoExported.
                            if (nestdetRow.PCE_3D_CUT.ToInt32(0) != 0)
                            {
                                if (this.cutting3DWsTable.Any(rr => rr.WKF_ID.ToInt32(0) == nestdetRow.PCE_3D_ROBOT.ToInt32(0)))
                                {
                                    nestdetRow.PCE_3D_STATUS_EXPORT = (int)Status3DExport.Crawler;
                                }
                                else
                                {
                                    nestdetRow.PCE_3D_STATUS_EXPORT = (int)Status3DExport.NoExported;
                                }
                            }
                            else
                            {
                                nestdetRow.PCE_3D_STATUS_EXPORT = (int)Status3DExport.NoExported;
                            }
                        }
                    }
                }
            }
            
            // A single warning is shown after the loop, even when several entities kept their
            // tooling because of handling.
            if (errorsHandling)
            {
                ElnoRa.MessageBox.Show(TradEdt.TradFormSendToProd.BtnWs_SendProduction_Send_Hanling_Message, TradEdt.TradFormSendToProd.BtnWs_SendProduction_Title, SP_Message_Image.Warning, MessageBoxButtons.OK, true);
            }

            // On vient mettre à jour l'affichage.
            if (send)
            {
                this.needReinitTtsTime = true;
                this.nestDetViewTable.UpdatePartError(false);
                this.workstationViewTable.UpdateProgressMonitor();
                this.wwb();
                base.Form.processProductionTreeView.RefreshData();
                base.Form.tvProductionWorkflow.ResetBinding();
            }
        }
        
        protected override void EditWorkstationTimes(Workstation workstation)
        {
            using (FormEditWorkstationTimesManager formEditWorkstationTimesManager = new FormEditWorkstationTimesManager(currentMefId, workstation.WorkstationItem.WorkstationViewRow.WS_ID.ToInt32(0)))
            {
                formEditWorkstationTimesManager.Load();

                // The workstation time view and the workflow bindings are refreshed only when the
                // dialog closes with OK.
                if (formEditWorkstationTimesManager.ShowDialog() == DialogResult.OK)
                {
                    wux(null);
                    base.Form.tvProductionWorkflow.ResetBinding();
                }
            }
        }
        protected override bool OnlyUsedWs()
        {
            // Only used workstations are shown when the base class also asks for it and currentMefId is
            // positive. A value of zero or less always shows all of them.
            return base.OnlyUsedWs() && currentMefId > 0;
        }
        #endregion

        #region X Properties
        public override bool IsSupervisor
        {
            get
            {
                // This screen never runs in supervisor mode.
                return false;
            }
        }

        public override bool ShowWorkload
        {
            get
            {
                return true;
            }
        }

        #endregion

        #region X Callback Methods

        /// <summary>
        /// Met à jour le layout du workflow pour la fabjob en cours.
        /// </summary>
        private void UpdateLayoutWorkflow()
        {
            // On deselectionne tout dans le layout.
            this.Form.layout.UnSelectAll(true);
            // updatingFromLayout records that the layout side triggered this update. UpdatePartGrid sets it back
            // to false before calling wup.
            this.updatingFromLayout = true;
            this.wup();
        }

        /// <summary>
        /// Met à jour le controle dgvPart pour la fabjob en cours.
        /// </summary>
        private void UpdatePartGrid()
        {
            this.Form.bsNestdetViewTable.DataSource = this.nestDetViewTable;
            // The error button is shown only while the part table has at least one error row.
            this.Form.btnFabError.Visible = nestDetViewTable.ErrorRow.Count > 0;
            this.updatingFromLayout = false;
            this.wup();
        }

        /// <summary>
        /// Met a jour l'arbre avec les opérations déjà planifier
        /// et les opérations restantes à scheduler.
        /// </summary>
        private void UpdateProductionTree()
        {
            this.Form.processProductionTreeView.RefreshData();
        }
        #endregion
    }
}
