using ElnoRa.Data;
using ValvoNia.UI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Schedule;
using ElnoRa;

namespace Jalvavel.Forms.Plm.Blueprint
{
    partial class FormSendTransmittal
    {
        private System.ComponentModel.IContainer components;
        internal ButtonItem btnOk;
        internal ButtonItem btnCancel;
        private DevComponents.DotNetBar.LabelX lblExpectedDate;
        private PanelEx PanelEx2;
        internal SpTokenEditor teTo;
        internal SpTokenEditor teCc;
        internal SpTokenEditor teCci;
        internal ValvoNia.UI.SpDateTimeInput dtiExpectedDate;
        internal SPTextBox tbMessage;
        internal ButtonX btnTo;
        internal ButtonX btnCci;
        internal ButtonX btnCc;
        internal PathTextBox ptbTtlDestDir;
        internal RadioButtonPanel rbExportMode;
        internal CheckBoxX cbExcel;
        internal CheckBoxX cbPDF;
        internal CheckBoxX cbReport;
        internal PanelEx pnlGeneral;
        internal PanelEx pnlAddresses;
        internal AddressEditor addressEditor;
        internal DevComponents.DotNetBar.LabelX lblAddress;
        internal TabStrip tsGeneral;
        private TabItem TabItem1;
        internal TabItem tiGeneral;
        private TabItem TabItem3;
        private DevComponents.DotNetBar.LabelX LabelX1;
        private DevComponents.DotNetBar.LabelX lblComment;

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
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

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSendTransmittal));
            this.btnOk = new DevComponents.DotNetBar.ButtonItem();
            this.btnCancel = new DevComponents.DotNetBar.ButtonItem();
            this.teTo = new ValvoNia.UI.SpTokenEditor();
            this.teCc = new ValvoNia.UI.SpTokenEditor();
            this.teCci = new ValvoNia.UI.SpTokenEditor();
            this.tbMessage = new ElnoRa.SPTextBox();
            this.dtiExpectedDate = new ValvoNia.UI.SpDateTimeInput();
            this.PanelEx2 = new DevComponents.DotNetBar.PanelEx();
            this.lblExpectedDate = new DevComponents.DotNetBar.LabelX();
            this.btnTo = new DevComponents.DotNetBar.ButtonX();
            this.btnCci = new DevComponents.DotNetBar.ButtonX();
            this.btnCc = new DevComponents.DotNetBar.ButtonX();
            this.ptbTtlDestDir = new ElnoRa.PathTextBox();
            this.rbExportMode = new ElnoRa.RadioButtonPanel();
            this.cbReport = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbExcel = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbPDF = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.pnlGeneral = new DevComponents.DotNetBar.PanelEx();
            this.pnlAddresses = new DevComponents.DotNetBar.PanelEx();
            this.lblAddress = new DevComponents.DotNetBar.LabelX();
            this.addressEditor = new ElnoRa.Data.AddressEditor();
            this.tsGeneral = new DevComponents.DotNetBar.TabStrip();
            this.tiGeneral = new DevComponents.DotNetBar.TabItem(this.components);
            this.TabItem3 = new DevComponents.DotNetBar.TabItem(this.components);
            this.TabItem1 = new DevComponents.DotNetBar.TabItem(this.components);
            this.lblComment = new DevComponents.DotNetBar.LabelX();
            this.LabelX1 = new DevComponents.DotNetBar.LabelX();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtiExpectedDate)).BeginInit();
            this.PanelEx2.SuspendLayout();
            this.rbExportMode.SuspendLayout();
            this.pnlGeneral.SuspendLayout();
            this.pnlAddresses.SuspendLayout();
            this.SuspendLayout();
            // 
            // stateBar
            // 
            this.stateBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnOk,
            this.btnCancel});
            this.stateBar.Location = new System.Drawing.Point(0, 409);
            this.stateBar.Size = new System.Drawing.Size(940, 42);
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.pnlAddresses);
            this.pnlPrincipal.Controls.Add(this.pnlGeneral);
            this.pnlPrincipal.Controls.Add(this.PanelEx2);
            this.pnlPrincipal.Controls.Add(this.tsGeneral);
            this.pnlPrincipal.Size = new System.Drawing.Size(940, 409);
            // 
            // 
            // 
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
            | DevComponents.DotNetBar.eBorderSide.Top)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // btnOk
            // 
            this.btnOk.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnOk.Icon = ((System.Drawing.Icon)(resources.GetObject("btnOk.Icon")));
            this.btnOk.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnOk.Name = "btnOk";
            this.btnOk.Text = "&Ok";
            // 
            // btnCancel
            // 
            this.btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnCancel.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCancel.Icon")));
            this.btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "&Annuler";
            // 
            // teTo
            // 
            this.teTo.AutoSizeHeight = false;
            // 
            // 
            // 
            this.teTo.BackgroundStyle.Class = "TokenEditorAutoCompleteBackground";
            this.teTo.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.teTo.Location = new System.Drawing.Point(53, 15);
            this.teTo.Name = "teTo";
            this.teTo.Separators.Add(";");
            this.teTo.Separators.Add(",");
            this.teTo.Size = new System.Drawing.Size(484, 21);
            this.teTo.TabIndex = 2;
            // 
            // teCc
            // 
            this.teCc.AutoSizeHeight = false;
            // 
            // 
            // 
            this.teCc.BackgroundStyle.Class = "TokenEditorAutoCompleteBackground";
            this.teCc.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.teCc.Location = new System.Drawing.Point(53, 42);
            this.teCc.Name = "teCc";
            this.teCc.Separators.Add(";");
            this.teCc.Separators.Add(",");
            this.teCc.Size = new System.Drawing.Size(484, 21);
            this.teCc.TabIndex = 4;
            // 
            // teCci
            // 
            this.teCci.AutoSizeHeight = false;
            // 
            // 
            // 
            this.teCci.BackgroundStyle.Class = "TokenEditorAutoCompleteBackground";
            this.teCci.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.teCci.Location = new System.Drawing.Point(53, 69);
            this.teCci.Name = "teCci";
            this.teCci.PreservePopupSize = false;
            this.teCci.Separators.Add(";");
            this.teCci.Separators.Add(",");
            this.teCci.Size = new System.Drawing.Size(484, 21);
            this.teCci.TabIndex = 6;
            // 
            // tbMessage
            // 
            // 
            // 
            // 
            this.tbMessage.Border.Class = "TextBoxBorder";
            this.tbMessage.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbMessage.DisabledBackColor = System.Drawing.Color.White;
            this.tbMessage.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbMessage.FocusHighlightEnabled = true;
            this.tbMessage.Location = new System.Drawing.Point(239, 35);
            this.tbMessage.Multiline = true;
            this.tbMessage.Name = "tbMessage";
            this.tbMessage.PreventEnterBeep = true;
            this.tbMessage.Size = new System.Drawing.Size(527, 139);
            this.tbMessage.TabIndex = 7;
            // 
            // dtiExpectedDate
            // 
            // 
            // 
            // 
            this.dtiExpectedDate.BackgroundStyle.Class = "TokenEditorAutoCompleteBackground";
            this.dtiExpectedDate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.dtiExpectedDate.ButtonDropDown.Shortcut = DevComponents.DotNetBar.eShortcut.AltDown;
            this.dtiExpectedDate.ButtonDropDown.Visible = true;
            this.dtiExpectedDate.IsPopupCalendarOpen = false;
            this.dtiExpectedDate.Location = new System.Drawing.Point(12, 208);
            // 
            // 
            // 
            // 
            // 
            // 
            this.dtiExpectedDate.MonthCalendar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtiExpectedDate.MonthCalendar.ClearButtonVisible = true;
            // 
            // 
            // 
            this.dtiExpectedDate.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.dtiExpectedDate.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            this.dtiExpectedDate.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.dtiExpectedDate.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.dtiExpectedDate.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.dtiExpectedDate.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            this.dtiExpectedDate.MonthCalendar.CommandsBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtiExpectedDate.MonthCalendar.CalendarDimensions = new System.Drawing.Size(1, 1);
            this.dtiExpectedDate.MonthCalendar.DisplayMonth = new System.DateTime(2020, 8, 1, 0, 0, 0, 0);
            this.dtiExpectedDate.MonthCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
            // 
            // 
            // 
            this.dtiExpectedDate.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.dtiExpectedDate.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            this.dtiExpectedDate.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.dtiExpectedDate.MonthCalendar.NavigationBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtiExpectedDate.MonthCalendar.TodayButtonVisible = true;
            this.dtiExpectedDate.Name = "dtiExpectedDate";
            this.dtiExpectedDate.Size = new System.Drawing.Size(200, 20);
            this.dtiExpectedDate.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.dtiExpectedDate.TabIndex = 9;
            // 
            // PanelEx2
            // 
            this.PanelEx2.CanvasColor = System.Drawing.SystemColors.Control;
            this.PanelEx2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.PanelEx2.Controls.Add(this.btnCci);
            this.PanelEx2.Controls.Add(this.btnCc);
            this.PanelEx2.Controls.Add(this.btnTo);
            this.PanelEx2.Controls.Add(this.teTo);
            this.PanelEx2.Controls.Add(this.teCc);
            this.PanelEx2.Controls.Add(this.teCci);
            this.PanelEx2.DisabledBackColor = System.Drawing.Color.Empty;
            this.PanelEx2.Dock = System.Windows.Forms.DockStyle.Top;
            this.PanelEx2.Location = new System.Drawing.Point(0, 27);
            this.PanelEx2.Name = "PanelEx2";
            this.PanelEx2.Size = new System.Drawing.Size(940, 376);
            // 
            // 
            // 
            this.PanelEx2.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.PanelEx2.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.PanelEx2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.PanelEx2.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.PanelEx2.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.PanelEx2.Style.GradientAngle = 90;
            this.PanelEx2.TabIndex = 6;
            // 
            // lblExpectedDate
            // 
            // 
            // 
            // 
            this.lblExpectedDate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblExpectedDate.Location = new System.Drawing.Point(12, 180);
            this.lblExpectedDate.Name = "lblExpectedDate";
            this.lblExpectedDate.Size = new System.Drawing.Size(151, 23);
            this.lblExpectedDate.TabIndex = 8;
            this.lblExpectedDate.Text = "Date de réponse souhaitée :";
            // 
            // btnTo
            // 
            this.btnTo.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnTo.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.btnTo.Location = new System.Drawing.Point(10, 15);
            this.btnTo.Name = "btnTo";
            this.btnTo.Size = new System.Drawing.Size(37, 21);
            this.btnTo.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnTo.TabIndex = 1;
            this.btnTo.Text = "A :";
            // 
            // btnCci
            // 
            this.btnCci.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnCci.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.btnCci.Location = new System.Drawing.Point(10, 69);
            this.btnCci.Name = "btnCci";
            this.btnCci.Size = new System.Drawing.Size(37, 21);
            this.btnCci.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnCci.TabIndex = 5;
            this.btnCci.Text = "Cci :";
            // 
            // btnCc
            // 
            this.btnCc.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnCc.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.btnCc.Location = new System.Drawing.Point(10, 42);
            this.btnCc.Name = "btnCc";
            this.btnCc.Size = new System.Drawing.Size(37, 21);
            this.btnCc.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnCc.TabIndex = 3;
            this.btnCc.Text = "Cc :";
            // 
            // ptbTtlDestDir
            // 
            // 
            // 
            // 
            this.ptbTtlDestDir.BackgroundStyle.Class = "TextBoxBorder";
            this.ptbTtlDestDir.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ptbTtlDestDir.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ptbTtlDestDir.Location = new System.Drawing.Point(239, 209);
            this.ptbTtlDestDir.MandatoryField = false;
            this.ptbTtlDestDir.Name = "ptbTtlDestDir";
            this.ptbTtlDestDir.ShowNewFolderButton = false;
            this.ptbTtlDestDir.Size = new System.Drawing.Size(527, 19);
            this.ptbTtlDestDir.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ptbTtlDestDir.TabIndex = 10;
            this.ptbTtlDestDir.Text = "";
            // 
            // rbExportMode
            // 
            this.rbExportMode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            // 
            // 
            // 
            this.rbExportMode.CanvasColor = System.Drawing.SystemColors.Control;
            this.rbExportMode.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.rbExportMode.Controls.Add(this.cbReport);
            this.rbExportMode.Controls.Add(this.cbExcel);
            this.rbExportMode.Controls.Add(this.cbPDF);
            this.rbExportMode.DisabledBackColor = System.Drawing.Color.Empty;
            this.rbExportMode.Location = new System.Drawing.Point(12, 10);
            this.rbExportMode.Name = "rbExportMode";
            this.rbExportMode.Size = new System.Drawing.Size(200, 164);
            // 
            // 
            // 
            this.rbExportMode.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.rbExportMode.Style.BackColorGradientAngle = 90;
            this.rbExportMode.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.rbExportMode.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.rbExportMode.Style.BorderBottomWidth = 1;
            this.rbExportMode.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.rbExportMode.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.rbExportMode.Style.BorderLeftWidth = 1;
            this.rbExportMode.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.rbExportMode.Style.BorderRightWidth = 1;
            this.rbExportMode.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.rbExportMode.Style.BorderTopWidth = 1;
            this.rbExportMode.Style.CornerDiameter = 4;
            this.rbExportMode.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.rbExportMode.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.rbExportMode.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.rbExportMode.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.rbExportMode.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbExportMode.TabIndex = 14;
            this.rbExportMode.Text = "Type d\'export";
            this.rbExportMode.Value = 0;
            this.rbExportMode.ValueObject = 0;
            // 
            // cbReport
            // 
            this.cbReport.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.cbReport.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbReport.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.cbReport.Checked = true;
            this.cbReport.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbReport.CheckValue = "0";
            this.cbReport.Location = new System.Drawing.Point(18, 13);
            this.cbReport.Name = "cbReport";
            this.cbReport.Size = new System.Drawing.Size(64, 23);
            this.cbReport.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbReport.TabIndex = 0;
            this.cbReport.Text = "Document";
            // 
            // cbExcel
            // 
            this.cbExcel.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.cbExcel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbExcel.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.cbExcel.Location = new System.Drawing.Point(18, 42);
            this.cbExcel.Name = "cbExcel";
            this.cbExcel.Size = new System.Drawing.Size(64, 23);
            this.cbExcel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbExcel.TabIndex = 1;
            this.cbExcel.TabStop = false;
            this.cbExcel.Text = "Excel";
            // 
            // cbPDF
            // 
            this.cbPDF.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.cbPDF.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbPDF.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.cbPDF.Location = new System.Drawing.Point(18, 71);
            this.cbPDF.Name = "cbPDF";
            this.cbPDF.Size = new System.Drawing.Size(48, 23);
            this.cbPDF.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbPDF.TabIndex = 2;
            this.cbPDF.TabStop = false;
            this.cbPDF.Text = "PDF";
            // 
            // pnlGeneral
            // 
            // 
            // 
            // 
            this.pnlGeneral.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlGeneral.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlGeneral.Controls.Add(this.LabelX1);
            this.pnlGeneral.Controls.Add(this.lblComment);
            this.pnlGeneral.Controls.Add(this.tbMessage);
            this.pnlGeneral.Controls.Add(this.rbExportMode);
            this.pnlGeneral.Controls.Add(this.dtiExpectedDate);
            this.pnlGeneral.Controls.Add(this.ptbTtlDestDir);
            this.pnlGeneral.Controls.Add(this.lblExpectedDate);
            this.pnlGeneral.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlGeneral.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlGeneral.Location = new System.Drawing.Point(0, 27);
            this.pnlGeneral.Name = "pnlGeneral";
            this.pnlGeneral.Size = new System.Drawing.Size(940, 376);
            // 
            // 
            // 
            this.pnlGeneral.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlGeneral.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlGeneral.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlGeneral.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlGeneral.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlGeneral.Style.GradientAngle = 90;
            this.pnlGeneral.TabIndex = 18;
            // 
            // pnlAddresses
            // 
            // 
            // 
            // 
            this.pnlAddresses.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlAddresses.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlAddresses.Controls.Add(this.lblAddress);
            this.pnlAddresses.Controls.Add(this.addressEditor);
            this.pnlAddresses.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlAddresses.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlAddresses.Location = new System.Drawing.Point(0, 127);
            this.pnlAddresses.Name = "pnlAddresses";
            this.pnlAddresses.Size = new System.Drawing.Size(940, 382);
            // 
            // 
            // 
            this.pnlAddresses.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlAddresses.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlAddresses.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlAddresses.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlAddresses.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlAddresses.Style.GradientAngle = 90;
            this.pnlAddresses.TabIndex = 22;
            // 
            // lblAddress
            // 
            // 
            // 
            // 
            this.lblAddress.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblAddress.Location = new System.Drawing.Point(3, 3);
            this.lblAddress.Name = "lblAddress";
            this.lblAddress.Size = new System.Drawing.Size(570, 23);
            this.lblAddress.TabIndex = 35;
            this.lblAddress.Text = "Vous pouvez choisir les diffnts dans la liste d\'adresse. Si le destinataire n\'est" +
    " pas dans la liste, vous pouvez l\'ajouter.";
            // 
            // addressEditor
            // 
            // 
            // 
            // 
            this.addressEditor.DataSource = null;
            this.addressEditor.Location = new System.Drawing.Point(3, 32);
            this.addressEditor.Name = "addressEditor";
            this.addressEditor.Size = new System.Drawing.Size(908, 344);
            this.addressEditor.TabIndex = 0;
            // 
            // tsGeneral
            // 
            this.tsGeneral.AutoSelectAttachedControl = true;
            // 
            // 
            // 
            // 
            // 
            // 
            this.tsGeneral.ColorScheme.TabBackground = System.Drawing.Color.Transparent;
            this.tsGeneral.ColorScheme.TabBackground2 = System.Drawing.Color.Transparent;
            this.tsGeneral.ColorScheme.TabItemBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(230)))), ((int)(((byte)(249))))), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(220)))), ((int)(((byte)(248))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(208)))), ((int)(((byte)(245))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(229)))), ((int)(((byte)(247))))), 1F)});
            this.tsGeneral.ColorScheme.TabItemHotBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(253)))), ((int)(((byte)(235))))), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(236)))), ((int)(((byte)(168))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(218)))), ((int)(((byte)(89))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(141))))), 1F)});
            this.tsGeneral.ColorScheme.TabItemSelectedBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.White, 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254))))), 1F)});
            this.tsGeneral.Dock = System.Windows.Forms.DockStyle.Top;
            this.tsGeneral.ForeColor = System.Drawing.Color.Black;
            this.tsGeneral.Location = new System.Drawing.Point(0, 0);
            this.tsGeneral.Name = "tsGeneral";
            this.tsGeneral.SelectedTab = this.tiGeneral;
            this.tsGeneral.SelectedTabFont = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            this.tsGeneral.Size = new System.Drawing.Size(940, 27);
            this.tsGeneral.Style = DevComponents.DotNetBar.eTabStripStyle.SimulatedTheme;
            this.tsGeneral.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Left;
            this.tsGeneral.CanReorderTabs = false;
            this.tsGeneral.CloseButtonVisible = false;
            this.tsGeneral.TabIndex = 34;
            this.tsGeneral.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.MultilineNoNavigationBox;
            this.tsGeneral.Tabs.Add(this.tiGeneral);
            this.tsGeneral.Tabs.Add(this.TabItem3);
            this.tsGeneral.Tabs.Add(this.TabItem1);
            // 
            // tiGeneral
            // 
            this.tiGeneral.AttachedControl = this.pnlGeneral;
            this.tiGeneral.Name = "tiGeneral";
            this.tiGeneral.Text = "Général";
            // 
            // TabItem3
            // 
            this.TabItem3.AttachedControl = this.pnlAddresses;
            this.TabItem3.Name = "TabItem3";
            this.TabItem3.Text = "Adresses";
            // 
            // TabItem1
            // 
            this.TabItem1.AttachedControl = this.PanelEx2;
            this.TabItem1.Name = "TabItem1";
            this.TabItem1.Text = "Destinataires";
            // 
            // lblComment
            // 
            // 
            // 
            // 
            this.lblComment.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblComment.Location = new System.Drawing.Point(239, 6);
            this.lblComment.Name = "lblComment";
            this.lblComment.Size = new System.Drawing.Size(151, 23);
            this.lblComment.TabIndex = 15;
            this.lblComment.Text = "Commentaire :";
            // 
            // LabelX1
            // 
            // 
            // 
            // 
            this.LabelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.LabelX1.Location = new System.Drawing.Point(239, 180);
            this.LabelX1.Name = "LabelX1";
            this.LabelX1.Size = new System.Drawing.Size(151, 23);
            this.LabelX1.TabIndex = 16;
            this.LabelX1.Text = "Répertoire de destination :";
            // 
            // FormSendTransmittal
            // 
            this.ClientSize = new System.Drawing.Size(940, 451);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormSendTransmittal";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Envoi d\'une fiche de liaison";
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dtiExpectedDate)).EndInit();
            this.PanelEx2.ResumeLayout(false);
            this.rbExportMode.ResumeLayout(false);
            this.pnlGeneral.ResumeLayout(false);
            this.pnlAddresses.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
