/*
 * Specializes the nesting manager for plate nesting. It builds the production-item tree once and
 * re-hosts it in its dock panel each time the docks are rebuilt, and it enables or disables nester
 * buttons from the active nesting filter. It also fills the bar-material combo from the
 * workstation material gaps and drives the preview panel. When the selected optimize cutting
 * changes, its PropertyChanged handler is moved to the new selection, and the preview is refreshed
 * if the imbrication or current-nesting dock is active and the workflow has not ended. Preview
 * graphics are fetched on a background thread and handed back through preview.Invoke, and the
 * preview's dock layout is read from and saved to configuration.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using Jalvavel.Solrozo.Base.Model;
using ElnoRa;
using ElnoRa.Graphics;
using ValvoNia.Base;
using ValvoNia.Base.Configuration;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Profile;
using NormeLin.Plm.OptimizeCuttingView;
using NormeLin.Plm.WsPlateGap;
using Jalvavel.Graphics;

namespace Jalvavel.Forms.Plm.Nesting
{
    public partial class FormPlateNestingManager : FormNestingManager<FormPlateNesting>
    {
        protected override void CreateDockControls()
        {
            base.CreateDockControls();

            // The panel's hosted controls are cleared before the tree is attached, so repeated
            // calls leave a single tree in the panel; the tree itself is built only on the first
            // call and reused afterwards.
            treeViewProductionItemDockPanel.DockItem.Control.Controls.Clear();
            if (treeViewProductionItem == null)
            {
                ElementStyle elementStyle = new ElementStyle();
                elementStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
                elementStyle.Name = "elementStyle";
                elementStyle.TextColor = System.Drawing.SystemColors.ControlText;

                treeViewProductionItem = new SpTreeView();
                treeViewProductionItem.Columns.Add(new ColumnHeader()
                {
                    Name = "col_Plate_Name",
                    Text = Traduction.TradWord("Nc name"),
                    Width = { Absolute = 200 }
                });
                // The production list column is added only when the detected Actcut version is
                // VPPS; otherwise the tree has the NC name column alone.
                if (Jalvavel.Solrozo.Base.Helpers.ActcutManager.DetectedVersion == ValvoNia.Base.Enums.ActcutVersion.VPPS)
                {
                    treeViewProductionItem.Columns.Add(new ColumnHeader()
                    {
                        Name = "col_Plate_List",
                        Text = Traduction.TradWord("PRODUCTION LIST"),
                        Width = { Absolute = 100 }
                    });
                }

                treeViewProductionItem.AllowDrop = false;
                treeViewProductionItem.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
                treeViewProductionItem.BackColor = System.Drawing.SystemColors.Window;
                treeViewProductionItem.BackgroundStyle.Class = "TreeBorderKey";
                treeViewProductionItem.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
                treeViewProductionItem.Dock = System.Windows.Forms.DockStyle.Fill;
                treeViewProductionItem.EnableWaitAnim = false;
                // The tree is created disabled.
                treeViewProductionItem.Enabled = false;
                treeViewProductionItem.EnableMassageOverlay = false;
                treeViewProductionItem.Location = new System.Drawing.Point(0, 0);
                treeViewProductionItem.MessageOverlay = "";
                treeViewProductionItem.Name = "TreeViewProductionItem";
                treeViewProductionItem.NodeStyle = elementStyle;
                treeViewProductionItem.Size = new System.Drawing.Size(342, 538);
                treeViewProductionItem.Styles.Add(elementStyle);
                treeViewProductionItem.SuspendExpandChanging = false;
                treeViewProductionItem.TabIndex = 0;
                treeViewProductionItem.LicenseKey = "FOBM37XKE93VH052OA955ZS4AX";
            }

            // This sits outside the null check so that the reused tree is re-attached after the
            // clear on every call.
            treeViewProductionItemDockPanel.DockItem.Control.Controls.Add(treeViewProductionItem);
        }

        protected override string GetInitConfigStringLayout()
        {
            return Resources.PlateNestingInitConfigStringLayout;
        }

        protected override string GetInitConfigString()
        {
            return Resources.PlateNestingInitConfigString;
        }

        /// <summary>
        /// Dispose this instance.
        /// </summary>
        public override bool Dispose()
        {
            // Only the panel reference is dropped here; the part tools and preview picture are
            // then released before the base dispose, whose result is returned unchanged.
            if (treeViewProductionItemDockPanel != null)
            {
                treeViewProductionItemDockPanel = null;
            }
            DisposeCurrentPartTvTools();

            ClearPreviewPicture();

            return base.Dispose();
        } // ! Dispose

        protected override void FormVisible()
        {
            base.FormVisible();

            if (treeViewProductionItem != null)
            {
                // The preview visibility handler is hooked only when the tree has already been
                // built.
                treeViewProductionItem.VisibleChanged += _formVisiblePlateNestingPreview;
            }
        }

        protected override string GetOptimizeCuttingLoadingMessage()
        {
            return "Loading optimize cutting... Please wait";
        }

        protected override void BtnApplyFilterCheckedChanged(object sender, EventArgs e)
        {
            base.BtnApplyFilterCheckedChanged(sender, e);

            // After the base handling, the nester buttons are re-evaluated for the new checked
            // state of the filter button.
            FilterMaterialForSelectedFilter();
        }

        /// <summary>
        /// Collects the possible materials that fail the active filter and disables the nester
        /// sub-items tagged with them. When the filter button is unchecked, the excluded list stays
        /// empty and every nester is enabled. A sub-item whose Tag is not MaterialData becomes null
        /// through the cast and stays enabled.
        /// </summary>
        private void FilterMaterialForSelectedFilter()
        {
            List<MaterialData> material = GetMaterialDataFromNestingFilterPossibleMaterial();
            List<MaterialData> excludedMaterial = new List<MaterialData>();
            if (Form.btnApplyFilter.Checked)
            {
                #region Filter on profile

                // With a profile list of [5] the filter compares the PRF_ID column to 5; with
                // [5,7,9] it becomes an IN (5,7,9) expression. An empty list leaves the filter
                // untouched.
                if (nestingFilter.ProfileList.Count > 0)
                {
                    if (nestingFilter.ProfileList.Count == 1)
                    {
                        profileTable.Filter = string.Format(Profile_Table.PRF_ID + " = {0}", nestingFilter.ProfileList[0]);
                    }
                    else
                    {
                        profileTable.Filter = Profile_Table.PRF_ID + " IN (" + string.Join(",", nestingFilter.ProfileList) + ") ";
                    }
                }

                #endregion
                #region Workstation and material filter
                foreach (MaterialData item in material)
                {
                    // The checks run in sequence and skip items that are already excluded. An
                    // empty workstation, material or profile list means that criterion does not
                    // exclude anything.
                    if (!excludedMaterial.Contains(item) && nestingFilter.WorkstationList.Count > 0)
                    {
                        if (!nestingFilter.WorkstationList.Contains(item.WsId))
                        {
                            excludedMaterial.Add(item);
                        }
                    }
                    if (!excludedMaterial.Contains(item) && nestingFilter.MaterialList.Count > 0)
                    {
                        // A material with no MaterialId passes the material criterion.
                        if (item.MaterialId != null)
                        {
                            if (!nestingFilter.MaterialList.Contains((int)item.MaterialId))
                            {
                                excludedMaterial.Add(item);
                            }
                        }
                    }
                    if (nestingFilter.ProfileList.Count > 0)
                    {// Filter on profile
                        if (!excludedMaterial.Contains(item))
                        {
                            // The item is excluded unless some profileTable row's PRF_ID,
                            // converted to a nullable int, equals its ProfileId; this runs while
                            // the filter set above is in place.
                            if (!profileTable.Any(x => x.PRF_ID.ToInt32Nullable() == item.ProfileId))
                            {
                                excludedMaterial.Add(item);
                            }
                        }
                    }
                }
                #endregion
                // The filter is reset after the loop so the profile table is not left restricted.
                profileTable.Filter = string.Empty;
            }

            foreach (ButtonItem nester in Form.btnNester.SubItems)
            {
                if (excludedMaterial.Contains(nester.Tag as MaterialData))
                {
                    nester.Enabled = false;
                }
                else
                {
                    nester.Enabled = true;
                }
            }
        }

        protected override bool LoadCbSelectBarMaterial(ComboBoxItem cbSelectBarMaterial, OptimizeCutting optimizeCutting)
        {
            cbSelectBarMaterial.ComboBoxEx.Items.Clear();
            // The combo is emptied first, so with no workstation material gaps the method returns
            // false.
            if (this.currentWorkstationMaterialGap != null && this.currentWorkstationMaterialGap.Count > 0)
            {
                // This is the material code already used by the first child row's nesting detail,
                // or 0 when any link in that chain is null.
                int _previous_fili_COD_ID = optimizeCutting?.ChildRows?.FirstOrDefault()?.NestDetRow?.CALC_MAT_COD_ID?.ToInt32() ?? 0;
                // Gaps are ordered by priority, then by material name, and the one matching the
                // previous code is dropped. For example, A (priority 2), B (1) and C (1) with C as
                // the previous code yields [B, A].
                var list_ = this.currentWorkstationMaterialGap.OrderBy(_opli_x => _opli_x.WSMG_PRIORITY)?.ThenBy(OPLE_t => OPLE_t.MAT_COD_NAM?.ToString()).Where(_opli_x => _opli_x.MAT_COD_ID.ToInt32(0) != _previous_fili_COD_ID)?.ToList();
                if (list_ != null && list_.Count() > 0)
                {
                    list_.ForEach(_opli_x => cbSelectBarMaterial.Items.Add(_opli_x));
                    // The last entry is selected, which is the one with the highest priority
                    // value; in the example above that is A.
                    cbSelectBarMaterial.SelectedIndex = cbSelectBarMaterial.Items.Count - 1;
                }
            }

            // The result tells the caller whether any material can be chosen.
            return cbSelectBarMaterial.ComboBoxEx.Items.Count > 0;
        }

        protected override void UpdateCurrentOptimizeCutting()
        {
            // The handler is detached from the old selection before the base method replaces it
            // and attached to the new one afterwards, so only the current selection is wired and
            // it is never subscribed twice.
            if (selectedOptimizeCutting != null)
            {
                selectedOptimizeCutting.PropertyChanged -= SelectedOptimizeCuttingPropertyChangedHandler;
            }
            base.UpdateCurrentOptimizeCutting();
            if (selectedOptimizeCutting != null)
            {
                selectedOptimizeCutting.PropertyChanged += SelectedOptimizeCuttingPropertyChangedHandler;
            }

            if (activeDock == config_TreeViewImbricationControlDockPanel ||
                activeDock == config_CurrentNestingInfoDockPanel)
            {
                if (!workflowEnded)
                {
                    this.UpdatePreviewPanel();
                }
            }

            // The delete permission is recomputed whenever the selection changes; the same is done
            // after an item change.
            dgvOptimizeCutting.AllowUserToDeleteRows = AllowUserToDeleteRows();
        }

        protected override void UpdateCurrentOptimizeCuttingItem()
        {
            base.UpdateCurrentOptimizeCuttingItem();
            dgvOptimizeCutting.AllowUserToDeleteRows = AllowUserToDeleteRows();

        }

        protected override void UpdatePreviewPanel()
        {
            // The selected nesting preview is always updated first. The rest depends on a preview
            // existing: the parts dock gets the parts preview and every other dock uses the base
            // behaviour.
            this.UpdateSelectedNestingPreviewPanel();
            if (this.preview != null)
            {
                if (activeDock == config_PartControlDockPanel)
                {
                    Log.WriteLog(LogEventType.Information, "UpdatePartsPreviewPanel", "", "");
                    this.UpdatePartsPreviewPanel();
                }
                else
                {
                    base.UpdatePreviewPanel();
                }
            }
        }

        protected override void UpdateCurrentNestingPreviewPanel()
        {
            if (!workflowEnded)
            {
                this.UpdateNestingsPreviewPanel();
            }
        }

        protected override void UpdateNestingsPreviewPanel()
        {
            // When the dock is visible and a cutting is selected, the preview is activated and the
            // graphics are loaded on a new thread, with the selection passed as the thread
            // argument. Otherwise the preview is deactivated. The thread is created up front but
            // started only in the selected branch, and exceptions from activation or start are
            // swallowed.
            if (previewControlDockPanel.DockItem.Visible)
            {
                Thread getPreviewThread = new Thread(ThreadSetOptimizeCuttingPreviewGraphics);
                if (selectedOptimizeCutting != null)
                {
                    try
                    {
                        preview.Activate(ManagerType.PlateNestingPreview, true);
                        getPreviewThread.Start(selectedOptimizeCutting);
                    }
                    catch { }
                }
                else
                {
                    preview.Deactivate();
                }
            }
            else
            {
                preview.Deactivate();
            }
        }

        protected override void DgvOptimizeCuttingProcessEndedHandler(object sender, EventArgs e)
        {
            // After the workflow has ended, the base handling is skipped. If the grid is not
            // already processing, OnProcessStarting is called on it.
            if (!workflowEnded)
            {
                base.DgvOptimizeCuttingProcessEndedHandler(sender, e);
            }
            else
            {
                if (!dgvOptimizeCutting.IsProcessing)
                {
                    dgvOptimizeCutting.OnProcessStarting();
                }
            }
        }

        protected override void ThreadSetOptimizeCuttingPreviewGraphics(object optimizeCutting)
        {
            try
            {
                // The worker thread takes the application culture so its formatting matches the UI
                // thread.
                Thread.CurrentThread.CurrentCulture = Variables.Culture;
                GraphicsObject graphics = null;
                // Any argument that is not an OptimizeCutting leaves the preview unchanged.
                if (optimizeCutting != null && optimizeCutting is OptimizeCutting)
                {
                    graphics = ((OptimizeCutting)optimizeCutting).Graphics;
                    if (preview != null)
                    {
                        // Invoke runs graphicsSetter on the preview control's thread with the
                        // loaded graphics.
                        preview.Invoke(this.graphicsSetter, graphics);
                    }
                }
            }
            catch { }
        }

        protected override void GetPreviewPanelDockString()
        {
            if (this.preview != null)
            {
                // The stored dock string is migrated before it is loaded. An empty result keeps
                // the current layout, and load errors are swallowed.
                string pnpDockCfg = MigratePreviewPanelDockString(SpConfiguration.GetAttribute(_configStringPreviewPanelDockAttribute, true));

                if (!string.IsNullOrEmpty(pnpDockCfg))
                {
                    try
                    {
                        this.preview.LoadConfiguration(pnpDockCfg);
                        Log.WriteLog(LogEventType.Information, "pnpGraphics : dock", "load from : " + _configStringPreviewPanelDockAttribute, "");
                    }
                    catch { }
                }
            }
        }

        protected override void SetPreviewPanelDockString()
        {
            if (this.preview != null)
            {
                // The graphics are cleared and the preview is deactivated before its configuration
                // is captured. The result is saved under the same attribute that
                // GetPreviewPanelDockString reads.
                this.preview.Graphics = null;
                this.preview.Deactivate();
                var str = this.preview.GetConfiguration();

                SpConfiguration.SetAttribute(_configStringPreviewPanelDockAttribute, str, true);
            }
        }
    }
}
