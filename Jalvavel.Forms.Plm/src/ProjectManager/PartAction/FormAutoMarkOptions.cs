/*
 * Lays out a dialog whose inherited main panel is filled by an options control, with OK and Cancel
 * buttons far-aligned on the inherited state bar.
 */
namespace Jalvavel.Forms.Plm.ProjectManager.PartAction
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;

    /// <summary>
    /// Layout only; the manager class wires the buttons and key handling and decides when the
    /// dialog closes.
    /// </summary>
    public class FormAutoMarkOptions : Jalvavel.Forms.FormBaseDialog
    {
        private System.ComponentModel.IContainer components;

        internal AutoMarkOptionsControl autoMarkOptionsControl1;
        internal DevComponents.DotNetBar.ButtonItem btnOk;
        internal DevComponents.DotNetBar.ButtonItem btnCancel;

        public FormAutoMarkOptions()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The designer container is released only on explicit disposal, before the base dialog
        /// cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Heights add up: the 600-high panel plus the 42-high state bar placed at y 600 give the
        /// 642 client height.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAutoMarkOptions));
            this.autoMarkOptionsControl1 = new AutoMarkOptionsControl();
            this.btnOk = new DevComponents.DotNetBar.ButtonItem();
            this.btnCancel = new DevComponents.DotNetBar.ButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.autoMarkOptionsControl1);
            this.pnlPrincipal.Size = new System.Drawing.Size(737, 600);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.Etched;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) | DevComponents.DotNetBar.eBorderSide.Top)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // AutoMarkOptionsControl1
            // 
            this.autoMarkOptionsControl1.AutoMarkOptionsBindable = aps.aicm(340779);
            this.autoMarkOptionsControl1.BackColor = System.Drawing.Color.Transparent;
            this.autoMarkOptionsControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.autoMarkOptionsControl1.Location = new System.Drawing.Point(0, 0);
            this.autoMarkOptionsControl1.Name = aps.aicm(341185);
            this.autoMarkOptionsControl1.Size = new System.Drawing.Size(737, 600);
            this.autoMarkOptionsControl1.TabIndex = 0;
            // 
            // btnOk
            // 
            this.btnOk.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnOk.Icon = ((System.Drawing.Icon)(resources.GetObject(aps.aicm(343858))));
            this.btnOk.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnOk.Name = aps.aicm(343354);
            this.btnOk.Text = aps.aicm(340977);
            // 
            // btnCancel
            // 
            this.btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnCancel.Icon = ((System.Drawing.Icon)(resources.GetObject(aps.aicm(340988))));
            this.btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnCancel.Name = aps.aicm(341209);
            this.btnCancel.Text = aps.aicm(340771);
            // 
            // stateBar
            // 
            this.stateBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnOk,
            this.btnCancel});
            this.stateBar.Location = new System.Drawing.Point(0, 600);
            this.stateBar.Size = new System.Drawing.Size(737, 42);
            // 
            // FormAutoMarkOptions
            // 
            this.ClientSize = new System.Drawing.Size(737, 642);
            this.DoubleBuffered = true;
            this.HelpId = 176;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject(aps.aicm(341134))));
            this.Name = aps.aicm(341229);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = aps.aicm(340892);
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
