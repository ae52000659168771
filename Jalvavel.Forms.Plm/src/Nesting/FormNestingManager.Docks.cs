/*
 * Builds the dock panels of the nesting manager form and drives its preview panel. LoadDockPanels
 * creates eight DockPanel objects, each tied to a configuration name. Each panel gets either a
 * default layout or, when reloaded, a size saved as "width,height" text and read back by
 * GetPanelSize. CreateDockControls must run after LoadDockPanels, since it fills each panel's
 * hosted control with content from the Build methods. Preview refreshes are deferred: callers such
 * as ShowPreviewPanel go through UpdatePreviewPanel, which restarts a timer. PreviewPanelUpdating
 * chooses an update method by comparing activeDock with the panels' configuration names.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ElnoRa;
using ElnoRa.Graphics;
using ValvoNia.Base;
using ValvoNia.Base.Configuration;
using ValvoNia.Base.Enums;
using Jalvavel.Forms.Data;

namespace Jalvavel.Forms.Plm.Nesting
{
    public abstract partial class FormNestingManager<T> : FormStandardManager<T>
            where T : FormNesting
    {
        /// <summary>
        /// Chargement des panels
        /// </summary>
        protected virtual void LoadDockPanels()
        {
            #region Aperçù

            // Each panel follows the same pattern: construct it with the bar manager, its
            // configuration name and a title from Traduction.TradWord, call Initialize, then
            // branch on HasBeenReloaded. A panel that has not been reloaded gets its dock
            // permissions, default position and visibility here. A reloaded one only gets the size
            // stored under its own size setting and keeps whatever position and visibility it
            // already has.
            previewControlDockPanel = new DockPanel(GetBarManager(),
                config_GraphicControlDockItem,
                Traduction.TradWord("4014007"));
            previewControlDockPanel.Initialize(0, eOrientation.Horizontal);
            previewControlDockPanel.CanDockFullScreen = true;
            // The preview and both information panels share the same full-screen enter and leave
            // handlers.
            previewControlDockPanel.DockFullScreen += OnDockPanelCadPreviewEnter;
            previewControlDockPanel.UndockFullScreen += OnDockPanelCadPreviewLeave;
            // In both branches the preview toggle button is synced to the dock item's actual
            // Visible state, so the button reflects the panel whether the layout was set here or
            // kept.
            if (!previewControlDockPanel.HasBeenReloaded)
            {
                // The preview, information and progress-state panels may dock to any edge but not
                // into the document area. The stock, imbrication, part and bundle panels below are
                // the reverse and can only dock as documents.
                previewControlDockPanel.CanDockLeft = true;
                previewControlDockPanel.CanDockRight = true;
                previewControlDockPanel.CanDockTop = true;
                previewControlDockPanel.CanDockBottom = true;
                previewControlDockPanel.CanDockDocument = false;
                // The preview panel defaults to the bottom edge, while both information panels and
                // the progress-state panel default to the right edge.
                previewControlDockPanel.DockBottom(null);
                previewControlDockPanel.SetVisibility(true);

                ((FormNesting)form).btnShowPreview.Checked = previewControlDockPanel.DockItem.Visible;
            }
            else
            {
                ((FormNesting)form).btnShowPreview.Checked = previewControlDockPanel.DockItem.Visible;

                // GetPanelSize returns 0 by 0 when nothing valid is stored, so a reloaded panel
                // with a missing or malformed size setting is passed an empty size.
                previewControlDockPanel.SetDockPanelSize(
                        GetPanelSize(config_ApercuPanelSize));
            }

            #endregion

            #region Informations Générales

            GeneralNestingInfoDockPanel = new DockPanel(GetBarManager(),
                config_GeneralNestingInfoDockPanel, Traduction.TradWord("4014008"));
            GeneralNestingInfoDockPanel.Initialize(-1, eOrientation.Horizontal);
            GeneralNestingInfoDockPanel.CanDockFullScreen = true;
            GeneralNestingInfoDockPanel.DockFullScreen += OnDockPanelCadPreviewEnter;
            GeneralNestingInfoDockPanel.UndockFullScreen += OnDockPanelCadPreviewLeave;
            if (!GeneralNestingInfoDockPanel.HasBeenReloaded)
            {
                GeneralNestingInfoDockPanel.CanDockLeft = true;
                GeneralNestingInfoDockPanel.CanDockRight = true;
                GeneralNestingInfoDockPanel.CanDockTop = true;
                GeneralNestingInfoDockPanel.CanDockBottom = true;
                GeneralNestingInfoDockPanel.CanDockDocument = false;
                GeneralNestingInfoDockPanel.DockRight(null);
                GeneralNestingInfoDockPanel.SetVisibility(true);
            }
            else
            {
                GeneralNestingInfoDockPanel.SetDockPanelSize(
                        GetPanelSize(config_GeneralNestingInfoPanelSize));
            }

            #endregion

            #region ImbricationCourante

            CurrentNestingInfoDockPanel = new DockPanel(GetBarManager(),
                config_CurrentNestingInfoDockPanel, Traduction.TradWord("4014009"));
            CurrentNestingInfoDockPanel.Initialize(-1, eOrientation.Vertical);
            CurrentNestingInfoDockPanel.CanDockFullScreen = true;
            CurrentNestingInfoDockPanel.DockFullScreen += OnDockPanelCadPreviewEnter;
            CurrentNestingInfoDockPanel.UndockFullScreen += OnDockPanelCadPreviewLeave;
            if (!CurrentNestingInfoDockPanel.HasBeenReloaded)
            {
                CurrentNestingInfoDockPanel.CanDockLeft = true;
                CurrentNestingInfoDockPanel.CanDockRight = true;
                CurrentNestingInfoDockPanel.CanDockTop = true;
                CurrentNestingInfoDockPanel.CanDockBottom = true;
                CurrentNestingInfoDockPanel.CanDockDocument = false;
                CurrentNestingInfoDockPanel.DockRight(null);
                CurrentNestingInfoDockPanel.SetVisibility(true);
            }
            else
            {
                CurrentNestingInfoDockPanel.SetDockPanelSize(
                        GetPanelSize(config_CurrentNestingInfoPanelSize));
            }

            #endregion

            #region Stock

            treeViewStockControlDockPanel = new DockPanel(GetBarManager(), config_TreeViewStockControlDockPanel,
                Traduction.TradWord("4014017"));
            treeViewStockControlDockPanel.Initialize(2, eOrientation.Vertical);
            if (!treeViewStockControlDockPanel.HasBeenReloaded)
            {
                // With every edge disabled and only the document area allowed, DockDocument is the
                // only placement these panels can take on first load.
                treeViewStockControlDockPanel.CanDockLeft = false;
                treeViewStockControlDockPanel.CanDockRight = false;
                treeViewStockControlDockPanel.CanDockTop = false;
                treeViewStockControlDockPanel.CanDockBottom = false;
                treeViewStockControlDockPanel.CanDockDocument = true;
                treeViewStockControlDockPanel.DockDocument();
                treeViewStockControlDockPanel.SetVisibility(true);
            }
            else
            {
                treeViewStockControlDockPanel.SetDockPanelSize(
                        GetPanelSize(config_TreeViewStockPanelSize));
            }

            #endregion

            #region Imbrications

            treeViewImbricationControlDockPanel = new DockPanel(GetBarManager(), config_TreeViewImbricationControlDockPanel
                , Traduction.TradWord("4014009"));
            treeViewImbricationControlDockPanel.Initialize(3, eOrientation.Vertical);
            if (!treeViewImbricationControlDockPanel.HasBeenReloaded)
            {
                treeViewImbricationControlDockPanel.CanDockLeft = false;
                treeViewImbricationControlDockPanel.CanDockRight = false;
                treeViewImbricationControlDockPanel.CanDockTop = false;
                treeViewImbricationControlDockPanel.CanDockBottom = false;
                treeViewImbricationControlDockPanel.CanDockDocument = true;
                treeViewImbricationControlDockPanel.DockDocument();
                treeViewImbricationControlDockPanel.SetVisibility(true);
            }
            else
            {
                treeViewImbricationControlDockPanel.SetDockPanelSize(
                        GetPanelSize(config_TreeViewImbricationPanelSize));
            }

            #endregion

            #region Part

            partControlDockPanel = new DockPanel(GetBarManager(),
                config_PartControlDockPanel, Traduction.TradWord("4014013"));
            partControlDockPanel.Initialize(1, eOrientation.Vertical);
            if (!partControlDockPanel.HasBeenReloaded)
            {
                partControlDockPanel.CanDockLeft = false;
                partControlDockPanel.CanDockRight = false;
                partControlDockPanel.CanDockTop = false;
                partControlDockPanel.CanDockBottom = false;
                partControlDockPanel.CanDockDocument = true;
                partControlDockPanel.DockDocument();
                partControlDockPanel.SetVisibility(true);
            }
            else
            {
                partControlDockPanel.SetDockPanelSize(GetPanelSize(config_partPanelSize));
            }

            #endregion

            #region BundleStock

            bundleControlDockPanel = new DockPanel(GetBarManager(),
                config_BundleControlDockPanel, Traduction.TradWord("4014001"));
            bundleControlDockPanel.Initialize(
                4, eOrientation.Vertical);
            // Visibility is set before the reload check, so it applies on every load, not only the
            // first. The panel shows only when Param.BundleStock is set and nestingType is
            // Packaging. This is also why the first-load branch below has no SetVisibility(true).
            bundleControlDockPanel.SetVisibility(Param.BundleStock && nestingType == NestingType.Packaging);
            if (!bundleControlDockPanel.HasBeenReloaded)
            {
                bundleControlDockPanel.CanDockLeft = false;
                bundleControlDockPanel.CanDockRight = false;
                bundleControlDockPanel.CanDockTop = false;
                bundleControlDockPanel.CanDockBottom = false;
                bundleControlDockPanel.CanDockDocument = true;
                bundleControlDockPanel.DockDocument();
            }
            else
            {
                bundleControlDockPanel.SetDockPanelSize(
                        GetPanelSize(config_BundlePanelSize));
            }

            #endregion

            #region NestingProgressState

            nestingProgressStateDockPanel = new DockPanel(
                    GetBarManager(),
                    config_NestingProgressStateDockPanel,
                    Traduction.TradWord("4014010"));
            nestingProgressStateDockPanel.Initialize(-1, eOrientation.Horizontal);
            // This panel cannot go full screen and gets no full-screen handlers. Instead
            // VisibilityChanged is attached to the VisibleChanged event of the control hosted by
            // its dock item.
            nestingProgressStateDockPanel.CanDockFullScreen = false;
            nestingProgressStateDockPanel.DockItem.Control.VisibleChanged += VisibilityChanged;
            if (!nestingProgressStateDockPanel.HasBeenReloaded)
            {
                nestingProgressStateDockPanel.CanDockLeft = true;
                nestingProgressStateDockPanel.CanDockRight = true;
                nestingProgressStateDockPanel.CanDockTop = true;
                nestingProgressStateDockPanel.CanDockBottom = true;
                nestingProgressStateDockPanel.CanDockDocument = false;
                nestingProgressStateDockPanel.DockRight();
                nestingProgressStateDockPanel.SetVisibility(true);
            }
            else
            {
                nestingProgressStateDockPanel.SetDockPanelSize(
                        GetPanelSize(config_NestingProgressStateDockPanelSize));
            }

            #endregion
        }

        /// <summary>
        /// Création des contrôles
        /// </summary>
        protected virtual void CreateDockControls()
        {
            // Must run after LoadDockPanels, which assigns every panel field used here. Each block
            // clears the dock item's hosted control before adding new content, so a repeated call
            // replaces the content instead of stacking a second copy next to the old one.
            Control control = null;

            #region Aperçu

            previewControlDockPanel.DockItem.Control.Controls.Clear();
            control = BuildPreviewControl();
            previewControlDockPanel.DockItem.Control.Controls.Add(control);

            #endregion

            #region TreeViewStock

            treeViewStockControlDockPanel.DockItem.Control.Controls.Clear();
            control = BuildTreeViewStockControl();
            treeViewStockControlDockPanel.DockItem.Control.Controls.Add(control);

            #endregion

            #region PackageOptimize

            treeViewImbricationControlDockPanel.DockItem.Control.Controls.Clear();
            control = BuildDgvOptimizeCutting();
            treeViewImbricationControlDockPanel.DockItem.Control.Controls.Add(control);

            #endregion

            #region Parts

            partControlDockPanel.DockItem.Control.Controls.Clear();
            control = BuildDgvPart();
            partControlDockPanel.DockItem.Control.Controls.Add(control);

            #endregion

            #region Infos Generale

            GeneralNestingInfoDockPanel.DockItem.Control.Controls.Clear();
            control = BuildGeneralNestingInfoControl();
            GeneralNestingInfoDockPanel.DockItem.Control.Controls.Add(control);

            #endregion

            #region TestImbrication

            // After the Add, the hosted control is cast to ScrollableControl to turn on
            // AutoScroll, so content larger than the panel can be scrolled. The cast throws
            // InvalidCastException if that control does not derive from ScrollableControl.
            CurrentNestingInfoDockPanel.DockItem.Control.Controls.Clear();
            control = BuildCurrentNestingInfoControl();
            CurrentNestingInfoDockPanel.DockItem.Control.Controls.Add(control);
            ((ScrollableControl)CurrentNestingInfoDockPanel.DockItem.Control).AutoScroll = true;

            #endregion

            #region PartsStock

            bundleControlDockPanel.DockItem.Control.Controls.Clear();
            bundleControlDockPanel.DockItem.Control.Controls.Add(BuildBundleStockControl());

            #endregion

            #region NestingProgressState

            // As with the current nesting panel, AutoScroll is enabled through a ScrollableControl
            // cast once the progress tree is added.
            nestingProgressStateDockPanel.DockItem.Control.Controls.Clear();
            nestingProgressStateDockPanel.DockItem.Control.Controls.Add(BuildTvNestingProgressControl());
            ((ScrollableControl)nestingProgressStateDockPanel.DockItem.Control).AutoScroll = true;

            #endregion
        }

        /// <summary>
        /// Retourne le size du layout sauvegarder.
        /// </summary>
        /// <param name="panelParameterName"></param>
        /// <returns></returns>
        protected Size GetPanelSize(string panelParameterName)
        {
            // Reads the saved text for the setting and parses it as "width,height", and every
            // failure path yields 0 by 0 rather than an exception. For example, "640,480" gives
            // 640 by 480. "640" and "640,480,1" fail the two-part check. "a,480" or a number
            // beyond Int32 range makes Convert.ToInt32 throw, which the catch turns into 0 by 0.
            var sizeStr = SpConfiguration.GetAttribute(panelParameterName, true);
            if (!string.IsNullOrEmpty(sizeStr))
            {
                var arrSizeStr = sizeStr.Split(',');
                if (arrSizeStr.Length == 2)
                {
                    try
                    {
                        // Convert.ToInt32 on a string accepts surrounding whitespace, so "640,
                        // 480" also parses to 640 by 480.
                        var width = Convert.ToInt32(arrSizeStr[0]);
                        var height = Convert.ToInt32(arrSizeStr[1]);
                        return new Size(width, height);
                    }
                    catch
                    {
                        return new Size(0, 0);
                    }
                }
            }

            return new Size(0, 0);
        }

        /// <summary>
        /// Sauvegarde les size des Panel.
        /// </summary>
        /// <param name="panelParameterName"></param>
        /// <param name="panelSize"></param>
        private void SaveDockPanelSize(string panelParameterName, Size panelSize)
        {
            // Writes the same "width,height" form that GetPanelSize parses, so a saved size reads
            // back unchanged; for example, 300 by 200 is stored as "300,200".
            SpConfiguration.SetAttribute(panelParameterName, panelSize.Width + "," + panelSize.Height, true);
        }

        /// <summary>
        /// Shows or hides the preview panel, then has its bar recalculate layout so neighbouring
        /// panels take up or give back the space. It then queues a deferred preview refresh and
        /// returns focus to the parts grid.
        /// </summary>
        protected void ShowPreviewPanel(bool isVisible)
        {
            Log.WriteLog(LogEventType.Information, "Visibility Panel Aperçu");
            previewControlDockPanel.SetVisibility(isVisible);

            // When the dock item belongs to no bar, GetItemBar's result is null and the layout
            // recalculation is skipped.
            Bar bar = GetBarManager().GetItemBar(previewControlDockPanel.DockItem);
            if (bar != null)
                bar.RecalcLayout();

            UpdatePreviewPanel();
            dgvPart.Focus();
        }

        /// <summary>
        /// Defers the refresh to the timer instead of updating the preview directly in the caller.
        /// </summary>
        protected virtual void UpdatePreviewPanel()
        {
            // Nothing is scheduled when timer has not been created.
            if (timer == null)
                return;

            // Stopping before starting restarts timer when it is already running, so a burst of
            // calls leads to one later refresh instead of several.
            if (timer.Enabled)
                timer.Stop();

            timer.Start();
        }

        /// <summary>
        /// Dispatches the preview refresh on activeDock, compared by string equality with the
        /// panels' configuration names. In this class only the part and stock handlers draw
        /// anything. Any unmatched name, including those of the preview, bundle and progress-state
        /// panels, ends at the final Deactivate.
        /// </summary>
        protected virtual void PreviewPanelUpdating()
        {
            // While Form.bgwfLoad reports busy, nothing is refreshed or logged, and the preview
            // keeps its current state until a later call.
            if (Form.bgwfLoad.IsBusy)
                return;

            Log.WriteLog(LogEventType.Information, "FormNesting_Preview.PreviewPanelUpdating");
            // The null check on preview comes before any use of it, so no branch below can call
            // Deactivate on a missing preview.
            if (preview == null)
                return;

            // A null or empty activeDock deactivates the preview rather than falling through the
            // comparisons.
            if (string.IsNullOrEmpty(activeDock))
            {
                preview.Deactivate();
                return;
            }

            if (activeDock == config_PartControlDockPanel)
            {
                UpdatePartsPreviewPanel();
                return;
            }

            if (activeDock == config_TreeViewStockControlDockPanel)
            {
                UpdateStockPreviewPanel();
                return;
            }

            if (activeDock == config_TreeViewImbricationControlDockPanel)
            {
                UpdateNestingsPreviewPanel();
                return;
            }

            if (activeDock == config_GeneralNestingInfoDockPanel)
            {
                UpdateGeneralPreviewPanel();
                return;
            }

            if (activeDock == config_CurrentNestingInfoDockPanel)
            {
                UpdateCurrentNestingPreviewPanel();
                return;
            }

            preview.Deactivate();
        }

        /// <summary>
        /// Draws selectedNesdetRow on a separate thread. The preview is switched to EyeshotManager
        /// before the thread starts. The row is passed as the thread argument, so the thread works
        /// on the row selected at this moment even if selectedNesdetRow is reassigned later. When
        /// the preview is hidden or no row is selected, the preview is deactivated.
        /// </summary>
        protected virtual void UpdatePartsPreviewPanel()
        {
            if (previewControlDockPanel.DockItem.Visible)
            {
                // When the preview itself holds focus and no deletion is in progress, focus is
                // moved back to dgvPart before the redraw starts.
                if (!deleting && previewControlDockPanel.DockItem.Focused)
                {
                    dgvPart.Focus();
                }

                if (selectedNesdetRow != null)
                {
                    // The empty catch only covers thread creation, Activate and Start. An
                    // exception thrown inside ThreadSetNesdetPreviewGraphics happens on the new
                    // thread and is not caught here.
                    try
                    {
                        Log.WriteLog(LogEventType.Information, "FormNesting_Preview.UpdatePartsPreviewPanel");
                        var t = new System.Threading.Thread(ThreadSetNesdetPreviewGraphics);
                        preview.Activate(ManagerType.EyeshotManager, true);
                        t.Start(selectedNesdetRow);
                    }
                    catch { }
                }
                else
                {
                    preview.Deactivate();
                    return;
                }
            }
            else
            {
                preview.Deactivate();
            }
        }

        /// <summary>
        /// Same flow as UpdatePartsPreviewPanel, but for selectedNeststkRow, using the
        /// NestingStockPreview manager and ThreadSetNeststkPreviewGraphics, and without moving
        /// focus back to a grid.
        /// </summary>
        protected virtual void UpdateStockPreviewPanel()
        {
            if (previewControlDockPanel.DockItem.Visible)
            {
                if (selectedNeststkRow != null)
                {
                    try
                    {
                        Log.WriteLog(LogEventType.Information, "FormNesting_Preview.UpdateStockPreviewPanel");
                        var t = new System.Threading.Thread(ThreadSetNeststkPreviewGraphics);
                        preview.Activate(ManagerType.NestingStockPreview, true);
                        t.Start(selectedNeststkRow);
                    }
                    catch
                    {
                    }
                }
                else
                {
                    preview.Deactivate();
                    return;
                }
            }
            else
            {
                preview.Deactivate();
            }
        }

        /// <summary>
        /// The nestings, general and current nesting handlers only deactivate the preview in this
        /// class. Being virtual, each can be overridden by a derived form to draw something for its
        /// panel.
        /// </summary>
        protected virtual void UpdateNestingsPreviewPanel()
        {
            Log.WriteLog(LogEventType.Information, "FormNesting_Preview.UpdateNestingsPreviewPanel");
            preview.Deactivate();
        }

        protected virtual void UpdateGeneralPreviewPanel()
        {
            preview.Deactivate();
        }

        protected virtual void UpdateCurrentNestingPreviewPanel()
        {
            preview.Deactivate();
        }
    }
}
