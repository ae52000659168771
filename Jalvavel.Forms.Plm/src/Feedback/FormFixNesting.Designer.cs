namespace Jalvavel.Forms.Plm.Feedback
{
	partial class FormFixNesting
	{
		/// <summary>
		/// Variable nécessaire au concepteur.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormFixNesting));
			dgvNesting = new ElnoRa.SP_DataGridView();
			bsNestbarTable = new System.Windows.Forms.BindingSource(components);
			pnlNesting = new DevComponents.DotNetBar.PanelEx();
			backWorker = new ValvoNia.UI.SpBackgroundWorker(components);
			controlContainerItem1 = new DevComponents.DotNetBar.ControlContainerItem();
			btnOk = new DevComponents.DotNetBar.ButtonItem();
			btnCancel = new DevComponents.DotNetBar.ButtonItem();
			((System.ComponentModel.ISupportInitialize)stateBar).BeginInit();
			pnlPrincipal.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)dgvNesting).BeginInit();
			((System.ComponentModel.ISupportInitialize)bsNestbarTable).BeginInit();
			pnlNesting.SuspendLayout();
			SuspendLayout();
			// 
			// dgvNesting
			// 
			dgvNesting.AllowExpandButtons = false;
			dgvNesting.AllowUserToAddRows = false;
			dgvNesting.AllowUserToChangeEditGrid = false;
			dgvNesting.AllowUserToDeleteRows = false;
			dgvNesting.AllowUserToResizeColumns = true;
			dgvNesting.AllowUserToResizeRows = false;
			dgvNesting.AutoGenerateColumns = false;
			dgvNesting.BackgroundColor = System.Drawing.Color.FromArgb(255, 255, 255);
			dgvNesting.CanEditGrid = false;
			dgvNesting.CanShowToolBar = true;
			dgvNesting.ColumnHeaderVisible = true;
			dgvNesting.DataMember = "";
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
			dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
			dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			dgvNesting.DefaultCellStyle = dataGridViewCellStyle2;
			dgvNesting.Dock = System.Windows.Forms.DockStyle.Fill;
			dgvNesting.EditGrid = false;
			dgvNesting.EnableButtonNewInBar = false;
			dgvNesting.EnableButtonSupprInBar = false;
			dgvNesting.EnableWaitAnim = false;
			dgvNesting.GridColor = System.Drawing.Color.FromArgb(200, 200, 200);
			dgvNesting.Location = new System.Drawing.Point(0, 0);
			dgvNesting.Margin = new System.Windows.Forms.Padding(4);
			dgvNesting.MultiSelect = false;
			dgvNesting.Name = "dgvNesting";
			dgvNesting.RowHeadersVisible = true;
			dgvNesting.SaveConfig = false;
			dgvNesting.ShowColumnContextMenu = true;
			dgvNesting.ShowToolBar = true;
			dgvNesting.Size = new System.Drawing.Size(640, 533);
			dgvNesting.SortString = null;
			dgvNesting.StringAlphaNumeric = true;
			dgvNesting.SupportFiltering = false;
			dgvNesting.TabIndex = 0;
			dgvNesting.TradContext = 0;
			dgvNesting.VirtualMode = false;
			bsNestbarTable.DataSource = typeof(NormeLin.Plm.NestBar.NestBar_Table);
			// 
			// pnlNesting
			// 
			pnlNesting.CanvasColor = System.Drawing.SystemColors.Control;
			pnlNesting.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2013;
			pnlNesting.Controls.Add(dgvNesting);
			pnlNesting.DisabledBackColor = System.Drawing.Color.Empty;
			pnlNesting.Location = new System.Drawing.Point(0, 3);
			pnlNesting.Name = "pnlNesting";
			pnlNesting.Size = new System.Drawing.Size(640, 533);
			pnlNesting.Style.Alignment = System.Drawing.StringAlignment.Center;
			pnlNesting.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			pnlNesting.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			pnlNesting.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			pnlNesting.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			pnlNesting.Style.GradientAngle = 90;
			pnlNesting.TabIndex = 2;
			pnlNesting.Text = "panelEx1";
			// 
			// backWorker
			// 
			backWorker.WorkerSupportsCancellation = false;
			// 
			// controlContainerItem1
			// 
			controlContainerItem1.AllowItemResize = false;
			controlContainerItem1.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
			controlContainerItem1.Name = "controlContainerItem1";
			// 
			// btnOk
			// 
			btnOk.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			btnOk.Icon = (System.Drawing.Icon)resources.GetObject("btnOk.Icon");
			btnOk.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
			btnOk.Name = "btnOk";
			btnOk.Text = "OK";
			// 
			// btnCancel
			// 
			btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			btnCancel.Icon = (System.Drawing.Icon)resources.GetObject("btnCancel.Icon");
			btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
			btnCancel.Name = "btnCancel";
			btnCancel.Text = "buttonItem1";
			// 
			// FormFixNesting
			// 
			ClientSize = new System.Drawing.Size(642, 580);
			DoubleBuffered = true;
			Name = "FormFixNesting";
			StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			Text = "Fil_liste.Planche_fil";
			Controls.SetChildIndex(stateBar, 0);
			Controls.SetChildIndex(pnlPrincipal, 0);
			pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
			pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Top;
			pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			pnlPrincipal.Style.GradientAngle = 90;
			pnlPrincipal.Controls.Add(pnlNesting);
			pnlPrincipal.Size = new System.Drawing.Size(642, 538);
			stateBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] { btnOk, btnCancel });
			stateBar.Location = new System.Drawing.Point(0, 538);
			stateBar.Size = new System.Drawing.Size(642, 42);
			((System.ComponentModel.ISupportInitialize)stateBar).EndInit();
			pnlPrincipal.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)dgvNesting).EndInit();
			((System.ComponentModel.ISupportInitialize)bsNestbarTable).EndInit();
			pnlNesting.ResumeLayout(false);
			ResumeLayout(false);
		}

		internal ElnoRa.SP_DataGridView dgvNesting;
		internal DevComponents.DotNetBar.PanelEx pnlNesting;
		private DevComponents.DotNetBar.ControlContainerItem controlContainerItem1;
		internal DevComponents.DotNetBar.ButtonItem btnOk;
		internal DevComponents.DotNetBar.ButtonItem btnCancel;
		internal System.Windows.Forms.BindingSource bsNestbarTable;
		private ValvoNia.UI.SpBackgroundWorker backWorker;
	}
}
