namespace Jalvavel.Forms.Base
{
    using DevComponents.DotNetBar;
    using ElnoRa;
    using ElnoRa.Data;
    using Jalvavel.Forms.Data;
    using System.Windows.Forms;

    /// <summary>
    /// Longueurs commerciales: a company's stock lengths per profile category and prefix, driven by
    /// FormStandardLengthsManager. The screen did not come with the commit: written from its manager's use (built as
    /// FormRubric is), with only the controls it calls: the category and prefix inputs with their add and remove
    /// buttons, the length input with its add and remove buttons, the lengths grid, its range details panel and its
    /// select-all / clear buttons.
    /// </summary>
    [global::System.ComponentModel.DesignTimeVisible(false)]
    public sealed class FormStandardLengths : FormStandard
    {
        public FormStandardLengths()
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
        private PanelEx pnlInputs;
        private LabelX lblPrfCat;
        private LabelX lblPrefix;
        private LabelX lblLength;
        internal ProfileCatComboBox spProfileCatComboBox;
        internal SPTextBox tbPrefixInput;
        internal ButtonX btnNewCatPre;
        internal ButtonX btnDelCatPre;
        internal ButtonX btnAddMissingPrfCat;
        internal BizLenInput sptbLenInput;
        internal ButtonX btnNewBizLen;
        internal ButtonX btnDelBizLen;
        internal BizLenValueEditor chkButtons;
        internal NormeLinGridViewBizLen normeLinGridViewBizLen;
        internal SpDetailsBizLen spDetailsBizLen1;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlInputs = new PanelEx();
            this.lblPrfCat = new LabelX();
            this.lblPrefix = new LabelX();
            this.lblLength = new LabelX();
            this.spProfileCatComboBox = new ProfileCatComboBox();
            this.tbPrefixInput = new SPTextBox();
            this.btnNewCatPre = new ButtonX();
            this.btnDelCatPre = new ButtonX();
            this.btnAddMissingPrfCat = new ButtonX();
            this.sptbLenInput = new BizLenInput();
            this.btnNewBizLen = new ButtonX();
            this.btnDelBizLen = new ButtonX();
            this.chkButtons = new BizLenValueEditor();
            this.normeLinGridViewBizLen = new NormeLinGridViewBizLen();
            this.spDetailsBizLen1 = new SpDetailsBizLen();
            this.pnlPrincipal.SuspendLayout();
            this.pnlInputs.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.normeLinGridViewBizLen)).BeginInit();
            this.SuspendLayout();
            // pnlPrincipal
            this.pnlPrincipal.Controls.Add(this.normeLinGridViewBizLen);
            this.pnlPrincipal.Controls.Add(this.spDetailsBizLen1);
            this.pnlPrincipal.Controls.Add(this.pnlInputs);
            this.pnlPrincipal.MinimumSize = new System.Drawing.Size(900, 420);
            this.pnlPrincipal.Size = new System.Drawing.Size(900, 420);
            // lblCle0 / ecCle0: the company whose lengths are shown (its query is the manager's, as FormMaterialCode's)
            this.lblCle0.Text = "Société";
            this.ecCle0.Champ = "CPY_NAM";
            this.ecCle0.ChampCle = "CPY_ID";
            this.ecCle0.ModeRequete = true;
            this.ecCle0.Titre = "Société";
            // pnlInputs
            this.pnlInputs.Controls.Add(this.lblPrfCat);
            this.pnlInputs.Controls.Add(this.spProfileCatComboBox);
            this.pnlInputs.Controls.Add(this.lblPrefix);
            this.pnlInputs.Controls.Add(this.tbPrefixInput);
            this.pnlInputs.Controls.Add(this.btnNewCatPre);
            this.pnlInputs.Controls.Add(this.btnDelCatPre);
            this.pnlInputs.Controls.Add(this.btnAddMissingPrfCat);
            this.pnlInputs.Controls.Add(this.lblLength);
            this.pnlInputs.Controls.Add(this.sptbLenInput);
            this.pnlInputs.Controls.Add(this.btnNewBizLen);
            this.pnlInputs.Controls.Add(this.btnDelBizLen);
            this.pnlInputs.Controls.Add(this.chkButtons);
            this.pnlInputs.Dock = DockStyle.Top;
            this.pnlInputs.Name = "pnlInputs";
            this.pnlInputs.Size = new System.Drawing.Size(900, 76);
            // category and prefix
            this.lblPrfCat.BackColor = System.Drawing.Color.Transparent;
            this.lblPrfCat.Location = new System.Drawing.Point(7, 8);
            this.lblPrfCat.Name = "lblPrfCat";
            this.lblPrfCat.Size = new System.Drawing.Size(70, 23);
            this.lblPrfCat.Text = "Catégorie";
            this.spProfileCatComboBox.Location = new System.Drawing.Point(80, 6);
            this.spProfileCatComboBox.Name = "spProfileCatComboBox";
            this.spProfileCatComboBox.Size = new System.Drawing.Size(80, 25);
            this.spProfileCatComboBox.TabIndex = 0;
            this.lblPrefix.BackColor = System.Drawing.Color.Transparent;
            this.lblPrefix.Location = new System.Drawing.Point(170, 8);
            this.lblPrefix.Name = "lblPrefix";
            this.lblPrefix.Size = new System.Drawing.Size(50, 23);
            this.lblPrefix.Text = "Préfixe";
            this.tbPrefixInput.Location = new System.Drawing.Point(222, 9);
            this.tbPrefixInput.MaxLength = 31;
            this.tbPrefixInput.Name = "tbPrefixInput";
            this.tbPrefixInput.Size = new System.Drawing.Size(100, 20);
            this.tbPrefixInput.TabIndex = 1;
            this.btnNewCatPre.Location = new System.Drawing.Point(330, 7);
            this.btnNewCatPre.Name = "btnNewCatPre";
            this.btnNewCatPre.Size = new System.Drawing.Size(80, 23);
            this.btnNewCatPre.TabIndex = 2;
            this.btnNewCatPre.Text = "Ajouter";
            this.btnDelCatPre.Location = new System.Drawing.Point(414, 7);
            this.btnDelCatPre.Name = "btnDelCatPre";
            this.btnDelCatPre.Size = new System.Drawing.Size(80, 23);
            this.btnDelCatPre.TabIndex = 3;
            this.btnDelCatPre.Text = "Supprimer";
            this.btnAddMissingPrfCat.Location = new System.Drawing.Point(498, 7);
            this.btnAddMissingPrfCat.Name = "btnAddMissingPrfCat";
            this.btnAddMissingPrfCat.Size = new System.Drawing.Size(140, 23);
            this.btnAddMissingPrfCat.TabIndex = 4;
            this.btnAddMissingPrfCat.Text = "Toutes les catégories";
            // length
            this.lblLength.BackColor = System.Drawing.Color.Transparent;
            this.lblLength.Location = new System.Drawing.Point(7, 42);
            this.lblLength.Name = "lblLength";
            this.lblLength.Size = new System.Drawing.Size(70, 23);
            this.lblLength.Text = "Longueur";
            this.sptbLenInput.Location = new System.Drawing.Point(80, 40);
            this.sptbLenInput.Name = "sptbLenInput";
            this.sptbLenInput.Size = new System.Drawing.Size(242, 26);
            this.sptbLenInput.TabIndex = 5;
            this.btnNewBizLen.Location = new System.Drawing.Point(330, 41);
            this.btnNewBizLen.Name = "btnNewBizLen";
            this.btnNewBizLen.Size = new System.Drawing.Size(80, 23);
            this.btnNewBizLen.TabIndex = 6;
            this.btnNewBizLen.Text = "Ajouter";
            this.btnDelBizLen.Location = new System.Drawing.Point(414, 41);
            this.btnDelBizLen.Name = "btnDelBizLen";
            this.btnDelBizLen.Size = new System.Drawing.Size(80, 23);
            this.btnDelBizLen.TabIndex = 7;
            this.btnDelBizLen.Text = "Supprimer";
            this.chkButtons.Location = new System.Drawing.Point(660, 3);
            this.chkButtons.Name = "chkButtons";
            this.chkButtons.ShowDeleteButton = false;
            this.chkButtons.Size = BizLenValueEditor.EditorDefaultSize;
            this.chkButtons.TabIndex = 8;
            // normeLinGridViewBizLen: its range details show in spDetailsBizLen1
            this.normeLinGridViewBizLen.Dock = DockStyle.Fill;
            this.normeLinGridViewBizLen.EditPanel = this.spDetailsBizLen1;
            this.normeLinGridViewBizLen.Name = "normeLinGridViewBizLen";
            this.normeLinGridViewBizLen.TabIndex = 9;
            // spDetailsBizLen1
            this.spDetailsBizLen1.Dock = DockStyle.Right;
            this.spDetailsBizLen1.Enabled = false;
            this.spDetailsBizLen1.Name = "spDetailsBizLen1";
            this.spDetailsBizLen1.Size = new System.Drawing.Size(260, 344);
            this.spDetailsBizLen1.TabIndex = 10;
            // FormStandardLengths
            this.ActiveKey2 = false;
            this.LabelKey1 = "Société";
            this.MinimumSize = new System.Drawing.Size(900, 500);
            this.Name = "FormStandardLengths";
            this.Size = new System.Drawing.Size(900, 500);
            this.Text = "Longueurs commerciales";
            this.pnlPrincipal.ResumeLayout(false);
            this.pnlInputs.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.normeLinGridViewBizLen)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
