namespace Jalvavel.Interfaces.Dalsanix.StockImport
{
    partial class FormImport
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Composant Concepteur

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormImport));
            this.chbFreeStock = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbProjectStock = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbPurchaseStock = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbProjectPurchaseStock = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.dbstbProjectStock = new ElnoRa.Data.DBSearchTextBox();
            this.dbstbProjectPurchaseStock = new ElnoRa.Data.DBSearchTextBox();
            this.btnOk = new DevComponents.DotNetBar.ButtonItem();
            this.btnCancel = new DevComponents.DotNetBar.ButtonItem();
            this.btnOptions = new DevComponents.DotNetBar.ButtonItem();
            this.btnDebug = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            this.SuspendLayout();
            // 
            // stateBar
            // 
            this.stateBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnOk,
            this.btnCancel,
            this.btnOptions});
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.chbProjectPurchaseStock);
            this.pnlPrincipal.Controls.Add(this.chbPurchaseStock);
            this.pnlPrincipal.Controls.Add(this.dbstbProjectStock);
            this.pnlPrincipal.Controls.Add(this.chbProjectStock);
            this.pnlPrincipal.Controls.Add(this.chbFreeStock);
            this.pnlPrincipal.Controls.Add(this.btnDebug);
            this.pnlPrincipal.Controls.Add(this.dbstbProjectPurchaseStock);
            this.pnlPrincipal.Size = new System.Drawing.Size(451, 144);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Top)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // stateBar
            // 
            this.stateBar.Location = new System.Drawing.Point(0, 144);
            this.stateBar.Size = new System.Drawing.Size(451, 42);
            // 
            // chbFreeStock
            // 
            this.chbFreeStock.CheckValue = "Y";
            // 
            // 
            // 
            this.chbFreeStock.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbFreeStock.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.chbFreeStock.Checked = true;
            this.chbFreeStock.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbFreeStock.Location = new System.Drawing.Point(26, 16);
            this.chbFreeStock.Name = "chbFreeStock";
            this.chbFreeStock.Size = new System.Drawing.Size(161, 23);
            this.chbFreeStock.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbFreeStock.TabIndex = 0;
            this.chbFreeStock.Text = "Stock libre";
            // 
            // chbProjectStock
            // 
            // 
            // 
            // 
            this.chbProjectStock.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbProjectStock.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.chbProjectStock.Location = new System.Drawing.Point(26, 45);
            this.chbProjectStock.Name = "chbProjectStock";
            this.chbProjectStock.Size = new System.Drawing.Size(171, 23);
            this.chbProjectStock.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbProjectStock.TabIndex = 1;
            this.chbProjectStock.Text = "Stock projet de ";
            // 
            // chbPurchaseStock
            // 
            // 
            // 
            // 
            this.chbPurchaseStock.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbPurchaseStock.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.chbPurchaseStock.Location = new System.Drawing.Point(26, 74);
            this.chbPurchaseStock.Name = "chbPurchaseStock";
            this.chbPurchaseStock.Size = new System.Drawing.Size(161, 23);
            this.chbPurchaseStock.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbPurchaseStock.TabIndex = 2;
            this.chbPurchaseStock.Text = "Stock de décision";
            // 
            // chbProjectPurchaseStock
            // 
            // 
            // 
            // 
            this.chbProjectPurchaseStock.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbProjectPurchaseStock.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.chbProjectPurchaseStock.Location = new System.Drawing.Point(26, 103);
            this.chbProjectPurchaseStock.Name = "chbProjectPurchaseStock";
            this.chbProjectPurchaseStock.Size = new System.Drawing.Size(161, 23);
            this.chbProjectPurchaseStock.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbProjectPurchaseStock.TabIndex = 3;
            this.chbProjectPurchaseStock.Text = "Stock de décision de ";
            // 
            // dbstbProjectStock
            // 
            this.dbstbProjectStock.AffichageIcone = true;
            this.dbstbProjectStock.AllowDBNull = true;
            this.dbstbProjectStock.AllowManualBackColor = false;
            this.dbstbProjectStock.AutoCreation = false;
            this.dbstbProjectStock.bConfirmeCreation = true;
            this.dbstbProjectStock.Champ = "DESIGNATION";
            this.dbstbProjectStock.ChampCle = "IDPROJECT";
            this.dbstbProjectStock.ChampDefaultSort = null;
            this.dbstbProjectStock.Enabled = false;
            this.dbstbProjectStock.ForbiddenChar = null;
            this.dbstbProjectStock.GetValRequete = false;
            this.dbstbProjectStock.HasEmptyRow = false;
            this.dbstbProjectStock.Location = new System.Drawing.Point(215, 46);
            this.dbstbProjectStock.MandatoryField = false;
            this.dbstbProjectStock.Margin = new System.Windows.Forms.Padding(0);
            this.dbstbProjectStock.MaxLength = 32767;
            this.dbstbProjectStock.ModeRequete = true;
            this.dbstbProjectStock.Name = "dbstbProjectStock";
            this.dbstbProjectStock.ReadOnly = false;
            this.dbstbProjectStock.Requete = null;
            this.dbstbProjectStock.SelectionLength = 0;
            this.dbstbProjectStock.SelectionStart = 0;
            this.dbstbProjectStock.SelectProfileAuto = false;
            this.dbstbProjectStock.Size = new System.Drawing.Size(208, 20);
            this.dbstbProjectStock.TabIndex = 4;
            this.dbstbProjectStock.Table = "PROJECT";
            this.dbstbProjectStock.Titre = "Projet des mouvements importés";
            // 
            // dbstbProjectPurchaseStock
            // 
            this.dbstbProjectPurchaseStock.AffichageIcone = true;
            this.dbstbProjectPurchaseStock.AllowDBNull = true;
            this.dbstbProjectPurchaseStock.AllowManualBackColor = false;
            this.dbstbProjectPurchaseStock.AutoCreation = false;
            this.dbstbProjectPurchaseStock.bConfirmeCreation = true;
            this.dbstbProjectPurchaseStock.Champ = "DESIGNATION";
            this.dbstbProjectPurchaseStock.ChampCle = "IDPROJECT";
            this.dbstbProjectPurchaseStock.ChampDefaultSort = null;
            this.dbstbProjectPurchaseStock.Enabled = false;
            this.dbstbProjectPurchaseStock.ForbiddenChar = null;
            this.dbstbProjectPurchaseStock.GetValRequete = false;
            this.dbstbProjectPurchaseStock.HasEmptyRow = false;
            this.dbstbProjectPurchaseStock.Location = new System.Drawing.Point(215, 104);
            this.dbstbProjectPurchaseStock.MandatoryField = false;
            this.dbstbProjectPurchaseStock.Margin = new System.Windows.Forms.Padding(0);
            this.dbstbProjectPurchaseStock.MaxLength = 32767;
            this.dbstbProjectPurchaseStock.ModeRequete = true;
            this.dbstbProjectPurchaseStock.Name = "dbstbProjectPurchaseStock";
            this.dbstbProjectPurchaseStock.ReadOnly = false;
            this.dbstbProjectPurchaseStock.Requete = null;
            this.dbstbProjectPurchaseStock.SelectionLength = 0;
            this.dbstbProjectPurchaseStock.SelectionStart = 0;
            this.dbstbProjectPurchaseStock.SelectProfileAuto = false;
            this.dbstbProjectPurchaseStock.Size = new System.Drawing.Size(208, 20);
            this.dbstbProjectPurchaseStock.TabIndex = 5;
            this.dbstbProjectPurchaseStock.Table = "PROJECT";
            this.dbstbProjectPurchaseStock.Titre = "Projet des mouvements importés";
            // 
            // btnOk
            // 
            this.btnOk.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnOk.Icon = ((System.Drawing.Icon)(resources.GetObject("btnOk.Icon")));
            this.btnOk.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnOk.Name = "btnOk";
            this.btnOk.Text = "OK";
            // 
            // btnCancel
            // 
            this.btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnCancel.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCancel.Icon")));
            this.btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Annuler";
            // 
            // btnOptions
            // 
            this.btnOptions.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("btnOptions.Icon")));
            this.btnOptions.Name = "btnOptions";
            this.btnOptions.Text = "Options";
            // 
            // btnDebug
            // 
            this.btnDebug.Location = new System.Drawing.Point(364, 12);
            this.btnDebug.Name = "btnDebug";
            this.btnDebug.Size = new System.Drawing.Size(75, 23);
            this.btnDebug.TabIndex = 6;
            this.btnDebug.Text = "Debug";
            this.btnDebug.UseVisualStyleBackColor = true;
            this.btnDebug.Visible = false;
            // 
            // FormImport
            // 
            this.ClientSize = new System.Drawing.Size(451, 186);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormImport";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Importer les mouvements";
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        internal DevComponents.DotNetBar.Controls.CheckBoxX chbFreeStock;
        internal ElnoRa.Data.DBSearchTextBox dbstbProjectStock;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chbProjectPurchaseStock;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chbPurchaseStock;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chbProjectStock;
        internal DevComponents.DotNetBar.ButtonItem btnOk;
        internal DevComponents.DotNetBar.ButtonItem btnCancel;
        internal ElnoRa.Data.DBSearchTextBox dbstbProjectPurchaseStock;
        internal DevComponents.DotNetBar.ButtonItem btnOptions;
        internal System.Windows.Forms.Button btnDebug;
    }
}
