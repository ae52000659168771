using ElnoRa;

namespace Jalvavel.Forms
{
    partial class FormBaseDialog
    {

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.stateBar = new DevComponents.DotNetBar.Bar();
            this.pnlPrincipal = new DevComponents.DotNetBar.PanelEx();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.SuspendLayout();
            // 
            // stateBar
            // 
            this.stateBar.AntiAlias = true;
            this.stateBar.BarType = DevComponents.DotNetBar.eBarType.StatusBar;
            this.stateBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.stateBar.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.stateBar.IsMaximized = false;
            this.stateBar.Location = new System.Drawing.Point(0, 126);
            this.stateBar.MaximumSize = new System.Drawing.Size(0, 42);
            this.stateBar.MinimumSize = new System.Drawing.Size(0, 42);
            this.stateBar.Name = "stateBar";
            this.stateBar.RoundCorners = false;
            this.stateBar.Size = new System.Drawing.Size(359, 42);
            this.stateBar.Stretch = true;
            this.stateBar.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            this.stateBar.TabIndex = 0;
            this.stateBar.TabStop = false;
            this.stateBar.Text = "state Bar";
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlPrincipal.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            this.pnlPrincipal.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlPrincipal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPrincipal.Location = new System.Drawing.Point(0, 0);
            this.pnlPrincipal.Name = "pnlPrincipal";
            this.pnlPrincipal.Size = new System.Drawing.Size(359, 126);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) | DevComponents.DotNetBar.eBorderSide.Top)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            this.pnlPrincipal.TabIndex = 1;
            // 
            // FormBaseDialog
            // 
            this.ClientSize = new System.Drawing.Size(359, 168);
            this.Controls.Add(this.pnlPrincipal);
            this.Controls.Add(this.stateBar);
            this.DoubleBuffered = true;
            this.KeyPreview = true;
            this.Name = "FormBaseDialog";
            this.Sizable = false;
            this.Text = "FormBaseDialog";
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.ResumeLayout(false);

        }



        #endregion
        protected DevComponents.DotNetBar.Bar stateBar;
        public DevComponents.DotNetBar.PanelEx pnlPrincipal;
    }


}
