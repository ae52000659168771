namespace Jalvavel.Forms.Plm.Stock
{
    /// <summary>
    /// Classe formulaire Suivi d'article stock.
    /// </summary>
    public class FormStockArticleTrackings : Data.FormStandardForApi
    {
        #region " WINDOWS - CODE PILOTE FORM "

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);

        }

        internal ElnoRa.SP_DataGridView dgvTrackings;
        internal System.Windows.Forms.BindingSource bsTrackings;
        internal ElnoRa.TexteBoxMesure tbmWidth;
        internal DevComponents.DotNetBar.LabelX lblWidth;
        internal DevComponents.DotNetBar.LabelX lblLength;
        internal ElnoRa.TexteBoxMesure tbmLength;
        internal ElnoRa.SPTextBox tbxStockArtName;
        internal DevComponents.DotNetBar.LabelX lblStockArtName;
        /// <summary>
        /// Etiquette Chutes Plaques
        /// </summary>
        internal DevComponents.DotNetBar.LabelX lblPlateOffcut;
        /// <summary>
        /// Zone Chutes Plaques
        /// </summary>
        internal ElnoRa.SPTextBox tbxPlateOffcutName;
        /// <summary>
        /// Bouton Raffraichir Traçabilités.
        /// </summary>
        internal DevComponents.DotNetBar.ButtonItem btnRefresh;
        /// <summary>
        /// Etiquette traçabilité.
        /// </summary>
        internal DevComponents.DotNetBar.LabelX lblTracking;
        /// <summary>
        /// Zone numéro Traçabilité Article Stock.
        /// </summary>
        internal ElnoRa.SPTextBox tbxTrackingNumber;
        /// <summary>
        /// Cadre haut.
        /// </summary>
        internal DevComponents.DotNetBar.PanelEx pnlTop;
        /// <summary>
        /// Zone Stockage
        /// </summary>
        internal ElnoRa.SPTextBox tbxStorage;
        /// <summary>
        /// Etiquette Stockage.
        /// </summary>
        internal DevComponents.DotNetBar.LabelX lblStorage;
        /// <summary>
        /// Zone Emplacement.
        /// </summary>
        internal ElnoRa.SPTextBox tbxLocation;
        /// <summary>
        /// Etiquette Emplacement.
        /// </summary>
        internal DevComponents.DotNetBar.LabelX lblLocation;

        // REMARQUE : la procédure suivante est requise par le Concepteur Windows Form
        // Elle peut être modifiée en utilisant le Concepteur Windows Form.  
        // Ne la modifiez pas en utilisant l'éditeur de code.
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dgvCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormStockArticleTrackings));
            this.dgvTrackings = new ElnoRa.SP_DataGridView();
            this.bsTrackings = new System.Windows.Forms.BindingSource(this.components);
            this.tbmWidth = new ElnoRa.TexteBoxMesure();
            this.lblWidth = new DevComponents.DotNetBar.LabelX();
            this.lblLength = new DevComponents.DotNetBar.LabelX();
            this.tbmLength = new ElnoRa.TexteBoxMesure();
            this.tbxStockArtName = new ElnoRa.SPTextBox();
            this.lblStockArtName = new DevComponents.DotNetBar.LabelX();
            this.tbxPlateOffcutName = new ElnoRa.SPTextBox();
            this.lblPlateOffcut = new DevComponents.DotNetBar.LabelX();
            this.btnRefresh = new DevComponents.DotNetBar.ButtonItem();
            this.lblTracking = new DevComponents.DotNetBar.LabelX();
            this.tbxTrackingNumber = new ElnoRa.SPTextBox();
            this.pnlTop = new DevComponents.DotNetBar.PanelEx();
            this.tbxLocation = new ElnoRa.SPTextBox();
            this.lblLocation = new DevComponents.DotNetBar.LabelX();
            this.tbxStorage = new ElnoRa.SPTextBox();
            this.lblStorage = new DevComponents.DotNetBar.LabelX();
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
            this.pnlRecherche.SuspendLayout();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTrackings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsTrackings)).BeginInit();
            this.pnlTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolBarDockSiteRight
            // 
            this.toolBarDockSiteRight.Location = new System.Drawing.Point(890, 0);
            this.toolBarDockSiteRight.Size = new System.Drawing.Size(0, 500);
            // 
            // toolBarDockSiteLeft
            // 
            this.toolBarDockSiteLeft.Size = new System.Drawing.Size(0, 500);
            // 
            // dockSiteRight
            // 
            this.dockSiteRight.Location = new System.Drawing.Point(890, 0);
            this.dockSiteRight.Size = new System.Drawing.Size(0, 500);
            // 
            // dockSiteLeft
            // 
            this.dockSiteLeft.Size = new System.Drawing.Size(0, 500);
            // 
            // dockSiteBottom
            // 
            this.dockSiteBottom.Location = new System.Drawing.Point(0, 500);
            this.dockSiteBottom.Size = new System.Drawing.Size(890, 0);
            // 
            // dockSiteTop
            // 
            this.dockSiteTop.Size = new System.Drawing.Size(890, 0);
            // 
            // toolBarDockSiteBottom
            // 
            this.toolBarDockSiteBottom.Location = new System.Drawing.Point(0, 500);
            this.toolBarDockSiteBottom.Size = new System.Drawing.Size(890, 0);
            // 
            // toolBarDockSiteTop
            // 
            this.toolBarDockSiteTop.Size = new System.Drawing.Size(890, 0);
            // 
            // tsButtonBar
            // 
            this.tsButtonBar.Size = new System.Drawing.Size(890, 43);
            // 
            // pnlRecherche
            // 
            this.pnlRecherche.Size = new System.Drawing.Size(890, 30);
            this.pnlRecherche.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlRecherche.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.pnlRecherche.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlRecherche.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.pnlRecherche.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
                        | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlRecherche.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedText;
            this.pnlRecherche.Style.GradientAngle = 90;
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.dgvTrackings);
            this.pnlPrincipal.Controls.Add(this.pnlTop);
            this.pnlPrincipal.Location = new System.Drawing.Point(0, 43);
            this.pnlPrincipal.Padding = new System.Windows.Forms.Padding(10);
            this.pnlPrincipal.Size = new System.Drawing.Size(890, 457);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
                        | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // lblCle0
            // 
            // 
            // 
            // 
            this.lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCle0.Text = "Trackings";
            // 
            // tsBtnTools
            // 
            this.tsBtnTools.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnRefresh});
            // 
            // lblCle1
            // 
            // 
            // 
            // 
            this.lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // ecCle0
            // 
            this.ecCle0.ManageCompany = true;
            // 
            // dgvTrackings
            // 
            this.dgvTrackings.AllowExpandButtons = false;
            this.dgvTrackings.AllowUserToAddRows = false;
            this.dgvTrackings.AllowUserToChangeEditGrid = true;
            this.dgvTrackings.AllowUserToDeleteRows = false;
            this.dgvTrackings.AllowUserToResizeColumns = true;
            this.dgvTrackings.AllowUserToResizeRows = false;
            this.dgvTrackings.AutoGenerateColumns = false;
            this.dgvTrackings.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.dgvTrackings.CanEditGrid = false;
            this.dgvTrackings.CanShowToolBar = true;
            this.dgvTrackings.ColumnHeaderVisible = true;
            this.dgvTrackings.DataMember = "";
            this.dgvTrackings.DataSource = this.bsTrackings;
            dgvCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dgvCellStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            dgvCellStyle.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dgvCellStyle.ForeColor = System.Drawing.Color.Black;
            dgvCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dgvCellStyle.SelectionForeColor = System.Drawing.Color.Black;
            dgvCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvTrackings.DefaultCellStyle = dgvCellStyle;
            this.dgvTrackings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvTrackings.EditGrid = false;
            this.dgvTrackings.EnableButtonNewInBar = true;
            this.dgvTrackings.EnableButtonSupprInBar = true;
            this.dgvTrackings.EnableWaitAnim = false;
            this.dgvTrackings.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.dgvTrackings.Location = new System.Drawing.Point(10, 132);
            this.dgvTrackings.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.dgvTrackings.MultiSelect = true;
            this.dgvTrackings.Name = "dgvTrackings";
            this.dgvTrackings.RowHeadersVisible = true;
            this.dgvTrackings.SaveConfig = true;
            this.dgvTrackings.ShowColumnContextMenu = true;
            this.dgvTrackings.ShowToolBar = true;
            this.dgvTrackings.Size = new System.Drawing.Size(870, 315);
            this.dgvTrackings.SortString = null;
            this.dgvTrackings.StringAlphaNumeric = true;
            this.dgvTrackings.SupportFiltering = false;
            this.dgvTrackings.TabIndex = 90;
            this.dgvTrackings.TradContext = 0;
            this.dgvTrackings.VirtualMode = false;
            // 
            // tbmWidth
            // 
            this.tbmWidth.BackColor = System.Drawing.Color.Transparent;
            this.tbmWidth.Location = new System.Drawing.Point(375, 49);
            this.tbmWidth.Margin = new System.Windows.Forms.Padding(0);
            this.tbmWidth.MaximumSize = new System.Drawing.Size(1000, 100);
            this.tbmWidth.MaximumValue = 99999D;
            this.tbmWidth.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmWidth.Name = "tbmWidth";
            this.tbmWidth.ReadOnly = true;
            this.tbmWidth.Size = new System.Drawing.Size(133, 20);
            this.tbmWidth.TabIndex = 7;
            this.tbmWidth.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmWidth.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // lblWidth
            // 
            // 
            // 
            // 
            this.lblWidth.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblWidth.Location = new System.Drawing.Point(275, 48);
            this.lblWidth.Name = "lblWidth";
            this.lblWidth.Size = new System.Drawing.Size(97, 23);
            this.lblWidth.TabIndex = 6;
            this.lblWidth.Text = "Largeur :";
            // 
            // lblLength
            // 
            // 
            // 
            // 
            this.lblLength.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLength.Location = new System.Drawing.Point(27, 49);
            this.lblLength.Name = "lblLength";
            this.lblLength.Size = new System.Drawing.Size(97, 23);
            this.lblLength.TabIndex = 4;
            this.lblLength.Text = "Longueur :";
            // 
            // tbmLength
            // 
            this.tbmLength.BackColor = System.Drawing.Color.Transparent;
            this.tbmLength.Location = new System.Drawing.Point(130, 50);
            this.tbmLength.MandatoryField = true;
            this.tbmLength.Margin = new System.Windows.Forms.Padding(0);
            this.tbmLength.MaximumSize = new System.Drawing.Size(1000, 100);
            this.tbmLength.MaximumValue = 99999D;
            this.tbmLength.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmLength.Name = "tbmLength";
            this.tbmLength.ReadOnly = true;
            this.tbmLength.Size = new System.Drawing.Size(134, 20);
            this.tbmLength.TabIndex = 5;
            this.tbmLength.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmLength.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // tbxStockArtName
            // 
            // 
            // 
            // 
            this.tbxStockArtName.Border.Class = "TextBoxBorder";
            this.tbxStockArtName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbxStockArtName.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbxStockArtName.DisabledBackColor = System.Drawing.Color.White;
            this.tbxStockArtName.FocusHighlightColor = System.Drawing.SystemColors.Control;
            this.tbxStockArtName.FocusHighlightEnabled = true;
            this.tbxStockArtName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbxStockArtName.Location = new System.Drawing.Point(130, 20);
            this.tbxStockArtName.MaxLength = 80;
            this.tbxStockArtName.Name = "tbxStockArtName";
            this.tbxStockArtName.ReadOnly = true;
            this.tbxStockArtName.Size = new System.Drawing.Size(360, 20);
            this.tbxStockArtName.TabIndex = 1;
            // 
            // lblStockArtName
            // 
            // 
            // 
            // 
            this.lblStockArtName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblStockArtName.Location = new System.Drawing.Point(27, 19);
            this.lblStockArtName.Name = "lblStockArtName";
            this.lblStockArtName.Size = new System.Drawing.Size(97, 23);
            this.lblStockArtName.TabIndex = 0;
            this.lblStockArtName.Text = "Nom article :";
            // 
            // tbxPlateOffcutName
            // 
            // 
            // 
            // 
            this.tbxPlateOffcutName.Border.Class = "TextBoxBorder";
            this.tbxPlateOffcutName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbxPlateOffcutName.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbxPlateOffcutName.DisabledBackColor = System.Drawing.Color.White;
            this.tbxPlateOffcutName.FocusHighlightColor = System.Drawing.SystemColors.Control;
            this.tbxPlateOffcutName.FocusHighlightEnabled = true;
            this.tbxPlateOffcutName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbxPlateOffcutName.Location = new System.Drawing.Point(625, 50);
            this.tbxPlateOffcutName.MaxLength = 80;
            this.tbxPlateOffcutName.Name = "tbxPlateOffcutName";
            this.tbxPlateOffcutName.ReadOnly = true;
            this.tbxPlateOffcutName.Size = new System.Drawing.Size(119, 20);
            this.tbxPlateOffcutName.TabIndex = 9;
            // 
            // lblPlateOffcut
            // 
            // 
            // 
            // 
            this.lblPlateOffcut.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPlateOffcut.Location = new System.Drawing.Point(522, 50);
            this.lblPlateOffcut.Name = "lblPlateOffcut";
            this.lblPlateOffcut.Size = new System.Drawing.Size(97, 23);
            this.lblPlateOffcut.TabIndex = 8;
            this.lblPlateOffcut.Text = "Chute :";
            // 
            // btnRefresh
            // 
            this.btnRefresh.BeginGroup = true;
            this.btnRefresh.Category = "";
            this.btnRefresh.GlobalItem = false;
            this.btnRefresh.Icon = ((System.Drawing.Icon)(resources.GetObject("btnRefresh.Icon")));
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.F5);
            this.btnRefresh.Text = "Réinitialiser recherche";
            this.btnRefresh.Tooltip = "Réinitialiser recherche";
            // 
            // lblTracking
            // 
            // 
            // 
            // 
            this.lblTracking.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblTracking.Location = new System.Drawing.Point(522, 20);
            this.lblTracking.Name = "lblTracking";
            this.lblTracking.Size = new System.Drawing.Size(97, 23);
            this.lblTracking.TabIndex = 2;
            this.lblTracking.Text = "Traçabilité :";
            // 
            // tbxTrackingNumber
            // 
            // 
            // 
            // 
            this.tbxTrackingNumber.Border.Class = "TextBoxBorder";
            this.tbxTrackingNumber.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbxTrackingNumber.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbxTrackingNumber.DisabledBackColor = System.Drawing.Color.White;
            this.tbxTrackingNumber.FocusHighlightColor = System.Drawing.SystemColors.Control;
            this.tbxTrackingNumber.FocusHighlightEnabled = true;
            this.tbxTrackingNumber.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbxTrackingNumber.Location = new System.Drawing.Point(625, 20);
            this.tbxTrackingNumber.MaxLength = 80;
            this.tbxTrackingNumber.Name = "tbxTrackingNumber";
            this.tbxTrackingNumber.ReadOnly = true;
            this.tbxTrackingNumber.Size = new System.Drawing.Size(119, 20);
            this.tbxTrackingNumber.TabIndex = 3;
            // 
            // pnlTop
            // 
            this.pnlTop.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlTop.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
            this.pnlTop.Controls.Add(this.tbxLocation);
            this.pnlTop.Controls.Add(this.lblLocation);
            this.pnlTop.Controls.Add(this.tbxStorage);
            this.pnlTop.Controls.Add(this.lblStorage);
            this.pnlTop.Controls.Add(this.tbxStockArtName);
            this.pnlTop.Controls.Add(this.lblTracking);
            this.pnlTop.Controls.Add(this.lblStockArtName);
            this.pnlTop.Controls.Add(this.tbxTrackingNumber);
            this.pnlTop.Controls.Add(this.tbmLength);
            this.pnlTop.Controls.Add(this.lblPlateOffcut);
            this.pnlTop.Controls.Add(this.lblLength);
            this.pnlTop.Controls.Add(this.tbxPlateOffcutName);
            this.pnlTop.Controls.Add(this.lblWidth);
            this.pnlTop.Controls.Add(this.tbmWidth);
            this.pnlTop.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(10, 10);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(870, 122);
            this.pnlTop.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlTop.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.pnlTop.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.pnlTop.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedText;
            this.pnlTop.Style.GradientAngle = 90;
            this.pnlTop.TabIndex = 0;
            // 
            // tbxLocation
            // 
            // 
            // 
            // 
            this.tbxLocation.Border.Class = "TextBoxBorder";
            this.tbxLocation.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbxLocation.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbxLocation.DisabledBackColor = System.Drawing.Color.White;
            this.tbxLocation.FocusHighlightColor = System.Drawing.SystemColors.Control;
            this.tbxLocation.FocusHighlightEnabled = true;
            this.tbxLocation.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbxLocation.Location = new System.Drawing.Point(531, 82);
            this.tbxLocation.MaxLength = 80;
            this.tbxLocation.Name = "tbxLocation";
            this.tbxLocation.ReadOnly = true;
            this.tbxLocation.Size = new System.Drawing.Size(213, 20);
            this.tbxLocation.TabIndex = 13;
            // 
            // lblLocation
            // 
            // 
            // 
            // 
            this.lblLocation.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLocation.Location = new System.Drawing.Point(428, 81);
            this.lblLocation.Name = "lblLocation";
            this.lblLocation.Size = new System.Drawing.Size(97, 23);
            this.lblLocation.TabIndex = 12;
            this.lblLocation.Text = "Emplacement :";
            // 
            // tbxStorage
            // 
            // 
            // 
            // 
            this.tbxStorage.Border.Class = "TextBoxBorder";
            this.tbxStorage.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbxStorage.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbxStorage.DisabledBackColor = System.Drawing.Color.White;
            this.tbxStorage.FocusHighlightColor = System.Drawing.SystemColors.Control;
            this.tbxStorage.FocusHighlightEnabled = true;
            this.tbxStorage.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbxStorage.Location = new System.Drawing.Point(130, 80);
            this.tbxStorage.MaxLength = 80;
            this.tbxStorage.Name = "tbxStorage";
            this.tbxStorage.ReadOnly = true;
            this.tbxStorage.Size = new System.Drawing.Size(213, 20);
            this.tbxStorage.TabIndex = 11;
            // 
            // lblStorage
            // 
            // 
            // 
            // 
            this.lblStorage.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblStorage.Location = new System.Drawing.Point(27, 79);
            this.lblStorage.Name = "lblStorage";
            this.lblStorage.Size = new System.Drawing.Size(97, 23);
            this.lblStorage.TabIndex = 10;
            this.lblStorage.Text = "Stockage :";
            // 
            // FormStockArticleTrackings
            // 
            this.ActiveKey2 = false;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.LabelKey1 = "Trackings";
            this.MinimumSize = new System.Drawing.Size(890, 500);
            this.Name = "FormStockArticleTrackings";
            this.SearchPanelVisible = ValvoNia.Base.Enums.PnlRechercheStatus.Optionnel;
            this.Size = new System.Drawing.Size(890, 500);
            this.Title = "Traçabilité :";
            this.UseToolsMenuInButtonBar = true;
            this.Controls.SetChildIndex(this.toolBarDockSiteBottom, 0);
            this.Controls.SetChildIndex(this.toolBarDockSiteTop, 0);
            this.Controls.SetChildIndex(this.toolBarDockSiteRight, 0);
            this.Controls.SetChildIndex(this.toolBarDockSiteLeft, 0);
            this.Controls.SetChildIndex(this.dockSiteRight, 0);
            this.Controls.SetChildIndex(this.dockSiteLeft, 0);
            this.Controls.SetChildIndex(this.dockSiteBottom, 0);
            this.Controls.SetChildIndex(this.dockSiteTop, 0);
            this.Controls.SetChildIndex(this.tsButtonBar, 0);
            this.Controls.SetChildIndex(this.pnlRecherche, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).EndInit();
            this.pnlRecherche.ResumeLayout(false);
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTrackings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsTrackings)).EndInit();
            this.pnlTop.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #region " WINDOWS - FIN CODE PILOTE "
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Constructeur de la classe FormStockArticleTrackings.
        /// </summary>
        public FormStockArticleTrackings()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        #endregion
        #endregion
    }
}
