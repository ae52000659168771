using System.ComponentModel;
using System.Drawing;

namespace Jalvavel.Edition
{
    public partial class FormConfigGeneralReportFilter : Jalvavel.Forms.FormBaseDialog
    {
        private IContainer components;

        internal ConfigGeneralFilter reportFilterControl;

        public FormConfigGeneralReportFilter()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormConfigGeneralReportFilter));
            this.reportFilterControl = new ConfigGeneralFilter();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            this.SuspendLayout();
            // 
            // stateBar
            // 
            this.stateBar.Location = new System.Drawing.Point(0, 447);
            this.stateBar.Size = new System.Drawing.Size(846, 42);
            // 
            // reportFilterControl
            // 
            this.reportFilterControl.CancelButtonEnabled = true;
            this.reportFilterControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.reportFilterControl.Location = new System.Drawing.Point(0, 0);
            this.reportFilterControl.Name = "reportFilterControl";
            this.reportFilterControl.Size = new System.Drawing.Size(846, 447);
            this.reportFilterControl.TabIndex = 0;
            // 
            // FormConfigGeneralReportFilter
            // 
            this.ClientSize = new System.Drawing.Size(846, 489);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormConfigGeneralReportFilter";
            this.Sizable = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Paramétrage du filtre des rapports généraux";
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.reportFilterControl);
            this.pnlPrincipal.Size = new System.Drawing.Size(846, 447);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Top;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
