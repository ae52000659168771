namespace Jalvavel.Forms.Base
{
    using ElnoRa;
    using Jalvavel.Forms.Data;
    using System.Windows.Forms;

    /// <summary>
    /// Fiche pays: the country's name, driven by FormCountryManager (built as FormAddressType is).
    /// </summary>
    [global::System.ComponentModel.DesignTimeVisible(false)]
    public sealed class FormCountry : FormStandard
    {
        public FormCountry()
        {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components = null;
        private DevComponents.DotNetBar.Controls.GroupPanel gpCtyNam;
        private DevComponents.DotNetBar.LabelX lblCtyNam;
        internal BindingSource countryRowBindingSource;
        internal SPTextBox tbCtyNam;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.gpCtyNam = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.tbCtyNam = new ElnoRa.SPTextBox();
            this.countryRowBindingSource = new BindingSource(this.components);
            this.lblCtyNam = new DevComponents.DotNetBar.LabelX();
            this.pnlPrincipal.SuspendLayout();
            this.gpCtyNam.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.countryRowBindingSource)).BeginInit();
            this.SuspendLayout();
            // pnlPrincipal
            this.pnlPrincipal.Controls.Add(this.gpCtyNam);
            this.pnlPrincipal.MinimumSize = new System.Drawing.Size(730, 129);
            this.pnlPrincipal.Size = new System.Drawing.Size(763, 134);
            // lblCle0 / ecCle0
            this.lblCle0.Text = "Pays";
            this.ecCle0.AutoCreation = true;
            this.ecCle0.Champ = "CTY_NAM";
            this.ecCle0.ChampCle = "CTY_ID";
            this.ecCle0.Table = "COUNTRY";
            this.ecCle0.Titre = "Pays";
            // gpCtyNam
            this.gpCtyNam.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpCtyNam.Controls.Add(this.tbCtyNam);
            this.gpCtyNam.Controls.Add(this.lblCtyNam);
            this.gpCtyNam.Location = new System.Drawing.Point(22, 22);
            this.gpCtyNam.Name = "gpCtyNam";
            this.gpCtyNam.Size = new System.Drawing.Size(463, 88);
            this.gpCtyNam.TabIndex = 1;
            // tbCtyNam
            this.tbCtyNam.DataBindings.Add(new Binding("Text", this.countryRowBindingSource, "CTY_NAM", true, DataSourceUpdateMode.OnPropertyChanged));
            this.tbCtyNam.Location = new System.Drawing.Point(134, 13);
            this.tbCtyNam.Name = "tbCtyNam";
            this.tbCtyNam.Size = new System.Drawing.Size(227, 20);
            this.tbCtyNam.TabIndex = 0;
            // countryRowBindingSource
            this.countryRowBindingSource.DataSource = typeof(NormeLin.Base.Country.Country_Row);
            // lblCtyNam
            this.lblCtyNam.BackColor = System.Drawing.Color.Transparent;
            this.lblCtyNam.Location = new System.Drawing.Point(7, 12);
            this.lblCtyNam.Name = "lblCtyNam";
            this.lblCtyNam.Size = new System.Drawing.Size(121, 23);
            this.lblCtyNam.TabIndex = 0;
            this.lblCtyNam.Text = "Pays";
            // FormCountry
            this.ActiveKey2 = false;
            this.LabelKey1 = "Pays";
            this.MinimumSize = new System.Drawing.Size(763, 207);
            this.Name = "FormCountry";
            this.Size = new System.Drawing.Size(763, 207);
            this.Text = "Pays";
            this.pnlPrincipal.ResumeLayout(false);
            this.gpCtyNam.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.countryRowBindingSource)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
