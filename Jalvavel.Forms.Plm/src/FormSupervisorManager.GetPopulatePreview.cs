/*
 * Handles the supervisor form's UI events. Tree clicks, bundle selections and part-grid clicks
 * each clear the shared ProductionEntities list, refill it by looking up the selected bar, bundle
 * or parts in the production entity table, and then call PrintManagementPlm_Update. Expanding or
 * collapsing the side panels sets the isPartLoading and isBookmarkLoading flags, which
 * UpdateLayoutContainerEnabled combines with isBarLoading to enable or disable layoutContainer.
 * The remaining handlers load the preview graphics, fill the problem tooltip when the pointer
 * hovers over a cell, and respond to toolbar buttons.
 */
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar.SuperGrid;
using ElnoRa;
using ElnoRa.Data;
using ElnoRa.Data.Alridex.LayoutGamme;
using ElnoRa.Graphics.Options;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam;
using ValvoNia.UI;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.Production;
using Jalvavel.Forms.Plm.Nesting;
using Jalvavel.Processes;
using Jalvavel.Processes.Plm;
using Jalvavel.Processes.Plm.Production;
using System;
using Variables = ValvoNia.Base.Variables;
using Log = ValvoNia.UI.Log;


namespace Jalvavel.Forms.Plm
{
    public sealed  partial class FormSupervisorManager 
    {
        #region GetPopulatePreview

        /// <summary>
        /// Takes an untyped argument and does nothing unless it is a NestDetViewRow. It picks
        /// representation options from the profile section of the row's first child and hands the
        /// row's graphics to the loadPreview delegate. Invoke runs that delegate on the thread that
        /// owns the preview control. Any exception is swallowed, so a failed preview leaves the
        /// control unchanged.
        /// </summary>
        private void GetPopulatePreview(object obj)
        {
            try
            {
                // Applies the application culture to the current thread, so that formatting and
                // parsing done here follow Variables.Culture rather than the thread's default.
                System.Threading.Thread.CurrentThread.CurrentCulture = Variables.Culture;

                var graph = null as Graphics.GraphicsObject;

                if (obj != null && obj is NestDetViewRow)
                {
                    var row = ((NestDetViewRow)obj);
                    graph = row.Graphics;

                    var ned_Rows = row.ChildRows;
                    if (ned_Rows != null && ned_Rows.Count > 0)
                        Form.previewControl.Options.RepresentationOptions = m_RepresentationOptions.GetByProfil(ned_Rows[0].PRF_CAT.ToProfileSection());

                    if (Form.previewControl != null)
                        Form.previewControl.Invoke(loadPreview, graph);
                }
            }
            catch { }
        }

        private void SetGraphics(Graphics.GraphicsObject graph)
        {
            try
            {
                // A null graph is ignored, so the preview keeps whatever it showed before rather
                // than going blank.
                if (graph != null)
                    Form.previewControl.Graphics = graph;
            }
            catch { }
        }

        #endregion

        #region UpdateWorkbench

        private void UpdateWorkbench() { }

        #endregion

        #region UpdateGraphicsAsync

        private void UpdateGraphicsAsync() { }

        #endregion

        #region _tab_SelectedIndexChanged

        private void _tab_SelectedIndexChanged(object sender, EventArgs e)
        {
            RefreshCurrentTab();
        }

        #endregion

        #region _checkOptimization_EntityChanged

        private void _checkOptimization_EntityChanged(object sender, EntityChangedEventArgs e)
        {
        }

        #endregion

        #region _lblInformation_Click

        private void _lblInformation_Click(object sender, EventArgs e)
        {
        }

        #endregion

        #region _tvOptimizeCutting_Click


        private void _tvOptimizeCutting_Click(object sender, EventArgs e)
        {
            // Both the current node and the current item node are stored in fields for other
            // members of the class to use.
            nestingManager = Form.tvOptimizeCutting.CurrentOptimizeCuttingNode;
            nodeItemBarreTole = Form.tvOptimizeCutting.CurrentOptimizeCuttingItemNode;
            ProductionEntities.Clear();
            if (nestingManager != null)
            {
                var prodEntity = processProductionManager.ProcessProductionData.ProductionEntityTable.GetProductionEntityRow(ProductionEntityType.Bar, nestingManager.BarId);
                if (prodEntity != null)
                    ProductionEntities.Add(prodEntity.ProductionEntity);
            }
            // Runs even when no node is current or no Bar entity matches, so the print state is
            // refreshed against an empty list.
            PrintManagementPlm_Update();
        }
        #endregion

        #region _ntOpFsonTab_AfterCollapse

        private void _ntOpFsonTab_AfterCollapse(object sender, System.EventArgs e)
        {
            // Clearing the flag lets UpdateLayoutContainerEnabled re-enable the layout, but only
            // if no bar or bookmark loading is still in progress.
            isPartLoading = false;
            UpdateLayoutContainerEnabled();
            Form.tabStripEntity.Enabled = true;
        }

        #endregion

        #region _ntOpFsonTab_AfterExpand

        private void _ntOpFsonTab_AfterExpand(object sender, System.EventArgs e)
        {
            isPartLoading = true;
            UpdateLayoutContainerEnabled();
            // While the part panel is expanded, the entity tab strip is disabled as well as the
            // layout.
            Form.tabStripEntity.Enabled = false;
        }

        #endregion

        #region NestingOptimizationFsonTab_BeforeNodeSelect

        private void _ntOpFsonTab_BeforeNodeSelect(object sender, AdvTreeNodeCancelEventArgs e)
        {
            // Cancelling every selection request keeps this tree's nodes from ever becoming
            // selected.
            e.Cancel = true;
        }

        #endregion


        #region ntBundleFsonTab_AfterCollapse

        private void _ntBundleFsonTab_AfterCollapse(object sender, System.EventArgs e)
        {
            isBookmarkLoading = false;
            UpdateLayoutContainerEnabled();

            // The bundle tab item is shown only when the bundle tree holds at least one node.
            Form.tiBundle.Visible = Form.tvBundle.Nodes.Count > 0;

            Form.tabStripEntity.Enabled = true;
        }

        #endregion

        #region ntBundleFsonTab_AfterExpand

        private void _ntBundleFsonTab_AfterExpand(object sender, System.EventArgs e)
        {
            isBookmarkLoading = true;
            UpdateLayoutContainerEnabled();

            // Unlike the part panel, expanding the bundle panel leaves the tab strip enabled.
            Form.tabStripEntity.Enabled = true;
        }

        #endregion


        #region _layoutContainer_AfterNodeSelect

        private void _layoutContainer_AfterNodeSelect(object sender, System.EventArgs e)
        {
            ProductionEntities.Clear();
            // The selection is read from tvBundle rather than from the sender. A node of any type
            // other than NodeBundleMef leaves the list empty.
            var node = Form.tvBundle.SelectedNode as NodeBundleMef;
            if (node != null)
            {
                var prodEntity = processProductionManager.ProcessProductionData.ProductionEntityTable.GetProductionEntityRow(ProductionEntityType.Bundle, node.BdlId);
                if (prodEntity != null)
                    ProductionEntities.Add(prodEntity.ProductionEntity);
            }
            PrintManagementPlm_Update();
        }

        #endregion

        #region _tvBundle_BeforeNodeSelect
        private void _tvBundle_BeforeNodeSelect(object sender, AdvTreeNodeCancelEventArgs e)
        {
            e.Cancel = true;
        }

        #endregion

        #region _layoutContainer_QueryContinueDrag

        private void _layoutContainer_QueryContinueDrag(object sender, QueryContinueDragEventArgs e)
        {
            // Acts once the drag ends, whether by drop or by cancel, calling the filter with
            // false. Continuing drags do nothing.
            if (e.Action == DragAction.Cancel || e.Action == DragAction.Drop)
                GetSelectedLayout().FilterWorkstationForCheckedGrp(false);
        }

        #endregion

        #region _bsNestdetViewTable_CurrentChanged

        private void _bsNestdetViewTable_CurrentChanged(object sender, EventArgs e)
        {
            // A current item that is not a NestDetViewRow is passed on as null.
            ShowNestDetRow(Form.bsNestdetViewTable.Current as NestDetViewRow);
        }

        #endregion

        #region _dgvPart_Click

        private void _dgvPart_Click(object sender, EventArgs e)
       {
        // Ignores clicks while the grid is processing or bars are loading, so the entity list is
        // not rebuilt from a grid that is still changing.
        if((Form.dgvPart.IsProcessing == false) && (isBarLoading == false))
            {
                ProductionEntities.Clear();
                // Collects Part entities for every child row of every selected grid row, then
                // refreshes printing once at the end rather than once per part.
                foreach (var row in Form.dgvPart.SelectedRow)
                    foreach (var ned in (((System.Windows.Forms.DataGridViewRow)(row)).DataBoundItem as NestDetViewRow).ChildRows)
                    {
                        var prodEntity = processProductionManager.ProcessProductionData.ProductionEntityTable.GetProductionEntityRow(ProductionEntityType.Part, ((Nestdet_Base_Row)(ned)).NED_ID.ToInt32());
                        if (prodEntity != null)
                            ProductionEntities.Add(prodEntity.ProductionEntity);
                    }
                PrintManagementPlm_Update();
            }
        }

        #endregion

        #region _dgvPart_CellMouseHover

        private void _dgvPart_CellMouseHover(object sender, ICellSupperToolTip e)
        {
            // Tooltips are filled in only when the PartChecking parameter is on.
            if (ValvoNia.Base.Param.PartChecking == false)
                return;

            try
            {
                var column = e.Provider.DataGridViewCell.OwningColumn as SP_ImageColumn;
                // Only the image column named NED_PRB_TEXT gets tooltip text. Other cells return
                // early, though the finally block still resets the cursor.
                if (column == null || (column.Name != "NED_PRB_TEXT"))
                    return;

                var sprInfo = column.SuperTooltip.GetSuperTooltip(e.Provider);
                if (sprInfo != null)
                {
                    // The busy cursor is set and DoEvents is called so the cursor is drawn before
                    // the problem text is built.
                    Form.Cursor = System.Windows.Forms.Cursors.AppStarting;
                    Application.DoEvents();

                    var nestElt = e.Provider.DataGridViewCell.OwningRow.DataBoundItem as NestDetViewRow;
                    // The problem text is built when the pointer hovers over the cell, not when
                    // the grid is filled.
                    sprInfo.BodyText = nestElt.GetProblemText();

                    // Empty text removes the body image. Otherwise the width is set to 320 with a
                    // height of 0, and this happens only when the width is not already 320.
                    if (string.IsNullOrWhiteSpace(sprInfo.BodyText))
                        sprInfo.BodyImage = null;
                    else if (sprInfo.CustomSize.Width != 320)
                        sprInfo.CustomSize = new System.Drawing.Size(320, 0);
                }
                return;
            }
            catch
            {
                return;
            }
            finally
            {
                // Runs on every path, including exceptions, so the busy cursor never stays on
                // after the hover.
                Form.Cursor = null;
                Application.DoEvents();
            }
        }

        #endregion

        #region _dgvPart_ColumnHeaderMouseClick

        private void _dgvPart_ColumnHeaderMouseClick(object sender, EventArgs e)
        {
        }

        #endregion

        #region _btnFabError_Click

        private void _btnFabError_Click(object sender, EventArgs e)
        {
            Log.WriteLogClickButton(Form.btnFabError);
            try
            {
                // The button's checked state is flipped in code, and the table is rebuilt with the
                // new value. An exception is reported in a message box, and the toggled state is
                // kept.
                Form.btnFabError.Checked = !Form.btnFabError.Checked;
                nestDetViewTable.Build(Form.btnFabError.Checked);
            }
            catch (Exception ex)
            {
                ElnoRa.MessageBox.Show(ex);
            }
        }

        #endregion

        #region _btnRefresh_Click

        private void _btnRefresh_Click(object sender, EventArgs e)
        {
            ReloadData();
        }

        #endregion

        #region _btnBench_Click

        private void _btnBench_Click(object sender, EventArgs e)
        {
            // Acts only while the save button is disabled.
            if (Form.tsBtnSave.Enabled == false)
            {
                // Builds a request that opens the webview manager at the bench destination with
                // modification rights but not creation or deletion rights, and passes it to
                // SendRibbonDroitManager.
                var function = new Function();
                function.TypeFunction = typeof(Webview.FormWebviewManager);
                function.bCreation = false;
                function.bDelete = false;
                function.bModification = true;
                function.Parameter = new object[] { Webview.WebviewHelper.WebviewDestination.Bench };
                SendRibbonDroitManager(function);
            }
        }

        #endregion

        #region UpdateLayoutContainerEnabled

        private void UpdateLayoutContainerEnabled()
        {
            // Any one of the three loading flags disables the layout. For example, if
            // isBookmarkLoading is true and the other two flags are false, the layout stays
            // disabled until the bundle panel is collapsed.
            Form.layoutContainer.Enabled = !isPartLoading && !isBarLoading && !isBookmarkLoading;
        }

        #endregion
    }
}
