namespace Jalvavel.Interfaces.Solvivan.StockImport
{
  partial class FormStockImportOptions
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose( bool disposing )
    {
      if (disposing) {
        if (components != null)
          components.Dispose();
      }
      base.Dispose(disposing);
    }

    internal System.Windows.Forms.BindingSource stockImportOptionsBindingSource;
    internal DevComponents.DotNetBar.Controls.CheckBoxX chkMaxWdt;
    internal DevComponents.DotNetBar.Controls.CheckBoxX chkMaxLen;
    internal ValvoNia.UI.SpComboBox cbComType;
    internal ValvoNia.UI.SpTextBox tbPath;
    internal DevComponents.DotNetBar.LabelX lblPortNum;
    internal DevComponents.DotNetBar.LabelX lblPcName;
    internal ElnoRa.SpIntegerInput iiPortNum;
    internal ValvoNia.UI.SpTextBox tbPcName;
    internal DevComponents.DotNetBar.LabelX lblEntryPointInp;
    internal ValvoNia.UI.SpTextBox tbEntryPointInp;
    internal DevComponents.DotNetBar.LabelX lblComType;
    internal DevComponents.DotNetBar.ButtonX btnSelPath;
    internal DevComponents.DotNetBar.LabelX lblPath;
    internal DevComponents.DotNetBar.LabelX lblPlate;
    internal ValvoNia.UI.SpTextBox tbPlate;
    internal DevComponents.DotNetBar.ButtonX btnValidate;

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormStockImportOptions));
      this.tbEntryPointInp = new ValvoNia.UI.SpTextBox();
      this.lblPath = new DevComponents.DotNetBar.LabelX();
      this.tbPath = new ValvoNia.UI.SpTextBox();
      this.btnSelPath = new DevComponents.DotNetBar.ButtonX();
      this.lblComType = new DevComponents.DotNetBar.LabelX();
      this.cbComType = new ValvoNia.UI.SpComboBox();
      this.lblPlate = new DevComponents.DotNetBar.LabelX();
      this.tbPlate = new ValvoNia.UI.SpTextBox();
      this.btnValidate = new DevComponents.DotNetBar.ButtonX();
      this.tbPcName = new ValvoNia.UI.SpTextBox();
      this.stockImportOptionsBindingSource = new System.Windows.Forms.BindingSource(this.components);
      this.iiPortNum = new ElnoRa.SpIntegerInput();
      this.lblPcName = new DevComponents.DotNetBar.LabelX();
      this.lblPortNum = new DevComponents.DotNetBar.LabelX();
      this.chkMaxLen = new DevComponents.DotNetBar.Controls.CheckBoxX();
      this.chkMaxWdt = new DevComponents.DotNetBar.Controls.CheckBoxX();
      this.lblEntryPointInp = new DevComponents.DotNetBar.LabelX();
      ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
      this.pnlPrincipal.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.stockImportOptionsBindingSource)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.iiPortNum)).BeginInit();
      this.SuspendLayout();
      // 
      // stateBar
      // 
      this.stateBar.Location = new System.Drawing.Point(0, 249);
      this.stateBar.Size = new System.Drawing.Size(345, 42);
      // 
      // pnlPrincipal
      // 
      this.pnlPrincipal.Controls.Add(this.btnValidate);
      this.pnlPrincipal.Controls.Add(this.lblPlate);
      this.pnlPrincipal.Controls.Add(this.tbPlate);
      this.pnlPrincipal.Controls.Add(this.cbComType);
      this.pnlPrincipal.Controls.Add(this.lblComType);
      this.pnlPrincipal.Controls.Add(this.btnSelPath);
      this.pnlPrincipal.Controls.Add(this.lblPath);
      this.pnlPrincipal.Controls.Add(this.tbPath);
      this.pnlPrincipal.Controls.Add(this.lblEntryPointInp);
      this.pnlPrincipal.Controls.Add(this.tbEntryPointInp);
      this.pnlPrincipal.Controls.Add(this.chkMaxWdt);
      this.pnlPrincipal.Controls.Add(this.chkMaxLen);
      this.pnlPrincipal.Controls.Add(this.lblPortNum);
      this.pnlPrincipal.Controls.Add(this.lblPcName);
      this.pnlPrincipal.Controls.Add(this.iiPortNum);
      this.pnlPrincipal.Controls.Add(this.tbPcName);
      this.pnlPrincipal.Size = new System.Drawing.Size(345, 249);
      this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
      this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
      this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Top;
      this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
      this.pnlPrincipal.Style.GradientAngle = 90;
      // 
      // tbEntryPointInp
      // 
      this.tbEntryPointInp.Border.Class = "TextBoxBorder";
      this.tbEntryPointInp.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.tbEntryPointInp.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.stockImportOptionsBindingSource, "НазначениеПутей", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      this.tbEntryPointInp.DisabledBackColor = System.Drawing.Color.White;
      this.tbEntryPointInp.FocusHighlightColor = System.Drawing.SystemColors.Window;
      this.tbEntryPointInp.FocusHighlightEnabled = true;
      this.tbEntryPointInp.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
        0);
      this.tbEntryPointInp.Location = new System.Drawing.Point(123, 100);
      this.tbEntryPointInp.Name = "tbEntryPointInp";
      this.tbEntryPointInp.PreventEnterBeep = true;
      this.tbEntryPointInp.Size = new System.Drawing.Size(211, 20);
      this.tbEntryPointInp.TabIndex = 7;
      // 
      // lblPath
      // 
      this.lblPath.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.lblPath.Location = new System.Drawing.Point(13, 130);
      this.lblPath.Name = "lblPath";
      this.lblPath.Size = new System.Drawing.Size(75, 23);
      this.lblPath.TabIndex = 8;
      this.lblPath.Text = "Путь:";
      // 
      // tbPath
      // 
      this.tbPath.Border.Class = "TextBoxBorder";
      this.tbPath.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.tbPath.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.stockImportOptionsBindingSource, "Путь", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      this.tbPath.DisabledBackColor = System.Drawing.Color.White;
      this.tbPath.FocusHighlightColor = System.Drawing.SystemColors.Window;
      this.tbPath.FocusHighlightEnabled = true;
      this.tbPath.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
        0);
      this.tbPath.Location = new System.Drawing.Point(123, 133);
      this.tbPath.Name = "tbPath";
      this.tbPath.PreventEnterBeep = true;
      this.tbPath.Size = new System.Drawing.Size(178, 20);
      this.tbPath.TabIndex = 9;
      // 
      // btnSelPath
      // 
      this.btnSelPath.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      this.btnSelPath.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
      this.btnSelPath.Location = new System.Drawing.Point(307, 133);
      this.btnSelPath.Name = "btnSelPath";
      this.btnSelPath.Size = new System.Drawing.Size(26, 20);
      this.btnSelPath.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.btnSelPath.TabIndex = 10;
      this.btnSelPath.Text = "...";
      // 
      // lblComType
      // 
      this.lblComType.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.lblComType.Location = new System.Drawing.Point(12, 12);
      this.lblComType.Name = "lblComType";
      this.lblComType.Size = new System.Drawing.Size(112, 23);
      this.lblComType.TabIndex = 0;
      this.lblComType.Text = "Тип соединения:";
      // 
      // cbComType
      // 
      this.cbComType.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.stockImportOptionsBindingSource, "ТипСоединения", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      this.cbComType.DisplayMember = "Text";
      this.cbComType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
      this.cbComType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbComType.ForeColor = System.Drawing.Color.Black;
      this.cbComType.FormattingEnabled = true;
      this.cbComType.ItemHeight = 15;
      this.cbComType.Location = new System.Drawing.Point(123, 13);
      this.cbComType.Name = "cbComType";
      this.cbComType.Size = new System.Drawing.Size(210, 21);
      this.cbComType.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.cbComType.TabIndex = 1;
      // 
      // lblPlate
      // 
      this.lblPlate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.lblPlate.Location = new System.Drawing.Point(13, 217);
      this.lblPlate.Name = "lblPlate";
      this.lblPlate.Size = new System.Drawing.Size(75, 23);
      this.lblPlate.TabIndex = 13;
      this.lblPlate.Text = "Плита:";
      // 
      // tbPlate
      // 
      this.tbPlate.Border.Class = "TextBoxBorder";
      this.tbPlate.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.tbPlate.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.stockImportOptionsBindingSource, "Плита", true,
        System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      this.tbPlate.DisabledBackColor = System.Drawing.Color.White;
      this.tbPlate.FocusHighlightColor = System.Drawing.SystemColors.Window;
      this.tbPlate.FocusHighlightEnabled = true;
      this.tbPlate.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
        0);
      this.tbPlate.Location = new System.Drawing.Point(123, 217);
      this.tbPlate.Name = "tbPlate";
      this.tbPlate.PreventEnterBeep = true;
      this.tbPlate.Size = new System.Drawing.Size(100, 20);
      this.tbPlate.TabIndex = 14;
      this.tbPlate.ToUpper = true;
      // 
      // btnValidate
      // 
      this.btnValidate.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      this.btnValidate.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
      this.btnValidate.Location = new System.Drawing.Point(243, 74);
      this.btnValidate.Name = "btnValidate";
      this.btnValidate.Size = new System.Drawing.Size(90, 20);
      this.btnValidate.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.btnValidate.TabIndex = 15;
      this.btnValidate.Text = "Тестирование";
      // 
      // tbPcName
      // 
      this.tbPcName.Border.Class = "TextBoxBorder";
      this.tbPcName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.tbPcName.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.stockImportOptionsBindingSource, "ИмяКонрсуса", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      this.tbPcName.DisabledBackColor = System.Drawing.Color.White;
      this.tbPcName.FocusHighlightColor = System.Drawing.SystemColors.Window;
      this.tbPcName.FocusHighlightEnabled = true;
      this.tbPcName.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
        0);
      this.tbPcName.Location = new System.Drawing.Point(123, 48);
      this.tbPcName.Name = "tbPcName";
      this.tbPcName.PreventEnterBeep = true;
      this.tbPcName.Size = new System.Drawing.Size(100, 20);
      this.tbPcName.TabIndex = 3;
      // 
      // stockImportOptionsBindingSource
      // 
      this.stockImportOptionsBindingSource.DataSource = typeof(StockImportOptions);
      // 
      // iiPortNum
      // 
      this.iiPortNum.BackgroundStyle.Class = "DateTimeInputBackground";
      this.iiPortNum.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.iiPortNum.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
      this.iiPortNum.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.stockImportOptionsBindingSource, "ПортПЛК", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      this.iiPortNum.Location = new System.Drawing.Point(123, 74);
      this.iiPortNum.LockUpdateCheckedObject = true;
      this.iiPortNum.MaxValue = 65535;
      this.iiPortNum.MinValue = 1;
      this.iiPortNum.Name = "iiPortNum";
      this.iiPortNum.ShowUpDown = true;
      this.iiPortNum.Size = new System.Drawing.Size(100, 20);
      this.iiPortNum.TabIndex = 5;
      this.iiPortNum.Value = 1;
      // 
      // lblPcName
      // 
      this.lblPcName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.lblPcName.Location = new System.Drawing.Point(13, 45);
      this.lblPcName.Name = "lblPcName";
      this.lblPcName.Size = new System.Drawing.Size(75, 23);
      this.lblPcName.TabIndex = 2;
      this.lblPcName.Text = "Имя ПЛК:";
      // 
      // lblPortNum
      // 
      this.lblPortNum.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.lblPortNum.Location = new System.Drawing.Point(12, 74);
      this.lblPortNum.Name = "lblPortNum";
      this.lblPortNum.Size = new System.Drawing.Size(75, 23);
      this.lblPortNum.TabIndex = 4;
      this.lblPortNum.Text = "Порт ПЛК:";
      // 
      // chkMaxLen
      // 
      this.chkMaxLen.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.chkMaxLen.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.stockImportOptionsBindingSource, "ХлыстПоДлине", true));
      this.chkMaxLen.Location = new System.Drawing.Point(13, 162);
      this.chkMaxLen.Name = "chkMaxLen";
      this.chkMaxLen.Size = new System.Drawing.Size(293, 23);
      this.chkMaxLen.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.chkMaxLen.TabIndex = 11;
      this.chkMaxLen.Text = "На максимальной длине";
      // 
      // chkMaxWdt
      // 
      this.chkMaxWdt.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.chkMaxWdt.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.stockImportOptionsBindingSource, "ХлыстПоШирине", true));
      this.chkMaxWdt.Location = new System.Drawing.Point(13, 191);
      this.chkMaxWdt.Name = "chkMaxWdt";
      this.chkMaxWdt.Size = new System.Drawing.Size(293, 23);
      this.chkMaxWdt.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.chkMaxWdt.TabIndex = 12;
      this.chkMaxWdt.Text = "На максимальной ширине";
      // 
      // lblEntryPointInp
      // 
      this.lblEntryPointInp.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.lblEntryPointInp.Location = new System.Drawing.Point(13, 97);
      this.lblEntryPointInp.Name = "lblEntryPointInp";
      this.lblEntryPointInp.Size = new System.Drawing.Size(75, 23);
      this.lblEntryPointInp.TabIndex = 6;
      this.lblEntryPointInp.Text = "Вх. точка:";
      // 
      // FormStockImportOptions
      // 
      this.ClientSize = new System.Drawing.Size(345, 291);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.Name = "FormStockImportOptions";
      this.Text = "ФормаСтокИмпортНастройки";
      this.Controls.SetChildIndex(this.stateBar, 0);
      this.Controls.SetChildIndex(this.pnlPrincipal, 0);
      ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
      this.pnlPrincipal.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.stockImportOptionsBindingSource)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.iiPortNum)).EndInit();
      this.ResumeLayout(false);

    }

    #endregion
  }
}
