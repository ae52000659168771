namespace ElnoRa.Data.Alridex
{
    partial class FrmProjectCopie
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmProjectCopie));
            this.panelBase = new DevComponents.DotNetBar.PanelEx();
            this.groupPanelDestination = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.panelNameProjectCopy = new DevComponents.DotNetBar.PanelEx();
            this.ctrl_NameProjectCopy = new ElnoRa.SPTextBox();
            this.labelNameProjectCopy = new DevComponents.DotNetBar.LabelX();
            this.panelContractDestination = new DevComponents.DotNetBar.PanelEx();
            this.ctrl_ContractDestination = new DBSearchTextBox();
            this.labelContractDestination = new DevComponents.DotNetBar.LabelX();
            this.groupPanelSource = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.panelProjectSource = new DevComponents.DotNetBar.PanelEx();
            this.ctrl_ProjectSource = new DBSearchTextBox();
            this.labelProjectSource = new DevComponents.DotNetBar.LabelX();
            this.panelContractSource = new DevComponents.DotNetBar.PanelEx();
            this.ctrl_ContractSource = new DBSearchTextBox();
            this.labelContractSource = new DevComponents.DotNetBar.LabelX();
            this.bgw_CopieProject = new System.ComponentModel.BackgroundWorker();
            this.barButtons = new DevComponents.DotNetBar.Bar();
            this.checkItemImageCopy = new DevComponents.DotNetBar.CheckBoxItem();
            this.btn_Process = new DevComponents.DotNetBar.ButtonItem();
            this.btn_Cancel = new DevComponents.DotNetBar.ButtonItem();
            this.panelBase.SuspendLayout();
            this.groupPanelDestination.SuspendLayout();
            this.panelNameProjectCopy.SuspendLayout();
            this.panelContractDestination.SuspendLayout();
            this.groupPanelSource.SuspendLayout();
            this.panelProjectSource.SuspendLayout();
            this.panelContractSource.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barButtons)).BeginInit();
            this.barButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelBase
            // 
            this.panelBase.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelBase.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelBase.Controls.Add(this.groupPanelDestination);
            this.panelBase.Controls.Add(this.groupPanelSource);
            this.panelBase.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBase.Location = new System.Drawing.Point(0, 0);
            this.panelBase.Margin = new System.Windows.Forms.Padding(10);
            this.panelBase.Name = "panelBase";
            this.panelBase.Padding = new System.Windows.Forms.Padding(10);
            this.panelBase.Size = new System.Drawing.Size(373, 206);
            this.panelBase.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelBase.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelBase.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelBase.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelBase.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelBase.Style.GradientAngle = 90;
            this.panelBase.TabIndex = 6;
            // 
            // groupPanelDestination
            // 
            this.groupPanelDestination.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.groupPanelDestination.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.groupPanelDestination.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanelDestination.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.groupPanelDestination.Controls.Add(this.panelNameProjectCopy);
            this.groupPanelDestination.Controls.Add(this.panelContractDestination);
            this.groupPanelDestination.DisabledBackColor = System.Drawing.Color.Empty;
            this.groupPanelDestination.Location = new System.Drawing.Point(10, 106);
            this.groupPanelDestination.Margin = new System.Windows.Forms.Padding(5);
            this.groupPanelDestination.Name = "groupPanelDestination";
            this.groupPanelDestination.Padding = new System.Windows.Forms.Padding(5);
            this.groupPanelDestination.Size = new System.Drawing.Size(355, 89);
            this.groupPanelDestination.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanelDestination.Style.BackColorGradientAngle = 90;
            this.groupPanelDestination.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanelDestination.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanelDestination.Style.BorderBottomWidth = 1;
            this.groupPanelDestination.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanelDestination.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanelDestination.Style.BorderLeftWidth = 1;
            this.groupPanelDestination.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanelDestination.Style.BorderRightWidth = 1;
            this.groupPanelDestination.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanelDestination.Style.BorderTopWidth = 1;
            this.groupPanelDestination.Style.CornerDiameter = 4;
            this.groupPanelDestination.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanelDestination.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanelDestination.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanelDestination.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanelDestination.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanelDestination.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanelDestination.TabIndex = 2;
            this.groupPanelDestination.Text = "Destination";
            // 
            // panelNameProjectCopy
            // 
            this.panelNameProjectCopy.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelNameProjectCopy.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelNameProjectCopy.Controls.Add(this.ctrl_NameProjectCopy);
            this.panelNameProjectCopy.Controls.Add(this.labelNameProjectCopy);
            this.panelNameProjectCopy.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelNameProjectCopy.Location = new System.Drawing.Point(5, 35);
            this.panelNameProjectCopy.MaximumSize = new System.Drawing.Size(1000, 26);
            this.panelNameProjectCopy.MinimumSize = new System.Drawing.Size(150, 26);
            this.panelNameProjectCopy.Name = "panelNameProjectCopy";
            this.panelNameProjectCopy.Padding = new System.Windows.Forms.Padding(3);
            this.panelNameProjectCopy.Size = new System.Drawing.Size(316, 26);
            this.panelNameProjectCopy.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelNameProjectCopy.Style.BackColor1.Alpha = ((byte)(0));
            this.panelNameProjectCopy.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this.panelNameProjectCopy.Style.BackColor2.Alpha = ((byte)(0));
            this.panelNameProjectCopy.Style.BackColor2.Color = System.Drawing.Color.Transparent;
            this.panelNameProjectCopy.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelNameProjectCopy.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelNameProjectCopy.Style.GradientAngle = 90;
            this.panelNameProjectCopy.TabIndex = 2;
            // 
            // ctrl_NameProjectCopy
            // 
            this.ctrl_NameProjectCopy.Border.Class = "TextBoxBorder";
            this.ctrl_NameProjectCopy.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ctrl_NameProjectCopy.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctrl_NameProjectCopy.DisabledBackColor = System.Drawing.Color.White;
            this.ctrl_NameProjectCopy.Dock = System.Windows.Forms.DockStyle.Left;
            this.ctrl_NameProjectCopy.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.ctrl_NameProjectCopy.FocusHighlightEnabled = true;
            this.ctrl_NameProjectCopy.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrl_NameProjectCopy.ForbiddenChar = new char[] {
        ','};
            this.ctrl_NameProjectCopy.Location = new System.Drawing.Point(92, 3);
            this.ctrl_NameProjectCopy.Name = "ctrl_NameProjectCopy";
            this.ctrl_NameProjectCopy.Size = new System.Drawing.Size(218, 20);
            this.ctrl_NameProjectCopy.TabIndex = 2;
            this.ctrl_NameProjectCopy.TextChanged += new System.EventHandler(this.ctrl_ProjectName_TextChanged);
            this.ctrl_NameProjectCopy.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SPTextBox1_KeyDown);
            // 
            // labelNameProjectCopy
            // 
            this.labelNameProjectCopy.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelNameProjectCopy.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelNameProjectCopy.Location = new System.Drawing.Point(3, 3);
            this.labelNameProjectCopy.Name = "labelNameProjectCopy";
            this.labelNameProjectCopy.Size = new System.Drawing.Size(89, 20);
            this.labelNameProjectCopy.TabIndex = 1;
            this.labelNameProjectCopy.Text = "Project :";
            // 
            // panelContractDestination
            // 
            this.panelContractDestination.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelContractDestination.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelContractDestination.Controls.Add(this.ctrl_ContractDestination);
            this.panelContractDestination.Controls.Add(this.labelContractDestination);
            this.panelContractDestination.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelContractDestination.Location = new System.Drawing.Point(5, 6);
            this.panelContractDestination.MaximumSize = new System.Drawing.Size(1000, 26);
            this.panelContractDestination.MinimumSize = new System.Drawing.Size(150, 26);
            this.panelContractDestination.Name = "panelContractDestination";
            this.panelContractDestination.Padding = new System.Windows.Forms.Padding(3);
            this.panelContractDestination.Size = new System.Drawing.Size(316, 26);
            this.panelContractDestination.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelContractDestination.Style.BackColor1.Alpha = ((byte)(0));
            this.panelContractDestination.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this.panelContractDestination.Style.BackColor2.Alpha = ((byte)(0));
            this.panelContractDestination.Style.BackColor2.Color = System.Drawing.Color.Transparent;
            this.panelContractDestination.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelContractDestination.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelContractDestination.Style.GradientAngle = 90;
            this.panelContractDestination.TabIndex = 1;
            // 
            // ctrl_ContractDestination
            // 
            this.ctrl_ContractDestination.AffichageIcone = true;
            this.ctrl_ContractDestination.AllowDBNull = true;
            this.ctrl_ContractDestination.AllowManualBackColor = false;
            this.ctrl_ContractDestination.AutoCreation = false;
            this.ctrl_ContractDestination.bConfirmeCreation = true;
            this.ctrl_ContractDestination.Champ = "Name";
            this.ctrl_ContractDestination.ChampCle = "Id";
            this.ctrl_ContractDestination.ChampDefaultSort = null;
            this.ctrl_ContractDestination.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctrl_ContractDestination.ForbiddenChar = new char[] {
        ','};
            this.ctrl_ContractDestination.GetValRequete = false;
            this.ctrl_ContractDestination.HasEmptyRow = false;
            this.ctrl_ContractDestination.Location = new System.Drawing.Point(92, 3);
            this.ctrl_ContractDestination.MandatoryField = false;
            this.ctrl_ContractDestination.Margin = new System.Windows.Forms.Padding(0);
            this.ctrl_ContractDestination.MaxLength = 32767;
            this.ctrl_ContractDestination.ModeRequete = true;
            this.ctrl_ContractDestination.Name = "ctrl_ContractDestination";
            this.ctrl_ContractDestination.ReadOnly = false;
            this.ctrl_ContractDestination.Requete = null;
            this.ctrl_ContractDestination.SelectionLength = 0;
            this.ctrl_ContractDestination.SelectionStart = 0;
            this.ctrl_ContractDestination.SelectProfileAuto = false;
            this.ctrl_ContractDestination.Size = new System.Drawing.Size(221, 20);
            this.ctrl_ContractDestination.TabIndex = 1;
            this.ctrl_ContractDestination.Table = "Contract";
            this.ctrl_ContractDestination.Titre = null;
            this.ctrl_ContractDestination.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.ctrl_ContractDestination_PropertyChanged);
            this.ctrl_ContractDestination.Enter += new System.EventHandler(this.ctrl_ContractDestination_Enter);
            this.ctrl_ContractDestination.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SPTextBox1_KeyDown);
            // 
            // labelContractDestination
            // 
            this.labelContractDestination.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelContractDestination.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelContractDestination.Location = new System.Drawing.Point(3, 3);
            this.labelContractDestination.Name = "labelContractDestination";
            this.labelContractDestination.Size = new System.Drawing.Size(89, 20);
            this.labelContractDestination.TabIndex = 1;
            this.labelContractDestination.Text = "Contract :";
            // 
            // groupPanelSource
            // 
            this.groupPanelSource.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.groupPanelSource.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanelSource.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.groupPanelSource.Controls.Add(this.panelProjectSource);
            this.groupPanelSource.Controls.Add(this.panelContractSource);
            this.groupPanelSource.DisabledBackColor = System.Drawing.Color.Empty;
            this.groupPanelSource.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupPanelSource.Location = new System.Drawing.Point(10, 10);
            this.groupPanelSource.Margin = new System.Windows.Forms.Padding(5);
            this.groupPanelSource.Name = "groupPanelSource";
            this.groupPanelSource.Padding = new System.Windows.Forms.Padding(5);
            this.groupPanelSource.Size = new System.Drawing.Size(353, 88);
            this.groupPanelSource.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanelSource.Style.BackColorGradientAngle = 90;
            this.groupPanelSource.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanelSource.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanelSource.Style.BorderBottomWidth = 1;
            this.groupPanelSource.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanelSource.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanelSource.Style.BorderLeftWidth = 1;
            this.groupPanelSource.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanelSource.Style.BorderRightWidth = 1;
            this.groupPanelSource.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanelSource.Style.BorderTopWidth = 1;
            this.groupPanelSource.Style.CornerDiameter = 4;
            this.groupPanelSource.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanelSource.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanelSource.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanelSource.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanelSource.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanelSource.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanelSource.TabIndex = 1;
            this.groupPanelSource.Text = "Source";
            // 
            // panelProjectSource
            // 
            this.panelProjectSource.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelProjectSource.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelProjectSource.Controls.Add(this.ctrl_ProjectSource);
            this.panelProjectSource.Controls.Add(this.labelProjectSource);
            this.panelProjectSource.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelProjectSource.Location = new System.Drawing.Point(5, 34);
            this.panelProjectSource.MaximumSize = new System.Drawing.Size(1000, 26);
            this.panelProjectSource.MinimumSize = new System.Drawing.Size(150, 26);
            this.panelProjectSource.Name = "panelProjectSource";
            this.panelProjectSource.Padding = new System.Windows.Forms.Padding(3);
            this.panelProjectSource.Size = new System.Drawing.Size(316, 26);
            this.panelProjectSource.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelProjectSource.Style.BackColor1.Alpha = ((byte)(0));
            this.panelProjectSource.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this.panelProjectSource.Style.BackColor2.Alpha = ((byte)(0));
            this.panelProjectSource.Style.BackColor2.Color = System.Drawing.Color.Transparent;
            this.panelProjectSource.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelProjectSource.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelProjectSource.Style.GradientAngle = 90;
            this.panelProjectSource.TabIndex = 2;
            // 
            // ctrl_ProjectSource
            // 
            this.ctrl_ProjectSource.AffichageIcone = true;
            this.ctrl_ProjectSource.AllowDBNull = true;
            this.ctrl_ProjectSource.AllowManualBackColor = false;
            this.ctrl_ProjectSource.AutoCreation = false;
            this.ctrl_ProjectSource.bConfirmeCreation = true;
            this.ctrl_ProjectSource.Champ = "ProjectName";
            this.ctrl_ProjectSource.ChampCle = "ProjectId";
            this.ctrl_ProjectSource.ChampDefaultSort = null;
            this.ctrl_ProjectSource.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctrl_ProjectSource.ForbiddenChar = new char[] {
        ','};
            this.ctrl_ProjectSource.GetValRequete = false;
            this.ctrl_ProjectSource.HasEmptyRow = false;
            this.ctrl_ProjectSource.Location = new System.Drawing.Point(92, 3);
            this.ctrl_ProjectSource.MandatoryField = false;
            this.ctrl_ProjectSource.Margin = new System.Windows.Forms.Padding(0);
            this.ctrl_ProjectSource.MaxLength = 32767;
            this.ctrl_ProjectSource.ModeRequete = true;
            this.ctrl_ProjectSource.Name = "ctrl_ProjectSource";
            this.ctrl_ProjectSource.ReadOnly = false;
            this.ctrl_ProjectSource.Requete = null;
            this.ctrl_ProjectSource.SelectionLength = 0;
            this.ctrl_ProjectSource.SelectionStart = 0;
            this.ctrl_ProjectSource.SelectProfileAuto = false;
            this.ctrl_ProjectSource.Size = new System.Drawing.Size(221, 20);
            this.ctrl_ProjectSource.TabIndex = 2;
            this.ctrl_ProjectSource.Table = "Project";
            this.ctrl_ProjectSource.Titre = null;
            this.ctrl_ProjectSource.KeySelected += new DBSearchTextBox.KeySelectedEventHandler(this.ctrl_ProjectSource_KeySelected);
            this.ctrl_ProjectSource.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.ctrl_ProjectSource_PropertyChanged);
            this.ctrl_ProjectSource.Enter += new System.EventHandler(this.ctrl_ProjectSource_Enter);
            this.ctrl_ProjectSource.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SPTextBox1_KeyDown);
            // 
            // labelProjectSource
            // 
            this.labelProjectSource.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelProjectSource.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelProjectSource.Location = new System.Drawing.Point(3, 3);
            this.labelProjectSource.Name = "labelProjectSource";
            this.labelProjectSource.Size = new System.Drawing.Size(89, 20);
            this.labelProjectSource.TabIndex = 1;
            this.labelProjectSource.Text = "Project :";
            // 
            // panelContractSource
            // 
            this.panelContractSource.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelContractSource.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelContractSource.Controls.Add(this.ctrl_ContractSource);
            this.panelContractSource.Controls.Add(this.labelContractSource);
            this.panelContractSource.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelContractSource.Location = new System.Drawing.Point(5, 5);
            this.panelContractSource.MaximumSize = new System.Drawing.Size(1000, 26);
            this.panelContractSource.MinimumSize = new System.Drawing.Size(150, 26);
            this.panelContractSource.Name = "panelContractSource";
            this.panelContractSource.Padding = new System.Windows.Forms.Padding(3);
            this.panelContractSource.Size = new System.Drawing.Size(316, 26);
            this.panelContractSource.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelContractSource.Style.BackColor1.Alpha = ((byte)(0));
            this.panelContractSource.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this.panelContractSource.Style.BackColor2.Alpha = ((byte)(0));
            this.panelContractSource.Style.BackColor2.Color = System.Drawing.Color.Transparent;
            this.panelContractSource.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelContractSource.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelContractSource.Style.GradientAngle = 90;
            this.panelContractSource.TabIndex = 1;
            // 
            // ctrl_ContractSource
            // 
            this.ctrl_ContractSource.AffichageIcone = true;
            this.ctrl_ContractSource.AllowDBNull = true;
            this.ctrl_ContractSource.AllowManualBackColor = false;
            this.ctrl_ContractSource.AutoCreation = false;
            this.ctrl_ContractSource.bConfirmeCreation = true;
            this.ctrl_ContractSource.Champ = "Name";
            this.ctrl_ContractSource.ChampCle = "Id";
            this.ctrl_ContractSource.ChampDefaultSort = null;
            this.ctrl_ContractSource.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctrl_ContractSource.ForbiddenChar = new char[] {
        ','};
            this.ctrl_ContractSource.GetValRequete = false;
            this.ctrl_ContractSource.HasEmptyRow = false;
            this.ctrl_ContractSource.Location = new System.Drawing.Point(92, 3);
            this.ctrl_ContractSource.MandatoryField = false;
            this.ctrl_ContractSource.Margin = new System.Windows.Forms.Padding(0);
            this.ctrl_ContractSource.MaxLength = 32767;
            this.ctrl_ContractSource.ModeRequete = true;
            this.ctrl_ContractSource.Name = "ctrl_ContractSource";
            this.ctrl_ContractSource.ReadOnly = false;
            this.ctrl_ContractSource.Requete = null;
            this.ctrl_ContractSource.SelectionLength = 0;
            this.ctrl_ContractSource.SelectionStart = 0;
            this.ctrl_ContractSource.SelectProfileAuto = false;
            this.ctrl_ContractSource.Size = new System.Drawing.Size(221, 20);
            this.ctrl_ContractSource.TabIndex = 1;
            this.ctrl_ContractSource.Table = "Contract";
            this.ctrl_ContractSource.Titre = null;
            this.ctrl_ContractSource.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.ctrl_ContractSource_PropertyChanged);
            this.ctrl_ContractSource.Enter += new System.EventHandler(this.ctrl_ContractSource_Enter);
            this.ctrl_ContractSource.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SPTextBox1_KeyDown);
            // 
            // labelContractSource
            // 
            this.labelContractSource.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelContractSource.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelContractSource.Location = new System.Drawing.Point(3, 3);
            this.labelContractSource.Name = "labelContractSource";
            this.labelContractSource.Size = new System.Drawing.Size(89, 20);
            this.labelContractSource.TabIndex = 1;
            this.labelContractSource.Text = "Contract :";
            // 
            // bgw_CopieProject
            // 
            this.bgw_CopieProject.WorkerSupportsCancellation = true;
            this.bgw_CopieProject.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgw_CopieProject_DoWork);
            this.bgw_CopieProject.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgw_CopieProject_RunWorkerCompleted);
            // 
            // barButtons
            // 
            this.barButtons.AntiAlias = true;
            this.barButtons.BarType = DevComponents.DotNetBar.eBarType.StatusBar;
            this.barButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barButtons.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.barButtons.IsMaximized = false;
            this.barButtons.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.checkItemImageCopy,
            this.btn_Process,
            this.btn_Cancel});
            this.barButtons.Location = new System.Drawing.Point(0, 206);
            this.barButtons.Name = "barButtons";
            this.barButtons.RoundCorners = false;
            this.barButtons.Size = new System.Drawing.Size(373, 44);
            this.barButtons.Stretch = true;
            this.barButtons.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.barButtons.TabIndex = 7;
            this.barButtons.TabStop = false;
            this.barButtons.Text = "barButtons";
            // 
            // checkItemImageCopy
            // 
            this.checkItemImageCopy.Name = "checkItemImageCopy";
            this.checkItemImageCopy.Text = "Copy images";
            // 
            // btn_Process
            // 
            this.btn_Process.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btn_Process.Icon = ((System.Drawing.Icon)(resources.GetObject("btn_Process.Icon")));
            this.btn_Process.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btn_Process.Name = "btn_Process";
            this.btn_Process.Text = "Copy project";
            this.btn_Process.Click += new System.EventHandler(this.btn_Process_Click);
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btn_Cancel.Icon = ((System.Drawing.Icon)(resources.GetObject("btn_Cancel.Icon")));
            this.btn_Cancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Text = "Cancel";
            this.btn_Cancel.Click += new System.EventHandler(this.btn_Cancel_Click);
            // 
            // FrmProjectCopie
            // 
            this.ClientSize = new System.Drawing.Size(373, 250);
            this.Controls.Add(this.panelBase);
            this.Controls.Add(this.barButtons);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmProjectCopie";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Copy project";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btn_Save_Press_Enter);
            this.panelBase.ResumeLayout(false);
            this.groupPanelDestination.ResumeLayout(false);
            this.panelNameProjectCopy.ResumeLayout(false);
            this.panelContractDestination.ResumeLayout(false);
            this.groupPanelSource.ResumeLayout(false);
            this.panelProjectSource.ResumeLayout(false);
            this.panelContractSource.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.barButtons)).EndInit();
            this.barButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private DevComponents.DotNetBar.PanelEx panelBase;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanelDestination;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanelSource;
        private DevComponents.DotNetBar.PanelEx panelContractSource;
        private DevComponents.DotNetBar.LabelX labelContractSource;
        private DBSearchTextBox ctrl_ContractSource;
        private DevComponents.DotNetBar.PanelEx panelNameProjectCopy;
        private DevComponents.DotNetBar.LabelX labelNameProjectCopy;
        private DevComponents.DotNetBar.PanelEx panelContractDestination;
        private DBSearchTextBox ctrl_ContractDestination;
        private DevComponents.DotNetBar.LabelX labelContractDestination;
        private DevComponents.DotNetBar.PanelEx panelProjectSource;
        private DBSearchTextBox ctrl_ProjectSource;
        private DevComponents.DotNetBar.LabelX labelProjectSource;
        private ElnoRa.SPTextBox ctrl_NameProjectCopy;
        private System.ComponentModel.BackgroundWorker bgw_CopieProject;
        private DevComponents.DotNetBar.Bar barButtons;
        private DevComponents.DotNetBar.ButtonItem btn_Process;
        private DevComponents.DotNetBar.ButtonItem btn_Cancel;
        private DevComponents.DotNetBar.CheckBoxItem checkItemImageCopy;
    }
}
