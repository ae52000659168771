/*
 * A feedback-export options dialog. The form lays out controls whose bindings name ExportOptions
 * properties: the cut-off date, the receiving base, the contract flag and the last processed
 * feedback ID. The manager connects these bindings to a live ExportOptions instance. From the
 * stored date and a permission flag, it decides which fields the user may change, and it toggles
 * the ID field on each click of its edit button. The click handler is attached in HandleEvents and
 * removed in UnhandleEvents.
 */
using System;
using Jalvavel.Processes;
using NormeLin.Plm;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar;
using System.ComponentModel;
using System.Windows.Forms;
using ElnoRa;
using ValvoNia.Base;
using Jalvavel.Forms;
using Jalvavel.Processes.Base;
using Jalvavel.Forms.Data.Link;

namespace Jalvavel.Interfaces.Ixmeto.Feedback
{
	public class FormExportOptions : FormBaseOptions
	{
        internal DevComponents.DotNetBar.Controls.GroupPanel ExportPanel;
        public DevComponents.DotNetBar.ButtonX btnEditLastId;
        /// <summary>
        /// Disabled from the start; BtnEditLastIdClick is the only shown code that enables it.
        /// </summary>
        internal ElnoRa.SpIntegerInput iiLastId;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.LabelX labelX1;
        internal ElnoRa.SpDateTimeInput dtLastExportDate;
        internal DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
        private ElnoRa.SPTextBox tbBaseReceptrice;
        private DevComponents.DotNetBar.LabelX labelX3;
        private DevComponents.DotNetBar.LabelX labelX4;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbContract;
        /// <summary>
        /// Typed to ExportOptions at design time so the bindings can resolve property names; the
        /// manager then swaps in a real instance.
        /// </summary>
        internal BindingSource bsOptions;
        private System.ComponentModel.IContainer components;
        
		public FormExportOptions () {
			this.InitializeComponent ();
        }

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.btnEditLastId = new DevComponents.DotNetBar.ButtonX();
            this.iiLastId = new ElnoRa.SpIntegerInput();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.dtLastExportDate = new ElnoRa.SpDateTimeInput();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.ExportPanel = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.cbContract = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.tbBaseReceptrice = new ElnoRa.SPTextBox();
            this.bsOptions = new System.Windows.Forms.BindingSource(this.components);
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            this.groupPanel1.SuspendLayout();
            this.ExportPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtLastExportDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiLastId)).BeginInit();
            this.SuspendLayout();
            // stateBar
            this.stateBar.Location = new System.Drawing.Point(0, 213);
            this.stateBar.Size = new System.Drawing.Size(501, 42);
            // pnlPrincipal
            this.pnlPrincipal.Controls.Add(this.groupPanel1);
            this.pnlPrincipal.Controls.Add(this.ExportPanel);
            this.pnlPrincipal.Size = new System.Drawing.Size(501, 213);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Top;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // groupPanel1
            this.groupPanel1.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.groupPanel1.Controls.Add(this.btnEditLastId);
            this.groupPanel1.Controls.Add(this.iiLastId);
            this.groupPanel1.Controls.Add(this.labelX2);
            this.groupPanel1.DisabledBackColor = System.Drawing.Color.Empty;
            this.groupPanel1.Location = new System.Drawing.Point(12, 126);
            this.groupPanel1.Name = "groupPanel1";
            this.groupPanel1.Size = new System.Drawing.Size(476, 71);
            this.groupPanel1.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2; ;
            this.groupPanel1.Style.BackColorGradientAngle = 90;
            this.groupPanel1.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanel1.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderBottomWidth = 1;
            this.groupPanel1.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel1.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderLeftWidth = 1;
            this.groupPanel1.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderRightWidth = 1;
            this.groupPanel1.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderTopWidth = 1;
            this.groupPanel1.Style.CornerDiameter = 4;
            this.groupPanel1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel1.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanel1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanel1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel1.TabIndex = 25;
            this.groupPanel1.Text = "Contraintes du dernier identifiant envoyé en base";
            // btnEditLastId
            this.btnEditLastId.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnEditLastId.AutoCheckOnClick = true;
            this.btnEditLastId.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.btnEditLastId.Location = new System.Drawing.Point(302, 12);
            this.btnEditLastId.Name = "btnEditLastId";
            this.btnEditLastId.Size = new System.Drawing.Size(101, 22);
            this.btnEditLastId.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnEditLastId.TabIndex = 3;
            this.btnEditLastId.Text = "Editer valeur ID";
            // iiLastId
            this.iiLastId.BackgroundStyle.Class = "TextBoxBorder";
            this.iiLastId.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiLastId.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiLastId.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsOptions, "LastProcessedFeedbackId", true));
            this.iiLastId.Enabled = false;
            this.iiLastId.Location = new System.Drawing.Point(168, 14);
            this.iiLastId.LockUpdateCheckedObject = true;
            this.iiLastId.Name = "iiLastId";
            this.iiLastId.ShowUpDown = true;
            this.iiLastId.Size = new System.Drawing.Size(104, 20);
            this.iiLastId.TabIndex = 1;
            // labelX2
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.Location = new System.Drawing.Point(16, 14);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(100, 23);
            this.labelX2.TabIndex = 0;
            this.labelX2.Text = "Dernier ID exporté";
            // dtLastExportDate
            this.dtLastExportDate.BackgroundStyle.Class = "TextBoxBorder";
            this.dtLastExportDate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtLastExportDate.ButtonDropDown.Shortcut = DevComponents.DotNetBar.eShortcut.AltDown;
            this.dtLastExportDate.ButtonDropDown.Visible = true;
            this.dtLastExportDate.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsOptions, "LastExportDate", true));
            this.dtLastExportDate.MonthCalendar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtLastExportDate.MonthCalendar.CalendarDimensions = new System.Drawing.Size(1, 1);
            this.dtLastExportDate.MonthCalendar.ClearButtonVisible = true;
            this.dtLastExportDate.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.dtLastExportDate.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            this.dtLastExportDate.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.dtLastExportDate.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.dtLastExportDate.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.dtLastExportDate.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            this.dtLastExportDate.MonthCalendar.CommandsBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtLastExportDate.MonthCalendar.DisplayMonth = new System.DateTime(2015, 10, 1, 0, 0, 0, 0);
            this.dtLastExportDate.MonthCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
            this.dtLastExportDate.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.dtLastExportDate.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            this.dtLastExportDate.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.dtLastExportDate.MonthCalendar.NavigationBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtLastExportDate.MonthCalendar.TodayButtonVisible = true;
            this.dtLastExportDate.Location = new System.Drawing.Point(168, 9);
            this.dtLastExportDate.Name = "dtLastExportDate";
            this.dtLastExportDate.Size = new System.Drawing.Size(148, 20);
            this.dtLastExportDate.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.dtLastExportDate.TabIndex = 1;
            this.dtLastExportDate.IsPopupCalendarOpen = false;
            // labelX1
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(3, 6);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(159, 23);
            this.labelX1.TabIndex = 2;
            this.labelX1.Text = "Exporter seulement après";
            // ExportPanel
            this.ExportPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.ExportPanel.Controls.Add(this.labelX4);
            this.ExportPanel.Controls.Add(this.cbContract);
            this.ExportPanel.Controls.Add(this.tbBaseReceptrice);
            this.ExportPanel.Controls.Add(this.labelX3);
            this.ExportPanel.Controls.Add(this.labelX1);
            this.ExportPanel.Controls.Add(this.dtLastExportDate);
            this.ExportPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ExportPanel.DisabledBackColor = System.Drawing.Color.Empty;
            this.ExportPanel.Location = new System.Drawing.Point(12, 16);
            this.ExportPanel.Name = "gpnID";
            this.ExportPanel.Size = new System.Drawing.Size(476, 104);
            this.ExportPanel.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2; ;
            this.ExportPanel.Style.BackColorGradientAngle = 90;
            this.ExportPanel.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.ExportPanel.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.ExportPanel.Style.BorderBottomWidth = 1;
            this.ExportPanel.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.ExportPanel.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.ExportPanel.Style.BorderLeftWidth = 1;
            this.ExportPanel.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.ExportPanel.Style.BorderRightWidth = 1;
            this.ExportPanel.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.ExportPanel.Style.BorderTopWidth = 1;
            this.ExportPanel.Style.CornerDiameter = 4;
            this.ExportPanel.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.ExportPanel.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.ExportPanel.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.ExportPanel.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.ExportPanel.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.ExportPanel.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.ExportPanel.TabIndex = 24;
            // labelX4
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX4.Location = new System.Drawing.Point(3, 63);
            this.labelX4.Name = "labelX4";
            this.labelX4.Size = new System.Drawing.Size(159, 23);
            this.labelX4.TabIndex = 6;
            this.labelX4.Text = "RECEPTION CONTRAT";
            // cbContract
            this.cbContract.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsOptions, "Contract", true));
            this.cbContract.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbContract.Location = new System.Drawing.Point(168, 63);
            this.cbContract.Name = "cbContract";
            this.cbContract.Size = new System.Drawing.Size(100, 23);
            this.cbContract.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbContract.TabIndex = 5;
            // tbBaseReceptrice
            this.tbBaseReceptrice.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "BaseReceptrice", true));
            this.tbBaseReceptrice.Border.Class = "TextBoxBorder";
            this.tbBaseReceptrice.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbBaseReceptrice.Location = new System.Drawing.Point(168, 37);
            this.tbBaseReceptrice.Name = "tbBaseReceptrice";
            this.tbBaseReceptrice.PreventEnterBeep = true;
            this.tbBaseReceptrice.Size = new System.Drawing.Size(148, 20);
            this.tbBaseReceptrice.TabIndex = 4;
            // bsOptions
            this.bsOptions.DataSource = typeof(Jalvavel.Interfaces.Ixmeto.Feedback.ExportOptions);
            // labelX3
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX3.Location = new System.Drawing.Point(3, 35);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new System.Drawing.Size(159, 23);
            this.labelX3.TabIndex = 3;
            this.labelX3.Text = "Exporter dans la base réceptrice";
            // FormExportOptions
            this.ClientSize = new System.Drawing.Size(501, 255);
            this.Name = "FormExportOptions";
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            this.groupPanel1.ResumeLayout(false);
            this.ExportPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtLastExportDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiLastId)).EndInit();
            this.ResumeLayout(false);

        }
    }
 
	/// <summary>
	/// Reaches the designer-built controls through the base class's Form and keeps the
	/// ExportOptions instance being edited.
	/// </summary>
	public class FormExportOptionsManager : FormBaseOptionsManager<FormExportOptions>
	{
		private ExportOptions exportOptions;
		
		public FormExportOptionsManager(ExportOptions options, bool isReadOnly) : base(isReadOnly) {
            this.exportOptions = options;
			// The bound controls now read and write this same ExportOptions instance.
			Form.bsOptions.DataSource = this.exportOptions;
            // Only DateTime.MinValue leaves the cut-off editable; any other stored date locks the
            // date field.
            if (this.exportOptions.LastExportDate != DateTime.MinValue)
                Form.dtLastExportDate.Enabled = false;
            // The last ID field starts disabled, so without this permission it can never be edited
            // here.
            Form.btnEditLastId.Visible = Variables.CanEditFeedbackLastId;
        }

		
		/// <summary>
		/// Translates the window caption through Traduction before the base translation step.
		/// </summary>
		protected override void Trad() {
			Form.Text = Traduction.TradWord(Form.Text);
			base.Trad ();
		}

		protected override void HandleEvents () {
			base.HandleEvents ();
            Form.btnEditLastId.Click += new EventHandler(BtnEditLastIdClick);
        }
		
		protected override void UnhandleEvents () {
		    base.UnhandleEvents ();
            // A new delegate still detaches the handler, because delegates compare equal by target
            // and method.
            Form.btnEditLastId.Click -= new EventHandler(BtnEditLastIdClick);
		}
		
		protected override void Initialize () {
			base.Initialize ();
		}

        private void BtnEditLastIdClick(object sender, EventArgs e)
        {
            // This toggles rather than sets, so a second click locks the field again, and
            // AutoCheckOnClick keeps the button's checked state in step.
            Form.iiLastId.Enabled = !Form.iiLastId.Enabled;
            if (Form.iiLastId.Enabled) {
                Form.iiLastId.Select();
                Form.iiLastId.Focus();
            }
        }
	}
}
