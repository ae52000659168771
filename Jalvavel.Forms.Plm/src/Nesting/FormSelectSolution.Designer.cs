using DevComponents.DotNetBar;
using ElnoRa;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.Nesting
{
    partial class FormSelectSolution
    {
        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.Bar bar1;
        internal DevComponents.DotNetBar.ButtonItem btnOK;
        private DevComponents.DotNetBar.PanelEx pnlContainer;
        internal SP_DataGridView dgvSolution;
        private DevComponents.DotNetBar.TabItem tpgFirstMef;
        internal DevComponents.DotNetBar.TabStrip tbsDetail;
        private DevComponents.DotNetBar.TabItem tpgSecondMef;
        private DevComponents.DotNetBar.TabItem tpgThirdMef;
        private DevComponents.DotNetBar.TabItem tpgFinalMef;
        internal DevComponents.DotNetBar.ButtonItem btnDetail;
        internal TvMef tvMefSolution1;
        internal TvMef tvMefSolution3;
        internal TvMef tvMefSolution2;
        internal TvMef tvMefSolution4;
        internal DevComponents.DotNetBar.PanelEx pnlDetail;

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
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSelectSolution));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.bar1 = new DevComponents.DotNetBar.Bar();
            this.btnDetail = new DevComponents.DotNetBar.ButtonItem();
            this.pnlContainer = new DevComponents.DotNetBar.PanelEx();
            this.dgvSolution = new SP_DataGridView();
            this.tbsDetail = new DevComponents.DotNetBar.TabStrip();
            this.tpgFirstMef = new DevComponents.DotNetBar.TabItem(this.components);
            this.tpgSecondMef = new DevComponents.DotNetBar.TabItem(this.components);
            this.tpgThirdMef = new DevComponents.DotNetBar.TabItem(this.components);
            this.tpgFinalMef = new DevComponents.DotNetBar.TabItem(this.components);
            this.btnOK = new DevComponents.DotNetBar.ButtonItem();
            this.tvMefSolution1 = new TvMef();
            this.tvMefSolution2 = new TvMef();
            this.tvMefSolution3 = new TvMef();
            this.tvMefSolution4 = new TvMef();
            this.pnlDetail = new DevComponents.DotNetBar.PanelEx();
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).BeginInit();
            this.pnlContainer.SuspendLayout();
            this.pnlDetail.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSolution)).BeginInit();
            this.SuspendLayout();

            this.bar1.AntiAlias = true;
            this.bar1.BarType = DevComponents.DotNetBar.eBarType.StatusBar;
            this.bar1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bar1.Font = new System.Drawing.Font("Calibri", 9f);
            this.bar1.IsMaximized = false;
            this.bar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.btnDetail, this.btnOK });
            this.bar1.ItemSpacing = 15;
            this.bar1.Location = new System.Drawing.Point(0, 150);
            this.bar1.Name = "bar1";
            this.bar1.RoundCorners = false;
            this.bar1.Size = new System.Drawing.Size(1013, 44);
            this.bar1.Stretch = true;
            this.bar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.bar1.TabIndex = 12;
            this.bar1.TabStop = false;
            this.bar1.Text = "Jalvavel.Forms.Plm.Plm.Manufacturing.Nesting.FormSelectSolution";

            this.btnDetail.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnDetail.Icon = ((System.Drawing.Icon)(resources.GetObject("btnDetail.Icon")));
            this.btnDetail.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnDetail.Name = "btnDetail";
            this.btnDetail.Text = "Details";

            this.btnOK.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnOK.Icon = ((System.Drawing.Icon)(resources.GetObject("btnOK.Icon")));
            this.btnOK.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnOK.Name = "btnOK";
            this.btnOK.Text = "Modifier";

            this.dgvSolution.AllowExpandButtons = false;
            this.dgvSolution.AllowUserToAddRows = false;
            this.dgvSolution.AllowUserToChangeEditGrid = true;
            this.dgvSolution.AllowUserToDeleteRows = false;
            this.dgvSolution.AllowUserToResizeColumns = true;
            this.dgvSolution.AllowUserToResizeRows = false;
            this.dgvSolution.AutoGenerateColumns = false;
            this.dgvSolution.BackgroundColor = System.Drawing.Color.White;
            this.dgvSolution.CanEditGrid = false;
            this.dgvSolution.CanShowToolBar = false;
            this.dgvSolution.ColumnHeaderVisible = true;
            this.dgvSolution.DataMember = "";
            this.dgvSolution.DataSource = null;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Calibri", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvSolution.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvSolution.Dock = System.Windows.Forms.DockStyle.Top;
            this.dgvSolution.EditGrid = false;
            this.dgvSolution.EnableButtonNewInBar = true;
            this.dgvSolution.EnableButtonSupprInBar = true;
            this.dgvSolution.EnableWaitAnim = false;
            this.dgvSolution.GridColor = System.Drawing.Color.FromArgb(200, 200, 200);
            this.dgvSolution.Location = new System.Drawing.Point(3, 3);
            this.dgvSolution.ManualConfigMode = false;
            this.dgvSolution.Margin = new System.Windows.Forms.Padding(4);
            this.dgvSolution.MultiSelect = false;
            this.dgvSolution.Name = "dgvSolution";
            this.dgvSolution.OverridedParent = null;
            this.dgvSolution.RowHeadersVisible = true;
            this.dgvSolution.SaveConfig = false;
            this.dgvSolution.ShowColumnContextMenu = true;
            this.dgvSolution.ShowToolBar = true;
            this.dgvSolution.Size = new System.Drawing.Size(1007, 147);
            this.dgvSolution.SortString = null;
            this.dgvSolution.StringAlphaNumeric = true;
            this.dgvSolution.SupportFiltering = false;
            this.dgvSolution.SupportMove = false;
            this.dgvSolution.TabIndex = 0;
            this.dgvSolution.TradContext = 0;
            this.dgvSolution.VirtualMode = false;

            this.pnlContainer.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlContainer.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlContainer.Controls.Add(this.pnlDetail);
            this.pnlContainer.Controls.Add(this.dgvSolution);
            this.pnlContainer.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContainer.Location = new System.Drawing.Point(0, 0);
            this.pnlContainer.Margin = new System.Windows.Forms.Padding(0);
            this.pnlContainer.Name = "pnlContainer";
            this.pnlContainer.Padding = new System.Windows.Forms.Padding(3);
            this.pnlContainer.Size = new System.Drawing.Size(1013, 150);
            this.pnlContainer.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlContainer.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlContainer.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlContainer.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlContainer.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlContainer.Style.GradientAngle = 90;
            this.pnlContainer.TabIndex = 13;

            this.tbsDetail.AutoSelectAttachedControl = true;
            this.tbsDetail.CanReorderTabs = false;
            this.tbsDetail.CloseButtonVisible = false;
            this.tbsDetail.Dock = System.Windows.Forms.DockStyle.Top;
            this.tbsDetail.ForeColor = System.Drawing.Color.Black;
            this.tbsDetail.Location = new System.Drawing.Point(0, 0);
            this.tbsDetail.Name = "tbsDetail";
            this.tbsDetail.SelectedTab = this.tpgFirstMef;
            this.tbsDetail.SelectedTabFont = new System.Drawing.Font("Calibri", 8.25f, System.Drawing.FontStyle.Bold);
            this.tbsDetail.Size = new System.Drawing.Size(1007, 27);
            this.tbsDetail.Style = DevComponents.DotNetBar.eTabStripStyle.OutlookClassic;
            this.tbsDetail.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Bottom;
            this.tbsDetail.TabIndex = 0;
            this.tbsDetail.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.tbsDetail.Tabs.Add(this.tpgFirstMef);
            this.tbsDetail.Tabs.Add(this.tpgSecondMef);
            this.tbsDetail.Tabs.Add(this.tpgThirdMef);
            this.tbsDetail.Tabs.Add(this.tpgFinalMef);

            this.pnlDetail.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlDetail.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlDetail.Controls.Add(this.tvMefSolution4);
            this.pnlDetail.Controls.Add(this.tvMefSolution3);
            this.pnlDetail.Controls.Add(this.tvMefSolution2);
            this.pnlDetail.Controls.Add(this.tvMefSolution1);
            this.pnlDetail.Controls.Add(this.tbsDetail);
            this.pnlDetail.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDetail.Location = new System.Drawing.Point(3, 150);
            this.pnlDetail.Name = "pnlDetail";
            this.pnlDetail.Size = new System.Drawing.Size(1007, 0);
            this.pnlDetail.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlDetail.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlDetail.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlDetail.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlDetail.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlDetail.Style.GradientAngle = 90;
            this.pnlDetail.TabIndex = 1;
            this.pnlDetail.Visible = false;

            this.tpgFirstMef.AttachedControl = this.tvMefSolution1;
            this.tpgFirstMef.Name = "tpgFirstMef";
            this.tpgFirstMef.Text = "Mef avec la mise à plat";

            this.tpgSecondMef.AttachedControl = this.tvMefSolution2;
            this.tpgSecondMef.Name = "tpgSecondMef";
            this.tpgSecondMef.Text = "Mef avec le 1er mimbrage";

            this.tpgThirdMef.AttachedControl = this.tvMefSolution3;
            this.tpgThirdMef.Name = "tpgThirdMef";
            this.tpgThirdMef.Text = "Mef avec le 2ème mimbrage";

            this.tpgFinalMef.AttachedControl = this.tvMefSolution4;
            this.tpgFinalMef.Name = "tpgFinalMef";
            this.tpgFinalMef.Text = "Mef finale";

            this.tvMefSolution1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvMefSolution1.DragDropEnabled = false;
            this.tvMefSolution1.Location = new System.Drawing.Point(0, 27);
            this.tvMefSolution1.Mode = ModeTvMef.Mef;
            this.tvMefSolution1.MultiSelect = false;
            this.tvMefSolution1.Name = "tvMefSolution1";
            this.tvMefSolution1.OnlyUnproductElementOnUnselectedMef = false;
            this.tvMefSolution1.Size = new System.Drawing.Size(1007, 0);
            this.tvMefSolution1.TabIndex = 1;
            this.tvMefSolution1.TypologyNode = false;

            this.tvMefSolution2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvMefSolution2.DragDropEnabled = false;
            this.tvMefSolution2.Location = new System.Drawing.Point(0, 27);
            this.tvMefSolution2.Mode = ModeTvMef.Mef;
            this.tvMefSolution2.MultiSelect = false;
            this.tvMefSolution2.Name = "tvMefSolution2";
            this.tvMefSolution2.OnlyUnproductElementOnUnselectedMef = false;
            this.tvMefSolution2.Size = new System.Drawing.Size(1007, 0);
            this.tvMefSolution2.TabIndex = 2;
            this.tvMefSolution2.TypologyNode = false;

            this.tvMefSolution3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvMefSolution3.DragDropEnabled = false;
            this.tvMefSolution3.Location = new System.Drawing.Point(0, 27);
            this.tvMefSolution3.Mode = ModeTvMef.Mef;
            this.tvMefSolution3.MultiSelect = false;
            this.tvMefSolution3.Name = "tvMefSolution3";
            this.tvMefSolution3.OnlyUnproductElementOnUnselectedMef = false;
            this.tvMefSolution3.Size = new System.Drawing.Size(1007, 0);
            this.tvMefSolution3.TabIndex = 3;
            this.tvMefSolution3.TypologyNode = false;

            this.tvMefSolution4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvMefSolution4.DragDropEnabled = false;
            this.tvMefSolution4.Location = new System.Drawing.Point(0, 27);
            this.tvMefSolution4.Mode = ModeTvMef.Mef;
            this.tvMefSolution4.MultiSelect = false;
            this.tvMefSolution4.Name = "tvMefSolution4";
            this.tvMefSolution4.OnlyUnproductElementOnUnselectedMef = false;
            this.tvMefSolution4.Size = new System.Drawing.Size(1007, 0);
            this.tvMefSolution4.TabIndex = 4;
            this.tvMefSolution4.TypologyNode = false;

            this.ClientSize = new System.Drawing.Size(1013, 194);
            this.Controls.Add(this.pnlContainer);
            this.Controls.Add(this.bar1);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MinimizeBox = false;
            this.Name = "FormSelectSolution";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Sélection de la solution";
            this.TopMost = true;

            ((System.ComponentModel.ISupportInitialize)(this.bar1)).EndInit();
            this.pnlContainer.ResumeLayout(false);
            this.pnlDetail.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvSolution)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
