/*
 * Drives parts of the workstation manager form. Set3D reads workstation parameters, stores the
 * result in m_rscEditor3DEnabled and hands it to Control3D, which switches the 3D buttons. The
 * AddingNew handlers create painting and treatment rows tied to the current workstation. SetPallet
 * fills the pallet model combo. GetReadOnlyState decides whether the current workstation is
 * editable or deletable, and caches site rights in m_siteRight between calls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;

namespace Jalvavel.Forms.Plm
{
    public partial class FormWorkstationManager : Jalvavel.Forms.Data.FormStandardManager<Jalvavel.Forms.Plm.FormWorkstation>
    {
        /// <summary>
        /// Set 3D tab properties
        /// </summary>
        private void Set3D()
        {
            NormeLin.Plm.WsParamView.WsParamView_Row paramRow;

            // The 3D state starts off. Only a parameter whose text value is "0" turns it on.
            m_rscEditor3DEnabled = false;

            // 3dToolId is checked only when the detected version casts to 1000. Example: version
            // 1000 with 3dToolId "0" enables 3D without reading 3dUseRscEditor.
            if ((int)Jalvavel.Solrozo.Base.Helpers.ActcutManager.DetectedVersion == 1000)
            {
                paramRow = m_wsParamViewTable.FindByNam("3dToolId");
                if (paramRow != null)
                {
                    if (paramRow.Val.ToString() == "0")
                        m_rscEditor3DEnabled = true;
                }
            }

            // 3dUseRscEditor is read only when 3dToolId did not enable 3D. If neither row exists,
            // 3D stays off.
            if (!m_rscEditor3DEnabled)
            {
                paramRow = m_wsParamViewTable.FindByNam("3dUseRscEditor");
                if (paramRow != null)
                {
                    if (paramRow.Val.ToString() == "0")
                        m_rscEditor3DEnabled = true;
                }
            }

            // m_rscEditor3DEnabled keeps the last computed 3D state after this method returns.
            Control3D(m_rscEditor3DEnabled);

        }        

        /// <summary>
        /// Control3D
        /// </summary>
        private void Control3D(bool value)
        {
            // All four buttons always share one state.
            Form.btn3DCompareTechnoParams.Enabled = value;
            Form.btn3DCutMachine.Enabled = value;
            Form.btn3DRscEditor.Enabled = value;
            Form.btn3DSection.Enabled = value;
        }

        /// <summary>
        /// WsPaintingCnw_AddingNew
        /// </summary>
        private void WsPaintingCnw_AddingNew(object sender, AddingNewEventArgs e)
        {
            // The row is built on the DataTable behind m_wsPaintingCnwTable and returned through
            // e.NewObject, so the binding source uses this row instead of creating its own.
            NormeLin.Plm.WsPaintingCnw.WsPaintingCnw_Row newRow = new NormeLin.Plm.WsPaintingCnw.WsPaintingCnw_Row((System.Data.DataTable)m_wsPaintingCnwTable.GetTable());
            newRow.WS_ID = m_currentWorkstation.WsRow.WS_ID;
            // WS_ID is set before the row is handed to m_wsPaintingCnwTable, so the new painting row is always tied
            // to the current workstation.
            m_wsPaintingCnwTable.NewRow(newRow, false);
            e.NewObject = newRow;
        }

        /// <summary>
        /// WsTreatmentCnw_AddingNew
        /// </summary>
        private void WsTreatmentCnw_AddingNew(object sender, AddingNewEventArgs e)
        {
            NormeLin.Plm.WsTreatmentCnw.WsTreatmentCnw_Row newRow = new NormeLin.Plm.WsTreatmentCnw.WsTreatmentCnw_Row((System.Data.DataTable)m_wsTreatmentCnwTable.GetTable());
            newRow.WS_ID = m_currentWorkstation.WsRow.WS_ID;
            // Same order as the painting rows: WS_ID is set before the row is added to m_wsTreatmentCnwTable and
            // returned to the binding source.
            m_wsTreatmentCnwTable.NewRow(newRow, false);
            e.NewObject = newRow;
        }

        /// <summary>
        /// PalletCanBeUsed
        /// </summary>
        bool PalletCanBeUsed(ValvoNia.Base.WorkstationType.WsType ws_TYP)
        {
            // An Undefined type allows pallets whatever modules are present. Otherwise both tests
            // must pass. Example: Gantry_render without the Palletization module gives false.
            if (ws_TYP == ValvoNia.Base.WorkstationType.WsType.Undefined)
                return true;

            return (ws_TYP == ValvoNia.Base.WorkstationType.WsType.Render_painting || ws_TYP == ValvoNia.Base.WorkstationType.WsType.Gantry_render)
                && ValvoNia.Base.Module.ModuleManager.Manager.HaveModule(ValvoNia.Base.Features.Palletization);

        }

        /// <summary>
        /// SetPallet
        /// </summary>
        void SetPallet()
        {

            // Once the combo has been disabled, by a short list or a failure, later calls return
            // at once and do not refill it.
            if (!Form.cbPalletModel.Enabled)
                return;

            try
            {
                List<Jalvavel.Solrozo.Base.Helpers.IPalletModel> palletModelList = Jalvavel.Solrozo.Base.Helpers.Palletizing.GetPalletModelList(ValvoNia.Base.Traduction.TradWord("&Nouveau modèle"));
                Form.cbPalletModel.DataSource = palletModelList;

                if (palletModelList != null)
                {
                    // The first entry is selected. A list of two or fewer entries also locks the
                    // combo. A null list leaves the combo enabled with no data source.
                    Form.cbPalletModel.SelectedIndex = 0;
                    if (palletModelList.Count <= 2)
                        Form.cbPalletModel.Enabled = false;
                }
            }
            catch
            {
                // Any exception while loading models disables the combo instead of propagating.
                Form.cbPalletModel.Enabled = false;
            }
        }
 
             
        
        /// <summary> 
        /// GetReadOnlyState 
        /// </summary>
        protected override bool GetReadOnlyState(ref bool canDelete)
        {

            // A read-only state from the base class wins, and its canDelete value is kept.
            if (base.GetReadOnlyState(ref canDelete))
                return true;

            // A workstation reported by UsedWorkstation is editable here and canDelete is left
            // unchanged. A WS_ID that cannot be converted is passed as -1.
            if (NormeLin.Plm.Ws.Ws_Factory.UsedWorkstation(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(m_currentWorkstation.WsRow.WS_ID, -1)))
                return false;

            // Administrators and the special user keep m_siteRight null, so it is queried again on each
            // call.
            if (m_siteRight == null)
            {
                if (ValvoNia.Base.CurrentUser.IsAdministrator || ValvoNia.Base.CurrentUser.IsUserSelbeRel)
                    m_siteRight = null;
                else
                    m_siteRight = NormeLin.Base.Site_Usergroup.Site_Usergroup_Factory.GetRightForUser(m_companyId, ValvoNia.Base.CurrentUser.ID);
            }

            // NcData workflow mode, or a missing WS_PID with no site rights, makes the workstation
            // read-only and non-deletable.
            if (m_workflowMode == ElnoRa.Data.Alridex.LayoutGamme.WorkflowMode.NcData || (m_currentWorkstation.WsRow.WS_PID == DBNull.Value && m_siteRight == null))
            {
                canDelete = false;
                return true;
            }

            if (m_siteRight != null)
            {


                bool canEdit = false;
                DataRow siteValue;
                int siteId = -1;

                // The site is found by key on WS_ID. Editing is allowed only if the site row
                // exists, the rights table has a row for that site, and its R value converts to 1.
                // Example: R = 0 gives read-only and canDelete false.
                siteValue = NormeLin.Plm.Ws.Ws_Factory.GetSiteForWorkstation()
                                  .Rows.Find(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(m_currentWorkstation.WS_ID, -1));

                if (siteValue != null)
                {
                    siteId = ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(siteValue[FieldName.SiteID], -1);

                    DataRow rightValue = m_siteRight.Rows.Find(siteId);

                    if (rightValue != null)
                        canEdit = ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(rightValue[FieldName.R], 0) == 1;
                }

                if (!canEdit)
                    canDelete = false;

                return !canEdit;

            }
            else
            {
                // Reached with no site rights and a WS_PID set, so the workstation is editable but
                // not deletable.
                canDelete = false;
                return false;
            }
        }
    }
}
