using Traduction = ValvoNia.Base.Traduction;
using ValvoNia.Base;
using ValvoNia.UI;
using DevComponents.DotNetBar;
using ElnoRa;
using ElnoRa.SelectTextBox;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.Stock
{
	public class FormStockChangeStatusDialog : FormBaseDialog
	{
		private System.ComponentModel.IContainer components;

		internal ButtonItem btnOk;

		internal ButtonItem btnCancel;

		private DevComponents.DotNetBar.Controls.GroupPanel grpMain;

		internal ValvoNia.UI.SpDateTimeInput dtiDate;

		internal LabelX lblDate;

		internal ElnoRa.SpComboBox cbStatus;

		internal LabelX lblEmployee;

		internal LabelX lblStatus;

		internal ElnoRa.SelectTextBox.SelectTextBoxControl stbcEmployee;

		public FormStockChangeStatusDialog()
		{
			this.InitializeComponent();
			base.Text = Traduction.TradWord(base.Text);
		}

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

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(FormStockChangeStatusDialog));
			this.btnOk = new DevComponents.DotNetBar.ButtonItem();
			this.btnCancel = new DevComponents.DotNetBar.ButtonItem();
			this.grpMain = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.dtiDate = new ValvoNia.UI.SpDateTimeInput();
			this.lblDate = new DevComponents.DotNetBar.LabelX();
			this.cbStatus = new ElnoRa.SpComboBox();
			this.lblEmployee = new DevComponents.DotNetBar.LabelX();
			this.lblStatus = new DevComponents.DotNetBar.LabelX();
			this.stbcEmployee = new ElnoRa.SelectTextBox.SelectTextBoxControl();
			((System.ComponentModel.ISupportInitialize)this.stateBar).BeginInit();
			this.pnlPrincipal.SuspendLayout();
			this.grpMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.dtiDate).BeginInit();
			base.SuspendLayout();
			this.stateBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[]
			{
				this.btnOk,
				this.btnCancel
			});
			this.stateBar.Location = new System.Drawing.Point(0, 135);
			this.stateBar.Size = new System.Drawing.Size(366, 42);
			this.pnlPrincipal.Controls.Add(this.grpMain);
			this.pnlPrincipal.Size = new System.Drawing.Size(366, 135);
			this.pnlPrincipal.Style.Alignment = StringAlignment.Center;
			this.pnlPrincipal.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.pnlPrincipal.Style.Border = eBorderType.SingleLine;
			this.pnlPrincipal.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.pnlPrincipal.Style.BorderSide = eBorderSide.Left | eBorderSide.Right | eBorderSide.Top;
			this.pnlPrincipal.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this.pnlPrincipal.Style.GradientAngle = 90;
			this.btnOk.ButtonStyle = eButtonStyle.ImageAndText;
			this.btnOk.Icon = (Icon)componentResourceManager.GetObject("12");
			this.btnOk.ItemAlignment = eItemAlignment.Far;
			this.btnOk.Name = "6";
			this.btnOk.Text = "16";
			this.btnCancel.ButtonStyle = eButtonStyle.ImageAndText;
			this.btnCancel.Icon = (Icon)componentResourceManager.GetObject("13");
			this.btnCancel.ItemAlignment = eItemAlignment.Far;
			this.btnCancel.Name = "14";
			this.btnCancel.Text = "14";
			this.grpMain.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
			this.grpMain.BackColor = Color.FromArgb(255, 255, 255);
			this.grpMain.CanvasColor = SystemColors.Control;
			this.grpMain.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			this.grpMain.Controls.Add(this.dtiDate);
			this.grpMain.Controls.Add(this.lblDate);
			this.grpMain.Controls.Add(this.cbStatus);
			this.grpMain.Controls.Add(this.lblEmployee);
			this.grpMain.Controls.Add(this.lblStatus);
			this.grpMain.Controls.Add(this.stbcEmployee);
			this.grpMain.DisabledBackColor = Color.Empty;
			this.grpMain.Location = new System.Drawing.Point(9, 10);
			this.grpMain.Name = "17";
			this.grpMain.Size = new System.Drawing.Size(348, 115);
			this.grpMain.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
			this.grpMain.Style.BackColorGradientAngle = 90;
			this.grpMain.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
			this.grpMain.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpMain.Style.BorderBottomWidth = 1;
			this.grpMain.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
			this.grpMain.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpMain.Style.BorderLeftWidth = 1;
			this.grpMain.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpMain.Style.BorderRightWidth = 1;
			this.grpMain.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpMain.Style.BorderTopWidth = 1;
			this.grpMain.Style.CornerDiameter = 4;
			this.grpMain.Style.CornerType = eCornerType.Rounded;
			this.grpMain.Style.TextAlignment = eStyleTextAlignment.Center;
			this.grpMain.Style.TextColorSchemePart = eColorSchemePart.PanelText;
			this.grpMain.Style.TextLineAlignment = eStyleTextAlignment.Near;
			this.grpMain.StyleMouseDown.CornerType = eCornerType.Square;
			this.grpMain.StyleMouseOver.CornerType = eCornerType.Square;
			this.grpMain.TabIndex = 1;
			this.grpMain.Text = "18";
			this.dtiDate.BackgroundStyle.Class = "DateTimeInputBackground";
			this.dtiDate.BackgroundStyle.CornerType = eCornerType.Square;
			this.dtiDate.ButtonDropDown.Shortcut = DevComponents.DotNetBar.eShortcut.AltDown;
			this.dtiDate.ButtonDropDown.Visible = true;
			this.dtiDate.IsPopupCalendarOpen = false;
			this.dtiDate.Location = new System.Drawing.Point(111, 65);
			this.dtiDate.MonthCalendar.BackgroundStyle.CornerType = eCornerType.Square;
			this.dtiDate.MonthCalendar.CalendarDimensions = new System.Drawing.Size(1, 1);
			this.dtiDate.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = eColorSchemePart.BarBackground2;
			this.dtiDate.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
			this.dtiDate.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = eColorSchemePart.BarBackground;
			this.dtiDate.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.dtiDate.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = eColorSchemePart.BarDockedBorder;
			this.dtiDate.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
			this.dtiDate.MonthCalendar.CommandsBackgroundStyle.CornerType = eCornerType.Square;
			this.dtiDate.MonthCalendar.DisplayMonth = new System.DateTime(2012, 5, 1, 0, 0, 0, 0);
			this.dtiDate.MonthCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
			this.dtiDate.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
			this.dtiDate.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
			this.dtiDate.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = eColorSchemePart.PanelBackground;
			this.dtiDate.MonthCalendar.NavigationBackgroundStyle.CornerType = eCornerType.Square;
			this.dtiDate.MonthCalendar.TodayButtonVisible = true;
			this.dtiDate.Name = "10";
			this.dtiDate.Size = new System.Drawing.Size(200, 20);
			this.dtiDate.Style = eDotNetBarStyle.StyleManagerControlled;
			this.dtiDate.TabIndex = 5;
			this.lblDate.AutoSize = true;
			this.lblDate.BackgroundStyle.CornerType = eCornerType.Square;
			this.lblDate.Location = new System.Drawing.Point(10, 68);
			this.lblDate.Name = "7";
			this.lblDate.Size = new System.Drawing.Size(26, 15);
			this.lblDate.TabIndex = 4;
			this.lblDate.Text = "8";
			this.cbStatus.DisplayMember = "0";
			this.cbStatus.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cbStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbStatus.ForeColor = Color.Black;
			this.cbStatus.FormattingEnabled = true;
			this.cbStatus.ItemHeight = 14;
			this.cbStatus.Location = new System.Drawing.Point(111, 11);
			this.cbStatus.Name = "2";
			this.cbStatus.Size = new System.Drawing.Size(200, 20);
			this.cbStatus.Style = eDotNetBarStyle.StyleManagerControlled;
			this.cbStatus.TabIndex = 1;
			this.cbStatus.ValueMember = "1";
			this.lblEmployee.AutoSize = true;
			this.lblEmployee.BackgroundStyle.CornerType = eCornerType.Square;
			this.lblEmployee.Location = new System.Drawing.Point(10, 41);
			this.lblEmployee.Name = "5";
			this.lblEmployee.Size = new System.Drawing.Size(45, 15);
			this.lblEmployee.TabIndex = 2;
			this.lblEmployee.Text = "19";
			this.lblStatus.AutoSize = true;
			this.lblStatus.BackgroundStyle.CornerType = eCornerType.Square;
			this.lblStatus.Location = new System.Drawing.Point(10, 14);
			this.lblStatus.Name = "4";
			this.lblStatus.Size = new System.Drawing.Size(31, 15);
			this.lblStatus.TabIndex = 0;
			this.lblStatus.Text = "18";
			this.stbcEmployee.BackColor = Color.Transparent;
			this.stbcEmployee.DisplayButton = true;
			this.stbcEmployee.EnableButton = true;
			this.stbcEmployee.ForbiddenChars = null;
			this.stbcEmployee.Location = new System.Drawing.Point(111, 38);
			this.stbcEmployee.ManageCompany = false;
			this.stbcEmployee.MandatoryField = false;
			this.stbcEmployee.Margin = new System.Windows.Forms.Padding(0);
			this.stbcEmployee.MaxLength = 32767;
			this.stbcEmployee.Name = "11";
			this.stbcEmployee.ReadOnly = false;
			this.stbcEmployee.Size = new System.Drawing.Size(200, 22);
			this.stbcEmployee.TabIndex = 3;
			this.stbcEmployee.TitleTradKey = "15";
			base.ClientSize = new System.Drawing.Size(366, 177);
			this.DoubleBuffered = true;
			base.Name = "9";
			base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "20";
			base.Controls.SetChildIndex(this.stateBar, 0);
			base.Controls.SetChildIndex(this.pnlPrincipal, 0);
			((System.ComponentModel.ISupportInitialize)this.stateBar).EndInit();
			this.pnlPrincipal.ResumeLayout(false);
			this.grpMain.ResumeLayout(false);
			this.grpMain.PerformLayout();
			((System.ComponentModel.ISupportInitialize)this.dtiDate).EndInit();
			base.ResumeLayout(false);
		}
	}
}
