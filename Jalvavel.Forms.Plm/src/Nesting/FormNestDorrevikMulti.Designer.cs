namespace Jalvavel.Forms.Plm.Nesting
{
    partial class FormNestDorrevikMulti
    {
        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.LabelX lblProfile;
        internal ElnoRa.Data.DBSearchTextBox dbstbProfile;
        internal DevComponents.DotNetBar.ButtonItem btnClose;
        internal System.Windows.Forms.BindingSource bsMultiStockItem;
        private ElnoRa.TexteBoxMesure tbmLength;
        private DevComponents.DotNetBar.LabelX lblLength;
        private DevComponents.DotNetBar.LabelX lblTreatment;
        internal ElnoRa.Data.DBSearchTextBox dbstbTreatment;
        private DevComponents.DotNetBar.LabelX lblMaterial;
        internal ElnoRa.Data.DBSearchTextBox dbstbMaterial;
        internal ElnoRa.SpComboBox cbType;
        private DevComponents.DotNetBar.LabelX lblType;
        internal DevComponents.DotNetBar.LabelX lblWidth;
        internal ElnoRa.TexteBoxMesure tbmWidth;

        //Form remplace Dispose pour nettoyer la liste des composants.
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);

        }
            
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormNestDorrevikMulti));
            this.dbstbProfile = new ElnoRa.Data.DBSearchTextBox();
            this.bsMultiStockItem = new System.Windows.Forms.BindingSource(this.components);
            this.btnClose = new DevComponents.DotNetBar.ButtonItem();
            this.lblProfile = new DevComponents.DotNetBar.LabelX();
            this.tbmLength = new ElnoRa.TexteBoxMesure();
            this.lblLength = new DevComponents.DotNetBar.LabelX();
            this.lblWidth = new DevComponents.DotNetBar.LabelX();
            this.tbmWidth = new ElnoRa.TexteBoxMesure();
            this.lblMaterial = new DevComponents.DotNetBar.LabelX();
            this.dbstbMaterial = new ElnoRa.Data.DBSearchTextBox();
            this.lblTreatment = new DevComponents.DotNetBar.LabelX();
            this.dbstbTreatment = new ElnoRa.Data.DBSearchTextBox();
            this.cbType = new ElnoRa.SpComboBox();
            this.lblType = new DevComponents.DotNetBar.LabelX();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsMultiStockItem)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.lblType);
            this.pnlPrincipal.Controls.Add(this.cbType);
            this.pnlPrincipal.Controls.Add(this.lblTreatment);
            this.pnlPrincipal.Controls.Add(this.dbstbTreatment);
            this.pnlPrincipal.Controls.Add(this.lblMaterial);
            this.pnlPrincipal.Controls.Add(this.dbstbMaterial);
            this.pnlPrincipal.Controls.Add(this.lblWidth);
            this.pnlPrincipal.Controls.Add(this.tbmWidth);
            this.pnlPrincipal.Controls.Add(this.lblLength);
            this.pnlPrincipal.Controls.Add(this.tbmLength);
            this.pnlPrincipal.Controls.Add(this.lblProfile);
            this.pnlPrincipal.Controls.Add(this.dbstbProfile);
            this.pnlPrincipal.Size = new System.Drawing.Size(514, 187);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Top)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            this.pnlPrincipal.TabIndex = 0;
            // 
            // stateBar
            // 
            this.stateBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnClose});
            this.stateBar.Location = new System.Drawing.Point(0, 187);
            this.stateBar.Size = new System.Drawing.Size(514, 42);
            // 
            // dbstbProfile
            // 
            this.dbstbProfile.AffichageIcone = true;
            this.dbstbProfile.AllowDBNull = true;
            this.dbstbProfile.AllowManualBackColor = false;
            this.dbstbProfile.AutoCreation = false;
            this.dbstbProfile.bConfirmeCreation = true;
            this.dbstbProfile.Champ = "fl_profile";
            this.dbstbProfile.ChampCle = "profile";
            this.dbstbProfile.ChampDefaultSort = null;
            this.dbstbProfile.DataBindings.Add(new System.Windows.Forms.Binding("NestingUserEntry", this.bsMultiStockItem, "profile", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.dbstbProfile.ForbiddenChar = null;
            this.dbstbProfile.GetValRequete = false;
            this.dbstbProfile.HasEmptyRow = false;
            this.dbstbProfile.Location = new System.Drawing.Point(100, 20);
            this.dbstbProfile.MandatoryField = false;
            this.dbstbProfile.Margin = new System.Windows.Forms.Padding(0);
            this.dbstbProfile.MaxLength = 32767;
            this.dbstbProfile.ModeRequete = true;
            this.dbstbProfile.Name = "dbstbProfile";
            this.dbstbProfile.ReadOnly = false;
            this.dbstbProfile.Requete = null;
            this.dbstbProfile.SelectionLength = 0;
            this.dbstbProfile.SelectionStart = 0;
            this.dbstbProfile.SelectProfileAuto = false;
            this.dbstbProfile.Size = new System.Drawing.Size(174, 20);
            this.dbstbProfile.TabIndex = 1;
            this.dbstbProfile.Table = "fl_profile";
            this.dbstbProfile.Titre = "Profilé";
            // 
            // bsMultiStockItem
            // 
            this.bsMultiStockItem.DataSource = typeof(NormeLin.Plm.StockView.MultiStockItem);
            // 
            // btnClose
            // 
            this.btnClose.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnClose.Icon = ((System.Drawing.Icon)(resources.GetObject("btnClose.Icon")));
            this.btnClose.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnClose.Name = "btnClose";
            this.btnClose.Text = "Fermer";
            // 
            // lblProfile
            // 
            this.lblProfile.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblProfile.Location = new System.Drawing.Point(19, 19);
            this.lblProfile.Name = "lblProfile";
            this.lblProfile.Size = new System.Drawing.Size(75, 23);
            this.lblProfile.TabIndex = 0;
            this.lblProfile.Text = "Profilé";
            // 
            // tbmLength
            // 
            this.tbmLength.BackColor = System.Drawing.Color.Transparent;
            this.tbmLength.DataBindings.Add(new System.Windows.Forms.Binding("ReportNestStep", this.bsMultiStockItem, "length", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmLength.DataBindings.Add(new System.Windows.Forms.Binding("ComputeCrossPlaceRule", this.bsMultiStockItem, "typeLinear", true));
            this.tbmLength.Location = new System.Drawing.Point(100, 147);
            this.tbmLength.Margin = new System.Windows.Forms.Padding(0);
            this.tbmLength.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbmLength.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmLength.Name = "tbmLength";
            this.tbmLength.Size = new System.Drawing.Size(118, 20);
            this.tbmLength.SupportNullValue = true;
            this.tbmLength.TabIndex = 9;
            this.tbmLength.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmLength.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // lblLength
            // 
            this.lblLength.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLength.Location = new System.Drawing.Point(19, 146);
            this.lblLength.Name = "lblLength";
            this.lblLength.Size = new System.Drawing.Size(75, 23);
            this.lblLength.TabIndex = 8;
            this.lblLength.Text = "Longueur";
            // 
            // lblWidth
            // 
            this.lblWidth.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblWidth.Location = new System.Drawing.Point(260, 146);
            this.lblWidth.Name = "lblWidth";
            this.lblWidth.Size = new System.Drawing.Size(75, 23);
            this.lblWidth.TabIndex = 10;
            this.lblWidth.Text = "Largeur";
            // 
            // tbmWidth
            // 
            this.tbmWidth.DataBindings.Add(new System.Windows.Forms.Binding("ReportNestStep", this.bsMultiStockItem, "length", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmWidth.DataBindings.Add(new System.Windows.Forms.Binding("ComputeCrossPlaceRule", this.bsMultiStockItem, "typeLinear", true));
            this.tbmWidth.BackColor = System.Drawing.Color.Transparent;
            this.tbmWidth.Location = new System.Drawing.Point(341, 147);
            this.tbmWidth.Margin = new System.Windows.Forms.Padding(0);
            this.tbmWidth.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbmWidth.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmWidth.Name = "tbmWidth";
            this.tbmWidth.Size = new System.Drawing.Size(118, 20);
            this.tbmWidth.SupportNullValue = true;
            this.tbmWidth.TabIndex = 11;
            this.tbmWidth.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmWidth.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // lblTreatment
            // 
            this.lblTreatment.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblTreatment.Location = new System.Drawing.Point(19, 81);
            this.lblTreatment.Name = "lblTreatment";
            this.lblTreatment.Size = new System.Drawing.Size(75, 23);
            this.lblTreatment.TabIndex = 4;
            this.lblTreatment.Text = "Traitement";
            // 
            // dbstbTreatment
            // 
            this.dbstbTreatment.AffichageIcone = true;
            this.dbstbTreatment.AllowDBNull = true;
            this.dbstbTreatment.AllowManualBackColor = false;
            this.dbstbTreatment.AutoCreation = false;
            this.dbstbTreatment.bConfirmeCreation = true;
            this.dbstbTreatment.Champ = "fl_treatment";
            this.dbstbTreatment.ChampCle = "treatment";
            this.dbstbTreatment.ChampDefaultSort = null;
            this.dbstbTreatment.DataBindings.Add(new System.Windows.Forms.Binding("NestingUserEntry", this.bsMultiStockItem, "treatment", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.dbstbTreatment.ForbiddenChar = null;
            this.dbstbTreatment.GetValRequete = false;
            this.dbstbTreatment.HasEmptyRow = false;
            this.dbstbTreatment.Location = new System.Drawing.Point(100, 82);
            this.dbstbTreatment.MandatoryField = false;
            this.dbstbTreatment.Margin = new System.Windows.Forms.Padding(0);
            this.dbstbTreatment.MaxLength = 32767;
            this.dbstbTreatment.ModeRequete = true;
            this.dbstbTreatment.Name = "dbstbTreatment";
            this.dbstbTreatment.ReadOnly = false;
            this.dbstbTreatment.Requete = null;
            this.dbstbTreatment.SelectionLength = 0;
            this.dbstbTreatment.SelectionStart = 0;
            this.dbstbTreatment.SelectProfileAuto = false;
            this.dbstbTreatment.Size = new System.Drawing.Size(174, 20);
            this.dbstbTreatment.TabIndex = 5;
            this.dbstbTreatment.Table = "fl_treatment";
            this.dbstbTreatment.Titre = "Traitement";
            // 
            // lblMaterial
            // 
            this.lblMaterial.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblMaterial.Location = new System.Drawing.Point(19, 50);
            this.lblMaterial.Name = "lblMaterial";
            this.lblMaterial.Size = new System.Drawing.Size(75, 23);
            this.lblMaterial.TabIndex = 2;
            this.lblMaterial.Text = "Matière";
            // 
            // dbstbMaterial
            // 
            this.dbstbMaterial.AffichageIcone = true;
            this.dbstbMaterial.AllowDBNull = true;
            this.dbstbMaterial.AllowManualBackColor = false;
            this.dbstbMaterial.AutoCreation = false;
            this.dbstbMaterial.bConfirmeCreation = true;
            this.dbstbMaterial.Champ = "mtr_code";
            this.dbstbMaterial.ChampCle = "material";
            this.dbstbMaterial.ChampDefaultSort = null;
            this.dbstbMaterial.DataBindings.Add(new System.Windows.Forms.Binding("NestingUserEntry", this.bsMultiStockItem, "material", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.dbstbMaterial.ForbiddenChar = null;
            this.dbstbMaterial.GetValRequete = false;
            this.dbstbMaterial.HasEmptyRow = false;
            this.dbstbMaterial.Location = new System.Drawing.Point(100, 51);
            this.dbstbMaterial.MandatoryField = false;
            this.dbstbMaterial.Margin = new System.Windows.Forms.Padding(0);
            this.dbstbMaterial.MaxLength = 32767;
            this.dbstbMaterial.ModeRequete = true;
            this.dbstbMaterial.Name = "dbstbMaterial";
            this.dbstbMaterial.ReadOnly = false;
            this.dbstbMaterial.Requete = null;
            this.dbstbMaterial.SelectionLength = 0;
            this.dbstbMaterial.SelectionStart = 0;
            this.dbstbMaterial.SelectProfileAuto = false;
            this.dbstbMaterial.Size = new System.Drawing.Size(174, 20);
            this.dbstbMaterial.TabIndex = 3;
            this.dbstbMaterial.Table = "mtr_material";
            this.dbstbMaterial.Titre = "Matière";
            // 
            // cbType
            // 
            this.cbType.DataBindings.Add(new System.Windows.Forms.Binding("areaToleranceType", this.bsMultiStockItem, "type", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbType.ForeColor = System.Drawing.Color.Black;
            this.cbType.FormattingEnabled = true;
            this.cbType.ItemHeight = 15;
            this.cbType.Location = new System.Drawing.Point(100, 114);
            this.cbType.Name = "cbType";
            this.cbType.Size = new System.Drawing.Size(174, 21);
            this.cbType.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbType.TabIndex = 7;
            // 
            // lblType
            // 
            this.lblType.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblType.Location = new System.Drawing.Point(19, 113);
            this.lblType.Name = "lblType";
            this.lblType.Size = new System.Drawing.Size(75, 23);
            this.lblType.TabIndex = 6;
            this.lblType.Text = "Type";
            // 
            // FormNestDorrevikMulti
            // 
            this.ClientSize = new System.Drawing.Size(514, 229);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormNestDorrevikMulti";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Détails sur le stock multiple";
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsMultiStockItem)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
