// Written from its manager (in no part): the window in which the nesting screen has the user add parts from the
// catalogue to the nesting (FormAddNestDetCatalogManager). Laid out as its sibling FormAddNestDet (the add-parts
// window): the catalogue grid (dgvPartCatalog) over a binding source (bsPart), a workstation filter list above it
// (cbSelectWorkstation: the plan's workstation rows, WS_NAM shown), and the Add and Close buttons of the bottom bar.
using System.ComponentModel;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.Nesting
{
    public class FormAddNestDetCatalog : ValvoNia.UI.SpOffice2007Form
    {
        private IContainer components;
        private DevComponents.DotNetBar.Bar barBottom;
        internal DevComponents.DotNetBar.ButtonItem btnAdd;
        internal DevComponents.DotNetBar.ButtonItem btnClose;
        internal ElnoRa.SP_DataGridView dgvPartCatalog;
        internal BindingSource bsPart;
        internal ComboBox cbSelectWorkstation;

        public FormAddNestDetCatalog()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            barBottom = new DevComponents.DotNetBar.Bar();
            btnAdd = new DevComponents.DotNetBar.ButtonItem();
            btnClose = new DevComponents.DotNetBar.ButtonItem();
            dgvPartCatalog = new ElnoRa.SP_DataGridView();
            bsPart = new BindingSource(components);
            cbSelectWorkstation = new ComboBox();
            ((ISupportInitialize)(barBottom)).BeginInit();
            ((ISupportInitialize)(dgvPartCatalog)).BeginInit();
            ((ISupportInitialize)(bsPart)).BeginInit();
            SuspendLayout();
            barBottom.AntiAlias = true;
            barBottom.BarType = DevComponents.DotNetBar.eBarType.StatusBar;
            barBottom.Dock = DockStyle.Bottom;
            barBottom.Name = "barBottom";
            barBottom.RoundCorners = false;
            barBottom.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            barBottom.TabIndex = 2;
            barBottom.TabStop = false;
            barBottom.Size = new System.Drawing.Size(978, 41);
            barBottom.Stretch = true;
            barBottom.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            btnAdd,
            btnClose});
            cbSelectWorkstation.Dock = DockStyle.Top;
            cbSelectWorkstation.DropDownStyle = ComboBoxStyle.DropDownList;
            cbSelectWorkstation.Name = "cbSelectWorkstation";
            cbSelectWorkstation.TabIndex = 0;
            dgvPartCatalog.AllowUserToAddRows = false;
            dgvPartCatalog.AllowUserToDeleteRows = false;
            dgvPartCatalog.AutoGenerateColumns = false;
            dgvPartCatalog.BackgroundColor = System.Drawing.Color.White;
            dgvPartCatalog.DataSource = bsPart;
            dgvPartCatalog.Dock = DockStyle.Fill;
            dgvPartCatalog.EditGrid = false;
            dgvPartCatalog.MultiSelect = true;
            dgvPartCatalog.Name = "dgvPartCatalog";
            dgvPartCatalog.RowHeadersVisible = true;
            dgvPartCatalog.TabIndex = 1;
            bsPart.DataSource = typeof(NormeLin.Plm.Nestdet.Nestdet_Table);
            btnAdd.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            btnAdd.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            btnAdd.Name = "btnAdd";
            btnAdd.Text = "Ajouter";
            btnClose.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            btnClose.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            btnClose.Name = "btnClose";
            btnClose.Text = "Fermer";
            ClientSize = new System.Drawing.Size(978, 357);
            Controls.Add(dgvPartCatalog);
            Controls.Add(cbSelectWorkstation);
            Controls.Add(barBottom);
            KeyPreview = true;
            Name = "FormAddNestDetCatalog";
            StartPosition = FormStartPosition.CenterScreen;
            ((ISupportInitialize)(barBottom)).EndInit();
            ((ISupportInitialize)(dgvPartCatalog)).EndInit();
            ((ISupportInitialize)(bsPart)).EndInit();
            ResumeLayout(false);
        }
    }
}
