/*
 * Implements the delete, cancel, show and close steps of the workstation manager as overrides that
 * the base manager calls. Delete removes the current workstation's macro items, calls Delete on
 * each of its related parameter, paramset, link, bench and other tables, and then passes the macro
 * technology ids gathered in m_changedIds to the image folder remover. Cancel rebinds the form to
 * the stored workstation and rebuilds its lists. BeforeClose resets bindings, releases the lock
 * and closes the resource editor proxy. m_changedIds is shared state: Delete fills it, and both
 * Delete and Cancel clear it.
 */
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
            if (m_wsMacroTable != null)
            {
                // The ids are collected before the items are removed because the folder remover at
                // the end of this method reads them from m_changedIds.
                IEnumerable<int> macroTechnologyIds = m_wsMacroTable.WsMacroTechnologyTable.Select(wsMacTechRow => wsMacTechRow.WSMACT_ID.ToInt32());
                // UnionWith keeps the set free of duplicates, so an id already recorded by earlier
                // edits is stored only once.
                m_changedIds.UnionWith(macroTechnologyIds);
                int imCount = 0;
                while (imCount < m_wsMacroTable.Count)
                {
                    m_wsMacroTable.Remove(m_wsMacroTable[imCount]);
                    imCount++;
                }
                m_wsMacroTable.RemoveFromDataBase();
                // Setting the table to null makes a second Delete, Cancel or BeforeClose skip
                // their macro steps.
                m_wsMacroTable = null;
            }
            int wsId = m_currentWorkstation.WsRow.WS_ID.ToInt32();
            // The workstation is taken out of m_workstationTable before its dependent tables are
            // deleted one by one.
            m_workstationTable.Remove(m_currentWorkstation);
            m_wsParamViewTable.WsParamTable.Delete();
            m_wsHoleParamsetTable.Delete();
            m_wsParamParamsetTable.Delete();
            m_wsCutParamsetTable.Delete();
            m_wsUnloadingZoneTable.Delete();
            m_wsLinkTable.Delete();
            m_wsParamProfileTable.Delete();
            m_wsWeldingTimeTable.Delete();
            m_wsTreatmentCnwTable.Delete();
            m_wsPaintingCnwTable.Delete();
            m_wsBenchTable.Delete();
            // Only these three tables are checked for null; every table above is deleted without a
            // check.
            if (m_wsStorageTable != null)
            {
                m_wsStorageTable.Delete();
            }

            if (m_wsPlateBizLenExclTable != null)
            {
                m_wsPlateBizLenExclTable.Delete();
            }

            if (m_wsPlateGapSavedTable != null)
            {
                m_wsPlateGapSavedTable.Delete();
            }

            // This runs after every table is deleted, so the images go only when the workstation
            // rows are already gone. Clearing m_changedIds afterwards stops a later delete from removing
            // these folders again.
            var eventArgs = new MacroImageBaseFolderRemoverProcessArgs(m_changedIds);
            // The remover gets the ids only through eventArgs, so the set must still be filled
            // when Run is called.
            new MacroImageBaseFolderRemoverProcess().Run(eventArgs);
            m_changedIds.Clear();
        }

        protected override void Cancel()
        {
            // "Ins" marks a workstation not yet saved. Otherwise m_wsIdText holds its id as text, and the
            // row is looked up again and rebound.
            if (m_wsIdText != "Ins")
            {
                // Convert.ToInt32 throws if m_wsIdText is neither "Ins" nor a number.
                m_currentWorkstation = m_workstationTable.FindByWsId(Convert.ToInt32(m_wsIdText));
                // Rebinding bsWsRow makes the form's controls show the reloaded row instead of the
                // edited values.
                form.bsWsRow.DataSource = m_currentWorkstation.WsRow;
            }

            // The tooling lists, hole parameter grid, property explorer and bench grid are rebuilt
            // in turn so they match the restored row.
            fillToolingLists();
            fill_dgvHoleParam();
            m_paramExplorer.BuildPropertyExplorer();
            InitFormDataGridViewWsBench();
            // The feedback configuration is reloaded only when the tiRemonte tab is visible, using
            // WS_CNC_FBK as text.
            if (((FormWorkstation)form).tiRemonte.Visible)
            {
                LoadFeedbackConfig(m_currentWorkstation.WsRow.WS_CNC_FBK.ToString(), false);
            }

            if (m_wsMacroTable != null)
            {
                // After the macro changes are dropped, the macro grid is reloaded to show what
                // remains.
                m_wsMacroTable.RemoveFromDataBase();
                form.dgvMacros.LoadDataAuto();
            }

            // Unlike Delete, Cancel clears the collected ids without running the folder remover,
            // so no image folder is removed for them.
            m_changedIds.Clear();
        }

        protected override void AfterCancelNew()
        {
            if (m_workstationTableEnter != null)
            {
                m_workstationTableEnter.RemoveFromDataBase(SpDatabase);
            }

            if (m_workstationTableEnter != null)
            {
                m_workstationTableEnter.Remove(m_currentWorkstation);
            }

            // After the unsaved workstation is dropped, the plate data is cleared and the form
            // closed.
            ClearPlateBizLen();
            CloseAction();
        }

        protected override void FormVisible()
        {
            // Focus returns false when tbName cannot take focus yet. The form is then validated
            // and focused, and tbName is made active before focusing it again.
            if (!((FormWorkstation)form).tbName.Focus())
            {
                form.Validate();
                form.Focus();
                form.ActiveControl = ((FormWorkstation)form).tbName;
                ((FormWorkstation)form).tbName.Focus();
            }

            // The binding is reset on each show, so the form always displays the current
            // workstation row.
            form.bsWsRow.DataSource = m_currentWorkstation.WsRow;

            // Each show starts on the general tab.
            if ((form as FormWorkstation).tsGeneral.SelectedTab != (form as FormWorkstation).tiGeneral)
            {
                (form as FormWorkstation).tsGeneral.SelectedTab = (form as FormWorkstation).tiGeneral;
            }

            // In read-only mode, drag and drop between the tooling lists is turned off, and those
            // lists and the profile grid are disabled.
            if (isReadOnly)
            {
                (form as FormWorkstation).lvTooling.AllowDrop = false;
                (form as FormWorkstation).lvWorkstationTooling.AllowDrop = false;
                (form as FormWorkstation).lvTooling.Enabled = false;
                (form as FormWorkstation).lvWorkstationTooling.Enabled = false;
                (form as FormWorkstation).dgvParamProfile.Enabled = false;
            }

            // Outside debug mode, and unless the user check passes, m_paramExplorer is placed straight in the
            // parameter tab control. Otherwise the profile and search tabs are built.
            if (!Variables.IsModeDebug && !ValvoNia.Single.Tools.IsUserSelbeRel(CurrentUser.Login))
            {
                ((FormWorkstation)form).TabCtrlParam.Controls.Add(m_paramExplorer);
            }
            else if (!m_paramTabsBuilt)
            {
                // Tab titles come from TradWord with the keys "prof" and "search".
                SuperTabItem superTabItemProfile = ((FormWorkstation)form).TabCtrlParam.CreateTab(ValvoNia.Base.Traduction.TradWord("prof"));
                superTabItemProfile.Name = "tabProfile";
                superTabItemProfile.AttachedControl.Controls.Add(m_paramExplorer);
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
                // m_paramTabsBuilt makes the extra tabs get built once, not again each time the form is shown.
                m_paramTabsBuilt = true;
            }

            // The data buttons are set last, after the tabs are in place.
            SetBtnDatasVsSettings();
        }

        /// <summary>
        /// Hides the file and palettizing buttons and binds bsWsRow to the Ws_Row type, so no row
        /// stays bound after closing.
        /// </summary>
        protected override void BeforeClose()

        {
            ((FormWorkstation)form).btnGetPlateFiles.Visible = false;
            ((FormWorkstation)form).btnGetRobotFiles.Visible = false;
            ((FormWorkstation)form).btnImportPalettizingConfig.Visible = false;
            (form as FormWorkstation).bsWsRow.DataSource = typeof(Ws_Row);
            if (!base.bEnCreation)
            {
                // Pending edits are cancelled only when the cancel button is enabled and the row
                // still exists, that is, it is neither Deleted nor Detached.
                if (((FormWorkstation)form).tsBtnCancel.Enabled && m_currentWorkstation != null && m_currentWorkstation.WsRow != null && m_currentWorkstation.WsRow.State != DataRowState.Deleted && m_currentWorkstation.WsRow.State != DataRowState.Detached)
                {
                    Action_Cancel();
                }
            }
            else
            {
                // A workstation that is still being created is dropped from m_workstationTable before that is
                // written to the database.
                if (m_workstationTable != null && m_currentWorkstation != null)
                {
                    m_workstationTable.Remove(m_currentWorkstation);
                }
            }
            if (m_workstationTable != null)
            {
                // This runs whether or not the workstation was being created.
                m_workstationTable.RemoveFromDataBase(SpDatabase);
            }
            // A Retour with the id and name is set only for a row that is neither Added nor
            // Detached.
            if (m_currentWorkstation != null && m_currentWorkstation.WsRow.State != DataRowState.Added && m_currentWorkstation.WsRow.State != DataRowState.Detached)
            {
                Retour = new FormRetour(m_currentWorkstation.WsRow.WS_ID.ToString(), m_currentWorkstation.WsRow.WS_NAM.ToString());
            }
            if (m_wsIdText != "Rs")
            {
                // The lock is released under the form name with "Ins" and m_wsIdText, unless
                // m_wsIdText is "Rs".
                LockFonction.DelVerrou(base.Name, "Ins", m_wsIdText);
            }
            (form as FormWorkstation).tsGeneral.SelectedTab = (form as FormWorkstation).tiGeneral;
            ClearPlateBizLen();
            // InitData runs after the plate data is cleared and before the resource editor is
            // closed.
            InitData();
            if (m_rscEditorProxy != null)
            {
                // A failure in Close is logged and not rethrown, so closing the form goes on.
                try
                {
                    m_rscEditorProxy.Obj.Close();
                }
                catch (Exception e)
                {
                    ValvoNia.Base.Log.WriteLog(e, "Fermeture de Reseditor", "FormWorkstationManager");
                }
                finally
                {
                    // The proxy is dropped in finally even when Close throws, so a later close
                    // does not call it again.
                    m_rscEditorProxy = null;
                }
            }

            if (m_wsMacroTable != null)
            {
                // Macro changes still held when the form closes are dropped as in Cancel, but the
                // macro grid is not reloaded.
                m_wsMacroTable.RemoveFromDataBase();
            }
        }
    }
}
