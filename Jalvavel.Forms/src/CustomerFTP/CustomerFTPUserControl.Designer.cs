namespace Jalvavel.Forms.CustomerFTP
{
    partial class CustomerFTPUserControl
    {
        /// <summary> 
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private DevComponents.DotNetBar.PanelEx panelEx1;
        private ElnoRa.SpTableLayoutPanel layoutList;
        private ElnoRa.PathTextBox tbdLocalFolder;
        private ElnoRa.SpListView lvDistantFile;
        internal DevComponents.DotNetBar.LabelX lblLocalFolder;
        private DevComponents.DotNetBar.LabelX lblDistantFolder;
        private System.Windows.Forms.ColumnHeader clFile;
        private System.Windows.Forms.ColumnHeader clCreated;
        private System.Windows.Forms.ColumnHeader clModified;
        private System.Windows.Forms.ColumnHeader clSize;
        private DevComponents.DotNetBar.PanelEx panelEx2;
        private DevComponents.DotNetBar.ButtonX btnRemove;
        private DevComponents.DotNetBar.PanelEx panelEx3;
        private DevComponents.DotNetBar.ButtonX btnAdd;
        private DevComponents.DotNetBar.PanelEx panelEx4;
        private DevComponents.DotNetBar.LabelX lblOperation;
        private DevComponents.DotNetBar.Controls.ProgressBarX twoStateAnimator1;
        private DevComponents.DotNetBar.ControlContainerItem controlContainerItem1;
        private DevComponents.DotNetBar.ItemContainer itemContainer1;
        private DevComponents.DotNetBar.ButtonItem buttonItem1;
        private DevComponents.DotNetBar.LabelX lblCustomer;
        private System.Windows.Forms.ImageList imgList;
        internal DevComponents.DotNetBar.LabelX lblNetwork;
        internal ElnoRa.FileListView lvLocalFile;

        /// <summary> 
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur de composants

        /// <summary> 
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomerFTPUserControl));
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.layoutList = new ElnoRa.SpTableLayoutPanel();
            this.tbdLocalFolder = new ElnoRa.PathTextBox();
            this.lvDistantFile = new ElnoRa.SpListView();
            this.clFile = new System.Windows.Forms.ColumnHeader();
            this.clCreated = new System.Windows.Forms.ColumnHeader();
            this.clModified = new System.Windows.Forms.ColumnHeader();
            this.clSize = new System.Windows.Forms.ColumnHeader();
            this.itemContainer1 = new DevComponents.DotNetBar.ItemContainer();
            this.lblLocalFolder = new DevComponents.DotNetBar.LabelX();
            this.lblDistantFolder = new DevComponents.DotNetBar.LabelX();
            this.buttonItem1 = new DevComponents.DotNetBar.ButtonItem();
            this.panelEx2 = new DevComponents.DotNetBar.PanelEx();
            this.panelEx3 = new DevComponents.DotNetBar.PanelEx();
            this.panelEx4 = new DevComponents.DotNetBar.PanelEx();
            this.lblOperation = new DevComponents.DotNetBar.LabelX();
            this.twoStateAnimator1 = new DevComponents.DotNetBar.Controls.ProgressBarX();
            this.lblCustomer = new DevComponents.DotNetBar.LabelX();
            this.lblNetwork = new DevComponents.DotNetBar.LabelX();
            this.lvLocalFile = new ElnoRa.FileListView();
            this.controlContainerItem1 = new DevComponents.DotNetBar.ControlContainerItem();
            this.imgList = new System.Windows.Forms.ImageList(this.components);
            this.btnRemove = new DevComponents.DotNetBar.ButtonX();
            this.btnAdd = new DevComponents.DotNetBar.ButtonX();
            this.panelEx1.SuspendLayout();
            this.layoutList.SuspendLayout();
            this.panelEx2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.layoutList);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Location = new System.Drawing.Point(0, 0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(828, 429);
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 0;
            // 
            // layoutList
            // 
            this.layoutList.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.layoutList.ColumnCount = 3;
            this.layoutList.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.layoutList.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.layoutList.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.layoutList.Controls.Add(this.panelEx2, 1, 2);
            this.layoutList.Controls.Add(this.lvLocalFile, 0, 2);
            this.layoutList.Controls.Add(this.twoStateAnimator1, 2, 3);
            this.layoutList.Controls.Add(this.lvDistantFile, 2, 2);
            this.layoutList.Controls.Add(this.lblOperation, 0, 3);
            this.layoutList.Controls.Add(this.lblCustomer, 2, 1);
            this.layoutList.Controls.Add(this.lblNetwork, 1, 0);
            this.layoutList.Controls.Add(this.tbdLocalFolder, 0, 1);
            this.layoutList.Controls.Add(this.lblLocalFolder, 0, 0);
            this.layoutList.Controls.Add(this.lblDistantFolder, 2, 0);
            this.layoutList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutList.Location = new System.Drawing.Point(0, 0);
            this.layoutList.Name = "layoutList";
            this.layoutList.RowCount = 4;
            this.layoutList.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.layoutList.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.layoutList.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.layoutList.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.layoutList.Size = new System.Drawing.Size(828, 429);
            this.layoutList.TabIndex = 1;
            // 
            // tbdLocalFolder
            // 
            this.tbdLocalFolder.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.None;
            this.tbdLocalFolder.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.None;
            // 
            // 
            // 
            this.tbdLocalFolder.BackgroundStyle.Class = "TextBoxBorder";
            this.tbdLocalFolder.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbdLocalFolder.ButtonCustom2.Image = global::Jalvavel.Forms.Properties.Resources.Base_SQL;
            this.tbdLocalFolder.ButtonCustom2.Visible = true;
            this.tbdLocalFolder.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.tbdLocalFolder.Dock = System.Windows.Forms.DockStyle.Top;
            this.tbdLocalFolder.Location = new System.Drawing.Point(3, 28);
            this.tbdLocalFolder.Name = "tbdLocalFolder";
            this.tbdLocalFolder.Size = new System.Drawing.Size(378, 19);
            this.tbdLocalFolder.TabIndex = 1;
            this.tbdLocalFolder.Text = "";
            this.tbdLocalFolder.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tbdLocalFolder.ValidateOnValidPath = true;
            this.tbdLocalFolder.ButtonCustom2Click += new System.EventHandler(this.btnLocalFolder_Click);
            this.tbdLocalFolder.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbdLocalFolder_KeyDown);
            this.tbdLocalFolder.Validated += new System.EventHandler(this.tbdLocalFolder_Validated);
            // 
            // lvDistantFile
            // 
            this.lvDistantFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvDistantFile.EnableMessageOverlay = false;
            this.lvDistantFile.EnableWaitAnim = false;
            // 
            // 
            // 
            this.lvDistantFile.ListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvDistantFile.ListView.EnableMessageOverlay = false;
            this.lvDistantFile.ListView.EnableWaitAnim = false;
            this.lvDistantFile.ListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lvDistantFile.ListView.CheckBoxes = true;
            this.lvDistantFile.ListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.clFile,
            this.clCreated,
            this.clModified,
            this.clSize});
            this.lvDistantFile.ListView.Location = new System.Drawing.Point(0, 1);
            this.lvDistantFile.ListView.MessageOverlay = "";
            this.lvDistantFile.ListView.Name = "lvDistant";
            this.lvDistantFile.ListView.Size = new System.Drawing.Size(376, 316);
            this.lvDistantFile.ListView.TabIndex = 1;
            this.lvDistantFile.ListView.UseCompatibleStateImageBehavior = false;
            this.lvDistantFile.ListView.View = System.Windows.Forms.View.Details;
            this.lvDistantFile.Location = new System.Drawing.Point(447, 53);
            // 
            // 
            // 
            this.lvDistantFile.MessageOverlay = "";
            this.lvDistantFile.Name = "lvDistantFile";
            this.lvDistantFile.WorkingArea.AntiAlias = true;
            this.lvDistantFile.WorkingArea.BackColor = System.Drawing.Color.Transparent;
            this.lvDistantFile.WorkingArea.Dock = System.Windows.Forms.DockStyle.Top;
            this.lvDistantFile.WorkingArea.DockSide = DevComponents.DotNetBar.eDockSide.Document;
            this.lvDistantFile.WorkingArea.Font = new System.Drawing.Font("Arial", 9F);
            this.lvDistantFile.WorkingArea.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer1});
            this.lvDistantFile.WorkingArea.Location = new System.Drawing.Point(1, 1);
            this.lvDistantFile.WorkingArea.Margin = new System.Windows.Forms.Padding(0);
            this.lvDistantFile.WorkingArea.Name = null;
            this.lvDistantFile.WorkingArea.PaddingBottom = 0;
            this.lvDistantFile.WorkingArea.RoundCorners = false;
            this.lvDistantFile.WorkingArea.Size = new System.Drawing.Size(376, 24);
            this.lvDistantFile.WorkingArea.Stretch = true;
            this.lvDistantFile.WorkingArea.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.lvDistantFile.WorkingArea.TabIndex = 0;
            this.lvDistantFile.WorkingArea.TabStop = false;
            this.lvDistantFile.WorkingArea.Text = "Dossiers";
            this.lvDistantFile.RefreshList += new System.EventHandler(this.lvDistantFile_RefreshList);
            this.lvDistantFile.Size = new System.Drawing.Size(378, 343);
            this.lvDistantFile.TabIndex = 3;
            // 
            // clFile
            // 
            this.clFile.Text = "Fichier";
            this.clFile.Width = 150;
            // 
            // clCreated
            // 
            this.clCreated.Text = "Date";
            this.clCreated.Width = 120;
            // 
            // clModified
            // 
            this.clModified.Text = "Modification";
            this.clModified.Width = 120;
            // 
            // clSize
            // 
            this.clSize.Text = "Taille";
            this.clSize.Width = 80;
            // 
            // itemContainer1
            // 
            this.itemContainer1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer1.BeginGroup = true;
            this.itemContainer1.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Right;
            this.itemContainer1.Name = "itemContainer3";
            this.itemContainer1.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem1});
            this.itemContainer1.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer1.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // lblLocalFolder
            // 
            // 
            // 
            // 
            this.lblLocalFolder.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLocalFolder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblLocalFolder.Location = new System.Drawing.Point(3, 3);
            this.lblLocalFolder.Name = "lblLocalFolder";
            this.lblLocalFolder.Size = new System.Drawing.Size(378, 19);
            this.lblLocalFolder.TabIndex = 4;
            this.lblLocalFolder.Text = "Dossier SafetyParcours";
            this.lblLocalFolder.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // lblDistantFolder
            // 
            // 
            // 
            // 
            this.lblDistantFolder.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblDistantFolder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDistantFolder.Location = new System.Drawing.Point(447, 3);
            this.lblDistantFolder.Name = "lblDistantFolder";
            this.lblDistantFolder.Size = new System.Drawing.Size(378, 19);
            this.lblDistantFolder.TabIndex = 5;
            this.lblDistantFolder.Text = "Votre Espace Sécurisé";
            this.lblDistantFolder.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // buttonItem1
            // 
            this.buttonItem1.Icon = ((System.Drawing.Icon)(resources.GetObject("buttonItem1.Icon")));
            this.buttonItem1.Image = global::Jalvavel.Forms.Properties.Resources.btnRemove;
            this.buttonItem1.Name = "buttonItem1";
            this.buttonItem1.Click += new System.EventHandler(this.buttonItem1_Click);
            // 
            // panelEx2
            // 
            this.panelEx2.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx2.Controls.Add(this.btnRemove);
            this.panelEx2.Controls.Add(this.panelEx3);
            this.panelEx2.Controls.Add(this.btnAdd);
            this.panelEx2.Controls.Add(this.panelEx4);
            this.panelEx2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx2.Location = new System.Drawing.Point(387, 53);
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Size = new System.Drawing.Size(54, 343);
            this.panelEx2.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx2.Style.BackColor1.Alpha = ((byte)(0));
            this.panelEx2.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this.panelEx2.Style.BackColor2.Alpha = ((byte)(0));
            this.panelEx2.Style.BackColor2.Color = System.Drawing.Color.Transparent;
            this.panelEx2.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx2.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx2.Style.GradientAngle = 90;
            this.panelEx2.TabIndex = 7;
            // 
            // panelEx3
            // 
            this.panelEx3.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx3.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx3.Location = new System.Drawing.Point(0, 128);
            this.panelEx3.Name = "panelEx3";
            this.panelEx3.Size = new System.Drawing.Size(54, 27);
            this.panelEx3.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx3.Style.BackColor1.Alpha = ((byte)(0));
            this.panelEx3.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this.panelEx3.Style.BackColor2.Alpha = ((byte)(0));
            this.panelEx3.Style.BackColor2.Color = System.Drawing.Color.Transparent;
            this.panelEx3.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx3.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx3.Style.GradientAngle = 90;
            this.panelEx3.TabIndex = 10;
            // 
            // panelEx4
            // 
            this.panelEx4.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx4.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx4.Location = new System.Drawing.Point(0, 0);
            this.panelEx4.Name = "panelEx4";
            this.panelEx4.Size = new System.Drawing.Size(54, 74);
            this.panelEx4.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx4.Style.BackColor1.Alpha = ((byte)(0));
            this.panelEx4.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this.panelEx4.Style.BackColor2.Alpha = ((byte)(0));
            this.panelEx4.Style.BackColor2.Color = System.Drawing.Color.Transparent;
            this.panelEx4.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx4.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx4.Style.GradientAngle = 90;
            this.panelEx4.TabIndex = 8;
            // 
            // lblOperation
            // 
            // 
            // 
            // 
            this.lblOperation.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblOperation.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblOperation.Location = new System.Drawing.Point(3, 402);
            this.lblOperation.Name = "lblOperation";
            this.lblOperation.Size = new System.Drawing.Size(378, 23);
            this.lblOperation.TabIndex = 8;
            this.lblOperation.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // twoStateAnimator1
            // 
            // 
            // 
            // 
            this.twoStateAnimator1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.twoStateAnimator1.Dock = System.Windows.Forms.DockStyle.Top;
            this.twoStateAnimator1.Location = new System.Drawing.Point(447, 402);
            this.twoStateAnimator1.Name = "twoStateAnimator1";
            this.twoStateAnimator1.Size = new System.Drawing.Size(378, 23);
            this.twoStateAnimator1.TabIndex = 9;
            this.twoStateAnimator1.Text = "Attente";
            this.twoStateAnimator1.Visible = false;
            // 
            // lblCustomer
            // 
            this.lblCustomer.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCustomer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCustomer.Location = new System.Drawing.Point(447, 28);
            this.lblCustomer.Name = "lblCustomer";
            this.lblCustomer.Size = new System.Drawing.Size(378, 19);
            this.lblCustomer.TabIndex = 10;
            this.lblCustomer.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // lblNetwork
            // 
            // 
            // 
            // 
            this.lblNetwork.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblNetwork.Location = new System.Drawing.Point(387, 3);
            this.lblNetwork.Name = "lblNetwork";
            this.lblNetwork.Size = new System.Drawing.Size(54, 19);
            this.lblNetwork.TabIndex = 11;
            this.lblNetwork.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // lvLocalFile
            // 
            this.lvLocalFile.DefaultCheck = false;
            this.lvLocalFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvLocalFile.Location = new System.Drawing.Point(3, 53);
            this.lvLocalFile.Name = "lvLocal";
            this.lvLocalFile.SingleFile = false;
            this.lvLocalFile.Size = new System.Drawing.Size(378, 343);
            this.lvLocalFile.TabIndex = 12;
            // 
            // imgList
            // 
            this.imgList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgList.ImageStream")));
            this.imgList.TransparentColor = System.Drawing.Color.Transparent;
            this.imgList.Images.SetKeyName(0, "PC_Off.ico");
            this.imgList.Images.SetKeyName(1, "displayerConnect.ico");
            this.imgList.Images.SetKeyName(2, "exclamation_red.ico");
            // 
            // controlContainerItem1
            // 
            this.controlContainerItem1.AllowItemResize = false;
            this.controlContainerItem1.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            this.controlContainerItem1.Name = "controlContainerItem1";
            // 
            // btnRemove
            // 
            this.btnRemove.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnRemove.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnRemove.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnRemove.Image = global::Jalvavel.Forms.Properties.Resources.btnRemove;
            this.btnRemove.Location = new System.Drawing.Point(0, 155);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(54, 54);
            this.btnRemove.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnRemove.TabIndex = 11;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnAdd.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnAdd.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnAdd.Image = global::Jalvavel.Forms.Properties.Resources.btnAdd1;
            this.btnAdd.Location = new System.Drawing.Point(0, 74);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(54, 54);
            this.btnAdd.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnAdd.TabIndex = 9;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // CustomerFTPUserControl
            // 
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.panelEx1);
            this.MinimumSize = new System.Drawing.Size(410, 240);
            this.Name = "CustomerFTPUserControl";
            this.Size = new System.Drawing.Size(828, 429);
            this.panelEx1.ResumeLayout(false);
            this.layoutList.ResumeLayout(false);
            this.panelEx2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
