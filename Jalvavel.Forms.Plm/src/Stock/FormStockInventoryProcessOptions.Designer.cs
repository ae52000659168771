using SpDateTimeInput = ElnoRa.SpDateTimeInput;
using SpComboBox = ElnoRa.SpComboBox;
using DevComponents.DotNetBar;
using global::ElnoRa;
using global::ValvoNia.UI;


namespace Jalvavel.Forms.Plm.Stock
{
  partial class FormStockInventoryProcessOptions
  {
    private System.ComponentModel.IContainer components = null;
    internal SpDateTimeInput dtiDateInventory;
    internal DevComponents.DotNetBar.LabelX lblStart;
    internal DevComponents.DotNetBar.LabelX lblTreatment;
    internal DevComponents.DotNetBar.ButtonItem btnOk;
    internal DevComponents.DotNetBar.ButtonItem btnCancel;
    internal SpComboBox cbEnumTreatment;
    protected internal ErrorProvider errorProvider;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (this.components != null))
      {
        this.components.Dispose();
      }
      base.Dispose(disposing);
    }

    [System.Diagnostics.DebuggerStepThrough()]
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormStockInventoryProcessOptions));
      this.dtiDateInventory = new SpDateTimeInput();
      this.lblStart = new DevComponents.DotNetBar.LabelX();
      this.lblTreatment = new DevComponents.DotNetBar.LabelX();
      this.btnOk = new DevComponents.DotNetBar.ButtonItem();
      this.btnCancel = new DevComponents.DotNetBar.ButtonItem();
      this.cbEnumTreatment = new SpComboBox();
      this.errorProvider = new ErrorProvider(this.components);
      ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
      this.pnlPrincipal.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dtiDateInventory)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
      this.SuspendLayout();
      // 
      // stateBar
      // 
      this.stateBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnOk,
            this.btnCancel});
      this.stateBar.Location = new System.Drawing.Point(0, 180);
      this.stateBar.Size = new System.Drawing.Size(484, 42);
      // 
      // pnlPrincipal
      // 
      this.pnlPrincipal.Controls.Add(this.cbEnumTreatment);
      this.pnlPrincipal.Controls.Add(this.lblTreatment);
      this.pnlPrincipal.Controls.Add(this.dtiDateInventory);
      this.pnlPrincipal.Controls.Add(this.lblStart);
      this.pnlPrincipal.Size = new System.Drawing.Size(484, 180);
      this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
      this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
      this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Top | DevComponents.DotNetBar.eBorderSide.Right;
      this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
      this.pnlPrincipal.Style.GradientAngle = 90;
      // 
      // dtiDateInventory
      // 
      // 
      // 
      // 
      this.dtiDateInventory.BackgroundStyle.Class = "DateTimeInputBackground";
      this.dtiDateInventory.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.dtiDateInventory.ButtonDropDown.Shortcut = DevComponents.DotNetBar.eShortcut.AltDown;
      this.dtiDateInventory.ButtonDropDown.Visible = true;
      this.dtiDateInventory.CustomFormat = "dd/MM/yyyy HH:mm";
      this.dtiDateInventory.Format = DevComponents.Editors.eDateTimePickerFormat.Custom;
      this.dtiDateInventory.IsPopupCalendarOpen = false;
      this.dtiDateInventory.Location = new System.Drawing.Point(134, 64);
      // 
      // 
      // 
      this.dtiDateInventory.MonthCalendar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.dtiDateInventory.MonthCalendar.CalendarDimensions = new System.Drawing.Size(1, 1);
      this.dtiDateInventory.MonthCalendar.ClearButtonVisible = true;
      // 
      // 
      // 
      this.dtiDateInventory.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
      this.dtiDateInventory.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
      this.dtiDateInventory.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
      this.dtiDateInventory.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.dtiDateInventory.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
      this.dtiDateInventory.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
      this.dtiDateInventory.MonthCalendar.CommandsBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.dtiDateInventory.MonthCalendar.DisplayMonth = new System.DateTime(2018, 5, 1, 0, 0, 0, 0);
      this.dtiDateInventory.MonthCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
      // 
      // 
      // 
      this.dtiDateInventory.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
      this.dtiDateInventory.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
      this.dtiDateInventory.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      this.dtiDateInventory.MonthCalendar.NavigationBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.dtiDateInventory.MonthCalendar.TodayButtonVisible = true;
      this.dtiDateInventory.Name = "dtiDateInventory";
      this.dtiDateInventory.Size = new System.Drawing.Size(194, 20);
      this.dtiDateInventory.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.dtiDateInventory.TabIndex = 1;
      this.dtiDateInventory.WatermarkEnabled = false;
      // 
      // lblStart
      // 
      // 
      // 
      // 
      this.lblStart.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.lblStart.Location = new System.Drawing.Point(12, 61);
      this.lblStart.Name = "lblStart";
      this.lblStart.Size = new System.Drawing.Size(116, 23);
      this.lblStart.TabIndex = 15;
      this.lblStart.Text = "Date d'inventaire";
      // 
      // lblTreatment
      // 
      // 
      // 
      // 
      this.lblTreatment.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.lblTreatment.Location = new System.Drawing.Point(12, 23);
      this.lblTreatment.Name = "lblTreatment";
      this.lblTreatment.Size = new System.Drawing.Size(116, 23);
      this.lblTreatment.TabIndex = 17;
      this.lblTreatment.Text = "Traitement";
      // 
      // btnOk
      // 
      this.btnOk.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
      this.btnOk.Icon = ((System.Drawing.Icon)(resources.GetObject("btnOk.Icon")));
      this.btnOk.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
      this.btnOk.Name = "btnPreview";
      this.btnOk.Text = "OK";
      // 
      // btnCancel
      // 
      this.btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
      this.btnCancel.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCancel.Icon")));
      this.btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Text = "Annuler";
      // 
      // cbEnumTreatment
      // 
      this.cbEnumTreatment.DisplayMember = "Text";
      this.cbEnumTreatment.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
      this.cbEnumTreatment.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbEnumTreatment.ForeColor = System.Drawing.Color.Black;
      this.cbEnumTreatment.FormattingEnabled = true;
      this.cbEnumTreatment.ItemHeight = 15;
      this.cbEnumTreatment.Location = new System.Drawing.Point(134, 25);
      this.cbEnumTreatment.Name = "cbEnumReportType";
      this.cbEnumTreatment.Size = new System.Drawing.Size(194, 21);
      this.cbEnumTreatment.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.cbEnumTreatment.TabIndex = 0;
      // 
      // errorProvider
      // 
      this.errorProvider.ContainerControl = this;
      // 
      // FormStockInventoryProcessOptions
      // 
      this.ClientSize = new System.Drawing.Size(484, 222);
      this.DoubleBuffered = true;
      this.Name = "FormStockInventoryProcessOptions";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Mise à jour de stock";
      this.Controls.SetChildIndex(this.stateBar, 0);
      this.Controls.SetChildIndex(this.pnlPrincipal, 0);
      ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
      this.pnlPrincipal.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.dtiDateInventory)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
      this.ResumeLayout(false);
    }
  }
}
