namespace Jalvavel.Forms.Plm
{
    [System.ComponentModel.DesignTimeVisible(false)]
    public sealed class FormRevision : Jalvavel.Forms.Data.FormStandard
    {
        private System.ComponentModel.IContainer components;
        internal System.Windows.Forms.BindingSource bsRevisionRow;
        internal DevComponents.DotNetBar.LabelX lnlDateRevision;
        internal ValvoNia.UI.SpDateTimeInput dtiREV_DAT;
        internal ElnoRa.SPTextBox tbREV_DES;
        internal DevComponents.DotNetBar.LabelX lblDescription;

        public FormRevision()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //NOTE : la méthode suivante est requise par le Concepteur Windows Form
        //Elle peut être modifiée en utilisant le Concepteur Windows Form.  
        //Ne la modifiez pas en utilisant l'éditeur de code.

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.bsRevisionRow = new System.Windows.Forms.BindingSource(this.components);
            this.dtiREV_DAT = new ValvoNia.UI.SpDateTimeInput();
            this.lnlDateRevision = new DevComponents.DotNetBar.LabelX();
            this.tbREV_DES = new ElnoRa.SPTextBox();
            this.lblDescription = new DevComponents.DotNetBar.LabelX();
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
            this.pnlRecherche.SuspendLayout();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsRevisionRow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtiREV_DAT)).BeginInit();
            this.SuspendLayout();
            // 
            // tsButtonBar
            // 
            this.tsButtonBar.Size = new System.Drawing.Size(837, 43);
            // 
            // pnlRecherche
            // 
            this.pnlRecherche.Size = new System.Drawing.Size(837, 30);
            this.pnlRecherche.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlRecherche.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlRecherche.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlRecherche.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlRecherche.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlRecherche.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlRecherche.Style.GradientAngle = 90;
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.lblDescription);
            this.pnlPrincipal.Controls.Add(this.tbREV_DES);
            this.pnlPrincipal.Controls.Add(this.lnlDateRevision);
            this.pnlPrincipal.Controls.Add(this.dtiREV_DAT);
            this.pnlPrincipal.Size = new System.Drawing.Size(837, 182);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // lblCle0
            // 
            this.lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCle0.Text = "CHAMP2607_Title_TitreFormRevision";
            // 
            // lblCle1
            // 
            this.lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCle1.Text = "CHAMP2607_Title_TitreFormRevision";
            // 
            // ecCle0
            // 
            this.ecCle0.Champ = "SLC_ID";
            this.ecCle0.ChampCle = "SLC_ID";
            this.ecCle0.ModeRequete = true;
            this.ecCle0.Table = "PART_CODES";
            // 
            // bsRevisionRow
            // 
            this.bsRevisionRow.AllowNew = false;
            this.bsRevisionRow.DataSource = typeof(NormeLin.Plm.Revision.Revision_Row);
            // 
            // ecCle1
            // 
            this.ecCle1.AutoCreation = true;
            this.ecCle1.Champ = "REV_NUM";
            this.ecCle1.ChampCle = "REV_NUM";
            this.ecCle1.ModeRequete = true;
            this.ecCle1.Table = "PART_REVISION";
            // 
            // dockSiteTop
            // 
            this.dockSiteTop.Size = new System.Drawing.Size(837, 0);
            // 
            // dockSiteBottom
            // 
            this.dockSiteBottom.Location = new System.Drawing.Point(0, 255);
            this.dockSiteBottom.Size = new System.Drawing.Size(837, 0);
            // 
            // dockSiteLeft
            // 
            this.dockSiteLeft.Size = new System.Drawing.Size(0, 255);
            // 
            // dockSiteRight
            // 
            this.dockSiteRight.Location = new System.Drawing.Point(837, 0);
            this.dockSiteRight.Size = new System.Drawing.Size(0, 255);
            // 
            // toolBarDockSiteLeft
            // 
            this.toolBarDockSiteLeft.Size = new System.Drawing.Size(0, 255);
            // 
            // toolBarDockSiteRight
            // 
            this.toolBarDockSiteRight.Location = new System.Drawing.Point(837, 0);
            this.toolBarDockSiteRight.Size = new System.Drawing.Size(0, 255);
            // 
            // toolBarDockSiteTop
            // 
            this.toolBarDockSiteTop.Size = new System.Drawing.Size(837, 0);
            // 
            // toolBarDockSiteBottom
            // 
            this.toolBarDockSiteBottom.Location = new System.Drawing.Point(0, 255);
            this.toolBarDockSiteBottom.Size = new System.Drawing.Size(837, 0);
            // 
            // dtiREV_DAT
            // 
            this.dtiREV_DAT.BackgroundStyle.Class = "DateTimeInputBackground";
            this.dtiREV_DAT.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtiREV_DAT.ButtonDropDown.Shortcut = DevComponents.DotNetBar.eShortcut.AltDown;
            this.dtiREV_DAT.ButtonDropDown.Visible = true;
            this.dtiREV_DAT.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsRevisionRow, "REV_DAT", true));
            this.dtiREV_DAT.IsPopupCalendarOpen = false;
            this.dtiREV_DAT.Location = new System.Drawing.Point(178, 24);
            this.dtiREV_DAT.MonthCalendar.BackgroundStyle.BackColor = System.Drawing.SystemColors.Window;
            this.dtiREV_DAT.MonthCalendar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtiREV_DAT.MonthCalendar.CalendarDimensions = new System.Drawing.Size(1, 1);
            this.dtiREV_DAT.MonthCalendar.ClearButtonVisible = true;
            this.dtiREV_DAT.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.dtiREV_DAT.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            this.dtiREV_DAT.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.dtiREV_DAT.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.dtiREV_DAT.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.dtiREV_DAT.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            this.dtiREV_DAT.MonthCalendar.CommandsBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtiREV_DAT.MonthCalendar.DisplayMonth = new System.DateTime(2010, 9, 1, 0, 0, 0, 0);
            this.dtiREV_DAT.MonthCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
            this.dtiREV_DAT.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.dtiREV_DAT.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            this.dtiREV_DAT.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.dtiREV_DAT.MonthCalendar.NavigationBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtiREV_DAT.MonthCalendar.TodayButtonVisible = true;
            this.dtiREV_DAT.Name = "dtiREV_DAT";
            this.dtiREV_DAT.Size = new System.Drawing.Size(138, 20);
            this.dtiREV_DAT.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.dtiREV_DAT.TabIndex = 0;
            // 
            // lnlDateRevision
            // 
            this.lnlDateRevision.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lnlDateRevision.Location = new System.Drawing.Point(19, 23);
            this.lnlDateRevision.Name = "lnlDateRevision";
            this.lnlDateRevision.Size = new System.Drawing.Size(153, 23);
            this.lnlDateRevision.TabIndex = 1;
            this.lnlDateRevision.Text = "Date révision";
            // 
            // tbREV_DES
            // 
            this.tbREV_DES.Border.Class = "TextBoxBorder";
            this.tbREV_DES.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbREV_DES.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsRevisionRow, "REV_DES", true));
            this.tbREV_DES.DisabledBackColor = System.Drawing.Color.White;
            this.tbREV_DES.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbREV_DES.FocusHighlightEnabled = true;
            this.tbREV_DES.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
            this.tbREV_DES.Location = new System.Drawing.Point(178, 66);
            this.tbREV_DES.Name = "tbREV_DES";
            this.tbREV_DES.Size = new System.Drawing.Size(410, 20);
            this.tbREV_DES.TabIndex = 2;
            // 
            // lblDescription
            // 
            this.lblDescription.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblDescription.Location = new System.Drawing.Point(19, 65);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(75, 23);
            this.lblDescription.TabIndex = 3;
            this.lblDescription.Text = "Description";
            // 
            // FormRevision
            // 
            this.HelpId = 167;
            this.LabelKey1 = "CHAMP2607_Title_TitreFormRevision";
            this.LabelKey2 = "CHAMP2607_Title_TitreFormRevision";
            this.MinimumSize = new System.Drawing.Size(837, 255);
            this.Name = "FormRevision";
            this.Size = new System.Drawing.Size(837, 255);
            this.Titre = "CHAMP2607_Title_TitreFormRevision";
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
            ((System.ComponentModel.ISupportInitialize)(this.bsRevisionRow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtiREV_DAT)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
