using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.Production
{
	/// <summary>
	/// 
	/// </summary>
	public partial class FormProductionQtyFeedback
	{
		/// <summary>
		/// 
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// 
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
				{
					components.Dispose();
				}
			}

			base.Dispose( disposing );
		}

		internal DevComponents.DotNetBar.ButtonItem btnOk;
		internal DevComponents.DotNetBar.ButtonItem btnCancel;
		internal ElnoRa.SP_DataGridView dgvFbkManPart;
		internal System.Windows.Forms.BindingSource bsViewFeedbackManPartTable;

		/// <summary>
		/// 
		/// </summary>
		private void InitializeComponent()
		{
			components						= new System.ComponentModel.Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(FormProductionQtyFeedback));
			DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
			this.btnOk = new DevComponents.DotNetBar.ButtonItem();
			this.btnCancel = new DevComponents.DotNetBar.ButtonItem();
			this.dgvFbkManPart = new ElnoRa.SP_DataGridView();
			this.bsViewFeedbackManPartTable = new System.Windows.Forms.BindingSource(this.components);
			((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
			this.pnlPrincipal.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvFbkManPart)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bsViewFeedbackManPartTable)).BeginInit();
			this.SuspendLayout();
			// 
			// stateBar
			// 
			// 
			// 
			// 
			this.stateBar.BackgroundStyle.Class = "DotNetBarStatusBar";
			this.stateBar.ForeColor = System.Drawing.SystemColors.ControlText;
			this.stateBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnOk,
            this.btnCancel});
			this.stateBar.Location = new System.Drawing.Point(0, 501);
			this.stateBar.Size = new System.Drawing.Size(1238, 42);
			// 
			// pnlPrincipal
			// 
			// 
			// 
			// 
			this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) | DevComponents.DotNetBar.eBorderSide.Top)));
			this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.pnlPrincipal.Style.GradientAngle = 90;
			this.pnlPrincipal.Controls.Add(this.dgvFbkManPart);
			this.pnlPrincipal.Size = new System.Drawing.Size(1238, 501);
			// 
			// btnOk
			// 
			this.btnOk.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.btnOk.Icon = ((System.Drawing.Icon)(resources.GetObject("btnOk.Icon")));
			this.btnOk.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
			this.btnOk.Name = "btnOk";
			this.btnOk.Text = "|1,11,2,0|Ok";
			// 
			// btnCancel
			// 
			this.btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.btnCancel.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCancel.Icon")));
			this.btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Text = "|1,12,2,0|Annuler";
			// 
			// dgvFbkManPart
			// 
			this.dgvFbkManPart.AllowUserToAddRows = false;
			this.dgvFbkManPart.AllowUserToChangeEditGrid = true;
			this.dgvFbkManPart.AllowUserToDeleteRows = false;
			this.dgvFbkManPart.AllowUserToResizeColumns = true;
			this.dgvFbkManPart.AllowUserToResizeRows = true;
			this.dgvFbkManPart.AutoGenerateColumns = false;
			this.dgvFbkManPart.BackgroundColor = System.Drawing.Color.White;
			this.dgvFbkManPart.CanEditGrid = true;
			this.dgvFbkManPart.CanShowToolBar = true;
			this.dgvFbkManPart.ColumnHeadersHeight = 18;
			this.dgvFbkManPart.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvFbkManPart.ColumnHeaderVisible = true;
			this.dgvFbkManPart.DataMember = "";
			this.dgvFbkManPart.DataSource = this.bsViewFeedbackManPartTable;
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dgvFbkManPart.DefaultCellStyle = dataGridViewCellStyle1;
			this.dgvFbkManPart.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgvFbkManPart.EditGrid = false;
			this.dgvFbkManPart.EnableButtonNewInBar = true;
			this.dgvFbkManPart.EnableButtonSupprInBar = true;
			this.dgvFbkManPart.EnableWaitAnim = false;
			this.dgvFbkManPart.GridColor = System.Drawing.Color.FromArgb(208, 215, 229);
			this.dgvFbkManPart.Location = new System.Drawing.Point(0, 0);
			this.dgvFbkManPart.MultiSelect = true;
			this.dgvFbkManPart.Name = "dgvFbkManPart";
			this.dgvFbkManPart.RowHeadersVisible = true;
			this.dgvFbkManPart.SaveConfig = true;
			this.dgvFbkManPart.ShowColumnContextMenu = true;
			this.dgvFbkManPart.ShowToolBar = false;
			this.dgvFbkManPart.Size = new System.Drawing.Size(1238, 501);
			this.dgvFbkManPart.SortString = null;
			this.dgvFbkManPart.SupportFiltering = false;
			this.dgvFbkManPart.TabIndex = 2;
			this.dgvFbkManPart.VirtualMode = false;
			// 
			// FormProductionQtyFeedback
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.Sizable = true;
			this.ClientSize = new System.Drawing.Size(1238, 543);
			this.DoubleBuffered = true;
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(430, 220);
			this.Name = "FormProductionQtyFeedback";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "|1,4084,0,0|Ressources de l\'OF";
			this.ShowInTaskbar = false;
			((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
			this.pnlPrincipal.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgvFbkManPart)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bsViewFeedbackManPartTable)).EndInit();
			this.ResumeLayout(false);

		}
	}
}
