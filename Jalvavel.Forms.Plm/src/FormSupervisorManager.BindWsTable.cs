/*
 * Helpers for a supervisor form manager that connect data tables to the form's binding sources and
 * DotNetBar controls and switch UI state. BeginBarLoading and EndBarLoading bracket bar loading:
 * the first clears the layout selection and sets isBarLoading, and the second rebinds
 * nestDetViewTable, shows the error button when needed and clears the flag. Both then refresh
 * container enablement. Other helpers rebind the workflow tree, set up grid button cells and
 * switch tabs.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;

namespace Jalvavel.Forms.Plm
{
    public sealed partial class FormSupervisorManager : FormWorkflowBaseManager<FormSupervisor>
    {
        private static Dictionary<string, string> bch =
            new Dictionary<string, string>();

        private void BindWsTable()
        {
            Form.bsWsTable.DataSource = base.wsTable;
            // Resetting the binding makes the workflow tree reread the source just assigned.
            Form.tvProductionWorkflow.ResetBinding();
        }

        private void BeginBarLoading()
        {
            Form.layout.UnSelectAll(true);
            isBarLoading = true;
            // The flag is set before this call so enablement is worked out in the loading state.
            UpdateLayoutContainerEnabled();
        }

        private void EndBarLoading()
        {
            Form.bsNestdetViewTable.DataSource = nestDetViewTable;
            Form.btnFabError.Visible = nestDetViewTable.ErrorRow.Count > 0;
            isBarLoading = false;
            // Clearing the flag first lets this call see that loading has ended.
            UpdateLayoutContainerEnabled();
        }

        private void ClearDisplayedInfos()
        {
            UpdateDisplayedInfos(null, false);
        }

        private void bhl()
        {
            Form.btnBookmark.Visible = false;
            Form.tsMain.SelectedTab = Form.btnWorkload;
        }

        private void SetUpExternalButtonCells()
        {
            foreach (GridCellButton cell in grRExternalSetUp.Cells)
            {
                // Each cell's edit and render controls are expected to be
                // MyGridButtonXEditControl; any other type gives null here and the next line
                // throws.
                MyGridButtonXEditControl editControl = cell.EditControl as MyGridButtonXEditControl;
                // Only the edit control gets the cell's Tag; the render control does not.
                editControl.Tag = cell.Tag;
                editControl.HotTrackingStyle = eHotTrackingStyle.None;
                editControl.StretchBehavior = StretchBehavior.Both;

                MyGridButtonXEditControl renderControl = cell.RenderControl as MyGridButtonXEditControl;
                renderControl.HotTrackingStyle = eHotTrackingStyle.None;
                renderControl.StretchBehavior = StretchBehavior.Both;

                // Each call adds another handler, so running this twice on the same cells makes
                // one click remove run GridCellExpandHandler_OnMouseDown more than once.
                cell.ClickRemove += GridCellExpandHandler_OnMouseDown;
            }
        }

        private void HideWsCshColumn()
        {
            Form.tvProductionWorkflow.WsCshColumn.Visible = false;
        }

        private void LoadSearchButtons()
        {
            Form.dbSearchButtonItemManager.Load();
            // DoEvents lets the form handle pending messages so the loaded buttons can paint
            // before the caller goes on.
            Application.DoEvents();
        }

        private void UpdateBarTabVisibility()
        {
            // The bar tab stays hidden when nestBarTable is null or empty.
            Form.tiBar.Visible = nestBarTable != null && nestBarTable.Count > 0;
            Application.DoEvents();
        }

        private void ShowProductionEntitiesInfo()
        {
            workstationViewTable.SetInfoDisplay(ProductionEntities, false);
        }

        private void ShowPartTab()
        {
            workstationViewTable.UpdateProgressMonitor();

            // When tiPart is already selected, the tab-change handler is called directly with
            // eEventSource.Code, so the part view is refreshed whether or not the tab changes.
            if (Form.tabStripEntity.SelectedTab == Form.tiPart)
                OnTabStripTabChanged(this, new TabStripTabChangedEventArgs(Form.tiPart,
                    Form.tiPart, eEventSource.Code));
            else
                Form.tabStripEntity.SelectedTab = Form.tiPart;
        }

        private void ResetProductionWorkflowBinding()
        {
            Form.tvProductionWorkflow.ResetBinding();
        }

        private void StartMarqueeProgressBar()
        {
            // Marquee style shows activity without a known amount of progress.
            OnStartProgressBar(DevComponents.DotNetBar.eProgressItemType.Marquee);
        }
    }
}
