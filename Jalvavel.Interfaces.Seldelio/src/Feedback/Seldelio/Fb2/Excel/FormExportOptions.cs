/*
 * Shows a feedback export options window built on FormBaseFeedbackExportOptions. It binds two
 * editors to an options object through bsOptions.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using Jalvavel.Forms;
using Jalvavel.Forms.Data.Link;
namespace Jalvavel.Interfaces.Feedback.Seldelio.Fb2.Excel
{
  public class FormExportOptions : FormBaseFeedbackExportOptions
  {
    private IContainer components;
    /// <summary>
    /// The CSV separator box and the last id input are bound to this source with OnPropertyChanged,
    /// so each edit is written to the bound object right away.
    /// </summary>
    internal BindingSource bsOptions;

    public FormExportOptions() => this.InitializeComponent();

    /// <summary>
    /// Disposes the component container, which owns bsOptions, before the base dispose runs.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.bsOptions = new BindingSource(this.components);
            this.groupPanel1.SuspendLayout();
            this.grpPanelFormat.SuspendLayout();
            ((ISupportInitialize)this.iiLastId).BeginInit();
            ((ISupportInitialize)this.stateBar).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            ((ISupportInitialize)this.bsOptions).BeginInit();
            this.SuspendLayout();

            this.groupPanel1.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
            this.groupPanel1.Style.BackColorGradientAngle = 90;
            this.groupPanel1.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
            this.groupPanel1.Style.BorderBottom = eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderBottomWidth = 1;
            this.groupPanel1.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
            this.groupPanel1.Style.BorderLeft = eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderLeftWidth = 1;
            this.groupPanel1.Style.BorderRight = eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderRightWidth = 1;
            this.groupPanel1.Style.BorderTop = eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderTopWidth = 1;
            this.groupPanel1.Style.CornerDiameter = 4;
            this.groupPanel1.Style.CornerType = eCornerType.Rounded;
            this.groupPanel1.Style.TextAlignment = eStyleTextAlignment.Center;
            this.groupPanel1.Style.TextColorSchemePart = eColorSchemePart.PanelText;
            this.groupPanel1.Style.TextLineAlignment = eStyleTextAlignment.Near;
            this.groupPanel1.StyleMouseDown.CornerType = eCornerType.Square;
            this.groupPanel1.StyleMouseOver.CornerType = eCornerType.Square;

            this.grpPanelFormat.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
            this.grpPanelFormat.Style.BackColorGradientAngle = 90;
            this.grpPanelFormat.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
            this.grpPanelFormat.Style.BorderBottom = eStyleBorderType.Solid;
            this.grpPanelFormat.Style.BorderBottomWidth = 1;
            this.grpPanelFormat.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
            this.grpPanelFormat.Style.BorderLeft = eStyleBorderType.Solid;
            this.grpPanelFormat.Style.BorderLeftWidth = 1;
            this.grpPanelFormat.Style.BorderRight = eStyleBorderType.Solid;
            this.grpPanelFormat.Style.BorderRightWidth = 1;
            this.grpPanelFormat.Style.BorderTop = eStyleBorderType.Solid;
            this.grpPanelFormat.Style.BorderTopWidth = 1;
            this.grpPanelFormat.Style.CornerDiameter = 4;
            this.grpPanelFormat.Style.CornerType = eCornerType.Rounded;
            this.grpPanelFormat.Style.TextAlignment = eStyleTextAlignment.Center;
            this.grpPanelFormat.Style.TextColorSchemePart = eColorSchemePart.PanelText;
            this.grpPanelFormat.Style.TextLineAlignment = eStyleTextAlignment.Near;
            this.grpPanelFormat.StyleMouseDown.CornerType = eCornerType.Square;
            this.grpPanelFormat.StyleMouseOver.CornerType = eCornerType.Square;
            this.grpPanelFormat.Controls.SetChildIndex(this.lblCSVSeparator, 0);
            this.grpPanelFormat.Controls.SetChildIndex(this.tbCSVSeparator, 0);
            this.grpPanelFormat.Controls.SetChildIndex(this.lblFormat, 0);
            this.grpPanelFormat.Controls.SetChildIndex(this.cbFormat, 0);

            this.lblFormat.BackgroundStyle.CornerType = eCornerType.Square;

            this.lblCSVSeparator.BackgroundStyle.CornerType = eCornerType.Square;

            this.tbCSVSeparator.Border.Class = "TextBoxBorder";
            this.tbCSVSeparator.Border.CornerType = eCornerType.Square;
            this.tbCSVSeparator.DataBindings.Add(new Binding("Text", (object) this.bsOptions, "CSVSeparator", true, DataSourceUpdateMode.OnPropertyChanged));

            this.lblLastId.BackgroundStyle.CornerType = eCornerType.Square;

            this.iiLastId.BackgroundStyle.Class = "DateTimeInputBackground";
            this.iiLastId.BackgroundStyle.CornerType = eCornerType.Square;
            this.iiLastId.ButtonFreeText.Shortcut = eShortcut.F2;
            this.iiLastId.DataBindings.Add(new Binding("Value", (object) this.bsOptions, "LastProcessedFeedbackId", true, DataSourceUpdateMode.OnPropertyChanged));

            this.stateBar.Location = new Point(0, 251);
            this.pnlPrincipal.Size = new Size(563, 251);
            this.pnlPrincipal.Style.Alignment = StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
            this.pnlPrincipal.Style.Border = eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = eBorderSide.Left | eBorderSide.Right | eBorderSide.Top;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            this.ClientSize = new Size(563, 293);
            this.DoubleBuffered = true;

            this.Name = "FormExportFb1";
            this.groupPanel1.ResumeLayout(false);
            this.grpPanelFormat.ResumeLayout(false);
            ((ISupportInitialize)this.iiLastId).EndInit();
            ((ISupportInitialize)this.stateBar).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            ((ISupportInitialize)this.bsOptions).EndInit();
            this.ResumeLayout(false);
        }
    }
}
