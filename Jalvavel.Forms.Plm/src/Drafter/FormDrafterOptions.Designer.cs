namespace Jalvavel.Forms.Plm.Drafter
{
    partial class FormDrafterOptions
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        public DevComponents.DotNetBar.ButtonItem btnOk;
        public DevComponents.DotNetBar.ButtonItem btnCancel;
        private DevComponents.DotNetBar.SuperTabControlPanel superTabControlPanel2;
        private DevComponents.DotNetBar.SuperTabControlPanel superTabControlPanel1;
        internal ElnoRa.Data.Cad.Representation2DOptionsControl ucRepresentationOptions;
        internal DevComponents.DotNetBar.SuperTabControl tabControl;
        internal DevComponents.DotNetBar.SuperTabItem stiViewOpt;
        internal DevComponents.DotNetBar.SuperTabItem stiGeneral;
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDrafterOptions));
            this.btnOk = new DevComponents.DotNetBar.ButtonItem();
            this.btnCancel = new DevComponents.DotNetBar.ButtonItem();
            this.tabControl = new DevComponents.DotNetBar.SuperTabControl();
            this.superTabControlPanel2 = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.ucRepresentationOptions = new ElnoRa.Data.Cad.Representation2DOptionsControl();
            this.stiViewOpt = new DevComponents.DotNetBar.SuperTabItem();
            this.superTabControlPanel1 = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.stiGeneral = new DevComponents.DotNetBar.SuperTabItem();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.tabControl.SuspendLayout();
            this.superTabControlPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // stateBar
            // 
            this.stateBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnOk,
            this.btnCancel});
            this.stateBar.Location = new System.Drawing.Point(0, 400);
            this.stateBar.Size = new System.Drawing.Size(599, 42);
            // 
            // btnOk
            // 
            this.btnOk.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnOk.Icon = ((System.Drawing.Icon)(resources.GetObject("btnOk.Icon")));
            this.btnOk.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnOk.Name = "btnOk";
            this.btnOk.Text = "Valider";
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
            this.pnlPrincipal.Controls.Add(this.tabControl);
            this.pnlPrincipal.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.pnlPrincipal.Size = new System.Drawing.Size(599, 400);
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
                        | DevComponents.DotNetBar.eBorderSide.Top));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            // 
            // tabControl
            // 
            // 
            // 
            // 
            // 
            // 
            // 
            this.tabControl.ControlBox.CloseBox.Name = "";
            // 
            // 
            // 
            this.tabControl.ControlBox.MenuBox.Name = "";
            this.tabControl.ControlBox.Name = "";
            this.tabControl.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.tabControl.ControlBox.MenuBox,
           this.tabControl.ControlBox.CloseBox});
            this.tabControl.Controls.Add(this.superTabControlPanel1);
            this.tabControl.Controls.Add(this.superTabControlPanel2);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.ForeColor = System.Drawing.Color.Black;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.ReorderTabsEnabled = true;
            this.tabControl.SelectedTabFont = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            this.tabControl.SelectedTabIndex = 1;
            this.tabControl.Size = new System.Drawing.Size(599, 400);
            this.tabControl.TabFont = new System.Drawing.Font("Segoe UI", 8.25F);
            this.tabControl.TabIndex = 0;
            this.tabControl.Tabs.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.stiGeneral,
            this.stiViewOpt});
            this.tabControl.Text = "superTabControl1";
            this.tabControl.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            // 
            // superTabControlPanel2
            // 
            this.superTabControlPanel2.Controls.Add(this.ucRepresentationOptions);
            this.superTabControlPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.superTabControlPanel2.Location = new System.Drawing.Point(0, 25);
            this.superTabControlPanel2.Name = "superTabControlPanel2";
            this.superTabControlPanel2.Size = new System.Drawing.Size(599, 375);
            this.superTabControlPanel2.TabIndex = 0;
            this.superTabControlPanel2.TabItem = this.stiViewOpt;
            // 
            // ucRepresentationOptions
            // 
            this.ucRepresentationOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucRepresentationOptions.Location = new System.Drawing.Point(0, 0);
            this.ucRepresentationOptions.Name = "ucRepresentationOptions";
            this.ucRepresentationOptions.PreviewOptions = null;
            this.ucRepresentationOptions.ShowSectionsColumns = false;
            this.ucRepresentationOptions.Size = new System.Drawing.Size(599, 375);
            this.ucRepresentationOptions.TabIndex = 0;
            // 
            // stiViewOpt
            // 
            this.stiViewOpt.AttachedControl = this.superTabControlPanel2;
            this.stiViewOpt.GlobalItem = false;
            this.stiViewOpt.Name = "stiMarking";
            this.stiViewOpt.Text = "Vues";
            // 
            // superTabControlPanel1
            // 
            this.superTabControlPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.superTabControlPanel1.Location = new System.Drawing.Point(0, 25);
            this.superTabControlPanel1.Name = "superTabControlPanel1";
            this.superTabControlPanel1.Size = new System.Drawing.Size(599, 375);
            this.superTabControlPanel1.TabIndex = 1;
            this.superTabControlPanel1.TabItem = this.stiGeneral;
            //
            // stiGeneral
            //
            this.stiGeneral.AttachedControl = this.superTabControlPanel1;
            this.stiGeneral.GlobalItem = false;
            this.stiGeneral.Name = "stiGeneral";
            this.stiGeneral.Text = "Général";
            // 
            // FormDrafterOptions
            // 
            this.ClientSize = new System.Drawing.Size(599, 442);
            this.DoubleBuffered = true;
            this.Name = "FormDrafterOptions";
            this.ShowInTaskbar = false;
            this.Sizable = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Options documents";
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.superTabControlPanel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
