/*
 * Shows the live state of one workstation in a tabbed panel, and lets the user release its lock
 * file and open a preview for each bench. Update copies fields from a WorkstationItem into labels,
 * images and tooltips. It also shows the Saw tab only for the one brand and type pair it checks.
 * The lock path and station id that Update keeps in control Tags are what btnUnlockPanel_Click
 * later sends out through FileLockRemoved. AddBenchTab and RemoveBenchTabs grow and shrink the tab
 * strip beyond the two designer tabs, and btn_ShowBench_Click maps the selected tab back to a
 * bench by its label.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using System.Linq;

using NormeLin.Plm.WsBench;

using ValvoNia.Base;
using ValvoNia.Base.Extensions;

using ValvoNia.UI;

using ElnoRa.Data.Alridex.LayoutGamme.ItemList;

using DevComponents.DotNetBar;
using ElnoRa;



namespace Jalvavel.Forms.Plm
{
    /// <summary>
    /// Detail panel for one workstation. Tabs 0 and 1 are always the designer's General and Saw
    /// tabs, and every bench tab is added after them, so bench tabs always start at index 2.
    /// </summary>
    public class SupervisorWsInfoControl : SpUserControl
    {
        #region 
        /// <summary>
        /// Signature of the unlock notification: tag carries the lock file path from lbLockBy.Tag
        /// and wsId the station id text from lbWsName.Tag.
        /// </summary>
        public delegate void FileLockRemovedEvent(object sender, string tag, string wsId);
        /// <summary>
        /// Raised only from btnUnlockPanel_Click; with no subscriber, a click does nothing.
        /// </summary>
        public event FileLockRemovedEvent FileLockRemoved;

        #endregion

        /// <summary>
        /// Owns tiGeneral, tiSaw and ilBookmarkGrid, which are created with it in
        /// InitializeComponent and disposed with it in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private PanelEx pnlMain;
        public PanelEx pnlGeneral;
        internal DevComponents.DotNetBar.Controls.GroupPanel pnlIntitule;
        internal LabelX lbWS;
        internal System.Windows.Forms.PictureBox pbLastElement;
        internal LabelX lbBarLengthLabel;
        internal System.Windows.Forms.PictureBox pbStatus;
        private LabelX lbCheckingProduction;
        private LabelX lbStatus;
        internal ButtonX btnUnlockPanel;
        internal System.Windows.Forms.PictureBox pbCheckingProduction;
        internal LabelX lbBarLength;
        private LabelX lbProgram;
        private LabelX lbEmployee;
        internal LabelX lbProgamName;
        /// <summary>
        /// Text shows who holds the lock, and Tag holds the lock file path that the unlock button
        /// sends.
        /// </summary>
        internal LabelX lbLockBy;
        /// <summary>
        /// Tag holds the station id as an int set by Update, or null after Update is given null.
        /// </summary>
        internal LabelX lbWsName;
        private LabelX lbLock;
        internal LabelX lbLastElementName;
        internal LabelX lbCheckingProductionState;
        private LabelX lbAlarm;
        internal LabelX lbFeedbackInfo;
        internal System.Windows.Forms.PictureBox pbAlarm;
        internal LabelX lbAlarmDesc;
        internal LabelX lbFeedback;
        private LabelX lbLastElement;
        internal LabelX lbEmployeeName;
        public TabStrip tsGeneral;
        internal DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
        internal LabelX lbBladeLife;
        private LabelX lbBladeAlarmLimit;
        internal LabelX lbBladeMaxLifeValue;
        internal LabelX lbBladeLifeValue;
        private LabelX lbBladeMaxLife;
        internal LabelX lbBladeAlarmLimitValue;
        private LabelX lbMaterial;
        internal LabelX lbMaterialName;
        private LabelX lbProfile;
        internal LabelX lbProfileName;
        internal TabItem tiGeneral;
        /// <summary>
        /// Hidden by default and made visible only by Update for a station whose brand reads 0 and
        /// type reads 3.
        /// </summary>
        internal TabItem tiSaw;
        private LabelX lbBladeForwardSpeed;
        internal PanelEx pnlSaw;
        private LabelX lbDrawing;
        internal LabelX lbDrawingName;
        private LabelX lbProject;
        internal LabelX lbProjectName;
        internal LabelX lbAssemblyName;
        internal LabelX lbAssembly;
        internal LabelX lbPartName;
        internal LabelX lbPart;
        internal LabelX lbBundleName;
        internal LabelX lbBundle;
        internal LabelX lbBladeForwardSpeedValue;
        internal LabelX lbFeedrateSpeedValue;
        private LabelX lbFeedrateSpeed;
        internal LabelX lbBladeRotationSpeedValue;
        private LabelX lbBladeRotationSpeed;
        private PanelEx pnlSawInfo;
        private PanelEx pnlSawScroll;
        private PanelEx pnlGeneralInfo;
        private PanelEx pnlGeneralScroll;
        internal LabelX lbCapacityValue;
        private LabelX lbCapacity;
        /// <summary>
        /// Despite the names, this is the fixed caption and lbPlateThicknessLabel holds the value;
        /// lbBarLength and lbBarLengthLabel follow the same pattern.
        /// </summary>
        internal LabelX lbPlateThickness;
        internal LabelX lbPlateThicknessLabel;
        /// <summary>
        /// Fixed caption for the plate width row, whose value sits in lbPlateWidthLabel.
        /// </summary>
        internal LabelX labelX1;
        internal LabelX lbPlateWidthLabel;
        /// <summary>
        /// Hosts pnlGeneral, pnlSaw and every bench grid, all docked Fill; each tab's
        /// AttachedControl ties it to one of them.
        /// </summary>
        private PanelEx pnlData;
        /// <summary>
        /// Holds the icon given to bench tabs, under the key that AddBenchTab reads.
        /// </summary>
        internal System.Windows.Forms.ImageList ilBookmarkGrid;

        /// <summary>
        /// Benches registered by AddBenchTab, at most one per WSB_ID and WS_ID pair, searched by
        /// btn_ShowBench_Click. RemoveBenchTabs clears only tabs, so entries stay here after their
        /// tabs are gone.
        /// </summary>
        List<WsBench_Row> benches = new List<WsBench_Row>();

        public SupervisorWsInfoControl()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Fills every field from the given workstation. A null item clears all fields and hides
        /// the Saw tab, so a reused panel never shows an earlier station's data.
        /// </summary>
        internal void Update(WorkstationItem workstationItem, SuperTooltip superTooltip)
        {
            if (workstationItem == null)
            {
                lbWsName.Tag = null;

                pbStatus.Image = null;

                lbProgamName.Text = string.Empty;
                lbAssemblyName.Text = string.Empty;
                lbPartName.Text = string.Empty;
                pbCheckingProduction.Image = null;
                lbCheckingProductionState.Text = string.Empty;

                // An empty Tag makes btnUnlockPanel_Click return without raising the event, and
                // the button is hidden as well.
                lbLockBy.Tag = String.Empty;
                btnUnlockPanel.Visible = false;

                lbFeedbackInfo.Text = string.Empty;
                pbAlarm.Image = null;
                lbAlarmDesc.Text = string.Empty;
                lbLockBy.Text = string.Empty;

                lbWsName.Text = string.Empty;
                lbFeedbackInfo.Text = string.Empty;


                lbEmployeeName.Text = string.Empty;
                pbLastElement.Image = null;

                lbProjectName.Text = string.Empty;
                lbDrawingName.Text = string.Empty;

                lbLastElementName.Text = string.Empty;
                lbCapacityValue.Text = string.Empty;
                lbProfileName.Text = string.Empty;

                lbPlateWidthLabel.Text = string.Empty;
                lbPlateThicknessLabel.Text = string.Empty;

                lbMaterialName.Text = string.Empty;
                lbBarLengthLabel.Text = string.Empty;

                lbBundleName.Text = string.Empty;
                pbAlarm.Image = null;


                // With no station there is no saw data, so the Saw tab is hidden whatever it
                // showed before.
                tiSaw.Visible = false;

                return;
            }

            #region  informations générales

            lbWsName.Text = workstationItem.WorkstationViewRow.WS_NAM.ToString();

            // The Tag keeps the station id for the unlock event. A value that does not convert is
            // stored as 0.
            lbWsName.Tag = workstationItem.WorkstationViewRow.WS_ID.ToInt32(0);

            pbStatus.Image = workstationItem.WSSupervisorData.StatusImage;

            // DateTime.MinValue stands for no feedback date, and the label is left empty.
            if (workstationItem.WSSupervisorData.FeedbackEndDate != DateTime.MinValue)
            {
                // The date is formatted with the shared culture from ValvoNia.Base.Variables, so
                // its format follows that setting rather than the thread culture.
                lbFeedbackInfo.Text = workstationItem.WSSupervisorData.FeedbackEndDate.ToString(ValvoNia.Base.Variables.Culture);
            }
            else
            {
                lbFeedbackInfo.Text = string.Empty;
            }

            lbProgamName.Text = workstationItem.WSSupervisorData.Program;

            lbProjectName.Text = workstationItem.WSSupervisorData.Project;
            lbDrawingName.Text = workstationItem.WSSupervisorData.Drawing;

            #endregion

            lbProfileName.Text = workstationItem.WSSupervisorData.Profile;
            lbMaterialName.Text = workstationItem.WSSupervisorData.Material;

            lbCapacityValue.Text = workstationItem.WSSupervisorData.CapacityFormatted;

            lbAlarmDesc.Text = workstationItem.WSSupervisorData.Alarm;
            pbAlarm.Image = workstationItem.WSSupervisorData.AlarmImage;

            // These replace the designer's "-" placeholder. After a null Update they are empty,
            // not "-".
            lbPlateWidthLabel.Text = workstationItem.WSSupervisorData.PlateWidthLabel;
            lbPlateThicknessLabel.Text = workstationItem.WSSupervisorData.PlateThicknessLabel;

            lbAssemblyName.Text = workstationItem.WSSupervisorData.Assembly;
            lbBarLengthLabel.Text = workstationItem.WSSupervisorData.BarLengthLabel;

            lbPartName.Text = workstationItem.WSSupervisorData.Part;
            lbDrawingName.Text = workstationItem.WSSupervisorData.Drawing;

            lbProjectName.Text = workstationItem.WSSupervisorData.Project;
            // Tooltips are always set or cleared, so a tooltip left by the previously shown
            // station does not stay on these controls.
            if (workstationItem.WSSupervisorData.AlarmTooltip != string.Empty)
            {
                // One SuperTooltipInfo is shared by the text label and the icon, so hovering
                // either one shows the same body.
                SuperTooltipInfo info = new SuperTooltipInfo();
                info.BodyText = workstationItem.WSSupervisorData.AlarmTooltip;

                superTooltip.SetSuperTooltip(lbAlarmDesc, info);
                superTooltip.SetSuperTooltip(pbAlarm, info);
            }
            else
            {
                superTooltip.SetSuperTooltip(lbAlarmDesc, null);
                superTooltip.SetSuperTooltip(pbAlarm, null);
            }


            lbBundleName.Text = workstationItem.WSSupervisorData.Bundle;

            // Text and Tag are set together so the visible owner and the path the button sends
            // always belong to the same station.
            lbLockBy.Text = workstationItem.WSSupervisorData.LockFileLocked;
            lbLockBy.Tag = workstationItem.WSSupervisorData.LockFilePath;
            // The lock path is kept in the Tag so the click handler can send it. The button shows
            // only when a path is present.
            btnUnlockPanel.Visible = workstationItem.WSSupervisorData.LockFilePath != string.Empty;

            lbEmployeeName.Text = workstationItem.WSSupervisorData.Employee;

            // The state label shows the tooltip text itself, next to the matching image.
            pbCheckingProduction.Image = workstationItem.WSSupervisorData.CheckingProductionImage;
            lbCheckingProductionState.Text = workstationItem.WSSupervisorData.CheckingProductionTooltip;

            pbLastElement.Image = workstationItem.WSSupervisorData.LastElementImage;
            lbLastElementName.Text = workstationItem.WSSupervisorData.LastElement;

            // Unlike the alarm check above, whitespace counts as empty here. For example, a
            // tooltip of two spaces removes the tooltip rather than showing a blank one.
            if (workstationItem.WSSupervisorData.LastElementTooltip.Trim().Length > 0)
            {
                SuperTooltipInfo info = new SuperTooltipInfo();
                info.BodyText = workstationItem.WSSupervisorData.LastElementTooltip;

                superTooltip.SetSuperTooltip(pbLastElement, info);
                superTooltip.SetSuperTooltip(lbLastElementName, info);
            }
            else
            {
                superTooltip.SetSuperTooltip(pbLastElement, null);
                superTooltip.SetSuperTooltip(lbLastElementName, null);
            }




            // AS512 - Particularité scie COMACCHIO / Scie Niveau 1
            if (workstationItem.WorkstationViewRow.WsRow.WS_BRAND.ToInt32(-1) == 0 && workstationItem.WorkstationViewRow.WS_TYP.ToInt32(-1) == 3)
            {
                // affichage informations de lame
                tiSaw.Visible = true;
                // Green when no warning is raised. With a warning, the colour is orange while life
                // is below max and red from max upward. For example, with max 1000 and a warning
                // raised, life 900 shows orange and life 1000 shows red.
                if (workstationItem.WSSupervisorData.BladeLifeWarning == false)
                {
                    // durée de vie non atteinte : vert
                    lbBladeLifeValue.ForeColor = Color.Green;
                }
                else
                {
                    // durée de vie atteinte ou dépassée : orange ou rouge
                    if( workstationItem.WSSupervisorData.BladeLife < workstationItem.WSSupervisorData.BladeMaxLife)
                    {
                        lbBladeLifeValue.ForeColor = Color.Orange;
                    }
                    else
                    {
                        lbBladeLifeValue.ForeColor = Color.Red;
                    }
                   
                }
                // These strings arrive already formatted. The colour chosen above applies only to
                // lbBladeLifeValue, not to the alarm limit or the max life.
                lbBladeLifeValue.Text = workstationItem.WSSupervisorData.BladeLifeFormatted;
                lbBladeAlarmLimitValue.Text = workstationItem.WSSupervisorData.BladeAlarmLimitFormatted;
                lbBladeMaxLifeValue.Text = workstationItem.WSSupervisorData.BladeMaxLifeFormatted;

                // Unlike the feedback date, these speeds use ToString with no culture argument.
                lbBladeForwardSpeedValue.Text = workstationItem.WSSupervisorData.BladeBladeForwardSpeed.ToString();
                lbBladeRotationSpeedValue.Text = workstationItem.WSSupervisorData.BladeBladeRotationSpeed.ToString();

                // The value and its percent text are joined as "value (percent)"; for example, 120
                // and 80 give "120 (80)".
                lbFeedrateSpeedValue.Text = workstationItem.WSSupervisorData.FeedrateSpeed.ToString() + " (" + workstationItem.WSSupervisorData.FeedrateSpeedPercent + ")";

            }
            else
            {
                // cachage informations de lame
                tiSaw.Visible = false;
            }
        }

        private void btnUnlockPanel_Click(object sender, EventArgs e)
        {
            // The event is raised only when a lock path is stored. It carries the path and the
            // station id kept in lbWsName.Tag.
            if (lbLockBy.Tag != null && lbLockBy.Tag.ToString().Length > 0)
            {
                if(FileLockRemoved != null)
                {
                    // The id comes from lbWsName.Tag, an int boxed by Update, so the subscriber
                    // receives decimal text such as "12".
                    FileLockRemoved(this, lbLockBy.Tag.ToString(), lbWsName.Tag.ToString());
                }
                
            }
        }

        /// <summary>
        /// Opens the bench preview as a modal dialog for the selected tab, using the list bound to
        /// that tab's grid.
        /// </summary>
        private void btn_ShowBench_Click(object sender, EventArgs e)
        {

            // The selected tab decides both the bench and the data. With General or Saw selected
            // no bench matches, unless a bench label is literally "tiGeneral" or "tiSaw".
            DevComponents.DotNetBar.TabItem selectedTab = tsGeneral.SelectedTab;

            WsBench_Row bench=null;
            // If no tab is selected, the preview receives this empty list and a null bench.
            BindingList<WSBenchData> plcData = new BindingList<WSBenchData>();


            if (selectedTab != null)
            {
                // The bench is found by comparing WSB_LIB with the selected tab's Name, the same
                // key AddBenchTab uses. A tab that has no matching bench leaves bench null.
                bench = benches.Where(b => b.WSB_LIB.ToString() == selectedTab.Name).FirstOrDefault();

                SP_DataGridView sp_dataGridView = selectedTab.AttachedControl as SP_DataGridView;
                // The cast gives null while the BindingSource still holds the type set in
                // AddBenchTab. It yields a list only once a BindingList of WSBenchData has been
                // assigned as its DataSource.
                plcData = (sp_dataGridView == null ? null : sp_dataGridView.DataSource as BindingSource).DataSource as BindingList<WSBenchData>;
            }

            // A form shown with ShowDialog is not disposed when it closes, so the using block
            // releases it after the dialog returns.
            using (FormSupervisorBenchPreviewManager fBenchSupervisor = new FormSupervisorBenchPreviewManager(bench, plcData))
            {
                fBenchSupervisor.ShowDialog();
            }
        }

        /// <summary>
        /// Registers a bench and gives it a tab holding a read-only grid, unless a tab with the
        /// same label already exists. A null bench is ignored.
        /// </summary>
        public void AddBenchTab(WsBench_Row bench)
        {
            if(bench != null)
            {
                // A bench counts as already known only when both WSB_ID and WS_ID match. Ids that
                // do not convert both read as 0, so two such rows are treated as duplicates.
                var b = benches.Where(wb => wb.WSB_ID.ToInt32(0) == bench.WSB_ID.ToInt32(0) && wb.WS_ID.ToInt32(0) == bench.WS_ID.ToInt32(0));

                // Only the list is guarded here. The tab search below still runs for a known
                // bench, so calling again with a bench whose tab was removed creates the tab anew.
                if(b == null || b.Count() == 0)
                {
                    benches.Add(bench);
                }

                bool found = false;
                // Tabs are matched by Name, which is the bench's WSB_LIB. Two different benches
                // with the same label therefore share one tab, and the second one gets no grid of
                // its own.
                for(int i = 0; i < tsGeneral.Tabs.Count && !found; i++)
                {
                    found = tsGeneral.Tabs[i].Name == bench.WSB_LIB.ToString();
                }

                if(!found)
                {
                    // Each tab gets its own BindingSource, so filling one grid never changes
                    // another.
                    BindingSource plcp = new BindingSource();
                    // Setting the binding source to a type gives the grid the WSBenchData columns
                    // while it starts with no rows.
                    plcp.DataSource = typeof(WSBenchData);

                    SP_DataGridView plcDataGrid = new SP_DataGridView();

                    //SP_CONTEXT MENU
                    ContextMenuBar contextMenuBar = new ContextMenuBar();
                    // Each bench tab gets its own context menu bar with a single Show bench item.
                    contextMenuBar.DockSide = eDockSide.Top;
                    contextMenuBar.Font = new Font("Segoe UI", 9F);
                    contextMenuBar.IsMaximized = false;
                    contextMenuBar.Location = new Point(99, 10);
                    contextMenuBar.Name = "contextMenuBar";
                    contextMenuBar.Size = new Size(171, 27);
                    contextMenuBar.Stretch = true;
                    contextMenuBar.Style = eDotNetBarStyle.StyleManagerControlled;
                    contextMenuBar.TabIndex = 4;
                    contextMenuBar.TabStop = false;

                    //SP_CONTEXT MENU
                    ButtonItem buttonItemContextMenu = new ButtonItem();
                    buttonItemContextMenu.AutoExpandOnClick = true;
                    //btn_ShowBench
                    ButtonItem buttonItemShowBench = new ButtonItem();
                    buttonItemShowBench.Text = ValvoNia.Base.Traduction.TradWord("Show bench");

                    buttonItemShowBench.Name = "btn_ShowBench";
                    buttonItemShowBench.ImageFixedSize = new Size(16, 14);
                    // The handler ignores which menu raised it and reads tsGeneral.SelectedTab, so
                    // it acts on whatever tab is selected at click time.
                    buttonItemShowBench.Click += new System.EventHandler(this.btn_ShowBench_Click);

                    // The grid's own toolbar is hidden, leaving the context menu as the only way
                    // to open the preview.
                    plcDataGrid.ShowToolBar = false;

                    buttonItemContextMenu.Name = "ButtonItemContextMenu";
                    buttonItemContextMenu.SubItems.AddRange(new BaseItem[] { buttonItemShowBench });
                    contextMenuBar.Items.AddRange(new BaseItem[] { buttonItemContextMenu });

                    plcDataGrid.SP_ContextMenuBar = contextMenuBar;
                    // This name must match buttonItemContextMenu.Name set above, or the grid has
                    // no context menu to open.
                    plcDataGrid.SP_ContextMenuName = "ButtonItemContextMenu";

                    plcDataGrid.Dock = System.Windows.Forms.DockStyle.Fill;
                    plcDataGrid.DataSource = plcp;

                    plcDataGrid.Function = Function.ReadOnlyFunction();

                    // Layout is suspended while the grid and its tab are added, so the panel lays
                    // out once instead of once per change.
                    this.pnlData.SuspendLayout();

                    this.SuspendLayout();

                    // The grid joins pnlData beside pnlGeneral and pnlSaw. RemoveBenchTabs relies
                    // on finding it there again through the tab's AttachedControl.
                    this.pnlData.Controls.Add(plcDataGrid);

                    TabItem plcTabItem = new TabItem();

                    // Name gets the same label as Text because Name is the key used both by the
                    // search loop above and by btn_ShowBench_Click.
                    plcTabItem.Text = bench.WSB_LIB.ToString(string.Empty);
                    plcTabItem.Name = bench.WSB_LIB.ToString(string.Empty);
                    // The key must match the name given to the image in InitializeComponent.
                    plcTabItem.Icon = ilBookmarkGrid.Images["DataMatrix_16x16.png"].ConvertToIco();

                    plcTabItem.AttachedControl = plcDataGrid;

                    // Appending places the new tab after General and Saw, which keeps bench tabs
                    // at index 2 and above, as RemoveBenchTabs expects.
                    tsGeneral.Tabs.Add(plcTabItem);

                    // ResumeLayout(false) does not force a layout pass, so the new grid is laid
                    // out with the panel's next layout.
                    this.pnlData.ResumeLayout(false);

                    this.ResumeLayout(false);
                }
            }
        }

        /// <summary>
        /// Drops every bench tab together with its grid, leaving only General and Saw. Layout is
        /// suspended for the whole loop and the panel is repainted once at the end.
        /// </summary>
        public void RemoveBenchTabs()
        {
            // General is selected before any bench tab is removed, so the strip is never left
            // showing a tab that has been taken away.
            tsGeneral.SelectedTab = tiGeneral;

            this.pnlData.SuspendLayout();

            this.SuspendLayout();

            // Bench tabs always sit after the two designer tabs, so the loop removes from index 2
            // until only General and Saw remain. Changing the designer tab order or count would
            // make this delete the wrong tabs.
            while(tsGeneral.Tabs.Count > 2)
            {
                // The grid is removed from the panel, disposed, detached from its tab, and only
                // then is the tab dropped. Removing the tab first would lose the only reference to
                // the grid and leave it undisposed inside pnlData.
                this.pnlData.Controls.Remove(tsGeneral.Tabs[2].AttachedControl);

                // Disposing the grid frees its handle and data binding; clearing AttachedControl
                // keeps the tab from pointing at a disposed control.
                tsGeneral.Tabs[2].AttachedControl.Dispose();
                tsGeneral.Tabs[2].AttachedControl = null;

                tsGeneral.Tabs.RemoveAt(2);

            }

            this.pnlData.ResumeLayout(false);

            this.ResumeLayout(false);

            // Refresh repaints at once, since the ResumeLayout(false) calls above did not run a
            // layout themselves.
            this.Refresh();
        }

        /// <summary>
        /// Disposes the designer container, which owns the tab items and the image list created
        /// with it, and then the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here. The bench grids still in pnlData are
            // child controls and are released by base.Dispose through pnlMain.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the control tree: pnlMain holds tsGeneral docked Top and pnlData docked Fill.
        /// pnlData holds pnlGeneral and pnlSaw, each wrapping a rounded group panel, an
        /// auto-scrolling panel and an info panel of caption and value labels. pnlData is added to
        /// pnlMain before tsGeneral, so the Fill panel takes the space left below the Top strip.
        /// tiGeneral starts selected and tiSaw starts hidden, matching the state Update restores
        /// for a null item.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SupervisorWsInfoControl));
            this.pnlMain = new PanelEx();
            this.pnlData = new PanelEx();
            this.pnlSaw = new PanelEx();
            this.groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.pnlSawScroll = new PanelEx();
            this.pnlSawInfo = new PanelEx();
            this.lbBladeLife = new LabelX();
            this.lbFeedrateSpeedValue = new LabelX();
            this.lbBladeAlarmLimitValue = new LabelX();
            this.lbFeedrateSpeed = new LabelX();
            this.lbBladeMaxLife = new LabelX();
            this.lbBladeRotationSpeedValue = new LabelX();
            this.lbBladeLifeValue = new LabelX();
            this.lbBladeRotationSpeed = new LabelX();
            this.lbBladeMaxLifeValue = new LabelX();
            this.lbBladeForwardSpeedValue = new LabelX();
            this.lbBladeForwardSpeed = new LabelX();
            this.lbBladeAlarmLimit = new LabelX();
            this.pnlGeneral = new PanelEx();
            this.pnlIntitule = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.pnlGeneralScroll = new PanelEx();
            this.pnlGeneralInfo = new PanelEx();
            this.lbPlateThickness = new LabelX();
            this.lbPlateThicknessLabel = new LabelX();
            this.labelX1 = new LabelX();
            this.lbPlateWidthLabel = new LabelX();
            this.lbCapacityValue = new LabelX();
            this.lbCapacity = new LabelX();
            this.lbWS = new LabelX();
            this.lbBundleName = new LabelX();
            this.lbEmployeeName = new LabelX();
            this.lbBundle = new LabelX();
            this.lbLastElement = new LabelX();
            this.lbDrawing = new LabelX();
            this.lbFeedback = new LabelX();
            this.lbDrawingName = new LabelX();
            this.lbAlarmDesc = new LabelX();
            this.lbProject = new LabelX();
            this.pbAlarm = new System.Windows.Forms.PictureBox();
            this.lbProjectName = new LabelX();
            this.lbFeedbackInfo = new LabelX();
            this.lbAssemblyName = new LabelX();
            this.lbAlarm = new LabelX();
            this.lbAssembly = new LabelX();
            this.lbCheckingProductionState = new LabelX();
            this.lbPartName = new LabelX();
            this.lbLastElementName = new LabelX();
            this.lbPart = new LabelX();
            this.lbLock = new LabelX();
            this.lbMaterial = new LabelX();
            this.lbWsName = new LabelX();
            this.lbMaterialName = new LabelX();
            this.lbLockBy = new LabelX();
            this.lbProfile = new LabelX();
            this.lbProgamName = new LabelX();
            this.lbProfileName = new LabelX();
            this.lbEmployee = new LabelX();
            this.lbProgram = new LabelX();
            this.pbLastElement = new System.Windows.Forms.PictureBox();
            this.lbBarLength = new LabelX();
            this.lbBarLengthLabel = new LabelX();
            this.pbCheckingProduction = new System.Windows.Forms.PictureBox();
            this.pbStatus = new System.Windows.Forms.PictureBox();
            this.btnUnlockPanel = new ButtonX();
            this.lbCheckingProduction = new LabelX();
            this.lbStatus = new LabelX();
            this.tsGeneral = new TabStrip();
            this.tiGeneral = new TabItem(this.components);
            this.tiSaw = new TabItem(this.components);
            this.ilBookmarkGrid = new System.Windows.Forms.ImageList(this.components);
            this.pnlMain.SuspendLayout();
            this.pnlData.SuspendLayout();
            this.pnlSaw.SuspendLayout();
            this.groupPanel1.SuspendLayout();
            this.pnlSawScroll.SuspendLayout();
            this.pnlSawInfo.SuspendLayout();
            this.pnlGeneral.SuspendLayout();
            this.pnlIntitule.SuspendLayout();
            this.pnlGeneralScroll.SuspendLayout();
            this.pnlGeneralInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbAlarm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLastElement)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCheckingProduction)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbStatus)).BeginInit();
            this.tsGeneral.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlMain.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.pnlMain.Controls.Add(this.pnlData);
            this.pnlMain.Controls.Add(this.tsGeneral);
            this.pnlMain.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(406, 657);
            this.pnlMain.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlMain.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.pnlMain.Style.Border = eBorderType.SingleLine;
            this.pnlMain.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.pnlMain.Style.BorderSide = eBorderSide.Left;
            this.pnlMain.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.pnlMain.Style.GradientAngle = 90;
            this.pnlMain.TabIndex = 27;
            // 
            // pnlData
            // 
            this.pnlData.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlData.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.pnlData.Controls.Add(this.pnlSaw);
            this.pnlData.Controls.Add(this.pnlGeneral);
            this.pnlData.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlData.Location = new System.Drawing.Point(0, 37);
            this.pnlData.Name = "pnlData";
            this.pnlData.Size = new System.Drawing.Size(406, 620);
            this.pnlData.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlData.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.pnlData.Style.Border = eBorderType.SingleLine;
            this.pnlData.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.pnlData.Style.BorderSide = ((eBorderSide)((eBorderSide.Left | eBorderSide.Right) | eBorderSide.Bottom));
            this.pnlData.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.pnlData.Style.GradientAngle = 90;
            this.pnlData.TabIndex = 40;
            // 
            // pnlSaw
            // 
            this.pnlSaw.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlSaw.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.pnlSaw.Controls.Add(this.groupPanel1);
            this.pnlSaw.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlSaw.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSaw.Location = new System.Drawing.Point(0, 0);
            this.pnlSaw.Name = "pnlSaw";
            this.pnlSaw.Padding = new System.Windows.Forms.Padding(5);
            this.pnlSaw.Size = new System.Drawing.Size(406, 620);
            this.pnlSaw.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlSaw.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.pnlSaw.Style.Border = eBorderType.SingleLine;
            this.pnlSaw.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.pnlSaw.Style.BorderSide = ((eBorderSide)((eBorderSide.Left | eBorderSide.Right) | eBorderSide.Bottom));
            this.pnlSaw.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.pnlSaw.Style.GradientAngle = 90;
            this.pnlSaw.TabIndex = 32;
            // 
            // groupPanel1
            // 
            this.groupPanel1.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.groupPanel1.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel1.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.groupPanel1.Controls.Add(this.pnlSawScroll);
            this.groupPanel1.DisabledBackColor = System.Drawing.Color.Empty;
            this.groupPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupPanel1.Location = new System.Drawing.Point(5, 5);
            this.groupPanel1.Name = "groupPanel1";
            this.groupPanel1.Padding = new System.Windows.Forms.Padding(15);
            this.groupPanel1.Size = new System.Drawing.Size(396, 610);
            this.groupPanel1.Style.BackColorGradientAngle = 90;
            this.groupPanel1.Style.BorderBottom = eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderBottomWidth = 1;
            this.groupPanel1.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
            this.groupPanel1.Style.BorderLeft = eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderLeftWidth = 1;
            this.groupPanel1.Style.BorderRight = eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderRightWidth = 1;
            this.groupPanel1.Style.BorderTop = eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderTopWidth = 1;
            this.groupPanel1.Style.CornerDiameter = 4;
            this.groupPanel1.Style.CornerType = eCornerType.Rounded;
            this.groupPanel1.Style.TextAlignment = eStyleTextAlignment.Center;
            this.groupPanel1.Style.TextColorSchemePart = eColorSchemePart.PanelText;
            this.groupPanel1.Style.TextLineAlignment = eStyleTextAlignment.Near;
            this.groupPanel1.StyleMouseDown.CornerType = eCornerType.Square;
            this.groupPanel1.StyleMouseOver.CornerType = eCornerType.Square;
            this.groupPanel1.TabIndex = 1;
            // 
            // pnlSawScroll
            // 
            this.pnlSawScroll.AutoScroll = true;
            this.pnlSawScroll.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlSawScroll.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.pnlSawScroll.Controls.Add(this.pnlSawInfo);
            this.pnlSawScroll.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlSawScroll.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSawScroll.Location = new System.Drawing.Point(15, 15);
            this.pnlSawScroll.Name = "pnlSawScroll";
            this.pnlSawScroll.Size = new System.Drawing.Size(360, 574);
            this.pnlSawScroll.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlSawScroll.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.pnlSawScroll.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.pnlSawScroll.Style.GradientAngle = 90;
            this.pnlSawScroll.TabIndex = 24;
            // 
            // pnlSawInfo
            // 
            this.pnlSawInfo.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlSawInfo.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.pnlSawInfo.Controls.Add(this.lbBladeLife);
            this.pnlSawInfo.Controls.Add(this.lbFeedrateSpeedValue);
            this.pnlSawInfo.Controls.Add(this.lbBladeAlarmLimitValue);
            this.pnlSawInfo.Controls.Add(this.lbFeedrateSpeed);
            this.pnlSawInfo.Controls.Add(this.lbBladeMaxLife);
            this.pnlSawInfo.Controls.Add(this.lbBladeRotationSpeedValue);
            this.pnlSawInfo.Controls.Add(this.lbBladeLifeValue);
            this.pnlSawInfo.Controls.Add(this.lbBladeRotationSpeed);
            this.pnlSawInfo.Controls.Add(this.lbBladeMaxLifeValue);
            this.pnlSawInfo.Controls.Add(this.lbBladeForwardSpeedValue);
            this.pnlSawInfo.Controls.Add(this.lbBladeForwardSpeed);
            this.pnlSawInfo.Controls.Add(this.lbBladeAlarmLimit);
            this.pnlSawInfo.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlSawInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSawInfo.Location = new System.Drawing.Point(0, 0);
            this.pnlSawInfo.Name = "pnlSawInfo";
            this.pnlSawInfo.Size = new System.Drawing.Size(360, 216);
            this.pnlSawInfo.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlSawInfo.Style.BackColor1.Alpha = ((byte)(0));
            this.pnlSawInfo.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this.pnlSawInfo.Style.BackColor2.Alpha = ((byte)(0));
            this.pnlSawInfo.Style.BackColor2.Color = System.Drawing.Color.Transparent;
            this.pnlSawInfo.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.pnlSawInfo.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.pnlSawInfo.Style.GradientAngle = 90;
            this.pnlSawInfo.TabIndex = 2;
            // 
            // lbBladeLife
            // 
            this.lbBladeLife.AutoSize = true;
            this.lbBladeLife.BackgroundStyle.CornerType = eCornerType.Square;
            this.lbBladeLife.Location = new System.Drawing.Point(8, 13);
            this.lbBladeLife.Name = "lbBladeLife";
            this.lbBladeLife.Size = new System.Drawing.Size(92, 15);
            this.lbBladeLife.TabIndex = 17;
            this.lbBladeLife.Text = "Blade life";
            // 
            // lbFeedrateSpeedValue
            // 
            this.lbFeedrateSpeedValue.AutoSize = true;
            this.lbFeedrateSpeedValue.BackgroundStyle.CornerType = eCornerType.Square;
            this.lbFeedrateSpeedValue.Location = new System.Drawing.Point(222, 166);
            this.lbFeedrateSpeedValue.Name = "lbFeedrateSpeedValue";
            this.lbFeedrateSpeedValue.Size = new System.Drawing.Size(119, 15);
            this.lbFeedrateSpeedValue.TabIndex = 23;
            this.lbFeedrateSpeedValue.Text = "Feedrate speed";
            // 
            // lbBladeAlarmLimitValue
            // 
            this.lbBladeAlarmLimitValue.AutoSize = true;
            this.lbBladeAlarmLimitValue.BackgroundStyle.CornerType = eCornerType.Square;
            this.lbBladeAlarmLimitValue.Location = new System.Drawing.Point(222, 42);
            this.lbBladeAlarmLimitValue.Name = "lbBladeAlarmLimitValue";
            this.lbBladeAlarmLimitValue.Size = new System.Drawing.Size(115, 15);
            this.lbBladeAlarmLimitValue.TabIndex = 10;
            this.lbBladeAlarmLimitValue.Text = "Blade alarm limit";
            // 
            // lbFeedrateSpeed
            // 
            this.lbFeedrateSpeed.AutoSize = true;
            this.lbFeedrateSpeed.BackgroundStyle.CornerType = eCornerType.Square;
            this.lbFeedrateSpeed.Location = new System.Drawing.Point(8, 166);
            this.lbFeedrateSpeed.Name = "lbFeedrateSpeed";
            this.lbFeedrateSpeed.Size = new System.Drawing.Size(119, 15);
            this.lbFeedrateSpeed.TabIndex = 21;
            this.lbFeedrateSpeed.Text = "Feedrate speed";
            // 
            // lbBladeMaxLife
            // 
            this.lbBladeMaxLife.AutoSize = true;
            this.lbBladeMaxLife.BackgroundStyle.CornerType = eCornerType.Square;
            this.lbBladeMaxLife.Location = new System.Drawing.Point(8, 74);
            this.lbBladeMaxLife.Name = "lbBladeMaxLife";
            this.lbBladeMaxLife.Size = new System.Drawing.Size(75, 15);
            this.lbBladeMaxLife.TabIndex = 1;
            this.lbBladeMaxLife.Text = "Blade max life";
            // 
            // lbBladeRotationSpeedValue
            // 
            this.lbBladeRotationSpeedValue.AutoSize = true;
            this.lbBladeRotationSpeedValue.BackgroundStyle.CornerType = eCornerType.Square;
            this.lbBladeRotationSpeedValue.Location = new System.Drawing.Point(222, 135);
            this.lbBladeRotationSpeedValue.Name = "lbBladeRotationSpeedValue";
            this.lbBladeRotationSpeedValue.Size = new System.Drawing.Size(148, 15);
            this.lbBladeRotationSpeedValue.TabIndex = 22;
            this.lbBladeRotationSpeedValue.Text = "Blade rotation speed";
            // 
            // lbBladeLifeValue
            // 
            this.lbBladeLifeValue.BackgroundStyle.CornerType = eCornerType.Square;
            this.lbBladeLifeValue.FontBold = true;
            this.lbBladeLifeValue.Location = new System.Drawing.Point(222, 13);
            this.lbBladeLifeValue.Name = "lbBladeLifeValue";
            this.lbBladeLifeValue.Size = new System.Drawing.Size(92, 15);
            this.lbBladeLifeValue.TabIndex = 18;
            this.lbBladeLifeValue.Text = "Blade life";
            // 
            // lbBladeRotationSpeed
            // 
            this.lbBladeRotationSpeed.AutoSize = true;
            this.lbBladeRotationSpeed.BackgroundStyle.CornerType = eCornerType.Square;
            this.lbBladeRotationSpeed.Location = new System.Drawing.Point(8, 135);
            this.lbBladeRotationSpeed.Name = "lbBladeRotationSpeed";
            this.lbBladeRotationSpeed.Size = new System.Drawing.Size(148, 15);
            this.lbBladeRotationSpeed.TabIndex = 20;
            this.lbBladeRotationSpeed.Text = "Blade rotation speed";
            // 
            // lbBladeMaxLifeValue
            // 
            this.lbBladeMaxLifeValue.AutoSize = true;
            this.lbBladeMaxLifeValue.BackgroundStyle.CornerType = eCornerType.Square;
            this.lbBladeMaxLifeValue.Location = new System.Drawing.Point(222, 74);
            this.lbBladeMaxLifeValue.Name = "lbBladeMaxLifeValue";
            this.lbBladeMaxLifeValue.Size = new System.Drawing.Size(75, 15);
            this.lbBladeMaxLifeValue.TabIndex = 8;
            this.lbBladeMaxLifeValue.Text = "Blade max life";
            // 
            // lbBladeForwardSpeedValue
            // 
            this.lbBladeForwardSpeedValue.AutoSize = true;
            this.lbBladeForwardSpeedValue.BackgroundStyle.CornerType = eCornerType.Square;
            this.lbBladeForwardSpeedValue.Location = new System.Drawing.Point(222, 105);
            this.lbBladeForwardSpeedValue.Name = "lbBladeForwardSpeedValue";
            this.lbBladeForwardSpeedValue.Size = new System.Drawing.Size(131, 15);
            this.lbBladeForwardSpeedValue.TabIndex = 19;
            this.lbBladeForwardSpeedValue.Text = "Blade forward speed";
            // 
            // lbBladeForwardSpeed
            // 
            this.lbBladeForwardSpeed.AutoSize = true;
            this.lbBladeForwardSpeed.BackgroundStyle.CornerType = eCornerType.Square;
            this.lbBladeForwardSpeed.Location = new System.Drawing.Point(8, 105);
            this.lbBladeForwardSpeed.Name = "lbBladeForwardSpeed";
            this.lbBladeForwardSpeed.Size = new System.Drawing.Size(131, 15);
            this.lbBladeForwardSpeed.TabIndex = 6;
            this.lbBladeForwardSpeed.Text = "Blade forward speed";
            // 
            // lbBladeAlarmLimit
            // 
            this.lbBladeAlarmLimit.AutoSize = true;
            this.lbBladeAlarmLimit.BackgroundStyle.CornerType = eCornerType.Square;
            this.lbBladeAlarmLimit.Location = new System.Drawing.Point(8, 42);
            this.lbBladeAlarmLimit.Name = "lbBladeAlarmLimit";
            this.lbBladeAlarmLimit.Size = new System.Drawing.Size(115, 15);
            this.lbBladeAlarmLimit.TabIndex = 0;
            this.lbBladeAlarmLimit.Text = "Blade alarm limit";
            // 
            // pnlGeneral
            // 
            this.pnlGeneral.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlGeneral.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.pnlGeneral.Controls.Add(this.pnlIntitule);
            this.pnlGeneral.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGeneral.Location = new System.Drawing.Point(0, 0);
            this.pnlGeneral.Name = "pnlGeneral";
            this.pnlGeneral.Padding = new System.Windows.Forms.Padding(5);
            this.pnlGeneral.Size = new System.Drawing.Size(406, 620);
            this.pnlGeneral.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlGeneral.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.pnlGeneral.Style.Border = eBorderType.SingleLine;
            this.pnlGeneral.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.pnlGeneral.Style.BorderSide = ((eBorderSide)((eBorderSide.Left | eBorderSide.Right) | eBorderSide.Bottom));
            this.pnlGeneral.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.pnlGeneral.Style.GradientAngle = 90;
            this.pnlGeneral.TabIndex = 33;
            // 
            // pnlIntitule
            // 
            this.pnlIntitule.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.pnlIntitule.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlIntitule.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.pnlIntitule.Controls.Add(this.pnlGeneralScroll);
            this.pnlIntitule.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlIntitule.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlIntitule.Location = new System.Drawing.Point(5, 5);
            this.pnlIntitule.Name = "pnlIntitule";
            this.pnlIntitule.Padding = new System.Windows.Forms.Padding(15);
            this.pnlIntitule.Size = new System.Drawing.Size(396, 610);
            this.pnlIntitule.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
            this.pnlIntitule.Style.BackColorGradientAngle = 90;
            this.pnlIntitule.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
            this.pnlIntitule.Style.BorderBottom = eStyleBorderType.Solid;
            this.pnlIntitule.Style.BorderBottomWidth = 1;
            this.pnlIntitule.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
            this.pnlIntitule.Style.BorderLeft = eStyleBorderType.Solid;
            this.pnlIntitule.Style.BorderLeftWidth = 1;
            this.pnlIntitule.Style.BorderRight = eStyleBorderType.Solid;
            this.pnlIntitule.Style.BorderRightWidth = 1;
            this.pnlIntitule.Style.BorderTop = eStyleBorderType.Solid;
            this.pnlIntitule.Style.BorderTopWidth = 1;
            this.pnlIntitule.Style.CornerDiameter = 4;
            this.pnlIntitule.Style.CornerType = eCornerType.Rounded;
            this.pnlIntitule.Style.TextAlignment = eStyleTextAlignment.Center;
            this.pnlIntitule.Style.TextColorSchemePart = eColorSchemePart.PanelText;
            this.pnlIntitule.Style.TextLineAlignment = eStyleTextAlignment.Near;
            this.pnlIntitule.StyleMouseDown.CornerType = eCornerType.Square;
            this.pnlIntitule.StyleMouseOver.CornerType = eCornerType.Square;
            this.pnlIntitule.TabIndex = 0;
            // 
            // pnlGeneralScroll
            // 
            this.pnlGeneralScroll.AutoScroll = true;
            this.pnlGeneralScroll.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlGeneralScroll.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.pnlGeneralScroll.Controls.Add(this.pnlGeneralInfo);
            this.pnlGeneralScroll.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlGeneralScroll.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGeneralScroll.Location = new System.Drawing.Point(15, 15);
            this.pnlGeneralScroll.Name = "pnlGeneralScroll";
            this.pnlGeneralScroll.Size = new System.Drawing.Size(360, 574);
            this.pnlGeneralScroll.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlGeneralScroll.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this.pnlGeneralScroll.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.pnlGeneralScroll.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.pnlGeneralScroll.Style.GradientAngle = 90;
            this.pnlGeneralScroll.TabIndex = 24;
            // 
            // pnlGeneralInfo
            // 
            this.pnlGeneralInfo.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlGeneralInfo.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.pnlGeneralInfo.Controls.Add(this.lbPlateThickness);
            this.pnlGeneralInfo.Controls.Add(this.lbPlateThicknessLabel);
            this.pnlGeneralInfo.Controls.Add(this.labelX1);
            this.pnlGeneralInfo.Controls.Add(this.lbPlateWidthLabel);
            this.pnlGeneralInfo.Controls.Add(this.lbCapacityValue);
            this.pnlGeneralInfo.Controls.Add(this.lbCapacity);
            this.pnlGeneralInfo.Controls.Add(this.lbWS);
            this.pnlGeneralInfo.Controls.Add(this.lbBundleName);
            this.pnlGeneralInfo.Controls.Add(this.lbEmployeeName);
            this.pnlGeneralInfo.Controls.Add(this.lbBundle);
            this.pnlGeneralInfo.Controls.Add(this.lbLastElement);
            this.pnlGeneralInfo.Controls.Add(this.lbDrawing);
            this.pnlGeneralInfo.Controls.Add(this.lbFeedback);
            this.pnlGeneralInfo.Controls.Add(this.lbDrawingName);
            this.pnlGeneralInfo.Controls.Add(this.lbAlarmDesc);
            this.pnlGeneralInfo.Controls.Add(this.lbProject);
            this.pnlGeneralInfo.Controls.Add(this.pbAlarm);
            this.pnlGeneralInfo.Controls.Add(this.lbProjectName);
            this.pnlGeneralInfo.Controls.Add(this.lbFeedbackInfo);
            this.pnlGeneralInfo.Controls.Add(this.lbAssemblyName);
            this.pnlGeneralInfo.Controls.Add(this.lbAlarm);
            this.pnlGeneralInfo.Controls.Add(this.lbAssembly);
            this.pnlGeneralInfo.Controls.Add(this.lbCheckingProductionState);
            this.pnlGeneralInfo.Controls.Add(this.lbPartName);
            this.pnlGeneralInfo.Controls.Add(this.lbLastElementName);
            this.pnlGeneralInfo.Controls.Add(this.lbPart);
            this.pnlGeneralInfo.Controls.Add(this.lbLock);
            this.pnlGeneralInfo.Controls.Add(this.lbMaterial);
            this.pnlGeneralInfo.Controls.Add(this.lbWsName);
            this.pnlGeneralInfo.Controls.Add(this.lbMaterialName);
            this.pnlGeneralInfo.Controls.Add(this.lbLockBy);
            this.pnlGeneralInfo.Controls.Add(this.lbProfile);
            this.pnlGeneralInfo.Controls.Add(this.lbProgamName);
            this.pnlGeneralInfo.Controls.Add(this.lbProfileName);
            this.pnlGeneralInfo.Controls.Add(this.lbEmployee);
            this.pnlGeneralInfo.Controls.Add(this.lbProgram);
            this.pnlGeneralInfo.Controls.Add(this.pbLastElement);
            this.pnlGeneralInfo.Controls.Add(this.lbBarLength);
            this.pnlGeneralInfo.Controls.Add(this.lbBarLengthLabel);
            this.pnlGeneralInfo.Controls.Add(this.pbCheckingProduction);
            this.pnlGeneralInfo.Controls.Add(this.pbStatus);
            this.pnlGeneralInfo.Controls.Add(this.btnUnlockPanel);
            this.pnlGeneralInfo.Controls.Add(this.lbCheckingProduction);
            this.pnlGeneralInfo.Controls.Add(this.lbStatus);
            this.pnlGeneralInfo.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlGeneralInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlGeneralInfo.Location = new System.Drawing.Point(0, 0);
            this.pnlGeneralInfo.Name = "pnlGeneralInfo";
            this.pnlGeneralInfo.Size = new System.Drawing.Size(343, 633);
            this.pnlGeneralInfo.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlGeneralInfo.Style.BackColor1.Alpha = ((byte)(0));
            this.pnlGeneralInfo.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this.pnlGeneralInfo.Style.BackColor2.Alpha = ((byte)(0));
            this.pnlGeneralInfo.Style.BackColor2.Color = System.Drawing.Color.Transparent;
            this.pnlGeneralInfo.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.pnlGeneralInfo.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.pnlGeneralInfo.Style.GradientAngle = 90;
            this.pnlGeneralInfo.TabIndex = 38;
            // 
            // lbPlateThickness
            // 
            this.lbPlateThickness.AutoSize = true;
            this.lbPlateThickness.BackgroundStyle.CornerType = eCornerType.Square;
            this.lbPlateThickness.Location = new System.Drawing.Point(7, 447);
            this.lbPlateThickness.Name = "lbPlateThickness";
            this.lbPlateThickness.Size = new System.Drawing.Size(72, 15);
            this.lbPlateThickness.TabIndex = 42;
            this.lbPlateThickness.Text = "Plate thickness";
            // 
            // lbPlateThicknessLabel
            // 
            this.lbPlateThicknessLabel.AutoSize = true;
            this.lbPlateThicknessLabel.BackgroundStyle.CornerType = eCornerType.Square;
            this.lbPlateThicknessLabel.Location = new System.Drawing.Point(151, 447);
            this.lbPlateThicknessLabel.Name = "lbPlateThicknessLabel";
            this.lbPlateThicknessLabel.Size = new System.Drawing.Size(9, 15);
            this.lbPlateThicknessLabel.TabIndex = 43;
            this.lbPlateThicknessLabel.Text = "-";
            // 
            // labelX1
            // 
            this.labelX1.AutoSize = true;
            this.labelX1.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(7, 414);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(61, 15);
            this.labelX1.TabIndex = 40;
            this.labelX1.Text = "Plate width";
            // 
            // lbPlateWidthLabel
            // 
            this.lbPlateWidthLabel.AutoSize = true;
            this.lbPlateWidthLabel.BackgroundStyle.CornerType = eCornerType.Square;
            this.lbPlateWidthLabel.Location = new System.Drawing.Point(151, 414);
            this.lbPlateWidthLabel.Name = "lbPlateWidthLabel";
            this.lbPlateWidthLabel.Size = new System.Drawing.Size(9, 15);
            this.lbPlateWidthLabel.TabIndex = 41;
            this.lbPlateWidthLabel.Text = "-";
            // 
            // lbCapacityValue
            // 
            this.lbCapacityValue.AutoSize = true;
            this.lbCapacityValue.BackgroundStyle.CornerType = eCornerType.Square;
            this.lbCapacityValue.Location = new System.Drawing.Point(151, 137);
            this.lbCapacityValue.Name = "lbCapacityValue";
            this.lbCapacityValue.Size = new System.Drawing.Size(96, 15);
            this.lbCapacityValue.TabIndex = 39;
            this.lbCapacityValue.Text = "Capacity";
            // 
            // lbCapacity
            // 
            this.lbCapacity.AutoSize = true;
            this.lbCapacity.BackgroundStyle.CornerType = eCornerType.Square;
            this.lbCapacity.Location = new System.Drawing.Point(7, 137);
            this.lbCapacity.Name = "lbCapacity";
            this.lbCapacity.Size = new System.Drawing.Size(96, 15);
            this.lbCapacity.TabIndex = 38;
            this.lbCapacity.Text = "Capacity";
            // 
            // lbWS
            // 
            this.lbWS.AutoSize = true;
            this.lbWS.BackgroundStyle.CornerType = eCornerType.Square;
            this.lbWS.Location = new System.Drawing.Point(7, 14);
            this.lbWS.Name = "lbWS";
            this.lbWS.Size = new System.Drawing.Size(78, 15);
            this.lbWS.TabIndex = 17;
            this.lbWS.Text = "Workstation";
            // 
            // lbBundleName
            // 
            this.lbBundleName.AutoSize = true;
            this.lbBundleName.BackgroundStyle.CornerType = eCornerType.Square;
            this.lbBundleName.Location = new System.Drawing.Point(151, 290);
            this.lbBundleName.Name = "lbBundleName";
            this.lbBundleName.Size = new System.Drawing.Size(18, 15);
            this.lbBundleName.TabIndex = 37;
            this.lbBundleName.Text = "Bundle";
            // 
            // lbEmployeeName
            // 
            this.lbEmployeeName.AutoSize = true;
            this.lbEmployeeName.BackgroundStyle.CornerType = eCornerType.Square;
            this.lbEmployeeName.Location = new System.Drawing.Point(151, 542);
            this.lbEmployeeName.Name = "lbEmployeeName";
            this.lbEmployeeName.Size = new System.Drawing.Size(45, 15);
            this.lbEmployeeName.TabIndex = 13;
            this.lbEmployeeName.Text = "Employee";
            // 
            // lbBundle
            // 
            this.lbBundle.AutoSize = true;
            this.lbBundle.BackgroundStyle.CornerType = eCornerType.Square;
            this.lbBundle.Location = new System.Drawing.Point(8, 290);
            this.lbBundle.Name = "lbBundle";
            this.lbBundle.Size = new System.Drawing.Size(18, 15);
            this.lbBundle.TabIndex = 36;
            this.lbBundle.Text = "Bundle";
            // 
            // lbLastElement
            // 
            this.lbLastElement.AutoSize = true;
            this.lbLastElement.BackgroundStyle.CornerType = eCornerType.Square;
            this.lbLastElement.Location = new System.Drawing.Point(7, 574);
            this.lbLastElement.Name = "lbLastElement";
            this.lbLastElement.Size = new System.Drawing.Size(43, 15);
            this.lbLastElement.TabIndex = 5;
            this.lbLastElement.Text = "Last element";
            // 
            // lbDrawing
            // 
            this.lbDrawing.AutoSize = true;
            this.lbDrawing.BackgroundStyle.CornerType = eCornerType.Square;
            this.lbDrawing.Location = new System.Drawing.Point(7, 199);
            this.lbDrawing.Name = "lbDrawing";
            this.lbDrawing.Size = new System.Drawing.Size(25, 15);
            this.lbDrawing.TabIndex = 34;
            this.lbDrawing.Text = "Drawing";
            // 
            // lbFeedback
            // 
            this.lbFeedback.AutoSize = true;
            this.lbFeedback.BackgroundStyle.CornerType = eCornerType.Square;
            this.lbFeedback.Location = new System.Drawing.Point(7, 480);
            this.lbFeedback.Name = "lbFeedback";
            this.lbFeedback.Size = new System.Drawing.Size(51, 15);
            this.lbFeedback.TabIndex = 19;
            this.lbFeedback.Text = "Feedback";
            // 
            // lbDrawingName
            // 
            this.lbDrawingName.AutoSize = true;
            this.lbDrawingName.BackgroundStyle.CornerType = eCornerType.Square;
            this.lbDrawingName.Location = new System.Drawing.Point(151, 199);
            this.lbDrawingName.Name = "lbDrawingName";
            this.lbDrawingName.Size = new System.Drawing.Size(25, 15);
            this.lbDrawingName.TabIndex = 35;
            this.lbDrawingName.Text = "Drawing";
            // 
            // lbAlarmDesc
            // 
            this.lbAlarmDesc.AutoSize = true;
            this.lbAlarmDesc.BackgroundStyle.CornerType = eCornerType.Square;
            this.lbAlarmDesc.Location = new System.Drawing.Point(177, 75);
            this.lbAlarmDesc.Name = "lbAlarmDesc";
            this.lbAlarmDesc.Size = new System.Drawing.Size(37, 15);
            this.lbAlarmDesc.TabIndex = 10;
            this.lbAlarmDesc.Text = "Alarm";
            // 
            // lbProject
            // 
            this.lbProject.AutoSize = true;
            this.lbProject.BackgroundStyle.CornerType = eCornerType.Square;
            this.lbProject.Location = new System.Drawing.Point(7, 168);
            this.lbProject.Name = "lbProject";
            this.lbProject.Size = new System.Drawing.Size(34, 15);
            this.lbProject.TabIndex = 32;
            this.lbProject.Text = "Project";
            // 
            // pbAlarm
            // 
            this.pbAlarm.Location = new System.Drawing.Point(150, 71);
            this.pbAlarm.Name = "pbAlarm";
            this.pbAlarm.Size = new System.Drawing.Size(20, 20);
            this.pbAlarm.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbAlarm.TabIndex = 9;
            this.pbAlarm.TabStop = false;
            // 
            // lbProjectName
            // 
            this.lbProjectName.AutoSize = true;
            this.lbProjectName.BackgroundStyle.CornerType = eCornerType.Square;
            this.lbProjectName.Location = new System.Drawing.Point(151, 168);
            this.lbProjectName.Name = "lbProjectName";
            this.lbProjectName.Size = new System.Drawing.Size(34, 15);
            this.lbProjectName.TabIndex = 33;
            this.lbProjectName.Text = "Project";
            // 
            // lbFeedbackInfo
            // 
            this.lbFeedbackInfo.AutoSize = true;
            this.lbFeedbackInfo.BackgroundStyle.CornerType = eCornerType.Square;
            this.lbFeedbackInfo.Location = new System.Drawing.Point(151, 480);
            this.lbFeedbackInfo.Name = "lbFeedbackInfo";
            this.lbFeedbackInfo.Size = new System.Drawing.Size(51, 15);
            this.lbFeedbackInfo.TabIndex = 20;
            this.lbFeedbackInfo.Text = "Feedback";
            // 
            // lbAssemblyName
            // 
            this.lbAssemblyName.AutoSize = true;
            this.lbAssemblyName.BackgroundStyle.CornerType = eCornerType.Square;
            this.lbAssemblyName.Location = new System.Drawing.Point(151, 230);
            this.lbAssemblyName.Name = "lbAssemblyName";
            this.lbAssemblyName.Size = new System.Drawing.Size(63, 15);
            this.lbAssemblyName.TabIndex = 31;
            this.lbAssemblyName.Text = "Assembly";
            // 
            // lbAlarm
            // 
            this.lbAlarm.AutoSize = true;
            this.lbAlarm.BackgroundStyle.CornerType = eCornerType.Square;
            this.lbAlarm.Location = new System.Drawing.Point(7, 75);
            this.lbAlarm.Name = "lbAlarm";
            this.lbAlarm.Size = new System.Drawing.Size(37, 15);
            this.lbAlarm.TabIndex = 1;
            this.lbAlarm.Text = "Alarm";
            // 
            // lbAssembly
            // 
            this.lbAssembly.AutoSize = true;
            this.lbAssembly.BackgroundStyle.CornerType = eCornerType.Square;
            this.lbAssembly.Location = new System.Drawing.Point(7, 230);
            this.lbAssembly.Name = "lbAssembly";
            this.lbAssembly.Size = new System.Drawing.Size(63, 15);
            this.lbAssembly.TabIndex = 30;
            this.lbAssembly.Text = "Assembly";
            // 
            // lbCheckingProductionState
            // 
            this.lbCheckingProductionState.AutoSize = true;
            this.lbCheckingProductionState.BackgroundStyle.CornerType = eCornerType.Square;
            this.lbCheckingProductionState.Location = new System.Drawing.Point(177, 606);
            this.lbCheckingProductionState.Name = "lbCheckingProductionState";
            this.lbCheckingProductionState.Size = new System.Drawing.Size(100, 15);
            this.lbCheckingProductionState.TabIndex = 12;
            this.lbCheckingProductionState.Text = "Checking production";
            // 
            // lbPartName
            // 
            this.lbPartName.AutoSize = true;
            this.lbPartName.BackgroundStyle.CornerType = eCornerType.Square;
            this.lbPartName.Location = new System.Drawing.Point(151, 260);
            this.lbPartName.Name = "lbPartName";
            this.lbPartName.Size = new System.Drawing.Size(30, 15);
            this.lbPartName.TabIndex = 29;
            this.lbPartName.Text = "Part";
            // 
            // lbLastElementName
            // 
            this.lbLastElementName.AutoSize = true;
            this.lbLastElementName.BackgroundStyle.CornerType = eCornerType.Square;
            this.lbLastElementName.Location = new System.Drawing.Point(177, 574);
            this.lbLastElementName.Name = "lbLastElementName";
            this.lbLastElementName.Size = new System.Drawing.Size(43, 15);
            this.lbLastElementName.TabIndex = 14;
            this.lbLastElementName.Text = "Last element";
            // 
            // lbPart
            // 
            this.lbPart.AutoSize = true;
            this.lbPart.BackgroundStyle.CornerType = eCornerType.Square;
            this.lbPart.Location = new System.Drawing.Point(7, 260);
            this.lbPart.Name = "lbPart";
            this.lbPart.Size = new System.Drawing.Size(30, 15);
            this.lbPart.TabIndex = 28;
            this.lbPart.Text = "Part";
            // 
            // lbLock
            // 
            this.lbLock.AutoSize = true;
            this.lbLock.BackgroundStyle.CornerType = eCornerType.Square;
            this.lbLock.Location = new System.Drawing.Point(7, 510);
            this.lbLock.Name = "lbLock";
            this.lbLock.Size = new System.Drawing.Size(72, 15);
            this.lbLock.TabIndex = 2;
            this.lbLock.Text = "Locked by";
            // 
            // lbMaterial
            // 
            this.lbMaterial.AutoSize = true;
            this.lbMaterial.BackgroundStyle.CornerType = eCornerType.Square;
            this.lbMaterial.Location = new System.Drawing.Point(7, 351);
            this.lbMaterial.Name = "lbMaterial";
            this.lbMaterial.Size = new System.Drawing.Size(40, 15);
            this.lbMaterial.TabIndex = 26;
            this.lbMaterial.Text = "Material";
            // 
            // lbWsName
            // 
            this.lbWsName.AutoSize = true;
            this.lbWsName.BackgroundStyle.CornerType = eCornerType.Square;
            this.lbWsName.Location = new System.Drawing.Point(151, 14);
            this.lbWsName.Name = "lbWsName";
            this.lbWsName.Size = new System.Drawing.Size(78, 15);
            this.lbWsName.TabIndex = 18;
            this.lbWsName.Text = "Workstation";
            // 
            // lbMaterialName
            // 
            this.lbMaterialName.AutoSize = true;
            this.lbMaterialName.BackgroundStyle.CornerType = eCornerType.Square;
            this.lbMaterialName.Location = new System.Drawing.Point(151, 351);
            this.lbMaterialName.Name = "lbMaterialName";
            this.lbMaterialName.Size = new System.Drawing.Size(40, 15);
            this.lbMaterialName.TabIndex = 27;
            this.lbMaterialName.Text = "Material";
            // 
            // lbLockBy
            // 
            this.lbLockBy.AutoSize = true;
            this.lbLockBy.BackgroundStyle.CornerType = eCornerType.Square;
            this.lbLockBy.Location = new System.Drawing.Point(151, 510);
            this.lbLockBy.Name = "lbLockBy";
            this.lbLockBy.Size = new System.Drawing.Size(72, 15);
            this.lbLockBy.TabIndex = 11;
            this.lbLockBy.Text = "Locked by";
            // 
            // lbProfile
            // 
            this.lbProfile.AutoSize = true;
            this.lbProfile.BackgroundStyle.CornerType = eCornerType.Square;
            this.lbProfile.Location = new System.Drawing.Point(7, 320);
            this.lbProfile.Name = "lbProfile";
            this.lbProfile.Size = new System.Drawing.Size(28, 15);
            this.lbProfile.TabIndex = 24;
            this.lbProfile.Text = "Profile";
            // 
            // lbProgamName
            // 
            this.lbProgamName.AutoSize = true;
            this.lbProgamName.BackgroundStyle.CornerType = eCornerType.Square;
            this.lbProgamName.Location = new System.Drawing.Point(151, 106);
            this.lbProgamName.Name = "lbProgamName";
            this.lbProgamName.Size = new System.Drawing.Size(60, 15);
            this.lbProgamName.TabIndex = 8;
            this.lbProgamName.Text = "Program";
            // 
            // lbProfileName
            // 
            this.lbProfileName.AutoSize = true;
            this.lbProfileName.BackgroundStyle.CornerType = eCornerType.Square;
            this.lbProfileName.Location = new System.Drawing.Point(151, 320);
            this.lbProfileName.Name = "lbProfileName";
            this.lbProfileName.Size = new System.Drawing.Size(28, 15);
            this.lbProfileName.TabIndex = 25;
            this.lbProfileName.Text = "Profile";
            // 
            // lbEmployee
            // 
            this.lbEmployee.AutoSize = true;
            this.lbEmployee.BackgroundStyle.CornerType = eCornerType.Square;
            this.lbEmployee.Location = new System.Drawing.Point(7, 542);
            this.lbEmployee.Name = "lbEmployee";
            this.lbEmployee.Size = new System.Drawing.Size(45, 15);
            this.lbEmployee.TabIndex = 4;
            this.lbEmployee.Text = "Employee";
            // 
            // lbProgram
            // 
            this.lbProgram.AutoSize = true;
            this.lbProgram.BackgroundStyle.CornerType = eCornerType.Square;
            this.lbProgram.Location = new System.Drawing.Point(7, 106);
            this.lbProgram.Name = "lbProgram";
            this.lbProgram.Size = new System.Drawing.Size(60, 15);
            this.lbProgram.TabIndex = 6;
            this.lbProgram.Text = "Program";
            // 
            // pbLastElement
            // 
            this.pbLastElement.Location = new System.Drawing.Point(150, 571);
            this.pbLastElement.Name = "pbLastElement";
            this.pbLastElement.Size = new System.Drawing.Size(20, 20);
            this.pbLastElement.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbLastElement.TabIndex = 16;
            this.pbLastElement.TabStop = false;
            // 
            // lbBarLength
            // 
            this.lbBarLength.AutoSize = true;
            this.lbBarLength.BackgroundStyle.CornerType = eCornerType.Square;
            this.lbBarLength.Location = new System.Drawing.Point(7, 382);
            this.lbBarLength.Name = "lbBarLength";
            this.lbBarLength.Size = new System.Drawing.Size(98, 15);
            this.lbBarLength.TabIndex = 22;
            this.lbBarLength.Text = "Bar length";
            // 
            // lbBarLengthLabel
            // 
            this.lbBarLengthLabel.AutoSize = true;
            this.lbBarLengthLabel.BackgroundStyle.CornerType = eCornerType.Square;
            this.lbBarLengthLabel.Location = new System.Drawing.Point(151, 382);
            this.lbBarLengthLabel.Name = "lbBarLengthLabel";
            this.lbBarLengthLabel.Size = new System.Drawing.Size(9, 15);
            this.lbBarLengthLabel.TabIndex = 23;
            this.lbBarLengthLabel.Text = "-";
            // 
            // pbCheckingProduction
            // 
            this.pbCheckingProduction.Location = new System.Drawing.Point(150, 603);
            this.pbCheckingProduction.Name = "pbCheckingProduction";
            this.pbCheckingProduction.Size = new System.Drawing.Size(20, 20);
            this.pbCheckingProduction.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbCheckingProduction.TabIndex = 15;
            this.pbCheckingProduction.TabStop = false;
            // 
            // pbStatus
            // 
            this.pbStatus.Location = new System.Drawing.Point(150, 39);
            this.pbStatus.Name = "pbStatus";
            this.pbStatus.Size = new System.Drawing.Size(20, 20);
            this.pbStatus.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbStatus.TabIndex = 7;
            this.pbStatus.TabStop = false;
            // 
            // btnUnlockPanel
            // 
            this.btnUnlockPanel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnUnlockPanel.ColorTable = eButtonColor.OrangeWithBackground;
            this.btnUnlockPanel.Location = new System.Drawing.Point(248, 505);
            this.btnUnlockPanel.Name = "btnUnlockPanel";
            this.btnUnlockPanel.Size = new System.Drawing.Size(75, 23);
            this.btnUnlockPanel.Style = eDotNetBarStyle.StyleManagerControlled;
            this.btnUnlockPanel.TabIndex = 21;
            this.btnUnlockPanel.Text = "Unlock";
            this.btnUnlockPanel.Click += new System.EventHandler(this.btnUnlockPanel_Click);
            // 
            // lbCheckingProduction
            // 
            this.lbCheckingProduction.AutoSize = true;
            this.lbCheckingProduction.BackgroundStyle.CornerType = eCornerType.Square;
            this.lbCheckingProduction.Location = new System.Drawing.Point(7, 606);
            this.lbCheckingProduction.Name = "lbCheckingProduction";
            this.lbCheckingProduction.Size = new System.Drawing.Size(100, 15);
            this.lbCheckingProduction.TabIndex = 3;
            this.lbCheckingProduction.Text = "Checking production";
            // 
            // lbStatus
            // 
            this.lbStatus.AutoSize = true;
            this.lbStatus.BackgroundStyle.CornerType = eCornerType.Square;
            this.lbStatus.Location = new System.Drawing.Point(7, 43);
            this.lbStatus.Name = "lbStatus";
            this.lbStatus.Size = new System.Drawing.Size(31, 15);
            this.lbStatus.TabIndex = 0;
            this.lbStatus.Text = "Status";
            // 
            // tsGeneral
            // 
            this.tsGeneral.AutoSelectAttachedControl = true;
            this.tsGeneral.CanReorderTabs = false;
            this.tsGeneral.CloseButtonVisible = false;
            this.tsGeneral.ColorScheme.TabBackground = System.Drawing.Color.Transparent;
            this.tsGeneral.ColorScheme.TabBackground2 = System.Drawing.Color.Transparent;
            this.tsGeneral.ColorScheme.TabItemBackgroundColorBlend.AddRange(new BackgroundColorBlend[] {
                new BackgroundColorBlend(System.Drawing.Color.FromArgb(215, 230, 249), 0F),
                new BackgroundColorBlend(System.Drawing.Color.FromArgb(199, 220, 248), 0.45F),
                new BackgroundColorBlend(System.Drawing.Color.FromArgb(179, 208, 245), 0.45F),
                new BackgroundColorBlend(System.Drawing.Color.FromArgb(215, 229, 247), 1F)});
            this.tsGeneral.ColorScheme.TabItemHotBackgroundColorBlend.AddRange(new BackgroundColorBlend[] {
                new BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 253, 235), 0F),
                new BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 236, 168), 0.45F),
                new BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 218, 89), 0.45F),
                new BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 230, 141), 1F)});
            this.tsGeneral.ColorScheme.TabItemSelectedBackgroundColorBlend.AddRange(new BackgroundColorBlend[] {
                new BackgroundColorBlend(System.Drawing.Color.White, 0F),
                new BackgroundColorBlend(System.Drawing.Color.FromArgb(253, 253, 254), 0.45F),
                new BackgroundColorBlend(System.Drawing.Color.FromArgb(253, 253, 254), 0.45F),
                new BackgroundColorBlend(System.Drawing.Color.FromArgb(253, 253, 254), 1F)});
            this.tsGeneral.Dock = System.Windows.Forms.DockStyle.Top;
            this.tsGeneral.FixedTabSize = new System.Drawing.Size(0, 32);
            this.tsGeneral.ForeColor = System.Drawing.Color.Black;
            this.tsGeneral.Location = new System.Drawing.Point(0, 0);
            this.tsGeneral.Name = "tsGeneral";
            this.tsGeneral.SelectedTab = this.tiGeneral;
            this.tsGeneral.SelectedTabFont = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            this.tsGeneral.Size = new System.Drawing.Size(406, 37);
            this.tsGeneral.Style = eTabStripStyle.Office2007Document;
            this.tsGeneral.TabAlignment = eTabStripAlignment.Top;
            this.tsGeneral.TabIndex = 6;
            this.tsGeneral.TabLayoutType = eTabLayoutType.MultiLineWithNavigationBox;
            this.tsGeneral.Tabs.Add(this.tiGeneral);
            this.tsGeneral.Tabs.Add(this.tiSaw);
            // 
            // tiGeneral
            // 
            this.tiGeneral.AttachedControl = this.pnlGeneral;
            this.tiGeneral.Name = "tiGeneral";
            this.tiGeneral.Text = "General";
            // 
            // tiSaw
            // 
            this.tiSaw.AttachedControl = this.pnlSaw;
            this.tiSaw.Name = "tiSaw";
            this.tiSaw.Text = "Saw";
            this.tiSaw.Visible = false;
            // 
            // ilBookmarkGrid
            // 
            this.ilBookmarkGrid.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilBookmarkGrid.ImageStream")));
            this.ilBookmarkGrid.TransparentColor = System.Drawing.Color.Transparent;
            this.ilBookmarkGrid.Images.SetKeyName(0, "DataMatrix_16x16.png");
            // 
            // SupervisorWsInfoControl
            // 
            this.Controls.Add(this.pnlMain);
            this.Name = "SupervisorWsInfoControl";
            this.Size = new System.Drawing.Size(406, 657);
            this.pnlMain.ResumeLayout(false);
            this.pnlData.ResumeLayout(false);
            this.pnlSaw.ResumeLayout(false);
            this.groupPanel1.ResumeLayout(false);
            this.pnlSawScroll.ResumeLayout(false);
            this.pnlSawInfo.ResumeLayout(false);
            this.pnlSawInfo.PerformLayout();
            this.pnlGeneral.ResumeLayout(false);
            this.pnlIntitule.ResumeLayout(false);
            this.pnlGeneralScroll.ResumeLayout(false);
            this.pnlGeneralInfo.ResumeLayout(false);
            this.pnlGeneralInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbAlarm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLastElement)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCheckingProduction)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbStatus)).EndInit();
            this.tsGeneral.ResumeLayout(false);
            this.ResumeLayout(false);
        }
         
    }

}
