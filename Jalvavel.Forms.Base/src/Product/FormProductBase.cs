using System.ComponentModel;
using System.Windows.Forms;
using Jalvavel.Forms.Data;

namespace Jalvavel.Forms.Base.Product
{
    /// <summary>
    /// Base of the product screens (FormProduct, FormStockProduct), written from them and from
    /// FormProductBaseManager (no piece held it): a tab strip above the product's common panel,
    /// whose fields are bound to the product row (code, name, function family, unit, status).
    /// </summary>
    [DesignTimeVisible(false)]
    public class FormProductBase : FormStandard
    {
        private IContainer components;
        internal DevComponents.DotNetBar.TabStrip tsProductMain;
        internal DevComponents.DotNetBar.TabItem tiProductMain;
        internal DevComponents.DotNetBar.PanelEx pnlProductCommon;
        internal DevComponents.DotNetBar.LabelX lblCode;
        internal ElnoRa.SPTextBox tbCode;
        internal DevComponents.DotNetBar.LabelX lblName;
        internal ElnoRa.SPTextBox tbName;
        internal DevComponents.DotNetBar.LabelX lblProductFunctFam;
        internal ElnoRa.Data.DBSearchTextBox dbstbProductFunctFam;
        internal DevComponents.DotNetBar.LabelX lblProductUnit;
        internal ElnoRa.Data.DBSearchTextBox dbstbProductUnit;
        internal DevComponents.DotNetBar.LabelX lblPrdStatus;
        internal DevComponents.DotNetBar.Controls.ComboBoxEx cbProductStatus;
        internal BindingSource productTableBindingSource;
        internal BindingSource functFam_TableBindingSource;
        internal BindingSource unitTableBindingSource;
        internal DevComponents.DotNetBar.SuperTooltip superTooltip;

        public FormProductBase()
        {
            InitializeComponent();
        }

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
            this.components = new Container();
            this.tsProductMain = new DevComponents.DotNetBar.TabStrip();
            this.tiProductMain = new DevComponents.DotNetBar.TabItem(this.components);
            this.pnlProductCommon = new DevComponents.DotNetBar.PanelEx();
            this.lblCode = new DevComponents.DotNetBar.LabelX();
            this.tbCode = new ElnoRa.SPTextBox();
            this.lblName = new DevComponents.DotNetBar.LabelX();
            this.tbName = new ElnoRa.SPTextBox();
            this.lblProductFunctFam = new DevComponents.DotNetBar.LabelX();
            this.dbstbProductFunctFam = new ElnoRa.Data.DBSearchTextBox();
            this.lblProductUnit = new DevComponents.DotNetBar.LabelX();
            this.dbstbProductUnit = new ElnoRa.Data.DBSearchTextBox();
            this.lblPrdStatus = new DevComponents.DotNetBar.LabelX();
            this.cbProductStatus = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.productTableBindingSource = new BindingSource(this.components);
            this.functFam_TableBindingSource = new BindingSource(this.components);
            this.unitTableBindingSource = new BindingSource(this.components);
            this.superTooltip = new DevComponents.DotNetBar.SuperTooltip();
            this.pnlPrincipal.SuspendLayout();
            this.pnlProductCommon.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsProductMain
            // 
            this.tsProductMain.Dock = DockStyle.Top;
            this.tsProductMain.Name = "tsProductMain";
            this.tsProductMain.Tabs.Add(this.tiProductMain);
            // 
            // tiProductMain
            // 
            this.tiProductMain.Name = "tiProductMain";
            this.tiProductMain.Text = "Produit";
            // 
            // pnlProductCommon
            // 
            this.pnlProductCommon.Dock = DockStyle.Fill;
            this.pnlProductCommon.Name = "pnlProductCommon";
            this.pnlProductCommon.Controls.Add(this.lblCode);
            this.pnlProductCommon.Controls.Add(this.tbCode);
            this.pnlProductCommon.Controls.Add(this.lblName);
            this.pnlProductCommon.Controls.Add(this.tbName);
            this.pnlProductCommon.Controls.Add(this.lblProductFunctFam);
            this.pnlProductCommon.Controls.Add(this.dbstbProductFunctFam);
            this.pnlProductCommon.Controls.Add(this.lblProductUnit);
            this.pnlProductCommon.Controls.Add(this.dbstbProductUnit);
            this.pnlProductCommon.Controls.Add(this.lblPrdStatus);
            this.pnlProductCommon.Controls.Add(this.cbProductStatus);
            Place(this.lblCode, "Code", this.tbCode, 0);
            Place(this.lblName, "Nom", this.tbName, 1);
            Place(this.lblProductFunctFam, "Famille fonctionnelle", this.dbstbProductFunctFam, 2);
            Place(this.lblProductUnit, "Unité", this.dbstbProductUnit, 3);
            Place(this.lblPrdStatus, "Statut", this.cbProductStatus, 4);
            // 
            // bindings: the fields edit the product row's columns
            // 
            this.tbCode.DataBindings.Add(new Binding("Text", this.productTableBindingSource, "PRD_CODE", true, DataSourceUpdateMode.OnPropertyChanged));
            this.tbName.DataBindings.Add(new Binding("Text", this.productTableBindingSource, "PRD_NAME", true, DataSourceUpdateMode.OnPropertyChanged));
            this.dbstbProductFunctFam.DataBindings.Add(new Binding("Code", this.productTableBindingSource, "FFAM_ID", true, DataSourceUpdateMode.OnPropertyChanged));
            this.dbstbProductUnit.DataBindings.Add(new Binding("Code", this.productTableBindingSource, "UNI_ID", true, DataSourceUpdateMode.OnPropertyChanged));
            this.cbProductStatus.DisplayMember = "Text";
            this.cbProductStatus.ValueMember = "Value";
            this.cbProductStatus.DataBindings.Add(new Binding("SelectedValue", this.productTableBindingSource, "PRD_STATUS", true, DataSourceUpdateMode.OnPropertyChanged));
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.pnlProductCommon);
            this.pnlPrincipal.Controls.Add(this.tsProductMain);
            // 
            // FormProductBase
            // 
            this.Name = "FormProductBase";
            this.pnlProductCommon.ResumeLayout(false);
            this.pnlPrincipal.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Lays a label and its field on one row of the common panel.
        /// </summary>
        private static void Place(DevComponents.DotNetBar.LabelX label, string text, Control field, int row)
        {
            label.Text = text;
            label.Location = new System.Drawing.Point(10, 12 + row * 30);
            label.Size = new System.Drawing.Size(150, 23);
            field.Location = new System.Drawing.Point(170, 12 + row * 30);
            field.Size = new System.Drawing.Size(300, 23);
        }
    }
}
