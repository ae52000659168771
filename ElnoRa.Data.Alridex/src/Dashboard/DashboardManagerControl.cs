/*
 * Shows one tab per dashboard row on a tab strip and raises Completed once every dashboard has
 * finished loading. LoadDashBoards tears down the previous tabs and controls, then reads all
 * dashboard rows. For each row it creates a DashboardControl, attaches it to a new tab and starts
 * its load. _loadingcomplete holds the ids of dashboards that have not reported yet, and each
 * dashboard's Completed removes its id from it. Switching tabs closes any open gadget settings
 * panel through CurrentGadgetSetting.
 */
using DevComponents.DotNetBar;
using NormeLin.Plm.Analysis.Dashboard;
using Jalvavel.Processes;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.UI;
using NormeLin;

namespace ElnoRa.Data.Alridex.Dashboard
{
    public class DashboardManagerControl : SpUserControl
    {
        /// <summary>
        /// The gadget control which the setting panel is openend. When
        /// this panel is closed, this field is going to be null
        /// </summary>
        internal GadgetControl CurrentGadgetSetting
        {
            get => _currentGadgetSetting;

            set
            {
                // Assigning the same gadget does nothing. Otherwise the previous gadget's settings
                // panel is closed before the field is replaced. The new gadget's SettingIsOpen is
                // left untouched.
                if (_currentGadgetSetting == value) return;
                if (_currentGadgetSetting != null)
                    _currentGadgetSetting.SettingIsOpen = false;

                _currentGadgetSetting = value;
            }
        }

        /// <summary>
        /// Holds the dashboard server model
        /// </summary>
        internal IDashboardData Data { get { return _data; } }

        /// <summary>
        /// This is the live list. It is null before the first load and again after
        /// CleanDasboardControls.
        /// </summary>
        internal List<DashboardControl> DashboardCollection { get { return _dashboardControls; } }

        /// <summary>
        /// Stays -1 until LoadDashBoards stores its argument, which is then passed to each
        /// dashboard's LoadDashboard.
        /// </summary>
        private int _cpyId = -1;
        public DashboardManagerControl()
        {
            this.InitializeComponent();
        }

        public void LoadDashBoards(int cpyId, bool forceDefault = false)
        {
            // Guards against re-entry, e.g. from a handler raised during loading. The flag is
            // cleared in the finally block, also when loading throws.
            if (_isloading == true) throw new InvalidOperationException(_isloading.ToString() + " ==> Loading is in progress");
            _cpyId = cpyId;
            _isloading = true;
            bool updating = false;
            try
            {
            // The default dashboard is created before DashboardData.GetAll, so the read includes
            // it. AdjustTabSelection detaches the tab-change handlers before clearing the tabs,
            // which keeps them from firing on the old tabs. They are reattached just below, so
            // each load leaves exactly one subscription of each.
            Dashboard_Factory.CreateDefaultDashboard(forceDefault);
            this.AdjustTabSelection();
            this.CleanDasboardControls();
            _data = DashboardData.GetAll();
            _dashboardControls = new List<DashboardControl>();
            _loadingcomplete = new List<int>();
            _stripTab.SelectedTabChanging += this._stripTab_SelectedTabChanging;
            _stripTab.SelectedTabChanged += this._stripTab_SelectedTabChanged;
            // The updating flag records that BeginUpdate ran, so the finally block calls EndUpdate
            // only in that case.
            _stripTab.BeginUpdate();
            updating = true;
            var drTab = this.Data.DashboardTable.SelectDataRows(string.Empty, "DSH_ID ASC");
            // Rows come id ascending (plm_dashboard holds no ordinal) but are walked backwards while
            // each tab is inserted at index 0, so the tabs end up in id order. Example: ids 1,2,3
            // are inserted as 3, then 2, then 1, giving tabs 1,2,3.
            for (int i = drTab.Length - 1; i >= 0; i--)
            {
                // Each tab needs _dashboardControls to be non-null, which the list created above
                // ensures.
                var rec = (Dashboard_Row)drTab[i].ToSpRow();
                AddTabCadDashboard(rec);

            }



            if (_dashboardControls?.Count > 0)
            {

                // The pending set is filled with every dashboard id before any LoadDashboard
                // starts. A dashboard that completes at once therefore removes its id from a full
                // set and cannot empty it early. Example: ids 1,2,3 need three callbacks before
                // the manager raises Completed. With no dashboards the set stays empty and
                // Completed is never raised.
                _loadingcomplete = new List<int>(_dashboardControls.Select(dsh => dsh.DashboardRow.DSH_ID.ToInt32()));
                //sets the compléted event handler
                foreach (DashboardControl dashboardCtrl in _dashboardControls)
                {
                    // AddTabCadDashboard already subscribed this handler; it is removed first so
                    // each dashboard is subscribed once.
                    dashboardCtrl.Completed -= _CadDashboardControl_Completed;
                    dashboardCtrl.Completed += _CadDashboardControl_Completed;
                    dashboardCtrl.LoadDashboard(_cpyId);//loads the data engine for dashboard
                }
            }

            // Tab 0 holds the lowest dashboard id because of the insertion order above.
            if (_stripTab.Tabs.Count > 0)
                _stripTab.SelectedTab = _stripTab.Tabs[0];
            }
            finally
            {
                if (updating)
                    _stripTab.EndUpdate();
                _isloading = false;
            }
        }
        /// <summary>
        /// Changes the gadget settings
        /// </summary>
        public void UpdateGadget()
        {
            // This needs a prior LoadDashBoards; after cleanup or Dispose the list is null and
            // this throws. The pending set is refilled so that Completed is raised again once
            // every dashboard has reported after its update.
            if (_dashboardControls == null) throw new InvalidOperationException("_dashboardControls da cannot be null");
            _loadingcomplete = new List<int>(_dashboardControls.Select(dshCtrl => dshCtrl.DashboardRow.DSH_ID.ToInt32()));
            foreach (DashboardControl dashboardCtrl in _dashboardControls)
            {
                dashboardCtrl.UpdateGadget();
            }
        }
        public void CancelLoad()
        {
            // Forwards the cancel to each dashboard and does nothing before the first load. The
            // pending set is left as it is.
            Console.WriteLine("CancelLoad selected");
            if (_dashboardControls != null)
                foreach (DashboardControl dashboardCtrl in _dashboardControls)
                {
                    dashboardCtrl.CancelLoad();
                }
        }

        /// <summary>
        /// The control is attached to the tab and also stored in its Tag, which
        /// _stripTab_SelectedTabChanging reads back. Throws ArgumentNullException for a null row.
        /// </summary>
        private void AddTabCadDashboard(Dashboard_Row dashboardRow)
        {
            if (dashboardRow == null)
                throw new ArgumentNullException();
            var cadDashboardControl = new DashboardControl(this, dashboardRow);
            // 
            // cadDashboardControl
            // 
            cadDashboardControl.Dock = DockStyle.Fill;
            cadDashboardControl.Name = string.Format("cadDashboardControl{0}", dashboardRow.DSH_ID);
            cadDashboardControl.Location = new System.Drawing.Point(183, 1);
            cadDashboardControl.Size = new System.Drawing.Size(561, 501);
            cadDashboardControl.TabIndex = 3;
            cadDashboardControl.Completed += _CadDashboardControl_Completed;

            this._panelEx1.Controls.Add(cadDashboardControl);
            // Moves the new control to child index 0, the front of the panel's z-order.
            this._panelEx1.Controls.SetChildIndex(cadDashboardControl, 0);
            var dashBordTab = new SuperTabItem();
            // 
            // superTabItem1
            // 
            dashBordTab.AttachedControl = cadDashboardControl;
            dashBordTab.Name = string.Format("SuperTabDashboard{0}", dashboardRow.DSH_ID);
            dashBordTab.Text = dashboardRow.DSH_NAM.ToString().Trim();
            dashBordTab.GlobalItem = false;
            dashBordTab.Tag = cadDashboardControl;
            dashBordTab.ImageIndex = 0;
            _stripTab.Tabs.Insert(0, dashBordTab);
            _dashboardControls.Add(cadDashboardControl);
        }

        private void _CadDashboardControl_Completed(object sender, CompletedEventArgs e)
        {
            // The sender is cast straight to DashboardControl, and its DSH_ID is the key into the
            // pending set.
            int key = ((DashboardControl)sender).DashboardRow.DSH_ID.ToInt32();
            if (_loadingcomplete != null)
            {
                // An id that is not in the set, such as a second callback for the same dashboard,
                // is ignored.
                if (_loadingcomplete.Contains(key))
                    _loadingcomplete.Remove(key);
            }

            // When _loadingcomplete is null, after cleanup, this comparison is false and no event
            // is raised. The event is raised each time the set is found empty.
            if (_loadingcomplete?.Count == 0)
            {
                if (Completed != null)
                    Completed(this, new CompletedEventArgs((string)null));
            }
        }

        /// <summary>
        /// Copies the outgoing dashboard's size onto the incoming one before the switch. Either
        /// side is skipped if its tab carries no DashboardControl.
        /// </summary>
        private void _stripTab_SelectedTabChanging(object sender, SuperTabStripSelectedTabChangingEventArgs e)
        {
            if (e.NewValue != null)
            {
                DashboardControl currentCadDashboard = e.NewValue.Tag as DashboardControl;
                if (currentCadDashboard != null)
                {

                    if (e.OldValue != null)
                    {
                        DashboardControl previousCadDashboard = e.OldValue.Tag as DashboardControl;
                        if (previousCadDashboard != null)
                        {
                            currentCadDashboard.Size = previousCadDashboard.Size;

                        }
                    }

                }
            }
        }

        private void _stripTab_SelectedTabChanged(object sender, SuperTabStripSelectedTabChangedEventArgs e)
        {
            // Changing tab closes the settings panel of whichever gadget had it open and clears
            // the reference.
            if (CurrentGadgetSetting != null)
            {
                CurrentGadgetSetting.SettingIsOpen = false;
                CurrentGadgetSetting = null;
            }
        }
        /// <summary>
        /// Disposing the Dashboards; Deleting datasource contents   
        /// </summary>
        private void CleanDasboardControls()
        {
            // Each control is unsubscribed before it is disposed, so a disposed dashboard cannot
            // call back into this manager. Entries that are null or already disposed are skipped.
            if (DashboardCollection != null)
            {
                for (int i = 0; i < DashboardCollection.Count; i++)
                {
                    var dashboardCtrl = DashboardCollection[i];
                    if (dashboardCtrl != null)
                    {
                        if (!dashboardCtrl.IsDisposed)
                        {
                            dashboardCtrl.Completed -= this._CadDashboardControl_Completed;
                            dashboardCtrl.Dispose();
                        }
                    }
                }
                _dashboardControls = null;
            }
            // The pending set is cleared even when there was no list to dispose.
            _loadingcomplete = null;
        }

        /// <summary>
        /// Remove/Delete selected items from the Supertab
        /// </summary>
        private void AdjustTabSelection()
        {
            if (_stripTab != null)
            {
                // The handlers must come off before Tabs.Clear, or clearing would raise the
                // tab-change events.
                _stripTab.SelectedTabChanging -= this._stripTab_SelectedTabChanging;//Turn-off the event handlers
                _stripTab.SelectedTabChanged -= this._stripTab_SelectedTabChanged;//Turn-off the event handlers
                _stripTab.Tabs.Clear();
            }
        }

        #region Component Dsginer Generated Code
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Tab handlers and dashboards are torn down whatever the value of disposing; only
            // components depends on it.
            this.AdjustTabSelection();
            this.CleanDasboardControls();

            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
            // These fields are released after base.Dispose has run.
            _currentGadgetSetting = null;
            _data = null;
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DashboardManagerControl));
            this._panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this._stripTab = new DevComponents.DotNetBar.SuperTabStrip();
            this._imageList = new System.Windows.Forms.ImageList(this.components);
            this._panelEx1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._stripTab)).BeginInit();
            this.SuspendLayout();
            // 
            // _panelEx1
            this._panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this._panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this._panelEx1.Controls.Add(this._stripTab);
            this._panelEx1.Dock = DockStyle.Fill;
            this._panelEx1.Location = new System.Drawing.Point(0, 0);
            this._panelEx1.Name = "_panelEx1";
            this._panelEx1.Padding = new System.Windows.Forms.Padding(1);
            this._panelEx1.Size = new System.Drawing.Size(745, 503);
            this._panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this._panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this._panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this._panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this._panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this._panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this._panelEx1.Style.GradientAngle = 90;
            this._panelEx1.TabIndex = 2;
           
            // 
            // _stripTab
            // 
            this._stripTab.AutoSelectAttachedControl = false;
            this._stripTab.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this._stripTab.ContainerControlProcessDialogKey = true;
            this._stripTab.ControlBox.CloseBox.Name = "";
            // 
            // 
            // 
            this._stripTab.ControlBox.MenuBox.Name = "";
            this._stripTab.ControlBox.Name = "";
            this._stripTab.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this._stripTab.ControlBox.MenuBox,
            this._stripTab.ControlBox.CloseBox});
            this._stripTab.Dock = DockStyle.Top;
            this._stripTab.ImageList = this._imageList;
            this._stripTab.Images = this._imageList;
            this._stripTab.Location = new System.Drawing.Point(1, 1);
            this._stripTab.Name = "_stripTab";
            this._stripTab.ReorderTabsEnabled = false;
            this._stripTab.SelectedTabFont = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            this._stripTab.SelectedTabIndex = -1;
            this._stripTab.Size = new System.Drawing.Size(743, 10);
            this._stripTab.TabCloseButtonHot = null;
            this._stripTab.TabFont = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._stripTab.TabIndex = 0;
            this._stripTab.Text = "superTabStrip1";
            // 
            // _imageList
            // 
            this._imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_imageList.ImageStream")));
            this._imageList.TransparentColor = System.Drawing.Color.Transparent;
            this._imageList.Images.SetKeyName(0, "New.gif");
            // 
            // CadDashboardManagerControl
            // 
            this.Controls.Add(this._panelEx1);
            this.Name = "CadDashboardManagerControl";
            this.Size = new System.Drawing.Size(745, 503); 
            this._panelEx1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._stripTab)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private PanelEx _panelEx1;
        private ImageList _imageList;
        private SuperTabStrip _stripTab;
        public event CompletedEventHandler Completed;

        /// <summary>
        /// Set only while LoadDashBoards runs and cleared in its finally block.
        /// </summary>
        private bool _isloading = false;
        private List<DashboardControl> _dashboardControls;
        /// <summary>
        /// Ids of dashboards whose Completed has not yet arrived. Null between cleanup and the next
        /// load.
        /// </summary>
        private List<int> _loadingcomplete;
        private GadgetControl _currentGadgetSetting;
        private IDashboardData _data;
        private IContainer components;
    }


}
