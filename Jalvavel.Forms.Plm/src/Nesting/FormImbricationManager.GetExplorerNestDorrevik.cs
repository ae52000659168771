/*
 * Drives the explorer and preview panels of the nesting manager form. The tab selected in
 * spTabStrip1 decides what the preview shows: UpdatePreviewInfos sets the dock panel caption, then
 * either deactivates previewControl or activates it for a composition or a nesting and starts a
 * worker thread. Each worker thread reads graphics and profile-based representation options from
 * the selected row, then hands the graphics to the control's own thread through Invoke with the
 * helper delegate. previewControl, mainDockPanel, currentNestdet and currentBarNode are state
 * shared by these methods, and the view layout is saved to and loaded from one configuration
 * attribute.
 */
namespace Jalvavel.Forms.Plm.Nesting
{
    using System;
    using global::System.Diagnostics;
    using ValvoNia.Base;
    using global::System.IO;
    using NormeLin;
    using ValvoNia.Base.Extensions;
    using ValvoNia.Cad.Cam;
    using ValvoNia.Cad.Cam3D;
    using ElnoRa.Graphics;
    using ElnoRa.Graphics.Options;
    using ElnoRa.Graphics.Preview;
    using Jalvavel.Graphics;
    using global::System.Threading;
    using ValvoNia.Base.Enums;
    using ElnoRa.Data.Alridex;
    using NormeLin.Plm.Nestdet;
    using global::System.Collections.Generic;
    using NormeLin.Plm.NestBar;
    using ElnoRa;
    using NormeLin.Plm.Neststk;
    using ValvoNia.Base.Configuration;
    using Jalvavel.Forms.Data;
    using NestingType = ValvoNia.Base.Enums.NestingType;

    #region FormImbricationManager

    public sealed partial class FormImbricationManager : FormStandardManager<FormImbrication>
    {
        #region 控件

        #region 方法:Control GetExplorerNestDorrevik()

        /// <summary>
        /// Creates the explorer lazily on first call and caches it in mefExplorer, so later calls return
        /// the same control and its handlers are attached only once.
        /// </summary>
        private System.Windows.Forms.Control GetExplorerNestDorrevik()
        {
            if (this.mefExplorer == null)
            {
                this.mefExplorer = new ElnoRa.Data.Alridex.DbTvMefExplorer();
                // explorerNestDorrevik
                this.mefExplorer.NodeDoubleClick += (s, e) => this.OnDoubleClickTvSelectedMef(s, e);
                this.mefExplorer.SelectionChanged += (s, e) => this.MefExplorer_Click_TreeMef(s, e);
                this.mefExplorer.Dock = System.Windows.Forms.DockStyle.Fill;
                this.mefExplorer.Name = "explorerNestDorrevik";
            }
            return this.mefExplorer;
        }
        #endregion
        #endregion

        #region 动作:void SetPreviewVisibility(bool)

        #region Method:void SetPreviewVisibility(bool)
        /// <summary>
        /// update preview control
        /// </summary>
        private void SetPreviewVisibility(bool visible)
        {
            // Visibility is changed before UpdatePreviewInfos runs because the composition and
            // nesting updates check DockItem.Visible and load graphics only when the panel is
            // shown, so hiding the panel leaves the preview deactivated.
            this.mainDockPanel.SetVisibility(visible);
            this.UpdatePreviewInfos();
            // The bar holding the panel's dock item recalculates its layout after the visibility
            // change.
            base.GetBarManager().GetItemBar(this.mainDockPanel.DockItem).RecalcLayout();
        }
        #endregion

        #region Method:void SetToolVisibility(bool)
        /// <summary>
        /// update tool control
        /// </summary>
        private void SetToolVisibility(bool visible)
        {
            // Works like SetPreviewVisibility but for the secondary panel, and it does not refresh
            // any preview contents.
            this.secondaryDockPanel.SetVisibility(visible);
            base.GetBarManager().GetItemBar(this.secondaryDockPanel.DockItem).RecalcLayout();
        }
        #endregion

        #region Method:void UpdatePreviewInfos()
        /// <summary>
        /// update infos
        /// </summary>
        private void UpdatePreviewInfos()
        {
            // Without a preview control nothing changes, not even the panel caption.
            if (this.previewControl != null)
            {
                // This sets the default caption and deactivates the preview first. The branches
                // below override it, and on the btnLevelMef tab this default is what stays.
                this.UpdateToleInfos();
                if (base.Form.spTabStrip1.SelectedTab == base.Form.btnLevelMef)
                {
                    return;
                }
                else if (base.Form.spTabStrip1.SelectedTab == base.Form.btnLevelComposition)
                {
                    this.UpdateCompositionInfos();
                }
                else if (base.Form.spTabStrip1.SelectedTab == base.Form.btnLevelImbrication)
                {
                    this.UpdateImbricationInfos();
                }
                else
                {
                    // Any tab other than the three checked here gets a generic caption and no
                    // preview.
                    this.mainDockPanel.Text = Traduction.TradWord("没有特定显示");
                    this.previewControl.Deactivate();
                }
            }
        }
        #endregion

        #region Method:void UpdateToleInfos()
        /// <summary>
        /// update infos
        /// </summary>
        private void UpdateToleInfos()
        {
            this.mainDockPanel.Text = Traduction.TradWord("板件");
            this.previewControl.Deactivate();
        }
        #endregion

        #region Method:void UpdateCompositionInfos()
        /// <summary>
        /// update infos
        /// </summary>
        private void UpdateCompositionInfos()
        {
            this.mainDockPanel.Text = Traduction.TradWord("拼装") + " [ " + Traduction.TradWord("显示") + " ]";
            // When the panel is hidden, no thread is started and the preview is only deactivated,
            // even if a composition is selected.
            if (this.mainDockPanel.DockItem.Visible)
            {
                // currentNestdet is passed as the thread argument; with no current selection the view is only
                // deactivated.
                if (this.currentNestdet != null)
                {
                    try
                    {
                        Thread thread = new Thread(new ParameterizedThreadStart(this.LoadCompositionGraphics));
                        // Activate runs on this thread before the worker starts, so the control is
                        // already set up for part previews when the worker calls Invoke. An
                        // exception from Activate or Start is caught and ignored, and the caption
                        // set above stays.
                        this.previewControl.Activate(ManagerType.NestingPartPreview, true);
                        thread.Start(this.currentNestdet);
                    }
                    catch
                    {
                    }
                }
                else
                {
                    this.previewControl.Deactivate();
                }
            }
            else
            {
                this.previewControl.Deactivate();
            }
        }
        #endregion

        #region Method:void UpdateImbricationInfos()
        /// <summary>
        /// update infos
        /// </summary>
        private void UpdateImbricationInfos()
        {
            this.mainDockPanel.Text = Traduction.TradWord("图形预览") + " [" + Traduction.TradWord("重要性 显示") + "]";
            if (this.mainDockPanel.DockItem.Visible)
            {
                // The thread is created before the null check but started only for a Linear or
                // Plate nesting.
                Thread thread = new Thread(new ParameterizedThreadStart(this.LoadImbricationGraphics));
                if (this.currentBarNode != null)
                {
                    try
                    {
                        // For example, a Linear node activates the bar nesting preview and a Plate
                        // node the plate nesting preview. Any other NestingType deactivates the
                        // view, and the created thread is never started.
                        switch (this.currentBarNode.NestingType)
                        {
                            case NestingType.Linear:
                                this.previewControl.Activate(ManagerType.BarNestingPreview, true);
                                thread.Start(this.currentBarNode);
                                break;
                            case NestingType.Plate:
                                this.previewControl.Activate(ManagerType.PlateNestingPreview, true);
                                thread.Start(this.currentBarNode);
                                break;
                            default:
                                this.previewControl.Deactivate();
                                break;
                        }
                    }
                    catch
                    {
                    }
                }
                else
                {
                    this.previewControl.Deactivate();
                }
            }
            else
            {
                this.previewControl.Deactivate();
            }
        }
        #endregion

        #region Method:void LoadCompositionGraphics(object)
        /// <summary>
        /// update 2d preview control
        /// </summary>
        private void LoadCompositionGraphics(object value)
        {
            GraphicsObject lp = null;
            // The worker's culture is set to Variables.Culture so that culture-dependent work on
            // this thread follows the application setting. Every exception is caught, so a failed
            // load ends the thread quietly instead of escaping as an unhandled thread exception.
            try
            {
                // set thread culture
                Thread.CurrentThread.CurrentCulture = Variables.Culture;
                // Only a Nestdet_Row is handled; any other argument returns without touching the
                // control.
                if (value != null && value is Nestdet_Row)
                {
                    if (this.previewControl != null)
                    {
                        Nestdet_Row bi = (Nestdet_Row)value;
                        lp = bi.Graphics;
                        // Representation options are chosen from the row's profile category,
                        // mapped to a profile section, before the graphics are sent, so the
                        // picture is drawn with options for that profile.
                        this.previewControl.Options.RepresentationOptions = this.representation2DOptions.GetByProfil(bi.PRF_CAT.ToProfileSection());
                        // This runs on a worker thread, so the graphics are passed to previewControl through
                        // Invoke to apply them on the control's own thread; helper is the delegate
                        // that is run there.
                        this.previewControl.Invoke(this.helper, lp);
                    }
                }
            }
            catch
            {
            }
        }
        #endregion

        #region Method:void LoadImbricationGraphics(object)
        /// <summary>
        /// update 2d/3d representation view control
        /// </summary>
        private void LoadImbricationGraphics(object value)
        {
            GraphicsObject lp = null;
            // As in the composition path, the culture is set and every exception is caught, so a
            // failed lookup ends the thread without effect beyond what has already been applied.
            try
            {
                // set thread culture
                Thread.CurrentThread.CurrentCulture = Variables.Culture;
                if (value != null && value is NodeBarreTole)
                {
                    // If the node has no NestbarRow, lp stays null, but the Invoke below still
                    // runs and passes null.
                    NestBar_Row myNestbarRow = ((NodeBarreTole)value).NestbarRow;
                    if (myNestbarRow != null)
                    {
                        lp = myNestbarRow.Graphics;
                        // Options change only when the row carries a stock id. The stock table is
                        // fetched by that id, and the first row's profile category picks the
                        // options; an empty table leaves the current options in place.
                        if (!myNestbarRow.NST_ID.IsNullOrDbNull())
                        {
                            Neststk_Table x = Neststk_Factory.GetById(myNestbarRow.NST_ID.ToInt32());
                            if (x.Count > 0)
                            {
                                Neststk_Row bi = x[0];
                                // Unlike the composition path, this runs without checking previewControl for
                                // null and relies on the catch below to absorb the exception.
                                this.previewControl.Options.RepresentationOptions = this.representation2DOptions.GetByProfil(bi.PRF_CAT.ToProfileSection());
                            }
                        }
                    }
                    // The graphics are sent whether or not the representation options were updated
                    // above.
                    if (this.previewControl != null)
                    {
                        this.previewControl.Invoke(this.helper, lp);
                    }
                }
            }
            catch
            {
            }
        }
        #endregion

        #region Method:void SetPreviewGraphics(GraphicsObject)
        /// <summary>
        /// update control
        /// </summary>
        private void SetPreviewGraphics(GraphicsObject graphics)
        {
            try
            {
                // A null graphics object leaves the current picture in place rather than clearing
                // the view, and a failure while assigning is ignored.
                if (graphics != null)
                {
                    this.previewControl.Graphics = graphics;
                }
            }
            catch
            {
            }
        }
        #endregion
        #endregion

        #region 方法:void LoadViewConfiguration()


        #region Method:void LoadViewConfiguration()
        /// <summary>
        /// load configuration
        /// </summary>
        private void LoadViewConfiguration()
        {
            if (this.previewControl != null)
            {
                // This is the same attribute key that SaveViewConfiguration writes. The stored
                // value passes through aabu before use, and a null or empty result leaves the
                // view's current configuration unchanged.
                string newValue = SpConfiguration.GetAttribute("Cnf_ImbricationView_LoadConfiguration", true);
                newValue = aabu(newValue);
                if (!string.IsNullOrEmpty(newValue))
                {
                    try
                    {
                        // A configuration string the control cannot load is ignored, and the view
                        // keeps its defaults.
                        this.previewControl.LoadConfiguration(newValue);
                    }
                    catch
                    {
                    }
                }
            }
        }
        #endregion

        #endregion

        #region 方法:void SaveViewConfiguration()


        #region Method:void SaveViewConfiguration()
        /// <summary>
        /// save configuration
        /// </summary>
        private void SaveViewConfiguration()
        {
            if (this.previewControl != null)
            {
                // The configuration is read while the view is still active, then the view is
                // deactivated. The string is stored under the key that LoadViewConfiguration
                // reads, so the next load restores this layout.
                string configuration = this.previewControl.GetConfiguration();
                this.previewControl.Deactivate();
                SpConfiguration.SetAttribute("Cnf_ImbricationView_LoadConfiguration", configuration, true);
            }
        }
        #endregion

        #endregion

        #region 事件:void OnIgnoredEvent(object,EventArgs)

        #region Event:void OnIgnoredEvent(object,EventArgs)
        /// <summary>
        /// Empty handler: subscribing it to an event makes that event do nothing.
        /// </summary>
        private void OnIgnoredEvent(object sender, System.EventArgs e)
        {
        }
        #endregion

        #endregion
    }

    #endregion
}
