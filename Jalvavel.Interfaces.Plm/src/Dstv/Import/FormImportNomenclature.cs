namespace Jalvavel.Interfaces.Plm.Dstv.Import
{
    using System.ComponentModel;
    using System.Windows.Forms;
    using DevComponents.DotNetBar;
    using Jalvavel.Forms;

    /// <summary>
    /// The DSTV import's nomenclature screen (in no part; written from FormImportNomenclatureManager,
    /// which fills and drives every control): the file's text (rtb), from which a selection is dragged
    /// onto the data rules (dgvDonnees) or the exclusions (dgvExclusions), the nomenclature tree these
    /// rules read (advtvNomenclature), and the save, apply, OK and cancel buttons.
    /// </summary>
    public class FormImportNomenclature : FormBaseDialog
    {
        private IContainer components = null;

        internal ButtonItem btnOk;
        internal ButtonItem btnCancel;
        internal ButtonItem btnEnregistrer;
        internal ButtonItem btnAppliquer;
        internal SplitContainer splitMain;
        internal SplitContainer splitTop;
        internal SplitContainer splitRules;
        internal RichTextBox rtb;
        internal PanelEx pnlTitreDonnees;
        internal ElnoRa.SP_DataGridView dgvDonnees;
        internal PanelEx pnlTitreExclusions;
        internal ElnoRa.SP_DataGridView dgvExclusions;
        internal DevComponents.AdvTree.AdvTree advtvNomenclature;
        internal BindingSource bsDonneesList;
        internal BindingSource bsExclusionsList;

        public FormImportNomenclature()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private static PanelEx NewTitle(string name)
        {
            PanelEx title = new PanelEx();
            title.CanvasColor = System.Drawing.SystemColors.Control;
            title.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            title.Dock = DockStyle.Top;
            title.Name = name;
            title.Size = new System.Drawing.Size(200, 22);
            title.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            title.Style.Border = eBorderType.SingleLine;
            title.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            title.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            return title;
        }

        private static ElnoRa.SP_DataGridView NewGrid(string name, BindingSource source)
        {
            ElnoRa.SP_DataGridView grid = new ElnoRa.SP_DataGridView();
            grid.AllowDrop = true;
            grid.DataSource = source;
            grid.Dock = DockStyle.Fill;
            grid.Name = name;
            return grid;
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.btnOk = new ButtonItem();
            this.btnCancel = new ButtonItem();
            this.btnEnregistrer = new ButtonItem();
            this.btnAppliquer = new ButtonItem();
            this.bsDonneesList = new BindingSource(this.components);
            this.bsExclusionsList = new BindingSource(this.components);
            this.splitMain = new SplitContainer();
            this.splitTop = new SplitContainer();
            this.splitRules = new SplitContainer();
            this.rtb = new RichTextBox();
            this.pnlTitreDonnees = NewTitle("pnlTitreDonnees");
            this.dgvDonnees = NewGrid("dgvDonnees", this.bsDonneesList);
            this.pnlTitreExclusions = NewTitle("pnlTitreExclusions");
            this.dgvExclusions = NewGrid("dgvExclusions", this.bsExclusionsList);
            this.advtvNomenclature = new DevComponents.AdvTree.AdvTree();
            ((ISupportInitialize)(this.stateBar)).BeginInit();
            ((ISupportInitialize)(this.bsDonneesList)).BeginInit();
            ((ISupportInitialize)(this.bsExclusionsList)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            this.SuspendLayout();
            // 
            // stateBar
            // 
            this.stateBar.Items.AddRange(new BaseItem[] {
            this.btnEnregistrer,
            this.btnAppliquer,
            this.btnOk,
            this.btnCancel});
            // 
            // btnEnregistrer
            // 
            this.btnEnregistrer.ButtonStyle = eButtonStyle.ImageAndText;
            this.btnEnregistrer.Enabled = false;
            this.btnEnregistrer.Name = "btnEnregistrer";
            this.btnEnregistrer.Text = "Enregistrer";
            // 
            // btnAppliquer
            // 
            this.btnAppliquer.ButtonStyle = eButtonStyle.ImageAndText;
            this.btnAppliquer.Name = "btnAppliquer";
            this.btnAppliquer.Text = "Appliquer";
            // 
            // btnOk
            // 
            this.btnOk.ButtonStyle = eButtonStyle.ImageAndText;
            this.btnOk.ItemAlignment = eItemAlignment.Far;
            this.btnOk.Name = "btnOk";
            this.btnOk.Text = "&OK";
            // 
            // btnCancel
            // 
            this.btnCancel.ButtonStyle = eButtonStyle.ImageAndText;
            this.btnCancel.ItemAlignment = eItemAlignment.Far;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "&Cancel";
            // 
            // rtb: the file; its selection is dragged as text onto the grids
            // 
            this.rtb.Dock = DockStyle.Fill;
            this.rtb.EnableAutoDragDrop = true;
            this.rtb.Font = new System.Drawing.Font("Courier New", 9F);
            this.rtb.HideSelection = false;
            this.rtb.Name = "rtb";
            this.rtb.WordWrap = false;
            // 
            // splitRules: the data rules above the exclusions
            // 
            this.splitRules.Dock = DockStyle.Fill;
            this.splitRules.Name = "splitRules";
            this.splitRules.Orientation = Orientation.Horizontal;
            this.splitRules.Panel1.Controls.Add(this.dgvDonnees);
            this.splitRules.Panel1.Controls.Add(this.pnlTitreDonnees);
            this.splitRules.Panel2.Controls.Add(this.dgvExclusions);
            this.splitRules.Panel2.Controls.Add(this.pnlTitreExclusions);
            // 
            // splitTop: the file beside the rules
            // 
            this.splitTop.Dock = DockStyle.Fill;
            this.splitTop.Name = "splitTop";
            this.splitTop.Panel1.Controls.Add(this.rtb);
            this.splitTop.Panel2.Controls.Add(this.splitRules);
            // 
            // advtvNomenclature
            // 
            this.advtvNomenclature.Dock = DockStyle.Fill;
            this.advtvNomenclature.Name = "advtvNomenclature";
            // 
            // splitMain: file and rules above the nomenclature tree
            // 
            this.splitMain.Dock = DockStyle.Fill;
            this.splitMain.Name = "splitMain";
            this.splitMain.Orientation = Orientation.Horizontal;
            this.splitMain.Panel1.Controls.Add(this.splitTop);
            this.splitMain.Panel2.Controls.Add(this.advtvNomenclature);
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.splitMain);
            // 
            // FormImportNomenclature
            // 
            this.ClientSize = new System.Drawing.Size(1000, 700);
            this.KeyPreview = true;
            this.Name = "FormImportNomenclature";
            this.Text = "DSTV";
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((ISupportInitialize)(this.stateBar)).EndInit();
            ((ISupportInitialize)(this.bsDonneesList)).EndInit();
            ((ISupportInitialize)(this.bsExclusionsList)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
