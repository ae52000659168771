namespace Jalvavel.DiagnosticInfo
{
    partial class MainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.btnTXTs = new DevComponents.DotNetBar.ButtonX();
            this.group3D = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.devicechk3DBuild = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.btn3D = new DevComponents.DotNetBar.ButtonX();
            this.checkBox3D = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.TabInfo3D = new DevComponents.DotNetBar.LabelX();
            this.listOpenGL = new DevComponents.DotNetBar.Controls.ListViewEx();
            this.columnHeader21 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader22 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.TabInfoOpenGL = new DevComponents.DotNetBar.LabelX();
            this.listGPU = new DevComponents.DotNetBar.Controls.ListViewEx();
            this.columnHeader14 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader15 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.TabInfoGPU = new DevComponents.DotNetBar.LabelX();
            this.listNetFramework = new DevComponents.DotNetBar.Controls.ListViewEx();
            this.columnHeader18 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader19 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.TabInfoDotNet = new DevComponents.DotNetBar.LabelX();
            this.listCPU = new DevComponents.DotNetBar.Controls.ListViewEx();
            this.columnHeader10 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader11 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.TabInfoProcessor = new DevComponents.DotNetBar.LabelX();
            this.TabInfoEnvironnement = new DevComponents.DotNetBar.LabelX();
            this.listEnvironnement = new DevComponents.DotNetBar.Controls.ListViewEx();
            this.columnHeader1 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader2 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.listSystemInfo = new DevComponents.DotNetBar.Controls.ListViewEx();
            this.columnHeader16 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader17 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.TabInfoSystem = new DevComponents.DotNetBar.LabelX();
            this.listCheckIntegrity = new DevComponents.DotNetBar.Controls.ListViewEx();
            this.colHeaderCheckIntegrityParam = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.colHeaderCheckIntegrityValue = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.colHeaderCheckIntegrityCount = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.txtCheckIntegrityHeader = new DevComponents.DotNetBar.LabelX();
            this.memText = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX15 = new DevComponents.DotNetBar.LabelX();
            this.styleManager1 = new DevComponents.DotNetBar.StyleManager(this.components);
            this.tabotherInfo = new DevComponents.DotNetBar.Controls.TabFormControl();
            this.panelDiagnostic = new DevComponents.DotNetBar.Controls.TabFormPanel();
            this.checkingControl = new Jalvavel.DiagnosticInfo.Checking.CheckingControl();
            this.panelenv = new DevComponents.DotNetBar.Controls.TabFormPanel();
            this.panelGpu = new DevComponents.DotNetBar.Controls.TabFormPanel();
            this.panelOpenGl = new DevComponents.DotNetBar.Controls.TabFormPanel();
            this.panel3D = new DevComponents.DotNetBar.Controls.TabFormPanel();
            this.panelSystemInfo = new DevComponents.DotNetBar.Controls.TabFormPanel();
            this.panelCheckIntegrity = new DevComponents.DotNetBar.Controls.TabFormPanel();
            this.panelCPU = new DevComponents.DotNetBar.Controls.TabFormPanel();
            this.panelDotNet = new DevComponents.DotNetBar.Controls.TabFormPanel();
            this.panelNotepad = new DevComponents.DotNetBar.Controls.TabFormPanel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.tableLayoutNotepad = new System.Windows.Forms.TableLayoutPanel();
            this.tabDiagnostic = new DevComponents.DotNetBar.Controls.TabFormItem();
            this.tabEnvironnement = new DevComponents.DotNetBar.Controls.TabFormItem();
            this.tabSysInfo = new DevComponents.DotNetBar.Controls.TabFormItem();
            this.tabCPU = new DevComponents.DotNetBar.Controls.TabFormItem();
            this.tabNetFramework = new DevComponents.DotNetBar.Controls.TabFormItem();
            this.tabGPU = new DevComponents.DotNetBar.Controls.TabFormItem();
            this.tabOpenGL = new DevComponents.DotNetBar.Controls.TabFormItem();
            this.tab3D = new DevComponents.DotNetBar.Controls.TabFormItem();
            this.tabNotepad = new DevComponents.DotNetBar.Controls.TabFormItem();
            this.tabCheckingIntegrity = new DevComponents.DotNetBar.Controls.TabFormItem();
            this.group3D.SuspendLayout();
            this.tabotherInfo.SuspendLayout();
            this.panelDiagnostic.SuspendLayout();
            this.panelenv.SuspendLayout();
            this.panelGpu.SuspendLayout();
            this.panelOpenGl.SuspendLayout();
            this.panel3D.SuspendLayout();
            this.panelSystemInfo.SuspendLayout();
            this.panelCheckIntegrity.SuspendLayout();
            this.panelCPU.SuspendLayout();
            this.panelDotNet.SuspendLayout();
            this.panelNotepad.SuspendLayout();
            this.panel3.SuspendLayout();
            this.tableLayoutNotepad.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnTXTs
            // 
            this.btnTXTs.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnTXTs.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnTXTs.Location = new System.Drawing.Point(355, 3);
            this.btnTXTs.Name = "btnTXTs";
            this.btnTXTs.Size = new System.Drawing.Size(163, 34);
            this.btnTXTs.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnTXTs.TabIndex = 1;
            this.btnTXTs.Text = "Copier dans le presse-papier";
            // 
            // group3D
            // 
            this.group3D.BackColor = System.Drawing.Color.White;
            this.group3D.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.group3D.Controls.Add(this.devicechk3DBuild);
            this.group3D.Controls.Add(this.btn3D);
            this.group3D.Controls.Add(this.checkBox3D);
            this.group3D.DisabledBackColor = System.Drawing.Color.Empty;
            this.group3D.Dock = System.Windows.Forms.DockStyle.Fill;
            this.group3D.Location = new System.Drawing.Point(10, 23);
            this.group3D.Name = "group3D";
            this.group3D.Size = new System.Drawing.Size(881, 437);
            // 
            // 
            // 
            this.group3D.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.group3D.Style.BackColorGradientAngle = 90;
            this.group3D.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.group3D.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.group3D.Style.BorderBottomWidth = 1;
            this.group3D.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.group3D.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.group3D.Style.BorderLeftWidth = 1;
            this.group3D.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.group3D.Style.BorderRightWidth = 1;
            this.group3D.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.group3D.Style.BorderTopWidth = 1;
            this.group3D.Style.CornerDiameter = 4;
            this.group3D.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.group3D.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.group3D.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.group3D.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.group3D.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.group3D.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.group3D.TabIndex = 3;
            // 
            // devicechk3DBuild
            // 
            this.devicechk3DBuild.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.devicechk3DBuild.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.devicechk3DBuild.ForeColor = System.Drawing.Color.Black;
            this.devicechk3DBuild.Location = new System.Drawing.Point(44, 64);
            this.devicechk3DBuild.Name = "devicechk3DBuild";
            this.devicechk3DBuild.Size = new System.Drawing.Size(245, 23);
            this.devicechk3DBuild.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.devicechk3DBuild.TabIndex = 3;
            this.devicechk3DBuild.Text = "Build avec <font color=\"Red\"><b>GPU</b></font>";
            // 
            // btn3D
            // 
            this.btn3D.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btn3D.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btn3D.Location = new System.Drawing.Point(280, 111);
            this.btn3D.Name = "btn3D";
            this.btn3D.Size = new System.Drawing.Size(196, 31);
            this.btn3D.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btn3D.TabIndex = 1;
            this.btn3D.Text = "Voir le Test 3D";
            // 
            // checkBox3D
            // 
            this.checkBox3D.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.checkBox3D.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBox3D.ForeColor = System.Drawing.Color.Black;
            this.checkBox3D.Location = new System.Drawing.Point(44, 35);
            this.checkBox3D.Name = "checkBox3D";
            this.checkBox3D.Size = new System.Drawing.Size(245, 23);
            this.checkBox3D.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBox3D.TabIndex = 2;
            this.checkBox3D.Text = "3D Autodesk <font color=\"Red\"><b>hardware mode</b></font>";
            // 
            // TabInfo3D
            // 
            this.TabInfo3D.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.TabInfo3D.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.TabInfo3D.Dock = System.Windows.Forms.DockStyle.Top;
            this.TabInfo3D.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TabInfo3D.ForeColor = System.Drawing.Color.Black;
            this.TabInfo3D.Location = new System.Drawing.Point(10, 0);
            this.TabInfo3D.Name = "TabInfo3D";
            this.TabInfo3D.Size = new System.Drawing.Size(881, 23);
            this.TabInfo3D.TabIndex = 0;
            this.TabInfo3D.Text = "Test 3D";
            this.TabInfo3D.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // listOpenGL
            // 
            this.listOpenGL.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.listOpenGL.Border.Class = "ListViewBorder";
            this.listOpenGL.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.listOpenGL.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader21,
            this.columnHeader22});
            this.listOpenGL.DisabledBackColor = System.Drawing.Color.Empty;
            this.listOpenGL.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listOpenGL.ForeColor = System.Drawing.Color.Black;
            this.listOpenGL.FullRowSelect = true;
            this.listOpenGL.HideSelection = false;
            this.listOpenGL.Location = new System.Drawing.Point(10, 23);
            this.listOpenGL.Name = "listOpenGL";
            this.listOpenGL.Size = new System.Drawing.Size(881, 437);
            this.listOpenGL.TabIndex = 1;
            this.listOpenGL.UseCompatibleStateImageBehavior = false;
            this.listOpenGL.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader21
            // 
            this.columnHeader21.Text = "Nom";
            this.columnHeader21.Width = 200;
            // 
            // columnHeader22
            // 
            this.columnHeader22.Text = "Valeur";
            this.columnHeader22.Width = 500;
            // 
            // TabInfoOpenGL
            // 
            this.TabInfoOpenGL.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.TabInfoOpenGL.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.TabInfoOpenGL.Dock = System.Windows.Forms.DockStyle.Top;
            this.TabInfoOpenGL.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TabInfoOpenGL.ForeColor = System.Drawing.Color.Black;
            this.TabInfoOpenGL.Location = new System.Drawing.Point(10, 0);
            this.TabInfoOpenGL.Name = "TabInfoOpenGL";
            this.TabInfoOpenGL.Size = new System.Drawing.Size(881, 23);
            this.TabInfoOpenGL.TabIndex = 0;
            this.TabInfoOpenGL.Text = "Informations sur OPENGL";
            this.TabInfoOpenGL.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // listGPU
            // 
            this.listGPU.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.listGPU.Border.Class = "ListViewBorder";
            this.listGPU.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.listGPU.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader14,
            this.columnHeader15});
            this.listGPU.DisabledBackColor = System.Drawing.Color.Empty;
            this.listGPU.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listGPU.ForeColor = System.Drawing.Color.Black;
            this.listGPU.FullRowSelect = true;
            this.listGPU.HideSelection = false;
            this.listGPU.Location = new System.Drawing.Point(10, 23);
            this.listGPU.Name = "listGPU";
            this.listGPU.Size = new System.Drawing.Size(881, 387);
            this.listGPU.TabIndex = 1;
            this.listGPU.UseCompatibleStateImageBehavior = false;
            this.listGPU.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader14
            // 
            this.columnHeader14.Text = "Nom";
            this.columnHeader14.Width = 200;
            // 
            // columnHeader15
            // 
            this.columnHeader15.Text = "Valeur";
            this.columnHeader15.Width = 500;
            // 
            // TabInfoGPU
            // 
            this.TabInfoGPU.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.TabInfoGPU.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.TabInfoGPU.Dock = System.Windows.Forms.DockStyle.Top;
            this.TabInfoGPU.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TabInfoGPU.ForeColor = System.Drawing.Color.Black;
            this.TabInfoGPU.Location = new System.Drawing.Point(10, 0);
            this.TabInfoGPU.Name = "TabInfoGPU";
            this.TabInfoGPU.Size = new System.Drawing.Size(881, 23);
            this.TabInfoGPU.TabIndex = 0;
            this.TabInfoGPU.Text = "Informations sur la carte graphique";
            this.TabInfoGPU.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // listNetFramework
            // 
            this.listNetFramework.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.listNetFramework.Border.Class = "ListViewBorder";
            this.listNetFramework.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.listNetFramework.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader18,
            this.columnHeader19});
            this.listNetFramework.DisabledBackColor = System.Drawing.Color.Empty;
            this.listNetFramework.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listNetFramework.ForeColor = System.Drawing.Color.Black;
            this.listNetFramework.FullRowSelect = true;
            this.listNetFramework.HideSelection = false;
            this.listNetFramework.Location = new System.Drawing.Point(10, 23);
            this.listNetFramework.Name = "listNetFramework";
            this.listNetFramework.Size = new System.Drawing.Size(873, 386);
            this.listNetFramework.TabIndex = 1;
            this.listNetFramework.UseCompatibleStateImageBehavior = false;
            this.listNetFramework.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader18
            // 
            this.columnHeader18.Text = "Nom";
            this.columnHeader18.Width = 200;
            // 
            // columnHeader19
            // 
            this.columnHeader19.Text = "Valeur";
            this.columnHeader19.Width = 500;
            // 
            // TabInfoDotNet
            // 
            this.TabInfoDotNet.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.TabInfoDotNet.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.TabInfoDotNet.Dock = System.Windows.Forms.DockStyle.Top;
            this.TabInfoDotNet.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TabInfoDotNet.ForeColor = System.Drawing.Color.Black;
            this.TabInfoDotNet.Location = new System.Drawing.Point(10, 0);
            this.TabInfoDotNet.Name = "TabInfoDotNet";
            this.TabInfoDotNet.Size = new System.Drawing.Size(873, 23);
            this.TabInfoDotNet.TabIndex = 0;
            this.TabInfoDotNet.Text = "Informations sur les Frameworks";
            this.TabInfoDotNet.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // listCPU
            // 
            this.listCPU.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.listCPU.Border.Class = "ListViewBorder";
            this.listCPU.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.listCPU.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader10,
            this.columnHeader11});
            this.listCPU.DisabledBackColor = System.Drawing.Color.Empty;
            this.listCPU.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listCPU.ForeColor = System.Drawing.Color.Black;
            this.listCPU.FullRowSelect = true;
            this.listCPU.HideSelection = false;
            this.listCPU.Location = new System.Drawing.Point(10, 23);
            this.listCPU.Name = "listCPU";
            this.listCPU.Size = new System.Drawing.Size(873, 386);
            this.listCPU.TabIndex = 1;
            this.listCPU.UseCompatibleStateImageBehavior = false;
            this.listCPU.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader10
            // 
            this.columnHeader10.Text = "Nom";
            this.columnHeader10.Width = 200;
            // 
            // columnHeader11
            // 
            this.columnHeader11.Text = "Valeur";
            this.columnHeader11.Width = 500;
            // 
            // TabInfoProcessor
            // 
            this.TabInfoProcessor.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.TabInfoProcessor.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.TabInfoProcessor.Dock = System.Windows.Forms.DockStyle.Top;
            this.TabInfoProcessor.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TabInfoProcessor.ForeColor = System.Drawing.Color.Black;
            this.TabInfoProcessor.Location = new System.Drawing.Point(10, 0);
            this.TabInfoProcessor.Name = "TabInfoProcessor";
            this.TabInfoProcessor.Size = new System.Drawing.Size(873, 23);
            this.TabInfoProcessor.TabIndex = 0;
            this.TabInfoProcessor.Text = "Informations sur le processeur";
            this.TabInfoProcessor.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // TabInfoEnvironnement
            // 
            this.TabInfoEnvironnement.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.TabInfoEnvironnement.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.TabInfoEnvironnement.Dock = System.Windows.Forms.DockStyle.Top;
            this.TabInfoEnvironnement.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TabInfoEnvironnement.ForeColor = System.Drawing.Color.Black;
            this.TabInfoEnvironnement.Location = new System.Drawing.Point(10, 0);
            this.TabInfoEnvironnement.Name = "TabInfoEnvironnement";
            this.TabInfoEnvironnement.Size = new System.Drawing.Size(881, 23);
            this.TabInfoEnvironnement.TabIndex = 1;
            this.TabInfoEnvironnement.Text = "Informations sur l\'environnement";
            this.TabInfoEnvironnement.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // listEnvironnement
            // 
            this.listEnvironnement.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.listEnvironnement.Border.Class = "ListViewBorder";
            this.listEnvironnement.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.listEnvironnement.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.listEnvironnement.DisabledBackColor = System.Drawing.Color.Empty;
            this.listEnvironnement.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listEnvironnement.ForeColor = System.Drawing.Color.Black;
            this.listEnvironnement.FullRowSelect = true;
            this.listEnvironnement.HideSelection = false;
            this.listEnvironnement.Location = new System.Drawing.Point(10, 23);
            this.listEnvironnement.Name = "listEnvironnement";
            this.listEnvironnement.Size = new System.Drawing.Size(881, 387);
            this.listEnvironnement.TabIndex = 0;
            this.listEnvironnement.UseCompatibleStateImageBehavior = false;
            this.listEnvironnement.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Nom";
            this.columnHeader1.Width = 200;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Valeur";
            this.columnHeader2.Width = 500;
            // 
            // listSystemInfo
            // 
            this.listSystemInfo.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.listSystemInfo.Border.Class = "ListViewBorder";
            this.listSystemInfo.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.listSystemInfo.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader16,
            this.columnHeader17});
            this.listSystemInfo.DisabledBackColor = System.Drawing.Color.Empty;
            this.listSystemInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listSystemInfo.ForeColor = System.Drawing.Color.Black;
            this.listSystemInfo.FullRowSelect = true;
            this.listSystemInfo.HideSelection = false;
            this.listSystemInfo.Location = new System.Drawing.Point(10, 23);
            this.listSystemInfo.Name = "listSystemInfo";
            this.listSystemInfo.Size = new System.Drawing.Size(881, 437);
            this.listSystemInfo.TabIndex = 1;
            this.listSystemInfo.UseCompatibleStateImageBehavior = false;
            this.listSystemInfo.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader16
            // 
            this.columnHeader16.Text = "Nom";
            this.columnHeader16.Width = 200;
            // 
            // columnHeader17
            // 
            this.columnHeader17.Text = "Valeur";
            this.columnHeader17.Width = 500;
            // 
            // TabInfoSystem
            // 
            this.TabInfoSystem.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.TabInfoSystem.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.TabInfoSystem.Dock = System.Windows.Forms.DockStyle.Top;
            this.TabInfoSystem.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TabInfoSystem.ForeColor = System.Drawing.Color.Black;
            this.TabInfoSystem.Location = new System.Drawing.Point(10, 0);
            this.TabInfoSystem.Name = "TabInfoSystem";
            this.TabInfoSystem.Size = new System.Drawing.Size(881, 23);
            this.TabInfoSystem.TabIndex = 0;
            this.TabInfoSystem.Text = "Informations sur le système";
            this.TabInfoSystem.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // listCheckIntegrity
            // 
            this.listCheckIntegrity.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.listCheckIntegrity.Border.Class = "ListViewBorder";
            this.listCheckIntegrity.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.listCheckIntegrity.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colHeaderCheckIntegrityParam,
            this.colHeaderCheckIntegrityValue,
            this.colHeaderCheckIntegrityCount});
            this.listCheckIntegrity.DisabledBackColor = System.Drawing.Color.Empty;
            this.listCheckIntegrity.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listCheckIntegrity.ForeColor = System.Drawing.Color.Black;
            this.listCheckIntegrity.FullRowSelect = true;
            this.listCheckIntegrity.HideSelection = false;
            this.listCheckIntegrity.Location = new System.Drawing.Point(10, 23);
            this.listCheckIntegrity.Name = "listCheckIntegrity";
            this.listCheckIntegrity.Size = new System.Drawing.Size(881, 437);
            this.listCheckIntegrity.TabIndex = 1;
            this.listCheckIntegrity.UseCompatibleStateImageBehavior = false;
            this.listCheckIntegrity.View = System.Windows.Forms.View.Details;
            // 
            // colHeaderCheckIntegrityParam
            // 
            this.colHeaderCheckIntegrityParam.Text = "Nom";
            this.colHeaderCheckIntegrityParam.Width = 200;
            // 
            // colHeaderCheckIntegrityValue
            // 
            this.colHeaderCheckIntegrityValue.Text = "Valeur";
            this.colHeaderCheckIntegrityValue.Width = 450;
            // 
            // colHeaderCheckIntegrityCount
            // 
            this.colHeaderCheckIntegrityCount.Text = "ID";
            this.colHeaderCheckIntegrityCount.Width = 80;
            // 
            // txtCheckIntegrityHeader
            // 
            this.txtCheckIntegrityHeader.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.txtCheckIntegrityHeader.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtCheckIntegrityHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtCheckIntegrityHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.txtCheckIntegrityHeader.ForeColor = System.Drawing.Color.Black;
            this.txtCheckIntegrityHeader.Location = new System.Drawing.Point(10, 0);
            this.txtCheckIntegrityHeader.Name = "txtCheckIntegrityHeader";
            this.txtCheckIntegrityHeader.Size = new System.Drawing.Size(881, 23);
            this.txtCheckIntegrityHeader.TabIndex = 0;
            this.txtCheckIntegrityHeader.Text = "Vérification de l\'intégrité";
            this.txtCheckIntegrityHeader.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // memText
            // 
            this.memText.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.memText.Border.Class = "TextBoxBorder";
            this.memText.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.memText.DisabledBackColor = System.Drawing.Color.White;
            this.memText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.memText.ForeColor = System.Drawing.Color.Black;
            this.memText.Location = new System.Drawing.Point(10, 23);
            this.memText.Multiline = true;
            this.memText.Name = "memText";
            this.memText.PreventEnterBeep = true;
            this.memText.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.memText.Size = new System.Drawing.Size(873, 336);
            this.memText.TabIndex = 2;
            // 
            // labelX15
            // 
            this.labelX15.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX15.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX15.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelX15.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelX15.ForeColor = System.Drawing.Color.Black;
            this.labelX15.Location = new System.Drawing.Point(10, 0);
            this.labelX15.Name = "labelX15";
            this.labelX15.Size = new System.Drawing.Size(873, 23);
            this.labelX15.TabIndex = 0;
            this.labelX15.Text = "notepad";
            this.labelX15.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // styleManager1
            // 
            this.styleManager1.ManagerStyle = DevComponents.DotNetBar.eStyle.Metro;
            this.styleManager1.MetroColorParameters = new DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters(System.Drawing.Color.White, System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(20)))), ((int)(((byte)(40))))));
            // 
            // tabotherInfo
            // 
            this.tabotherInfo.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.tabotherInfo.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tabotherInfo.CaptionVisible = true;
            this.tabotherInfo.Controls.Add(this.panelDiagnostic);
            this.tabotherInfo.Controls.Add(this.panelenv);
            this.tabotherInfo.Controls.Add(this.panelGpu);
            this.tabotherInfo.Controls.Add(this.panelOpenGl);
            this.tabotherInfo.Controls.Add(this.panel3D);
            this.tabotherInfo.Controls.Add(this.panelSystemInfo);
            this.tabotherInfo.Controls.Add(this.panelCheckIntegrity);
            this.tabotherInfo.Controls.Add(this.panelCPU);
            this.tabotherInfo.Controls.Add(this.panelDotNet);
            this.tabotherInfo.Controls.Add(this.panelNotepad);
            this.tabotherInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabotherInfo.ForeColor = System.Drawing.Color.Black;
            this.tabotherInfo.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.tabDiagnostic,
            this.tabEnvironnement,
            this.tabSysInfo,
            this.tabCPU,
            this.tabNetFramework,
            this.tabGPU,
            this.tabOpenGL,
            this.tab3D,
            this.tabNotepad,
            this.tabCheckingIntegrity});
            this.tabotherInfo.Location = new System.Drawing.Point(1, 1);
            this.tabotherInfo.Name = "tabotherInfo";
            this.tabotherInfo.Size = new System.Drawing.Size(901, 470);
            this.tabotherInfo.TabIndex = 1;
            this.tabotherInfo.TabStripFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // 
            // panelDiagnostic
            // 
            this.panelDiagnostic.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelDiagnostic.Controls.Add(this.checkingControl);
            this.panelDiagnostic.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelDiagnostic.Location = new System.Drawing.Point(0, 50);
            this.panelDiagnostic.Name = "panelDiagnostic";
            this.panelDiagnostic.Padding = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.panelDiagnostic.Size = new System.Drawing.Size(901, 420);
            this.panelDiagnostic.Style.Class = "";
            this.panelDiagnostic.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.panelDiagnostic.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.panelDiagnostic.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.panelDiagnostic.TabIndex = 1;
            // 
            // checkingControl
            // 
            this.checkingControl.BackColor = System.Drawing.Color.White;
            this.checkingControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkingControl.ForeColor = System.Drawing.Color.Black;
            this.checkingControl.Location = new System.Drawing.Point(3, 0);
            this.checkingControl.Name = "checkingControl";
            this.checkingControl.Size = new System.Drawing.Size(895, 417);
            this.checkingControl.TabIndex = 3;
            // 
            // panelenv
            // 
            this.panelenv.Controls.Add(this.listEnvironnement);
            this.panelenv.Controls.Add(this.TabInfoEnvironnement);
            this.panelenv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelenv.Location = new System.Drawing.Point(0, 50);
            this.panelenv.Name = "panelenv";
            this.panelenv.Padding = new System.Windows.Forms.Padding(10, 0, 10, 10);
            this.panelenv.Size = new System.Drawing.Size(901, 420);
            this.panelenv.Style.Class = "";
            this.panelenv.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.panelenv.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.panelenv.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.panelenv.TabIndex = 2;
            this.panelenv.Visible = false;
            // 
            // panelGpu
            // 
            this.panelGpu.Controls.Add(this.listGPU);
            this.panelGpu.Controls.Add(this.TabInfoGPU);
            this.panelGpu.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelGpu.Location = new System.Drawing.Point(0, 50);
            this.panelGpu.Name = "panelGpu";
            this.panelGpu.Padding = new System.Windows.Forms.Padding(10, 0, 10, 10);
            this.panelGpu.Size = new System.Drawing.Size(901, 420);
            this.panelGpu.Style.Class = "";
            this.panelGpu.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.panelGpu.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.panelGpu.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.panelGpu.TabIndex = 6;
            this.panelGpu.Visible = false;
            // 
            // panelOpenGl
            // 
            this.panelOpenGl.Controls.Add(this.listOpenGL);
            this.panelOpenGl.Controls.Add(this.TabInfoOpenGL);
            this.panelOpenGl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelOpenGl.Location = new System.Drawing.Point(0, 0);
            this.panelOpenGl.Name = "panelOpenGl";
            this.panelOpenGl.Padding = new System.Windows.Forms.Padding(10, 0, 10, 10);
            this.panelOpenGl.Size = new System.Drawing.Size(901, 470);
            this.panelOpenGl.Style.Class = "";
            this.panelOpenGl.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.panelOpenGl.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.panelOpenGl.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.panelOpenGl.TabIndex = 7;
            this.panelOpenGl.Visible = false;
            // 
            // panel3D
            // 
            this.panel3D.Controls.Add(this.group3D);
            this.panel3D.Controls.Add(this.TabInfo3D);
            this.panel3D.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3D.Location = new System.Drawing.Point(0, 0);
            this.panel3D.Name = "panel3D";
            this.panel3D.Padding = new System.Windows.Forms.Padding(10, 0, 10, 10);
            this.panel3D.Size = new System.Drawing.Size(901, 470);
            this.panel3D.Style.Class = "";
            this.panel3D.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.panel3D.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.panel3D.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.panel3D.TabIndex = 8;
            this.panel3D.Visible = false;
            // 
            // panelSystemInfo
            // 
            this.panelSystemInfo.Controls.Add(this.listSystemInfo);
            this.panelSystemInfo.Controls.Add(this.TabInfoSystem);
            this.panelSystemInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelSystemInfo.Location = new System.Drawing.Point(0, 0);
            this.panelSystemInfo.Name = "panelSystemInfo";
            this.panelSystemInfo.Padding = new System.Windows.Forms.Padding(10, 0, 10, 10);
            this.panelSystemInfo.Size = new System.Drawing.Size(901, 470);
            this.panelSystemInfo.Style.Class = "";
            this.panelSystemInfo.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.panelSystemInfo.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.panelSystemInfo.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.panelSystemInfo.TabIndex = 3;
            this.panelSystemInfo.Visible = false;
            // 
            // panelCheckIntegrity
            // 
            this.panelCheckIntegrity.Controls.Add(this.listCheckIntegrity);
            this.panelCheckIntegrity.Controls.Add(this.txtCheckIntegrityHeader);
            this.panelCheckIntegrity.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelCheckIntegrity.Location = new System.Drawing.Point(0, 0);
            this.panelCheckIntegrity.Name = "panelCheckIntegrity";
            this.panelCheckIntegrity.Padding = new System.Windows.Forms.Padding(10, 0, 10, 10);
            this.panelCheckIntegrity.Size = new System.Drawing.Size(901, 470);
            this.panelCheckIntegrity.Style.Class = "";
            this.panelCheckIntegrity.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.panelCheckIntegrity.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.panelCheckIntegrity.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.panelCheckIntegrity.TabIndex = 10;
            this.panelCheckIntegrity.Visible = false;
            // 
            // panelCPU
            // 
            this.panelCPU.Controls.Add(this.listCPU);
            this.panelCPU.Controls.Add(this.TabInfoProcessor);
            this.panelCPU.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelCPU.Location = new System.Drawing.Point(0, 50);
            this.panelCPU.Name = "panelCPU";
            this.panelCPU.Padding = new System.Windows.Forms.Padding(10, 0, 10, 10);
            this.panelCPU.Size = new System.Drawing.Size(893, 419);
            this.panelCPU.Style.Class = "";
            this.panelCPU.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.panelCPU.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.panelCPU.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.panelCPU.TabIndex = 4;
            this.panelCPU.Visible = false;
            // 
            // panelDotNet
            // 
            this.panelDotNet.Controls.Add(this.listNetFramework);
            this.panelDotNet.Controls.Add(this.TabInfoDotNet);
            this.panelDotNet.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelDotNet.Location = new System.Drawing.Point(0, 50);
            this.panelDotNet.Name = "panelDotNet";
            this.panelDotNet.Padding = new System.Windows.Forms.Padding(10, 0, 10, 10);
            this.panelDotNet.Size = new System.Drawing.Size(893, 419);
            this.panelDotNet.Style.Class = "";
            this.panelDotNet.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.panelDotNet.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.panelDotNet.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.panelDotNet.TabIndex = 5;
            this.panelDotNet.Visible = false;
            // 
            // panelNotepad
            // 
            this.panelNotepad.Controls.Add(this.memText);
            this.panelNotepad.Controls.Add(this.panel3);
            this.panelNotepad.Controls.Add(this.labelX15);
            this.panelNotepad.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelNotepad.Location = new System.Drawing.Point(0, 50);
            this.panelNotepad.Name = "panelNotepad";
            this.panelNotepad.Padding = new System.Windows.Forms.Padding(10, 0, 10, 10);
            this.panelNotepad.Size = new System.Drawing.Size(893, 419);
            this.panelNotepad.Style.Class = "";
            this.panelNotepad.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.panelNotepad.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.panelNotepad.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.panelNotepad.TabIndex = 9;
            this.panelNotepad.Visible = false;
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.Transparent;
            this.panel3.Controls.Add(this.tableLayoutNotepad);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.ForeColor = System.Drawing.Color.Black;
            this.panel3.Location = new System.Drawing.Point(10, 359);
            this.panel3.Name = "panel3";
            this.panel3.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.panel3.Size = new System.Drawing.Size(873, 50);
            this.panel3.TabIndex = 1;
            // 
            // tableLayoutNotepad
            // 
            this.tableLayoutNotepad.ColumnCount = 3;
            this.tableLayoutNotepad.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutNotepad.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 169F));
            this.tableLayoutNotepad.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutNotepad.Controls.Add(this.btnTXTs, 1, 0);
            this.tableLayoutNotepad.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutNotepad.ForeColor = System.Drawing.Color.Black;
            this.tableLayoutNotepad.Location = new System.Drawing.Point(0, 10);
            this.tableLayoutNotepad.Name = "tableLayoutNotepad";
            this.tableLayoutNotepad.RowCount = 1;
            this.tableLayoutNotepad.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutNotepad.Size = new System.Drawing.Size(873, 40);
            this.tableLayoutNotepad.TabIndex = 2;
            // 
            // tabDiagnostic
            // 
            this.tabDiagnostic.Checked = true;
            this.tabDiagnostic.CloseButtonVisible = false;
            this.tabDiagnostic.Name = "tabDiagnostic";
            this.tabDiagnostic.Panel = this.panelDiagnostic;
            this.tabDiagnostic.Text = "Diagnostic";
            // 
            // tabEnvironnement
            // 
            this.tabEnvironnement.CloseButtonVisible = false;
            this.tabEnvironnement.Name = "tabEnvironnement";
            this.tabEnvironnement.Panel = this.panelenv;
            this.tabEnvironnement.Text = "Environnement";
            // 
            // tabSysInfo
            // 
            this.tabSysInfo.CloseButtonVisible = false;
            this.tabSysInfo.Name = "tabSysInfo";
            this.tabSysInfo.Panel = this.panelSystemInfo;
            this.tabSysInfo.Text = "Info système";
            // 
            // tabCPU
            // 
            this.tabCPU.CloseButtonVisible = false;
            this.tabCPU.Name = "tabCPU";
            this.tabCPU.Panel = this.panelCPU;
            this.tabCPU.Text = "CPU";
            // 
            // tabNetFramework
            // 
            this.tabNetFramework.CloseButtonVisible = false;
            this.tabNetFramework.Name = "tabNetFramework";
            this.tabNetFramework.Panel = this.panelDotNet;
            this.tabNetFramework.Text = ".Net Framework";
            // 
            // tabGPU
            // 
            this.tabGPU.CloseButtonVisible = false;
            this.tabGPU.Name = "tabGPU";
            this.tabGPU.Panel = this.panelGpu;
            this.tabGPU.Text = "GPU";
            // 
            // tabOpenGL
            // 
            this.tabOpenGL.CloseButtonVisible = false;
            this.tabOpenGL.Name = "tabOpenGL";
            this.tabOpenGL.Panel = this.panelOpenGl;
            this.tabOpenGL.Text = "OPENGL";
            // 
            // tab3D
            // 
            this.tab3D.CloseButtonVisible = false;
            this.tab3D.Name = "tab3D";
            this.tab3D.Panel = this.panel3D;
            this.tab3D.Text = "3D";
            // 
            // tabNotepad
            // 
            this.tabNotepad.CloseButtonVisible = false;
            this.tabNotepad.Name = "tabNotepad";
            this.tabNotepad.Panel = this.panelNotepad;
            this.tabNotepad.Text = "Résumé";
            // 
            // tabCheckingIntegrity
            // 
            this.tabCheckingIntegrity.CloseButtonVisible = false;
            this.tabCheckingIntegrity.Name = "tabCheckingIntegrity";
            this.tabCheckingIntegrity.Panel = this.panelCheckIntegrity;
            this.tabCheckingIntegrity.Text = "Vérification de l\'intégrité";
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(903, 472);
            this.Controls.Add(this.tabotherInfo);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(792, 472);
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Diagnostic";
            this.group3D.ResumeLayout(false);
            this.tabotherInfo.ResumeLayout(false);
            this.tabotherInfo.PerformLayout();
            this.panelDiagnostic.ResumeLayout(false);
            this.panelenv.ResumeLayout(false);
            this.panelGpu.ResumeLayout(false);
            this.panelOpenGl.ResumeLayout(false);
            this.panel3D.ResumeLayout(false);
            this.panelSystemInfo.ResumeLayout(false);
            this.panelCheckIntegrity.ResumeLayout(false);
            this.panelCPU.ResumeLayout(false);
            this.panelDotNet.ResumeLayout(false);
            this.panelNotepad.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.tableLayoutNotepad.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private DevComponents.DotNetBar.LabelX TabInfoEnvironnement;
        private DevComponents.DotNetBar.Controls.ListViewEx listEnvironnement;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private DevComponents.DotNetBar.LabelX TabInfoSystem;
        private DevComponents.DotNetBar.Controls.ListViewEx listSystemInfo;
        private System.Windows.Forms.ColumnHeader columnHeader16;
        private System.Windows.Forms.ColumnHeader columnHeader17;
        private DevComponents.DotNetBar.LabelX TabInfoProcessor;
        private DevComponents.DotNetBar.Controls.ListViewEx listCPU;
        private System.Windows.Forms.ColumnHeader columnHeader10;
        private System.Windows.Forms.ColumnHeader columnHeader11;
        private DevComponents.DotNetBar.LabelX TabInfoGPU;
        private DevComponents.DotNetBar.Controls.ListViewEx listGPU;
        private System.Windows.Forms.ColumnHeader columnHeader14;
        private System.Windows.Forms.ColumnHeader columnHeader15;
        private DevComponents.DotNetBar.LabelX TabInfoDotNet;
        private DevComponents.DotNetBar.Controls.ListViewEx listNetFramework;
        private System.Windows.Forms.ColumnHeader columnHeader18;
        private System.Windows.Forms.ColumnHeader columnHeader19;
        private DevComponents.DotNetBar.Controls.ListViewEx listOpenGL;
        private System.Windows.Forms.ColumnHeader columnHeader21;
        private System.Windows.Forms.ColumnHeader columnHeader22;
        private DevComponents.DotNetBar.LabelX TabInfoOpenGL;
        private DevComponents.DotNetBar.LabelX TabInfo3D;
        private DevComponents.DotNetBar.ButtonX btn3D;
        private DevComponents.DotNetBar.Controls.GroupPanel group3D;
        private DevComponents.DotNetBar.Controls.CheckBoxX devicechk3DBuild;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBox3D;
        private DevComponents.DotNetBar.LabelX labelX15;
        private DevComponents.DotNetBar.Controls.TextBoxX memText;
        private DevComponents.DotNetBar.ButtonX btnTXTs;
        private Jalvavel.DiagnosticInfo.Checking.CheckingControl checkingControl;
        private DevComponents.DotNetBar.LabelX txtCheckIntegrityHeader;
        private DevComponents.DotNetBar.Controls.ListViewEx listCheckIntegrity;
        private System.Windows.Forms.ColumnHeader colHeaderCheckIntegrityParam;
        private System.Windows.Forms.ColumnHeader colHeaderCheckIntegrityValue;
        private System.Windows.Forms.ColumnHeader colHeaderCheckIntegrityCount;
        private DevComponents.DotNetBar.StyleManager styleManager1;
        private DevComponents.DotNetBar.Controls.TabFormControl tabotherInfo;
        private DevComponents.DotNetBar.Controls.TabFormPanel panelNotepad;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.TableLayoutPanel tableLayoutNotepad;
        private DevComponents.DotNetBar.Controls.TabFormPanel panelCheckIntegrity;
        private DevComponents.DotNetBar.Controls.TabFormPanel panelOpenGl;
        private DevComponents.DotNetBar.Controls.TabFormPanel panelGpu;
        private DevComponents.DotNetBar.Controls.TabFormPanel panelDotNet;
        private DevComponents.DotNetBar.Controls.TabFormPanel panelCPU;
        private DevComponents.DotNetBar.Controls.TabFormPanel panelSystemInfo;
        private DevComponents.DotNetBar.Controls.TabFormPanel panelenv;
        private DevComponents.DotNetBar.Controls.TabFormPanel panelDiagnostic;
        private DevComponents.DotNetBar.Controls.TabFormPanel panel3D;
        private DevComponents.DotNetBar.Controls.TabFormItem tabDiagnostic;
        private DevComponents.DotNetBar.Controls.TabFormItem tabEnvironnement;
        private DevComponents.DotNetBar.Controls.TabFormItem tabSysInfo;
        private DevComponents.DotNetBar.Controls.TabFormItem tabCPU;
        private DevComponents.DotNetBar.Controls.TabFormItem tabNetFramework;
        private DevComponents.DotNetBar.Controls.TabFormItem tabGPU;
        private DevComponents.DotNetBar.Controls.TabFormItem tabOpenGL;
        private DevComponents.DotNetBar.Controls.TabFormItem tab3D;
        private DevComponents.DotNetBar.Controls.TabFormItem tabNotepad;
        private DevComponents.DotNetBar.Controls.TabFormItem tabCheckingIntegrity;
    }
}
