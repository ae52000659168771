/*
 * Builds a fixed-size dialog with a tab strip whose three tabs each show their own
 * single-selection list view. Below the tabs is a status bar holding Ok and Cancel buttons, and Ok
 * starts disabled.
 */
using DevComponents.DotNetBar;
using NormeLin.Plm;

namespace Jalvavel.Forms.Plm
{
	public class SelectTemplateForm : FormBase
	{
		public SelectTemplateForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Disposing the designer container also releases the three tab items, because each was
		/// created with that container.
		/// </summary>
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
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectTemplateForm));
			this.lvTemplateFileList = new DevComponents.DotNetBar.Controls.ListViewEx();
			this.barOkCancel = new DevComponents.DotNetBar.Bar();
			this.btnOk = new DevComponents.DotNetBar.ButtonItem();
			this.btnCancel = new DevComponents.DotNetBar.ButtonItem();
			this.tabStrip1 = new DevComponents.DotNetBar.TabStrip();
			this.tiTemplate = new DevComponents.DotNetBar.TabItem(this.components);
			this.tiWorkstation = new DevComponents.DotNetBar.TabItem(this.components);
			this.lvWorkstationFileList = new DevComponents.DotNetBar.Controls.ListViewEx();
			this.tiConnection = new DevComponents.DotNetBar.TabItem(this.components);
			this.lvConnectionFileList = new DevComponents.DotNetBar.Controls.ListViewEx();
			((System.ComponentModel.ISupportInitialize)(this.barOkCancel)).BeginInit();
			this.SuspendLayout();
			// 
			// lvTemplateFileList
			// 
			this.lvTemplateFileList.Border.Class = "ListViewBorder";
			this.lvTemplateFileList.Border.CornerDiameter = 0;
			this.lvTemplateFileList.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lvTemplateFileList.Border.CornerTypeBottomLeft = DevComponents.DotNetBar.eCornerType.Rounded;
			this.lvTemplateFileList.Border.CornerTypeBottomRight = DevComponents.DotNetBar.eCornerType.Rounded;
			this.lvTemplateFileList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lvTemplateFileList.Location = new System.Drawing.Point(0, 41);
			this.lvTemplateFileList.Margin = new System.Windows.Forms.Padding(0);
			this.lvTemplateFileList.MultiSelect = false;
			this.lvTemplateFileList.Name = "lvTemplateFileList";
			this.lvTemplateFileList.Size = new System.Drawing.Size(199, 111);
			this.lvTemplateFileList.TabIndex = 0;
			this.lvTemplateFileList.UseCompatibleStateImageBehavior = false;
			this.lvTemplateFileList.View = System.Windows.Forms.View.List;
			// 
			// barOkCancel
			// 
			this.barOkCancel.AntiAlias = true;
			this.barOkCancel.BarType = DevComponents.DotNetBar.eBarType.StatusBar;
			this.barOkCancel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.barOkCancel.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont.FontFamily, 9F);
			this.barOkCancel.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnOk,
            this.btnCancel});
			this.barOkCancel.Location = new System.Drawing.Point(0, 152);
			this.barOkCancel.Name = "barOkCancel";
			this.barOkCancel.RoundCorners = false;
			this.barOkCancel.Size = new System.Drawing.Size(199, 42);
			this.barOkCancel.Stretch = true;
			this.barOkCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
			this.barOkCancel.TabIndex = 1;
			this.barOkCancel.TabStop = false;
			this.barOkCancel.Text = "Ok Cancel";
			// 
			// btnOk
			// 
			this.btnOk.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.TextOnlyAlways;
			this.btnOk.Enabled = false;
			this.btnOk.Icon = ((System.Drawing.Icon)(resources.GetObject("btnOk.Icon")));
			this.btnOk.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
			this.btnOk.Name = "btnOk";
			this.btnOk.Text = "Ok";
			// 
			// btnCancel
			// 
			this.btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.TextOnlyAlways;
			this.btnCancel.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCancel.Icon")));
			this.btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Text = "Cancel";
			// 
			// tabStrip1
			// 
			this.tabStrip1.AutoSelectAttachedControl = true;
			this.tabStrip1.CanReorderTabs = true;
			this.tabStrip1.CloseButtonVisible = false;
			this.tabStrip1.Cursor = System.Windows.Forms.Cursors.Default;
			this.tabStrip1.Dock = System.Windows.Forms.DockStyle.Top;
			this.tabStrip1.Location = new System.Drawing.Point(0, 0);
			this.tabStrip1.Name = "tabStrip1";
			this.tabStrip1.SelectedTab = this.tiTemplate;
			this.tabStrip1.SelectedTabFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
			this.tabStrip1.Size = new System.Drawing.Size(199, 41);
			this.tabStrip1.Style = DevComponents.DotNetBar.eTabStripStyle.OneNote;
			this.tabStrip1.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Top;
			this.tabStrip1.TabIndex = 2;
			this.tabStrip1.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FitContainer;
			this.tabStrip1.Tabs.Add(this.tiTemplate);
			this.tabStrip1.Tabs.Add(this.tiWorkstation);
			this.tabStrip1.Tabs.Add(this.tiConnection);
			this.tabStrip1.Text = "tabStrip1";
			// 
			// tiTemplate
			// 
			this.tiTemplate.AttachedControl = this.lvTemplateFileList;
			this.tiTemplate.Name = "aotTemplate";
			this.tiTemplate.Text = "Template";
			// 
			// tiWorkstation
			// 
			this.tiWorkstation.AttachedControl = this.lvWorkstationFileList;
			this.tiWorkstation.Name = "tiWorkstation";
			this.tiWorkstation.Text = "Workstation";
			// 
			// lvWorkstationFileList
			// 
			this.lvWorkstationFileList.Border.Class = "ListViewBorder";
			this.lvWorkstationFileList.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lvWorkstationFileList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lvWorkstationFileList.Location = new System.Drawing.Point(0, 41);
			this.lvWorkstationFileList.MultiSelect = false;
			this.lvWorkstationFileList.Name = "lvWorkstationFileList";
			this.lvWorkstationFileList.Size = new System.Drawing.Size(199, 111);
			this.lvWorkstationFileList.TabIndex = 4;
			this.lvWorkstationFileList.UseCompatibleStateImageBehavior = false;
			this.lvWorkstationFileList.View = System.Windows.Forms.View.List;
			// 
			// tiConnection
			// 
			this.tiConnection.AttachedControl = this.lvConnectionFileList;
			this.tiConnection.Name = "tiConnection";
			this.tiConnection.Text = "Connection";
			// 
			// lvConnectionFileList
			// 
			this.lvConnectionFileList.Border.Class = "ListViewBorder";
			this.lvConnectionFileList.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lvConnectionFileList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lvConnectionFileList.Location = new System.Drawing.Point(0, 41);
			this.lvConnectionFileList.MultiSelect = false;
			this.lvConnectionFileList.Name = "lvConnectionFileList";
			this.lvConnectionFileList.Size = new System.Drawing.Size(199, 111);
			this.lvConnectionFileList.TabIndex = 3;
			this.lvConnectionFileList.UseCompatibleStateImageBehavior = false;
			this.lvConnectionFileList.View = System.Windows.Forms.View.List;
			// 
			// SelectTemplateForm
			// 
			this.ClientSize = new System.Drawing.Size(199, 194);
			this.Controls.Add(this.lvWorkstationFileList);
			this.Controls.Add(this.lvConnectionFileList);
			this.Controls.Add(this.lvTemplateFileList);
			this.Controls.Add(this.tabStrip1);
			this.Controls.Add(this.barOkCancel);
			this.DoubleBuffered = true;
			this.HelpId = 171;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.Name = "SelectTemplateForm";
			this.Sizable = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Select Templates";
			((System.ComponentModel.ISupportInitialize)(this.barOkCancel)).EndInit();
			this.ResumeLayout(false);
		}

		internal DevComponents.DotNetBar.Controls.ListViewEx lvTemplateFileList;

		internal DevComponents.DotNetBar.Bar barOkCancel;

		internal DevComponents.DotNetBar.ButtonItem btnOk;

		internal DevComponents.DotNetBar.ButtonItem btnCancel;

		internal DevComponents.DotNetBar.TabStrip tabStrip1;

		internal DevComponents.DotNetBar.TabItem tiTemplate;

		internal DevComponents.DotNetBar.TabItem tiWorkstation;

		internal DevComponents.DotNetBar.TabItem tiConnection;

		internal DevComponents.DotNetBar.Controls.ListViewEx lvConnectionFileList;

		internal DevComponents.DotNetBar.Controls.ListViewEx lvWorkstationFileList;

		private System.ComponentModel.IContainer components;
	}
}
