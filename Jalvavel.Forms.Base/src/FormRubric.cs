namespace Jalvavel.Forms.Base
{
    using ElnoRa;
    using Jalvavel.Forms.Data;
    using System.Windows.Forms;

    /// <summary>
    /// Fiche rubrique: a section's name and description on a General tab, driven by FormRubricManager. The screen did
    /// not come with the commit: written from its manager's use (built as FormCountry is), with only the controls it calls.
    /// </summary>
    [global::System.ComponentModel.DesignTimeVisible(false)]
    public sealed class FormRubric : FormStandard
    {
        public FormRubric()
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
        private DevComponents.DotNetBar.PanelEx pnlDonnees;
        private DevComponents.DotNetBar.LabelX lblRubricName;
        private DevComponents.DotNetBar.LabelX lblRubricDes;
        internal DevComponents.DotNetBar.TabStrip tabStrip;
        internal DevComponents.DotNetBar.TabItem tiGeneral;
        internal BindingSource bsSectionRow;
        internal SPTextBox tbRubricName;
        internal SPTextBox tbRubricDes;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tabStrip = new DevComponents.DotNetBar.TabStrip();
            this.tiGeneral = new DevComponents.DotNetBar.TabItem(this.components);
            this.pnlDonnees = new DevComponents.DotNetBar.PanelEx();
            this.lblRubricName = new DevComponents.DotNetBar.LabelX();
            this.lblRubricDes = new DevComponents.DotNetBar.LabelX();
            this.tbRubricName = new ElnoRa.SPTextBox();
            this.tbRubricDes = new ElnoRa.SPTextBox();
            this.bsSectionRow = new BindingSource(this.components);
            this.pnlPrincipal.SuspendLayout();
            this.pnlDonnees.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsSectionRow)).BeginInit();
            this.SuspendLayout();
            // pnlPrincipal
            this.pnlPrincipal.Controls.Add(this.pnlDonnees);
            this.pnlPrincipal.Controls.Add(this.tabStrip);
            this.pnlPrincipal.MinimumSize = new System.Drawing.Size(730, 160);
            this.pnlPrincipal.Size = new System.Drawing.Size(763, 160);
            // lblCle0 / ecCle0
            this.lblCle0.Text = "Rubrique";
            this.ecCle0.AutoCreation = true;
            this.ecCle0.Champ = NormeLin.Base.Section.Section_Table.Description.Fields.SEC_NAM;
            this.ecCle0.ChampCle = NormeLin.Base.Section.Section_Table.Description.Fields.SEC_ID;
            this.ecCle0.Table = NormeLin.Base.Section.Section_Table.Description.Name;
            this.ecCle0.Titre = "Rubrique";
            // tabStrip
            this.tabStrip.Dock = DockStyle.Top;
            this.tabStrip.Name = "tabStrip";
            this.tabStrip.Size = new System.Drawing.Size(763, 26);
            this.tabStrip.Tabs.Add(this.tiGeneral);
            this.tabStrip.SelectedTab = this.tiGeneral;
            // tiGeneral
            this.tiGeneral.AttachedControl = this.pnlDonnees;
            this.tiGeneral.Name = "tiGeneral";
            this.tiGeneral.Text = "Général";
            // pnlDonnees
            this.pnlDonnees.Controls.Add(this.tbRubricDes);
            this.pnlDonnees.Controls.Add(this.lblRubricDes);
            this.pnlDonnees.Controls.Add(this.tbRubricName);
            this.pnlDonnees.Controls.Add(this.lblRubricName);
            this.pnlDonnees.Dock = DockStyle.Fill;
            this.pnlDonnees.Name = "pnlDonnees";
            // lblRubricName / tbRubricName
            this.lblRubricName.BackColor = System.Drawing.Color.Transparent;
            this.lblRubricName.Location = new System.Drawing.Point(7, 12);
            this.lblRubricName.Name = "lblRubricName";
            this.lblRubricName.Size = new System.Drawing.Size(121, 23);
            this.lblRubricName.Text = "Nom";
            this.tbRubricName.DataBindings.Add(new Binding("Text", this.bsSectionRow, NormeLin.Base.Section.Section_Table.Description.Fields.SEC_NAM, true, DataSourceUpdateMode.OnPropertyChanged));
            this.tbRubricName.Location = new System.Drawing.Point(134, 13);
            this.tbRubricName.Name = "tbRubricName";
            this.tbRubricName.Size = new System.Drawing.Size(227, 20);
            this.tbRubricName.TabIndex = 0;
            // lblRubricDes / tbRubricDes
            this.lblRubricDes.BackColor = System.Drawing.Color.Transparent;
            this.lblRubricDes.Location = new System.Drawing.Point(7, 41);
            this.lblRubricDes.Name = "lblRubricDes";
            this.lblRubricDes.Size = new System.Drawing.Size(121, 23);
            this.lblRubricDes.Text = "Description";
            this.tbRubricDes.DataBindings.Add(new Binding("Text", this.bsSectionRow, NormeLin.Base.Section.Section_Table.Description.Fields.SEC_DES, true, DataSourceUpdateMode.OnPropertyChanged));
            this.tbRubricDes.Location = new System.Drawing.Point(134, 42);
            this.tbRubricDes.Name = "tbRubricDes";
            this.tbRubricDes.Size = new System.Drawing.Size(400, 20);
            this.tbRubricDes.TabIndex = 1;
            // bsSectionRow
            this.bsSectionRow.DataSource = typeof(NormeLin.Base.Section.Section_Row);
            // FormRubric
            this.ActiveKey2 = false;
            this.LabelKey1 = "Rubrique";
            this.MinimumSize = new System.Drawing.Size(763, 233);
            this.Name = "FormRubric";
            this.Size = new System.Drawing.Size(763, 233);
            this.Text = "Rubrique";
            this.pnlPrincipal.ResumeLayout(false);
            this.pnlDonnees.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsSectionRow)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
