/*
 * Builds a resource calendar form on top of FormStandard: a day-view calendar fills the main
 * panel, with a date navigator and a zoom slider in a fixed-height strip above it. A view selector
 * is also added to the tools menu. The constructor only calls InitializeComponent.
 */
using System.ComponentModel;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Schedule;
using ElnoRa.Data.Alridex.Plan;
using NormeLin.Plm.WorkResource.ResourceCompanySchedule;
using NormeLin.Plm.WorkResource.ResourceEvent;
using Jalvavel.Forms.Data;

namespace Jalvavel.Forms.Plm.WorkResource
{
    [DesignTimeVisible(false)]
    public class FormResourceCalendar : FormStandard
    {
        #region Variables

        internal DevComponents.DotNetBar.Schedule.CalendarView cvSchedule;
        /// <summary>
        /// Owns the image list and both binding sources, so disposing it releases them.
        /// </summary>
        private IContainer components;
        internal DateNavigator dtSchedule;
        private PanelEx panel1;
        private PanelEx panelEx1;
        internal System.Windows.Forms.BindingSource resourceCompanyScheduleTableBindingSource;
        internal System.Windows.Forms.BindingSource ResourceEvent_TableBindingSource;
        internal CalendarViewSelector calendarViewSelector;
        internal DevComponents.DotNetBar.Controls.Slider sldZoom;
        private System.Windows.Forms.ImageList imageList1;

        #endregion

        #region Constructeur

        public FormResourceCalendar()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion
        #region Initialisation
        /// <summary>
        /// Inside panelEx1, cvSchedule is added before panel1. Docking therefore places the top
        /// strip first, and the calendar fills the remaining space.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormResourceCalendar));
            this.cvSchedule = new DevComponents.DotNetBar.Schedule.CalendarView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.panel1 = new DevComponents.DotNetBar.PanelEx();
            this.dtSchedule = new DevComponents.DotNetBar.Schedule.DateNavigator();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.sldZoom = new DevComponents.DotNetBar.Controls.Slider();
            this.resourceCompanyScheduleTableBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.ResourceEvent_TableBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.calendarViewSelector = new ElnoRa.Data.Alridex.Plan.CalendarViewSelector();
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
            this.pnlRecherche.SuspendLayout();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            this.panel1.SuspendLayout();
            this.panelEx1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.resourceCompanyScheduleTableBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ResourceEvent_TableBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // dockSiteTop
            // 
            this.dockSiteTop.Size = new System.Drawing.Size(730, 0);
            // 
            // dockSiteLeft
            // 
            this.dockSiteLeft.Size = new System.Drawing.Size(0, 438);
            // 
            // dockSiteRight
            // 
            this.dockSiteRight.Location = new System.Drawing.Point(730, 0);
            this.dockSiteRight.Size = new System.Drawing.Size(0, 438);
            // 
            // dockSiteBottom
            // 
            this.dockSiteBottom.Location = new System.Drawing.Point(0, 438);
            this.dockSiteBottom.Size = new System.Drawing.Size(730, 0);
            // 
            // tsButtonBar
            // 
            this.tsButtonBar.Size = new System.Drawing.Size(730, 41);
            // 
            // tsBtnTools
            // 
            this.tsBtnTools.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.calendarViewSelector});
            // 
            // toolBarDockSiteLeft
            // 
            this.toolBarDockSiteLeft.Size = new System.Drawing.Size(0, 438);
            // 
            // toolBarDockSiteRight
            // 
            this.toolBarDockSiteRight.Location = new System.Drawing.Point(730, 0);
            this.toolBarDockSiteRight.Size = new System.Drawing.Size(0, 438);
            // 
            // toolBarDockSiteTop
            // 
            this.toolBarDockSiteTop.Size = new System.Drawing.Size(730, 0);
            // 
            // toolBarDockSiteBottom
            // 
            this.toolBarDockSiteBottom.Location = new System.Drawing.Point(0, 438);
            this.toolBarDockSiteBottom.Size = new System.Drawing.Size(730, 0);
            // 
            // pnlRecherche
            // 
            this.pnlRecherche.Size = new System.Drawing.Size(730, 30);
            this.pnlRecherche.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlRecherche.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlRecherche.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlRecherche.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlRecherche.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlRecherche.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.pnlRecherche.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlRecherche.Style.GradientAngle = 90;
            // 
            // lblCle0
            // 
            this.lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCle0.Text = "Ressource";
            // 
            // ecCle0
            // 
            this.ecCle0.AllowDBNull = false;
            this.ecCle0.Champ = "Libelle";
            this.ecCle0.ChampCle = "Id";
            this.ecCle0.Table = "ResourceCompanySchedule";
            this.ecCle0.Titre = "Ressource";
            // 
            // lblCle1
            // 
            this.lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCle1.Text = "Titre";
            // 
            // ecCle1
            // 
            this.ecCle1.AllowDBNull = false;
            this.ecCle1.Champ = "Titre";
            this.ecCle1.ChampCle = "Id";
            this.ecCle1.Table = "ResourceEvent";
            this.ecCle1.Titre = "Titre";
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "Appointment-16.png");
            this.imageList1.Images.SetKeyName(1, "Appointment-32.png");
            this.imageList1.Images.SetKeyName(2, "Down-16.png");
            this.imageList1.Images.SetKeyName(3, "Up-16.png");
            // 
            // cvSchedule
            // 
            this.cvSchedule.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cvSchedule.ContainerControlProcessDialogKey = true;
            this.cvSchedule.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cvSchedule.Images = this.imageList1;
            this.cvSchedule.Is24HourFormat = true;
            this.cvSchedule.LicenseKey = "00000000-0000-0000-0000-000000000000";
            this.cvSchedule.Location = new System.Drawing.Point(20, 35);
            this.cvSchedule.MultiUserTabHeight = 19;
            this.cvSchedule.Name = "cvPrincipal";
            this.cvSchedule.SelectedView = DevComponents.DotNetBar.Schedule.eCalendarView.Day;
            this.cvSchedule.Size = new System.Drawing.Size(690, 303);
            this.cvSchedule.TabIndex = 0;
            this.cvSchedule.TimeIndicator.BorderColor = System.Drawing.Color.Empty;
            this.cvSchedule.TimeIndicator.Tag = null;
            this.cvSchedule.TimeSlotDuration = 30;
            this.cvSchedule.YearViewLinkView = DevComponents.DotNetBar.Schedule.eCalendarView.Day;
            // 
            // dtSchedule
            // 
            this.dtSchedule.CalendarView = this.cvSchedule;
            this.dtSchedule.CanvasColor = System.Drawing.SystemColors.Control;
            this.dtSchedule.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.dtSchedule.Dock = System.Windows.Forms.DockStyle.Left;
            this.dtSchedule.Location = new System.Drawing.Point(0, 0);
            this.dtSchedule.Name = "dtNavigateur";
            this.dtSchedule.Size = new System.Drawing.Size(341, 35);
            this.dtSchedule.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this.dtSchedule.TabIndex = 1;
            this.dtSchedule.Text = "<div align=\"center\"><b><font size=\"+2\">Jeudi 18 octobre 2007</font></b></div><div al" +
    "ign=\"center\"><font color=\"Firebrick\">Semaine numéro 42</font></div>";
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.CanvasColor = System.Drawing.SystemColors.AppWorkspace;
            this.pnlPrincipal.Controls.Add(this.panelEx1);
            this.pnlPrincipal.Size = new System.Drawing.Size(730, 367);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.cvSchedule);
            this.panelEx1.Controls.Add(this.panel1);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Location = new System.Drawing.Point(0, 0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Padding = new System.Windows.Forms.Padding(20, 0, 20, 29);
            this.panelEx1.Size = new System.Drawing.Size(730, 367);
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.Alpha = 0;
            this.panelEx1.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this.panelEx1.Style.BackColor2.Alpha = 0;
            this.panelEx1.Style.BackColor2.Color = System.Drawing.Color.Transparent;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 20;
            // 
            // panel1
            // 
            this.panel1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panel1.Controls.Add(this.sldZoom);
            this.panel1.Controls.Add(this.dtSchedule);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(20, 0);
            this.panel1.MaximumSize = new System.Drawing.Size(0, 35);
            this.panel1.MinimumSize = new System.Drawing.Size(0, 35);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(690, 35);
            this.panel1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panel1.Style.BackColor1.Alpha = 0;
            this.panel1.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this.panel1.Style.BackColor2.Alpha = 0;
            this.panel1.Style.BackColor2.Color = System.Drawing.Color.Transparent;
            this.panel1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panel1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panel1.Style.GradientAngle = 90;
            this.panel1.TabIndex = 21;
            // 
            // sldZoom
            // 
            this.sldZoom.BackColor = System.Drawing.Color.Transparent;
            this.sldZoom.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.sldZoom.Dock = System.Windows.Forms.DockStyle.Right;
            this.sldZoom.LabelWidth = 50;
            this.sldZoom.Location = new System.Drawing.Point(438, 0);
            this.sldZoom.Maximum = 30;
            this.sldZoom.Minimum = 5;
            this.sldZoom.Name = "sldZoom";
            this.sldZoom.Size = new System.Drawing.Size(252, 35);
            this.sldZoom.Step = 5;
            this.sldZoom.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.sldZoom.TabIndex = 17;
            this.sldZoom.Text = "Zoom";
            this.sldZoom.Value = 0;
            // 
            // resourceCompanyScheduleTableBindingSource
            // 
            this.resourceCompanyScheduleTableBindingSource.DataSource = typeof(NormeLin.Plm.WorkResource.ResourceCompanySchedule.ResourceCompanySchedule_Table);
            // 
            // ResourceEvent_TableBindingSource
            // 
            this.ResourceEvent_TableBindingSource.DataSource = typeof(NormeLin.Plm.WorkResource.ResourceEvent.ResourceEvent_Table);
            // 
            // calendarViewSelector
            // 
            this.calendarViewSelector.GlobalItem = false;
            this.calendarViewSelector.Name = "vueCalendrier";
            this.calendarViewSelector.Value = ElnoRa.Data.Alridex.Plan.CalendarView.Day;
            // 
            // FormResourceCalendar
            // 
            this.HelpId = 143;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.LabelKey1 = "Ressource";
            this.LabelKey2 = "Titre";
            this.Name = "FormResourceCalendar";
            this.Size = new System.Drawing.Size(730, 438);
            this.Titre = "Calendrier des ressources";
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).EndInit();
            this.pnlRecherche.ResumeLayout(false);
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panelEx1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.resourceCompanyScheduleTableBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ResourceEvent_TableBindingSource)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
