using ElnoRa;


using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using devDept.Eyeshot;

namespace Jalvavel.Forms.Plm.Analysis
{
	// Token: 0x020002D6 RID: 726
	public class FormAssembly : FormBase
	{
		// Token: 0x06000AC3 RID: 2755 RVA: 0x0008424C File Offset: 0x0008244C
		public FormAssembly()
		{
			this.InitializeComponent();
		}

		// Token: 0x06000AC4 RID: 2756 RVA: 0x00084260 File Offset: 0x00082460
		protected override void Dispose(bool disposing)
		{
			bool flag = disposing;
			if (flag)
			{
				bool flag2 = this.components != null;
				if (flag2)
				{
					this.components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		// Token: 0x06000AC5 RID: 2757 RVA: 0x00084290 File Offset: 0x00082490
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(FormAssembly));
			DataGridViewCellStyle dataGridViewCellStyle = new DataGridViewCellStyle();
			this.barBottom = new Bar();
			this.btnCancel = new ButtonItem();
			this.pnlPrincipal = new PanelEx();
			this.dgvParts = new SP_DataGridView();
			((ISupportInitialize)this.barBottom).BeginInit();
			this.pnlPrincipal.SuspendLayout();
			((ISupportInitialize)this.dgvParts).BeginInit();
			base.SuspendLayout();
			this.barBottom.AntiAlias = true;
			this.barBottom.BarType = eBarType.StatusBar;
			this.barBottom.Dock = DockStyle.Bottom;
			this.barBottom.Font = new Font("", 9f);
			this.barBottom.IsMaximized = false;
			this.barBottom.Items.AddRange(new BaseItem[]
			{
				this.btnCancel
			});
			this.barBottom.Location = new Point(0, 454);
			this.barBottom.Name = "barBL";
			this.barBottom.Size = new Size(936, 42);
			this.barBottom.Stretch = true;
			this.barBottom.Style = eDotNetBarStyle.StyleManagerControlled;
			this.barBottom.TabIndex = 16;
			this.barBottom.TabStop = false;
			this.btnCancel.ButtonStyle = eButtonStyle.ImageAndText;
			this.btnCancel.Icon = (Icon)resources.GetObject("btnCancel.Icon");
			this.btnCancel.ItemAlignment = eItemAlignment.Far;
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Text = "Cancel";
			this.pnlPrincipal.CanvasColor = SystemColors.Control;
			this.pnlPrincipal.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			this.pnlPrincipal.Controls.Add(this.dgvParts);
			this.pnlPrincipal.DialogResult = DialogResult.Cancel;
			this.pnlPrincipal.DisabledBackColor = Color.Empty;
			this.pnlPrincipal.Dock = DockStyle.Fill;
			this.pnlPrincipal.Location = new Point(0, 0);
			this.pnlPrincipal.Name = "pnlPrincipal";
			this.pnlPrincipal.Padding = new Padding(10);
			this.pnlPrincipal.Size = new Size(936, 454);
			this.pnlPrincipal.Style.Alignment = StringAlignment.Center;
			this.pnlPrincipal.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.pnlPrincipal.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
			this.pnlPrincipal.Style.Border = eBorderType.SingleLine;
			this.pnlPrincipal.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.pnlPrincipal.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this.pnlPrincipal.Style.GradientAngle = 90;
			this.pnlPrincipal.TabIndex = 15;
			this.dgvParts.AllowExpandButtons = false;
			this.dgvParts.AllowUserToAddRows = false;
			this.dgvParts.AllowUserToChangeEditGrid = true;
			this.dgvParts.AllowUserToDeleteRows = false;
			this.dgvParts.AllowUserToResizeColumns = true;
			this.dgvParts.AllowUserToResizeRows = false;
			this.dgvParts.AutoGenerateColumns = false;
			this.dgvParts.BackgroundColor = Color.White;
			this.dgvParts.CanEditGrid = false;
			this.dgvParts.CanShowToolBar = true;
			this.dgvParts.ColumnHeaderVisible = true;
			this.dgvParts.ColumnHeadersHeight = 26;
			this.dgvParts.DataMember = "";
			this.dgvParts.DataSource = null;
			dataGridViewCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle.BackColor = SystemColors.Window;
			dataGridViewCellStyle.Font = new Font("Segoe UI", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			dataGridViewCellStyle.ForeColor = SystemColors.ControlText;
			dataGridViewCellStyle.SelectionBackColor = SystemColors.Highlight;
			dataGridViewCellStyle.SelectionForeColor = SystemColors.ControlText;
			dataGridViewCellStyle.WrapMode = DataGridViewTriState.False;
			this.dgvParts.DefaultCellStyle = dataGridViewCellStyle;
			this.dgvParts.Dock = DockStyle.Fill;
			this.dgvParts.EditGrid = false;
			this.dgvParts.EnableButtonNewInBar = true;
			this.dgvParts.EnableButtonSupprInBar = true;
			this.dgvParts.EnableWaitAnim = false;
			this.dgvParts.GridColor = Color.FromArgb(208, 215, 229);
			this.dgvParts.Location = new Point(10, 10);
			this.dgvParts.Margin = new Padding(4);
			this.dgvParts.MultiSelect = true;
			this.dgvParts.Name = "dgvParts";
			this.dgvParts.RowHeadersVisible = true;
			this.dgvParts.SaveConfig = true;
			this.dgvParts.ShowColumnContextMenu = true;
			this.dgvParts.Size = new Size(916, 434);
			this.dgvParts.SortString = null;
			this.dgvParts.SupportFiltering = false;
			this.dgvParts.TabIndex = 38;
			this.dgvParts.ShowToolBar = false;
			this.dgvParts.VirtualMode = false;
			base.ClientSize = new Size(936, 496);
			base.Controls.Add(this.pnlPrincipal);
			base.Controls.Add(this.barBottom);
			this.DoubleBuffered = true;
			this.Font = new Font("Segoe UI", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			base.KeyPreview = true;
			base.Name = "FormAssembly";
			base.StartPosition = FormStartPosition.CenterParent;
			this.Text = "\u0417\u0430\u0433\u0440\u0443\u0437\u043a\u0430 \u0438\u0437 PLM";
			((ISupportInitialize)this.barBottom).EndInit();
			this.pnlPrincipal.ResumeLayout(false);
			((ISupportInitialize)this.dgvParts).EndInit();
			base.ResumeLayout(false);
		}

		// Token: 0x04000D81 RID: 3457
		private IContainer components;

		// Token: 0x04000D82 RID: 3458
		private Bar barBottom;

		// Token: 0x04000D83 RID: 3459
		internal ButtonItem btnCancel;

		// Token: 0x04000D84 RID: 3460
		internal PanelEx pnlPrincipal;

		// Token: 0x04000D85 RID: 3461
		internal SP_DataGridView dgvParts;
	}
}
