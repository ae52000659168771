using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ElnoRa.Data;
using Jalvavel.Forms.Data;
using NormeLin.Base.Lock;
using NormeLin.Plm.Ws;
using DevComponents.DotNetBar;
using Jalvavel.Processes.Plm.Macro;

namespace Jalvavel.Forms.Plm
{
    /// <summary>
    /// Workstation manager.
    /// </summary>
    public partial class FormWorkstationManager : FormStandardManager<FormWorkstation>
    {
        protected override void Delete(CancelEventArgs e)
        {
            if (fyo != null)
            {
                // The ids are collected before the items are removed because the folder remover at
                // the end of this method reads them from gan.
                IEnumerable<int> macroTechnologyIds = fyo.WsMacroTechnologyTable.Select(wsMacTechRow => wsMacTechRow.WSMACT_ID.ToInt32());
                gan.UnionWith(macroTechnologyIds);
                int imCount = 0;
                while (imCount < fyo.Count)
                {
                    fyo.Remove(fyo[imCount]);
                    imCount++;
                }
                fyo.RemoveFromDataBase();
                fyo = null;
            }
            int wsId = fxy.WsRow.WS_ID.ToInt32();
            fxw.Remove(fxy);
            fyn.WsParamTable.Delete();
            fyb.Delete();
            fyc.Delete();
            fxz.Delete();
            fya.Delete();
            fyh.Delete();
            fza.Delete();
            fyf.Delete();
            fyd.Delete();
            fye.Delete();
            fyg.Delete();
            if (fzd != null)
            {
                fzd.Delete();
            }

            if (fzh != null)
            {
                fzh.Delete();
            }

            if (fzj != null)
            {
                fzj.Delete();
            }

            // This runs after every table is deleted, so the images go only when the workstation
            // rows are already gone. Clearing gan afterwards stops a later delete from removing
            // these folders again.
            var eventArgs = new MacroImageBaseFolderRemoverProcessArgs(gan);
            new MacroImageBaseFolderRemoverProcess().Run(eventArgs);
            gan.Clear();
        }

        protected override void Cancel()
        {
            // "Ins" marks a workstation not yet saved. Otherwise fyq holds its id as text, and the
            // row is looked up again and rebound.
            if (fyq != "Ins")
            {
                fxy = fxw.FindByWsId(Convert.ToInt32(fyq));
                form.bsWsRow.DataSource = fxy.WsRow;
            }

            gbt();
            gdo();
            fxv.BuildPropertyExplorer();
            gdu();
            if (((FormWorkstation)form).tiRemonte.Visible)
            {
                // The CNC value is reapplied only when the tiRemonte tab is shown.
                ggw(fxy.WsRow.WS_CNC_FBK.ToString(), false);
            }

            if (fyo != null)
            {
                fyo.RemoveFromDataBase();
                form.dgvMacros.LoadDataAuto();
            }

            // Ids gathered during the discarded edits are dropped so a later delete does not
            // remove their image folders.
            gan.Clear();
        }

        protected override void AfterCancelNew()
        {
            if (fxx != null)
            {
                fxx.RemoveFromDataBase(SpDatabase);
            }

            if (fxx != null)
            {
                fxx.Remove(fxy);
            }

            gdv();
            CloseAction();
        }

        protected override void FormVisible()
        {
            // If the name box cannot take focus directly, the form is validated and focused first,
            // then the box is made active and focused again.
            if (!((FormWorkstation)form).tbName.Focus())
            {
                form.Validate();
                form.Focus();
                form.ActiveControl = ((FormWorkstation)form).tbName;
                ((FormWorkstation)form).tbName.Focus();
            }

            form.bsWsRow.DataSource = fxy.WsRow;

            if ((form as FormWorkstation).tsGeneral.SelectedTab != (form as FormWorkstation).tiGeneral)
            {
                (form as FormWorkstation).tsGeneral.SelectedTab = (form as FormWorkstation).tiGeneral;
            }

            if (isReadOnly)
            {
                (form as FormWorkstation).lvTooling.AllowDrop = false;
                (form as FormWorkstation).lvWorkstationTooling.AllowDrop = false;
                (form as FormWorkstation).lvTooling.Enabled = false;
                (form as FormWorkstation).lvWorkstationTooling.Enabled = false;
                (form as FormWorkstation).dgvParamProfile.Enabled = false;
            }

            // Outside debug mode, and unless the user check passes, fxv is placed straight in the
            // parameter tab control. Otherwise the profile and search tabs are built.
            if (!Variables.IsModeDebug && !ValvoNia.Single.Tools.IsUserSelbeRel(CurrentUser.Login))
            {
                ((FormWorkstation)form).TabCtrlParam.Controls.Add(fxv);
            }
            else if (!fzm)
            {
                SuperTabItem superTabItemProfile = ((FormWorkstation)form).TabCtrlParam.CreateTab(ValvoNia.Base.Traduction.TradWord("prof"));
                superTabItemProfile.Name = "tabProfile";
                superTabItemProfile.AttachedControl.Controls.Add(fxv);
                superTabItemProfile.AttachedControl.CreateControl();

                ((FormWorkstation)form).pnlSearch.Visible = true;
                SuperTabItem superTabItemSearch = ((FormWorkstation)form).TabCtrlParam.CreateTab(ValvoNia.Base.Traduction.TradWord("search"));
                superTabItemSearch.Name = "tabBestPosition";
                superTabItemSearch.AttachedControl.Controls.Add(((FormWorkstation)form).pnlSearch);
                ((FormWorkstation)form).TxtBox = new DevComponents.DotNetBar.Controls.TextBoxX();
                ((FormWorkstation)form).TxtBox.Multiline = true;
                ((FormWorkstation)form).TxtBox.Dock = DockStyle.Fill;
                ((FormWorkstation)form).TxtBox.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
                ((FormWorkstation)form).TxtBox.ScrollBars = ScrollBars.Both;
                superTabItemSearch.AttachedControl.Controls.Add(((FormWorkstation)form).TxtBox);
                superTabItemSearch.AttachedControl.CreateControl();
                // fzm makes the extra tabs get built once, not again each time the form is shown.
                fzm = true;
            }

            ghi();
        }

        protected override void BeforeClose()

        {
            ((FormWorkstation)form).btnGetPlateFiles.Visible = false;
            ((FormWorkstation)form).btnGetRobotFiles.Visible = false;
            ((FormWorkstation)form).btnImportPalettizingConfig.Visible = false;
            (form as FormWorkstation).bsWsRow.DataSource = typeof(Ws_Row);
            if (!base.bEnCreation)
            {
                // Pending edits are cancelled only if Cancel is enabled and the row is neither
                // Deleted nor Detached, since such a row cannot be read back.
                if (((FormWorkstation)form).tsBtnCancel.Enabled && fxy != null && fxy.WsRow != null && fxy.WsRow.State != DataRowState.Deleted && fxy.WsRow.State != DataRowState.Detached)
                {
                    Action_Cancel();
                }
            }
            else
            {
                // A workstation that is still being created is dropped from fxw before that is
                // written to the database.
                if (fxw != null && fxy != null)
                {
                    fxw.Remove(fxy);
                }
            }
            if (fxw != null)
            {
                fxw.RemoveFromDataBase(SpDatabase);
            }
            // A return value is set only for a row that exists in the database. Added and Detached
            // rows have no stored id.
            if (fxy != null && fxy.WsRow.State != DataRowState.Added && fxy.WsRow.State != DataRowState.Detached)
            {
                Retour = new FormRetour(fxy.WsRow.WS_ID.ToString(), fxy.WsRow.WS_NAM.ToString());
            }
            // Locks are released for every mode except "Rs".
            if (fyq != "Rs")
            {
                LockFonction.DelVerrou(base.Name, "Ins", fyq);
            }
            (form as FormWorkstation).tsGeneral.SelectedTab = (form as FormWorkstation).tiGeneral;
            gdv();
            gee();
            if (fzk != null)
            {
                // Errors while closing the external editor are only logged, so they cannot block
                // closing the form.
                try
                {
                    fzk.Obj.Close();
                }
                catch (Exception e)
                {
                    ValvoNia.Base.Log.WriteLog(e, "Fermeture de Reseditor", "FormWorkstationManager");
                }
                finally
                {
                    // The reference is cleared even when Close throws, so the next close does not
                    // try it again.
                    fzk = null;
                }
            }

            if (fyo != null)
            {
                fyo.RemoveFromDataBase();
            }
        }
    }
}
