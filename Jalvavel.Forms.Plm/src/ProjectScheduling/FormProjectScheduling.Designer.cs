using System;
namespace Jalvavel.Forms.Plm.ProjectScheduling
{
    [System.ComponentModel.DesignTimeVisible(false)]
    public class FormProjectScheduling : Data.FormStandard
    {
        private System.ComponentModel.IContainer components;
        internal global::ElnoRa.Data.Alridex.Plan.TimeLineViewToolBar timeLineViewToolBar;
        private DevComponents.DotNetBar.PanelEx panelPlanning;
        internal global::ElnoRa.SP_DataGridView dgvPlanning;
        internal System.Windows.Forms.BindingSource bsScheduling;
        internal DevComponents.DotNetBar.ButtonItem btnRefresh;
        internal DevComponents.DotNetBar.ButtonItem btnGoToFirstWeek;
        internal DevComponents.DotNetBar.ButtonItem biContextMenu;
        internal DevComponents.DotNetBar.ButtonItem btnBackToDefault;
        internal DevComponents.DotNetBar.ButtonItem btnDefaultValue;
        internal DevComponents.DotNetBar.ButtonItem btnDetail;
        internal DevComponents.DotNetBar.ButtonItem btnDeleteProjectFbkPrd;
        internal DevComponents.DotNetBar.ButtonItem btnPostponeScheduling;
        internal DevComponents.DotNetBar.ButtonItem btnFilter;
        internal DevComponents.DotNetBar.ButtonItem btnFilterAlarm;
        internal DevComponents.DotNetBar.ButtonItem btnSynthesis;
        internal DevComponents.DotNetBar.ContextMenuBar cmbContextMenuBar;
        internal DevComponents.DotNetBar.ButtonItem btnSubContracting;
        internal DevComponents.DotNetBar.ButtonItem btnScheduling;
        internal DevComponents.DotNetBar.ButtonItem btnConfigureFilter;
        internal DevComponents.DotNetBar.ButtonItem btnApplyFilter;
        internal DevComponents.DotNetBar.ButtonItem btnPeriodStart;
        internal DevComponents.DotNetBar.ButtonItem btnPeriodEnd;

        public FormProjectScheduling()
        {
            this.InitializeComponent();
        }

        // <inheritdoc />
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        ///     Designer support - do not modify
        ///     the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormProjectScheduling));
            this.components = new System.ComponentModel.Container();
            this.panelPlanning = new DevComponents.DotNetBar.PanelEx();
            this.cmbContextMenuBar = new DevComponents.DotNetBar.ContextMenuBar();
            this.biContextMenu = new DevComponents.DotNetBar.ButtonItem();
            this.btnPostponeScheduling = new DevComponents.DotNetBar.ButtonItem();
            this.btnDeleteProjectFbkPrd = new DevComponents.DotNetBar.ButtonItem();
            this.btnDefaultValue = new DevComponents.DotNetBar.ButtonItem();
            this.btnGoToFirstWeek = new DevComponents.DotNetBar.ButtonItem();
            this.btnBackToDefault = new DevComponents.DotNetBar.ButtonItem();
            this.btnPeriodStart = new DevComponents.DotNetBar.ButtonItem();
            this.btnPeriodEnd = new DevComponents.DotNetBar.ButtonItem();
            this.btnFilter = new DevComponents.DotNetBar.ButtonItem();
            this.btnDetail = new DevComponents.DotNetBar.ButtonItem();
            this.dgvPlanning = new ElnoRa.SP_DataGridView();
            this.bsScheduling = new System.Windows.Forms.BindingSource(this.components);
            this.btnRefresh = new DevComponents.DotNetBar.ButtonItem();
            this.btnFilterAlarm = new DevComponents.DotNetBar.ButtonItem();
            this.btnSynthesis = new DevComponents.DotNetBar.ButtonItem();
            this.timeLineViewToolBar = new ElnoRa.Data.Alridex.Plan.TimeLineViewToolBar();
            this.btnSubContracting = new DevComponents.DotNetBar.ButtonItem();
            this.btnScheduling = new DevComponents.DotNetBar.ButtonItem();
            this.btnConfigureFilter = new DevComponents.DotNetBar.ButtonItem();
            this.btnApplyFilter = new DevComponents.DotNetBar.ButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
            this.pnlRecherche.SuspendLayout();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            this.panelPlanning.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbContextMenuBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPlanning)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsScheduling)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeLineViewToolBar)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlRecherche
            // 
            this.pnlRecherche.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlRecherche.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlRecherche.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlRecherche.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlRecherche.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlRecherche.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlRecherche.Style.GradientAngle = 90;
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.panelPlanning);
            this.pnlPrincipal.Controls.Add(this.timeLineViewToolBar);
            this.pnlPrincipal.Location = new System.Drawing.Point(0, 43);
            this.pnlPrincipal.Size = new System.Drawing.Size(1143, 538);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // lblCle0
            // 
            this.lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // tsBtnTools
            // 
            this.tsBtnTools.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnRefresh,
            this.btnFilterAlarm,
            this.btnSynthesis,
            this.btnScheduling,
            this.btnSubContracting,
            this.btnConfigureFilter,
            this.btnApplyFilter});
            // 
            // lblCle1
            // 
            this.lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // dockSiteBottom
            // 
            this.dockSiteBottom.Location = new System.Drawing.Point(0, 581);
            // 
            // dockSiteLeft
            // 
            this.dockSiteLeft.Size = new System.Drawing.Size(0, 581);
            // 
            // dockSiteRight
            // 
            this.dockSiteRight.Size = new System.Drawing.Size(0, 581);
            // 
            // toolBarDockSiteLeft
            // 
            this.toolBarDockSiteLeft.Size = new System.Drawing.Size(0, 581);
            // 
            // toolBarDockSiteRight
            // 
            this.toolBarDockSiteRight.Size = new System.Drawing.Size(0, 581);
            // 
            // toolBarDockSiteBottom
            // 
            this.toolBarDockSiteBottom.Location = new System.Drawing.Point(0, 581);
            // 
            // panelPlanning
            // 
            this.panelPlanning.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelPlanning.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            this.panelPlanning.Controls.Add(this.cmbContextMenuBar);
            this.panelPlanning.Controls.Add(this.dgvPlanning);
            this.panelPlanning.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelPlanning.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelPlanning.Location = new System.Drawing.Point(1, 30);
            this.panelPlanning.Name = "panelPlanning";
            this.panelPlanning.Size = new System.Drawing.Size(1141, 507);
            this.panelPlanning.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelPlanning.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelPlanning.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelPlanning.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelPlanning.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelPlanning.Style.GradientAngle = 90;
            this.panelPlanning.TabIndex = 5;
            // 
            // cmbContextMenuBar
            // 
            this.cmbContextMenuBar.AntiAlias = true;
            this.cmbContextMenuBar.DockSide = DevComponents.DotNetBar.eDockSide.Document;
            this.cmbContextMenuBar.Font = new System.Drawing.Font("Arial", 9F);
            this.cmbContextMenuBar.IsMaximized = false;
            this.cmbContextMenuBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.biContextMenu});
            this.cmbContextMenuBar.Location = new System.Drawing.Point(475, 393);
            this.cmbContextMenuBar.Name = "cmbContextMenuBar";
            this.cmbContextMenuBar.Size = new System.Drawing.Size(69, 27);
            this.cmbContextMenuBar.Stretch = true;
            this.cmbContextMenuBar.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            this.cmbContextMenuBar.TabIndex = 6;
            this.cmbContextMenuBar.TabStop = false;
            // 
            // biContextMenu
            // 
            this.biContextMenu.AutoExpandOnClick = true;
            this.biContextMenu.Name = "biContextMenu";
            this.biContextMenu.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnPostponeScheduling,
            this.btnDeleteProjectFbkPrd,
            this.btnDefaultValue,
            this.btnGoToFirstWeek,
            this.btnBackToDefault,
            this.btnPeriodStart,
            this.btnPeriodEnd,
            this.btnFilter,
            this.btnDetail});
            this.biContextMenu.Text = "Options";
            // 
            // btnPostponeScheduling
            // 
            this.btnPostponeScheduling.Name = "btnPostponeScheduling";
            this.btnPostponeScheduling.Text = "Report de période";
            // 
            // btnDeleteProjectFbkPrd
            // 
            this.btnDeleteProjectFbkPrd.Name = "btnDeleteProjectFbkPrd";
            this.btnDeleteProjectFbkPrd.Text = "Suppression des projets des retours journaliers";
            // 
            // btnDefaultValue
            // 
            this.btnDefaultValue.Name = "btnDefaultValue";
            this.btnDefaultValue.Text = "Mise à jour ordre valeur à 1";
            // 
            // btnGoToFirstWeek
            // 
            this.btnGoToFirstWeek.Name = "btnGoToFirstWeek";
            this.btnGoToFirstWeek.Text = "Remise à la période par défaut";
            // 
            // btnBackToDefault
            // 
            this.btnBackToDefault.Name = "btnBackToDefault";
            this.btnBackToDefault.Text = "Mise à jour ordre valeur à 1";
            // 
            // btnPeriodStart
            // 
            this.btnPeriodStart.Name = "btnPeriodStart";
            this.btnPeriodStart.Text = "Date de début";
            // 
            // btnPeriodEnd
            // 
            this.btnPeriodEnd.Name = "btnPeriodEnd";
            this.btnPeriodEnd.Text = "Date de fin";
            // 
            // btnFilter
            // 
            this.btnFilter.Name = "btnFilter";
            this.btnFilter.Text = "Filtres";
            // 
            // btnDetail
            // 
            this.btnDetail.Name = "btnDetail";
            this.btnDetail.Text = "Descriptif";
            // 
            // dgvPlanning
            // 
            this.dgvPlanning.AllowExpandButtons = false;
            this.dgvPlanning.AllowUserToAddRows = false;
            this.dgvPlanning.AllowUserToChangeEditGrid = true;
            this.dgvPlanning.AllowUserToDeleteRows = false;
            this.dgvPlanning.AllowUserToOrderColumns = false;
            this.dgvPlanning.AllowUserToResizeColumns = true;
            this.dgvPlanning.AllowUserToResizeRows = false;
            this.dgvPlanning.AutoGenerateColumns = false;
            this.dgvPlanning.AutoScroll = true;
            this.dgvPlanning.BackgroundColor = System.Drawing.Color.White;
            this.dgvPlanning.CanEditGrid = true;
            this.dgvPlanning.CanShowToolBar = false;
            this.dgvPlanning.ColumnHeaderVisible = true;
            this.cmbContextMenuBar.SetContextMenuEx(this.dgvPlanning, this.biContextMenu);
            this.dgvPlanning.DataMember = "";
            this.dgvPlanning.DataSource = this.bsScheduling;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvPlanning.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvPlanning.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvPlanning.EditGrid = true;
            this.dgvPlanning.EnableButtonNewInBar = false;
            this.dgvPlanning.EnableButtonSupprInBar = false;
            this.dgvPlanning.EnableWaitAnim = false;
            this.dgvPlanning.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.dgvPlanning.Location = new System.Drawing.Point(0, 0);
            this.dgvPlanning.ManualConfigMode = false;
            this.dgvPlanning.Margin = new System.Windows.Forms.Padding(4);
            this.dgvPlanning.MultiSelect = false;
            this.dgvPlanning.Name = "dgvPlanning";
            this.dgvPlanning.OverridedParent = null;
            this.dgvPlanning.RowHeadersVisible = true;
            this.dgvPlanning.SaveConfig = true;
            this.dgvPlanning.ShowColumnContextMenu = true;
            this.dgvPlanning.ShowToolBar = true;
            this.dgvPlanning.Size = new System.Drawing.Size(1141, 507);
            this.dgvPlanning.SortString = null;
            this.dgvPlanning.StringAlphaNumeric = false;
            this.dgvPlanning.SupportFiltering = false;
            this.dgvPlanning.SupportMove = false;
            this.dgvPlanning.TabIndex = 5;
            this.dgvPlanning.TradContext = 0;
            this.dgvPlanning.VirtualMode = false;
            // 
            // btnRefresh
            // 
            this.btnRefresh.BeginGroup = true;
            this.btnRefresh.Icon = ((System.Drawing.Icon)(resources.GetObject("btnRefresh.Icon")));
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Text = "Rafraichir";
            // 
            // btnFilterAlarm
            // 
            this.btnFilterAlarm.AutoCheckOnClick = true;
            this.btnFilterAlarm.Icon = ((System.Drawing.Icon)(resources.GetObject("btnFilterAlarm.Icon")));
            this.btnFilterAlarm.Name = "btnFilterAlarm";
            this.btnFilterAlarm.Text = "Filtrer affichage ressource en alarme";
            // 
            // btnSynthesis
            // 
            this.btnSynthesis.AutoCheckOnClick = true;
            this.btnSynthesis.Icon = ((System.Drawing.Icon)(resources.GetObject("btnSynthesis.Icon")));
            this.btnSynthesis.Name = "btnSynthesis";
            this.btnSynthesis.Text = "Total alarme jour";
            // 
            // timeLineViewToolBar
            // 
            this.timeLineViewToolBar.AntiAlias = true;
            this.timeLineViewToolBar.CalendarViewSelector = null;
            this.timeLineViewToolBar.DisplayAllDay = false;
            this.timeLineViewToolBar.Dock = System.Windows.Forms.DockStyle.Top;
            this.timeLineViewToolBar.DockSide = DevComponents.DotNetBar.eDockSide.Document;
            this.timeLineViewToolBar.Font = new System.Drawing.Font("Arial", 9F);
            this.timeLineViewToolBar.IsMaximized = false;
            this.timeLineViewToolBar.ItemSpacing = 5;
            this.timeLineViewToolBar.Location = new System.Drawing.Point(1, 1);
            this.timeLineViewToolBar.MaxNbPeriod = 10U;
            this.timeLineViewToolBar.Name = "timeLineViewToolBar";
            this.timeLineViewToolBar.NbPeriod = 1U;
            this.timeLineViewToolBar.PaddingLeft = 2;
            this.timeLineViewToolBar.PaddingTop = 2;
            this.timeLineViewToolBar.RoundCorners = false;
            this.timeLineViewToolBar.SelectedDate = new System.DateTime(((long)(0)));
            this.timeLineViewToolBar.Size = new System.Drawing.Size(1141, 29);
            this.timeLineViewToolBar.Stretch = true;
            this.timeLineViewToolBar.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            this.timeLineViewToolBar.TabIndex = 4;
            this.timeLineViewToolBar.TabStop = false;
            this.timeLineViewToolBar.Text = "Tableau de bord";
            this.timeLineViewToolBar.View = ElnoRa.Data.Alridex.Plan.CalendarView.Day;
            // 
            // btnSubContracting
            // 
            this.btnSubContracting.AutoCheckOnClick = true;
            this.btnSubContracting.BeginGroup = true;
            this.btnSubContracting.Icon = ((System.Drawing.Icon)(resources.GetObject("btnSubContracting.Icon")));
            this.btnSubContracting.Name = "btnSubContracting";
            this.btnSubContracting.Text = "Visualisation des produits à sous-traiter";
            // 
            // btnScheduling
            // 
            this.btnScheduling.AutoCheckOnClick = true;
            this.btnScheduling.BeginGroup = true;
            this.btnScheduling.Icon = ((System.Drawing.Icon)(resources.GetObject("btnScheduling.Icon")));
            this.btnScheduling.Name = "btnScheduling";
            this.btnScheduling.Text = "Visualisation des opérations réalisées";
            // 
            // btnConfigureFilter
            // 
            this.btnConfigureFilter.BeginGroup = true;
            this.btnConfigureFilter.Icon = ((System.Drawing.Icon)(resources.GetObject("btnConfigureFilter.Icon")));
            this.btnConfigureFilter.Name = "btnConfigureFilter";
            this.btnConfigureFilter.Text = "Configuration des filtres";
            // 
            // btnApplyFilter
            // 
            this.btnApplyFilter.AutoCheckOnClick = true;
            this.btnApplyFilter.Icon = ((System.Drawing.Icon)(resources.GetObject("btnApplyFilter.Icon")));
            this.btnApplyFilter.Name = "btnApplyFilter";
            this.btnApplyFilter.Text = "Afficher les projets filtrés";
            // 
            // PrdGanttDetail
            // 
            this.cmbContextMenuBar.SetContextMenuEx(this, this.biContextMenu);
            this.Name = "PrdGanttDetail";
            this.PnlRechercheVisible = ValvoNia.Base.Enums.PnlRechercheStatus.VisibleAndLocked;
            this.Size = new System.Drawing.Size(1143, 581);
            this.Titre = "Ordonnancement des projets";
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
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).EndInit();
            this.pnlRecherche.ResumeLayout(false);
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).EndInit();
            this.panelPlanning.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cmbContextMenuBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPlanning)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsScheduling)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeLineViewToolBar)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
