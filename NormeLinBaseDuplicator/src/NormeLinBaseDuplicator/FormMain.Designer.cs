namespace NormeLinBaseDuplicator
{
    partial class FormMain
    {
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.lblSourceServer = new DevComponents.DotNetBar.LabelX();
            this.cbSourceServer = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.gpSource = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.btnReloadDB = new System.Windows.Forms.Button();
            this.btnReloadServers = new System.Windows.Forms.Button();
            this.pgbDbSource = new DevComponents.DotNetBar.Controls.ProgressBarX();
            this.cbSourceDB = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.lblSourceDB = new DevComponents.DotNetBar.LabelX();
            this.gpTarget = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.lblTarBakPath = new DevComponents.DotNetBar.LabelX();
            this.tbTarBakPath = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.btnReloadServersTarget = new System.Windows.Forms.Button();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.chbRelocatePaths = new System.Windows.Forms.CheckBox();
            this.gpEmpty = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.chbDeletePART_GRAPHICS = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbDeleteSubAss = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lblFabjob = new System.Windows.Forms.LinkLabel();
            this.lvProject = new DevComponents.DotNetBar.Controls.ListViewEx();
            this.lvFabJob = new DevComponents.DotNetBar.Controls.ListViewEx();
            this.linklblProject = new System.Windows.Forms.LinkLabel();
            this.gpOptions = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.chbDelete = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbEmpty = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.gpDelete = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.chbDltProject = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbDltImbrications = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbDltFeedback = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbDltProduction = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.tbTarBaseFolder = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.lblTarBaseFolder = new DevComponents.DotNetBar.LabelX();
            this.tbTarDB = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.lblTarDB = new DevComponents.DotNetBar.LabelX();
            this.cbTarServer = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.lblTarServer = new DevComponents.DotNetBar.LabelX();
            this.tbLog = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.btnDuplicate = new DevComponents.DotNetBar.ButtonX();
            this.btnClose = new DevComponents.DotNetBar.ButtonX();
            this.pgbCopy = new DevComponents.DotNetBar.Controls.ProgressBarX();
            this.bgwDuplicator = new System.ComponentModel.BackgroundWorker();
            this.bgwServers = new System.ComponentModel.BackgroundWorker();
            this.btnBackup = new DevComponents.DotNetBar.ButtonX();
            this.btnTemp = new DevComponents.DotNetBar.ButtonX();
            this.btnDelete = new DevComponents.DotNetBar.ButtonX();
            this.btnDuplicate2 = new DevComponents.DotNetBar.ButtonX();
            this.gpBackupLight = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.chbDeteleUselessFiles = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.btnBaseFolder = new DevComponents.DotNetBar.ButtonX();
            this.cbSameBaseFolder = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.gpSource.SuspendLayout();
            this.gpTarget.SuspendLayout();
            this.gpEmpty.SuspendLayout();
            this.gpOptions.SuspendLayout();
            this.gpDelete.SuspendLayout();
            this.gpBackupLight.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblSourceServer
            // 
            this.lblSourceServer.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblSourceServer.ForeColor = System.Drawing.Color.Black;
            this.lblSourceServer.Location = new System.Drawing.Point(29, 10);
            this.lblSourceServer.Name = "lblSourceServer";
            this.lblSourceServer.Size = new System.Drawing.Size(110, 23);
            this.lblSourceServer.TabIndex = 0;
            this.lblSourceServer.Text = "Serveur";
            // 
            // cbSourceServer
            // 
            this.cbSourceServer.AccessibleRole = System.Windows.Forms.AccessibleRole.MenuBar;
            this.cbSourceServer.DisplayMember = "Text";
            this.cbSourceServer.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbSourceServer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSourceServer.Enabled = false;
            this.cbSourceServer.FocusCuesEnabled = false;
            this.cbSourceServer.ForeColor = System.Drawing.Color.Black;
            this.cbSourceServer.FormattingEnabled = true;
            this.cbSourceServer.ItemHeight = 15;
            this.cbSourceServer.Location = new System.Drawing.Point(164, 12);
            this.cbSourceServer.Name = "cbSourceServer";
            this.cbSourceServer.Size = new System.Drawing.Size(275, 21);
            this.cbSourceServer.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbSourceServer.TabIndex = 1;
            this.cbSourceServer.SelectedIndexChanged += new System.EventHandler(this.CbSourceServerSelectedIndexChanged);
            // 
            // gpSource
            // 
            this.gpSource.BackColor = System.Drawing.Color.White;
            this.gpSource.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpSource.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpSource.Controls.Add(this.btnReloadDB);
            this.gpSource.Controls.Add(this.btnReloadServers);
            this.gpSource.Controls.Add(this.pgbDbSource);
            this.gpSource.Controls.Add(this.cbSourceDB);
            this.gpSource.Controls.Add(this.lblSourceDB);
            this.gpSource.Controls.Add(this.cbSourceServer);
            this.gpSource.Controls.Add(this.lblSourceServer);
            this.gpSource.DisabledBackColor = System.Drawing.Color.Empty;
            this.gpSource.Location = new System.Drawing.Point(12, 12);
            this.gpSource.Name = "gpSource";
            this.gpSource.Size = new System.Drawing.Size(564, 113);
            this.gpSource.Style.BackColor = System.Drawing.Color.White;
            this.gpSource.Style.BackColor2 = System.Drawing.Color.White;
            this.gpSource.Style.BackColorGradientAngle = 90;
            this.gpSource.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpSource.Style.BorderBottomWidth = 1;
            this.gpSource.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.gpSource.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpSource.Style.BorderLeftWidth = 1;
            this.gpSource.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpSource.Style.BorderRightWidth = 1;
            this.gpSource.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpSource.Style.BorderTopWidth = 1;
            this.gpSource.Style.CornerDiameter = 4;
            this.gpSource.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpSource.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpSource.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.gpSource.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpSource.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpSource.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpSource.TabIndex = 2;
            this.gpSource.Text = "Source";
            // 
            // btnReloadDB
            // 
            this.btnReloadDB.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnReloadDB.BackgroundImage")));
            this.btnReloadDB.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnReloadDB.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnReloadDB.FlatAppearance.BorderSize = 0;
            this.btnReloadDB.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            this.btnReloadDB.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
            this.btnReloadDB.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnReloadDB.Location = new System.Drawing.Point(445, 48);
            this.btnReloadDB.Name = "btnReloadDB";
            this.btnReloadDB.Size = new System.Drawing.Size(20, 22);
            this.btnReloadDB.TabIndex = 7;
            this.btnReloadDB.UseVisualStyleBackColor = false;
            this.btnReloadDB.Click += new System.EventHandler(this.btnReloadDBClick);
            // 
            // btnReloadServers
            // 
            this.btnReloadServers.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnReloadServers.BackgroundImage")));
            this.btnReloadServers.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnReloadServers.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnReloadServers.FlatAppearance.BorderSize = 0;
            this.btnReloadServers.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            this.btnReloadServers.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
            this.btnReloadServers.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnReloadServers.Location = new System.Drawing.Point(445, 12);
            this.btnReloadServers.Name = "btnReloadServers";
            this.btnReloadServers.Size = new System.Drawing.Size(20, 22);
            this.btnReloadServers.TabIndex = 6;
            this.btnReloadServers.UseVisualStyleBackColor = false;
            this.btnReloadServers.Click += new System.EventHandler(this.btnReloadServersClick);
            // 
            // pgbDbSource
            // 
            this.pgbDbSource.BackColor = System.Drawing.Color.Transparent;
            this.pgbDbSource.BackgroundStyle.BackColor = System.Drawing.Color.Transparent;
            this.pgbDbSource.BackgroundStyle.BackColor2 = System.Drawing.Color.Transparent;
            this.pgbDbSource.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pgbDbSource.BackgroundStyle.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pgbDbSource.BackgroundStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pgbDbSource.BackgroundStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pgbDbSource.BackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pgbDbSource.BackgroundStyle.CornerDiameter = 2;
            this.pgbDbSource.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.pgbDbSource.FocusCuesEnabled = false;
            this.pgbDbSource.ForeColor = System.Drawing.Color.Transparent;
            this.pgbDbSource.Location = new System.Drawing.Point(164, 74);
            this.pgbDbSource.Name = "pgbDbSource";
            this.pgbDbSource.Size = new System.Drawing.Size(275, 10);
            this.pgbDbSource.TabIndex = 4;
            // 
            // cbSourceDB
            // 
            this.cbSourceDB.DisplayMember = "Text";
            this.cbSourceDB.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbSourceDB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSourceDB.Enabled = false;
            this.cbSourceDB.ForeColor = System.Drawing.Color.Black;
            this.cbSourceDB.FormattingEnabled = true;
            this.cbSourceDB.ItemHeight = 15;
            this.cbSourceDB.Location = new System.Drawing.Point(164, 48);
            this.cbSourceDB.Name = "cbSourceDB";
            this.cbSourceDB.Size = new System.Drawing.Size(275, 21);
            this.cbSourceDB.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbSourceDB.TabIndex = 3;
            this.cbSourceDB.SelectedIndexChanged += new System.EventHandler(this.cbSourceDBSelectedIndexChanged);
            // 
            // lblSourceDB
            // 
            this.lblSourceDB.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblSourceDB.ForeColor = System.Drawing.Color.Black;
            this.lblSourceDB.Location = new System.Drawing.Point(29, 46);
            this.lblSourceDB.Name = "lblSourceDB";
            this.lblSourceDB.Size = new System.Drawing.Size(110, 23);
            this.lblSourceDB.TabIndex = 2;
            this.lblSourceDB.Text = "Base de données";
            // 
            // gpTarget
            // 
            this.gpTarget.BackColor = System.Drawing.Color.White;
            this.gpTarget.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpTarget.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpTarget.Controls.Add(this.lblTarBakPath);
            this.gpTarget.Controls.Add(this.tbTarBakPath);
            this.gpTarget.Controls.Add(this.btnReloadServersTarget);
            this.gpTarget.Controls.Add(this.labelX1);
            this.gpTarget.Controls.Add(this.chbRelocatePaths);
            this.gpTarget.Controls.Add(this.gpEmpty);
            this.gpTarget.Controls.Add(this.gpOptions);
            this.gpTarget.Controls.Add(this.gpDelete);
            this.gpTarget.Controls.Add(this.tbTarBaseFolder);
            this.gpTarget.Controls.Add(this.lblTarBaseFolder);
            this.gpTarget.Controls.Add(this.tbTarDB);
            this.gpTarget.Controls.Add(this.lblTarDB);
            this.gpTarget.Controls.Add(this.cbTarServer);
            this.gpTarget.Controls.Add(this.lblTarServer);
            this.gpTarget.DisabledBackColor = System.Drawing.Color.Empty;
            this.gpTarget.Location = new System.Drawing.Point(12, 131);
            this.gpTarget.Name = "gpTarget";
            this.gpTarget.Size = new System.Drawing.Size(564, 346);
            this.gpTarget.Style.BackColor = System.Drawing.Color.White;
            this.gpTarget.Style.BackColor2 = System.Drawing.Color.White;
            this.gpTarget.Style.BackColorGradientAngle = 90;
            this.gpTarget.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpTarget.Style.BorderBottomWidth = 1;
            this.gpTarget.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.gpTarget.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpTarget.Style.BorderLeftWidth = 1;
            this.gpTarget.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpTarget.Style.BorderRightWidth = 1;
            this.gpTarget.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpTarget.Style.BorderTopWidth = 1;
            this.gpTarget.Style.CornerDiameter = 4;
            this.gpTarget.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpTarget.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpTarget.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.gpTarget.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpTarget.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpTarget.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpTarget.TabIndex = 3;
            this.gpTarget.Text = "Target";
            // 
            // lblTarBakPath
            // 
            this.lblTarBakPath.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblTarBakPath.ForeColor = System.Drawing.Color.Black;
            this.lblTarBakPath.Location = new System.Drawing.Point(29, 102);
            this.lblTarBakPath.Name = "lblTarBakPath";
            this.lblTarBakPath.Size = new System.Drawing.Size(110, 23);
            this.lblTarBakPath.TabIndex = 19;
            this.lblTarBakPath.Text = "Backup target";
            // 
            // tbTarBakPath
            // 
            this.tbTarBakPath.Border.Class = "TextBoxBorder";
            this.tbTarBakPath.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbTarBakPath.ButtonCustom.Visible = true;
            this.tbTarBakPath.Enabled = false;
            this.tbTarBakPath.Location = new System.Drawing.Point(164, 102);
            this.tbTarBakPath.Name = "tbTarBakPath";
            this.tbTarBakPath.PreventEnterBeep = true;
            this.tbTarBakPath.Size = new System.Drawing.Size(275, 20);
            this.tbTarBakPath.TabIndex = 18;
            this.tbTarBakPath.ButtonCustomClick += new System.EventHandler(this.tbTarBakPathButtonCustomClick);
            this.tbTarBakPath.Validated += new System.EventHandler(this.TbTarBakPathValidated);
            // 
            // btnReloadServersTarget
            // 
            this.btnReloadServersTarget.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnReloadServersTarget.BackgroundImage")));
            this.btnReloadServersTarget.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnReloadServersTarget.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnReloadServersTarget.FlatAppearance.BorderSize = 0;
            this.btnReloadServersTarget.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            this.btnReloadServersTarget.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
            this.btnReloadServersTarget.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnReloadServersTarget.Location = new System.Drawing.Point(445, 12);
            this.btnReloadServersTarget.Name = "btnReloadServersTarget";
            this.btnReloadServersTarget.Size = new System.Drawing.Size(20, 22);
            this.btnReloadServersTarget.TabIndex = 17;
            this.btnReloadServersTarget.UseVisualStyleBackColor = false;
            this.btnReloadServersTarget.Click += new System.EventHandler(this.btnReloadServersTargetClick);
            // 
            // labelX1
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.ForeColor = System.Drawing.Color.Black;
            this.labelX1.Location = new System.Drawing.Point(29, 130);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(84, 23);
            this.labelX1.TabIndex = 16;
            this.labelX1.Text = "Maintenance";
            // 
            // chbRelocatePaths
            // 
            this.chbRelocatePaths.AutoSize = true;
            this.chbRelocatePaths.Checked = true;
            this.chbRelocatePaths.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbRelocatePaths.Location = new System.Drawing.Point(119, 135);
            this.chbRelocatePaths.Name = "chbRelocatePaths";
            this.chbRelocatePaths.Size = new System.Drawing.Size(15, 14);
            this.chbRelocatePaths.TabIndex = 15;
            this.chbRelocatePaths.UseVisualStyleBackColor = true;
            // 
            // gpEmpty
            // 
            this.gpEmpty.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpEmpty.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpEmpty.Controls.Add(this.chbDeletePART_GRAPHICS);
            this.gpEmpty.Controls.Add(this.chbDeleteSubAss);
            this.gpEmpty.Controls.Add(this.lblFabjob);
            this.gpEmpty.Controls.Add(this.lvProject);
            this.gpEmpty.Controls.Add(this.lvFabJob);
            this.gpEmpty.Controls.Add(this.linklblProject);
            this.gpEmpty.DisabledBackColor = System.Drawing.Color.Empty;
            this.gpEmpty.Location = new System.Drawing.Point(141, 157);
            this.gpEmpty.Name = "gpEmpty";
            this.gpEmpty.Size = new System.Drawing.Size(414, 165);
            this.gpEmpty.Style.BackColor = System.Drawing.Color.White;
            this.gpEmpty.Style.BackColor2 = System.Drawing.Color.White;
            this.gpEmpty.Style.BackColorGradientAngle = 90;
            this.gpEmpty.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpEmpty.Style.BorderBottomWidth = 1;
            this.gpEmpty.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.gpEmpty.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpEmpty.Style.BorderLeftWidth = 1;
            this.gpEmpty.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpEmpty.Style.BorderRightWidth = 1;
            this.gpEmpty.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpEmpty.Style.BorderTopWidth = 1;
            this.gpEmpty.Style.CornerDiameter = 4;
            this.gpEmpty.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpEmpty.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.gpEmpty.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpEmpty.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpEmpty.TabIndex = 10;
            this.gpEmpty.Text = "Si projet vide";
            this.gpEmpty.Visible = false;
            // 
            // chbDeletePART_GRAPHICS
            // 
            this.chbDeletePART_GRAPHICS.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbDeletePART_GRAPHICS.Checked = true;
            this.chbDeletePART_GRAPHICS.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbDeletePART_GRAPHICS.CheckValue = "Y";
            this.chbDeletePART_GRAPHICS.FocusCuesEnabled = false;
            this.chbDeletePART_GRAPHICS.Location = new System.Drawing.Point(3, 113);
            this.chbDeletePART_GRAPHICS.Name = "chbDeletePART_GRAPHICS";
            this.chbDeletePART_GRAPHICS.Size = new System.Drawing.Size(184, 23);
            this.chbDeletePART_GRAPHICS.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbDeletePART_GRAPHICS.TabIndex = 12;
            this.chbDeletePART_GRAPHICS.Text = "Supprimer enregistrements PART GRAPHICS";
            // 
            // chbDeleteSubAss
            // 
            this.chbDeleteSubAss.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbDeleteSubAss.Checked = true;
            this.chbDeleteSubAss.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbDeleteSubAss.CheckValue = "Y";
            this.chbDeleteSubAss.FocusCuesEnabled = false;
            this.chbDeleteSubAss.Location = new System.Drawing.Point(3, 84);
            this.chbDeleteSubAss.Name = "chbDeleteSubAss";
            this.chbDeleteSubAss.Size = new System.Drawing.Size(184, 23);
            this.chbDeleteSubAss.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbDeleteSubAss.TabIndex = 11;
            this.chbDeleteSubAss.Text = "Supprimer enregistrements SUB_ASSEMBLY";
            // 
            // lblFabjob
            // 
            this.lblFabjob.ActiveLinkColor = System.Drawing.Color.DarkRed;
            this.lblFabjob.AutoSize = true;
            this.lblFabjob.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblFabjob.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lblFabjob.LinkColor = System.Drawing.SystemColors.HotTrack;
            this.lblFabjob.Location = new System.Drawing.Point(204, 6);
            this.lblFabjob.Name = "lblFabjob";
            this.lblFabjob.Size = new System.Drawing.Size(42, 13);
            this.lblFabjob.TabIndex = 10;
            this.lblFabjob.TabStop = true;
            this.lblFabjob.Text = "Fabjobs";
            this.lblFabjob.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblFabjobLinkClicked);
            // 
            // lvProject
            // 
            this.lvProject.Border.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.lvProject.Border.Class = "ListViewBorder";
            this.lvProject.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lvProject.DisabledBackColor = System.Drawing.Color.Empty;
            this.lvProject.FocusCuesEnabled = false;
            this.lvProject.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvProject.HideSelection = false;
            this.lvProject.Location = new System.Drawing.Point(46, 1);
            this.lvProject.MultiSelect = false;
            this.lvProject.Name = "lvProject";
            this.lvProject.Size = new System.Drawing.Size(152, 77);
            this.lvProject.TabIndex = 9;
            this.lvProject.UseCompatibleStateImageBehavior = false;
            this.lvProject.View = System.Windows.Forms.View.SmallIcon;
            // 
            // lvFabJob
            // 
            this.lvFabJob.Border.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.lvFabJob.Border.Class = "ListViewBorder";
            this.lvFabJob.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lvFabJob.DisabledBackColor = System.Drawing.Color.Empty;
            this.lvFabJob.FocusCuesEnabled = false;
            this.lvFabJob.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvFabJob.HideSelection = false;
            this.lvFabJob.Location = new System.Drawing.Point(252, 1);
            this.lvFabJob.MultiSelect = false;
            this.lvFabJob.Name = "lvFabJob";
            this.lvFabJob.Size = new System.Drawing.Size(152, 77);
            this.lvFabJob.TabIndex = 8;
            this.lvFabJob.UseCompatibleStateImageBehavior = false;
            this.lvFabJob.View = System.Windows.Forms.View.SmallIcon;
            // 
            // linklblProject
            // 
            this.linklblProject.ActiveLinkColor = System.Drawing.Color.DarkRed;
            this.linklblProject.AutoSize = true;
            this.linklblProject.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linklblProject.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linklblProject.LinkColor = System.Drawing.SystemColors.HotTrack;
            this.linklblProject.Location = new System.Drawing.Point(3, 6);
            this.linklblProject.Name = "linklblProject";
            this.linklblProject.Size = new System.Drawing.Size(40, 13);
            this.linklblProject.TabIndex = 6;
            this.linklblProject.TabStop = true;
            this.linklblProject.Text = "Projets";
            this.linklblProject.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linklblProjectLinkClicked);
            // 
            // gpOptions
            // 
            this.gpOptions.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpOptions.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpOptions.Controls.Add(this.chbDelete);
            this.gpOptions.Controls.Add(this.chbEmpty);
            this.gpOptions.DisabledBackColor = System.Drawing.Color.Empty;
            this.gpOptions.Location = new System.Drawing.Point(29, 157);
            this.gpOptions.Name = "gpOptions";
            this.gpOptions.Size = new System.Drawing.Size(76, 77);
            this.gpOptions.Style.BackColor = System.Drawing.Color.White;
            this.gpOptions.Style.BackColor2 = System.Drawing.Color.White;
            this.gpOptions.Style.BackColorGradientAngle = 90;
            this.gpOptions.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpOptions.Style.BorderBottomWidth = 1;
            this.gpOptions.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.gpOptions.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpOptions.Style.BorderLeftWidth = 1;
            this.gpOptions.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpOptions.Style.BorderRightWidth = 1;
            this.gpOptions.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpOptions.Style.BorderTopWidth = 1;
            this.gpOptions.Style.CornerDiameter = 4;
            this.gpOptions.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpOptions.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.gpOptions.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpOptions.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpOptions.TabIndex = 9;
            this.gpOptions.Text = "Options";
            // 
            // chbDelete
            // 
            this.chbDelete.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbDelete.Enabled = false;
            this.chbDelete.FocusCuesEnabled = false;
            this.chbDelete.Location = new System.Drawing.Point(3, 30);
            this.chbDelete.Name = "chbDelete";
            this.chbDelete.Size = new System.Drawing.Size(51, 23);
            this.chbDelete.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbDelete.TabIndex = 8;
            this.chbDelete.Text = "Delete";
            this.chbDelete.CheckedChanged += new System.EventHandler(this.chbDeleteCheckedChanged);
            // 
            // chbEmpty
            // 
            this.chbEmpty.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbEmpty.Enabled = false;
            this.chbEmpty.FocusCuesEnabled = false;
            this.chbEmpty.Location = new System.Drawing.Point(3, 3);
            this.chbEmpty.Name = "chbEmpty";
            this.chbEmpty.Size = new System.Drawing.Size(51, 23);
            this.chbEmpty.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbEmpty.TabIndex = 7;
            this.chbEmpty.Text = "Empty";
            this.chbEmpty.CheckedChanged += new System.EventHandler(this.chbEmptyCheckedChanged);
            // 
            // gpDelete
            // 
            this.gpDelete.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpDelete.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpDelete.Controls.Add(this.chbDltProject);
            this.gpDelete.Controls.Add(this.chbDltImbrications);
            this.gpDelete.Controls.Add(this.chbDltFeedback);
            this.gpDelete.Controls.Add(this.chbDltProduction);
            this.gpDelete.DisabledBackColor = System.Drawing.Color.Empty;
            this.gpDelete.Location = new System.Drawing.Point(141, 157);
            this.gpDelete.Name = "gpDelete";
            this.gpDelete.Size = new System.Drawing.Size(324, 59);
            this.gpDelete.Style.BackColor = System.Drawing.Color.White;
            this.gpDelete.Style.BackColor2 = System.Drawing.Color.White;
            this.gpDelete.Style.BackColorGradientAngle = 90;
            this.gpDelete.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpDelete.Style.BorderBottomWidth = 1;
            this.gpDelete.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.gpDelete.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpDelete.Style.BorderLeftWidth = 1;
            this.gpDelete.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpDelete.Style.BorderRightWidth = 1;
            this.gpDelete.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpDelete.Style.BorderTopWidth = 1;
            this.gpDelete.Style.CornerDiameter = 4;
            this.gpDelete.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpDelete.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.gpDelete.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpDelete.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpDelete.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpDelete.TabIndex = 8;
            this.gpDelete.Text = "Delete";
            this.gpDelete.Visible = false;
            // 
            // chbDltProject
            // 
            this.chbDltProject.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbDltProject.Enabled = false;
            this.chbDltProject.FocusCuesEnabled = false;
            this.chbDltProject.Location = new System.Drawing.Point(252, 3);
            this.chbDltProject.Name = "chbDltProject";
            this.chbDltProject.Size = new System.Drawing.Size(61, 23);
            this.chbDltProject.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbDltProject.TabIndex = 9;
            this.chbDltProject.Text = "Projets";
            // 
            // chbDltImbrications
            // 
            this.chbDltImbrications.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbDltImbrications.Enabled = false;
            this.chbDltImbrications.FocusCuesEnabled = false;
            this.chbDltImbrications.Location = new System.Drawing.Point(168, 3);
            this.chbDltImbrications.Name = "chbDltImbrications";
            this.chbDltImbrications.Size = new System.Drawing.Size(78, 23);
            this.chbDltImbrications.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbDltImbrications.TabIndex = 8;
            this.chbDltImbrications.Text = "Imbrications";
            this.chbDltImbrications.CheckedChanged += new System.EventHandler(this.chbDltImbricationsCheckedChanged);
            // 
            // chbDltFeedback
            // 
            this.chbDltFeedback.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbDltFeedback.Enabled = false;
            this.chbDltFeedback.FocusCuesEnabled = false;
            this.chbDltFeedback.Location = new System.Drawing.Point(11, 3);
            this.chbDltFeedback.Name = "chbDltFeedback";
            this.chbDltFeedback.Size = new System.Drawing.Size(70, 23);
            this.chbDltFeedback.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbDltFeedback.TabIndex = 6;
            this.chbDltFeedback.Text = "Feedback";
            this.chbDltFeedback.CheckedChanged += new System.EventHandler(this.chbDltFeedbackCheckedChanged);
            // 
            // chbDltProduction
            // 
            this.chbDltProduction.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbDltProduction.Enabled = false;
            this.chbDltProduction.FocusCuesEnabled = false;
            this.chbDltProduction.Location = new System.Drawing.Point(87, 3);
            this.chbDltProduction.Name = "chbDltProduction";
            this.chbDltProduction.Size = new System.Drawing.Size(75, 23);
            this.chbDltProduction.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbDltProduction.TabIndex = 7;
            this.chbDltProduction.Text = "Production";
            this.chbDltProduction.CheckedChanged += new System.EventHandler(this.chbDltProductionCheckedChanged);
            // 
            // tbTarBaseFolder
            // 
            this.tbTarBaseFolder.Border.Class = "TextBoxBorder";
            this.tbTarBaseFolder.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbTarBaseFolder.ButtonCustom.Visible = true;
            this.tbTarBaseFolder.Enabled = false;
            this.tbTarBaseFolder.Location = new System.Drawing.Point(164, 72);
            this.tbTarBaseFolder.Name = "tbTarBaseFolder";
            this.tbTarBaseFolder.PreventEnterBeep = true;
            this.tbTarBaseFolder.Size = new System.Drawing.Size(275, 20);
            this.tbTarBaseFolder.TabIndex = 5;
            this.tbTarBaseFolder.ButtonCustomClick += new System.EventHandler(this.TbTarBaseFolderButtonCustomClick);
            this.tbTarBaseFolder.Validated += new System.EventHandler(this.TbTarBaseFolderValidated);
            // 
            // lblTarBaseFolder
            // 
            this.lblTarBaseFolder.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblTarBaseFolder.ForeColor = System.Drawing.Color.Black;
            this.lblTarBaseFolder.Location = new System.Drawing.Point(29, 72);
            this.lblTarBaseFolder.Name = "lblTarBaseFolder";
            this.lblTarBaseFolder.Size = new System.Drawing.Size(110, 23);
            this.lblTarBaseFolder.TabIndex = 4;
            this.lblTarBaseFolder.Text = "FABscan target";
            // 
            // tbTarDB
            // 
            this.tbTarDB.Border.Class = "TextBoxBorder";
            this.tbTarDB.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbTarDB.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbTarDB.Location = new System.Drawing.Point(164, 42);
            this.tbTarDB.Name = "tbTarDB";
            this.tbTarDB.PreventEnterBeep = true;
            this.tbTarDB.Size = new System.Drawing.Size(275, 20);
            this.tbTarDB.TabIndex = 3;
            this.tbTarDB.TextChanged += new System.EventHandler(this.tbTarDBTextChanged);
            // 
            // lblTarDB
            // 
            this.lblTarDB.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblTarDB.ForeColor = System.Drawing.Color.Black;
            this.lblTarDB.Location = new System.Drawing.Point(29, 42);
            this.lblTarDB.Name = "lblTarDB";
            this.lblTarDB.Size = new System.Drawing.Size(110, 23);
            this.lblTarDB.TabIndex = 2;
            this.lblTarDB.Text = "Database target";
            // 
            // cbTarServer
            // 
            this.cbTarServer.DisplayMember = "Text";
            this.cbTarServer.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbTarServer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTarServer.Enabled = false;
            this.cbTarServer.ForeColor = System.Drawing.Color.Black;
            this.cbTarServer.FormattingEnabled = true;
            this.cbTarServer.ItemHeight = 15;
            this.cbTarServer.Location = new System.Drawing.Point(164, 12);
            this.cbTarServer.Name = "cbTarServer";
            this.cbTarServer.Size = new System.Drawing.Size(275, 21);
            this.cbTarServer.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbTarServer.TabIndex = 1;
            this.cbTarServer.SelectedIndexChanged += new System.EventHandler(this.CbTarServerSelectedIndexChanged);
            // 
            // lblTarServer
            // 
            this.lblTarServer.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblTarServer.ForeColor = System.Drawing.Color.Black;
            this.lblTarServer.Location = new System.Drawing.Point(29, 12);
            this.lblTarServer.Name = "lblTarServer";
            this.lblTarServer.Size = new System.Drawing.Size(110, 23);
            this.lblTarServer.TabIndex = 0;
            this.lblTarServer.Text = "Serveur";
            // 
            // tbLog
            // 
            this.tbLog.BackColor = System.Drawing.Color.White;
            this.tbLog.Border.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.tbLog.Border.BorderBottomWidth = 1;
            this.tbLog.Border.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.tbLog.Border.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.tbLog.Border.BorderLeftWidth = 1;
            this.tbLog.Border.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.tbLog.Border.BorderRightWidth = 1;
            this.tbLog.Border.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.tbLog.Border.BorderTopWidth = 1;
            this.tbLog.Border.CornerDiameter = 3;
            this.tbLog.Border.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.tbLog.ForeColor = System.Drawing.Color.Black;
            this.tbLog.Location = new System.Drawing.Point(12, 602);
            this.tbLog.Multiline = true;
            this.tbLog.Name = "tbLog";
            this.tbLog.PreventEnterBeep = true;
            this.tbLog.ReadOnly = true;
            this.tbLog.Size = new System.Drawing.Size(564, 93);
            this.tbLog.TabIndex = 6;
            // 
            // btnDuplicate
            // 
            this.btnDuplicate.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnDuplicate.BackColor = System.Drawing.Color.White;
            this.btnDuplicate.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnDuplicate.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.btnDuplicate.Enabled = false;
            this.btnDuplicate.Location = new System.Drawing.Point(421, 701);
            this.btnDuplicate.Name = "btnDuplicate";
            this.btnDuplicate.Size = new System.Drawing.Size(75, 23);
            this.btnDuplicate.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnDuplicate.TabIndex = 4;
            this.btnDuplicate.Text = "Sauvegarder";
            this.btnDuplicate.Click += new System.EventHandler(this.BtnDuplicateClick);
            // 
            // btnClose
            // 
            this.btnClose.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnClose.BackColor = System.Drawing.Color.White;
            this.btnClose.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnClose.Cursor = System.Windows.Forms.Cursors.Default;
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(502, 701);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnClose.TabIndex = 5;
            this.btnClose.Text = "Fermer";
            this.btnClose.Click += new System.EventHandler(this.BtnCloseClick);
            // 
            // pgbCopy
            // 
            this.pgbCopy.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.pgbCopy.FocusCuesEnabled = false;
            this.pgbCopy.Location = new System.Drawing.Point(13, 573);
            this.pgbCopy.Name = "pgbCopy";
            this.pgbCopy.Size = new System.Drawing.Size(564, 23);
            this.pgbCopy.TabIndex = 8;
            this.pgbCopy.TextVisible = true;
            // 
            // bgwDuplicator
            // 
            this.bgwDuplicator.WorkerReportsProgress = true;
            this.bgwDuplicator.WorkerSupportsCancellation = true;
            this.bgwDuplicator.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwDuplicatorDoWork);
            this.bgwDuplicator.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bgwDuplicatorProgressChanged);
            this.bgwDuplicator.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwDuplicatorRunWorkerCompleted);
            // 
            // bgwServers
            // 
            this.bgwServers.WorkerReportsProgress = true;
            this.bgwServers.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwServersDoWork);
            // 
            // btnBackup
            // 
            this.btnBackup.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnBackup.BackColor = System.Drawing.Color.White;
            this.btnBackup.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnBackup.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.btnBackup.Location = new System.Drawing.Point(208, 3);
            this.btnBackup.Name = "btnBackup";
            this.btnBackup.Size = new System.Drawing.Size(62, 23);
            this.btnBackup.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnBackup.TabIndex = 9;
            this.btnBackup.Text = "Backup";
            this.btnBackup.Click += new System.EventHandler(this.btnBackup_Click);
            // 
            // btnTemp
            // 
            this.btnTemp.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnTemp.BackColor = System.Drawing.Color.White;
            this.btnTemp.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnTemp.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.btnTemp.Location = new System.Drawing.Point(5, 2);
            this.btnTemp.Name = "btnTemp";
            this.btnTemp.Size = new System.Drawing.Size(62, 24);
            this.btnTemp.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnTemp.TabIndex = 10;
            this.btnTemp.Text = "Temp";
            this.btnTemp.Click += new System.EventHandler(this.btnTemp_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnDelete.BackColor = System.Drawing.Color.White;
            this.btnDelete.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnDelete.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.btnDelete.Location = new System.Drawing.Point(276, 3);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(62, 23);
            this.btnDelete.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnDelete.TabIndex = 11;
            this.btnDelete.Text = "Delete";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnDuplicate2
            // 
            this.btnDuplicate2.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnDuplicate2.BackColor = System.Drawing.Color.White;
            this.btnDuplicate2.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnDuplicate2.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.btnDuplicate2.Enabled = false;
            this.btnDuplicate2.Location = new System.Drawing.Point(72, 2);
            this.btnDuplicate2.Name = "btnDuplicate2";
            this.btnDuplicate2.Size = new System.Drawing.Size(62, 23);
            this.btnDuplicate2.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnDuplicate2.TabIndex = 12;
            this.btnDuplicate2.Text = "Sauvegarder";
            this.btnDuplicate2.Click += new System.EventHandler(this.BtnDuplicateClick);
            // 
            // gpBackupLight
            // 
            this.gpBackupLight.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpBackupLight.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpBackupLight.Controls.Add(this.cbSameBaseFolder);
            this.gpBackupLight.Controls.Add(this.chbDeteleUselessFiles);
            this.gpBackupLight.Controls.Add(this.btnBaseFolder);
            this.gpBackupLight.Controls.Add(this.btnTemp);
            this.gpBackupLight.Controls.Add(this.btnDuplicate2);
            this.gpBackupLight.Controls.Add(this.btnBackup);
            this.gpBackupLight.Controls.Add(this.btnDelete);
            this.gpBackupLight.DisabledBackColor = System.Drawing.Color.Empty;
            this.gpBackupLight.Location = new System.Drawing.Point(13, 483);
            this.gpBackupLight.Name = "gpBackupLight";
            this.gpBackupLight.Size = new System.Drawing.Size(563, 79);
            this.gpBackupLight.Style.BackColor = System.Drawing.Color.White;
            this.gpBackupLight.Style.BackColor2 = System.Drawing.Color.White;
            this.gpBackupLight.Style.BackColorGradientAngle = 90;
            this.gpBackupLight.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpBackupLight.Style.BorderBottomWidth = 1;
            this.gpBackupLight.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.TitleText;
            this.gpBackupLight.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpBackupLight.Style.BorderLeftWidth = 1;
            this.gpBackupLight.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpBackupLight.Style.BorderRightWidth = 1;
            this.gpBackupLight.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpBackupLight.Style.BorderTopWidth = 1;
            this.gpBackupLight.Style.CornerDiameter = 4;
            this.gpBackupLight.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpBackupLight.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.gpBackupLight.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpBackupLight.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpBackupLight.TabIndex = 13;
            this.gpBackupLight.Text = "Backup light";
            // 
            // chbDeteleUselessFiles
            // 
            this.chbDeteleUselessFiles.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbDeteleUselessFiles.Checked = true;
            this.chbDeteleUselessFiles.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbDeteleUselessFiles.CheckValue = "Y";
            this.chbDeteleUselessFiles.FocusCuesEnabled = false;
            this.chbDeteleUselessFiles.Location = new System.Drawing.Point(208, 32);
            this.chbDeteleUselessFiles.Name = "chbDeteleUselessFiles";
            this.chbDeteleUselessFiles.Size = new System.Drawing.Size(230, 23);
            this.chbDeteleUselessFiles.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbDeteleUselessFiles.TabIndex = 14;
            this.chbDeteleUselessFiles.Text = "Delete useless rows and unused objects";
            // 
            // btnBaseFolder
            // 
            this.btnBaseFolder.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnBaseFolder.BackColor = System.Drawing.Color.White;
            this.btnBaseFolder.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnBaseFolder.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.btnBaseFolder.Enabled = false;
            this.btnBaseFolder.Location = new System.Drawing.Point(140, 3);
            this.btnBaseFolder.Name = "btnBaseFolder";
            this.btnBaseFolder.Size = new System.Drawing.Size(62, 23);
            this.btnBaseFolder.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnBaseFolder.TabIndex = 13;
            this.btnBaseFolder.Text = "BaseFolder";
            this.btnBaseFolder.Click += new System.EventHandler(this.btnBaseFolder_Click);
            // 
            // cbSameBaseFolder
            // 
            this.cbSameBaseFolder.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbSameBaseFolder.FocusCuesEnabled = false;
            this.cbSameBaseFolder.Location = new System.Drawing.Point(5, 32);
            this.cbSameBaseFolder.Name = "cbSameBaseFolder";
            this.cbSameBaseFolder.Size = new System.Drawing.Size(133, 23);
            this.cbSameBaseFolder.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbSameBaseFolder.TabIndex = 15;
            this.cbSameBaseFolder.Text = "Same base folder";
            this.cbSameBaseFolder.CheckedChanged += new System.EventHandler(this.cbSameBaseFolder_CheckedChanged);
            // 
            // FormMain
            // 
            this.AcceptButton = this.btnDuplicate;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(588, 735);
            this.Controls.Add(this.gpBackupLight);
            this.Controls.Add(this.pgbCopy);
            this.Controls.Add(this.tbLog);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnDuplicate);
            this.Controls.Add(this.gpTarget);
            this.Controls.Add(this.gpSource);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "FormMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Database Duplicator";
            this.TitleText = "Database Duplicator";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMainFormClosing);
            this.gpSource.ResumeLayout(false);
            this.gpTarget.ResumeLayout(false);
            this.gpTarget.PerformLayout();
            this.gpEmpty.ResumeLayout(false);
            this.gpEmpty.PerformLayout();
            this.gpOptions.ResumeLayout(false);
            this.gpDelete.ResumeLayout(false);
            this.gpBackupLight.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
