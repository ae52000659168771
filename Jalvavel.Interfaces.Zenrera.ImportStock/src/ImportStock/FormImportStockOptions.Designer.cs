namespace Jalvavel.Interfaces.Zenrera.ImportStock
{
    public partial class FormImportStockOptions
    {
        private System.ComponentModel.IContainer components;

        internal System.Windows.Forms.BindingSource bsOptions;
        private DevComponents.DotNetBar.LabelX lblDirectory;
        internal ElnoRa.SPTextBox tbDirectory;
        private DevComponents.DotNetBar.LabelX lblPrefix;
        internal ElnoRa.SPTextBox tbPrefix;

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
            this.components = new System.ComponentModel.Container();
            this.bsOptions = new System.Windows.Forms.BindingSource(this.components);
            this.lblDirectory = new DevComponents.DotNetBar.LabelX();
            this.tbDirectory = new ElnoRa.SPTextBox();
            this.lblPrefix = new DevComponents.DotNetBar.LabelX();
            this.tbPrefix = new ElnoRa.SPTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).BeginInit();
            this.SuspendLayout();
            // 
            // stateBar
            // 
            this.stateBar.Location = new System.Drawing.Point(0, 80);
            this.stateBar.Size = new System.Drawing.Size(500, 42);
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.lblDirectory);
            this.pnlPrincipal.Controls.Add(this.tbDirectory);
            this.pnlPrincipal.Controls.Add(this.lblPrefix);
            this.pnlPrincipal.Controls.Add(this.tbPrefix);
            this.pnlPrincipal.Size = new System.Drawing.Size(500, 80);
            // 
            // bsOptions
            // 
            this.bsOptions.DataSource = typeof(ImportStockOptions);
            // 
            // lblDirectory
            // 
            this.lblDirectory.BackColor = System.Drawing.Color.Transparent;
            this.lblDirectory.Location = new System.Drawing.Point(12, 13);
            this.lblDirectory.Name = "lblDirectory";
            this.lblDirectory.Size = new System.Drawing.Size(90, 18);
            this.lblDirectory.TabIndex = 0;
            this.lblDirectory.Text = "Répertoire";
            // 
            // tbDirectory
            // 
            this.tbDirectory.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "Directory", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbDirectory.Location = new System.Drawing.Point(110, 12);
            this.tbDirectory.Name = "tbDirectory";
            this.tbDirectory.Size = new System.Drawing.Size(375, 20);
            this.tbDirectory.TabIndex = 1;
            // 
            // lblPrefix
            // 
            this.lblPrefix.BackColor = System.Drawing.Color.Transparent;
            this.lblPrefix.Location = new System.Drawing.Point(12, 43);
            this.lblPrefix.Name = "lblPrefix";
            this.lblPrefix.Size = new System.Drawing.Size(90, 18);
            this.lblPrefix.TabIndex = 2;
            this.lblPrefix.Text = "Préfixe";
            // 
            // tbPrefix
            // 
            this.tbPrefix.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "Prefix", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbPrefix.Location = new System.Drawing.Point(110, 42);
            this.tbPrefix.Name = "tbPrefix";
            this.tbPrefix.Size = new System.Drawing.Size(120, 20);
            this.tbPrefix.TabIndex = 3;
            // 
            // FormImportStockOptions
            // 
            this.ClientSize = new System.Drawing.Size(500, 122);
            this.Name = "FormImportStockOptions";
            this.ShowInTaskbar = false;
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
