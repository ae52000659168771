/*
 * A dialog that shows a BenchControl filling the inherited principal panel above the inherited
 * status bar, with a separate panel filling the form behind them; Dispose releases the designer
 * component container.
 */
using System.ComponentModel;
using ElnoRa.Graphics.Supervisor;
using ElnoRa.Graphics;
using System.Drawing;
using Jalvavel.Forms.Plm.Properties;
using DevComponents.DotNetBar;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm
{
    public class FormSupervisorBenchPreview : FormBaseDialog
    {
        IContainer components;
        internal BenchControl vptSupervisor;
        private PanelEx pnlBench;

        public FormSupervisorBenchPreview()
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

        #region Component Designer generated code

        /// <summary>
        /// Designer layout code: the SetChildIndex calls leave the principal panel frontmost and
        /// the bench panel backmost.
        /// </summary>
        void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSupervisorBenchPreview));
            this.pnlBench = new DevComponents.DotNetBar.PanelEx();
            this.vptSupervisor = new ElnoRa.Graphics.Supervisor.BenchControl();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            this.SuspendLayout();
            // 
            // stateBar
            // 
            this.stateBar.Location = new System.Drawing.Point(0, 671);
            this.stateBar.Size = new System.Drawing.Size(1201, 42);
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.vptSupervisor);
            this.pnlPrincipal.Size = new System.Drawing.Size(1201, 671);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) | DevComponents.DotNetBar.eBorderSide.Top)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // pnlBench
            // 
            this.pnlBench.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlBench.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlBench.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlBench.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBench.Location = new System.Drawing.Point(0, 0);
            this.pnlBench.Name = "pnlPrincipal";
            this.pnlBench.Size = new System.Drawing.Size(1201, 713);
            this.pnlBench.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlBench.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlBench.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlBench.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlBench.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlBench.Style.GradientAngle = 90;
            this.pnlBench.TabIndex = 0;
            // 
            // vptSupervisor
            // 
            this.vptSupervisor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vptSupervisor.Location = new System.Drawing.Point(0, 0);
            this.vptSupervisor.Margin = new System.Windows.Forms.Padding(0);
            this.vptSupervisor.Name = "vptSupervisor";
            this.vptSupervisor.Size = new System.Drawing.Size(1201, 671);
            this.vptSupervisor.TabIndex = 0;
            // 
            // FormSupervisorBenchPreview
            // 
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(1201, 713);
            this.Controls.Add(this.pnlBench);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormSupervisorBenchPreview";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Supervisor Bench Preview";
            this.Controls.SetChildIndex(this.pnlBench, 0);
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
