/*
 * Options dialog that reuses the inherited panels and controls and hides the format picker. It
 * binds the CSV separator and last ID fields to ExportOptions through bsOptions, updating on every
 * property change.
 */
using System.ComponentModel;
using System.Windows.Forms;
using ElnoRa;
using Jalvavel.Forms;
using Jalvavel.Forms.Data.Link;

namespace Jalvavel.Interfaces.Evvetia.FeedbackExport
{
    public class FormExportOptions : FormBaseFeedbackExportOptions
    {
        private IContainer components;

        /// <summary>
        /// Public so the manager can replace the design-time type with a real ExportOptions object.
        /// </summary>
        public BindingSource bsOptions;


        public FormExportOptions()
        {
            InitializeComponent();
        }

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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.bsOptions = new System.Windows.Forms.BindingSource(this.components);
            this.groupPanel1.SuspendLayout();
            this.grpPanelFormat.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.iiLastId)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).BeginInit();
            this.SuspendLayout();
            // 
            // stateBar
            // 
            this.stateBar.Location = new System.Drawing.Point(0, 250);
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Size = new System.Drawing.Size(563, 250);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // bsOptions
            // 
            this.bsOptions.DataSource = typeof(Jalvavel.Interfaces.Evvetia.FeedbackExport.ExportOptions);
            // 
            // groupPanel1
            // 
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
            // 
            // grpPanelFormat
            // 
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
            // 
            // upImportUnit
            // 
            this.upImportUnit.Location = new System.Drawing.Point(284, 2);
            // 
            // lblFormat
            // 
            this.lblFormat.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblFormat.Location = new System.Drawing.Point(289, 28);
            this.lblFormat.Visible = false;
            // 
            // lblCSVSeparator
            // 
            this.lblCSVSeparator.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCSVSeparator.Location = new System.Drawing.Point(4, 29);
            // 
            // cbFormat
            // 
            this.cbFormat.Location = new System.Drawing.Point(404, 29);
            this.cbFormat.Visible = false;
            // 
            // tbCSVSeparator
            // 
            this.tbCSVSeparator.Border.Class = "TextBoxBorder";
            this.tbCSVSeparator.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbCSVSeparator.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "CSVSeparator", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbCSVSeparator.Enabled = true;
            this.tbCSVSeparator.Location = new System.Drawing.Point(110, 28);
            // 
            // iiLastId
            // 
            this.iiLastId.BackgroundStyle.Class = "";
            this.iiLastId.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiLastId.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiLastId.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsOptions, "LastID", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            // 
            // lblLastId
            // 
            this.lblLastId.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // FormExportOptions
            // 
            this.ClientSize = new System.Drawing.Size(563, 292);
            this.DoubleBuffered = true;
            this.Name = "FormExportOptions";
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).EndInit();
            this.groupPanel1.ResumeLayout(false);
            this.grpPanelFormat.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.iiLastId)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
