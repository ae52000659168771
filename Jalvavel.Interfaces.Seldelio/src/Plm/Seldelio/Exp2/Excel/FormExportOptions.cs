/*
 * Extends the base options dialog with a format combo box, a one-character CSV separator box and a
 * hidden unit picker. The separator and unit are bound through bsOptions, which is typed here as
 * ExportOptions. The manager later supplies the real options object and fills the format list.
 */
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ElnoRa;
using Jalvavel.Forms.Data.Link;

namespace Jalvavel.Interfaces.Plm.Seldelio.Exp2.Excel
{
  public class FormExportOptions :
      Forms.Data.Link.FormBaseExportOptions
  {
    System.ComponentModel.IContainer components;
    internal UnitPicker upImportUnit;
    LabelX lblFormat;
    LabelX lblCSVSeparator;
    internal SpComboBox cbFormat;
    internal SPTextBox tbCSVSeparator;
    internal BindingSource bsOptions;

    public FormExportOptions()
    {
      InitializeComponent();
    }
    protected override void Dispose(bool disposing)
    {
      if (disposing)
        if (components != null)
          components.Dispose();
      base.Dispose(disposing);
    }
    void InitializeComponent()
    {
      components = new System.ComponentModel.Container();
      this.bsOptions = new BindingSource(this.components);
      this.lblCSVSeparator = new LabelX();
      this.tbCSVSeparator = new ElnoRa.SPTextBox();
      this.lblFormat = new LabelX();
      this.cbFormat = new ElnoRa.SpComboBox();
      this.upImportUnit = new ElnoRa.UnitPicker();
      ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
      this.pnlPrincipal.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).BeginInit();
      this.SuspendLayout();

      this.pnlPrincipal.Controls.Add(this.lblCSVSeparator);
      this.pnlPrincipal.Controls.Add(this.tbCSVSeparator);
      this.pnlPrincipal.Controls.Add(this.lblFormat);
      this.pnlPrincipal.Controls.Add(this.cbFormat);


      this.stateBar.Location = new System.Drawing.Point(0, 247);
      this.stateBar.Size = new System.Drawing.Size(610, 42);
      this.pnlPrincipal.Controls.Add(this.upImportUnit);
      this.pnlPrincipal.Size = new System.Drawing.Size(610, 247);
      this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
      this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      this.pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
      this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
      this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
            | DevComponents.DotNetBar.eBorderSide.Top)));
      this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
      this.pnlPrincipal.Style.GradientAngle = 90;
      // 
      // bsOptions
      // 
      this.bsOptions.DataSource = typeof(ExportOptions);
      // 
      // upImportUnit
      // 
      this.upImportUnit.Location = new System.Drawing.Point(348, 14);
      this.upImportUnit.MaximumSize = new System.Drawing.Size(250, 20);
      this.upImportUnit.MinimumSize = new System.Drawing.Size(250, 20);
      this.upImportUnit.Name = "upImportUnit";
      this.upImportUnit.Size = new System.Drawing.Size(250, 20);
      this.upImportUnit.SP_Type = ValvoNia.Base.Enums.MeasurementType.Getting;
      this.upImportUnit.SP_Unite = ValvoNia.Base.Enums.Unite.mm;
      this.upImportUnit.SP_UniteObject = 1;
      this.upImportUnit.TabIndex = 4;
      this.upImportUnit.Visible = false;
      this.upImportUnit.DataBindings.Add(new Binding("SP_Unite", this.bsOptions, "Unit", true, DataSourceUpdateMode.OnPropertyChanged));
      // 
      // lblFormat
      // 
      // 
      // 
      // 
      this.lblFormat.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.lblFormat.Location = new System.Drawing.Point(30, 39);
      this.lblFormat.Name = "lblFormat";
      this.lblFormat.Size = new System.Drawing.Size(100, 23);
      this.lblFormat.TabIndex = 2;
      this.lblFormat.Text = "Format";
      // 
      // lblCSVSeparator
      // 
      this.lblCSVSeparator.BackColor = System.Drawing.Color.Transparent;
      // 
      // 
      // 
      this.lblCSVSeparator.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.lblCSVSeparator.Location = new System.Drawing.Point(353, 41);
      this.lblCSVSeparator.Name = "lblCSVSeparator";
      this.lblCSVSeparator.Size = new System.Drawing.Size(90, 18);
      this.lblCSVSeparator.TabIndex = 5;
      this.lblCSVSeparator.Text = "CSV Separator";
      // 
      // cbFormat
      // 
      this.cbFormat.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
      this.cbFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbFormat.FormattingEnabled = true;
      this.cbFormat.ItemHeight = 14;
      this.cbFormat.Location = new System.Drawing.Point(145, 40);
      this.cbFormat.Name = "cbFormat";
      this.cbFormat.Size = new System.Drawing.Size(130, 20);
      this.cbFormat.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
      this.cbFormat.TabIndex = 3;
      // 
      // tbCSVSeparator
      // 
      // 
      // 
      // 
      this.tbCSVSeparator.Border.Class = "TextBoxBorder";
      this.tbCSVSeparator.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.tbCSVSeparator.DataBindings.Add(new Binding("Text", this.bsOptions, "CSVSeparator", true, DataSourceUpdateMode.OnPropertyChanged));
      this.tbCSVSeparator.Enabled = false;
      this.tbCSVSeparator.Location = new System.Drawing.Point(459, 40);
      this.tbCSVSeparator.MaxLength = 1;
      this.tbCSVSeparator.Name = "tbCSVSeparator";
      this.tbCSVSeparator.Size = new System.Drawing.Size(25, 20);
      this.tbCSVSeparator.TabIndex = 6;
      this.tbCSVSeparator.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;

      this.ClientSize = new System.Drawing.Size(610, 289);
      this.KeyPreview = true;
      this.Name = "FormExportOptions";
      this.ShowInTaskbar = false;
      ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
      this.pnlPrincipal.ResumeLayout(false);

      ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).EndInit();
      this.ResumeLayout(false);

    }
  }
}
