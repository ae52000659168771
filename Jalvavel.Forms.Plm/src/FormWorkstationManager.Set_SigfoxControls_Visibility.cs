/*
 * Private handlers for the workstation manager form. They show or hide the machine, IP and CN
 * controls, remove selected tooling items, queue a production-check update for workstations that
 * lost tooling links, pass key values to a user control before it opens, and build the export and
 * feedback-type queries for m_companyId. The before-update handler reads pending changes of the
 * workstation tooling table, so it relies on those changes not yet being accepted.
 */
#region Imports

using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Link;
using NormeLin.Plm.WorkstationView;
using NormeLin.Plm.WsLink;
using NormeLin.Plm.WsTool;
using Jalvavel.Forms.Base;
using Jalvavel.Forms.Data;
using ZalneBex;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Windows.Forms;

#endregion

namespace Jalvavel.Forms.Plm
{
    public partial class FormWorkstationManager : FormStandardManager<FormWorkstation>
    {
        #region Methods_private

        /// <summary>
        /// The same flag drives all six labels and inputs, so they always appear or disappear
        /// together.
        /// </summary>
        private void Set_SigfoxControls_Visibility(bool pbBool_Value)
        {
            Form.lblMachine.Visible = pbBool_Value;
            Form.lblIP.Visible = pbBool_Value;
            Form.lblCN.Visible = pbBool_Value;
            Form.dbeCN.Visible = pbBool_Value;
            Form.dbecbMachine.Visible = pbBool_Value;
            Form.ipAddressInput.Visible = pbBool_Value;
        }
        private void FormWorkstationManager_ToolingDelete()
        {
            ListViewItem LvItem;

            // Walking from the last selected item backwards keeps the lower indexes valid should
            // deleteToolingsToWorkplace drop the item from the selection.
            for (int LiIdx = Form.lvWorkstationTooling.SelectedItems.Count - 1; LiIdx >= 0; LiIdx--)
            {
                LvItem = Form.lvWorkstationTooling.SelectedItems[LiIdx];

                LvItem.ImageIndex = -1; // No Image

                deleteToolingsToWorkplace(LvItem);
            }
        }
        /// <summary>
        /// Groups deleted tooling links by workstation, listing each tooling id once per
        /// workstation; deleted rows (5,9), (5,9), (5,3) give {5: [9, 3]}.
        /// </summary>
        private void FormWorkstationManager_BeforeUpdateEvent()
        {
            int LiWorkstationId = 0;
            int LiToolingId = 0;
            System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<int>> ldic =
                new System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<int>>();
            DataTable LdtChanges = this.m_workstationTable.WsToolTable.GetDataTable().GetChanges();
            if (LdtChanges != null)
            {
                foreach (DataRow LdrowWS in LdtChanges.Rows)
                {
                    // Only deleted rows matter here; added and modified rows are skipped.
                    if (LdrowWS.RowState != DataRowState.Deleted) continue;

                    // A deleted row has no current values, so both ids come from the Original
                    // version.
                    LiWorkstationId = ObjectExtensions.ToInt32(LdrowWS[NormeLin.Plm.WsTool.WsTool_Table.WSTOOL_WS, DataRowVersion.Original], 0);

                    LiToolingId = ObjectExtensions.ToInt32(LdrowWS[NormeLin.Plm.WsTool.WsTool_Table.WSTOOL_TOL, DataRowVersion.Original], 0);
                    System.Collections.Generic.List<int> llst_temp;

                    // Creating the list first means the TryGetValue below always finds it.
                    if (!ldic.ContainsKey(LiWorkstationId))
                        ldic.Add(LiWorkstationId,new System.Collections.Generic.List<int>());

                    if (ldic.TryGetValue(LiWorkstationId, out llst_temp))
                    {
                        if (!llst_temp.Contains(LiToolingId))
                            llst_temp.Add(LiToolingId);
                    }
                }
            }

            // When no tooling link was deleted, no command is queued.
            if (ldic.Count > 0)
            {
                System.Data.Common.DbCommand LdbCommand =
                    NormeLin.Plm.Fabjob.Fabjob_Factory.GetDbCommandUpdateFabjobNeedCheckProduction(ldic, -1);

                if (LdbCommand != null)
                {
                    // Queued on the database object instead of executed here.
                    SpDatabase.dbcExecAfterLastTable.Add(LdbCommand);
                }
            }
        }
        private void FormWorkstationManager_DataBaseBeforeOpen(object sender, UserControlBeforeOpenEventArgs e)
        {
            // Key 0 comes from the form's key control, and key 1 is the value carried by the
            // event.
            e.UserControlForm.sValeurCle0 = Form.ecCle0.Text;
            e.UserControlForm.iValeurCle0 = Convert.ToInt32(Form.ecCle0.ValeurCleInt);
            e.UserControlForm.sValeurCle1 = e.sValue;
        }
        private void FormWorkstationManager_ExportRowAsConfig(object sender, EventArgs e)
        {
            // Rows opened from the export control are created as FormConfigManager.
            Form.dbstbExport.UserControlCreationType = typeof(FormConfigManager);
        }
        private void FormWorkstationManager_CommandExport(object sender, EventArgs e)
        {
            int LiDgvIndex = 0;
            NormeLin.Plm.WsLink.WsLink_Row LrowWsLink=null;
            string requete_temp = string.Empty;

            // The do-while body runs once even with no rows, and the index guard then yields null
            // so nothing is added. Only rows bound to a WsLink_Row add their LNK_ID, comma
            // separated, so ids 4 and 7 give "4,7".
            do
            {
                if (LiDgvIndex < Form.dgvExport.Rows.Count)
                {
                    LrowWsLink = Form.dgvExport.Rows[LiDgvIndex]
                        .DataBoundItem as NormeLin.Plm.WsLink.WsLink_Row;
                }
                else
                {
                    LrowWsLink = null;
                }

                if (LrowWsLink != null)
                {
                    if (requete_temp != string.Empty)
                        requete_temp += ",";

                    requete_temp += LrowWsLink.LNK_ID;
                }

                LiDgvIndex++;
            } while (!(LiDgvIndex >= Form.dgvExport.Rows.Count));
            // An empty list passes a null filter, and otherwise the ids are placed into the in_li
            // resource format.
            if (requete_temp == string.Empty)
                requete_temp = null;
            else
                requete_temp = string.Format(Forms.Plm.Properties.Resources.in_li, requete_temp);

            Form.dbstbExport.Requete = NormeLin.Base.Link.Link_Factory.RequestLinkForCompany(m_companyId, ValvoNia.Base.Enums.LinkType.PlmWorkstationExport, requete_temp, true);
        }
        private void FormWorkstationManager_CommandType(object sender, EventArgs e)
        {
            // Query mode is switched on before the feedback-type query for m_companyId is
            // assigned.
            Form.dbstbTypeSuivi.ModeRequete = true;

            Form.dbstbTypeSuivi.Requete =
                NormeLin.Plm.Feedback.Feedback_Type.Feedback_Type_Factory.sRequeteIdNamFeedbackTypeForCompany(
                    m_companyId);
        }

        #endregion
    } // Class FormWorkstationManager
} // Namespace
