/*
 * Dialog laid out in the designer, with labelled Bloc and Coulé text fields that force upper case
 * and a path box that is hidden and disabled, all placed in the base dialog's main panel. Each
 * field binds through bsOptions to the Bloc, Cast or Path2 property of ExportOptions. Values only
 * flow once a caller gives bsOptions an instance.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using ElnoRa;
using ValvoNia.UI;
using Jalvavel.Forms;
using Jalvavel.Forms.Data.Link;
using Jalvavel.Processes.Base;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Jalvavel.Interfaces.WA.PlateNesting.Export
{
  public class FormExportOptions : FormBaseExportOptions
  {
    private IContainer components = (IContainer) null;
    public BindingSource bsOptions;
    internal PathTextBox tbExportPath2;
    internal SpTextBox tbBloc;
    internal LabelX lblBloc;
    internal SpTextBox tbCast;
    internal LabelX lblCast;

    public FormExportOptions()
    {
      this.InitializeComponent();
    }

    /// <summary>
    /// Frees the designer components only on an explicit Dispose, not from the finalizer.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.bsOptions = new BindingSource();
      this.tbBloc = new SpTextBox();
      this.tbCast = new SpTextBox();
      this.lblBloc = new LabelX();
      this.lblCast = new LabelX();
      this.tbExportPath2 = new PathTextBox();
      ((ISupportInitialize) this.stateBar).BeginInit();
      ((Control) ((FormBaseDialog) this).pnlPrincipal).SuspendLayout();
      ((ISupportInitialize) this.bsOptions).BeginInit();
      ((Control) this).SuspendLayout();
      this.bsOptions.DataSource = (object) typeof (ExportOptions);
      this.stateBar.Location = new Point(0, 144);
      this.stateBar.Size = new Size(468, 42);
      ((Control) ((FormBaseDialog) this).pnlPrincipal).Controls.Add((Control) this.lblCast);
      ((Control) ((FormBaseDialog) this).pnlPrincipal).Controls.Add((Control) this.lblBloc);
      ((Control) ((FormBaseDialog) this).pnlPrincipal).Controls.Add((Control) this.tbCast);
      ((Control) ((FormBaseDialog) this).pnlPrincipal).Controls.Add((Control) this.tbBloc);
      ((Control) ((FormBaseDialog) this).pnlPrincipal).Controls.Add((Control) this.tbExportPath2);
      ((Control) ((FormBaseDialog) this).pnlPrincipal).Size = new Size(468, 144);
      ((FormBaseDialog) this).pnlPrincipal.Style.Alignment = StringAlignment.Center;
      ((FormBaseDialog) this).pnlPrincipal.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
      ((FormBaseDialog) this).pnlPrincipal.Style.Border = eBorderType.SingleLine;
      ((FormBaseDialog) this).pnlPrincipal.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
      ((FormBaseDialog) this).pnlPrincipal.Style.BorderSide = eBorderSide.Left | eBorderSide.Right | eBorderSide.Top;
      ((FormBaseDialog) this).pnlPrincipal.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
      ((FormBaseDialog) this).pnlPrincipal.Style.GradientAngle = 90;
      this.tbBloc.BackColor = Color.White;
      ((TextBoxX) this.tbBloc).Border.Class = "TextBoxBorder";
      ((TextBoxX) this.tbBloc).Border.CornerType = eCornerType.Square;
      this.tbBloc.CharacterCasing = CharacterCasing.Upper;
      this.tbBloc.DataBindings.Add(new Binding("Text", (object) this.bsOptions, "Bloc", true));
      ((TextBoxX) this.tbBloc).DisabledBackColor = Color.White;
      this.tbBloc.ForeColor = Color.Black;
      this.tbBloc.Location = new Point(94, 30);
      this.tbBloc.Name = "tbBloc";
      ((TextBoxX) this.tbBloc).PreventEnterBeep = true;
      this.tbBloc.Size = new Size(100, 20);
      this.tbBloc.TabIndex = 5;
      this.tbCast.BackColor = Color.White;
      ((TextBoxX) this.tbCast).Border.Class = "TextBoxBorder";
      ((TextBoxX) this.tbCast).Border.CornerType = eCornerType.Square;
      this.tbCast.CharacterCasing = CharacterCasing.Upper;
      this.tbCast.DataBindings.Add(new Binding("Text", (object) this.bsOptions, "Cast", true));
      ((TextBoxX) this.tbCast).DisabledBackColor = Color.White;
      this.tbCast.ForeColor = Color.Black;
      this.tbCast.Location = new Point(94, 73);
      this.tbCast.Name = "tbCast";
      ((TextBoxX) this.tbCast).PreventEnterBeep = true;
      this.tbCast.Size = new Size(230, 20);
      this.tbCast.TabIndex = 6;
      this.lblBloc.BackgroundStyle.CornerType = eCornerType.Square;
      this.lblBloc.Location = new Point(13, 27);
      this.lblBloc.Name = "lblBloc";
      this.lblBloc.Size = new Size(75, 23);
      this.lblBloc.TabIndex = 7;
      this.lblBloc.Text = "Bloc";
      this.lblCast.BackgroundStyle.CornerType = eCornerType.Square;
      this.lblCast.Location = new Point(13, 70);
      this.lblCast.Name = "lblCast";
      this.lblCast.Size = new Size(75, 23);
      this.lblCast.TabIndex = 8;
      this.lblCast.Text = "Coulé";
      this.tbExportPath2.BackgroundStyle.Class = "TextBoxBorder";
      this.tbExportPath2.BackgroundStyle.CornerType = eCornerType.Square;
      this.tbExportPath2.DataBindings.Add(new Binding("Text", (object) this.bsOptions, "Path2", true));
      this.tbExportPath2.Enabled = false;
      this.tbExportPath2.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
      this.tbExportPath2.ForeColor = SystemColors.ControlText;
      this.tbExportPath2.Location = new Point(13, 111);
      this.tbExportPath2.MandatoryField = false;
      this.tbExportPath2.Name = "tbExportPath";
      this.tbExportPath2.ShowNewFolderButton = false;
      this.tbExportPath2.Size = new Size(444, 20);
      this.tbExportPath2.SupportFilterExtension = true;
      this.tbExportPath2.TabIndex = 2;
      this.tbExportPath2.Text = "";
      this.tbExportPath2.Visible = false;
      ((Form) this).ClientSize = new Size(468, 186);
      ((Control) this).Name = "FormExportOptions";
      this.ShowInTaskbar = false;
      ((Control) this).Controls.SetChildIndex((Control) this.stateBar, 0);
      ((Control) this).Controls.SetChildIndex((Control) ((FormBaseDialog) this).pnlPrincipal, 0);
      ((ISupportInitialize) this.stateBar).EndInit();
      ((Control) ((FormBaseDialog) this).pnlPrincipal).ResumeLayout(false);
      ((ISupportInitialize) this.bsOptions).EndInit();
      ((Control) this).ResumeLayout(false);
    }
  }
}
