using DevComponents.DotNetBar;

namespace Jalvavel.Forms.Plm.WorkloadScheduling
{
    public class FormConfigureWorkloadSchedulingFilter : FormBase
    {
        public FormConfigureWorkloadSchedulingFilter()
        {
            InitializeComponent();
        }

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormConfigureWorkloadSchedulingFilter));
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.tlpFilterItems = new ElnoRa.SpTableLayoutPanel();
            this.panelDrawing = new DevComponents.DotNetBar.PanelEx();
            this.lstvDrawing = new DevComponents.DotNetBar.Controls.ListViewEx();
            this.colDrawingName = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.colDrawingId = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.imagListEtat = new System.Windows.Forms.ImageList(this.components);
            this.barDrawing = new DevComponents.DotNetBar.Bar();
            this.btnNoDrawing = new DevComponents.DotNetBar.ButtonItem();
            this.btnAllDrawing = new DevComponents.DotNetBar.ButtonItem();
            this.btnReverseDrawing = new DevComponents.DotNetBar.ButtonItem();
            this.panelFabJob = new DevComponents.DotNetBar.PanelEx();
            this.lstvFabJob = new DevComponents.DotNetBar.Controls.ListViewEx();
            this.colFabJobName = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.colFabJobId = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.barFabJob = new DevComponents.DotNetBar.Bar();
            this.btnNoFabJob = new DevComponents.DotNetBar.ButtonItem();
            this.btnAllFabJob = new DevComponents.DotNetBar.ButtonItem();
            this.btnReverseFabJob = new DevComponents.DotNetBar.ButtonItem();
            this.panelJob = new DevComponents.DotNetBar.PanelEx();
            this.lstvJob = new DevComponents.DotNetBar.Controls.ListViewEx();
            this.colJobName = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.colJobId = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.barJob = new DevComponents.DotNetBar.Bar();
            this.btnNoJob = new DevComponents.DotNetBar.ButtonItem();
            this.btnAllJob = new DevComponents.DotNetBar.ButtonItem();
            this.btnReverseJob = new DevComponents.DotNetBar.ButtonItem();
            this.panelProject = new DevComponents.DotNetBar.PanelEx();
            this.lstvProject = new DevComponents.DotNetBar.Controls.ListViewEx();
            this.colProjectName = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.colProjectId = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.barProject = new DevComponents.DotNetBar.Bar();
            this.btnNoProject = new DevComponents.DotNetBar.ButtonItem();
            this.btnAllProject = new DevComponents.DotNetBar.ButtonItem();
            this.btnReverseProject = new DevComponents.DotNetBar.ButtonItem();
            this.panelWorkstation = new DevComponents.DotNetBar.PanelEx();
            this.lstvWorkstation = new DevComponents.DotNetBar.Controls.ListViewEx();
            this.colWsName = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.colWsId = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.barWorkstation = new DevComponents.DotNetBar.Bar();
            this.btnNoWs = new DevComponents.DotNetBar.ButtonItem();
            this.btnAllWs = new DevComponents.DotNetBar.ButtonItem();
            this.btnReverseWs = new DevComponents.DotNetBar.ButtonItem();
            this.panelPhase = new DevComponents.DotNetBar.PanelEx();
            this.lstvPhase = new DevComponents.DotNetBar.Controls.ListViewEx();
            this.colPhaseNam = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.colPhaseId = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.barPhase = new DevComponents.DotNetBar.Bar();
            this.btnNoPhase = new DevComponents.DotNetBar.ButtonItem();
            this.btnAllPhase = new DevComponents.DotNetBar.ButtonItem();
            this.btnReversePhase = new DevComponents.DotNetBar.ButtonItem();
            this.bar1 = new DevComponents.DotNetBar.Bar();
            this.btnRAZ = new DevComponents.DotNetBar.ButtonItem();
            this.btnApply = new DevComponents.DotNetBar.ButtonItem();
            this.btnQuit = new DevComponents.DotNetBar.ButtonItem();
            this.panelEx1.SuspendLayout();
            this.tlpFilterItems.SuspendLayout();
            this.panelDrawing.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barDrawing)).BeginInit();
            this.panelFabJob.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barFabJob)).BeginInit();
            this.panelJob.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barJob)).BeginInit();
            this.panelProject.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barProject)).BeginInit();
            this.panelWorkstation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barWorkstation)).BeginInit();
            this.panelPhase.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barPhase)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).BeginInit();
            this.SuspendLayout();
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.tlpFilterItems);
            this.panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Location = new System.Drawing.Point(0, 0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Padding = new System.Windows.Forms.Padding(3);
            this.panelEx1.Size = new System.Drawing.Size(781, 464);
            // 
            // 
            // 
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 5;
            // 
            // tlpFilterItems
            // 
            this.tlpFilterItems.ColumnCount = 3;
            this.tlpFilterItems.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33F));
            this.tlpFilterItems.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33F));
            this.tlpFilterItems.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 34F));
            this.tlpFilterItems.Controls.Add(this.panelDrawing, 2, 1);
            this.tlpFilterItems.Controls.Add(this.panelFabJob, 1, 1);
            this.tlpFilterItems.Controls.Add(this.panelJob, 0, 1);
            this.tlpFilterItems.Controls.Add(this.panelProject, 2, 0);
            this.tlpFilterItems.Controls.Add(this.panelWorkstation, 1, 0);
            this.tlpFilterItems.Controls.Add(this.panelPhase, 0, 0);
            this.tlpFilterItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpFilterItems.Location = new System.Drawing.Point(3, 3);
            this.tlpFilterItems.Name = "tlpFilterItems";
            this.tlpFilterItems.RowCount = 2;
            this.tlpFilterItems.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpFilterItems.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpFilterItems.Size = new System.Drawing.Size(775, 458);
            this.tlpFilterItems.TabIndex = 0;
            // 
            // panelDrawing
            // 
            this.panelDrawing.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelDrawing.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelDrawing.Controls.Add(this.lstvDrawing);
            this.panelDrawing.Controls.Add(this.barDrawing);
            this.panelDrawing.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelDrawing.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelDrawing.Location = new System.Drawing.Point(513, 232);
            this.panelDrawing.Name = "panelDrawing";
            this.panelDrawing.Size = new System.Drawing.Size(259, 223);
            // 
            // 
            // 
            this.panelDrawing.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelDrawing.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelDrawing.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelDrawing.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelDrawing.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelDrawing.Style.GradientAngle = 90;
            this.panelDrawing.TabIndex = 8;
            // 
            // lstvDrawing
            // 
            this.lstvDrawing.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.lstvDrawing.Border.Class = "ListViewBorder";
            this.lstvDrawing.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lstvDrawing.CheckBoxes = true;
            this.lstvDrawing.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colDrawingName,
            this.colDrawingId});
            this.lstvDrawing.DisabledBackColor = System.Drawing.Color.Empty;
            this.lstvDrawing.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstvDrawing.ForeColor = System.Drawing.Color.Black;
            this.lstvDrawing.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lstvDrawing.HideSelection = false;
            this.lstvDrawing.Location = new System.Drawing.Point(0, 27);
            this.lstvDrawing.Name = "lstvDrawing";
            this.lstvDrawing.ShowGroups = false;
            this.lstvDrawing.Size = new System.Drawing.Size(259, 196);
            this.lstvDrawing.StateImageList = this.imagListEtat;
            this.lstvDrawing.TabIndex = 5;
            this.lstvDrawing.UseCompatibleStateImageBehavior = false;
            this.lstvDrawing.View = System.Windows.Forms.View.Details;
            // 
            // colDrawingName
            // 
            this.colDrawingName.Text = "Listes des Dessins";
            this.colDrawingName.Width = 240;
            // 
            // colDrawingId
            // 
            this.colDrawingId.Text = "";
            this.colDrawingId.Width = 0;
            // 
            // imagListEtat
            // 
            this.imagListEtat.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imagListEtat.ImageStream")));
            this.imagListEtat.TransparentColor = System.Drawing.Color.Transparent;
            this.imagListEtat.Images.SetKeyName(0, "Check-Box--16.png");
            this.imagListEtat.Images.SetKeyName(1, "Check-Box--16x.png");
            // 
            // barDrawing
            // 
            this.barDrawing.CanAutoHide = false;
            this.barDrawing.CanReorderTabs = false;
            this.barDrawing.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDrawing.DockSide = DevComponents.DotNetBar.eDockSide.Document;
            this.barDrawing.Font = new System.Drawing.Font("Calibri", 9F);
            this.barDrawing.IsMaximized = false;
            this.barDrawing.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnNoDrawing,
            this.btnAllDrawing,
            this.btnReverseDrawing});
            this.barDrawing.Location = new System.Drawing.Point(0, 0);
            this.barDrawing.Margin = new System.Windows.Forms.Padding(10);
            this.barDrawing.Name = "barDrawing";
            this.barDrawing.RoundCorners = false;
            this.barDrawing.Size = new System.Drawing.Size(259, 27);
            this.barDrawing.Stretch = true;
            this.barDrawing.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.barDrawing.TabIndex = 4;
            this.barDrawing.TabStop = false;
            // 
            // btnNoDrawing
            // 
            this.btnNoDrawing.Icon = ((System.Drawing.Icon)(resources.GetObject("btnNoDrawing.Icon")));
            this.btnNoDrawing.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnNoDrawing.Name = "btnNoDrawing";
            // 
            // btnAllDrawing
            // 
            this.btnAllDrawing.Icon = ((System.Drawing.Icon)(resources.GetObject("btnAllDrawing.Icon")));
            this.btnAllDrawing.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnAllDrawing.Name = "btnAllDrawing";
            // 
            // btnReverseDrawing
            // 
            this.btnReverseDrawing.Icon = ((System.Drawing.Icon)(resources.GetObject("btnReverseDrawing.Icon")));
            this.btnReverseDrawing.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnReverseDrawing.Name = "btnReverseDrawing";
            // 
            // panelFabJob
            // 
            this.panelFabJob.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelFabJob.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelFabJob.Controls.Add(this.lstvFabJob);
            this.panelFabJob.Controls.Add(this.barFabJob);
            this.panelFabJob.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelFabJob.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelFabJob.Location = new System.Drawing.Point(258, 232);
            this.panelFabJob.Name = "panelFabJob";
            this.panelFabJob.Size = new System.Drawing.Size(249, 223);
            // 
            // 
            // 
            this.panelFabJob.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelFabJob.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelFabJob.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelFabJob.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelFabJob.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelFabJob.Style.GradientAngle = 90;
            this.panelFabJob.TabIndex = 7;
            // 
            // lstvFabJob
            // 
            this.lstvFabJob.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.lstvFabJob.Border.Class = "ListViewBorder";
            this.lstvFabJob.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lstvFabJob.CheckBoxes = true;
            this.lstvFabJob.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colFabJobName,
            this.colFabJobId});
            this.lstvFabJob.DisabledBackColor = System.Drawing.Color.Empty;
            this.lstvFabJob.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstvFabJob.ForeColor = System.Drawing.Color.Black;
            this.lstvFabJob.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lstvFabJob.HideSelection = false;
            this.lstvFabJob.Location = new System.Drawing.Point(0, 27);
            this.lstvFabJob.Name = "lstvFabJob";
            this.lstvFabJob.ShowGroups = false;
            this.lstvFabJob.Size = new System.Drawing.Size(249, 196);
            this.lstvFabJob.StateImageList = this.imagListEtat;
            this.lstvFabJob.TabIndex = 5;
            this.lstvFabJob.UseCompatibleStateImageBehavior = false;
            this.lstvFabJob.View = System.Windows.Forms.View.Details;
            // 
            // colFabJobName
            // 
            this.colFabJobName.Text = "Optimisation / total Postes";
            this.colFabJobName.Width = 240;
            // 
            // colFabJobId
            // 
            this.colFabJobId.Text = "";
            this.colFabJobId.Width = 0;
            // 
            // barFabJob
            // 
            this.barFabJob.CanAutoHide = false;
            this.barFabJob.CanReorderTabs = false;
            this.barFabJob.Dock = System.Windows.Forms.DockStyle.Top;
            this.barFabJob.DockSide = DevComponents.DotNetBar.eDockSide.Document;
            this.barFabJob.Font = new System.Drawing.Font("Calibri", 9F);
            this.barFabJob.IsMaximized = false;
            this.barFabJob.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnNoFabJob,
            this.btnAllFabJob,
            this.btnReverseFabJob});
            this.barFabJob.Location = new System.Drawing.Point(0, 0);
            this.barFabJob.Margin = new System.Windows.Forms.Padding(10);
            this.barFabJob.Name = "barFabJob";
            this.barFabJob.RoundCorners = false;
            this.barFabJob.Size = new System.Drawing.Size(249, 27);
            this.barFabJob.Stretch = true;
            this.barFabJob.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.barFabJob.TabIndex = 4;
            this.barFabJob.TabStop = false;
            // 
            // btnNoFabJob
            // 
            this.btnNoFabJob.Icon = ((System.Drawing.Icon)(resources.GetObject("btnNoFabJob.Icon")));
            this.btnNoFabJob.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnNoFabJob.Name = "btnNoFabJob";
            // 
            // btnAllFabJob
            // 
            this.btnAllFabJob.Icon = ((System.Drawing.Icon)(resources.GetObject("btnAllFabJob.Icon")));
            this.btnAllFabJob.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnAllFabJob.Name = "btnAllFabJob";
            // 
            // btnReverseFabJob
            // 
            this.btnReverseFabJob.Icon = ((System.Drawing.Icon)(resources.GetObject("btnReverseFabJob.Icon")));
            this.btnReverseFabJob.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnReverseFabJob.Name = "btnReverseFabJob";
            // 
            // panelJob
            // 
            this.panelJob.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelJob.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelJob.Controls.Add(this.lstvJob);
            this.panelJob.Controls.Add(this.barJob);
            this.panelJob.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelJob.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelJob.Location = new System.Drawing.Point(3, 232);
            this.panelJob.Name = "panelJob";
            this.panelJob.Size = new System.Drawing.Size(249, 223);
            // 
            // 
            // 
            this.panelJob.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelJob.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelJob.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelJob.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelJob.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelJob.Style.GradientAngle = 90;
            this.panelJob.TabIndex = 6;
            // 
            // lstvJob
            // 
            this.lstvJob.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.lstvJob.Border.Class = "ListViewBorder";
            this.lstvJob.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lstvJob.CheckBoxes = true;
            this.lstvJob.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colJobName,
            this.colJobId});
            this.lstvJob.DisabledBackColor = System.Drawing.Color.Empty;
            this.lstvJob.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstvJob.ForeColor = System.Drawing.Color.Black;
            this.lstvJob.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lstvJob.HideSelection = false;
            this.lstvJob.Location = new System.Drawing.Point(0, 27);
            this.lstvJob.Name = "lstvJob";
            this.lstvJob.ShowGroups = false;
            this.lstvJob.Size = new System.Drawing.Size(249, 196);
            this.lstvJob.StateImageList = this.imagListEtat;
            this.lstvJob.TabIndex = 5;
            this.lstvJob.UseCompatibleStateImageBehavior = false;
            this.lstvJob.View = System.Windows.Forms.View.Details;
            // 
            // colJobName
            // 
            this.colJobName.Text = "Liste des Jobs";
            this.colJobName.Width = 240;
            // 
            // colJobId
            // 
            this.colJobId.Text = "";
            this.colJobId.Width = 0;
            // 
            // barJob
            // 
            this.barJob.CanAutoHide = false;
            this.barJob.CanReorderTabs = false;
            this.barJob.Dock = System.Windows.Forms.DockStyle.Top;
            this.barJob.DockSide = DevComponents.DotNetBar.eDockSide.Document;
            this.barJob.Font = new System.Drawing.Font("Calibri", 9F);
            this.barJob.IsMaximized = false;
            this.barJob.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnNoJob,
            this.btnAllJob,
            this.btnReverseJob});
            this.barJob.Location = new System.Drawing.Point(0, 0);
            this.barJob.Margin = new System.Windows.Forms.Padding(10);
            this.barJob.Name = "barJob";
            this.barJob.RoundCorners = false;
            this.barJob.Size = new System.Drawing.Size(249, 27);
            this.barJob.Stretch = true;
            this.barJob.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.barJob.TabIndex = 4;
            this.barJob.TabStop = false;
            // 
            // btnNoJob
            // 
            this.btnNoJob.Icon = ((System.Drawing.Icon)(resources.GetObject("btnNoJob.Icon")));
            this.btnNoJob.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnNoJob.Name = "btnNoJob";
            // 
            // btnAllJob
            // 
            this.btnAllJob.Icon = ((System.Drawing.Icon)(resources.GetObject("btnAllJob.Icon")));
            this.btnAllJob.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnAllJob.Name = "btnAllJob";
            // 
            // btnReverseJob
            // 
            this.btnReverseJob.Icon = ((System.Drawing.Icon)(resources.GetObject("btnReverseJob.Icon")));
            this.btnReverseJob.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnReverseJob.Name = "btnReverseJob";
            // 
            // panelProject
            // 
            this.panelProject.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelProject.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelProject.Controls.Add(this.lstvProject);
            this.panelProject.Controls.Add(this.barProject);
            this.panelProject.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelProject.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelProject.Location = new System.Drawing.Point(513, 3);
            this.panelProject.Name = "panelProject";
            this.panelProject.Size = new System.Drawing.Size(259, 223);
            // 
            // 
            // 
            this.panelProject.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelProject.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelProject.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelProject.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelProject.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelProject.Style.GradientAngle = 90;
            this.panelProject.TabIndex = 5;
            // 
            // lstvProject
            // 
            this.lstvProject.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.lstvProject.Border.Class = "ListViewBorder";
            this.lstvProject.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lstvProject.CheckBoxes = true;
            this.lstvProject.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colProjectName,
            this.colProjectId});
            this.lstvProject.DisabledBackColor = System.Drawing.Color.Empty;
            this.lstvProject.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstvProject.ForeColor = System.Drawing.Color.Black;
            this.lstvProject.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lstvProject.HideSelection = false;
            this.lstvProject.Location = new System.Drawing.Point(0, 27);
            this.lstvProject.Name = "lstvProject";
            this.lstvProject.ShowGroups = false;
            this.lstvProject.Size = new System.Drawing.Size(259, 196);
            this.lstvProject.StateImageList = this.imagListEtat;
            this.lstvProject.TabIndex = 5;
            this.lstvProject.UseCompatibleStateImageBehavior = false;
            this.lstvProject.View = System.Windows.Forms.View.Details;
            // 
            // colProjectName
            // 
            this.colProjectName.Text = "Listes des projets";
            this.colProjectName.Width = 240;
            // 
            // colProjectId
            // 
            this.colProjectId.Text = "";
            this.colProjectId.Width = 0;
            // 
            // barProject
            // 
            this.barProject.CanAutoHide = false;
            this.barProject.CanReorderTabs = false;
            this.barProject.Dock = System.Windows.Forms.DockStyle.Top;
            this.barProject.DockSide = DevComponents.DotNetBar.eDockSide.Document;
            this.barProject.Font = new System.Drawing.Font("Calibri", 9F);
            this.barProject.IsMaximized = false;
            this.barProject.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnNoProject,
            this.btnAllProject,
            this.btnReverseProject});
            this.barProject.Location = new System.Drawing.Point(0, 0);
            this.barProject.Margin = new System.Windows.Forms.Padding(10);
            this.barProject.Name = "barProject";
            this.barProject.RoundCorners = false;
            this.barProject.Size = new System.Drawing.Size(259, 27);
            this.barProject.Stretch = true;
            this.barProject.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.barProject.TabIndex = 4;
            this.barProject.TabStop = false;
            // 
            // btnNoProject
            // 
            this.btnNoProject.Icon = ((System.Drawing.Icon)(resources.GetObject("btnNoProject.Icon")));
            this.btnNoProject.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnNoProject.Name = "btnNoProject";
            // 
            // btnAllProject
            // 
            this.btnAllProject.Icon = ((System.Drawing.Icon)(resources.GetObject("btnAllProject.Icon")));
            this.btnAllProject.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnAllProject.Name = "btnAllProject";
            // 
            // btnReverseProject
            // 
            this.btnReverseProject.Icon = ((System.Drawing.Icon)(resources.GetObject("btnReverseProject.Icon")));
            this.btnReverseProject.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnReverseProject.Name = "btnReverseProject";
            // 
            // panelWorkstation
            // 
            this.panelWorkstation.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelWorkstation.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelWorkstation.Controls.Add(this.lstvWorkstation);
            this.panelWorkstation.Controls.Add(this.barWorkstation);
            this.panelWorkstation.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelWorkstation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelWorkstation.Location = new System.Drawing.Point(258, 3);
            this.panelWorkstation.Name = "panelWorkstation";
            this.panelWorkstation.Size = new System.Drawing.Size(249, 223);
            // 
            // 
            // 
            this.panelWorkstation.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelWorkstation.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelWorkstation.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelWorkstation.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelWorkstation.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelWorkstation.Style.GradientAngle = 90;
            this.panelWorkstation.TabIndex = 4;
            // 
            // lstvWorkstation
            // 
            this.lstvWorkstation.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.lstvWorkstation.Border.Class = "ListViewBorder";
            this.lstvWorkstation.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lstvWorkstation.CheckBoxes = true;
            this.lstvWorkstation.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colWsName,
            this.colWsId});
            this.lstvWorkstation.DisabledBackColor = System.Drawing.Color.Empty;
            this.lstvWorkstation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstvWorkstation.ForeColor = System.Drawing.Color.Black;
            this.lstvWorkstation.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lstvWorkstation.HideSelection = false;
            this.lstvWorkstation.Location = new System.Drawing.Point(0, 27);
            this.lstvWorkstation.Name = "lstvWorkstation";
            this.lstvWorkstation.ShowGroups = false;
            this.lstvWorkstation.Size = new System.Drawing.Size(249, 196);
            this.lstvWorkstation.StateImageList = this.imagListEtat;
            this.lstvWorkstation.TabIndex = 5;
            this.lstvWorkstation.UseCompatibleStateImageBehavior = false;
            this.lstvWorkstation.View = System.Windows.Forms.View.Details;
            // 
            // colWsName
            // 
            this.colWsName.Text = "Listes des Postes";
            this.colWsName.Width = 240;
            // 
            // colWsId
            // 
            this.colWsId.Text = "";
            this.colWsId.Width = 0;
            // 
            // barWorkstation
            // 
            this.barWorkstation.CanAutoHide = false;
            this.barWorkstation.CanReorderTabs = false;
            this.barWorkstation.Dock = System.Windows.Forms.DockStyle.Top;
            this.barWorkstation.DockSide = DevComponents.DotNetBar.eDockSide.Document;
            this.barWorkstation.Font = new System.Drawing.Font("Calibri", 9F);
            this.barWorkstation.IsMaximized = false;
            this.barWorkstation.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnNoWs,
            this.btnAllWs,
            this.btnReverseWs});
            this.barWorkstation.Location = new System.Drawing.Point(0, 0);
            this.barWorkstation.Margin = new System.Windows.Forms.Padding(10);
            this.barWorkstation.Name = "barWorkstation";
            this.barWorkstation.RoundCorners = false;
            this.barWorkstation.Size = new System.Drawing.Size(249, 27);
            this.barWorkstation.Stretch = true;
            this.barWorkstation.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.barWorkstation.TabIndex = 4;
            this.barWorkstation.TabStop = false;
            // 
            // btnNoWs
            // 
            this.btnNoWs.Icon = ((System.Drawing.Icon)(resources.GetObject("btnNoWs.Icon")));
            this.btnNoWs.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnNoWs.Name = "btnNoWs";
            // 
            // btnAllWs
            // 
            this.btnAllWs.Icon = ((System.Drawing.Icon)(resources.GetObject("btnAllWs.Icon")));
            this.btnAllWs.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnAllWs.Name = "btnAllWs";
            // 
            // btnReverseWs
            // 
            this.btnReverseWs.Icon = ((System.Drawing.Icon)(resources.GetObject("btnReverseWs.Icon")));
            this.btnReverseWs.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnReverseWs.Name = "btnReverseWs";
            // 
            // panelPhase
            // 
            this.panelPhase.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelPhase.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelPhase.Controls.Add(this.lstvPhase);
            this.panelPhase.Controls.Add(this.barPhase);
            this.panelPhase.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelPhase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelPhase.Location = new System.Drawing.Point(3, 3);
            this.panelPhase.Name = "panelPhase";
            this.panelPhase.Size = new System.Drawing.Size(249, 223);
            // 
            // 
            // 
            this.panelPhase.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelPhase.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelPhase.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelPhase.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelPhase.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelPhase.Style.GradientAngle = 90;
            this.panelPhase.TabIndex = 3;
            // 
            // lstvPhase
            // 
            this.lstvPhase.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.lstvPhase.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lstvPhase.CheckBoxes = true;
            this.lstvPhase.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colPhaseNam,
            this.colPhaseId});
            this.lstvPhase.DisabledBackColor = System.Drawing.Color.Empty;
            this.lstvPhase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstvPhase.ForeColor = System.Drawing.Color.Black;
            this.lstvPhase.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lstvPhase.HideSelection = false;
            this.lstvPhase.Location = new System.Drawing.Point(0, 27);
            this.lstvPhase.Name = "lstvPhase";
            this.lstvPhase.ShowGroups = false;
            this.lstvPhase.Size = new System.Drawing.Size(249, 196);
            this.lstvPhase.StateImageList = this.imagListEtat;
            this.lstvPhase.TabIndex = 5;
            this.lstvPhase.UseCompatibleStateImageBehavior = false;
            this.lstvPhase.View = System.Windows.Forms.View.Details;
            // 
            // colPhaseNam
            // 
            this.colPhaseNam.Text = "Listes des Phases";
            this.colPhaseNam.Width = 240;
            // 
            // colPhaseId
            // 
            this.colPhaseId.Text = "";
            this.colPhaseId.Width = 0;
            // 
            // barPhase
            // 
            this.barPhase.CanAutoHide = false;
            this.barPhase.CanReorderTabs = false;
            this.barPhase.Dock = System.Windows.Forms.DockStyle.Top;
            this.barPhase.DockSide = DevComponents.DotNetBar.eDockSide.Document;
            this.barPhase.Font = new System.Drawing.Font("Calibri", 9F);
            this.barPhase.IsMaximized = false;
            this.barPhase.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnNoPhase,
            this.btnAllPhase,
            this.btnReversePhase});
            this.barPhase.Location = new System.Drawing.Point(0, 0);
            this.barPhase.Margin = new System.Windows.Forms.Padding(10);
            this.barPhase.Name = "barPhase";
            this.barPhase.RoundCorners = false;
            this.barPhase.Size = new System.Drawing.Size(249, 27);
            this.barPhase.Stretch = true;
            this.barPhase.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.barPhase.TabIndex = 4;
            this.barPhase.TabStop = false;
            // 
            // btnNoPhase
            // 
            this.btnNoPhase.Icon = ((System.Drawing.Icon)(resources.GetObject("btnNoPhase.Icon")));
            this.btnNoPhase.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnNoPhase.Name = "btnNoPhase";
            // 
            // btnAllPhase
            // 
            this.btnAllPhase.Icon = ((System.Drawing.Icon)(resources.GetObject("btnAllPhase.Icon")));
            this.btnAllPhase.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnAllPhase.Name = "btnAllPhase";
            // 
            // btnReversePhase
            // 
            this.btnReversePhase.Icon = ((System.Drawing.Icon)(resources.GetObject("btnReversePhase.Icon")));
            this.btnReversePhase.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnReversePhase.Name = "btnReversePhase";
            // 
            // bar1
            // 
            this.bar1.AntiAlias = true;
            this.bar1.BarType = DevComponents.DotNetBar.eBarType.Toolbar;
            this.bar1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bar1.Font = new System.Drawing.Font("Calibri", 9F);
            this.bar1.IsMaximized = false;
            this.bar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnRAZ,
            this.btnApply,
            this.btnQuit});
            this.bar1.ItemSpacing = 15;
            this.bar1.Location = new System.Drawing.Point(0, 464);
            this.bar1.Name = "bar1";
            this.bar1.RoundCorners = false;
            this.bar1.Size = new System.Drawing.Size(781, 44);
            this.bar1.Stretch = true;
            this.bar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.bar1.TabIndex = 15;
            this.bar1.TabStop = false;
            this.bar1.Text = "bar1";
            // 
            // btnRAZ
            // 
            this.btnRAZ.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnRAZ.Icon = ((System.Drawing.Icon)(resources.GetObject("btnRAZ.Icon")));
            this.btnRAZ.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnRAZ.Name = "btnRAZ";
            this.btnRAZ.Text = "Réinitialiser";
            // 
            // btnApply
            // 
            this.btnApply.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnApply.Icon = ((System.Drawing.Icon)(resources.GetObject("btnApply.Icon")));
            this.btnApply.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnApply.Name = "btnApply";
            this.btnApply.Text = "Valider";
            // 
            // btnQuit
            // 
            this.btnQuit.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnQuit.Icon = ((System.Drawing.Icon)(resources.GetObject("btnQuit.Icon")));
            this.btnQuit.Name = "btnQuit";
            this.btnQuit.Text = "Quitter";
            // 
            // FormConfigureWorkloadSchedulingFilter
            // 
            this.ButtonCloseEnabled = false;
            this.ClientSize = new System.Drawing.Size(781, 508);
            this.Controls.Add(this.panelEx1);
            this.Controls.Add(this.bar1);
            this.DoubleBuffered = true;
            this.KeyPreview = true;
            this.Name = "FormConfigureWorkloadSchedulingFilter";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Configuration de l\'affichage des ressources";
            this.panelEx1.ResumeLayout(false);
            this.tlpFilterItems.ResumeLayout(false);
            this.panelDrawing.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.barDrawing)).EndInit();
            this.panelFabJob.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.barFabJob)).EndInit();
            this.panelJob.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.barJob)).EndInit();
            this.panelProject.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.barProject)).EndInit();
            this.panelWorkstation.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.barWorkstation)).EndInit();
            this.panelPhase.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.barPhase)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).EndInit();
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.Bar bar1;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private DevComponents.DotNetBar.PanelEx panelDrawing;
        internal DevComponents.DotNetBar.Controls.ListViewEx lstvDrawing;
        internal System.Windows.Forms.ColumnHeader colDrawingName;
        internal System.Windows.Forms.ColumnHeader colDrawingId;
        internal DevComponents.DotNetBar.Bar barDrawing;
        internal DevComponents.DotNetBar.ButtonItem btnNoDrawing;
        internal DevComponents.DotNetBar.ButtonItem btnAllDrawing;
        internal DevComponents.DotNetBar.ButtonItem btnReverseDrawing;
        private DevComponents.DotNetBar.PanelEx panelFabJob;
        internal DevComponents.DotNetBar.Controls.ListViewEx lstvFabJob;
        internal System.Windows.Forms.ColumnHeader colFabJobName;
        internal System.Windows.Forms.ColumnHeader colFabJobId;
        internal DevComponents.DotNetBar.Bar barFabJob;
        internal DevComponents.DotNetBar.ButtonItem btnNoFabJob;
        internal DevComponents.DotNetBar.ButtonItem btnAllFabJob;
        internal DevComponents.DotNetBar.ButtonItem btnReverseFabJob;
        private DevComponents.DotNetBar.PanelEx panelJob;
        internal DevComponents.DotNetBar.Controls.ListViewEx lstvJob;
        internal System.Windows.Forms.ColumnHeader colJobName;
        internal System.Windows.Forms.ColumnHeader colJobId;
        internal DevComponents.DotNetBar.Bar barJob;
        internal DevComponents.DotNetBar.ButtonItem btnNoJob;
        internal DevComponents.DotNetBar.ButtonItem btnAllJob;
        internal DevComponents.DotNetBar.ButtonItem btnReverseJob;
        private DevComponents.DotNetBar.PanelEx panelProject;
        internal DevComponents.DotNetBar.Controls.ListViewEx lstvProject;
        internal System.Windows.Forms.ColumnHeader colProjectName;
        internal System.Windows.Forms.ColumnHeader colProjectId;
        internal DevComponents.DotNetBar.Bar barProject;
        internal DevComponents.DotNetBar.ButtonItem btnNoProject;
        internal DevComponents.DotNetBar.ButtonItem btnAllProject;
        internal DevComponents.DotNetBar.ButtonItem btnReverseProject;
        private DevComponents.DotNetBar.PanelEx panelWorkstation;
        internal DevComponents.DotNetBar.Controls.ListViewEx lstvWorkstation;
        internal System.Windows.Forms.ColumnHeader colWsName;
        internal System.Windows.Forms.ColumnHeader colWsId;
        internal DevComponents.DotNetBar.Bar barWorkstation;
        internal DevComponents.DotNetBar.ButtonItem btnNoWs;
        internal DevComponents.DotNetBar.ButtonItem btnAllWs;
        internal DevComponents.DotNetBar.ButtonItem btnReverseWs;
        private DevComponents.DotNetBar.PanelEx panelPhase;
        internal DevComponents.DotNetBar.Controls.ListViewEx lstvPhase;
        internal System.Windows.Forms.ColumnHeader colPhaseNam;
        internal System.Windows.Forms.ColumnHeader colPhaseId;
        internal DevComponents.DotNetBar.Bar barPhase;
        internal DevComponents.DotNetBar.ButtonItem btnNoPhase;
        internal DevComponents.DotNetBar.ButtonItem btnAllPhase;
        internal DevComponents.DotNetBar.ButtonItem btnReversePhase;
        internal DevComponents.DotNetBar.ButtonItem btnRAZ;
        internal DevComponents.DotNetBar.ButtonItem btnApply;
        internal DevComponents.DotNetBar.ButtonItem btnQuit;
        internal ElnoRa.SpTableLayoutPanel tlpFilterItems;
        internal System.Windows.Forms.ImageList imagListEtat;
    }
}
