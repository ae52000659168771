namespace Jalvavel.Forms.Plm.ProductionCapacity
{
    [global::System.ComponentModel.DesignTimeVisible(false)]
    public class FormProductionCapacity : Jalvavel.Forms.Data.FormStandard
    {
        private global::System.ComponentModel.IContainer components = null;
        internal global::ElnoRa.SP_DataGridView dgvDefault;
        internal global::System.Windows.Forms.BindingSource bsFbkTypDefCapacity;
        internal global::DevComponents.DotNetBar.TabStrip tabStrip1;
        internal global::DevComponents.DotNetBar.TabItem tiDefault;
        internal global::ElnoRa.SP_DataGridView dgvWeek;
        internal global::ElnoRa.Data.Alridex.Plan.TimeLineViewToolBar timeLineViewToolBar;
        internal global::DevComponents.DotNetBar.PanelEx pnlWeekDate;
        internal global::DevComponents.DotNetBar.PanelEx pnlDefault;
        internal global::System.Windows.Forms.BindingSource bsFbkTypCapacity;
        internal global::DevComponents.DotNetBar.TabItem tiWeek;
        internal global::DevComponents.DotNetBar.ContextMenuBar cmbWeek;
        private global::DevComponents.DotNetBar.ButtonItem btnConfig;
        internal global::DevComponents.DotNetBar.ButtonItem btnBackToDefault;
        private global::DevComponents.DotNetBar.PanelEx panelEx4;
        private global::DevComponents.DotNetBar.PanelEx panelEx3;

        public FormProductionCapacity()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new global::System.ComponentModel.Container();
            global::System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new global::System.Windows.Forms.DataGridViewCellStyle();
            global::System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new global::System.Windows.Forms.DataGridViewCellStyle();
            this.dgvDefault = new global::ElnoRa.SP_DataGridView();
            this.bsFbkTypDefCapacity = new global::System.Windows.Forms.BindingSource(this.components);
            this.tabStrip1 = new global::DevComponents.DotNetBar.TabStrip();
            this.tiWeek = new global::DevComponents.DotNetBar.TabItem(this.components);
            this.pnlWeekDate = new global::DevComponents.DotNetBar.PanelEx();
            this.panelEx3 = new global::DevComponents.DotNetBar.PanelEx();
            this.cmbWeek = new global::DevComponents.DotNetBar.ContextMenuBar();
            this.btnConfig = new global::DevComponents.DotNetBar.ButtonItem();
            this.btnBackToDefault = new global::DevComponents.DotNetBar.ButtonItem();
            this.dgvWeek = new global::ElnoRa.SP_DataGridView();
            this.bsFbkTypCapacity = new global::System.Windows.Forms.BindingSource(this.components);
            this.panelEx4 = new global::DevComponents.DotNetBar.PanelEx();
            this.timeLineViewToolBar = new global::ElnoRa.Data.Alridex.Plan.TimeLineViewToolBar();
            this.tiDefault = new global::DevComponents.DotNetBar.TabItem(this.components);
            this.pnlDefault = new global::DevComponents.DotNetBar.PanelEx();
            ((global::System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
            this.pnlRecherche.SuspendLayout();
            this.pnlPrincipal.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.dgvDefault)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.bsFbkTypDefCapacity)).BeginInit();
            this.pnlWeekDate.SuspendLayout();
            this.panelEx3.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.cmbWeek)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.dgvWeek)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.bsFbkTypCapacity)).BeginInit();
            this.panelEx4.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.timeLineViewToolBar)).BeginInit();
            this.pnlDefault.SuspendLayout();
            this.SuspendLayout();

            this.pnlRecherche.Dock = global::System.Windows.Forms.DockStyle.None;
            this.pnlRecherche.Size = new global::System.Drawing.Size(621, 30);
            this.pnlRecherche.Style.Alignment = global::System.Drawing.StringAlignment.Center;
            this.pnlRecherche.Style.BackColor1.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.pnlRecherche.Style.Border = global::DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlRecherche.Style.BorderColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.pnlRecherche.Style.BorderSide = global::DevComponents.DotNetBar.eBorderSide.Left | global::DevComponents.DotNetBar.eBorderSide.Right | global::DevComponents.DotNetBar.eBorderSide.Bottom;
            this.pnlRecherche.Style.ForeColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.BarText;
            this.pnlRecherche.Style.GradientAngle = 90;

            this.pnlPrincipal.Controls.Add(this.pnlDefault);
            this.pnlPrincipal.Controls.Add(this.pnlWeekDate);
            this.pnlPrincipal.Controls.Add(this.tabStrip1);
            this.pnlPrincipal.Location = new global::System.Drawing.Point(0, 43);
            this.pnlPrincipal.Size = new global::System.Drawing.Size(1143, 570);
            this.pnlPrincipal.Style.Alignment = global::System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.pnlPrincipal.Style.Border = global::DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.pnlPrincipal.Style.BorderSide = global::DevComponents.DotNetBar.eBorderSide.Left | global::DevComponents.DotNetBar.eBorderSide.Right | global::DevComponents.DotNetBar.eBorderSide.Bottom;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.BarText;
            this.pnlPrincipal.Style.GradientAngle = 90;

            this.lblCle0.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.lblCle1.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.dockSiteBottom.Location = new global::System.Drawing.Point(0, 613);
            this.dockSiteLeft.Size = new global::System.Drawing.Size(0, 613);
            this.dockSiteRight.Size = new global::System.Drawing.Size(0, 613);
            this.toolBarDockSiteLeft.Size = new global::System.Drawing.Size(0, 613);
            this.toolBarDockSiteRight.Size = new global::System.Drawing.Size(0, 613);
            this.toolBarDockSiteBottom.Location = new global::System.Drawing.Point(0, 613);

            this.dgvDefault.AllowExpandButtons = false;
            this.dgvDefault.AllowUserToAddRows = false;
            this.dgvDefault.AllowUserToChangeEditGrid = true;
            this.dgvDefault.AllowUserToDeleteRows = false;
            this.dgvDefault.AllowUserToOrderColumns = false;
            this.dgvDefault.AllowUserToResizeColumns = true;
            this.dgvDefault.AllowUserToResizeRows = false;
            this.dgvDefault.AutoGenerateColumns = false;
            this.dgvDefault.AutoScroll = true;
            this.dgvDefault.BackgroundColor = global::System.Drawing.Color.FromArgb(255, 255, 255);
            this.dgvDefault.CanEditGrid = true;
            this.dgvDefault.CanShowToolBar = false;
            this.dgvDefault.ColumnHeaderVisible = true;
            this.dgvDefault.DataMember = global::aps.aicm(373929);
            this.dgvDefault.DataSource = this.bsFbkTypDefCapacity;
            dataGridViewCellStyle1.Alignment = global::System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = global::System.Drawing.Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle1.Font = new global::System.Drawing.Font(global::aps.aicm(370958), 8.25F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point,
                ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = global::System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = global::System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = global::System.Drawing.Color.Black;
            dataGridViewCellStyle1.WrapMode = global::System.Windows.Forms.DataGridViewTriState.False;
            this.dgvDefault.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvDefault.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.dgvDefault.EditGrid = true;
            this.dgvDefault.EnableButtonNewInBar = false;
            this.dgvDefault.EnableButtonSupprInBar = false;
            this.dgvDefault.EnableWaitAnim = false;
            this.dgvDefault.GridColor = global::System.Drawing.Color.FromArgb(200, 200, 200);
            this.dgvDefault.Location = new global::System.Drawing.Point(0, 0);
            this.dgvDefault.ManualConfigMode = false;
            this.dgvDefault.Margin = new global::System.Windows.Forms.Padding(4);
            this.dgvDefault.MultiSelect = false;
            this.dgvDefault.Name = global::aps.aicm(373828);
            this.dgvDefault.OverridedParent = null;
            this.dgvDefault.RowHeadersVisible = true;
            this.dgvDefault.SaveConfig = false;
            this.dgvDefault.ShowColumnContextMenu = true;
            this.dgvDefault.ShowToolBar = true;
            this.dgvDefault.Size = new global::System.Drawing.Size(1141, 541);
            this.dgvDefault.SortString = null;
            this.dgvDefault.StringAlphaNumeric = true;
            this.dgvDefault.SupportFiltering = false;
            this.dgvDefault.SupportMove = false;
            this.dgvDefault.TabIndex = 5;
            this.dgvDefault.TradContext = 0;
            this.dgvDefault.VirtualMode = false;

            this.tabStrip1.AutoSelectAttachedControl = true;
            this.tabStrip1.CanReorderTabs = true;
            this.tabStrip1.CloseButtonVisible = true;
            this.tabStrip1.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.tabStrip1.ForeColor = global::System.Drawing.Color.Black;
            this.tabStrip1.Location = new global::System.Drawing.Point(1, 1);
            this.tabStrip1.Name = global::aps.aicm(374184);
            this.tabStrip1.SelectedTab = this.tiWeek;
            this.tabStrip1.Size = new global::System.Drawing.Size(1141, 27);
            this.tabStrip1.Style = global::DevComponents.DotNetBar.eTabStripStyle.Metro;
            this.tabStrip1.TabAlignment = global::DevComponents.DotNetBar.eTabStripAlignment.Top;
            this.tabStrip1.TabIndex = 6;
            this.tabStrip1.TabLayoutType = global::DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.tabStrip1.Tabs.Add(this.tiWeek);
            this.tabStrip1.Tabs.Add(this.tiDefault);

            this.tiWeek.AttachedControl = this.pnlWeekDate;
            this.tiWeek.Name = global::aps.aicm(374203);
            this.tiWeek.Text = global::aps.aicm(374469);

            this.pnlWeekDate.CanvasColor = global::System.Drawing.SystemColors.Control;
            this.pnlWeekDate.ColorSchemeStyle = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlWeekDate.Controls.Add(this.panelEx3);
            this.pnlWeekDate.Controls.Add(this.panelEx4);
            this.pnlWeekDate.DisabledBackColor = global::System.Drawing.Color.Empty;
            this.pnlWeekDate.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.pnlWeekDate.Location = new global::System.Drawing.Point(1, 28);
            this.pnlWeekDate.Name = global::aps.aicm(370994);
            this.pnlWeekDate.Size = new global::System.Drawing.Size(1141, 541);
            this.pnlWeekDate.Style.Alignment = global::System.Drawing.StringAlignment.Center;
            this.pnlWeekDate.Style.BackColor1.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.pnlWeekDate.Style.Border = global::DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlWeekDate.Style.BorderColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.pnlWeekDate.Style.ForeColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.BarText;
            this.pnlWeekDate.Style.GradientAngle = 90;
            this.pnlWeekDate.TabIndex = 8;

            this.panelEx3.CanvasColor = global::System.Drawing.SystemColors.Control;
            this.panelEx3.ColorSchemeStyle = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx3.Controls.Add(this.cmbWeek);
            this.panelEx3.Controls.Add(this.dgvWeek);
            this.panelEx3.DisabledBackColor = global::System.Drawing.Color.Empty;
            this.panelEx3.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.panelEx3.Location = new global::System.Drawing.Point(0, 28);
            this.panelEx3.Name = global::aps.aicm(371006);
            this.panelEx3.Size = new global::System.Drawing.Size(1141, 513);
            this.panelEx3.Style.Alignment = global::System.Drawing.StringAlignment.Center;
            this.panelEx3.Style.BackColor1.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.panelEx3.Style.Border = global::DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx3.Style.BorderColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.panelEx3.Style.ForeColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.BarText;
            this.panelEx3.Style.GradientAngle = 90;
            this.panelEx3.TabIndex = 17;

            this.cmbWeek.AntiAlias = true;
            this.cmbWeek.DockSide = global::DevComponents.DotNetBar.eDockSide.Document;
            this.cmbWeek.Font = new global::System.Drawing.Font(global::aps.aicm(373854), 9F);
            this.cmbWeek.IsMaximized = false;
            this.cmbWeek.Items.AddRange(new global::DevComponents.DotNetBar.BaseItem[]
            {
                this.btnConfig
            });
            this.cmbWeek.Location = new global::System.Drawing.Point(57, 190);
            this.cmbWeek.Name = global::aps.aicm(373927);
            this.cmbWeek.Size = new global::System.Drawing.Size(92, 27);
            this.cmbWeek.Stretch = true;
            this.cmbWeek.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cmbWeek.TabIndex = 9;
            this.cmbWeek.TabStop = false;
            this.cmbWeek.Text = global::aps.aicm(371056);

            this.btnConfig.AutoExpandOnClick = true;
            this.btnConfig.Name = global::aps.aicm(371032);
            this.btnConfig.SubItems.AddRange(new global::DevComponents.DotNetBar.BaseItem[]
            {
                this.btnBackToDefault
            });
            this.btnConfig.Text = global::aps.aicm(374469);

            this.btnBackToDefault.Name = global::aps.aicm(374052);
            this.btnBackToDefault.Text = global::aps.aicm(374112);

            this.dgvWeek.AccessibleDescription = global::Jalvavel.Forms.Plm.Ship.ShippingCustomerOtherAddress.gvz(0);
            this.dgvWeek.AccessibleName = global::Jalvavel.Forms.Plm.Ship.ShippingCustomerOtherAddress.gvz(0);
            this.dgvWeek.AllowExpandButtons = false;
            this.dgvWeek.AllowUserToAddRows = false;
            this.dgvWeek.AllowUserToChangeEditGrid = true;
            this.dgvWeek.AllowUserToDeleteRows = false;
            this.dgvWeek.AllowUserToOrderColumns = false;
            this.dgvWeek.AllowUserToResizeColumns = true;
            this.dgvWeek.AllowUserToResizeRows = false;
            this.dgvWeek.AutoGenerateColumns = false;
            this.dgvWeek.AutoScroll = true;
            this.dgvWeek.BackgroundColor = global::System.Drawing.Color.FromArgb(255, 255, 255);
            this.dgvWeek.CanEditGrid = true;
            this.dgvWeek.CanShowToolBar = false;
            this.dgvWeek.ColumnHeaderVisible = true;
            this.cmbWeek.SetContextMenuEx(this.dgvWeek, this.btnConfig);
            this.dgvWeek.DataMember = global::aps.aicm(373929);
            this.dgvWeek.DataSource = this.bsFbkTypCapacity;
            dataGridViewCellStyle2.Alignment = global::System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = global::System.Drawing.Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle2.Font = new global::System.Drawing.Font(global::aps.aicm(370958), 8.25F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point,
                ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = global::System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = global::System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = global::System.Drawing.Color.Black;
            dataGridViewCellStyle2.WrapMode = global::System.Windows.Forms.DataGridViewTriState.False;
            this.dgvWeek.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvWeek.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.dgvWeek.EditGrid = true;
            this.dgvWeek.EnableButtonNewInBar = false;
            this.dgvWeek.EnableButtonSupprInBar = false;
            this.dgvWeek.EnableWaitAnim = false;
            this.dgvWeek.GridColor = global::System.Drawing.Color.FromArgb(200, 200, 200);
            this.dgvWeek.Location = new global::System.Drawing.Point(0, 0);
            this.dgvWeek.ManualConfigMode = false;
            this.dgvWeek.Margin = new global::System.Windows.Forms.Padding(4);
            this.dgvWeek.MultiSelect = false;
            this.dgvWeek.Name = global::aps.aicm(374100);
            this.dgvWeek.OverridedParent = null;
            this.dgvWeek.RowHeadersVisible = true;
            this.dgvWeek.SaveConfig = false;
            this.dgvWeek.ShowColumnContextMenu = true;
            this.dgvWeek.ShowToolBar = true;
            this.dgvWeek.Size = new global::System.Drawing.Size(1141, 513);
            this.dgvWeek.SortString = null;
            this.dgvWeek.StringAlphaNumeric = true;
            this.dgvWeek.SupportFiltering = false;
            this.dgvWeek.SupportMove = false;
            this.dgvWeek.TabIndex = 7;
            this.dgvWeek.TradContext = 0;
            this.dgvWeek.VirtualMode = false;

            this.panelEx4.CanvasColor = global::System.Drawing.SystemColors.Control;
            this.panelEx4.ColorSchemeStyle = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx4.Controls.Add(this.timeLineViewToolBar);
            this.panelEx4.DisabledBackColor = global::System.Drawing.Color.Empty;
            this.panelEx4.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.panelEx4.Location = new global::System.Drawing.Point(0, 0);
            this.panelEx4.Name = global::aps.aicm(370950);
            this.panelEx4.Size = new global::System.Drawing.Size(1141, 28);
            this.panelEx4.Style.Alignment = global::System.Drawing.StringAlignment.Center;
            this.panelEx4.Style.BackColor1.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.panelEx4.Style.Border = global::DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx4.Style.BorderColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.panelEx4.Style.ForeColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.BarText;
            this.panelEx4.Style.GradientAngle = 90;
            this.panelEx4.TabIndex = 10;
            this.panelEx4.Text = global::aps.aicm(374194);

            this.timeLineViewToolBar.AntiAlias = true;
            this.timeLineViewToolBar.CalendarViewSelector = null;
            this.timeLineViewToolBar.DisplayAllDay = false;
            this.timeLineViewToolBar.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.timeLineViewToolBar.DockSide = global::DevComponents.DotNetBar.eDockSide.Top;
            this.timeLineViewToolBar.Font = new global::System.Drawing.Font(global::aps.aicm(373854), 9F);
            this.timeLineViewToolBar.IsMaximized = false;
            this.timeLineViewToolBar.ItemSpacing = 5;
            this.timeLineViewToolBar.Location = new global::System.Drawing.Point(0, 0);
            this.timeLineViewToolBar.Name = global::aps.aicm(373935);
            this.timeLineViewToolBar.NbPeriod = ((uint)(1u));
            this.timeLineViewToolBar.PaddingLeft = 2;
            this.timeLineViewToolBar.PaddingTop = 2;
            this.timeLineViewToolBar.RoundCorners = false;
            this.timeLineViewToolBar.SelectedDate = new global::System.DateTime(((long)(0)));
            this.timeLineViewToolBar.Size = new global::System.Drawing.Size(1141, 29);
            this.timeLineViewToolBar.Stretch = true;
            this.timeLineViewToolBar.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.timeLineViewToolBar.TabIndex = 8;
            this.timeLineViewToolBar.TabStop = false;
            this.timeLineViewToolBar.Text = global::aps.aicm(374146);
            this.timeLineViewToolBar.View = global::ElnoRa.Data.Alridex.Plan.CalendarView.Day;

            this.tiDefault.AttachedControl = this.pnlDefault;
            this.tiDefault.Name = global::aps.aicm(374167);
            this.tiDefault.Text = global::aps.aicm(374241);

            this.pnlDefault.CanvasColor = global::System.Drawing.SystemColors.Control;
            this.pnlDefault.ColorSchemeStyle = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlDefault.Controls.Add(this.dgvDefault);
            this.pnlDefault.DisabledBackColor = global::System.Drawing.Color.Empty;
            this.pnlDefault.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.pnlDefault.Location = new global::System.Drawing.Point(1, 28);
            this.pnlDefault.Name = global::aps.aicm(371207);
            this.pnlDefault.Size = new global::System.Drawing.Size(1141, 541);
            this.pnlDefault.Style.Alignment = global::System.Drawing.StringAlignment.Center;
            this.pnlDefault.Style.BackColor1.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.pnlDefault.Style.Border = global::DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlDefault.Style.BorderColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.pnlDefault.Style.ForeColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.BarText;
            this.pnlDefault.Style.GradientAngle = 90;
            this.pnlDefault.TabIndex = 12;

            this.Name = global::aps.aicm(371419);
            this.PnlRechercheVisible = global::ValvoNia.Base.Enums.PnlRechercheStatus.Masque;
            this.Size = new global::System.Drawing.Size(1143, 613);
            this.Titre = global::aps.aicm(374255);
            this.Controls.SetChildIndex(this.toolBarDockSiteBottom, 0);
            this.Controls.SetChildIndex(this.toolBarDockSiteTop, 0);
            this.Controls.SetChildIndex(this.toolBarDockSiteRight, 0);
            this.Controls.SetChildIndex(this.toolBarDockSiteLeft, 0);
            this.Controls.SetChildIndex(this.dockSiteRight, 0);
            this.Controls.SetChildIndex(this.dockSiteLeft, 0);
            this.Controls.SetChildIndex(this.dockSiteBottom, 0);
            this.Controls.SetChildIndex(this.dockSiteTop, 0);
            this.Controls.SetChildIndex(this.tsButtonBar, 0);
            this.Controls.SetChildIndex(this.pnlRecherche, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((global::System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).EndInit();
            this.pnlRecherche.ResumeLayout(false);
            this.pnlPrincipal.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.dgvDefault)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.bsFbkTypDefCapacity)).EndInit();
            this.pnlWeekDate.ResumeLayout(false);
            this.panelEx3.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)(this.cmbWeek)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.dgvWeek)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.bsFbkTypCapacity)).EndInit();
            this.panelEx4.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)(this.timeLineViewToolBar)).EndInit();
            this.pnlDefault.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
