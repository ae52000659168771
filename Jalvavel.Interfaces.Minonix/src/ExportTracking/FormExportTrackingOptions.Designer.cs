using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using ValvoNia.UI;
using Jalvavel.Forms.Data.Link;

namespace Jalvavel.Interfaces.Minonix.ExportTracking
{
    public partial class FormExportTrackingOptions : FormBaseImportOptions
    {
        private IContainer components;
        internal BindingSource bsOptions;
        private GroupPanel grpPnl2;
        internal LabelX labelX2;
        internal SpTextBox tbNesting;

        public FormExportTrackingOptions()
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
            this.grpPnl2 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.tbNesting = new ValvoNia.UI.SpTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).BeginInit();
            this.grpPnl2.SuspendLayout();
            this.SuspendLayout();
            // 
            // stateBar
            // 
            this.stateBar.Location = new System.Drawing.Point(0, 140);
            this.stateBar.Size = new System.Drawing.Size(563, 42);
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.grpPnl2);
            this.pnlPrincipal.Size = new System.Drawing.Size(563, 140);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Top;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // bsOptions
            // 
            this.bsOptions.DataSource = typeof(Jalvavel.Interfaces.Minonix.ExportTracking.ExportTrackingOptions);
            // 
            // grpPnl2
            // 
            this.grpPnl2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.grpPnl2.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpPnl2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.grpPnl2.Controls.Add(this.labelX2);
            this.grpPnl2.Controls.Add(this.tbNesting);
            this.grpPnl2.DisabledBackColor = System.Drawing.Color.Empty;
            this.grpPnl2.Location = new System.Drawing.Point(12, 12);
            this.grpPnl2.Name = "grpPnl2";
            this.grpPnl2.Size = new System.Drawing.Size(200, 60);
            // 
            // 
            // 
            this.grpPnl2.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpPnl2.Style.BackColorGradientAngle = 90;
            this.grpPnl2.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpPnl2.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPnl2.Style.BorderBottomWidth = 1;
            this.grpPnl2.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpPnl2.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPnl2.Style.BorderLeftWidth = 1;
            this.grpPnl2.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPnl2.Style.BorderRightWidth = 1;
            this.grpPnl2.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPnl2.Style.BorderTopWidth = 1;
            this.grpPnl2.Style.CornerDiameter = 4;
            this.grpPnl2.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpPnl2.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpPnl2.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpPnl2.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.grpPnl2.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.grpPnl2.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpPnl2.TabIndex = 7;
            this.grpPnl2.Text = "Subcontracting Company";
            // 
            // labelX2
            // 
            // 
            // 
            // 
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.Location = new System.Drawing.Point(3, 3);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(75, 23);
            this.labelX2.TabIndex = 0;
            this.labelX2.Text = "Name";
            // 
            // tbNesting
            // 
            this.tbNesting.Border.Class = "TextBoxBorder";
            this.tbNesting.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbNesting.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "LastProcessedFeedbackId", true));
            this.tbNesting.DisabledBackColor = System.Drawing.Color.White;
            this.tbNesting.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbNesting.FocusHighlightEnabled = true;
            this.tbNesting.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbNesting.Location = new System.Drawing.Point(91, 6);
            this.tbNesting.Name = "tbNesting";
            this.tbNesting.PreventEnterBeep = true;
            this.tbNesting.Size = new System.Drawing.Size(100, 20);
            this.tbNesting.TabIndex = 1;
            // 
            // FormExportTrackingOptions
            // 
            this.ClientSize = new System.Drawing.Size(563, 182);
            this.Name = "FormExportTrackingOptions";
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).EndInit();
            this.grpPnl2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
