/*
 * Builds a form, derived from FormStandard, whose main panel is filled by a Gantt calendar
 * control. The tsBtnTools menu gets a view selector plus filter, attendance and refresh buttons,
 * and a separate context menu bar holds add, edit and delete activity items. The constructor calls
 * InitializeComponent, which creates and configures every control.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevComponents.DotNetBar;

using ElnoRa.Data.Alridex.Plan;
using ValvoNia.Base.Enums;
using Jalvavel.Forms.Data;
using BaseItem = DevComponents.DotNetBar.BaseItem;

namespace Jalvavel.Forms.Plm.Plan
{
    /// <summary>
    /// Designer-style form hosting the Gantt calendar; the calendar's view selector is wired to
    /// calendarViewSelector, so changing the view from the toolbar drives the calendar directly.
    /// </summary>
    [DesignTimeVisible(false)]
    public class FormFeedbackEmploye : FormStandard
    {
        private IContainer components;
        internal PrintPreviewDialog printPreviewDialog1;
        /// <summary>
        /// Docked to fill pnlPrincipal so it resizes with the panel, and starts with ShowAttendance
        /// and ShowOperations turned off.
        /// </summary>
        internal FormFeebbackProdGantt frmFeebbackProdGantt;
        internal CalendarViewSelector calendarViewSelector;
        /// <summary>
        /// Its checked state toggles on each click.
        /// </summary>
        internal ButtonItem btnFilterOperation;
        internal ButtonItem btnRefresh;
        internal ButtonItem btnShowAttendance;
        /// <summary>
        /// It is set to child index 0 after all the other controls, so it ends up in front of
        /// pnlPrincipal.
        /// </summary>
        internal ContextMenuBar cmbCalendar;
        internal ButtonItem cmiCalendar;
        internal ButtonItem btnCalendarAddActivity;
        internal ButtonItem btnCalendarEditActivity;
        internal ButtonItem btnCalendarDelActivity;

        public FormFeedbackEmploye()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Disposing components also releases the print preview dialog and other designer-held
        /// items; base.Dispose must still run when components is null.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout is suspended and ISupportInitialize batches are opened first and closed in
        /// reverse at the end.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormFeedbackEmploye));
            this.calendarViewSelector = new CalendarViewSelector();
            this.printPreviewDialog1 = new PrintPreviewDialog();
            this.frmFeebbackProdGantt = new FormFeebbackProdGantt();
            this.btnFilterOperation = new ButtonItem();
            this.btnRefresh = new ButtonItem();
            this.btnShowAttendance = new ButtonItem();
            this.cmbCalendar = new ContextMenuBar();
            this.cmiCalendar = new ButtonItem();
            this.btnCalendarAddActivity = new ButtonItem();
            this.btnCalendarEditActivity = new ButtonItem();
            this.btnCalendarDelActivity = new ButtonItem();
            ((ISupportInitialize)this.tsButtonBar).BeginInit();
            this.pnlRecherche.SuspendLayout();
            this.pnlPrincipal.SuspendLayout();
            ((ISupportInitialize)this.errorProviderForm).BeginInit();
            ((ISupportInitialize)this.cmbCalendar).BeginInit();
            this.SuspendLayout();
            // 
            // pnlRecherche
            // 
            this.pnlRecherche.Style.Alignment = StringAlignment.Center;
            this.pnlRecherche.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.pnlRecherche.Style.Border = eBorderType.SingleLine;
            this.pnlRecherche.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.pnlRecherche.Style.BorderSide = eBorderSide.Left | eBorderSide.Right | eBorderSide.Bottom;
            this.pnlRecherche.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.pnlRecherche.Style.GradientAngle = 90;
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.frmFeebbackProdGantt);
            this.pnlPrincipal.Location = new Point(0, 43);
            this.pnlPrincipal.Size = new Size(1143, 345);
            this.pnlPrincipal.Style.Alignment = StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = eBorderSide.Left | eBorderSide.Right | eBorderSide.Bottom;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // lblCle0
            // 
            this.lblCle0.BackgroundStyle.CornerType = eCornerType.Square;
            // 
            // tsBtnTools
            // 
            this.tsBtnTools.SubItems.AddRange(new BaseItem[] {
                this.calendarViewSelector,
                this.btnFilterOperation,
                this.btnShowAttendance,
                this.btnRefresh});
            // 
            // lblCle1
            // 
            this.lblCle1.BackgroundStyle.CornerType = eCornerType.Square;
            // 
            // calendarViewSelector
            // 
            this.calendarViewSelector.GlobalItem = false;
            this.calendarViewSelector.MultiSelection = false;
            this.calendarViewSelector.Name = "calendarViewSelector";
            this.calendarViewSelector.ReadOnly = false;
            this.calendarViewSelector.TitleMouseOverStyle.CornerType = eCornerType.Square;
            this.calendarViewSelector.Value = CalendarView.Day;
            // 
            // printPreviewDialog1
            // 
            this.printPreviewDialog1.AutoScrollMargin = new Size(0, 0);
            this.printPreviewDialog1.AutoScrollMinSize = new Size(0, 0);
            this.printPreviewDialog1.ClientSize = new Size(400, 300);
            this.printPreviewDialog1.Enabled = true;
            this.printPreviewDialog1.Icon = (Icon)resources.GetObject("printPreviewDialog1.Icon");
            this.printPreviewDialog1.Name = "printPreviewDialog1";
            this.printPreviewDialog1.Visible = false;
            // 
            // frmFeebbackProdGantt
            // 
            this.frmFeebbackProdGantt.AllDayPanelContextMenu = null;
            this.frmFeebbackProdGantt.AppointmentContextMenu = null;
            this.frmFeebbackProdGantt.CalendarViewSelector = this.calendarViewSelector;
            this.frmFeebbackProdGantt.CondensedViewContextMenu = null;
            this.frmFeebbackProdGantt.Dock = DockStyle.Fill;
            this.frmFeebbackProdGantt.InContentContextMenu = null;
            this.frmFeebbackProdGantt.InHeaderContextMenu = null;
            this.frmFeebbackProdGantt.InMonthHeaderContextMenu = null;
            this.frmFeebbackProdGantt.InSideBarContextMenu = null;
            this.frmFeebbackProdGantt.IntervalHeaderContextMenu = null;
            this.frmFeebbackProdGantt.Location = new Point(1, 1);
            this.frmFeebbackProdGantt.MinimumSize = new Size(730, 200);
            this.frmFeebbackProdGantt.Name = "frmFeebbackProdGantt";
            this.frmFeebbackProdGantt.PeriodHeaderContextMenu = null;
            this.frmFeebbackProdGantt.ResourcesData = null;
            this.frmFeebbackProdGantt.ShowAttendance = false;
            this.frmFeebbackProdGantt.ShowOperations = false;
            this.frmFeebbackProdGantt.Size = new Size(1141, 343);
            this.frmFeebbackProdGantt.SuspendLoading = false;
            this.frmFeebbackProdGantt.TabIndex = 0;
            this.frmFeebbackProdGantt.TimeLineHeaderPanelContextMenu = null;
            this.frmFeebbackProdGantt.TimeRulerPanelContextMenu = null;
            // 
            // btnFilterOperation
            // 
            this.btnFilterOperation.AutoCheckOnClick = true;
            this.btnFilterOperation.Name = "btnFilterOperation";
            this.btnFilterOperation.Shortcuts.Add(eShortcut.F4);
            this.btnFilterOperation.Text = "Filtre";
            // 
            // btnRefresh
            // 
            this.btnRefresh.BeginGroup = true;
            this.btnRefresh.Category = "Actions";
            this.btnRefresh.GlobalItem = false;
            this.btnRefresh.Icon = (Icon)resources.GetObject("btnRefresh.Icon");
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Shortcuts.Add(eShortcut.F5);
            this.btnRefresh.Text = "Actualiser";
            this.btnRefresh.Tooltip = "Actualiser";
            // 
            // btnShowAttendance
            // 
            this.btnShowAttendance.AutoCheckOnClick = true;
            this.btnShowAttendance.Category = "Filtre";
            this.btnShowAttendance.Icon = (Icon)resources.GetObject("btnShowAttendance.Icon");
            this.btnShowAttendance.Name = "btnShowAttendance";
            this.btnShowAttendance.Text = "Afficher les présences";
            // 
            // cmbCalendar
            // 
            this.cmbCalendar.AntiAlias = true;
            this.cmbCalendar.Font = new Font("Segoe UI", 9F);
            this.cmbCalendar.IsMaximized = false;
            this.cmbCalendar.Items.AddRange(new BaseItem[] {
                this.cmiCalendar});
            this.cmbCalendar.Location = new Point(534, 181);
            this.cmbCalendar.Name = "cmbCalendar";
            this.cmbCalendar.Size = new Size(75, 27);
            this.cmbCalendar.Stretch = true;
            this.cmbCalendar.Style = eDotNetBarStyle.StyleManagerControlled;
            this.cmbCalendar.TabIndex = 17;
            this.cmbCalendar.TabStop = false;
            this.cmbCalendar.Text = "contextMenuBar";
            // 
            // cmiCalendar
            // 
            this.cmiCalendar.AutoExpandOnClick = true;
            this.cmiCalendar.Name = "cmiCalendar";
            this.cmiCalendar.SubItems.AddRange(new BaseItem[] {
                this.btnCalendarAddActivity,
                this.btnCalendarEditActivity,
                this.btnCalendarDelActivity});
            // 
            // btnCalendarAddActivity
            // 
            this.btnCalendarAddActivity.Icon = (Icon)resources.GetObject("btnCalendarAddActivity.Icon");
            this.btnCalendarAddActivity.ImageFixedSize = new Size(16, 16);
            this.btnCalendarAddActivity.Name = "btnCalendarAddActivity";
            this.btnCalendarAddActivity.Text = "Ajouter une activité";
            // 
            // btnCalendarEditActivity
            // 
            this.btnCalendarEditActivity.BeginGroup = true;
            this.btnCalendarEditActivity.ImageFixedSize = new Size(16, 16);
            this.btnCalendarEditActivity.Name = "btnCalendarEditActivity";
            this.btnCalendarEditActivity.Text = "Modifier l'activité";
            // 
            // btnCalendarDelActivity
            // 
            this.btnCalendarDelActivity.Icon = (Icon)resources.GetObject("btnCalendarDelActivity.Icon");
            this.btnCalendarDelActivity.ImageFixedSize = new Size(16, 16);
            this.btnCalendarDelActivity.Name = "btnCalendarDelActivity";
            this.btnCalendarDelActivity.Shortcuts.Add(eShortcut.Del);
            this.btnCalendarDelActivity.Text = "Supprimer l'activité";
            // 
            // FormFeedbackEmploye
            // 
            this.Controls.Add(this.cmbCalendar);
            this.HelpId = 225;
            this.Name = "FormFeedbackEmploye";
            this.PnlRechercheVisible = PnlRechercheStatus.Masque;
            this.Titre = "Feedback employés";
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
            this.Controls.SetChildIndex(this.cmbCalendar, 0);
            ((ISupportInitialize)this.tsButtonBar).EndInit();
            this.pnlRecherche.ResumeLayout(false);
            this.pnlPrincipal.ResumeLayout(false);
            ((ISupportInitialize)this.errorProviderForm).EndInit();
            ((ISupportInitialize)this.cmbCalendar).EndInit();
            this.ResumeLayout(false);
        }
    }
}
