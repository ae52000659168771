namespace Jalvavel.Forms.Plm.Nesting {
	partial class FormNestingRevision	{
	
		protected override void Dispose(bool disposing) {
			if (disposing)
				if (components != null)
					components.Dispose();
			base.Dispose(disposing);
		}
	
		private void InitializeComponent() {
			this.components = new global::System.ComponentModel.Container();
			this.bsRevisionRow = new global::System.Windows.Forms.BindingSource(this.components);
			this.lblDescription = new global::DevComponents.DotNetBar.LabelX();
			this.tbREV_DES = new global::ElnoRa.SPTextBox();
			this.lnlDateRevision = new global::DevComponents.DotNetBar.LabelX();
			this.dtiREV_DAT = new global::ValvoNia.UI.SpDateTimeInput();
			((global::System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
			this.pnlRecherche.SuspendLayout();
			this.pnlPrincipal.SuspendLayout();
			((global::System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)(this.bsRevisionRow)).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)(this.dtiREV_DAT)).BeginInit();
			this.SuspendLayout();
			// 
			// pnlRecherche
			// 
			this.pnlRecherche.Size = new global::System.Drawing.Size(881, 30);
			this.pnlRecherche.Style.Alignment = global::System.Drawing.StringAlignment.Center;
			this.pnlRecherche.Style.BackColor1.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.pnlRecherche.Style.BackColor2.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.pnlRecherche.Style.Border = global::DevComponents.DotNetBar.eBorderType.SingleLine;
			this.pnlRecherche.Style.BorderColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.pnlRecherche.Style.ForeColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.pnlRecherche.Style.GradientAngle = 90;
			// 
			// pnlPrincipal
			// 
			this.pnlPrincipal.Controls.Add(this.lblDescription);
			this.pnlPrincipal.Controls.Add(this.tbREV_DES);
			this.pnlPrincipal.Controls.Add(this.lnlDateRevision);
			this.pnlPrincipal.Controls.Add(this.dtiREV_DAT);
			this.pnlPrincipal.Style.Alignment = global::System.Drawing.StringAlignment.Center;
			this.pnlPrincipal.Style.BackColor1.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.pnlPrincipal.Style.BackColor2.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.pnlPrincipal.Style.Border = global::DevComponents.DotNetBar.eBorderType.SingleLine;
			this.pnlPrincipal.Style.BorderColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.pnlPrincipal.Style.ForeColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.pnlPrincipal.Style.GradientAngle = 90;
			// 
			// lblCle0
			// 
			this.lblCle0.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
			this.lblCle0.Text = "REV_DAT";
			// 
			// lblCle1
			// 
			this.lblCle1.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
			this.lblCle1.Text = "Révisions";
			// 
			// ecCle1
			// 
			this.ecCle1.Champ = "";
			this.ecCle1.ChampCle = "";
			this.ecCle1.ModeRequete = true;
			this.ecCle1.Table = "";
			// 
			// ecCle0
			// 
			this.ecCle0.Champ = "";
			this.ecCle0.ChampCle = "";
			this.ecCle0.ModeRequete = true;
			this.ecCle0.Table = "";
			// 
			// bsRevisionRow
			// 
			this.bsRevisionRow.AllowNew = false;
			this.bsRevisionRow.DataSource = typeof(global::NormeLin.Plm.Nesting_Revision.Nesting_Revision_Row);
			// 
			// lblDescription
			// 
			// 
			// 
			// 
			this.lblDescription.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
			this.lblDescription.Location = new global::System.Drawing.Point(32, 69);
			this.lblDescription.Name = "lblDescription";
			this.lblDescription.Size = new global::System.Drawing.Size(75, 23);
			this.lblDescription.TabIndex = 7;
			this.lblDescription.Text = "Observations";
			// 
			// tbREV_DES
			// 
			// 
			// 
			// 
			this.tbREV_DES.Border.Class = "TextBoxBorder";
			this.tbREV_DES.Border.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
			this.tbREV_DES.DataBindings.Add(new global::System.Windows.Forms.Binding("Text", this.bsRevisionRow, "REV_DES", true));
			this.tbREV_DES.Location = new global::System.Drawing.Point(191, 70);
			this.tbREV_DES.Name = "REV_DES";
			this.tbREV_DES.Size = new global::System.Drawing.Size(410, 20);
			this.tbREV_DES.TabIndex = 6;
			// 
			// lnlDateRevision
			// 
			// 
			// 
			// 
			this.lnlDateRevision.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
			this.lnlDateRevision.Location = new global::System.Drawing.Point(32, 27);
			this.lnlDateRevision.Name = "lnlDateRevision";
			this.lnlDateRevision.Size = new global::System.Drawing.Size(153, 23);
			this.lnlDateRevision.TabIndex = 5;
			this.lnlDateRevision.Text = "Date de révision";
			// 
			// dtiREV_DAT
			// 
			// 
			// 
			// 
			// 
			// 
			// 
			this.dtiREV_DAT.BackgroundStyle.Class = "DateTimeInputBackground";
			this.dtiREV_DAT.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.dtiREV_DAT.ButtonDropDown.Shortcut = global::DevComponents.DotNetBar.eShortcut.AltDown;
			this.dtiREV_DAT.ButtonDropDown.Visible = true;
			this.dtiREV_DAT.DataBindings.Add(new global::System.Windows.Forms.Binding("Text", this.bsRevisionRow, "REV_DAT_FormatShort_or_null", true));
			this.dtiREV_DAT.Enabled = false;
			this.dtiREV_DAT.IsPopupCalendarOpen = false;
			this.dtiREV_DAT.Location = new global::System.Drawing.Point(191, 28);
			// 
			// 
			// 
			this.dtiREV_DAT.MonthCalendar.AnnuallyMarkedDates = new global::System.DateTime[0];
			// 
			// 
			// 
			this.dtiREV_DAT.MonthCalendar.BackgroundStyle.BackColor = global::System.Drawing.SystemColors.Window;
			this.dtiREV_DAT.MonthCalendar.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.dtiREV_DAT.MonthCalendar.CalendarDimensions = new global::System.Drawing.Size(1, 1);
			this.dtiREV_DAT.MonthCalendar.ClearButtonVisible = true;
			// 
			// 
			// 
			this.dtiREV_DAT.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
			this.dtiREV_DAT.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
			this.dtiREV_DAT.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
			this.dtiREV_DAT.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.dtiREV_DAT.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
			this.dtiREV_DAT.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
			this.dtiREV_DAT.MonthCalendar.CommandsBackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
			this.dtiREV_DAT.MonthCalendar.DisplayMonth = new global::System.DateTime(2010, 9, 1, 0, 0, 0, 0);
			this.dtiREV_DAT.MonthCalendar.FirstDayOfWeek = global::System.DayOfWeek.Monday;
			this.dtiREV_DAT.MonthCalendar.MarkedDates = new global::System.DateTime[0];
			this.dtiREV_DAT.MonthCalendar.MonthlyMarkedDates = new global::System.DateTime[0];
			// 
			// 
			// 
			this.dtiREV_DAT.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.dtiREV_DAT.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
			this.dtiREV_DAT.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.dtiREV_DAT.MonthCalendar.NavigationBackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
			this.dtiREV_DAT.MonthCalendar.TodayButtonVisible = true;
			this.dtiREV_DAT.MonthCalendar.WeeklyMarkedDays = new global::System.DayOfWeek[0];
			this.dtiREV_DAT.Name = "REV_DAT";
			this.dtiREV_DAT.Size = new global::System.Drawing.Size(138, 20);
			this.dtiREV_DAT.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.dtiREV_DAT.TabIndex = 4;
			// 
			// FormNestingRevision
			// 
			this.LabelKey1 = "REV_DAT";
			this.LabelKey2 = "Révisions";
			this.Name = "FormNestingRevision";
			this.Titre = "Révisions";
			((global::System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).EndInit();
			this.pnlRecherche.ResumeLayout(false);
			this.pnlPrincipal.ResumeLayout(false);
			((global::System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).EndInit();
			((global::System.ComponentModel.ISupportInitialize)(this.bsRevisionRow)).EndInit();
			((global::System.ComponentModel.ISupportInitialize)(this.dtiREV_DAT)).EndInit();
			this.ResumeLayout(false);
	
		}
	
		private global::System.ComponentModel.IContainer components;
		internal global::System.Windows.Forms.BindingSource bsRevisionRow;
		internal global::DevComponents.DotNetBar.LabelX lblDescription;
		internal global::ElnoRa.SPTextBox tbREV_DES;
		internal global::DevComponents.DotNetBar.LabelX lnlDateRevision;
		internal global::ValvoNia.UI.SpDateTimeInput dtiREV_DAT;
	
	}
}
