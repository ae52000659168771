/*
 * Builds an employee edit screen on top of FormStandard, with three tabs: General, Information and
 * Companies. Text boxes, date inputs, a check box, lookup boxes and a functions list all write
 * their edits into the bound row as soon as a property changes. The history fields are read-only.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors.DateTimeAdv;
using ElnoRa;
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.UI;
using SpDateTimeInput = ValvoNia.UI.SpDateTimeInput;
using NormeLin.Base.Employee;
using Jalvavel.Forms.Data;

namespace Jalvavel.Forms.Plm
{
	/// <summary>
	/// Kept out of the designer's toolbox; the form is opened as an employee edit screen, with its
	/// controls bound to an Employee_Row through bsUsersRow.
	/// </summary>
	[System.ComponentModel.DesignTimeVisible(false)]
	public class FormEmployeeBase : FormStandard
	{
		public FormEmployeeBase()
		{
			// Every control field stays null until this runs, so nothing may touch them earlier.
			this.InitializeComponent();
		}

		/// <summary>
		/// Only the managed case disposes the container, so components created with it (the binding
		/// source and tab items) are released exactly once before the base form cleans up.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The null check covers a form whose initialization stopped before the container was
			// created.
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The BeginInit and SuspendLayout calls are paired with EndInit and ResumeLayout at the
		/// end; bindings and layout settle only after every property is set.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(FormEmployeeBase));
			this.gpAccount = new GroupPanel();
			this.employeeFunctionsList1 = new EmployeeFunctionsList();
			this.bsUsersRow = new System.Windows.Forms.BindingSource(this.components);
			this.lblFunctions = new LabelX();
			this.lblTel = new LabelX();
			this.tbTel = new SPTextBox();
			this.cbSuper = new CheckBoxX();
			this.labelX1 = new LabelX();
			this.dbstbUser = new DBSearchTextBox();
			this.lblLoginName = new LabelX();
			this.lblDateOut = new LabelX();
			this.lblDateIn = new LabelX();
			this.dtiDateOut = new SpDateTimeInput();
			this.dtiDateIn = new SpDateTimeInput();
			this.tbEmpName = new SPTextBox();
			this.lblEmp1stName = new LabelX();
			this.tbEmp1stName = new SPTextBox();
			this.lblEmpName = new LabelX();
			this.tbEmpRegNum = new SPTextBox();
			this.lblEmpBadgeNum = new LabelX();
			this.tbEmpBadgeNum = new SPTextBox();
			this.lblRegNum = new LabelX();
			this.SourceDestCompany = new SourceDest();
			this.tsGeneral = new TabStrip();
			this.tiGeneral = new TabItem(this.components);
			this.pnlGeneral = new PanelEx();
			this.gpIdentification = new GroupPanel();
			this.tiInformation = new TabItem(this.components);
			this.pnlInfo = new PanelEx();
			this.gpComments = new GroupPanel();
			this.tbCmt3 = new SPTextBox();
			this.tbCmt2 = new SPTextBox();
			this.tbCmt1 = new SPTextBox();
			this.gpHistory = new GroupPanel();
			this.labelX13 = new LabelX();
			this.dbstbModificationUser = new DBSearchTextBox();
			this.labelX12 = new LabelX();
			this.dbstbCreationUser = new DBSearchTextBox();
			this.labelX8 = new LabelX();
			this.tbDatM = new SPTextBox();
			this.labelX2 = new LabelX();
			this.tbDatC = new SPTextBox();
			this.tiCompany = new TabItem(this.components);
			this.pnlCompany = new PanelEx();
			this.tsButtonBar.BeginInit();
			this.pnlRecherche.SuspendLayout();
			this.pnlPrincipal.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
			this.gpAccount.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.bsUsersRow)).BeginInit();
			this.dtiDateOut.BeginInit();
			this.dtiDateIn.BeginInit();
			this.pnlGeneral.SuspendLayout();
			this.gpIdentification.SuspendLayout();
			this.pnlInfo.SuspendLayout();
			this.gpComments.SuspendLayout();
			this.gpHistory.SuspendLayout();
			this.pnlCompany.SuspendLayout();
			base.SuspendLayout();
			this.tsButtonBar.Size = new System.Drawing.Size(950, 43);
			this.pnlRecherche.Size = new System.Drawing.Size(950, 30);
			this.pnlRecherche.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlRecherche.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.pnlRecherche.Style.Border = eBorderType.SingleLine;
			this.pnlRecherche.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.pnlRecherche.Style.BorderSide = eBorderSide.Left | eBorderSide.Right | eBorderSide.Bottom;
			this.pnlRecherche.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this.pnlRecherche.Style.GradientAngle = 90;
			this.pnlPrincipal.Controls.Add(this.pnlInfo);
			this.pnlPrincipal.Controls.Add(this.pnlCompany);
			this.pnlPrincipal.Controls.Add(this.pnlGeneral);
			this.pnlPrincipal.Controls.Add(this.tsGeneral);
			this.pnlPrincipal.Padding = new System.Windows.Forms.Padding(20);
			this.pnlPrincipal.Size = new System.Drawing.Size(950, 447);
			this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlPrincipal.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.pnlPrincipal.Style.Border = eBorderType.SingleLine;
			this.pnlPrincipal.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.pnlPrincipal.Style.BorderSide = eBorderSide.Left | eBorderSide.Right | eBorderSide.Bottom;
			this.pnlPrincipal.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this.pnlPrincipal.Style.GradientAngle = 90;
			this.lblCle0.BackgroundStyle.CornerType = eCornerType.Square;
			this.lblCle0.Location = new System.Drawing.Point(4, 3);
			this.lblCle0.Text = "Registration number";
			this.lblCle1.BackgroundStyle.CornerType = eCornerType.Square;
			this.dockSiteTop.Size = new System.Drawing.Size(950, 0);
			this.dockSiteBottom.Location = new System.Drawing.Point(0, 520);
			this.dockSiteBottom.Size = new System.Drawing.Size(950, 0);
			this.dockSiteLeft.Size = new System.Drawing.Size(0, 520);
			this.dockSiteRight.Location = new System.Drawing.Point(950, 0);
			this.dockSiteRight.Size = new System.Drawing.Size(0, 520);
			this.toolBarDockSiteLeft.Size = new System.Drawing.Size(0, 520);
			this.toolBarDockSiteRight.Location = new System.Drawing.Point(950, 0);
			this.toolBarDockSiteRight.Size = new System.Drawing.Size(0, 520);
			this.toolBarDockSiteTop.Size = new System.Drawing.Size(950, 0);
			this.toolBarDockSiteBottom.Location = new System.Drawing.Point(0, 520);
			this.toolBarDockSiteBottom.Size = new System.Drawing.Size(950, 0);
			this.ecCle0.AutoCreation = true;
			this.ecCle0.Champ = "RegistrationNumber";
			this.ecCle0.ChampCle = "EmployeeId";
			this.ecCle0.ModeRequete = true;
			this.ecCle0.Requete = "";
			this.ecCle0.Table = "Employee";
			this.ecCle0.Titre = "Employees";
			this.gpAccount.BackColor = System.Drawing.Color.White;
			this.gpAccount.CanvasColor = System.Drawing.SystemColors.Control;
			this.gpAccount.ColorSchemeStyle = eDotNetBarStyle.Office2007;
			this.gpAccount.Controls.Add(this.employeeFunctionsList1);
			this.gpAccount.Controls.Add(this.lblFunctions);
			this.gpAccount.Controls.Add(this.lblTel);
			this.gpAccount.Controls.Add(this.tbTel);
			this.gpAccount.Controls.Add(this.cbSuper);
			this.gpAccount.Controls.Add(this.labelX1);
			this.gpAccount.Controls.Add(this.dbstbUser);
			this.gpAccount.Controls.Add(this.lblLoginName);
			this.gpAccount.Controls.Add(this.lblDateOut);
			this.gpAccount.Controls.Add(this.lblDateIn);
			this.gpAccount.Controls.Add(this.dtiDateOut);
			this.gpAccount.Controls.Add(this.dtiDateIn);
			this.gpAccount.Controls.Add(this.tbEmpName);
			this.gpAccount.Controls.Add(this.lblEmp1stName);
			this.gpAccount.Controls.Add(this.tbEmp1stName);
			this.gpAccount.Controls.Add(this.lblEmpName);
			this.gpAccount.DisabledBackColor = System.Drawing.Color.Empty;
			this.gpAccount.Location = new System.Drawing.Point(15, 121);
			this.gpAccount.Name = "GroupPanelAccount";
			this.gpAccount.Size = new System.Drawing.Size(560, 229);
			this.gpAccount.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
			this.gpAccount.Style.BackColorGradientAngle = 90;
			this.gpAccount.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
			this.gpAccount.Style.BorderBottom = eStyleBorderType.Solid;
			this.gpAccount.Style.BorderBottomWidth = 1;
			this.gpAccount.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
			this.gpAccount.Style.BorderLeft = eStyleBorderType.Solid;
			this.gpAccount.Style.BorderLeftWidth = 1;
			this.gpAccount.Style.BorderRight = eStyleBorderType.Solid;
			this.gpAccount.Style.BorderRightWidth = 1;
			this.gpAccount.Style.BorderTop = eStyleBorderType.Solid;
			this.gpAccount.Style.BorderTopWidth = 1;
			this.gpAccount.Style.CornerDiameter = 4;
			this.gpAccount.Style.CornerType = eCornerType.Rounded;
			this.gpAccount.Style.TextAlignment = eStyleTextAlignment.Center;
			this.gpAccount.Style.TextColorSchemePart = eColorSchemePart.PanelText;
			this.gpAccount.Style.TextLineAlignment = eStyleTextAlignment.Near;
			this.gpAccount.StyleMouseDown.CornerType = eCornerType.Square;
			this.gpAccount.StyleMouseOver.CornerType = eCornerType.Square;
			this.gpAccount.TabIndex = 1;
			this.employeeFunctionsList1.DataBindings.Add(new System.Windows.Forms.Binding("EmployeeFunctions", this.bsUsersRow, "EmployeeFunctions", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.employeeFunctionsList1.Location = new System.Drawing.Point(365, 46);
			this.employeeFunctionsList1.Name = "employeeFunctionsList1";
			this.employeeFunctionsList1.Size = new System.Drawing.Size(169, 170);
			this.employeeFunctionsList1.TabIndex = 15;
			this.bsUsersRow.DataSource = typeof(Employee_Row);
			this.lblFunctions.BackColor = System.Drawing.Color.Transparent;
			this.lblFunctions.BackgroundStyle.CornerType = eCornerType.Square;
			this.lblFunctions.Location = new System.Drawing.Point(365, 14);
			this.lblFunctions.Name = "labelX16";
			this.lblFunctions.Size = new System.Drawing.Size(121, 23);
			this.lblFunctions.TabIndex = 14;
			this.lblFunctions.Text = "Functions";
			this.lblTel.BackColor = System.Drawing.Color.Transparent;
			this.lblTel.BackgroundStyle.CornerType = eCornerType.Square;
			this.lblTel.Location = new System.Drawing.Point(11, 199);
			this.lblTel.Name = "lblDescripTitre";
			this.lblTel.Size = new System.Drawing.Size(80, 15);
			this.lblTel.TabIndex = 12;
			this.lblTel.Text = "Phone number";
			this.tbTel.Border.Class = "TextBoxBorder";
			this.tbTel.Border.CornerType = eCornerType.Square;
			this.tbTel.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsUsersRow, "Phone", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.tbTel.DisabledBackColor = System.Drawing.Color.White;
			this.tbTel.FocusHighlightColor = System.Drawing.SystemColors.Window;
			this.tbTel.FocusHighlightEnabled = true;
			this.tbTel.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.tbTel.Location = new System.Drawing.Point(134, 196);
			this.tbTel.MaxLength = 31;
			this.tbTel.Name = "tbEmpTel";
			this.tbTel.Size = new System.Drawing.Size(209, 20);
			this.tbTel.TabIndex = 13;
			this.cbSuper.BackgroundStyle.CornerType = eCornerType.Square;
			this.cbSuper.CheckValue = "N";
			this.cbSuper.CheckValueChecked = "Y";
			this.cbSuper.CheckValueUnchecked = "N";
			this.cbSuper.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsUsersRow, "IsSuperUser", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.cbSuper.Location = new System.Drawing.Point(134, 167);
			this.cbSuper.Name = "cbSuper";
			this.cbSuper.Size = new System.Drawing.Size(100, 23);
			this.cbSuper.Style = eDotNetBarStyle.Office2007;
			this.cbSuper.TabIndex = 11;
			this.labelX1.BackColor = System.Drawing.Color.Transparent;
			this.labelX1.BackgroundStyle.CornerType = eCornerType.Square;
			this.labelX1.Location = new System.Drawing.Point(11, 167);
			this.labelX1.Name = "lblDefCateg";
			this.labelX1.Size = new System.Drawing.Size(121, 23);
			this.labelX1.TabIndex = 10;
			this.labelX1.Text = "Super user";
			this.dbstbUser.AffichageIcone = true;
			this.dbstbUser.AllowDBNull = true;
			this.dbstbUser.AllowManualBackColor = false;
			this.dbstbUser.AutoCreation = false;
			this.dbstbUser.bConfirmeCreation = true;
			this.dbstbUser.Champ = "LoginName";
			this.dbstbUser.ChampCle = "LoginName";
			this.dbstbUser.ChampDefaultSort = null;
			this.dbstbUser.DataBindings.Add(new System.Windows.Forms.Binding("LoginName", this.bsUsersRow, "LoginName", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.dbstbUser.ForbiddenChar = null;
			this.dbstbUser.GetValRequete = false;
			this.dbstbUser.HasEmptyRow = true;
			this.dbstbUser.Location = new System.Drawing.Point(134, 141);
			this.dbstbUser.MandatoryField = false;
			this.dbstbUser.Margin = new System.Windows.Forms.Padding(0);
			this.dbstbUser.MaxLength = 32767;
			this.dbstbUser.ModeRequete = false;
			this.dbstbUser.Name = "dbstbEmpUser";
			this.dbstbUser.ReadOnly = false;
			this.dbstbUser.Requete = null;
			this.dbstbUser.SelectionLength = 0;
			this.dbstbUser.SelectionStart = 0;
			this.dbstbUser.SelectProfileAuto = false;
			this.dbstbUser.Size = new System.Drawing.Size(209, 20);
			this.dbstbUser.TabIndex = 9;
			this.dbstbUser.Table = "SpLogin";
			this.dbstbUser.Titre = null;
			this.lblLoginName.BackColor = System.Drawing.Color.Transparent;
			this.lblLoginName.BackgroundStyle.CornerType = eCornerType.Square;
			this.lblLoginName.Location = new System.Drawing.Point(11, 138);
			this.lblLoginName.Name = "lblLoginName";
			this.lblLoginName.Size = new System.Drawing.Size(121, 23);
			this.lblLoginName.TabIndex = 8;
			this.lblLoginName.Text = "User";
			this.lblDateOut.BackColor = System.Drawing.Color.Transparent;
			this.lblDateOut.BackgroundStyle.CornerType = eCornerType.Square;
			this.lblDateOut.Location = new System.Drawing.Point(11, 106);
			this.lblDateOut.Name = "lblEmployee.DateOut";
			this.lblDateOut.Size = new System.Drawing.Size(121, 23);
			this.lblDateOut.TabIndex = 6;
			this.lblDateOut.Text = "Check-out date";
			this.lblDateIn.BackColor = System.Drawing.Color.Transparent;
			this.lblDateIn.BackgroundStyle.CornerType = eCornerType.Square;
			this.lblDateIn.Location = new System.Drawing.Point(11, 74);
			this.lblDateIn.Name = "lblEmployee.DateIn";
			this.lblDateIn.Size = new System.Drawing.Size(121, 23);
			this.lblDateIn.TabIndex = 4;
			this.lblDateIn.Text = "Check-in date";
			this.dtiDateOut.BackgroundStyle.Class = "DateTimeInputBackground";
			this.dtiDateOut.BackgroundStyle.CornerType = eCornerType.Square;
			this.dtiDateOut.ButtonDropDown.Shortcut = eShortcut.AltDown;
			this.dtiDateOut.ButtonDropDown.Visible = true;
			this.dtiDateOut.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bsUsersRow, "DateOut", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.dtiDateOut.IsPopupCalendarOpen = false;
			this.dtiDateOut.Location = new System.Drawing.Point(134, 108);
			this.dtiDateOut.MonthCalendar.BackgroundStyle.CornerType = eCornerType.Square;
			this.dtiDateOut.MonthCalendar.CalendarDimensions = new System.Drawing.Size(1, 1);
			this.dtiDateOut.MonthCalendar.ClearButtonVisible = true;
			this.dtiDateOut.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = eColorSchemePart.BarBackground2;
			this.dtiDateOut.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
			this.dtiDateOut.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = eColorSchemePart.BarBackground;
			this.dtiDateOut.MonthCalendar.CommandsBackgroundStyle.BorderTop = eStyleBorderType.Solid;
			this.dtiDateOut.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = eColorSchemePart.BarDockedBorder;
			this.dtiDateOut.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
			this.dtiDateOut.MonthCalendar.CommandsBackgroundStyle.CornerType = eCornerType.Square;
			this.dtiDateOut.MonthCalendar.DisplayMonth = new System.DateTime(2012, 5, 1, 0, 0, 0, 0);
			this.dtiDateOut.MonthCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
			this.dtiDateOut.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
			this.dtiDateOut.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
			this.dtiDateOut.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = eColorSchemePart.PanelBackground;
			this.dtiDateOut.MonthCalendar.NavigationBackgroundStyle.CornerType = eCornerType.Square;
			this.dtiDateOut.MonthCalendar.TodayButtonVisible = true;
			this.dtiDateOut.Name = "dtiDateOut";
			this.dtiDateOut.Size = new System.Drawing.Size(200, 20);
			this.dtiDateOut.Style = eDotNetBarStyle.Office2007;
			this.dtiDateOut.TabIndex = 7;
			this.dtiDateIn.BackgroundStyle.Class = "DateTimeInputBackground";
			this.dtiDateIn.BackgroundStyle.CornerType = eCornerType.Square;
			this.dtiDateIn.ButtonClear.Enabled = false;
			this.dtiDateIn.ButtonDropDown.Shortcut = eShortcut.AltDown;
			this.dtiDateIn.ButtonDropDown.Visible = true;
			this.dtiDateIn.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bsUsersRow, "DateIn", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.dtiDateIn.IsPopupCalendarOpen = false;
			this.dtiDateIn.Location = new System.Drawing.Point(134, 76);
			this.dtiDateIn.MonthCalendar.BackgroundStyle.CornerType = eCornerType.Square;
			this.dtiDateIn.MonthCalendar.CalendarDimensions = new System.Drawing.Size(1, 1);
			this.dtiDateIn.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = eColorSchemePart.BarBackground2;
			this.dtiDateIn.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
			this.dtiDateIn.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = eColorSchemePart.BarBackground;
			this.dtiDateIn.MonthCalendar.CommandsBackgroundStyle.BorderTop = eStyleBorderType.Solid;
			this.dtiDateIn.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = eColorSchemePart.BarDockedBorder;
			this.dtiDateIn.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
			this.dtiDateIn.MonthCalendar.CommandsBackgroundStyle.CornerType = eCornerType.Square;
			this.dtiDateIn.MonthCalendar.DisplayMonth = new System.DateTime(2012, 5, 1, 0, 0, 0, 0);
			this.dtiDateIn.MonthCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
			this.dtiDateIn.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
			this.dtiDateIn.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
			this.dtiDateIn.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = eColorSchemePart.PanelBackground;
			this.dtiDateIn.MonthCalendar.NavigationBackgroundStyle.CornerType = eCornerType.Square;
			this.dtiDateIn.MonthCalendar.TodayButtonVisible = true;
			this.dtiDateIn.Name = "dtiDateIn";
			this.dtiDateIn.Size = new System.Drawing.Size(200, 20);
			this.dtiDateIn.Style = eDotNetBarStyle.Office2007;
			this.dtiDateIn.TabIndex = 5;
			this.tbEmpName.Border.Class = "TextBoxBorder";
			this.tbEmpName.Border.CornerType = eCornerType.Square;
			this.tbEmpName.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsUsersRow, "UserName", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.tbEmpName.DisabledBackColor = System.Drawing.Color.White;
			this.tbEmpName.FocusHighlightColor = System.Drawing.SystemColors.Window;
			this.tbEmpName.FocusHighlightEnabled = true;
			this.tbEmpName.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.tbEmpName.Location = new System.Drawing.Point(134, 15);
			this.tbEmpName.Name = "tbEmpName";
			this.tbEmpName.Size = new System.Drawing.Size(209, 20);
			this.tbEmpName.TabIndex = 1;
			this.lblEmp1stName.BackColor = System.Drawing.Color.Transparent;
			this.lblEmp1stName.BackgroundStyle.CornerType = eCornerType.Square;
			this.lblEmp1stName.Location = new System.Drawing.Point(11, 45);
			this.lblEmp1stName.Name = "lblEmpFirstName";
			this.lblEmp1stName.Size = new System.Drawing.Size(121, 23);
			this.lblEmp1stName.TabIndex = 2;
			this.lblEmp1stName.Text = "First name";
			this.tbEmp1stName.Border.Class = "TextBoxBorder";
			this.tbEmp1stName.Border.CornerType = eCornerType.Square;
			this.tbEmp1stName.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsUsersRow, "FirstName", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.tbEmp1stName.DisabledBackColor = System.Drawing.Color.White;
			this.tbEmp1stName.FocusHighlightColor = System.Drawing.SystemColors.Window;
			this.tbEmp1stName.FocusHighlightEnabled = true;
			this.tbEmp1stName.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.tbEmp1stName.Location = new System.Drawing.Point(134, 46);
			this.tbEmp1stName.Name = "tbEmpFirstName";
			this.tbEmp1stName.Size = new System.Drawing.Size(209, 20);
			this.tbEmp1stName.TabIndex = 3;
			this.lblEmpName.BackColor = System.Drawing.Color.Transparent;
			this.lblEmpName.BackgroundStyle.CornerType = eCornerType.Square;
			this.lblEmpName.Location = new System.Drawing.Point(11, 14);
			this.lblEmpName.Name = "labelX15";
			this.lblEmpName.Size = new System.Drawing.Size(121, 23);
			this.lblEmpName.TabIndex = 0;
			this.lblEmpName.Text = "Name";
			this.tbEmpRegNum.Border.Class = "TextBoxBorder";
			this.tbEmpRegNum.Border.CornerType = eCornerType.Square;
			this.tbEmpRegNum.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsUsersRow, "RegistrationNumber", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.tbEmpRegNum.DisabledBackColor = System.Drawing.Color.White;
			this.tbEmpRegNum.FocusHighlightColor = System.Drawing.SystemColors.Window;
			this.tbEmpRegNum.FocusHighlightEnabled = true;
			this.tbEmpRegNum.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.tbEmpRegNum.Location = new System.Drawing.Point(134, 12);
			this.tbEmpRegNum.Name = "tbEmpRegNum";
			this.tbEmpRegNum.Size = new System.Drawing.Size(400, 20);
			this.tbEmpRegNum.TabIndex = 1;
			this.lblEmpBadgeNum.BackColor = System.Drawing.Color.Transparent;
			this.lblEmpBadgeNum.BackgroundStyle.CornerType = eCornerType.Square;
			this.lblEmpBadgeNum.Location = new System.Drawing.Point(11, 46);
			this.lblEmpBadgeNum.Name = "labelX5";
			this.lblEmpBadgeNum.Size = new System.Drawing.Size(121, 23);
			this.lblEmpBadgeNum.TabIndex = 2;
			this.lblEmpBadgeNum.Text = "Badge number";
			this.tbEmpBadgeNum.Border.Class = "TextBoxBorder";
			this.tbEmpBadgeNum.Border.CornerType = eCornerType.Square;
			this.tbEmpBadgeNum.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsUsersRow, "BadgeNumber", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.tbEmpBadgeNum.DisabledBackColor = System.Drawing.Color.White;
			this.tbEmpBadgeNum.FocusHighlightColor = System.Drawing.SystemColors.Window;
			this.tbEmpBadgeNum.FocusHighlightEnabled = true;
			this.tbEmpBadgeNum.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.tbEmpBadgeNum.Location = new System.Drawing.Point(134, 46);
			this.tbEmpBadgeNum.Name = "tbEmpBadgeNum";
			this.tbEmpBadgeNum.Size = new System.Drawing.Size(400, 20);
			this.tbEmpBadgeNum.TabIndex = 3;
			this.lblRegNum.BackColor = System.Drawing.Color.Transparent;
			this.lblRegNum.BackgroundStyle.CornerType = eCornerType.Square;
			this.lblRegNum.Location = new System.Drawing.Point(11, 12);
			this.lblRegNum.Name = "lblNumReg";
			this.lblRegNum.Size = new System.Drawing.Size(121, 23);
			this.lblRegNum.TabIndex = 0;
			this.lblRegNum.Text = "Registration number";
			this.SourceDestCompany.BackColor = System.Drawing.Color.Transparent;
			this.SourceDestCompany.Location = new System.Drawing.Point(25, 13);
			this.SourceDestCompany.Margin = new System.Windows.Forms.Padding(0);
			this.SourceDestCompany.MinimumSize = new System.Drawing.Size(150, 300);
			this.SourceDestCompany.Name = "SourceDestCompany";
			this.SourceDestCompany.Size = new System.Drawing.Size(545, 314);
			this.SourceDestCompany.TabIndex = 10;
			this.tsGeneral.AutoSelectAttachedControl = true;
			this.tsGeneral.CanReorderTabs = false;
			this.tsGeneral.CloseButtonVisible = false;
			this.tsGeneral.ColorScheme.TabBackground = System.Drawing.Color.Transparent;
			this.tsGeneral.ColorScheme.TabBackground2 = System.Drawing.Color.Transparent;
			this.tsGeneral.ColorScheme.TabItemBackgroundColorBlend.AddRange(new BackgroundColorBlend[]
			{
				new BackgroundColorBlend(System.Drawing.Color.FromArgb(215, 230, 249), 0f),
				new BackgroundColorBlend(System.Drawing.Color.FromArgb(199, 220, 248), 0.45f),
				new BackgroundColorBlend(System.Drawing.Color.FromArgb(179, 208, 245), 0.45f),
				new BackgroundColorBlend(System.Drawing.Color.FromArgb(215, 229, 247), 1f)
			});
			this.tsGeneral.ColorScheme.TabItemHotBackgroundColorBlend.AddRange(new BackgroundColorBlend[]
			{
				new BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 253, 235), 0f),
				new BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 236, 168), 0.45f),
				new BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 218, 89), 0.45f),
				new BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 230, 141), 1f)
			});
			this.tsGeneral.ColorScheme.TabItemSelectedBackgroundColorBlend.AddRange(new BackgroundColorBlend[]
			{
				new BackgroundColorBlend(System.Drawing.Color.White, 0f),
				new BackgroundColorBlend(System.Drawing.Color.FromArgb(253, 253, 254), 0.45f),
				new BackgroundColorBlend(System.Drawing.Color.FromArgb(253, 253, 254), 0.45f),
				new BackgroundColorBlend(System.Drawing.Color.FromArgb(253, 253, 254), 1f)
			});
			this.tsGeneral.Dock = System.Windows.Forms.DockStyle.Top;
			this.tsGeneral.ForeColor = System.Drawing.Color.Black;
			this.tsGeneral.Location = new System.Drawing.Point(20, 20);
			this.tsGeneral.Name = "tsGeneral";
			this.tsGeneral.SelectedTab = this.tiGeneral;
			this.tsGeneral.SelectedTabFont = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold);
			this.tsGeneral.Size = new System.Drawing.Size(910, 27);
			this.tsGeneral.Style = eTabStripStyle.Office2007Document;
			this.tsGeneral.TabAlignment = eTabStripAlignment.Top;
			this.tsGeneral.TabIndex = 5;
			this.tsGeneral.TabLayoutType = eTabLayoutType.MultilineNoNavigationBox;
			this.tsGeneral.Tabs.Add(this.tiGeneral);
			this.tsGeneral.Tabs.Add(this.tiInformation);
			this.tsGeneral.Tabs.Add(this.tiCompany);
			this.tiGeneral.AttachedControl = this.pnlGeneral;
			this.tiGeneral.Name = "tiGeneral";
			this.tiGeneral.Text = "General";
			this.pnlGeneral.CanvasColor = System.Drawing.SystemColors.Control;
			this.pnlGeneral.ColorSchemeStyle = eDotNetBarStyle.Office2007;
			this.pnlGeneral.Controls.Add(this.gpIdentification);
			this.pnlGeneral.Controls.Add(this.gpAccount);
			this.pnlGeneral.DisabledBackColor = System.Drawing.Color.Empty;
			this.pnlGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlGeneral.Location = new System.Drawing.Point(20, 47);
			this.pnlGeneral.Name = "pnlGeneral";
			this.pnlGeneral.Size = new System.Drawing.Size(910, 380);
			this.pnlGeneral.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlGeneral.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.pnlGeneral.Style.Border = eBorderType.SingleLine;
			this.pnlGeneral.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.pnlGeneral.Style.BorderSide = eBorderSide.Left | eBorderSide.Right | eBorderSide.Bottom;
			this.pnlGeneral.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this.pnlGeneral.Style.GradientAngle = 90;
			this.pnlGeneral.TabIndex = 6;
			this.gpIdentification.BackColor = System.Drawing.Color.White;
			this.gpIdentification.CanvasColor = System.Drawing.SystemColors.Control;
			this.gpIdentification.ColorSchemeStyle = eDotNetBarStyle.Office2007;
			this.gpIdentification.Controls.Add(this.tbEmpRegNum);
			this.gpIdentification.Controls.Add(this.lblRegNum);
			this.gpIdentification.Controls.Add(this.lblEmpBadgeNum);
			this.gpIdentification.Controls.Add(this.tbEmpBadgeNum);
			this.gpIdentification.DisabledBackColor = System.Drawing.Color.Empty;
			this.gpIdentification.Location = new System.Drawing.Point(15, 17);
			this.gpIdentification.Name = "GroupPanelIdentification";
			this.gpIdentification.Size = new System.Drawing.Size(560, 88);
			this.gpIdentification.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
			this.gpIdentification.Style.BackColorGradientAngle = 90;
			this.gpIdentification.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
			this.gpIdentification.Style.BorderBottom = eStyleBorderType.Solid;
			this.gpIdentification.Style.BorderBottomWidth = 1;
			this.gpIdentification.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
			this.gpIdentification.Style.BorderLeft = eStyleBorderType.Solid;
			this.gpIdentification.Style.BorderLeftWidth = 1;
			this.gpIdentification.Style.BorderRight = eStyleBorderType.Solid;
			this.gpIdentification.Style.BorderRightWidth = 1;
			this.gpIdentification.Style.BorderTop = eStyleBorderType.Solid;
			this.gpIdentification.Style.BorderTopWidth = 1;
			this.gpIdentification.Style.CornerDiameter = 4;
			this.gpIdentification.Style.CornerType = eCornerType.Rounded;
			this.gpIdentification.Style.TextAlignment = eStyleTextAlignment.Center;
			this.gpIdentification.Style.TextColorSchemePart = eColorSchemePart.PanelText;
			this.gpIdentification.Style.TextLineAlignment = eStyleTextAlignment.Near;
			this.gpIdentification.StyleMouseDown.CornerType = eCornerType.Square;
			this.gpIdentification.StyleMouseOver.CornerType = eCornerType.Square;
			this.gpIdentification.TabIndex = 0;
			this.tiInformation.AttachedControl = this.pnlInfo;
			this.tiInformation.Name = "tiInformation";
			this.tiInformation.Text = "Information";
			this.pnlInfo.CanvasColor = System.Drawing.SystemColors.Control;
			this.pnlInfo.ColorSchemeStyle = eDotNetBarStyle.Office2007;
			this.pnlInfo.Controls.Add(this.gpComments);
			this.pnlInfo.Controls.Add(this.gpHistory);
			this.pnlInfo.DisabledBackColor = System.Drawing.Color.Empty;
			this.pnlInfo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlInfo.Location = new System.Drawing.Point(20, 47);
			this.pnlInfo.Name = "pnlInfo";
			this.pnlInfo.Size = new System.Drawing.Size(910, 380);
			this.pnlInfo.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlInfo.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.pnlInfo.Style.Border = eBorderType.SingleLine;
			this.pnlInfo.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.pnlInfo.Style.BorderSide = eBorderSide.Left | eBorderSide.Right | eBorderSide.Bottom;
			this.pnlInfo.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this.pnlInfo.Style.GradientAngle = 90;
			this.pnlInfo.TabIndex = 31;
			this.gpComments.BackColor = System.Drawing.Color.White;
			this.gpComments.CanvasColor = System.Drawing.SystemColors.Control;
			this.gpComments.ColorSchemeStyle = eDotNetBarStyle.Office2007;
			this.gpComments.Controls.Add(this.tbCmt3);
			this.gpComments.Controls.Add(this.tbCmt2);
			this.gpComments.Controls.Add(this.tbCmt1);
			this.gpComments.DisabledBackColor = System.Drawing.Color.Empty;
			this.gpComments.Location = new System.Drawing.Point(15, 115);
			this.gpComments.Name = "GroupPanelComments";
			this.gpComments.Size = new System.Drawing.Size(658, 125);
			this.gpComments.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
			this.gpComments.Style.BackColorGradientAngle = 90;
			this.gpComments.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
			this.gpComments.Style.BorderBottom = eStyleBorderType.Solid;
			this.gpComments.Style.BorderBottomWidth = 1;
			this.gpComments.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
			this.gpComments.Style.BorderLeft = eStyleBorderType.Solid;
			this.gpComments.Style.BorderLeftWidth = 1;
			this.gpComments.Style.BorderRight = eStyleBorderType.Solid;
			this.gpComments.Style.BorderRightWidth = 1;
			this.gpComments.Style.BorderTop = eStyleBorderType.Solid;
			this.gpComments.Style.BorderTopWidth = 1;
			this.gpComments.Style.CornerDiameter = 4;
			this.gpComments.Style.CornerType = eCornerType.Rounded;
			this.gpComments.Style.TextAlignment = eStyleTextAlignment.Center;
			this.gpComments.Style.TextColorSchemePart = eColorSchemePart.PanelText;
			this.gpComments.Style.TextLineAlignment = eStyleTextAlignment.Near;
			this.gpComments.StyleMouseDown.CornerType = eCornerType.Square;
			this.gpComments.StyleMouseOver.CornerType = eCornerType.Square;
			this.gpComments.TabIndex = 1;
			this.gpComments.Text = "Comments";
			this.tbCmt3.Border.Class = "TextBoxBorder";
			this.tbCmt3.Border.CornerType = eCornerType.Square;
			this.tbCmt3.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsUsersRow, "Comment3", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.tbCmt3.DisabledBackColor = System.Drawing.Color.White;
			this.tbCmt3.FocusHighlightColor = System.Drawing.SystemColors.Window;
			this.tbCmt3.FocusHighlightEnabled = true;
			this.tbCmt3.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.tbCmt3.Location = new System.Drawing.Point(12, 69);
			this.tbCmt3.Name = "tbCmt3";
			this.tbCmt3.Size = new System.Drawing.Size(617, 20);
			this.tbCmt3.TabIndex = 2;
			this.tbCmt2.Border.Class = "TextBoxBorder";
			this.tbCmt2.Border.CornerType = eCornerType.Square;
			this.tbCmt2.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsUsersRow, "Comment2", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.tbCmt2.DisabledBackColor = System.Drawing.Color.White;
			this.tbCmt2.FocusHighlightColor = System.Drawing.SystemColors.Window;
			this.tbCmt2.FocusHighlightEnabled = true;
			this.tbCmt2.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.tbCmt2.Location = new System.Drawing.Point(12, 43);
			this.tbCmt2.Name = "tbCmt2";
			this.tbCmt2.Size = new System.Drawing.Size(617, 20);
			this.tbCmt2.TabIndex = 1;
			this.tbCmt1.Border.Class = "TextBoxBorder";
			this.tbCmt1.Border.CornerType = eCornerType.Square;
			this.tbCmt1.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsUsersRow, "Comment1", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.tbCmt1.DisabledBackColor = System.Drawing.Color.White;
			this.tbCmt1.FocusHighlightColor = System.Drawing.SystemColors.Window;
			this.tbCmt1.FocusHighlightEnabled = true;
			this.tbCmt1.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.tbCmt1.Location = new System.Drawing.Point(12, 17);
			this.tbCmt1.Name = "tbCmt1";
			this.tbCmt1.Size = new System.Drawing.Size(617, 20);
			this.tbCmt1.TabIndex = 0;
			this.gpHistory.BackColor = System.Drawing.Color.Transparent;
			this.gpHistory.CanvasColor = System.Drawing.SystemColors.Control;
			this.gpHistory.ColorSchemeStyle = eDotNetBarStyle.Office2007;
			this.gpHistory.Controls.Add(this.labelX13);
			this.gpHistory.Controls.Add(this.dbstbModificationUser);
			this.gpHistory.Controls.Add(this.labelX12);
			this.gpHistory.Controls.Add(this.dbstbCreationUser);
			this.gpHistory.Controls.Add(this.labelX8);
			this.gpHistory.Controls.Add(this.tbDatM);
			this.gpHistory.Controls.Add(this.labelX2);
			this.gpHistory.Controls.Add(this.tbDatC);
			this.gpHistory.DisabledBackColor = System.Drawing.Color.Empty;
			this.gpHistory.Location = new System.Drawing.Point(15, 15);
			this.gpHistory.Name = "GroupPanelHistory";
			this.gpHistory.Size = new System.Drawing.Size(658, 90);
			this.gpHistory.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
			this.gpHistory.Style.BackColorGradientAngle = 90;
			this.gpHistory.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
			this.gpHistory.Style.BorderBottom = eStyleBorderType.Solid;
			this.gpHistory.Style.BorderBottomWidth = 1;
			this.gpHistory.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
			this.gpHistory.Style.BorderLeft = eStyleBorderType.Solid;
			this.gpHistory.Style.BorderLeftWidth = 1;
			this.gpHistory.Style.BorderRight = eStyleBorderType.Solid;
			this.gpHistory.Style.BorderRightWidth = 1;
			this.gpHistory.Style.BorderTop = eStyleBorderType.Solid;
			this.gpHistory.Style.BorderTopWidth = 1;
			this.gpHistory.Style.CornerDiameter = 4;
			this.gpHistory.Style.CornerType = eCornerType.Rounded;
			this.gpHistory.Style.TextAlignment = eStyleTextAlignment.Center;
			this.gpHistory.Style.TextColorSchemePart = eColorSchemePart.PanelText;
			this.gpHistory.Style.TextLineAlignment = eStyleTextAlignment.Near;
			this.gpHistory.StyleMouseDown.CornerType = eCornerType.Square;
			this.gpHistory.StyleMouseOver.CornerType = eCornerType.Square;
			this.gpHistory.TabIndex = 0;
			this.labelX13.BackColor = System.Drawing.Color.Transparent;
			this.labelX13.BackgroundStyle.CornerType = eCornerType.Square;
			this.labelX13.Location = new System.Drawing.Point(352, 47);
			this.labelX13.Name = "labelX13";
			this.labelX13.Size = new System.Drawing.Size(93, 23);
			this.labelX13.TabIndex = 6;
			this.labelX13.Text = "By user";
			this.dbstbModificationUser.AffichageIcone = true;
			this.dbstbModificationUser.AllowDBNull = true;
			this.dbstbModificationUser.AllowManualBackColor = false;
			this.dbstbModificationUser.AutoCreation = false;
			this.dbstbModificationUser.bConfirmeCreation = true;
			this.dbstbModificationUser.Champ = "FullName";
			this.dbstbModificationUser.ChampCle = "LoginName";
			this.dbstbModificationUser.ChampDefaultSort = null;
			this.dbstbModificationUser.DataBindings.Add(new System.Windows.Forms.Binding("LoginName", this.bsUsersRow, "ModificationUser", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.dbstbModificationUser.ForbiddenChar = null;
			this.dbstbModificationUser.GetValRequete = false;
			this.dbstbModificationUser.HasEmptyRow = false;
			this.dbstbModificationUser.Location = new System.Drawing.Point(448, 48);
			this.dbstbModificationUser.MandatoryField = false;
			this.dbstbModificationUser.Margin = new System.Windows.Forms.Padding(0);
			this.dbstbModificationUser.MaxLength = 32767;
			this.dbstbModificationUser.ModeRequete = false;
			this.dbstbModificationUser.Name = "dbstbModificationUser";
			this.dbstbModificationUser.ReadOnly = true;
			this.dbstbModificationUser.Requete = null;
			this.dbstbModificationUser.SelectionLength = 0;
			this.dbstbModificationUser.SelectionStart = 0;
			this.dbstbModificationUser.SelectProfileAuto = false;
			this.dbstbModificationUser.Size = new System.Drawing.Size(181, 20);
			this.dbstbModificationUser.TabIndex = 7;
			this.dbstbModificationUser.Table = "SpLogin";
			this.dbstbModificationUser.Titre = "SpLogin";
			this.labelX12.BackColor = System.Drawing.Color.Transparent;
			this.labelX12.BackgroundStyle.CornerType = eCornerType.Square;
			this.labelX12.Location = new System.Drawing.Point(352, 12);
			this.labelX12.Name = "labelX12";
			this.labelX12.Size = new System.Drawing.Size(93, 23);
			this.labelX12.TabIndex = 2;
			this.labelX12.Text = "By user";
			this.dbstbCreationUser.AffichageIcone = true;
			this.dbstbCreationUser.AllowDBNull = true;
			this.dbstbCreationUser.AllowManualBackColor = false;
			this.dbstbCreationUser.AutoCreation = false;
			this.dbstbCreationUser.bConfirmeCreation = true;
			this.dbstbCreationUser.Champ = "FullName";
			this.dbstbCreationUser.ChampCle = "LoginName";
			this.dbstbCreationUser.ChampDefaultSort = null;
			this.dbstbCreationUser.DataBindings.Add(new System.Windows.Forms.Binding("LoginName", this.bsUsersRow, "CreationUser", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.dbstbCreationUser.ForbiddenChar = null;
			this.dbstbCreationUser.GetValRequete = false;
			this.dbstbCreationUser.HasEmptyRow = false;
			this.dbstbCreationUser.Location = new System.Drawing.Point(448, 13);
			this.dbstbCreationUser.MandatoryField = false;
			this.dbstbCreationUser.Margin = new System.Windows.Forms.Padding(0);
			this.dbstbCreationUser.MaxLength = 32767;
			this.dbstbCreationUser.ModeRequete = false;
			this.dbstbCreationUser.Name = "dbstbCreationUser";
			this.dbstbCreationUser.ReadOnly = true;
			this.dbstbCreationUser.Requete = null;
			this.dbstbCreationUser.SelectionLength = 0;
			this.dbstbCreationUser.SelectionStart = 0;
			this.dbstbCreationUser.SelectProfileAuto = false;
			this.dbstbCreationUser.Size = new System.Drawing.Size(181, 20);
			this.dbstbCreationUser.TabIndex = 3;
			this.dbstbCreationUser.Table = "SpLogin";
			this.dbstbCreationUser.Titre = "SpLogin";
			this.labelX8.BackgroundStyle.CornerType = eCornerType.Square;
			this.labelX8.Location = new System.Drawing.Point(11, 47);
			this.labelX8.Name = "labelX8";
			this.labelX8.Size = new System.Drawing.Size(92, 23);
			this.labelX8.TabIndex = 4;
			this.labelX8.Text = "Modification date";
			this.tbDatM.Border.Class = "TextBoxBorder";
			this.tbDatM.Border.CornerType = eCornerType.Square;
			this.tbDatM.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.tbDatM.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsUsersRow, "ModificationDate", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.tbDatM.DisabledBackColor = System.Drawing.Color.White;
			this.tbDatM.FocusHighlightColor = System.Drawing.SystemColors.Control;
			this.tbDatM.FocusHighlightEnabled = true;
			this.tbDatM.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.tbDatM.Location = new System.Drawing.Point(107, 48);
			this.tbDatM.Name = "tbDatM";
			this.tbDatM.ReadOnly = true;
			this.tbDatM.Size = new System.Drawing.Size(209, 20);
			this.tbDatM.TabIndex = 5;
			this.labelX2.BackgroundStyle.CornerType = eCornerType.Square;
			this.labelX2.Location = new System.Drawing.Point(12, 12);
			this.labelX2.Name = "labelX2";
			this.labelX2.Size = new System.Drawing.Size(91, 23);
			this.labelX2.TabIndex = 0;
			this.labelX2.Text = "Creation date";
			this.tbDatC.Border.Class = "TextBoxBorder";
			this.tbDatC.Border.CornerType = eCornerType.Square;
			this.tbDatC.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.tbDatC.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsUsersRow, "CreationDate", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.tbDatC.DisabledBackColor = System.Drawing.Color.White;
			this.tbDatC.FocusHighlightColor = System.Drawing.SystemColors.Control;
			this.tbDatC.FocusHighlightEnabled = true;
			this.tbDatC.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.tbDatC.Location = new System.Drawing.Point(107, 13);
			this.tbDatC.Name = "tbDatC";
			this.tbDatC.ReadOnly = true;
			this.tbDatC.Size = new System.Drawing.Size(209, 20);
			this.tbDatC.TabIndex = 1;
			this.tiCompany.AttachedControl = this.pnlCompany;
			this.tiCompany.Name = "tiCompany";
			this.tiCompany.Text = "Companies";
			this.pnlCompany.CanvasColor = System.Drawing.SystemColors.Control;
			this.pnlCompany.ColorSchemeStyle = eDotNetBarStyle.Office2007;
			this.pnlCompany.Controls.Add(this.SourceDestCompany);
			this.pnlCompany.DisabledBackColor = System.Drawing.Color.Empty;
			this.pnlCompany.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlCompany.Location = new System.Drawing.Point(20, 47);
			this.pnlCompany.Name = "pnlCompany";
			this.pnlCompany.Size = new System.Drawing.Size(910, 380);
			this.pnlCompany.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlCompany.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.pnlCompany.Style.Border = eBorderType.SingleLine;
			this.pnlCompany.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.pnlCompany.Style.BorderSide = eBorderSide.Left | eBorderSide.Right | eBorderSide.Bottom;
			this.pnlCompany.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this.pnlCompany.Style.GradientAngle = 90;
			this.pnlCompany.TabIndex = 7;
			base.ActiveKey2 = false;
			base.HelpId = 78;
			base.Icon = (System.Drawing.Icon)componentResourceManager.GetObject("$this.Icon");
			base.LabelKey1 = "Registration number";
			base.MinimumSize = new System.Drawing.Size(950, 520);
			base.Name = "FormEmployeeBase";
			base.Size = new System.Drawing.Size(950, 520);
			base.Titre = "Collaborator's edit";
			base.Controls.SetChildIndex(this.toolBarDockSiteBottom, 0);
			base.Controls.SetChildIndex(this.toolBarDockSiteTop, 0);
			base.Controls.SetChildIndex(this.toolBarDockSiteRight, 0);
			base.Controls.SetChildIndex(this.toolBarDockSiteLeft, 0);
			base.Controls.SetChildIndex(this.dockSiteRight, 0);
			base.Controls.SetChildIndex(this.dockSiteLeft, 0);
			base.Controls.SetChildIndex(this.dockSiteBottom, 0);
			base.Controls.SetChildIndex(this.dockSiteTop, 0);
			base.Controls.SetChildIndex(this.tsButtonBar, 0);
			base.Controls.SetChildIndex(this.pnlRecherche, 0);
			base.Controls.SetChildIndex(this.pnlPrincipal, 0);
			this.tsButtonBar.EndInit();
			this.pnlRecherche.ResumeLayout(false);
			this.pnlPrincipal.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).EndInit();
			this.gpAccount.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.bsUsersRow)).EndInit();
			this.dtiDateOut.EndInit();
			this.dtiDateIn.EndInit();
			this.pnlGeneral.ResumeLayout(false);
			this.gpIdentification.ResumeLayout(false);
			this.pnlInfo.ResumeLayout(false);
			this.gpComments.ResumeLayout(false);
			this.gpHistory.ResumeLayout(false);
			this.pnlCompany.ResumeLayout(false);
			base.ResumeLayout(false);
		}

		/// <summary>
		/// Owns the tab items and bsUsersRow, so Dispose releases them with the form.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private GroupPanel gpIdentification;

		private GroupPanel gpAccount;

		private LabelX lblDateOut;

		private LabelX lblDateIn;

		private LabelX lblEmpName;

		private LabelX lblEmp1stName;

		private LabelX lblRegNum;

		private LabelX lblEmpBadgeNum;

		private LabelX lblLoginName;

		/// <summary>
		/// Looks up LoginName in SpLogin and accepts null, with an empty row offered for clearing.
		/// </summary>
		internal DBSearchTextBox dbstbUser;

		internal SPTextBox tbEmpBadgeNum;

		internal SPTextBox tbEmp1stName;

		internal SPTextBox tbEmpRegNum;

		internal SPTextBox tbEmpName;

		internal SpDateTimeInput dtiDateOut;

		internal SpDateTimeInput dtiDateIn;

		/// <summary>
		/// Its DataSource is the Employee_Row type, which gives the bindings their property names;
		/// row data appears only once a row is supplied.
		/// </summary>
		internal System.Windows.Forms.BindingSource bsUsersRow;

		/// <summary>
		/// Has no data binding here, unlike the other editors, so its contents are filled some
		/// other way.
		/// </summary>
		internal SourceDest SourceDestCompany;

		public TabItem tiCompany;

		public PanelEx pnlCompany;

		public TabItem tiGeneral;

		public PanelEx pnlGeneral;

		public TabStrip tsGeneral;

		/// <summary>
		/// Maps Checked to IsSuperUser through the values "Y" and "N", and starts unchecked as "N".
		/// </summary>
		internal CheckBoxX cbSuper;

		private LabelX labelX1;

		private GroupPanel gpComments;

		internal SPTextBox tbCmt3;

		internal SPTextBox tbCmt2;

		internal SPTextBox tbCmt1;

		private GroupPanel gpHistory;

		private LabelX labelX13;

		/// <summary>
		/// Read-only; shows FullName from SpLogin for the LoginName stored in ModificationUser.
		/// </summary>
		private DBSearchTextBox dbstbModificationUser;

		private LabelX labelX12;

		/// <summary>
		/// Read-only; shows FullName from SpLogin for the LoginName stored in CreationUser.
		/// </summary>
		private DBSearchTextBox dbstbCreationUser;

		private LabelX labelX8;

		private SPTextBox tbDatM;

		private LabelX labelX2;

		private SPTextBox tbDatC;

		protected internal LabelX lblTel;

		internal SPTextBox tbTel;

		public TabItem tiInformation;

		public PanelEx pnlInfo;

		private LabelX lblFunctions;

		internal EmployeeFunctionsList employeeFunctionsList1;
	}
}
