using System.Windows.Forms;

namespace Jalvavel.Forms.Data.Link
{
    partial class FormBaseImport
    {

        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormBaseImport));
            this.btnOk = new DevComponents.DotNetBar.ButtonItem();
            this.btnCancel = new DevComponents.DotNetBar.ButtonItem();
            this.pnlPrincipal = new DevComponents.DotNetBar.PanelEx();
            this.pnlSecond = new DevComponents.DotNetBar.PanelEx();
            this.fileSelector = new ElnoRa.FileSelectorControl();
            this.barStatus = new DevComponents.DotNetBar.Bar();
            this.pnlPrincipal.SuspendLayout();
            this.pnlSecond.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barStatus)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnOk.Icon = ((System.Drawing.Icon)(resources.GetObject("btnOk.Icon")));
            this.btnOk.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnOk.Name = "btnOk";
            this.btnOk.Text = "Ok";
            // 
            // btnCancel
            // 
            this.btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnCancel.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCancel.Icon")));
            this.btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Annuler";
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlPrincipal.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.pnlPrincipal.Controls.Add(this.pnlSecond);
            this.pnlPrincipal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPrincipal.Location = new System.Drawing.Point(0, 0);
            this.pnlPrincipal.Name = "pnlPrincipal";
            this.pnlPrincipal.Size = new System.Drawing.Size(517, 242);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemBorder;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemBackground;
            this.pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemBackground2;
            this.pnlPrincipal.Style.GradientAngle = 90;
            this.pnlPrincipal.TabIndex = 9;
            // 
            // pnlSecond
            // 
            this.pnlSecond.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlSecond.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.pnlSecond.Controls.Add(this.fileSelector);
            this.pnlSecond.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSecond.Location = new System.Drawing.Point(0, 0);
            this.pnlSecond.Margin = new System.Windows.Forms.Padding(0);
            this.pnlSecond.Name = "pnlSecond";
            this.pnlSecond.Size = new System.Drawing.Size(517, 242);
            this.pnlSecond.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlSecond.Style.BackColor1.Alpha = ((byte)(0));
            this.pnlSecond.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this.pnlSecond.Style.BackColor2.Alpha = ((byte)(0));
            this.pnlSecond.Style.BackColor2.Color = System.Drawing.Color.Transparent;
            this.pnlSecond.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemBorder;
            this.pnlSecond.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.pnlSecond.Style.GradientAngle = 90;
            this.pnlSecond.TabIndex = 2;
            // 
            // fileSelector
            // 
            this.fileSelector.BackColor = System.Drawing.Color.Transparent;
            this.fileSelector.DefaultCheck = true;
            this.fileSelector.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fileSelector.Location = new System.Drawing.Point(0, 0);
            this.fileSelector.Name = "fileSelector";
            this.fileSelector.PathList = null;
            this.fileSelector.SingleFile = false;
            this.fileSelector.Size = new System.Drawing.Size(517, 242);
            this.fileSelector.TabIndex = 0;
            // 
            // barStatus
            // 
            this.barStatus.AntiAlias = true;
            this.barStatus.BarType = DevComponents.DotNetBar.eBarType.MenuBar;
            this.barStatus.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barStatus.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.barStatus.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnOk,
            this.btnCancel});
            this.barStatus.Location = new System.Drawing.Point(0, 242);
            this.barStatus.Name = "barStatus";
            this.barStatus.RoundCorners = false;
            this.barStatus.Size = new System.Drawing.Size(517, 42);
            this.barStatus.Stretch = true;
            this.barStatus.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.barStatus.TabIndex = 10;
            this.barStatus.TabStop = false;
            this.barStatus.Text = "barStatus";
            // 
            // FormBaseImport
            // 
            this.ClientSize = new System.Drawing.Size(517, 284);
            this.Controls.Add(this.pnlPrincipal);
            this.Controls.Add(this.barStatus);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(380, 250);
            this.Name = "FormBaseImport";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Import de fichiers ";
            this.pnlPrincipal.ResumeLayout(false);
            this.pnlSecond.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.barStatus)).EndInit();
            this.ResumeLayout(false);

        }

        internal DevComponents.DotNetBar.ButtonItem btnOk;
        internal DevComponents.DotNetBar.ButtonItem btnCancel;

        protected internal ElnoRa.FileSelectorControl fileSelector;
        protected internal DevComponents.DotNetBar.Bar barStatus;
        protected internal DevComponents.DotNetBar.PanelEx pnlSecond;
        internal DevComponents.DotNetBar.PanelEx pnlPrincipal;
    }
}
