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

    #region FormImbricationManager

    public sealed partial class FormImbricationManager : FormStandardManager<FormImbrication>
    {
        #region 控件

        #region 方法:Control GetExplorerNestDorrevik()

        /// <summary>
        /// Creates the explorer lazily on first call and caches it in ztv, so later calls return
        /// the same control and its handlers are attached only once.
        /// </summary>
        private System.Windows.Forms.Control GetExplorerNestDorrevik()
        {
            if (this.ztv == null)
            {
                this.ztv = new ElnoRa.Data.Alridex.DbTvMefExplorer();
                // explorerNestDorrevik
                this.ztv.NodeDoubleClick += (s, e) => this.zzp(s, e);
                this.ztv.SelectionChanged += (s, e) => this.zzo(s, e);
                this.ztv.Dock = System.Windows.Forms.DockStyle.Fill;
                this.ztv.Name = "explorerNestDorrevik";
            }
            return this.ztv;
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
            this.ztw.SetVisibility(visible);
            this.UpdatePreviewInfos();
            // The dock bar layout is recalculated after the visibility and title change so the bar
            // resizes to fit the new content.
            base.GetBarManager().GetItemBar(this.ztw.DockItem).RecalcLayout();
        }
        #endregion

        #region Method:void SetToolVisibility(bool)
        /// <summary>
        /// update tool control
        /// </summary>
        private void SetToolVisibility(bool visible)
        {
            this.ztx.SetVisibility(visible);
            base.GetBarManager().GetItemBar(this.ztx.DockItem).RecalcLayout();
        }
        #endregion

        #region Method:void UpdatePreviewInfos()
        /// <summary>
        /// update infos
        /// </summary>
        private void UpdatePreviewInfos()
        {
            if (this.ztu != null)
            {
                // Always sets the default title and deactivates the view first, so a level with no
                // preview of its own keeps that state; the Mef level returns right after this.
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
                    this.ztw.Text = Traduction.TradWord("没有特定显示");
                    this.ztu.Deactivate();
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
            this.ztw.Text = Traduction.TradWord("板件");
            this.ztu.Deactivate();
        }
        #endregion

        #region Method:void UpdateCompositionInfos()
        /// <summary>
        /// update infos
        /// </summary>
        private void UpdateCompositionInfos()
        {
            this.ztw.Text = Traduction.TradWord("拼装") + " [ " + Traduction.TradWord("显示") + " ]";
            // Loading runs only while the preview dock is visible, so a hidden panel never starts
            // a load thread.
            if (this.ztw.DockItem.Visible)
            {
                // zsp is passed as the thread argument; with no current selection the view is only
                // deactivated.
                if (this.zsp != null)
                {
                    try
                    {
                        Thread thread = new Thread(new ParameterizedThreadStart(this.LoadCompositionGraphics));
                        // The view is activated with the selection manager before the worker
                        // starts, so it is ready when the loaded graphics arrive through Invoke.
                        this.ztu.Activate(ManagerType.SelectionManager, true);
                        thread.Start(this.zsp);
                    }
                    catch
                    {
                    }
                }
                else
                {
                    this.ztu.Deactivate();
                }
            }
            else
            {
                this.ztu.Deactivate();
            }
        }
        #endregion

        #region Method:void UpdateImbricationInfos()
        /// <summary>
        /// update infos
        /// </summary>
        private void UpdateImbricationInfos()
        {
            this.ztw.Text = Traduction.TradWord("图形预览") + " [" + Traduction.TradWord("重要性 显示") + "]";
            if (this.ztw.DockItem.Visible)
            {
                // The thread is created before the nesting type is known but started only for
                // Linear or Plan; for any other type it is never started.
                Thread thread = new Thread(new ParameterizedThreadStart(this.LoadImbricationGraphics));
                if (this.zsz != null)
                {
                    try
                    {
                        switch (this.zsz.NestingType)
                        {
                            case NestingType.Linear:
                                // The manager depends on the nesting type: Linear uses the
                                // representation manager and Plan uses the plan representation
                                // manager.
                                this.ztu.Activate(ManagerType.RepresentationManager, true);
                                thread.Start(this.zsz);
                                break;
                            case NestingType.Plan:
                                this.ztu.Activate(ManagerType.PlanRepresentationManager, true);
                                thread.Start(this.zsz);
                                break;
                            default:
                                this.ztu.Deactivate();
                                break;
                        }
                    }
                    catch
                    {
                    }
                }
                else
                {
                    this.ztu.Deactivate();
                }
            }
            else
            {
                this.ztu.Deactivate();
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
            try
            {
                // set thread culture
                Thread.CurrentThread.CurrentCulture = Variables.Culture;
                if (value != null && value is Nestdet_Row)
                {
                    if (this.ztu != null)
                    {
                        Nestdet_Row bi = (Nestdet_Row)value;
                        lp = bi.Graphics;
                        this.ztu.Options.RepresentationOptions = this.zuu.GetByProfil(bi.PRF_CAT.ToProfileSection());
                        // This runs on a worker thread, so the graphics are passed to ztu through
                        // Invoke to apply them on the control's own thread; ztt is the delegate
                        // that is run there.
                        this.ztu.Invoke(this.ztt, lp);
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
            try
            {
                // set thread culture
                Thread.CurrentThread.CurrentCulture = Variables.Culture;
                if (value != null && value is NodeBarreTole)
                {
                    NestBar_Row myNestbarRow = ((NodeBarreTole)value).NestbarRow;
                    if (myNestbarRow != null)
                    {
                        lp = myNestbarRow.Graphics;
                        // Representation options change only when the bar has a stock id that
                        // resolves to at least one Neststk row; otherwise the previous options
                        // stay.
                        if (!myNestbarRow.NST_ID.IsNullOrDbNull())
                        {
                            Neststk_Table x = Neststk_Factory.GetById(myNestbarRow.NST_ID.ToInt32());
                            if (x.Count > 0)
                            {
                                // Only the first matching row is used to pick the profile section.
                                Neststk_Row bi = x[0];
                                // Unlike the composition path, this runs without checking ztu for
                                // null and relies on the catch below to absorb the exception.
                                this.ztu.Options.RepresentationOptions = this.zuu.GetByProfil(bi.PRF_CAT.ToProfileSection());
                            }
                        }
                    }
                    if (this.ztu != null)
                    {
                        // lp stays null when the node has no NestBar row, and the preview setter
                        // then keeps the previous graphics rather than clearing them.
                        this.ztu.Invoke(this.ztt, lp);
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
                // A null graphics object leaves the current view content unchanged.
                if (graphics != null)
                {
                    this.ztu.Graphics = graphics;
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
            if (this.ztu != null)
            {
                // The setting is read and then passed through aabu; an empty result skips loading,
                // and a configuration the view cannot load is ignored.
                string newValue = SpConfiguration.GetAttribute("Cnf_ImbricationView_LoadConfiguration", true);
                newValue = aabu(newValue);
                if (!string.IsNullOrEmpty(newValue))
                {
                    try
                    {
                        this.ztu.LoadConfiguration(newValue);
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
            if (this.ztu != null)
            {
                // The configuration is read before Deactivate so the saved state matches what the
                // active view was showing.
                string configuration = this.ztu.GetConfiguration();
                this.ztu.Deactivate();
                SpConfiguration.SetAttribute("Cnf_ImbricationView_LoadConfiguration", configuration, true);
            }
        }
        #endregion

        #endregion

        #region 事件:void OnIgnoredEvent(object,EventArgs)

        #region Event:void OnIgnoredEvent(object,EventArgs)
        /// <summary>
        /// Empty handler that can be bound to events which need no response.
        /// </summary>
        private void OnIgnoredEvent(object sender, System.EventArgs e)
        {
        }
        #endregion

        #endregion
    }

    #endregion
}
