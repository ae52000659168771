namespace Jalvavel.Forms.Base.WA
{
    public class FormStockRefInput : FormDialog
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;


        #region Composants Windows Form
        internal DevComponents.DotNetBar.LabelX lblTitle;
        internal ElnoRa.SPTextBox tbStockRefInput;
        internal DevComponents.DotNetBar.LabelX lblError;
        internal DevComponents.DotNetBar.LabelX lblFoundLength;
        internal DevComponents.DotNetBar.LabelX lblFoundMaterial;
        internal DevComponents.DotNetBar.LabelX lblFoundProfile;
        internal DevComponents.DotNetBar.LabelX lblExpectedLength;
        internal DevComponents.DotNetBar.LabelX lblExpectedMaterial;
        internal DevComponents.DotNetBar.LabelX lblExpectedProfile;
        internal DevComponents.DotNetBar.ButtonX btnCheckDorrevikId;
        internal DevComponents.DotNetBar.LabelX lblErrorOther;
        internal DevComponents.DotNetBar.LabelX lblExpectedIdt;
        internal DevComponents.DotNetBar.LabelX lblExpectedNest;
        internal DevComponents.DotNetBar.LabelX lblExpectedJob;
        internal DevComponents.DotNetBar.LabelX lblPrf;
        internal DevComponents.DotNetBar.LabelX labelX1;
        internal DevComponents.DotNetBar.LabelX labelX2;
        internal DevComponents.DotNetBar.LabelX lblJob;
        internal DevComponents.DotNetBar.LabelX lblLen;
        internal DevComponents.DotNetBar.LabelX lblMaterial;
        internal DevComponents.DotNetBar.LabelX lblRemnant;
        internal DevComponents.DotNetBar.LabelX lblFoundRemnant;
        internal DevComponents.DotNetBar.LabelX lblExpectedRemnant;
        internal ElnoRa.Data.DBSearchTextBox dbstbStorage;
        internal ElnoRa.Data.DBSearchTextBox dbstbLocation;
        internal DevComponents.DotNetBar.LabelX lblRemnantStorage;
        internal DevComponents.DotNetBar.LabelX lblRemnantWarehouse;
        internal DevComponents.DotNetBar.LabelX labelX3;
        internal ElnoRa.SpIntegerInput iiChosenRemnant;
        internal DevComponents.DotNetBar.Validator.Highlighter highlighter;
        #endregion

        public FormStockRefInput()
        {
            InitializeComponent();
        }

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormStockRefInput));
            this.lblTitle = new DevComponents.DotNetBar.LabelX();
            this.tbStockRefInput = new ElnoRa.SPTextBox();
            this.lblError = new DevComponents.DotNetBar.LabelX();
            this.lblExpectedProfile = new DevComponents.DotNetBar.LabelX();
            this.lblExpectedMaterial = new DevComponents.DotNetBar.LabelX();
            this.lblExpectedLength = new DevComponents.DotNetBar.LabelX();
            this.lblFoundLength = new DevComponents.DotNetBar.LabelX();
            this.lblFoundMaterial = new DevComponents.DotNetBar.LabelX();
            this.lblFoundProfile = new DevComponents.DotNetBar.LabelX();
            this.btnCheckDorrevikId = new DevComponents.DotNetBar.ButtonX();
            this.lblErrorOther = new DevComponents.DotNetBar.LabelX();
            this.lblExpectedIdt = new DevComponents.DotNetBar.LabelX();
            this.lblExpectedNest = new DevComponents.DotNetBar.LabelX();
            this.lblExpectedJob = new DevComponents.DotNetBar.LabelX();
            this.lblPrf = new DevComponents.DotNetBar.LabelX();
            this.lblMaterial = new DevComponents.DotNetBar.LabelX();
            this.lblLen = new DevComponents.DotNetBar.LabelX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.lblJob = new DevComponents.DotNetBar.LabelX();
            this.lblRemnant = new DevComponents.DotNetBar.LabelX();
            this.lblFoundRemnant = new DevComponents.DotNetBar.LabelX();
            this.lblExpectedRemnant = new DevComponents.DotNetBar.LabelX();
            this.dbstbLocation = new ElnoRa.Data.DBSearchTextBox();
            this.dbstbStorage = new ElnoRa.Data.DBSearchTextBox();
            this.lblRemnantWarehouse = new DevComponents.DotNetBar.LabelX();
            this.lblRemnantStorage = new DevComponents.DotNetBar.LabelX();
            this.iiChosenRemnant = new ElnoRa.SpIntegerInput();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.highlighter = new DevComponents.DotNetBar.Validator.Highlighter();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.iiChosenRemnant)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.labelX3);
            this.pnlMain.Controls.Add(this.iiChosenRemnant);
            this.pnlMain.Controls.Add(this.lblRemnantStorage);
            this.pnlMain.Controls.Add(this.lblRemnantWarehouse);
            this.pnlMain.Controls.Add(this.dbstbStorage);
            this.pnlMain.Controls.Add(this.dbstbLocation);
            this.pnlMain.Controls.Add(this.lblRemnant);
            this.pnlMain.Controls.Add(this.lblFoundRemnant);
            this.pnlMain.Controls.Add(this.lblExpectedRemnant);
            this.pnlMain.Controls.Add(this.labelX1);
            this.pnlMain.Controls.Add(this.labelX2);
            this.pnlMain.Controls.Add(this.lblJob);
            this.pnlMain.Controls.Add(this.lblLen);
            this.pnlMain.Controls.Add(this.lblMaterial);
            this.pnlMain.Controls.Add(this.lblPrf);
            this.pnlMain.Controls.Add(this.lblExpectedIdt);
            this.pnlMain.Controls.Add(this.lblExpectedNest);
            this.pnlMain.Controls.Add(this.lblExpectedJob);
            this.pnlMain.Controls.Add(this.lblErrorOther);
            this.pnlMain.Controls.Add(this.btnCheckDorrevikId);
            this.pnlMain.Controls.Add(this.lblFoundLength);
            this.pnlMain.Controls.Add(this.lblFoundMaterial);
            this.pnlMain.Controls.Add(this.lblFoundProfile);
            this.pnlMain.Controls.Add(this.lblExpectedLength);
            this.pnlMain.Controls.Add(this.lblExpectedMaterial);
            this.pnlMain.Controls.Add(this.lblExpectedProfile);
            this.pnlMain.Controls.Add(this.lblError);
            this.pnlMain.Controls.Add(this.tbStockRefInput);
            this.pnlMain.Controls.Add(this.lblTitle);
            this.pnlMain.Size = new System.Drawing.Size(855, 271);
            this.pnlMain.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlMain.Style.BackColor1.Color = System.Drawing.Color.White;
            this.pnlMain.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlMain.Style.BorderColor.Color = System.Drawing.Color.White;
            this.pnlMain.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlMain.Style.GradientAngle = 90;
            // 
            // lblTitle
            // 
            this.lblTitle.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblTitle.Location = new System.Drawing.Point(150, 17);
            this.lblTitle.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(145, 43);
            this.lblTitle.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "Tt";
            this.lblTitle.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // tbStockRefInput
            // 
            this.tbStockRefInput.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.tbStockRefInput.Border.Class = "TextBoxBorder";
            this.tbStockRefInput.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbStockRefInput.DisabledBackColor = System.Drawing.Color.White;
            this.tbStockRefInput.ForeColor = System.Drawing.Color.Black;
            this.tbStockRefInput.Location = new System.Drawing.Point(73, 149);
            this.tbStockRefInput.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.tbStockRefInput.Name = "tbStockRefInput";
            this.tbStockRefInput.PreventEnterBeep = true;
            this.tbStockRefInput.Size = new System.Drawing.Size(354, 26);
            this.tbStockRefInput.TabIndex = 1;
            // 
            // lblError
            // 
            this.lblError.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblError.ForeColor = System.Drawing.Color.Red;
            this.lblError.Location = new System.Drawing.Point(150, 105);
            this.lblError.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.lblError.Name = "lblError";
            this.lblError.Size = new System.Drawing.Size(145, 31);
            this.lblError.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.lblError.TabIndex = 2;
            this.lblError.Text = "Error";
            this.lblError.TextAlignment = System.Drawing.StringAlignment.Far;
            this.lblError.Visible = false;
            // 
            // lblExpectedProfile
            // 
            this.lblExpectedProfile.BackColor = System.Drawing.Color.Silver;
            this.lblExpectedProfile.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblExpectedProfile.Location = new System.Drawing.Point(313, 80);
            this.lblExpectedProfile.Name = "lblExpectedProfile";
            this.lblExpectedProfile.Size = new System.Drawing.Size(114, 23);
            this.lblExpectedProfile.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.lblExpectedProfile.TabIndex = 3;
            this.lblExpectedProfile.UseWaitCursor = true;
            // 
            // lblExpectedMaterial
            // 
            this.lblExpectedMaterial.BackColor = System.Drawing.Color.Silver;
            this.lblExpectedMaterial.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblExpectedMaterial.Location = new System.Drawing.Point(437, 80);
            this.lblExpectedMaterial.Name = "lblExpectedMaterial";
            this.lblExpectedMaterial.Size = new System.Drawing.Size(114, 23);
            this.lblExpectedMaterial.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.lblExpectedMaterial.TabIndex = 4;
            this.lblExpectedMaterial.UseWaitCursor = true;
            // 
            // lblExpectedLength
            // 
            this.lblExpectedLength.BackColor = System.Drawing.Color.Silver;
            this.lblExpectedLength.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblExpectedLength.Location = new System.Drawing.Point(561, 80);
            this.lblExpectedLength.Name = "lblExpectedLength";
            this.lblExpectedLength.Size = new System.Drawing.Size(114, 23);
            this.lblExpectedLength.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.lblExpectedLength.TabIndex = 5;
            this.lblExpectedLength.TextAlignment = System.Drawing.StringAlignment.Far;
            this.lblExpectedLength.UseWaitCursor = true;
            // 
            // lblFoundLength
            // 
            this.lblFoundLength.BackColor = System.Drawing.Color.Silver;
            this.lblFoundLength.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblFoundLength.Location = new System.Drawing.Point(561, 109);
            this.lblFoundLength.Name = "lblFoundLength";
            this.lblFoundLength.Size = new System.Drawing.Size(114, 23);
            this.lblFoundLength.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.lblFoundLength.TabIndex = 8;
            this.lblFoundLength.TextAlignment = System.Drawing.StringAlignment.Far;
            this.lblFoundLength.UseWaitCursor = true;
            // 
            // lblFoundMaterial
            // 
            this.lblFoundMaterial.BackColor = System.Drawing.Color.Silver;
            this.lblFoundMaterial.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblFoundMaterial.Location = new System.Drawing.Point(437, 109);
            this.lblFoundMaterial.Name = "lblFoundMaterial";
            this.lblFoundMaterial.Size = new System.Drawing.Size(114, 23);
            this.lblFoundMaterial.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.lblFoundMaterial.TabIndex = 7;
            this.lblFoundMaterial.UseWaitCursor = true;
            // 
            // lblFoundProfile
            // 
            this.lblFoundProfile.BackColor = System.Drawing.Color.Silver;
            this.lblFoundProfile.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblFoundProfile.Location = new System.Drawing.Point(313, 109);
            this.lblFoundProfile.Name = "lblFoundProfile";
            this.lblFoundProfile.Size = new System.Drawing.Size(114, 23);
            this.lblFoundProfile.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.lblFoundProfile.TabIndex = 6;
            this.lblFoundProfile.UseWaitCursor = true;
            // 
            // btnCheckDorrevikId
            // 
            this.btnCheckDorrevikId.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnCheckDorrevikId.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnCheckDorrevikId.Image = ((System.Drawing.Image)(resources.GetObject("btnCheckDorrevikId.Image")));
            this.btnCheckDorrevikId.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.btnCheckDorrevikId.Location = new System.Drawing.Point(434, 149);
            this.btnCheckDorrevikId.Name = "btnCheckDorrevikId";
            this.btnCheckDorrevikId.Size = new System.Drawing.Size(91, 64);
            this.btnCheckDorrevikId.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.btnCheckDorrevikId.TabIndex = 10;
            this.btnCheckDorrevikId.Text = "Ajouter";
            // 
            // lblErrorOther
            // 
            this.lblErrorOther.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblErrorOther.Location = new System.Drawing.Point(73, 185);
            this.lblErrorOther.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.lblErrorOther.Name = "lblErrorOther";
            this.lblErrorOther.Size = new System.Drawing.Size(354, 67);
            this.lblErrorOther.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.lblErrorOther.TabIndex = 11;
            this.lblErrorOther.Visible = false;
            // 
            // lblExpectedIdt
            // 
            this.lblExpectedIdt.BackColor = System.Drawing.Color.Silver;
            this.lblExpectedIdt.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblExpectedIdt.Location = new System.Drawing.Point(618, 27);
            this.lblExpectedIdt.Name = "lblExpectedIdt";
            this.lblExpectedIdt.Size = new System.Drawing.Size(57, 23);
            this.lblExpectedIdt.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.lblExpectedIdt.TabIndex = 14;
            this.lblExpectedIdt.TextAlignment = System.Drawing.StringAlignment.Far;
            this.lblExpectedIdt.UseWaitCursor = true;
            // 
            // lblExpectedNest
            // 
            this.lblExpectedNest.BackColor = System.Drawing.Color.Silver;
            this.lblExpectedNest.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblExpectedNest.Location = new System.Drawing.Point(494, 27);
            this.lblExpectedNest.Name = "lblExpectedNest";
            this.lblExpectedNest.Size = new System.Drawing.Size(114, 23);
            this.lblExpectedNest.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.lblExpectedNest.TabIndex = 13;
            this.lblExpectedNest.UseWaitCursor = true;
            // 
            // lblExpectedJob
            // 
            this.lblExpectedJob.BackColor = System.Drawing.Color.Silver;
            this.lblExpectedJob.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblExpectedJob.Location = new System.Drawing.Point(313, 27);
            this.lblExpectedJob.Name = "lblExpectedJob";
            this.lblExpectedJob.Size = new System.Drawing.Size(171, 23);
            this.lblExpectedJob.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.lblExpectedJob.TabIndex = 12;
            this.lblExpectedJob.UseWaitCursor = true;
            // 
            // lblPrf
            // 
            this.lblPrf.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPrf.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPrf.Location = new System.Drawing.Point(313, 56);
            this.lblPrf.Name = "lblPrf";
            this.lblPrf.Size = new System.Drawing.Size(114, 18);
            this.lblPrf.TabIndex = 15;
            this.lblPrf.Text = "Profil";
            // 
            // labelX1
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelX1.Location = new System.Drawing.Point(618, 3);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(57, 18);
            this.labelX1.TabIndex = 20;
            this.labelX1.Text = "Idt";
            this.labelX1.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // labelX2
            // 
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelX2.Location = new System.Drawing.Point(494, 3);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(114, 18);
            this.labelX2.TabIndex = 19;
            this.labelX2.Text = "Nesting";
            // 
            // lblJob
            // 
            this.lblJob.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblJob.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblJob.Location = new System.Drawing.Point(313, 3);
            this.lblJob.Name = "lblJob";
            this.lblJob.Size = new System.Drawing.Size(171, 18);
            this.lblJob.TabIndex = 18;
            this.lblJob.Text = "Nom job";
            // 
            // lblLen
            // 
            this.lblLen.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLen.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLen.Location = new System.Drawing.Point(561, 56);
            this.lblLen.Name = "lblLen";
            this.lblLen.Size = new System.Drawing.Size(114, 18);
            this.lblLen.TabIndex = 17;
            this.lblLen.Text = "Length";
            this.lblLen.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblMaterial
            // 
            this.lblMaterial.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblMaterial.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMaterial.Location = new System.Drawing.Point(437, 56);
            this.lblMaterial.Name = "lblMaterial";
            this.lblMaterial.Size = new System.Drawing.Size(114, 18);
            this.lblMaterial.TabIndex = 16;
            this.lblMaterial.Text = "Material";
            // 
            // lblRemnant
            // 
            this.lblRemnant.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblRemnant.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRemnant.Location = new System.Drawing.Point(687, 56);
            this.lblRemnant.Name = "lblRemnant";
            this.lblRemnant.Size = new System.Drawing.Size(114, 18);
            this.lblRemnant.TabIndex = 23;
            this.lblRemnant.Text = "Remnant";
            this.lblRemnant.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblFoundRemnant
            // 
            this.lblFoundRemnant.BackColor = System.Drawing.Color.Silver;
            this.lblFoundRemnant.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblFoundRemnant.Location = new System.Drawing.Point(685, 109);
            this.lblFoundRemnant.Name = "lblFoundRemnant";
            this.lblFoundRemnant.Size = new System.Drawing.Size(114, 23);
            this.lblFoundRemnant.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.lblFoundRemnant.TabIndex = 22;
            this.lblFoundRemnant.TextAlignment = System.Drawing.StringAlignment.Far;
            this.lblFoundRemnant.UseWaitCursor = true;
            // 
            // lblExpectedRemnant
            // 
            this.lblExpectedRemnant.BackColor = System.Drawing.Color.Silver;
            this.lblExpectedRemnant.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblExpectedRemnant.Location = new System.Drawing.Point(685, 80);
            this.lblExpectedRemnant.Name = "lblExpectedRemnant";
            this.lblExpectedRemnant.Size = new System.Drawing.Size(114, 23);
            this.lblExpectedRemnant.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.lblExpectedRemnant.TabIndex = 21;
            this.lblExpectedRemnant.TextAlignment = System.Drawing.StringAlignment.Far;
            this.lblExpectedRemnant.UseWaitCursor = true;
            // 
            // dbstbLocation
            // 
            this.dbstbLocation.AffichageIcone = true;
            this.dbstbLocation.AllowDBNull = true;
            this.dbstbLocation.AllowManualBackColor = false;
            this.dbstbLocation.AutoCreation = false;
            this.dbstbLocation.bConfirmeCreation = true;
            this.dbstbLocation.Champ = "";
            this.dbstbLocation.ChampCle = "";
            this.dbstbLocation.ChampDefaultSort = null;
            this.dbstbLocation.Enabled = false;
            this.dbstbLocation.ForbiddenChar = null;
            this.dbstbLocation.HasEmptyRow = false;
            this.dbstbLocation.Location = new System.Drawing.Point(688, 223);
            this.dbstbLocation.MandatoryField = false;
            this.dbstbLocation.Margin = new System.Windows.Forms.Padding(0);
            this.dbstbLocation.MaxLength = 32767;
            this.dbstbLocation.ModeRequete = false;
            this.dbstbLocation.Name = "dbstbLocation";
            this.dbstbLocation.ReadOnly = false;
            this.dbstbLocation.Requete = null;
            this.dbstbLocation.SelectionLength = 0;
            this.dbstbLocation.SelectionStart = 0;
            this.dbstbLocation.SelectProfileAuto = false;
            this.dbstbLocation.Size = new System.Drawing.Size(116, 26);
            this.dbstbLocation.TabIndex = 24;
            this.dbstbLocation.Table = "PLANT";
            this.dbstbLocation.Titre = "Storage";
            this.dbstbLocation.Visible = false;
            // 
            // dbstbStorage
            // 
            this.dbstbStorage.AffichageIcone = true;
            this.dbstbStorage.AllowDBNull = true;
            this.dbstbStorage.AllowManualBackColor = false;
            this.dbstbStorage.AutoCreation = false;
            this.dbstbStorage.bConfirmeCreation = true;
            this.dbstbStorage.Champ = "Plt_Libelle";
            this.dbstbStorage.ChampCle = "Plt_Id";
            this.dbstbStorage.ChampDefaultSort = null;
            this.dbstbStorage.ForbiddenChar = null;
            this.dbstbStorage.HasEmptyRow = false;
            this.dbstbStorage.Location = new System.Drawing.Point(688, 185);
            this.dbstbStorage.MandatoryField = false;
            this.dbstbStorage.Margin = new System.Windows.Forms.Padding(0);
            this.dbstbStorage.MaxLength = 32767;
            this.dbstbStorage.ModeRequete = false;
            this.dbstbStorage.Name = "dbstbStorage";
            this.dbstbStorage.ReadOnly = false;
            this.dbstbStorage.Requete = null;
            this.dbstbStorage.SelectionLength = 0;
            this.dbstbStorage.SelectionStart = 0;
            this.dbstbStorage.SelectProfileAuto = false;
            this.dbstbStorage.Size = new System.Drawing.Size(116, 26);
            this.dbstbStorage.TabIndex = 25;
            this.dbstbStorage.Table = "PLANT";
            this.dbstbStorage.Titre = "Warehouse";
            // 
            // lblRemnantWarehouse
            // 
            this.lblRemnantWarehouse.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblRemnantWarehouse.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRemnantWarehouse.Location = new System.Drawing.Point(571, 189);
            this.lblRemnantWarehouse.Name = "lblRemnantWarehouse";
            this.lblRemnantWarehouse.Size = new System.Drawing.Size(114, 18);
            this.lblRemnantWarehouse.TabIndex = 26;
            this.lblRemnantWarehouse.Text = "Remnant warehouse";
            this.lblRemnantWarehouse.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblRemnantStorage
            // 
            this.lblRemnantStorage.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblRemnantStorage.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRemnantStorage.Location = new System.Drawing.Point(532, 227);
            this.lblRemnantStorage.Name = "lblRemnantStorage";
            this.lblRemnantStorage.Size = new System.Drawing.Size(153, 18);
            this.lblRemnantStorage.TabIndex = 27;
            this.lblRemnantStorage.Text = "Remnant storage";
            this.lblRemnantStorage.TextAlignment = System.Drawing.StringAlignment.Far;
            this.lblRemnantStorage.Visible = false;
            // 
            // iiChosenRemnant
            // 
            // 
            // 
            // 
            this.iiChosenRemnant.BackgroundStyle.Class = "DateTimeInputBackground";
            this.iiChosenRemnant.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiChosenRemnant.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiChosenRemnant.Increment = 200;
            this.iiChosenRemnant.Location = new System.Drawing.Point(688, 149);
            this.iiChosenRemnant.MinValue = 0;
            this.iiChosenRemnant.Name = "iiChosenRemnant";
            this.iiChosenRemnant.ShowUpDown = true;
            this.iiChosenRemnant.Size = new System.Drawing.Size(116, 26);
            this.iiChosenRemnant.TabIndex = 28;
            // 
            // labelX3
            // 
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX3.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelX3.Location = new System.Drawing.Point(571, 153);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new System.Drawing.Size(114, 18);
            this.labelX3.TabIndex = 29;
            this.labelX3.Text = "Remnant";
            this.labelX3.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // highlighter
            // 
            this.highlighter.ContainerControl = this;
            this.highlighter.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            // 
            // FormStockRefInput
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Margin = new System.Windows.Forms.Padding(6, 8, 6, 8);
            this.MinimumSize = new System.Drawing.Size(788, 474);
            this.Name = "FormStockRefInput";
            this.Size = new System.Drawing.Size(859, 474);
            this.Title = "Title";
            this.pnlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.iiChosenRemnant)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing) 
                if (components != null)
                    components.Dispose();

            base.Dispose(disposing);
        }
    }

}
