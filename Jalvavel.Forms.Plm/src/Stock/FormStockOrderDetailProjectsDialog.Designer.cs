using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using System.ComponentModel;

namespace Jalvavel.Forms.Plm.Stock
{
	public partial class FormStockOrderDetailProjectsDialog : FormBaseDialog
	{
		protected override void Dispose(bool disposing)
		{
			bool flag = !disposing;
			if (!flag)
			{
				bool flag2 = this.components != null;
				if (flag2)
				{
					this.components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Jalvavel.Forms.Plm.Stock.FormStockOrderDetailProjectsDialog));
			this.tbxProjectsQuantity = new ElnoRa.SPTextBox();
			this.lblProjectsQuantity = new DevComponents.DotNetBar.LabelX();
			this.tbxDeliveredQuantity = new ElnoRa.SPTextBox();
			this.lblDeliveredQuantity = new DevComponents.DotNetBar.LabelX();
			this.tbxOrderedQuantity = new ElnoRa.SPTextBox();
			this.lblOrderedQuantity = new DevComponents.DotNetBar.LabelX();
			this.dgvDetailProjects = new ElnoRa.SP_DataGridView();
			this.btnOk = new DevComponents.DotNetBar.ButtonItem();
			this.btnCancel = new DevComponents.DotNetBar.ButtonItem();
			((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
			this.pnlPrincipal.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvDetailProjects)).BeginInit();
			base.SuspendLayout();
			this.stateBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[]
			{
				this.btnOk,
				this.btnCancel
			});
			this.stateBar.Location = new System.Drawing.Point(0, 297);
			this.stateBar.Size = new System.Drawing.Size(644, 42);
			this.pnlPrincipal.Controls.Add(this.tbxProjectsQuantity);
			this.pnlPrincipal.Controls.Add(this.lblProjectsQuantity);
			this.pnlPrincipal.Controls.Add(this.tbxDeliveredQuantity);
			this.pnlPrincipal.Controls.Add(this.lblDeliveredQuantity);
			this.pnlPrincipal.Controls.Add(this.tbxOrderedQuantity);
			this.pnlPrincipal.Controls.Add(this.lblOrderedQuantity);
			this.pnlPrincipal.Controls.Add(this.dgvDetailProjects);
			this.pnlPrincipal.Size = new System.Drawing.Size(644, 297);
			this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.Control;
			this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ButtonShadow;
			this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Top;
			this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ButtonText;
			this.pnlPrincipal.Style.GradientAngle = 90;
			this.tbxProjectsQuantity.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.tbxProjectsQuantity.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.tbxProjectsQuantity.Location = new System.Drawing.Point(521, 55);
			this.tbxProjectsQuantity.MaxLength = 80;
			this.tbxProjectsQuantity.Name = "tbxProjectsQuantity";
			this.tbxProjectsQuantity.ReadOnly = true;
			this.tbxProjectsQuantity.Size = new System.Drawing.Size(77, 20);
			this.tbxProjectsQuantity.TabIndex = 60;
			this.tbxProjectsQuantity.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.tbxProjectsQuantity.Border.Class = "TextBoxBorder";
			this.tbxProjectsQuantity.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.tbxProjectsQuantity.DisabledBackColor = System.Drawing.Color.White;
			this.tbxProjectsQuantity.FocusHighlightColor = System.Drawing.SystemColors.Control;
			this.tbxProjectsQuantity.FocusHighlightEnabled = true;
			this.lblProjectsQuantity.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblProjectsQuantity.Location = new System.Drawing.Point(374, 54);
			this.lblProjectsQuantity.Name = "lblProjectsQuantity";
			this.lblProjectsQuantity.Size = new System.Drawing.Size(141, 23);
			this.lblProjectsQuantity.TabIndex = 62;
			this.lblProjectsQuantity.Text = "<B>Ordered quantity :</B>";
			this.tbxDeliveredQuantity.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.tbxDeliveredQuantity.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.tbxDeliveredQuantity.Location = new System.Drawing.Point(176, 55);
			this.tbxDeliveredQuantity.MaxLength = 80;
			this.tbxDeliveredQuantity.Name = "tbxDeliveredQuantity";
			this.tbxDeliveredQuantity.ReadOnly = true;
			this.tbxDeliveredQuantity.Size = new System.Drawing.Size(77, 20);
			this.tbxDeliveredQuantity.TabIndex = 61;
			this.tbxDeliveredQuantity.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.tbxDeliveredQuantity.Border.Class = "TextBoxBorder";
			this.tbxDeliveredQuantity.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.tbxDeliveredQuantity.DisabledBackColor = System.Drawing.Color.White;
			this.tbxDeliveredQuantity.FocusHighlightColor = System.Drawing.SystemColors.Control;
			this.tbxDeliveredQuantity.FocusHighlightEnabled = true;
			this.lblDeliveredQuantity.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblDeliveredQuantity.Location = new System.Drawing.Point(38, 54);
			this.lblDeliveredQuantity.Name = "lblDeliveredQuantity";
			this.lblDeliveredQuantity.Size = new System.Drawing.Size(132, 23);
			this.lblDeliveredQuantity.TabIndex = 63;
			this.lblDeliveredQuantity.Text = "<B>Delivered quantity :</B>";
			this.tbxOrderedQuantity.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.tbxOrderedQuantity.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.tbxOrderedQuantity.Location = new System.Drawing.Point(176, 17);
			this.tbxOrderedQuantity.MaxLength = 80;
			this.tbxOrderedQuantity.Name = "tbxOrderedQuantity";
			this.tbxOrderedQuantity.ReadOnly = true;
			this.tbxOrderedQuantity.Size = new System.Drawing.Size(77, 20);
			this.tbxOrderedQuantity.TabIndex = 58;
			this.tbxOrderedQuantity.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.tbxOrderedQuantity.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.tbxOrderedQuantity.DisabledBackColor = System.Drawing.Color.White;
			this.tbxOrderedQuantity.FocusHighlightColor = System.Drawing.SystemColors.Control;
			this.tbxOrderedQuantity.FocusHighlightEnabled = true;
			this.lblOrderedQuantity.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblOrderedQuantity.Location = new System.Drawing.Point(38, 16);
			this.lblOrderedQuantity.Name = "lblOrderedQuantity";
			this.lblOrderedQuantity.Size = new System.Drawing.Size(132, 23);
			this.lblOrderedQuantity.TabIndex = 59;
			this.lblOrderedQuantity.Text = "<B>Ordered quantity :</B>";
			this.dgvDetailProjects.AllowExpandButtons = false;
			this.dgvDetailProjects.AllowUserToAddRows = false;
			this.dgvDetailProjects.AllowUserToChangeEditGrid = false;
			this.dgvDetailProjects.AllowUserToDeleteRows = false;
			this.dgvDetailProjects.AllowUserToResizeColumns = true;
			this.dgvDetailProjects.AllowUserToResizeRows = false;
			this.dgvDetailProjects.AutoGenerateColumns = false;
			this.dgvDetailProjects.BackgroundColor = System.Drawing.Color.White;
			this.dgvDetailProjects.CanEditGrid = false;
			this.dgvDetailProjects.CanShowToolBar = true;
			this.dgvDetailProjects.ColumnHeaderVisible = true;
			this.dgvDetailProjects.DataMember = "";
			this.dgvDetailProjects.DataSource = null;
			this.dgvDetailProjects.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle
			{
				Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft,
				BackColor = System.Drawing.Color.White,
				Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0),
				ForeColor = System.Drawing.Color.Black,
				SelectionBackColor = System.Drawing.SystemColors.Highlight,
				SelectionForeColor = System.Drawing.Color.Black,
				WrapMode = System.Windows.Forms.DataGridViewTriState.False
			};
			this.dgvDetailProjects.EditGrid = false;
			this.dgvDetailProjects.EnableButtonNewInBar = false;
			this.dgvDetailProjects.EnableButtonSupprInBar = false;
			this.dgvDetailProjects.EnableWaitAnim = false;
			this.dgvDetailProjects.GridColor = System.Drawing.Color.FromArgb(200, 200, 200);
			this.dgvDetailProjects.Location = new System.Drawing.Point(13, 99);
			this.dgvDetailProjects.ManualConfigMode = false;
			this.dgvDetailProjects.Margin = new System.Windows.Forms.Padding(4);
			this.dgvDetailProjects.MultiSelect = false;
			this.dgvDetailProjects.Name = "dgvDetailProjects";
			this.dgvDetailProjects.OverridedParent = null;
			this.dgvDetailProjects.RowHeadersVisible = true;
			this.dgvDetailProjects.SaveConfig = false;
			this.dgvDetailProjects.ShowColumnContextMenu = true;
			this.dgvDetailProjects.ShowToolBar = true;
			this.dgvDetailProjects.Size = new System.Drawing.Size(618, 191);
			this.dgvDetailProjects.SortString = null;
			this.dgvDetailProjects.StringAlphaNumeric = true;
			this.dgvDetailProjects.SupportFiltering = false;
			this.dgvDetailProjects.SupportMove = false;
			this.dgvDetailProjects.TabIndex = 57;
			this.dgvDetailProjects.TradContext = 0;
			this.dgvDetailProjects.VirtualMode = false;
			this.btnOk.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.btnOk.Icon = (System.Drawing.Icon)resources.GetObject("btnOk.Icon");
			this.btnOk.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
			this.btnOk.Name = "btnOk";
			this.btnOk.Text = "<b>Ok</b>";
			this.btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.btnCancel.Icon = (System.Drawing.Icon)resources.GetObject("btnCancel.Icon");
			this.btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Text = "<b>Annuler</b>";
			base.ClientSize = new System.Drawing.Size(644, 339);
			this.DoubleBuffered = true;
			this.Name = "FormStockOrderDetailProjectsDialog";
			base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Order Details";
			base.Controls.SetChildIndex(this.stateBar, 0);
			base.Controls.SetChildIndex(this.pnlPrincipal, 0);
			((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
			this.pnlPrincipal.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgvDetailProjects)).EndInit();
			base.ResumeLayout(false);
		}

		private System.ComponentModel.IContainer components;

		internal ElnoRa.SPTextBox tbxProjectsQuantity;

		internal LabelX lblProjectsQuantity;

		internal ElnoRa.SPTextBox tbxDeliveredQuantity;

		internal LabelX lblDeliveredQuantity;

		internal ElnoRa.SPTextBox tbxOrderedQuantity;

		internal LabelX lblOrderedQuantity;

		internal ElnoRa.SP_DataGridView dgvDetailProjects;

		internal ButtonItem btnOk;

		internal ButtonItem btnCancel;
	}
}
