/*
 * Builds a dialog with a read-only grid filling the main panel above a status bar holding a
 * centred OK button.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.Nesting
{
	public class FormInfoNextPrevious : FormBaseDialog
	{
		/// <summary>
		/// Owns both image lists, which are created with it, so Dispose releases them.
		/// </summary>
		private IContainer components;

		internal ElnoRa.SP_DataGridView dgvInfos;

		internal ImageList ilCheckBox32;

		internal ImageList ilCheckBox16;

		internal DevComponents.DotNetBar.ButtonItem btnOk;

		public FormInfoNextPrevious()
		{
			this.InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			DataGridViewCellStyle dataGridViewCellStyle = new DataGridViewCellStyle();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(FormInfoNextPrevious));
			this.dgvInfos = new ElnoRa.SP_DataGridView();
			this.ilCheckBox32 = new ImageList(this.components);
			this.ilCheckBox16 = new ImageList(this.components);
			this.btnOk = new DevComponents.DotNetBar.ButtonItem();
			((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
			this.pnlPrincipal.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvInfos)).BeginInit();
			this.SuspendLayout();
			this.dgvInfos.AllowExpandButtons = false;
			this.dgvInfos.AllowUserToAddRows = false;
			this.dgvInfos.AllowUserToChangeEditGrid = false;
			this.dgvInfos.AllowUserToDeleteRows = false;
			this.dgvInfos.AllowUserToResizeColumns = true;
			this.dgvInfos.AllowUserToResizeRows = false;
			this.dgvInfos.AutoGenerateColumns = false;
			this.dgvInfos.BackgroundColor = Color.White;
			this.dgvInfos.CanEditGrid = false;
			this.dgvInfos.CanShowToolBar = true;
			this.dgvInfos.ColumnHeadersHeight = 26;
			this.dgvInfos.ColumnHeaderVisible = true;
			this.dgvInfos.DataMember = "";
			this.dgvInfos.DataSource = null;
			dataGridViewCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle.BackColor = SystemColors.Window;
			dataGridViewCellStyle.Font = new Font("Microsoft Sans Serif", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
			dataGridViewCellStyle.ForeColor = SystemColors.ControlText;
			dataGridViewCellStyle.SelectionBackColor = SystemColors.Highlight;
			dataGridViewCellStyle.SelectionForeColor = SystemColors.ControlText;
			dataGridViewCellStyle.WrapMode = DataGridViewTriState.False;
			this.dgvInfos.DefaultCellStyle = dataGridViewCellStyle;
			this.dgvInfos.Dock = DockStyle.Fill;
			this.dgvInfos.EditGrid = false;
			this.dgvInfos.EnableButtonNewInBar = false;
			this.dgvInfos.EnableButtonSupprInBar = false;
			this.dgvInfos.EnableWaitAnim = false;
			this.dgvInfos.GridColor = Color.FromArgb(208, 215, 229);
			this.dgvInfos.Location = new Point(0, 0);
			this.dgvInfos.Margin = new Padding(4, 5, 4, 5);
			this.dgvInfos.MultiSelect = true;
			this.dgvInfos.Name = "dgvInfos";
			this.dgvInfos.RowHeadersVisible = true;
			this.dgvInfos.SaveConfig = false;
			this.dgvInfos.ShowColumnContextMenu = true;
			this.dgvInfos.ShowToolBar = false;
			this.dgvInfos.Size = new Size(766, 220);
			this.dgvInfos.SortString = null;
			this.dgvInfos.SupportFiltering = false;
			this.dgvInfos.TabIndex = 13;
			this.dgvInfos.VirtualMode = false;
			this.ilCheckBox32.ImageStream = (ImageListStreamer)resources.GetObject("ilCheckBox32.ImageStream");
			this.ilCheckBox32.TransparentColor = Color.Transparent;
			this.ilCheckBox32.Images.SetKeyName(0, "Checkbox_empty.png");
			this.ilCheckBox32.Images.SetKeyName(1, "Checkbox_UnChecked.png");
			this.ilCheckBox32.Images.SetKeyName(2, "Checkbox_Checked.png");
			this.ilCheckBox16.ImageStream = (ImageListStreamer)resources.GetObject("ilCheckBox16.ImageStream");
			this.ilCheckBox16.TransparentColor = Color.Transparent;
			this.ilCheckBox16.Images.SetKeyName(0, "Checkbox_Checked.png");
			this.ilCheckBox16.Images.SetKeyName(1, "Checkbox_UnChecked.png");
			this.ilCheckBox16.Images.SetKeyName(2, "Checkbox_empty.png");
			this.btnOk.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.btnOk.Icon = (Icon)resources.GetObject("btnOk.Icon");
			this.btnOk.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Center;
			this.btnOk.Name = "btnOk";
			this.btnOk.Text = "btnOK";
			base.ClientSize = new Size(766, 262);
			this.DoubleBuffered = true;
			base.Font = new Font("Microsoft Sans Serif", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
			base.Name = "FormInfoPrevious";
			base.ShowInTaskbar = false;
			base.StartPosition = FormStartPosition.CenterParent;
			this.Text = "";
			this.stateBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[]
			{
				this.btnOk
			});
			this.stateBar.Location = new Point(0, 220);
			this.stateBar.Size = new Size(766, 42);
			this.pnlPrincipal.Controls.Add(this.dgvInfos);
			this.pnlPrincipal.Size = new Size(766, 220);
			this.pnlPrincipal.Style.Alignment = StringAlignment.Center;
			this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.Etched;
			this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Top | DevComponents.DotNetBar.eBorderSide.Right;
			this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.pnlPrincipal.Style.GradientAngle = 90;
			((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
			this.pnlPrincipal.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgvInfos)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
