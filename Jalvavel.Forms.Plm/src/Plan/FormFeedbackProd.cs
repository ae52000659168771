/*
 * Builds a production feedback screen in which a Gantt control fills the inherited main panel, and
 * toolbar items for display toggles, grouping and refresh join the inherited tools menu. The
 * calendar view selector placed in that menu is also assigned to the Gantt control. A context menu
 * bar carries add, edit and delete activity items. All of this happens in InitializeComponent,
 * which the constructor calls once.
 */
namespace Jalvavel.Forms.Plm.Plan {
    /// <summary>
    /// Hidden from the designer toolbox; the form is only built in code and its layout comes from
    /// InitializeComponent.
    /// </summary>
    [System.ComponentModel.DesignTimeVisible(false)]
    public class FormFeedbackProd : Jalvavel.Forms.Data.FormStandard {
        private System.ComponentModel.IContainer components;
        internal System.Windows.Forms.PrintPreviewDialog printPreviewDialog1;
        internal DevComponents.DotNetBar.ButtonItem btnDisplayWaitingTime;
        /// <summary>
        /// Docked to fill pnlPrincipal, with a 730 by 200 minimum size.
        /// </summary>
        internal ElnoRa.Data.Alridex.Plan.FormFeebbackProdGantt frmFeebbackProdGantt;
        /// <summary>
        /// The same instance sits in the tools menu and in the Gantt control's CalendarViewSelector
        /// property.
        /// </summary>
        internal ElnoRa.Data.Alridex.Plan.CalendarViewSelector calendarViewSelector;
        internal DevComponents.DotNetBar.ButtonItem btnFilterOperation;
        internal DevComponents.DotNetBar.ButtonItem btnRefresh;
        internal DevComponents.DotNetBar.ButtonItem btnDisplayActivityTime;
        internal DevComponents.DotNetBar.ButtonItem btnDisplayInactivityTime;
        internal DevComponents.DotNetBar.ButtonItem btnGroupByProject;
        internal DevComponents.DotNetBar.ButtonItem btnGroupByEmp;
        internal DevComponents.DotNetBar.ButtonItem btnNoGroupBy;
        internal DevComponents.DotNetBar.ButtonItem cmiCalendar;
        /// <summary>
        /// Holds cmiCalendar, whose sub-items are the three activity commands.
        /// </summary>
        internal DevComponents.DotNetBar.ContextMenuBar cmbCalendar;
        internal DevComponents.DotNetBar.ButtonItem btnCalendarAddActivity;
        internal DevComponents.DotNetBar.ButtonItem btnCalendarDelActivity;
        internal DevComponents.DotNetBar.ButtonItem btnCalendarEditActivity;

        public FormFeedbackProd() {
            // Every field stays null until this call creates it.
            InitializeComponent();
        }

        /// <summary>
        /// Disposes the designer container first, then lets the base form release its own controls
        /// and panels.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout is suspended while controls are added; the SetChildIndex calls at the end bring
        /// the main panel to the front so it docks inside the toolbars and dock sites.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormFeedbackProd));
            this.calendarViewSelector = new ElnoRa.Data.Alridex.Plan.CalendarViewSelector();
            this.printPreviewDialog1 = new System.Windows.Forms.PrintPreviewDialog();
            this.btnDisplayWaitingTime = new DevComponents.DotNetBar.ButtonItem();
            this.frmFeebbackProdGantt = new ElnoRa.Data.Alridex.Plan.FormFeebbackProdGantt();
            this.btnFilterOperation = new DevComponents.DotNetBar.ButtonItem();
            this.btnRefresh = new DevComponents.DotNetBar.ButtonItem();
            this.btnDisplayActivityTime = new DevComponents.DotNetBar.ButtonItem();
            this.btnDisplayInactivityTime = new DevComponents.DotNetBar.ButtonItem();
            this.btnGroupByProject = new DevComponents.DotNetBar.ButtonItem();
            this.btnGroupByEmp = new DevComponents.DotNetBar.ButtonItem();
            this.btnNoGroupBy = new DevComponents.DotNetBar.ButtonItem();
            this.btnCalendarAddActivity = new DevComponents.DotNetBar.ButtonItem();
            this.btnCalendarDelActivity = new DevComponents.DotNetBar.ButtonItem();
            this.btnCalendarEditActivity = new DevComponents.DotNetBar.ButtonItem();
            this.cmiCalendar = new DevComponents.DotNetBar.ButtonItem();
            this.cmbCalendar = new DevComponents.DotNetBar.ContextMenuBar();
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
            this.pnlRecherche.SuspendLayout();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlRecherche
            // 
            this.pnlRecherche.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlRecherche.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlRecherche.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlRecherche.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlRecherche.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.pnlRecherche.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlRecherche.Style.GradientAngle = 90;
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.frmFeebbackProdGantt);
            this.pnlPrincipal.Location = new System.Drawing.Point(0, 43);
            this.pnlPrincipal.Size = new System.Drawing.Size(1143, 345);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // lblCle0
            // 
            this.lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // tsBtnTools
            // 
            this.tsBtnTools.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.calendarViewSelector, this.btnDisplayWaitingTime, this.btnDisplayActivityTime, this.btnDisplayInactivityTime, this.btnFilterOperation, this.btnGroupByProject, this.btnGroupByEmp, this.btnNoGroupBy, this.btnRefresh });
            // 
            // lblCle1
            // 
            this.lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // calendarViewSelector
            // 
            this.calendarViewSelector.GlobalItem = false;
            this.calendarViewSelector.MultiSelection = false;
            this.calendarViewSelector.Name = "calendarViewSelector";
            this.calendarViewSelector.ReadOnly = false;
            this.calendarViewSelector.TitleMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.calendarViewSelector.Value = default(ElnoRa.Data.Alridex.Plan.CalendarView);
            // 
            // printPreviewDialog1
            // 
            this.printPreviewDialog1.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.printPreviewDialog1.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.printPreviewDialog1.ClientSize = new System.Drawing.Size(400, 300);
            this.printPreviewDialog1.Enabled = true;
            this.printPreviewDialog1.Icon = ((System.Drawing.Icon)(resources.GetObject("printPreviewDialog1.Icon")));
            this.printPreviewDialog1.Name = "printPreviewDialog1";
            this.printPreviewDialog1.Visible = false;
            // 
            // btnDisplayWaitingTime
            // 
            this.btnDisplayWaitingTime.AutoCheckOnClick = true;
            this.btnDisplayWaitingTime.Category = "Affichage";
            this.btnDisplayWaitingTime.Icon = ((System.Drawing.Icon)(resources.GetObject("btnDisplayWaitingTime.Icon")));
            this.btnDisplayWaitingTime.Name = "btnDisplayWaitingTime";
            this.btnDisplayWaitingTime.Text = "Temps d\'attente";
            // 
            // cmbCalendar
            // 
            this.cmbCalendar.AntiAlias = true;
            this.cmbCalendar.DockSide = DevComponents.DotNetBar.eDockSide.Document;
            this.cmbCalendar.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.cmbCalendar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.cmiCalendar });
            this.cmbCalendar.Location = new System.Drawing.Point(795, 41);
            this.cmbCalendar.Name = "cmbCalendar";
            this.cmbCalendar.Size = new System.Drawing.Size(75, 25);
            this.cmbCalendar.Stretch = true;
            this.cmbCalendar.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cmbCalendar.TabIndex = 7;
            this.cmbCalendar.TabStop = false;
            this.cmbCalendar.Text = "contextMenuBar1";
            // 
            // cmiCalendar
            // 
            this.cmiCalendar.AutoExpandOnClick = true;
            this.cmiCalendar.Name = "cmiCalendar";
            this.cmiCalendar.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.btnCalendarAddActivity, this.btnCalendarEditActivity, this.btnCalendarDelActivity });
            // 
            // btnCalendarAddActivity
            // 
            this.btnCalendarAddActivity.BeginGroup = true;
            this.btnCalendarAddActivity.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCalendarAddActivity.Icon")));
            this.btnCalendarAddActivity.ImageFixedSize = new System.Drawing.Size(16, 16);
            this.btnCalendarAddActivity.Name = "btnCalendarAddActivity";
            this.btnCalendarAddActivity.Text = "Ajouter une activité";
            // 
            // btnCalendarDelActivity
            // 
            this.btnCalendarDelActivity.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCalendarDelActivity.Icon")));
            this.btnCalendarDelActivity.ImageFixedSize = new System.Drawing.Size(16, 16);
            this.btnCalendarDelActivity.Name = "btnCalendarDelActivity";
            this.btnCalendarDelActivity.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.Del);
            this.btnCalendarDelActivity.Text = "Supprimer l\'activité";
            // 
            // btnCalendarEditActivity
            // 
            this.btnCalendarEditActivity.ImageFixedSize = new System.Drawing.Size(16, 16);
            this.btnCalendarEditActivity.Name = "btnCalendarEditActivity";
            this.btnCalendarEditActivity.Text = "Editer l\'activité";
            // 
            // frmFeebbackProdGantt
            // 
            this.frmFeebbackProdGantt.CalendarViewSelector = this.calendarViewSelector;
            this.frmFeebbackProdGantt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.frmFeebbackProdGantt.Location = new System.Drawing.Point(1, 1);
            this.frmFeebbackProdGantt.MinimumSize = new System.Drawing.Size(730, 200);
            this.frmFeebbackProdGantt.Name = "frmFeebbackProdGantt";
            this.frmFeebbackProdGantt.ResourcesData = null;
            this.frmFeebbackProdGantt.ShowOperations = false;
            this.frmFeebbackProdGantt.Size = new System.Drawing.Size(1141, 343);
            this.frmFeebbackProdGantt.SuspendLoading = false;
            this.frmFeebbackProdGantt.TabIndex = 0;
            // 
            // btnFilterOperation
            // 
            this.btnFilterOperation.AutoCheckOnClick = true;
            this.btnFilterOperation.Category = "Affichage";
            this.btnFilterOperation.Icon = ((System.Drawing.Icon)(resources.GetObject("btnFilterOperation.Icon")));
            this.btnFilterOperation.Name = "btnFilterOperation";
            this.btnFilterOperation.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.F4);
            this.btnFilterOperation.Text = "A ne pas afficher";
            // 
            // btnRefresh
            // 
            this.btnRefresh.BeginGroup = true;
            this.btnRefresh.Category = "Edition";
            this.btnRefresh.GlobalItem = false;
            this.btnRefresh.Icon = ((System.Drawing.Icon)(resources.GetObject("btnRefresh.Icon")));
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.F5);
            this.btnRefresh.Text = "Rafraîchir";
            this.btnRefresh.Tooltip = "Rafraîchir";
            // 
            // btnDisplayActivityTime
            // 
            this.btnDisplayActivityTime.AutoCheckOnClick = true;
            this.btnDisplayActivityTime.Category = "Affichage";
            this.btnDisplayActivityTime.Icon = ((System.Drawing.Icon)(resources.GetObject("btnDisplayActivityTime.Icon")));
            this.btnDisplayActivityTime.Name = "btnDisplayActivityTime";
            this.btnDisplayActivityTime.Text = "Activité Réelle";
            // 
            // btnDisplayInactivityTime
            // 
            this.btnDisplayInactivityTime.AutoCheckOnClick = true;
            this.btnDisplayInactivityTime.Category = "Affichage";
            this.btnDisplayInactivityTime.Icon = ((System.Drawing.Icon)(resources.GetObject("btnDisplayInactivityTime.Icon")));
            this.btnDisplayInactivityTime.Name = "btnDisplayInactivityTime";
            this.btnDisplayInactivityTime.Text = "Inactivité";
            // 
            // btnGroupByProject
            // 
            this.btnGroupByProject.BeginGroup = true;
            this.btnGroupByProject.Category = "Edition";
            this.btnGroupByProject.Icon = ((System.Drawing.Icon)(resources.GetObject("btnGroupByProject.Icon")));
            this.btnGroupByProject.Name = "btnGroupByProject";
            this.btnGroupByProject.Text = "Grouper par projet";
            // 
            // btnGroupByEmp
            // 
            this.btnGroupByEmp.Category = "Edition";
            this.btnGroupByEmp.Icon = ((System.Drawing.Icon)(resources.GetObject("btnGroupByEmp.Icon")));
            this.btnGroupByEmp.Name = "btnGroupByEmp";
            this.btnGroupByEmp.Text = "Grouper par employé";
            // 
            // btnNoGroupBy
            // 
            this.btnNoGroupBy.Category = "Edition";
            this.btnNoGroupBy.Icon = ((System.Drawing.Icon)(resources.GetObject("btnNoGroupBy.Icon")));
            this.btnNoGroupBy.Name = "btnNoGroupBy";
            this.btnNoGroupBy.Text = "Pas de groupement";
            // 
            // Frm_FeedBackProd
            // 
            this.pnlPrincipal.Controls.Add(this.cmbCalendar);
            this.HelpId = 199;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Frm_FeedBackProd";
            this.PnlRechercheVisible = ValvoNia.Base.Enums.PnlRechercheStatus.Collapsed;
            this.Titre = "Feedback de production";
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
            this.ResumeLayout(false);
        }
    }
}
