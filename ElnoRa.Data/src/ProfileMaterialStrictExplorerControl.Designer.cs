using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using System.Drawing;
using System.Windows.Forms;

namespace ElnoRa.Data
{
	partial class ProfileMaterialStrictExplorerControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProfileMaterialStrictExplorerControl));
            this._panelExRoot = new DevComponents.DotNetBar.PanelEx();
            this._panelExTabSpan = new DevComponents.DotNetBar.PanelEx();
            this._bar = new DevComponents.DotNetBar.Bar();
            this._btMenu = new DevComponents.DotNetBar.ItemContainer();
            this._btMenuRem = new DevComponents.DotNetBar.ButtonItem();
            this._panelExTabHeader = new DevComponents.DotNetBar.PanelEx();
            this._tabStrip = new DevComponents.DotNetBar.TabStrip();
            this._panelExRoot.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._bar)).BeginInit();
            this._panelExTabHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // _panelExRoot
            // 
            this._panelExRoot.CanvasColor = System.Drawing.SystemColors.Control;
            this._panelExRoot.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this._panelExRoot.Controls.Add(this._panelExTabSpan);
            this._panelExRoot.Controls.Add(this._bar);
            this._panelExRoot.Controls.Add(this._panelExTabHeader);
            this._panelExRoot.DisabledBackColor = System.Drawing.Color.Empty;
            this._panelExRoot.Dock = System.Windows.Forms.DockStyle.Fill;
            this._panelExRoot.Location = new System.Drawing.Point(0, 0);
            this._panelExRoot.Name = "_panelExRoot";
            this._panelExRoot.Size = new System.Drawing.Size(498, 380);
            this._panelExRoot.Style.Alignment = System.Drawing.StringAlignment.Center;
            this._panelExRoot.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this._panelExRoot.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this._panelExRoot.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this._panelExRoot.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this._panelExRoot.Style.GradientAngle = 90;
            this._panelExRoot.TabIndex = 1;
            // 
            // _panelExTabSpan
            // 
            this._panelExTabSpan.CanvasColor = System.Drawing.SystemColors.Control;
            this._panelExTabSpan.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this._panelExTabSpan.DisabledBackColor = System.Drawing.Color.Empty;
            this._panelExTabSpan.Dock = System.Windows.Forms.DockStyle.Fill;
            this._panelExTabSpan.Location = new System.Drawing.Point(0, 47);
            this._panelExTabSpan.Name = "_panelExTabSpan";
            this._panelExTabSpan.Size = new System.Drawing.Size(498, 333);
            this._panelExTabSpan.Style.Alignment = System.Drawing.StringAlignment.Center;
            this._panelExTabSpan.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this._panelExTabSpan.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this._panelExTabSpan.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this._panelExTabSpan.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this._panelExTabSpan.Style.GradientAngle = 90;
            this._panelExTabSpan.TabIndex = 2;
            // 
            // _bar
            // 
            this._bar.AntiAlias = true;
            this._bar.Dock = System.Windows.Forms.DockStyle.Top;
            this._bar.DockSide = DevComponents.DotNetBar.eDockSide.Document;
            this._bar.Font = new System.Drawing.Font("Tahoma", 9F);
            this._bar.IsMaximized = false;
            this._bar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this._btMenu});
            this._bar.Location = new System.Drawing.Point(0, 20);
            this._bar.Name = "_bar";
            this._bar.RoundCorners = false;
            this._bar.Size = new System.Drawing.Size(498, 27);
            this._bar.Stretch = true;
            this._bar.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this._bar.TabIndex = 1;
            this._bar.TabStop = false;
            this._bar.Text = "_bar";
            // 
            // _btMenu
            // 
            this._btMenu.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this._btMenu.BeginGroup = true;
            this._btMenu.Name = "_btMenu";
            this._btMenu.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this._btMenuRem});
            this._btMenu.TitleMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this._btMenu.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // _btMenuRem
            // 
            this._btMenuRem.Icon = ((System.Drawing.Icon)(resources.GetObject("_btMenuRem.Icon")));
            this._btMenuRem.Name = "_btMenuRem";
            this._btMenuRem.Text = "Remove";
            this._btMenuRem.Tooltip = "Remove";
            // 
            // _panelExTabHeader
            // 
            this._panelExTabHeader.CanvasColor = System.Drawing.SystemColors.Control;
            this._panelExTabHeader.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this._panelExTabHeader.Controls.Add(this._tabStrip);
            this._panelExTabHeader.DisabledBackColor = System.Drawing.Color.Empty;
            this._panelExTabHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this._panelExTabHeader.Location = new System.Drawing.Point(0, 0);
            this._panelExTabHeader.Name = "_panelExTabHeader";
            this._panelExTabHeader.Size = new System.Drawing.Size(498, 20);
            this._panelExTabHeader.Style.Alignment = System.Drawing.StringAlignment.Center;
            this._panelExTabHeader.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this._panelExTabHeader.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this._panelExTabHeader.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this._panelExTabHeader.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this._panelExTabHeader.Style.GradientAngle = 90;
            this._panelExTabHeader.TabIndex = 6;
            // 
            // _tabStrip
            // 
            this._tabStrip.AutoSelectAttachedControl = true;
            this._tabStrip.CanReorderTabs = true;
            this._tabStrip.CloseButtonVisible = true;
            this._tabStrip.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tabStrip.ForeColor = System.Drawing.Color.Black;
            this._tabStrip.Location = new System.Drawing.Point(0, 0);
            this._tabStrip.Name = "_tabStrip";
            this._tabStrip.SelectedTab = null;
            this._tabStrip.Size = new System.Drawing.Size(498, 20);
            this._tabStrip.Style = (DevComponents.DotNetBar.eTabStripStyle)4;
            this._tabStrip.TabIndex = 0;
            this._tabStrip.Text = "tabStrip";
            // 
            // ProfileMaterialStrictExplorerControl
            // 
            this.Controls.Add(this._panelExRoot);
            this.Name = "ProfileMaterialStrictExplorerControl";
            this.Size = new System.Drawing.Size(498, 380);
            this._panelExRoot.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._bar)).EndInit();
            this._panelExTabHeader.ResumeLayout(false);
            this.ResumeLayout(false);

		}

		#endregion

        private PanelEx _panelExRoot;
        private PanelEx _panelExTabSpan;
        private Bar _bar;
        private ItemContainer _btMenu;
        private ButtonItem _btMenuRem;
        private PanelEx _panelExTabHeader;
        private TabStrip _tabStrip;
	}
}
