namespace Jalvavel.Forms.Base
{
    using ElnoRa;
    using ElnoRa.Data;
    using Jalvavel.Forms.Data;
    using System.Windows.Forms;
    using Fields = NormeLin.Base.Material_Cod.Material_Cod_Table.Description.Fields;

    /// <summary>
    /// Fiche code matière: a company's material code (keys: the company, then the code), its name, description and type
    /// on a General tab, and the materials and material types it covers on two pick lists; driven by
    /// FormMaterialCodeManager. The screen did not come with the commit: written from its manager's use (built as
    /// FormMaterialType is), with only the controls it calls.
    /// </summary>
    [global::System.ComponentModel.DesignTimeVisible(false)]
    public sealed class FormMaterialCode : FormStandard
    {
        public FormMaterialCode()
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
        private DevComponents.DotNetBar.PanelEx pnlGeneral;
        private DevComponents.DotNetBar.PanelEx pnlMaterial;
        private DevComponents.DotNetBar.PanelEx pnlMatTyp;
        private DevComponents.DotNetBar.TabItem tiMaterial;
        private DevComponents.DotNetBar.TabItem tiMatTyp;
        private DevComponents.DotNetBar.LabelX lblMatCodNam;
        private DevComponents.DotNetBar.LabelX lblMatCodDes;
        private DevComponents.DotNetBar.LabelX lblMatTypeMat;
        internal DevComponents.DotNetBar.TabStrip tabStrip;
        internal DevComponents.DotNetBar.TabItem tiGeneral;
        internal BindingSource bsMaterialCodRow;
        internal SPTextBox tbMatCodNam;
        internal SPTextBox tbMatCodDes;
        internal SpComboBox cbMatTypeMat;
        internal SourceDest sdMaterial;
        internal SourceDest sdMatTyp;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tabStrip = new DevComponents.DotNetBar.TabStrip();
            this.tiGeneral = new DevComponents.DotNetBar.TabItem(this.components);
            this.tiMaterial = new DevComponents.DotNetBar.TabItem(this.components);
            this.tiMatTyp = new DevComponents.DotNetBar.TabItem(this.components);
            this.pnlGeneral = new DevComponents.DotNetBar.PanelEx();
            this.pnlMaterial = new DevComponents.DotNetBar.PanelEx();
            this.pnlMatTyp = new DevComponents.DotNetBar.PanelEx();
            this.lblMatCodNam = new DevComponents.DotNetBar.LabelX();
            this.lblMatCodDes = new DevComponents.DotNetBar.LabelX();
            this.lblMatTypeMat = new DevComponents.DotNetBar.LabelX();
            this.tbMatCodNam = new ElnoRa.SPTextBox();
            this.tbMatCodDes = new ElnoRa.SPTextBox();
            this.cbMatTypeMat = new ElnoRa.SpComboBox();
            this.sdMaterial = new ElnoRa.Data.SourceDest();
            this.sdMatTyp = new ElnoRa.Data.SourceDest();
            this.bsMaterialCodRow = new BindingSource(this.components);
            this.pnlPrincipal.SuspendLayout();
            this.pnlGeneral.SuspendLayout();
            this.pnlMaterial.SuspendLayout();
            this.pnlMatTyp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsMaterialCodRow)).BeginInit();
            this.SuspendLayout();
            // pnlPrincipal
            this.pnlPrincipal.Controls.Add(this.pnlGeneral);
            this.pnlPrincipal.Controls.Add(this.pnlMaterial);
            this.pnlPrincipal.Controls.Add(this.pnlMatTyp);
            this.pnlPrincipal.Controls.Add(this.tabStrip);
            this.pnlPrincipal.MinimumSize = new System.Drawing.Size(730, 380);
            this.pnlPrincipal.Size = new System.Drawing.Size(763, 380);
            // lblCle0 / ecCle0: the company; lblCle1 / ecCle1: the material code
            this.lblCle0.Text = "Société";
            this.ecCle0.Champ = "CPY_NAM";
            this.ecCle0.ChampCle = "CPY_ID";
            this.ecCle0.ModeRequete = true;
            this.ecCle0.Titre = "Société";
            this.lblCle1.Text = "Code matière";
            this.ecCle1.AutoCreation = true;
            this.ecCle1.Champ = Fields.MAT_COD_NAM;
            this.ecCle1.ChampCle = Fields.MAT_COD_ID;
            this.ecCle1.ModeRequete = true;
            this.ecCle1.Table = NormeLin.Base.Material_Cod.Material_Cod_Table.Description.Name;
            this.ecCle1.Titre = "Code matière";
            // tabStrip
            this.tabStrip.Dock = DockStyle.Top;
            this.tabStrip.Name = "tabStrip";
            this.tabStrip.Size = new System.Drawing.Size(763, 26);
            this.tabStrip.Tabs.Add(this.tiGeneral);
            this.tabStrip.Tabs.Add(this.tiMaterial);
            this.tabStrip.Tabs.Add(this.tiMatTyp);
            this.tabStrip.SelectedTab = this.tiGeneral;
            // tiGeneral / tiMaterial / tiMatTyp
            this.tiGeneral.AttachedControl = this.pnlGeneral;
            this.tiGeneral.Name = "tiGeneral";
            this.tiGeneral.Text = "Général";
            this.tiMaterial.AttachedControl = this.pnlMaterial;
            this.tiMaterial.Name = "tiMaterial";
            this.tiMaterial.Text = "Matières";
            this.tiMatTyp.AttachedControl = this.pnlMatTyp;
            this.tiMatTyp.Name = "tiMatTyp";
            this.tiMatTyp.Text = "Types de matière";
            // pnlGeneral
            this.pnlGeneral.Controls.Add(this.cbMatTypeMat);
            this.pnlGeneral.Controls.Add(this.lblMatTypeMat);
            this.pnlGeneral.Controls.Add(this.tbMatCodDes);
            this.pnlGeneral.Controls.Add(this.lblMatCodDes);
            this.pnlGeneral.Controls.Add(this.tbMatCodNam);
            this.pnlGeneral.Controls.Add(this.lblMatCodNam);
            this.pnlGeneral.Dock = DockStyle.Fill;
            this.pnlGeneral.Name = "pnlGeneral";
            // lblMatCodNam / tbMatCodNam
            this.lblMatCodNam.BackColor = System.Drawing.Color.Transparent;
            this.lblMatCodNam.Location = new System.Drawing.Point(7, 12);
            this.lblMatCodNam.Name = "lblMatCodNam";
            this.lblMatCodNam.Size = new System.Drawing.Size(121, 23);
            this.lblMatCodNam.Text = "Nom";
            this.tbMatCodNam.DataBindings.Add(new Binding("Text", this.bsMaterialCodRow, Fields.MAT_COD_NAM, true, DataSourceUpdateMode.OnPropertyChanged));
            this.tbMatCodNam.Location = new System.Drawing.Point(134, 13);
            this.tbMatCodNam.Name = "tbMatCodNam";
            this.tbMatCodNam.Size = new System.Drawing.Size(227, 20);
            this.tbMatCodNam.TabIndex = 0;
            // lblMatCodDes / tbMatCodDes
            this.lblMatCodDes.BackColor = System.Drawing.Color.Transparent;
            this.lblMatCodDes.Location = new System.Drawing.Point(7, 41);
            this.lblMatCodDes.Name = "lblMatCodDes";
            this.lblMatCodDes.Size = new System.Drawing.Size(121, 23);
            this.lblMatCodDes.Text = "Description";
            this.tbMatCodDes.DataBindings.Add(new Binding("Text", this.bsMaterialCodRow, Fields.MAT_COD_DES, true, DataSourceUpdateMode.OnPropertyChanged));
            this.tbMatCodDes.Location = new System.Drawing.Point(134, 42);
            this.tbMatCodDes.Name = "tbMatCodDes";
            this.tbMatCodDes.Size = new System.Drawing.Size(227, 20);
            this.tbMatCodDes.TabIndex = 1;
            // lblMatTypeMat / cbMatTypeMat: the code's type, one of MaterialCodeType (the manager fills the list)
            this.lblMatTypeMat.BackColor = System.Drawing.Color.Transparent;
            this.lblMatTypeMat.Location = new System.Drawing.Point(7, 70);
            this.lblMatTypeMat.Name = "lblMatTypeMat";
            this.lblMatTypeMat.Size = new System.Drawing.Size(121, 23);
            this.lblMatTypeMat.Text = "Type";
            this.cbMatTypeMat.DataBindings.Add(new Binding("SelectedValue", this.bsMaterialCodRow, Fields.MAT_COD_TYP, true, DataSourceUpdateMode.OnPropertyChanged));
            this.cbMatTypeMat.DisplayMember = ValvoNia.Base.TradComboListItem.TradTextConstant;
            this.cbMatTypeMat.ValueMember = ValvoNia.Base.TradComboListItem.ValueConstant;
            this.cbMatTypeMat.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbMatTypeMat.Location = new System.Drawing.Point(134, 71);
            this.cbMatTypeMat.Name = "cbMatTypeMat";
            this.cbMatTypeMat.Size = new System.Drawing.Size(227, 21);
            this.cbMatTypeMat.TabIndex = 2;
            // pnlMaterial / sdMaterial
            this.pnlMaterial.Controls.Add(this.sdMaterial);
            this.pnlMaterial.Dock = DockStyle.Fill;
            this.pnlMaterial.Name = "pnlMaterial";
            this.pnlMaterial.Padding = new Padding(10);
            this.sdMaterial.Dock = DockStyle.Fill;
            this.sdMaterial.Name = "sdMaterial";
            // pnlMatTyp / sdMatTyp
            this.pnlMatTyp.Controls.Add(this.sdMatTyp);
            this.pnlMatTyp.Dock = DockStyle.Fill;
            this.pnlMatTyp.Name = "pnlMatTyp";
            this.pnlMatTyp.Padding = new Padding(10);
            this.sdMatTyp.Dock = DockStyle.Fill;
            this.sdMatTyp.Name = "sdMatTyp";
            // bsMaterialCodRow
            this.bsMaterialCodRow.DataSource = typeof(NormeLin.Base.Material_Cod.Material_Cod_Row);
            // FormMaterialCode
            this.ActiveKey2 = true;
            this.LabelKey1 = "Société";
            this.MinimumSize = new System.Drawing.Size(763, 453);
            this.Name = "FormMaterialCode";
            this.Size = new System.Drawing.Size(763, 453);
            this.Text = "Code matière";
            this.pnlPrincipal.ResumeLayout(false);
            this.pnlGeneral.ResumeLayout(false);
            this.pnlMaterial.ResumeLayout(false);
            this.pnlMatTyp.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsMaterialCodRow)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
