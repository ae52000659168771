namespace Jalvavel.Forms.Plm.WorkloadScheduling
{
    public partial class FormConfigureFeedbackTypeFilter
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormConfigureFeedbackTypeFilter));
            this.components = new System.ComponentModel.Container();
            this.barBottom = new DevComponents.DotNetBar.Bar();
            this.btnApply = new DevComponents.DotNetBar.ButtonItem();
            this.btnQuit = new DevComponents.DotNetBar.ButtonItem();
            this.panelCentre = new DevComponents.DotNetBar.PanelEx();
            this.lstvFeedbackType = new DevComponents.DotNetBar.Controls.ListViewEx();
            this.colFeedbackTypeName = new System.Windows.Forms.ColumnHeader();
            this.colFeedbackTypeId = new System.Windows.Forms.ColumnHeader();
            this.imagListEtat = new System.Windows.Forms.ImageList(this.components);
            this.barProfile = new DevComponents.DotNetBar.Bar();
            this.btnNone = new DevComponents.DotNetBar.ButtonItem();
            this.btnAll = new DevComponents.DotNetBar.ButtonItem();
            this.btnInvers = new DevComponents.DotNetBar.ButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.barBottom)).BeginInit();
            this.panelCentre.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barProfile)).BeginInit();
            this.SuspendLayout();
            // 
            // barBottom
            // 
            this.barBottom.AntiAlias = true;
            this.barBottom.BarType = DevComponents.DotNetBar.eBarType.StatusBar;
            this.barBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barBottom.Font = new System.Drawing.Font("Arial", 9F);
            this.barBottom.IsMaximized = false;
            this.barBottom.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnApply,
            this.btnQuit});
            this.barBottom.ItemSpacing = 15;
            this.barBottom.Location = new System.Drawing.Point(0, 364);
            this.barBottom.Name = "barBottom";
            this.barBottom.RoundCorners = false;
            this.barBottom.Size = new System.Drawing.Size(400, 44);
            this.barBottom.Stretch = true;
            this.barBottom.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.barBottom.TabIndex = 0;
            this.barBottom.TabStop = false;
            this.barBottom.Text = "barBottom";
            // 
            // btnApply
            // 
            this.btnApply.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnApply.Icon = ((System.Drawing.Icon)(resources.GetObject("btnApply.Icon")));
            this.btnApply.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnApply.Name = "btnApply";
            this.btnApply.Text = "Apply Changes";
            // 
            // btnQuit
            // 
            this.btnQuit.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnQuit.Icon = ((System.Drawing.Icon)(resources.GetObject("btnQuit.Icon")));
            this.btnQuit.Name = "btnQuit";
            this.btnQuit.Text = "Quit";
            // 
            // panelCentre
            // 
            this.panelCentre.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelCentre.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelCentre.Controls.Add(this.lstvFeedbackType);
            this.panelCentre.Controls.Add(this.barProfile);
            this.panelCentre.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelCentre.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelCentre.Location = new System.Drawing.Point(0, 0);
            this.panelCentre.Name = "panelCentre";
            this.panelCentre.Padding = new System.Windows.Forms.Padding(3);
            this.panelCentre.Size = new System.Drawing.Size(400, 364);
            this.panelCentre.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelCentre.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelCentre.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelCentre.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelCentre.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelCentre.Style.GradientAngle = 90;
            this.panelCentre.TabIndex = 1;
            // 
            // lstvFeedbackType
            // 
            this.lstvFeedbackType.BackColor = System.Drawing.Color.White;
            this.lstvFeedbackType.Border.Class = "ListViewBorder";
            this.lstvFeedbackType.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colFeedbackTypeName,
            this.colFeedbackTypeId});
            this.lstvFeedbackType.CheckBoxes = true;
            this.lstvFeedbackType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstvFeedbackType.DisabledBackColor = System.Drawing.Color.Empty;
            this.lstvFeedbackType.ForeColor = System.Drawing.Color.Black;
            this.lstvFeedbackType.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lstvFeedbackType.HideSelection = false;
            this.lstvFeedbackType.Location = new System.Drawing.Point(3, 30);
            this.lstvFeedbackType.Name = "lstvFeedbackType";
            this.lstvFeedbackType.ShowGroups = false;
            this.lstvFeedbackType.Size = new System.Drawing.Size(394, 331);
            this.lstvFeedbackType.StateImageList = this.imagListEtat;
            this.lstvFeedbackType.TabIndex = 5;
            this.lstvFeedbackType.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lstvFeedbackType.UseCompatibleStateImageBehavior = false;
            this.lstvFeedbackType.View = System.Windows.Forms.View.Details;
            // 
            // colFeedbackTypeName
            // 
            this.colFeedbackTypeName.Text = "Feedback Type";
            this.colFeedbackTypeName.Width = 300;
            // 
            // colFeedbackTypeId
            // 
            this.colFeedbackTypeId.Text = "";
            this.colFeedbackTypeId.Width = 0;
            // 
            // imagListEtat
            // 
            this.imagListEtat.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imagListEtat.ImageStream")));
            this.imagListEtat.TransparentColor = System.Drawing.Color.Transparent;
            this.imagListEtat.Images.SetKeyName(0, "cancel-512.png");
            this.imagListEtat.Images.SetKeyName(1, "31.png");
            // 
            // barProfile
            // 
            this.barProfile.CanAutoHide = false;
            this.barProfile.CanReorderTabs = false;
            this.barProfile.Dock = System.Windows.Forms.DockStyle.Top;
            this.barProfile.DockSide = DevComponents.DotNetBar.eDockSide.Document;
            this.barProfile.Font = new System.Drawing.Font("Arial", 9F);
            this.barProfile.IsMaximized = false;
            this.barProfile.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnNone,
            this.btnAll,
            this.btnInvers});
            this.barProfile.Location = new System.Drawing.Point(3, 3);
            this.barProfile.Margin = new System.Windows.Forms.Padding(10);
            this.barProfile.Name = "barProfile";
            this.barProfile.RoundCorners = false;
            this.barProfile.Size = new System.Drawing.Size(394, 27);
            this.barProfile.Stretch = true;
            this.barProfile.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.barProfile.TabIndex = 6;
            this.barProfile.TabStop = false;
            // 
            // btnNone
            // 
            this.btnNone.Icon = ((System.Drawing.Icon)(resources.GetObject("btnNone.Icon")));
            this.btnNone.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnNone.Name = "btnNone";
            // 
            // btnAll
            // 
            this.btnAll.Icon = ((System.Drawing.Icon)(resources.GetObject("btnAll.Icon")));
            this.btnAll.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnAll.Name = "btnAll";
            // 
            // btnInvers
            // 
            this.btnInvers.Icon = ((System.Drawing.Icon)(resources.GetObject("btnInvers.Icon")));
            this.btnInvers.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnInvers.Name = "btnInvers";
            // 
            // FormConfigureFeedbackTypeFilter
            // 
            this.ButtonCloseEnabled = false;
            this.ClientSize = new System.Drawing.Size(400, 408);
            this.Controls.Add(this.panelCentre);
            this.Controls.Add(this.barBottom);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "FormConfigureFeedbackTypeFilter";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Choice of Price List";
            ((System.ComponentModel.ISupportInitialize)(this.barBottom)).EndInit();
            this.panelCentre.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.barProfile)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
