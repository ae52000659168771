/*
 * Dialog layout for export options: controls sit on pnlPrincipal above the base stateBar.
 * bsOptions is typed to OptionsExport, so the IdImport binding resolves before a real options
 * object is assigned. The link picker writes its key into IdImport, while the date row is laid out
 * here but shown and read by FormExportOptionsManager.
 */
using System;
using System.ComponentModel;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using DevComponents.Editors.DateTimeAdv;
using Jalvavel.Forms;
using Jalvavel.Forms.Data.Link;
using System.Windows.Forms;

namespace Jalvavel.Interfaces.Stock.BranoLia.Export
{
    public class FormExportOptions : FormBaseExportOptions
    {
        private IContainer components = null;
        private LabelX labelX1;
        internal BindingSource bsOptions;
        /// <summary>
        /// Its key (ValeurCleInt) is bound to IdImport with OnPropertyChanged, so each pick writes
        /// straight into the options object.
        /// </summary>
        internal ElnoRa.Data.DBSearchTextBox dbLinkImport;
		/// <summary>
		/// Hidden unless the manager shows it, and its date is read only while visible.
		/// </summary>
		internal ValvoNia.UI.SpDateTimeInput dtRemonte;
		internal DevComponents.DotNetBar.LabelX lblRemonte;

		public FormExportOptions() : base() { InitializeComponent(); }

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

		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormExportOptions));
            labelX1 = new DevComponents.DotNetBar.LabelX();
            dtRemonte = new ValvoNia.UI.SpDateTimeInput();
            lblRemonte = new DevComponents.DotNetBar.LabelX();
            dbLinkImport = new ElnoRa.Data.DBSearchTextBox();
            bsOptions = new BindingSource(components);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(dtRemonte)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(bsOptions)).BeginInit();
            this.SuspendLayout();
            // 
            // stateBar
            // 
            this.stateBar.Location = new System.Drawing.Point(0, 114);
            this.stateBar.Size = new System.Drawing.Size(460, 42);
            // 
            // labelX1
            // 
            // 
            // 
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(25, 27);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(75, 23);
            this.labelX1.TabIndex = 0;
            this.labelX1.Text = "Envoyer vers :";
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(dtRemonte);
            this.pnlPrincipal.Controls.Add(lblRemonte);
            this.pnlPrincipal.Controls.Add(dbLinkImport);
            this.pnlPrincipal.Controls.Add(labelX1);
            this.pnlPrincipal.Size = new System.Drawing.Size(460, 114);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) | DevComponents.DotNetBar.eBorderSide.Top)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // dtRemonte
            // 
            this.dtRemonte.BackgroundStyle.Class = "DateTimeInputBackground";
            this.dtRemonte.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtRemonte.ButtonDropDown.Shortcut = DevComponents.DotNetBar.eShortcut.AltDown;
            this.dtRemonte.ButtonDropDown.Visible = true;
            this.dtRemonte.IsPopupCalendarOpen = false;
            this.dtRemonte.Location = new System.Drawing.Point(178, 69);
            // 
            // dtRemonte.MonthCalendar
            // 
            this.dtRemonte.MonthCalendar.AnnuallyMarkedDates = new System.DateTime[0];
            // 
            // 
            // 
            this.dtRemonte.MonthCalendar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtRemonte.MonthCalendar.CalendarDimensions = new System.Drawing.Size(1, 1);
            this.dtRemonte.MonthCalendar.ClearButtonVisible = true;
            // 
            // 
            // 
            this.dtRemonte.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.dtRemonte.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            this.dtRemonte.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.dtRemonte.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.dtRemonte.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.dtRemonte.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            this.dtRemonte.MonthCalendar.CommandsBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtRemonte.MonthCalendar.DisplayMonth = new System.DateTime(2012, 4, 1, 0, 0, 0, 0);
            this.dtRemonte.MonthCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
            this.dtRemonte.MonthCalendar.MarkedDates = new System.DateTime[0];
            this.dtRemonte.MonthCalendar.MonthlyMarkedDates = new System.DateTime[0];
            // 
            // 
            // 
            this.dtRemonte.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.dtRemonte.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            this.dtRemonte.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.dtRemonte.MonthCalendar.NavigationBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtRemonte.MonthCalendar.TodayButtonVisible = true;
            this.dtRemonte.MonthCalendar.WeeklyMarkedDays = new System.DayOfWeek[0];
            this.dtRemonte.Name = "dtRemonte";
            this.dtRemonte.Size = new System.Drawing.Size(251, 20);
            this.dtRemonte.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.dtRemonte.TabIndex = 3;
            // 
            // lblRemonte
            // 
            // 
            // 
            // 
            this.lblRemonte.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblRemonte.Location = new System.Drawing.Point(25, 68);
            this.lblRemonte.Name = "lblRemonte";
            this.lblRemonte.Size = new System.Drawing.Size(134, 23);
            this.lblRemonte.TabIndex = 2;
            this.lblRemonte.Text = "Extraction à partir du";
            // 
            // dbLinkImport
            // 
            this.dbLinkImport.AffichageIcone = true;
            this.dbLinkImport.AllowDBNull = true;
            this.dbLinkImport.AllowManualBackColor = false;
            this.dbLinkImport.AutoCreation = false;
            this.dbLinkImport.bConfirmeCreation = true;
            this.dbLinkImport.Champ = "LNK_NAM";
            this.dbLinkImport.ChampCle = "LNK_ID";
            this.dbLinkImport.ChampDefaultSort = null;
            this.dbLinkImport.DataBindings.Add(new System.Windows.Forms.Binding("ValeurCleInt", this.bsOptions, "IdImport", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.dbLinkImport.ForbiddenChar = null;
            this.dbLinkImport.HasEmptyRow = false;
            this.dbLinkImport.Location = new System.Drawing.Point(178, 27);
            this.dbLinkImport.MandatoryField = false;
            this.dbLinkImport.Margin = new System.Windows.Forms.Padding(0);
            this.dbLinkImport.MaxLength = 32767;
            this.dbLinkImport.ModeRequete = true;
            this.dbLinkImport.Name = "dbLinkImport";
            this.dbLinkImport.ReadOnly = false;
            this.dbLinkImport.Requete = null;
            this.dbLinkImport.SelectionLength = 0;
            this.dbLinkImport.SelectionStart = 0;
            this.dbLinkImport.Size = new System.Drawing.Size(251, 20);
            this.dbLinkImport.TabIndex = 1;
            this.dbLinkImport.Table = "ECC_lnk";
            this.dbLinkImport.Titre = null;
            // 
            // bsOptions
            // 
            this.bsOptions.DataSource = typeof(OptionsExport);
            // 
            // FormLinkExport
            // 
            this.ClientSize = new System.Drawing.Size(460, 156);
            this.HelpId = 166;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormLinkExport";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(dtRemonte)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
