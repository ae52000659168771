using VelviLor;

namespace Jalvavel.Forms.Plm.Analysis
{
    public partial class FormPartProductionDetail
    {
        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.Bar bar1;

        protected override void Dispose(bool disposing)
        {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPartProductionDetail));
            bar1 = new DevComponents.DotNetBar.Bar();
            btnCancel = new DevComponents.DotNetBar.ButtonItem();
            pnlPrincipal = new DevComponents.DotNetBar.PanelEx();
            projectPartProductionDetailControl = new ProjectPartProductionDetailControl();
            ((System.ComponentModel.ISupportInitialize)bar1).BeginInit();
            pnlPrincipal.SuspendLayout();
            SuspendLayout();
            // 
            // bar1
            // 
            bar1.AntiAlias = true;
            bar1.BarType = DevComponents.DotNetBar.eBarType.StatusBar;
            bar1.Dock = System.Windows.Forms.DockStyle.Bottom;
            bar1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            bar1.IsMaximized = false;
            bar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] { btnCancel});
            bar1.Location = new System.Drawing.Point(0, 452);
            bar1.Name = "bar1";
            bar1.Size = new System.Drawing.Size(936, 44);
            bar1.Stretch = true;
            bar1.TabIndex = 16;
            bar1.TabStop = false;
            bar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // btnCancel
            // 
            btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            btnCancel.Icon = (System.Drawing.Icon)resources.GetObject("btnCancel.Icon");
            btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            btnCancel.Name = "btnCancel";
            btnCancel.Text = "Fermer";
            // 
            // pnlPrincipal
            // 
            pnlPrincipal.CanvasColor = System.Drawing.SystemColors.Control;
            pnlPrincipal.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            pnlPrincipal.Controls.Add(projectPartProductionDetailControl);
            pnlPrincipal.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            pnlPrincipal.DisabledBackColor = System.Drawing.Color.Empty;
            pnlPrincipal.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlPrincipal.Location = new System.Drawing.Point(0, 0);
            pnlPrincipal.Name = "pnlPrincipal";
            pnlPrincipal.Padding = new System.Windows.Forms.Padding(10);
            pnlPrincipal.Size = new System.Drawing.Size(936, 452);
            pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            pnlPrincipal.Style.GradientAngle = 90;
            pnlPrincipal.TabIndex = 15;
            // 
            // projectPartProductionDetailControl
            // 
            projectPartProductionDetailControl.Dock = System.Windows.Forms.DockStyle.Fill;
            projectPartProductionDetailControl.Location = new System.Drawing.Point(10, 10);
            projectPartProductionDetailControl.Name = "projectPartProductionDetailControl";
            projectPartProductionDetailControl.Size = new System.Drawing.Size(916, 432);
            projectPartProductionDetailControl.TabIndex = 0;
            // 
            // FormPartProductionDetail
            // 
            ClientSize = new System.Drawing.Size(936, 496);
            Controls.Add(pnlPrincipal);
            Controls.Add(bar1);
            DoubleBuffered = true;
            Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            KeyPreview = true;
            Name = "FormPartProductionDetail";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Analyse granulaire des temps";
            ((System.ComponentModel.ISupportInitialize)bar1).EndInit();
            pnlPrincipal.ResumeLayout(false);
            ResumeLayout(false);

        }

        internal DevComponents.DotNetBar.PanelEx pnlPrincipal;
        internal DevComponents.DotNetBar.ButtonItem btnCancel;
        internal ProjectPartProductionDetailControl projectPartProductionDetailControl;


    }
}
