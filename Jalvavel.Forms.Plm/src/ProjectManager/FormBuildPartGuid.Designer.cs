namespace Jalvavel.Forms.Plm.ProjectManager
{
    partial class FormBuildPartGuid
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {            
            if (disposing)
            {
                if(components != null)
                    components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormBuildPartGuid));
            this.chblFinishedPart = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.btnOk = new DevComponents.DotNetBar.ButtonItem();
            this.btnCancel = new DevComponents.DotNetBar.ButtonItem();
            this.lblMasterPart = new DevComponents.DotNetBar.LabelX();
            this.chk = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lblTitle = new DevComponents.DotNetBar.LabelX();
            this.lblOtherPart = new DevComponents.DotNetBar.LabelX();
            this.chbMasterPart = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.bsOptions = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).BeginInit();
            this.SuspendLayout();
            // 
            // stateBar
            // 
            this.stateBar.Size = new System.Drawing.Size(246, 42);
            this.stateBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnOk,
            this.btnCancel});
            // 
            // pnlPrincipal
            // 
            // 
            // 
            // 
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Top | DevComponents.DotNetBar.eBorderSide.Right;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            this.pnlPrincipal.Controls.Add(this.chk);
            this.pnlPrincipal.Controls.Add(this.chblFinishedPart);
            this.pnlPrincipal.Controls.Add(this.chbMasterPart);
            this.pnlPrincipal.Controls.Add(this.lblOtherPart);
            this.pnlPrincipal.Controls.Add(this.lblTitle);
            this.pnlPrincipal.Controls.Add(this.lblMasterPart);
            this.pnlPrincipal.Size = new System.Drawing.Size(246, 126);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            // 
            // btnOk
            // 
            this.btnOk.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnOk.Icon = ((System.Drawing.Icon)(resources.GetObject("btnOk.Icon")));
            this.btnOk.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnOk.Name = "btnOk";
            this.btnOk.Text = "&Ok";
            // 
            // btnCancel
            // 
            this.btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnCancel.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCancel.Icon")));
            this.btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "&Annulla";
            // 
            // lblMasterPart
            // 
            // 
            // 
            // 
            this.lblMasterPart.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblMasterPart.Location = new System.Drawing.Point(27, 23);
            this.lblMasterPart.Name = "lblMasterPart";
            this.lblMasterPart.Size = new System.Drawing.Size(153, 23);
            this.lblMasterPart.TabIndex = 0;
            this.lblMasterPart.Text = "-";
            // 
            // chk
            // 
            // 
            // 
            // 
            this.chk.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chk.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsOptions, "OnlyFinishedParts", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chk.Location = new System.Drawing.Point(186, 81);
            this.chk.Name = "chk";
            this.chk.Size = new System.Drawing.Size(13, 23);
            this.chk.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chk.TabIndex = 5;
            // 
            // lblTitle
            // 
            // 
            // 
            // 
            this.lblTitle.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblTitle.Location = new System.Drawing.Point(27, 52);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(153, 23);
            this.lblTitle.TabIndex = 1;
            this.lblTitle.Text = "-";
            // 
            // lblOtherPart
            // 
            // 
            // 
            // 
            this.lblOtherPart.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblOtherPart.Location = new System.Drawing.Point(27, 81);
            this.lblOtherPart.Name = "lblOtherPart";
            this.lblOtherPart.Size = new System.Drawing.Size(153, 23);
            this.lblOtherPart.TabIndex = 2;
            this.lblOtherPart.Text = "Verifica solo pezzi finiti";
            // 
            // chbMasterPart
            // 
            // 
            // 
            // 
            this.chbMasterPart.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbMasterPart.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsOptions, "MasterPart", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chbMasterPart.Location = new System.Drawing.Point(186, 23);
            this.chbMasterPart.Name = "chbMasterPart";
            this.chbMasterPart.Size = new System.Drawing.Size(13, 23);
            this.chbMasterPart.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbMasterPart.TabIndex = 3;
            // 
            // bsOptions
            // 
            this.bsOptions.DataSource = typeof(Jalvavel.Processes.Plm.BuildPartGuid.BuildPartGuidOptions);
            // 
            // chbFinishedPart
            // 
            // 
            // 
            // 
            this.chblFinishedPart.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chblFinishedPart.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsOptions, "FinishedPart", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chblFinishedPart.Location = new System.Drawing.Point(186, 52);
            this.chblFinishedPart.Name = "chbFinishedPart";
            this.chblFinishedPart.Size = new System.Drawing.Size(13, 23);
            this.chblFinishedPart.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chblFinishedPart.TabIndex = 4;
            // 
            // FormBuildPartGuid
            // 
            this.ClientSize = new System.Drawing.Size(246, 168);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormBuildPartGuid";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FormBuildPartGuid";
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        internal DevComponents.DotNetBar.ButtonItem btnOk;
        internal DevComponents.DotNetBar.ButtonItem btnCancel;

        private DevComponents.DotNetBar.Controls.CheckBoxX chk;
        private DevComponents.DotNetBar.Controls.CheckBoxX chblFinishedPart;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbMasterPart;
        private DevComponents.DotNetBar.LabelX lblOtherPart;
        private DevComponents.DotNetBar.LabelX lblTitle;
        private DevComponents.DotNetBar.LabelX lblMasterPart;
        internal System.Windows.Forms.BindingSource bsOptions;
    }
}
