/*
 * Provides the options dialog layout on controls inherited from the base form. It binds the
 * separator text box and the last-id input to bsOptions, so edits reach the bound options object
 * on each property change.
 */
namespace Jalvavel.Interfaces.Feedback.Seldelio.Fb3.Excel.Export
{
	using ValvoNia.Base;
	using ValvoNia.Base.Enums;
	using ValvoNia.Base.Xls;
	using Forms;
	using Forms.Data.Link;
	using System.ComponentModel;
	using System.Windows.Forms;

	public class FormExportOptions : FormBaseFeedbackExportOptions
	{
		private IContainer components;

		internal BindingSource bsOptions;

		public FormExportOptions()
		{
			this.InitializeComponent();
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent()
		{
			this.components = new Container();
			this.bsOptions = new BindingSource(this.components);
			((Control)(this.groupPanel1)).SuspendLayout();
			((Control)(this.grpPanelFormat)).SuspendLayout();
			((ISupportInitialize)(this.iiLastId)).BeginInit();

			((ISupportInitialize)(this.stateBar)).BeginInit();
			this.pnlPrincipal.SuspendLayout();
			((ISupportInitialize)(this.bsOptions)).BeginInit();
			this.SuspendLayout();

			this.stateBar.Location = new System.Drawing.Point(0, 251);
			((Control)(this.pnlPrincipal)).Size = new System.Drawing.Size(563, 251);
			this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.pnlPrincipal.Style.GradientAngle = 90;
			this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Top;
			this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.pnlPrincipal.Style.GradientAngle = 90;

			this.groupPanel1.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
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
			this.groupPanel1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.groupPanel1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;

			this.grpPanelFormat.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.grpPanelFormat.Style.BackColorGradientAngle = 90;
			this.grpPanelFormat.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.grpPanelFormat.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpPanelFormat.Style.BorderBottomWidth = 1;
			this.grpPanelFormat.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.grpPanelFormat.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpPanelFormat.Style.BorderLeftWidth = 1;
			this.grpPanelFormat.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpPanelFormat.Style.BorderRightWidth = 1;
			this.grpPanelFormat.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpPanelFormat.Style.BorderTopWidth = 1;
			this.grpPanelFormat.Style.CornerDiameter = 4;
			this.grpPanelFormat.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.grpPanelFormat.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
			this.grpPanelFormat.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.grpPanelFormat.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			this.grpPanelFormat.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.grpPanelFormat.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			
			this.grpPanelFormat.Controls.SetChildIndex(this.lblCSVSeparator, 0);
			this.grpPanelFormat.Controls.SetChildIndex(this.tbCSVSeparator, 0);
			this.grpPanelFormat.Controls.SetChildIndex(this.lblFormat, 0);
			this.grpPanelFormat.Controls.SetChildIndex(this.cbFormat, 0);
			this.lblFormat.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblCSVSeparator.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;

			this.tbCSVSeparator.Border.Class = "TextBoxBorder";
			this.tbCSVSeparator.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.tbCSVSeparator.DataBindings.Add(new Binding("Text", this.bsOptions, "CSVSeparator", true, DataSourceUpdateMode.OnPropertyChanged));

			this.lblLastId.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;

			this.iiLastId.BackgroundStyle.Class = "TextBoxBorder";
			this.iiLastId.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.iiLastId.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			this.iiLastId.DataBindings.Add(new Binding("Value", this.bsOptions, "LastProcessedFeedbackId", true, DataSourceUpdateMode.OnPropertyChanged));

			this.ClientSize = new System.Drawing.Size(563, 293);
			this.DoubleBuffered = true;
			this.Name = "FormExportOptions";
			((Control)(this.groupPanel1)).ResumeLayout(false);
			((Control)(this.grpPanelFormat)).ResumeLayout(false);
			((ISupportInitialize)(this.iiLastId)).EndInit();
			((ISupportInitialize)(this.stateBar)).EndInit();
			((Control)(this.pnlPrincipal)).ResumeLayout(false);
			((ISupportInitialize)(this.bsOptions)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
