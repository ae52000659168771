/*
 * Builds a small dialog with two stacked, same-size choice buttons in the main panel and a cancel
 * item on the state bar; no click handlers are attached here, so the internal fields let another
 * class wire them.
 */
using System.Drawing;
using System.Windows.Forms;
using Jalvavel.Forms;

namespace Jalvavel.Interfaces.Tornetor.ProjectExport
{
    public class FormProjectExportSelect : FormBaseDialog
    {
        private System.ComponentModel.IContainer components;
        internal DevComponents.DotNetBar.ButtonItem btnCancel;
        internal DevComponents.DotNetBar.ButtonX btnOPT0;
        internal DevComponents.DotNetBar.ButtonX btnOPT1;

        public FormProjectExportSelect()
        { this.InitializeComponent(); }

        #region Methods Protected

        protected override void Dispose(bool disposing)
        {
            // Components are released only on an explicit dispose, before the base dispose runs.
            if (disposing)
            { if (this.components != null) this.components.Dispose(); }
            base.Dispose(disposing);
        }

        #endregion

        #region Methods Private

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources1 = new System.ComponentModel.ComponentResourceManager(typeof(FormProjectExportSelect));
            this.btnCancel = new DevComponents.DotNetBar.ButtonItem();
            this.btnOPT0 = new DevComponents.DotNetBar.ButtonX();
            this.btnOPT1 = new DevComponents.DotNetBar.ButtonX();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.SuspendLayout();
                        this.pnlPrincipal.Controls.Add(this.btnOPT1);
                        this.btnOPT1.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnOPT1.BackColor = Color.DarkGray;
            this.btnOPT1.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
                  this.btnOPT1.Location = new System.Drawing.Point(12, 55);
            this.btnOPT1.Name = "btnOPT1";
            this.btnOPT1.Size = new System.Drawing.Size(243, 46);
                              this.btnOPT1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnOPT1.TabIndex = 5;
            this.btnOPT1.Text = "Exporter avec tous les plans";
            this.pnlPrincipal.Controls.Add(this.btnOPT0);
                        this.btnOPT0.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnOPT0.BackColor = Color.DarkGray;
            this.btnOPT0.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
                  this.btnOPT0.Location = new System.Drawing.Point(12, 3);
            this.btnOPT0.Name = "btnOPT0";
            this.btnOPT0.Size = new System.Drawing.Size(243, 46);
                              this.btnOPT0.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnOPT0.TabIndex = 4;
            this.btnOPT0.Text = "Exporter le plan affiché";
                        this.pnlPrincipal.Size = new System.Drawing.Size(266, 108);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
                        this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Top) 
            | DevComponents.DotNetBar.eBorderSide.Right)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            this.btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
                                          this.btnCancel.Icon = ((System.Drawing.Icon)(resources1.GetObject("btnCancel.Icon")));
            this.btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Annuler";
                        this.stateBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnCancel});
            this.stateBar.Location = new System.Drawing.Point(0, 108);
            this.stateBar.Size = new System.Drawing.Size(266, 42);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Sélection";
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            this.ClientSize = new System.Drawing.Size(266, 150);
            this.DoubleBuffered = true;
            this.Name = "FormProjectExportSelect";
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
