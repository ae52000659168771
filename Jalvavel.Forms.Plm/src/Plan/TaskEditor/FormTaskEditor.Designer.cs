using System;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Schedule;
using ElnoRa;
using DevComponents.DotNetBar.SuperGrid;
using ElnoRa.Data;
using ValvoNia.UI;
using Jalvavel.Forms.Data;
using DevComponents.Editors.DateTimeAdv;

namespace Jalvavel.Forms.Plm.Plan.TaskEditor
{
    public class FormTaskEditor : FormEditBindingSource
    {


        [DebuggerNonUserCode()]
        public FormTaskEditor()
        {
            InitializeComponent();
        }

        //Form overrides dispose to clean up the component list.
        [DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        internal SPTextBox tbComment;
        internal SPTextBox tbName;
        private LabelX labelX4;
        private LabelX labelX3;
        private LabelX labelX2;
        private LabelX labelX1;
        internal ElnoRa.SpComboBox cbResType;
        internal SuperGridControl sgDepend;
        private PanelEx PanelEx2;
        internal ValvoNia.UI.SpDateTimeInput dtiEarlyStart;
        private LabelX labelX5;
        internal ValvoNia.UI.SpDateTimeInput dtiLateFinish;
        private LabelX labelX8;
        internal ValvoNia.UI.SpDateTimeInput dtiEarlyFinish;
        private LabelX labelX7;
        internal ValvoNia.UI.SpDateTimeInput dtiLateStart;
        private LabelX labelX6;
        internal TabStrip tsDetails;
        internal TabItem tiDependencies;
        internal TabItem tiForbiddenRsc;
        internal SourceDest sdResourceAllowed;
        internal DBSearchTextBox dbstbPlanProjectBinding;
        internal LabelX lblTaskBinding;
        internal LabelX lblPlanProjectBinding;
        internal DBSearchTextBox dbstbTaskBinding;
        private PanelEx PanelEx1;
        private PanelEx PanelEx0;
        internal SPTextBox tbComment3;
        internal SPTextBox tbComment2;
        internal SPTextBox tbComment1;
        private DevComponents.DotNetBar.Controls.GroupPanel GroupPanel2;
        internal TexteBoxMesure tbmEffortTime;
        private LabelX labelX10;
        private DevComponents.DotNetBar.Controls.GroupPanel GroupPanel1;
        internal TabItem tiGeneral;
        internal TexteBoxMesure tbmEffortWeight;

        //Required by the Windows Form Designer
        private System.ComponentModel.IContainer components;

        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(FormTaskEditor));
            this.tbName = new ElnoRa.SPTextBox();
            this.tbComment = new ElnoRa.SPTextBox();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.cbResType = new ElnoRa.SpComboBox();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.sgDepend = new DevComponents.DotNetBar.SuperGrid.SuperGridControl();
            this.PanelEx2 = new DevComponents.DotNetBar.PanelEx();
            this.tbmEffortWeight = new ElnoRa.TexteBoxMesure();
            this.tbmEffortTime = new ElnoRa.TexteBoxMesure();
            this.labelX10 = new DevComponents.DotNetBar.LabelX();
            this.dbstbTaskBinding = new ElnoRa.Data.DBSearchTextBox();
            this.dbstbPlanProjectBinding = new ElnoRa.Data.DBSearchTextBox();
            this.lblTaskBinding = new DevComponents.DotNetBar.LabelX();
            this.lblPlanProjectBinding = new DevComponents.DotNetBar.LabelX();
            this.dtiLateFinish = new ValvoNia.UI.SpDateTimeInput();
            this.labelX8 = new DevComponents.DotNetBar.LabelX();
            this.dtiEarlyFinish = new ValvoNia.UI.SpDateTimeInput();
            this.labelX7 = new DevComponents.DotNetBar.LabelX();
            this.dtiLateStart = new ValvoNia.UI.SpDateTimeInput();
            this.labelX6 = new DevComponents.DotNetBar.LabelX();
            this.dtiEarlyStart = new ValvoNia.UI.SpDateTimeInput();
            this.labelX5 = new DevComponents.DotNetBar.LabelX();
            this.tsDetails = new DevComponents.DotNetBar.TabStrip();
            this.tiGeneral = new DevComponents.DotNetBar.TabItem(this.components);
            this.PanelEx0 = new DevComponents.DotNetBar.PanelEx();
            this.GroupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.tbComment3 = new ElnoRa.SPTextBox();
            this.tbComment1 = new ElnoRa.SPTextBox();
            this.tbComment2 = new ElnoRa.SPTextBox();
            this.GroupPanel2 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.tiDependencies = new DevComponents.DotNetBar.TabItem(this.components);
            this.tiForbiddenRsc = new DevComponents.DotNetBar.TabItem(this.components);
            this.PanelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.sdResourceAllowed = new ElnoRa.Data.SourceDest();
            ((System.ComponentModel.ISupportInitialize)(this.barButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsFormEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).BeginInit();
            this.PanelEx2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtiLateFinish)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtiEarlyFinish)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtiLateStart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtiEarlyStart)).BeginInit();
            this.PanelEx0.SuspendLayout();
            this.GroupPanel1.SuspendLayout();
            this.GroupPanel2.SuspendLayout();
            this.PanelEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // barButton
            // 
            this.barButton.Size = new System.Drawing.Size(784, 41);
            // 
            // bsFormEdit
            // 
            this.bsFormEdit.DataSource = typeof(NormeLin.Plm.Plan.Task.Task_Row);
            // 
            // errorProvider
            // 
            this.errorProvider.DataSource = this.bsFormEdit;
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.PanelEx1);
            this.pnlPrincipal.Controls.Add(this.PanelEx0);
            this.pnlPrincipal.Controls.Add(this.sgDepend);
            this.pnlPrincipal.Controls.Add(this.tsDetails);
            this.pnlPrincipal.Padding = new System.Windows.Forms.Padding(20);
            this.pnlPrincipal.Size = new System.Drawing.Size(784, 400);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // bar1
            // 
            this.bar1.Location = new System.Drawing.Point(0, 441);
            this.bar1.Size = new System.Drawing.Size(784, 26);
            // 
            // tbName
            // 
            // 
            // 
            // 
            this.tbName.Border.Class = "TextBoxBorder";
            this.tbName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbName.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbName.DataBindings.Add(new System.Windows.Forms.Binding("ExDataValue_ExValue", this.bsFormEdit, "Name", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbName.Location = new System.Drawing.Point(113, 14);
            this.tbName.MaxLength = 64;
            this.tbName.Name = "tbName";
            this.tbName.Size = new System.Drawing.Size(201, 20);
            this.tbName.TabIndex = 0;
            // 
            // tbComment
            // 
            // 
            // 
            // 
            this.tbComment.Border.Class = "TextBoxBorder";
            this.tbComment.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbComment.DataBindings.Add(new System.Windows.Forms.Binding("ExDataValue_ExValue", this.bsFormEdit, "Comment", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbComment.Location = new System.Drawing.Point(113, 75);
            this.tbComment.MaxLength = 2048;
            this.tbComment.Name = "tbComment";
            this.tbComment.Size = new System.Drawing.Size(201, 20);
            this.tbComment.TabIndex = 2;
            // 
            // labelX1
            // 
            // 
            // 
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(9, 13);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(97, 23);
            this.labelX1.TabIndex = 2;
            this.labelX1.Text = "Nom";
            // 
            // labelX2
            // 
            // 
            // 
            // 
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.Location = new System.Drawing.Point(10, 74);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(97, 23);
            this.labelX2.TabIndex = 3;
            this.labelX2.Text = "Commentaire";
            // 
            // labelX3
            // 
            // 
            // 
            // 
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX3.Location = new System.Drawing.Point(10, 43);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new System.Drawing.Size(97, 23);
            this.labelX3.TabIndex = 4;
            this.labelX3.Text = "Type";
            // 
            // cbResType
            // 
            this.cbResType.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.bsFormEdit, "fk_ResourceType", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbResType.DisplayMember = "ExDataValue_ExValue";
            this.cbResType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbResType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbResType.FormattingEnabled = true;
            this.cbResType.ItemHeight = 14;
            this.cbResType.Location = new System.Drawing.Point(113, 44);
            this.cbResType.Name = "cbResType";
            this.cbResType.Size = new System.Drawing.Size(201, 20);
            this.cbResType.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.cbResType.TabIndex = 1;
            // 
            // labelX4
            // 
            // 
            // 
            // 
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX4.Location = new System.Drawing.Point(10, 103);
            this.labelX4.Name = "labelX4";
            this.labelX4.Size = new System.Drawing.Size(97, 23);
            this.labelX4.TabIndex = 7;
            this.labelX4.Text = "Charge travail";
            // 
            // sgDepend
            // 
            this.sgDepend.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sgDepend.FilterExprColors.SysFunction = System.Drawing.Color.DarkRed;
            this.sgDepend.LicenseKey = "LICENSE-KEY-PLACEHOLDER";
            this.sgDepend.Location = new System.Drawing.Point(20, 42);
            this.sgDepend.Name = "sgDepend";
            this.sgDepend.PrimaryGrid.Caption.Text = "";
            this.sgDepend.PrimaryGrid.Title.AllowSelection = false;
            this.sgDepend.PrimaryGrid.Title.Text = "";
            this.sgDepend.PrimaryGrid.Title.Visible = false;
            this.sgDepend.Size = new System.Drawing.Size(744, 338);
            this.sgDepend.TabIndex = 8;
            // 
            // PanelEx2
            // 
            this.PanelEx2.CanvasColor = System.Drawing.SystemColors.Control;
            this.PanelEx2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.PanelEx2.Controls.Add(this.tbmEffortWeight);
            this.PanelEx2.Controls.Add(this.tbmEffortTime);
            this.PanelEx2.Controls.Add(this.labelX10);
            this.PanelEx2.Controls.Add(this.dbstbTaskBinding);
            this.PanelEx2.Controls.Add(this.dbstbPlanProjectBinding);
            this.PanelEx2.Controls.Add(this.lblTaskBinding);
            this.PanelEx2.Controls.Add(this.lblPlanProjectBinding);
            this.PanelEx2.Controls.Add(this.tbName);
            this.PanelEx2.Controls.Add(this.tbComment);
            this.PanelEx2.Controls.Add(this.labelX4);
            this.PanelEx2.Controls.Add(this.labelX1);
            this.PanelEx2.Controls.Add(this.labelX2);
            this.PanelEx2.Controls.Add(this.cbResType);
            this.PanelEx2.Controls.Add(this.labelX3);
            this.PanelEx2.DisabledBackColor = System.Drawing.Color.Empty;
            this.PanelEx2.Dock = System.Windows.Forms.DockStyle.Top;
            this.PanelEx2.Location = new System.Drawing.Point(20, 20);
            this.PanelEx2.Name = "PanelEx2";
            this.PanelEx2.Size = new System.Drawing.Size(704, 136);
            this.PanelEx2.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.PanelEx2.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.PanelEx2.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.PanelEx2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.PanelEx2.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.PanelEx2.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.PanelEx2.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.PanelEx2.Style.GradientAngle = 90;
            this.PanelEx2.TabIndex = 1;
            // 
            // tbmEffortWeight
            // 
            this.tbmEffortWeight.BackColor = System.Drawing.Color.Transparent;
            this.tbmEffortWeight.DataBindings.Add(new System.Windows.Forms.Binding("SP_Value_Double", this.bsFormEdit, "EffortWeight", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmEffortWeight.Location = new System.Drawing.Point(221, 104);
            this.tbmEffortWeight.Margin = new System.Windows.Forms.Padding(0);
            this.tbmEffortWeight.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbmEffortWeight.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmEffortWeight.Name = "tbmEffortWeight";
            this.tbmEffortWeight.Size = new System.Drawing.Size(92, 20);
            this.tbmEffortWeight.SP_Type = ValvoNia.Base.Enums.MeasurementType.Poids2;
            this.tbmEffortWeight.SP_Type_Int = 15;
            this.tbmEffortWeight.TabIndex = 4;
            this.tbmEffortWeight.TextBoxBackColor = System.Drawing.SystemColors.Window;
            // 
            // tbmEffortTime
            // 
            this.tbmEffortTime.BackColor = System.Drawing.Color.Transparent;
            this.tbmEffortTime.DataBindings.Add(new System.Windows.Forms.Binding("SP_Value_Double", this.bsFormEdit, "EffortTime", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmEffortTime.Location = new System.Drawing.Point(113, 104);
            this.tbmEffortTime.Margin = new System.Windows.Forms.Padding(0);
            this.tbmEffortTime.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbmEffortTime.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmEffortTime.Name = "tbmEffortTime";
            this.tbmEffortTime.Size = new System.Drawing.Size(92, 20);
            this.tbmEffortTime.SP_Nb_Decimale = 3;
            this.tbmEffortTime.SP_Type = ValvoNia.Base.Enums.MeasurementType.Temps2;
            this.tbmEffortTime.SP_Type_Int = 16;
            this.tbmEffortTime.TabIndex = 3;
            this.tbmEffortTime.TextBoxBackColor = System.Drawing.SystemColors.Window;
            // 
            // labelX10
            // 
            // 
            // 
            // 
            this.labelX10.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX10.Location = new System.Drawing.Point(209, 103);
            this.labelX10.Name = "labelX10";
            this.labelX10.Size = new System.Drawing.Size(10, 23);
            this.labelX10.TabIndex = 24;
            this.labelX10.Text = "+";
            // 
            // dbstbTaskBinding
            // 
            this.dbstbTaskBinding.AffichageIcone = true;
            this.dbstbTaskBinding.AllowDBNull = true;
            this.dbstbTaskBinding.AllowManualBackColor = false;
            this.dbstbTaskBinding.AutoCreation = false;
            this.dbstbTaskBinding.bConfirmeCreation = true;
            this.dbstbTaskBinding.Champ = "Name";
            this.dbstbTaskBinding.ChampCle = "PK_PlmPlanTask";
            this.dbstbTaskBinding.ChampDefaultSort = null;
            this.dbstbTaskBinding.ForbiddenChar = null;
            this.dbstbTaskBinding.HasEmptyRow = false;
            this.dbstbTaskBinding.Location = new System.Drawing.Point(471, 44);
            this.dbstbTaskBinding.MandatoryField = false;
            this.dbstbTaskBinding.Margin = new System.Windows.Forms.Padding(0);
            this.dbstbTaskBinding.MaxLength = 32767;
            this.dbstbTaskBinding.ModeRequete = true;
            this.dbstbTaskBinding.Name = "dbstbTaskBinding";
            this.dbstbTaskBinding.ReadOnly = false;
            this.dbstbTaskBinding.Requete = null;
            this.dbstbTaskBinding.SelectionLength = 0;
            this.dbstbTaskBinding.SelectionStart = 0;
            this.dbstbTaskBinding.Size = new System.Drawing.Size(201, 20);
            this.dbstbTaskBinding.TabIndex = 6;
            this.dbstbTaskBinding.Table = "PlmPlanTask";
            this.dbstbTaskBinding.Titre = "Tâche liée";
            // 
            // dbstbPlanProjectBinding
            // 
            this.dbstbPlanProjectBinding.AffichageIcone = true;
            this.dbstbPlanProjectBinding.AllowDBNull = true;
            this.dbstbPlanProjectBinding.AllowManualBackColor = false;
            this.dbstbPlanProjectBinding.AutoCreation = false;
            this.dbstbPlanProjectBinding.bConfirmeCreation = true;
            this.dbstbPlanProjectBinding.Champ = "Name";
            this.dbstbPlanProjectBinding.ChampCle = "PK_PlmPlanProject";
            this.dbstbPlanProjectBinding.ChampDefaultSort = null;
            this.dbstbPlanProjectBinding.ForbiddenChar = null;
            this.dbstbPlanProjectBinding.HasEmptyRow = false;
            this.dbstbPlanProjectBinding.Location = new System.Drawing.Point(471, 14);
            this.dbstbPlanProjectBinding.MandatoryField = false;
            this.dbstbPlanProjectBinding.Margin = new System.Windows.Forms.Padding(0);
            this.dbstbPlanProjectBinding.MaxLength = 32767;
            this.dbstbPlanProjectBinding.ModeRequete = false;
            this.dbstbPlanProjectBinding.Name = "dbstbPlanProjectBinding";
            this.dbstbPlanProjectBinding.ReadOnly = true;
            this.dbstbPlanProjectBinding.Requete = null;
            this.dbstbPlanProjectBinding.SelectionLength = 0;
            this.dbstbPlanProjectBinding.SelectionStart = 0;
            this.dbstbPlanProjectBinding.Size = new System.Drawing.Size(201, 20);
            this.dbstbPlanProjectBinding.TabIndex = 5;
            this.dbstbPlanProjectBinding.Table = "vwPlmPlanProject";
            this.dbstbPlanProjectBinding.Titre = "Projet lié";
            // 
            // lblTaskBinding
            // 
            // 
            // 
            // 
            this.lblTaskBinding.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblTaskBinding.Location = new System.Drawing.Point(367, 43);
            this.lblTaskBinding.Name = "lblTaskBinding";
            this.lblTaskBinding.Size = new System.Drawing.Size(97, 23);
            this.lblTaskBinding.TabIndex = 20;
            this.lblTaskBinding.Text = "Tâche liée";
            // 
            // lblPlanProjectBinding
            // 
            // 
            // 
            // 
            this.lblPlanProjectBinding.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPlanProjectBinding.Location = new System.Drawing.Point(367, 13);
            this.lblPlanProjectBinding.Name = "lblPlanProjectBinding";
            this.lblPlanProjectBinding.Size = new System.Drawing.Size(97, 23);
            this.lblPlanProjectBinding.TabIndex = 18;
            this.lblPlanProjectBinding.Text = "Projet lié";
            // 
            // dtiLateFinish
            // 
            // 
            // 
            // 
            this.dtiLateFinish.BackgroundStyle.Class = "DateTimeInputBackground";
            this.dtiLateFinish.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtiLateFinish.ButtonClear.Visible = true;
            this.dtiLateFinish.ButtonDropDown.Shortcut = DevComponents.DotNetBar.eShortcut.AltDown;
            this.dtiLateFinish.ButtonDropDown.Visible = true;
            this.dtiLateFinish.DataBindings.Add(new System.Windows.Forms.Binding("_EditValue", this.bsFormEdit, "LateFinish", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.dtiLateFinish.DateTimeSelectorVisibility = DevComponents.Editors.DateTimeAdv.eDateTimeSelectorVisibility.Both;
            this.dtiLateFinish.IsPopupCalendarOpen = false;
            this.dtiLateFinish.Location = new System.Drawing.Point(113, 99);
            // 
            // 
            // 
            this.dtiLateFinish.MonthCalendar.AnnuallyMarkedDates = new DateTime[0];
            // 
            // 
            // 
            this.dtiLateFinish.MonthCalendar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtiLateFinish.MonthCalendar.CalendarDimensions = new System.Drawing.Size(1, 1);
            this.dtiLateFinish.MonthCalendar.ClearButtonVisible = true;
            // 
            // 
            // 
            this.dtiLateFinish.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.dtiLateFinish.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            this.dtiLateFinish.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.dtiLateFinish.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.dtiLateFinish.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.dtiLateFinish.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            this.dtiLateFinish.MonthCalendar.CommandsBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtiLateFinish.MonthCalendar.DayClickAutoClosePopup = false;
            this.dtiLateFinish.MonthCalendar.DisplayMonth = new System.DateTime(2013, 1, 1, 0, 0, 0, 0);
            this.dtiLateFinish.MonthCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
            this.dtiLateFinish.MonthCalendar.MarkedDates = new DateTime[0];
            this.dtiLateFinish.MonthCalendar.MonthlyMarkedDates = new DateTime[0];
            // 
            // 
            // 
            this.dtiLateFinish.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.dtiLateFinish.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            this.dtiLateFinish.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.dtiLateFinish.MonthCalendar.NavigationBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtiLateFinish.MonthCalendar.TodayButtonVisible = true;
            this.dtiLateFinish.MonthCalendar.WeeklyMarkedDays = new DayOfWeek[0];
            this.dtiLateFinish.Name = "dtiLateFinish";
            this.dtiLateFinish.Size = new System.Drawing.Size(200, 20);
            this.dtiLateFinish.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.dtiLateFinish.TabIndex = 4;
            // 
            // labelX8
            // 
            // 
            // 
            // 
            this.labelX8.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX8.Location = new System.Drawing.Point(3, 96);
            this.labelX8.Name = "labelX8";
            this.labelX8.Size = new System.Drawing.Size(97, 23);
            this.labelX8.TabIndex = 15;
            this.labelX8.Text = "Fin au plus tard";
            // 
            // dtiEarlyFinish
            // 
            // 
            // 
            // 
            this.dtiEarlyFinish.BackgroundStyle.Class = "DateTimeInputBackground";
            this.dtiEarlyFinish.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtiEarlyFinish.ButtonClear.Visible = true;
            this.dtiEarlyFinish.ButtonDropDown.Shortcut = DevComponents.DotNetBar.eShortcut.AltDown;
            this.dtiEarlyFinish.ButtonDropDown.Visible = true;
            this.dtiEarlyFinish.DataBindings.Add(new System.Windows.Forms.Binding("_EditValue", this.bsFormEdit, "EarlyFinish", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.dtiEarlyFinish.DateTimeSelectorVisibility = DevComponents.Editors.DateTimeAdv.eDateTimeSelectorVisibility.Both;
            this.dtiEarlyFinish.IsPopupCalendarOpen = false;
            this.dtiEarlyFinish.Location = new System.Drawing.Point(113, 70);
            // 
            // 
            // 
            this.dtiEarlyFinish.MonthCalendar.AnnuallyMarkedDates = new DateTime[0];
            // 
            // 
            // 
            this.dtiEarlyFinish.MonthCalendar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtiEarlyFinish.MonthCalendar.CalendarDimensions = new System.Drawing.Size(1, 1);
            this.dtiEarlyFinish.MonthCalendar.ClearButtonVisible = true;
            // 
            // 
            // 
            this.dtiEarlyFinish.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.dtiEarlyFinish.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            this.dtiEarlyFinish.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.dtiEarlyFinish.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.dtiEarlyFinish.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.dtiEarlyFinish.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            this.dtiEarlyFinish.MonthCalendar.CommandsBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtiEarlyFinish.MonthCalendar.DayClickAutoClosePopup = false;
            this.dtiEarlyFinish.MonthCalendar.DisplayMonth = new System.DateTime(2013, 1, 1, 0, 0, 0, 0);
            this.dtiEarlyFinish.MonthCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
            this.dtiEarlyFinish.MonthCalendar.MarkedDates = new DateTime[0];
            this.dtiEarlyFinish.MonthCalendar.MonthlyMarkedDates = new DateTime[0];
            // 
            // 
            // 
            this.dtiEarlyFinish.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.dtiEarlyFinish.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            this.dtiEarlyFinish.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.dtiEarlyFinish.MonthCalendar.NavigationBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtiEarlyFinish.MonthCalendar.TodayButtonVisible = true;
            this.dtiEarlyFinish.MonthCalendar.WeeklyMarkedDays = new DayOfWeek[0];
            this.dtiEarlyFinish.Name = "dtiEarlyFinish";
            this.dtiEarlyFinish.Size = new System.Drawing.Size(200, 20);
            this.dtiEarlyFinish.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.dtiEarlyFinish.TabIndex = 3;
            // 
            // labelX7
            // 
            // 
            // 
            // 
            this.labelX7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX7.Location = new System.Drawing.Point(3, 69);
            this.labelX7.Name = "labelX7";
            this.labelX7.Size = new System.Drawing.Size(97, 23);
            this.labelX7.TabIndex = 13;
            this.labelX7.Text = "Fin au plus tôt";
            // 
            // dtiLateStart
            // 
            // 
            // 
            // 
            this.dtiLateStart.BackgroundStyle.Class = "DateTimeInputBackground";
            this.dtiLateStart.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtiLateStart.ButtonClear.Visible = true;
            this.dtiLateStart.ButtonDropDown.Shortcut = DevComponents.DotNetBar.eShortcut.AltDown;
            this.dtiLateStart.ButtonDropDown.Visible = true;
            this.dtiLateStart.DataBindings.Add(new System.Windows.Forms.Binding("_EditValue", this.bsFormEdit, "LateStart", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.dtiLateStart.DateTimeSelectorVisibility = DevComponents.Editors.DateTimeAdv.eDateTimeSelectorVisibility.Both;
            this.dtiLateStart.IsPopupCalendarOpen = false;
            this.dtiLateStart.Location = new System.Drawing.Point(113, 41);
            // 
            // 
            // 
            this.dtiLateStart.MonthCalendar.AnnuallyMarkedDates = new DateTime[0];
            // 
            // 
            // 
            this.dtiLateStart.MonthCalendar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtiLateStart.MonthCalendar.CalendarDimensions = new System.Drawing.Size(1, 1);
            this.dtiLateStart.MonthCalendar.ClearButtonVisible = true;
            // 
            // 
            // 
            this.dtiLateStart.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.dtiLateStart.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            this.dtiLateStart.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.dtiLateStart.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.dtiLateStart.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.dtiLateStart.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            this.dtiLateStart.MonthCalendar.CommandsBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtiLateStart.MonthCalendar.DayClickAutoClosePopup = false;
            this.dtiLateStart.MonthCalendar.DisplayMonth = new System.DateTime(2013, 1, 1, 0, 0, 0, 0);
            this.dtiLateStart.MonthCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
            this.dtiLateStart.MonthCalendar.MarkedDates = new DateTime[0];
            this.dtiLateStart.MonthCalendar.MonthlyMarkedDates = new DateTime[0];
            // 
            // 
            // 
            this.dtiLateStart.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.dtiLateStart.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            this.dtiLateStart.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.dtiLateStart.MonthCalendar.NavigationBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtiLateStart.MonthCalendar.TodayButtonVisible = true;
            this.dtiLateStart.MonthCalendar.WeeklyMarkedDays = new DayOfWeek[0];
            this.dtiLateStart.Name = "dtiLateStart";
            this.dtiLateStart.Size = new System.Drawing.Size(200, 20);
            this.dtiLateStart.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.dtiLateStart.TabIndex = 2;
            // 
            // labelX6
            // 
            // 
            // 
            // 
            this.labelX6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX6.Location = new System.Drawing.Point(3, 40);
            this.labelX6.Name = "labelX6";
            this.labelX6.Size = new System.Drawing.Size(97, 23);
            this.labelX6.TabIndex = 11;
            this.labelX6.Text = "Début au plus tard";
            // 
            // tsDetails
            // 
            this.tsDetails.AutoSelectAttachedControl = true;
            this.tsDetails.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tsDetails.CanReorderTabs = true;
            this.tsDetails.CloseButtonVisible = false;
            this.tsDetails.ColorScheme.TabBackground = System.Drawing.Color.Transparent;
            this.tsDetails.ColorScheme.TabBackground2 = System.Drawing.Color.Transparent;
            this.tsDetails.ColorScheme.TabItemBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(230)))), ((int)(((byte)(249))))), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(220)))), ((int)(((byte)(248))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(208)))), ((int)(((byte)(245))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(229)))), ((int)(((byte)(247))))), 1F)});
            this.tsDetails.ColorScheme.TabItemHotBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(253)))), ((int)(((byte)(235))))), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(236)))), ((int)(((byte)(168))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(218)))), ((int)(((byte)(89))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(141))))), 1F)});
            this.tsDetails.ColorScheme.TabItemSelectedBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.White, 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254))))), 1F)});
            this.tsDetails.Cursor = System.Windows.Forms.Cursors.Default;
            this.tsDetails.Dock = System.Windows.Forms.DockStyle.Top;
            this.tsDetails.Location = new System.Drawing.Point(20, 20);
            this.tsDetails.Name = "tsDetails";
            this.tsDetails.SelectedTab = this.tiGeneral;
            this.tsDetails.SelectedTabFont = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            this.tsDetails.Size = new System.Drawing.Size(744, 22);
            this.tsDetails.Style = DevComponents.DotNetBar.eTabStripStyle.Office2007Document;
            this.tsDetails.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Left;
            this.tsDetails.TabIndex = 10;
            this.tsDetails.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.tsDetails.Tabs.Add(this.tiGeneral);
            this.tsDetails.Tabs.Add(this.tiDependencies);
            this.tsDetails.Tabs.Add(this.tiForbiddenRsc);
            // 
            // tiGeneral
            // 
            this.tiGeneral.AttachedControl = this.PanelEx0;
            this.tiGeneral.Name = "tiGeneral";
            this.tiGeneral.Text = "Général";
            // 
            // PanelEx0
            // 
            this.PanelEx0.CanvasColor = System.Drawing.SystemColors.Control;
            this.PanelEx0.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.PanelEx0.Controls.Add(this.GroupPanel1);
            this.PanelEx0.Controls.Add(this.GroupPanel2);
            this.PanelEx0.Controls.Add(this.PanelEx2);
            this.PanelEx0.DisabledBackColor = System.Drawing.Color.Empty;
            this.PanelEx0.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PanelEx0.Location = new System.Drawing.Point(20, 42);
            this.PanelEx0.Name = "PanelEx0";
            this.PanelEx0.Padding = new System.Windows.Forms.Padding(20);
            this.PanelEx0.Size = new System.Drawing.Size(744, 338);
            this.PanelEx0.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.PanelEx0.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.PanelEx0.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.PanelEx0.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.PanelEx0.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.PanelEx0.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
                        | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.PanelEx0.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.PanelEx0.Style.GradientAngle = 90;
            this.PanelEx0.TabIndex = 12;
            // 
            // GroupPanel1
            // 
            this.GroupPanel1.CanvasColor = System.Drawing.SystemColors.Control;
            this.GroupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.GroupPanel1.Controls.Add(this.tbComment3);
            this.GroupPanel1.Controls.Add(this.tbComment1);
            this.GroupPanel1.Controls.Add(this.tbComment2);
            this.GroupPanel1.DisabledBackColor = System.Drawing.Color.Empty;
            this.GroupPanel1.Location = new System.Drawing.Point(379, 166);
            this.GroupPanel1.Name = "GroupPanel1";
            this.GroupPanel1.Size = new System.Drawing.Size(345, 120);
            // 
            // 
            // 
            this.GroupPanel1.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.GroupPanel1.Style.BackColorGradientAngle = 90;
            this.GroupPanel1.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.GroupPanel1.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.GroupPanel1.Style.BorderBottomWidth = 1;
            this.GroupPanel1.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.GroupPanel1.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.GroupPanel1.Style.BorderLeftWidth = 1;
            this.GroupPanel1.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.GroupPanel1.Style.BorderRightWidth = 1;
            this.GroupPanel1.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.GroupPanel1.Style.BorderTopWidth = 1;
            this.GroupPanel1.Style.CornerDiameter = 4;
            this.GroupPanel1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.GroupPanel1.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.GroupPanel1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.GroupPanel1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.GroupPanel1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.GroupPanel1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.GroupPanel1.TabIndex = 3;
            this.GroupPanel1.Text = "Complément";
            // 
            // tbComment3
            // 
            // 
            // 
            // 
            this.tbComment3.Border.Class = "TextBoxBorder";
            this.tbComment3.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbComment3.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbComment3.DataBindings.Add(new System.Windows.Forms.Binding("ExDataValue_ExValue", this.bsFormEdit, "Comment3", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbComment3.Location = new System.Drawing.Point(3, 70);
            this.tbComment3.MaxLength = 64;
            this.tbComment3.Name = "tbComment3";
            this.tbComment3.Size = new System.Drawing.Size(333, 20);
            this.tbComment3.TabIndex = 3;
            // 
            // tbComment1
            // 
            // 
            // 
            // 
            this.tbComment1.Border.Class = "TextBoxBorder";
            this.tbComment1.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbComment1.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbComment1.DataBindings.Add(new System.Windows.Forms.Binding("ExDataValue_ExValue", this.bsFormEdit, "Comment1", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbComment1.Location = new System.Drawing.Point(3, 14);
            this.tbComment1.MaxLength = 64;
            this.tbComment1.Name = "tbComment1";
            this.tbComment1.Size = new System.Drawing.Size(332, 20);
            this.tbComment1.TabIndex = 1;
            // 
            // tbComment2
            // 
            // 
            // 
            // 
            this.tbComment2.Border.Class = "TextBoxBorder";
            this.tbComment2.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbComment2.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbComment2.DataBindings.Add(new System.Windows.Forms.Binding("ExDataValue_ExValue", this.bsFormEdit, "Comment2", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbComment2.Location = new System.Drawing.Point(3, 41);
            this.tbComment2.MaxLength = 64;
            this.tbComment2.Name = "tbComment2";
            this.tbComment2.Size = new System.Drawing.Size(332, 20);
            this.tbComment2.TabIndex = 2;
            // 
            // GroupPanel2
            // 
            this.GroupPanel2.CanvasColor = System.Drawing.SystemColors.Control;
            this.GroupPanel2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.GroupPanel2.Controls.Add(this.labelX5);
            this.GroupPanel2.Controls.Add(this.dtiEarlyStart);
            this.GroupPanel2.Controls.Add(this.labelX6);
            this.GroupPanel2.Controls.Add(this.dtiLateStart);
            this.GroupPanel2.Controls.Add(this.dtiLateFinish);
            this.GroupPanel2.Controls.Add(this.labelX7);
            this.GroupPanel2.Controls.Add(this.labelX8);
            this.GroupPanel2.Controls.Add(this.dtiEarlyFinish);
            this.GroupPanel2.DisabledBackColor = System.Drawing.Color.Empty;
            this.GroupPanel2.Location = new System.Drawing.Point(20, 166);
            this.GroupPanel2.Name = "GroupPanel2";
            this.GroupPanel2.Size = new System.Drawing.Size(340, 148);
            // 
            // 
            // 
            this.GroupPanel2.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.GroupPanel2.Style.BackColorGradientAngle = 90;
            this.GroupPanel2.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.GroupPanel2.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.GroupPanel2.Style.BorderBottomWidth = 1;
            this.GroupPanel2.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.GroupPanel2.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.GroupPanel2.Style.BorderLeftWidth = 1;
            this.GroupPanel2.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.GroupPanel2.Style.BorderRightWidth = 1;
            this.GroupPanel2.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.GroupPanel2.Style.BorderTopWidth = 1;
            this.GroupPanel2.Style.CornerDiameter = 4;
            this.GroupPanel2.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.GroupPanel2.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.GroupPanel2.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.GroupPanel2.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.GroupPanel2.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.GroupPanel2.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.GroupPanel2.TabIndex = 2;
            this.GroupPanel2.Text = "Calcul temporel";
            // 
            // labelX5
            // 
            // 
            // 
            // 
            this.labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX5.Location = new System.Drawing.Point(3, 11);
            this.labelX5.Name = "labelX5";
            this.labelX5.Size = new System.Drawing.Size(97, 23);
            this.labelX5.TabIndex = 9;
            this.labelX5.Text = "Début au plus tôt";
            // 
            // dtiEarlyStart
            // 
            // 
            // 
            // 
            this.dtiEarlyStart.BackgroundStyle.Class = "DateTimeInputBackground";
            this.dtiEarlyStart.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtiEarlyStart.ButtonClear.Visible = true;
            this.dtiEarlyStart.ButtonDropDown.Shortcut = DevComponents.DotNetBar.eShortcut.AltDown;
            this.dtiEarlyStart.ButtonDropDown.Visible = true;
            this.dtiEarlyStart.DataBindings.Add(new System.Windows.Forms.Binding("_EditValue", this.bsFormEdit, "EarlyStart", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.dtiEarlyStart.DateTimeSelectorVisibility = DevComponents.Editors.DateTimeAdv.eDateTimeSelectorVisibility.Both;
            this.dtiEarlyStart.IsPopupCalendarOpen = false;
            this.dtiEarlyStart.Location = new System.Drawing.Point(113, 12);
            // 
            // 
            // 
            this.dtiEarlyStart.MonthCalendar.AnnuallyMarkedDates = new DateTime[0];
            // 
            // 
            // 
            this.dtiEarlyStart.MonthCalendar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtiEarlyStart.MonthCalendar.CalendarDimensions = new System.Drawing.Size(1, 1);
            this.dtiEarlyStart.MonthCalendar.ClearButtonVisible = true;
            // 
            // 
            // 
            this.dtiEarlyStart.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.dtiEarlyStart.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            this.dtiEarlyStart.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.dtiEarlyStart.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.dtiEarlyStart.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.dtiEarlyStart.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            this.dtiEarlyStart.MonthCalendar.CommandsBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtiEarlyStart.MonthCalendar.DayClickAutoClosePopup = false;
            this.dtiEarlyStart.MonthCalendar.DisplayMonth = new System.DateTime(2013, 1, 1, 0, 0, 0, 0);
            this.dtiEarlyStart.MonthCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
            this.dtiEarlyStart.MonthCalendar.MarkedDates = new DateTime[0];
            this.dtiEarlyStart.MonthCalendar.MonthlyMarkedDates = new DateTime[0];
            // 
            // 
            // 
            this.dtiEarlyStart.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.dtiEarlyStart.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            this.dtiEarlyStart.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.dtiEarlyStart.MonthCalendar.NavigationBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtiEarlyStart.MonthCalendar.TodayButtonVisible = true;
            this.dtiEarlyStart.MonthCalendar.WeeklyMarkedDays = new DayOfWeek[0];
            this.dtiEarlyStart.Name = "dtiEarlyStart";
            this.dtiEarlyStart.Size = new System.Drawing.Size(200, 20);
            this.dtiEarlyStart.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.dtiEarlyStart.TabIndex = 1;
            // 
            // tiDependencies
            // 
            this.tiDependencies.AttachedControl = this.sgDepend;
            this.tiDependencies.Name = "tiDependencies";
            this.tiDependencies.Text = "Dépendances";
            // 
            // tiForbiddenRsc
            // 
            this.tiForbiddenRsc.AttachedControl = this.PanelEx1;
            this.tiForbiddenRsc.Name = "tiForbiddenRsc";
            this.tiForbiddenRsc.Text = "Resources bannies";
            // 
            // PanelEx1
            // 
            this.PanelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.PanelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.PanelEx1.Controls.Add(this.sdResourceAllowed);
            this.PanelEx1.DisabledBackColor = System.Drawing.Color.Empty;
            this.PanelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PanelEx1.Location = new System.Drawing.Point(20, 42);
            this.PanelEx1.Name = "PanelEx1";
            this.PanelEx1.Padding = new System.Windows.Forms.Padding(20);
            this.PanelEx1.Size = new System.Drawing.Size(744, 338);
            this.PanelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.PanelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.PanelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.PanelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.PanelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.PanelEx1.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
                        | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.PanelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.PanelEx1.Style.GradientAngle = 90;
            this.PanelEx1.TabIndex = 13;
            // 
            // sdResourceAllowed
            // 
            this.sdResourceAllowed.BackColor = System.Drawing.Color.Transparent;
            this.sdResourceAllowed.Dock = System.Windows.Forms.DockStyle.Top;
            this.sdResourceAllowed.Location = new System.Drawing.Point(20, 20);
            this.sdResourceAllowed.Margin = new System.Windows.Forms.Padding(0);
            this.sdResourceAllowed.MinimumSize = new System.Drawing.Size(150, 300);
            this.sdResourceAllowed.Name = "sdResourceAllowed";
            this.sdResourceAllowed.Size = new System.Drawing.Size(704, 300);
            this.sdResourceAllowed.TabIndex = 11;
            // 
            // FormTaskEditor
            // 
            this.ClientSize = new System.Drawing.Size(784, 467);
            this.DoubleBuffered = true;
            this.HelpId = 126;
            this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            this.MaximumSize = new System.Drawing.Size(800, 800);
            this.MinimumSize = new System.Drawing.Size(800, 450);
            this.Name = "FormTaskEditor";
            this.Text = "Edition tâche";
            ((System.ComponentModel.ISupportInitialize)(this.barButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsFormEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).EndInit();
            this.PanelEx2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dtiLateFinish)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtiEarlyFinish)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtiLateStart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtiEarlyStart)).EndInit();
            this.PanelEx0.ResumeLayout(false);
            this.GroupPanel1.ResumeLayout(false);
            this.GroupPanel2.ResumeLayout(false);
            this.PanelEx1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

    }
}
