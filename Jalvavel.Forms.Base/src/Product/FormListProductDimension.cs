/*
 * A dialog showing ProductDimension_Table rows in a grid that fills the inherited main panel, with
 * OK and Cancel items added to the inherited state bar. The grid reads through a BindingSource and
 * does not generate its own columns.
 */
using DevComponents.DotNetBar;
using NormeLin.Base.ProductDimension;

namespace Jalvavel.Forms.Base.Product {
	public class FormListProductDimension : Jalvavel.Forms.FormBaseDialog {
		#region InnerTypes -----------------------------------------
		#endregion

		#region Constructors ---------------------------------------
		public FormListProductDimension() {
			// Builds every control held in the fields below and attaches them to the base dialog's
			// stateBar and pnlPrincipal.
			this.InitializeComponent();
		}

		// From VS designer
		protected override void Dispose(bool disposing) {
			if(disposing) {
				// Disposing components also disposes bsProductDimension, which was created in it.
				this.components?.Dispose();
			}
			base.Dispose(disposing);
		}

		// From VS designer
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormListProductDimension));
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			this.components = new System.ComponentModel.Container();
			this.dgvProductDimension = new ElnoRa.SP_DataGridView();
			this.bsProductDimension = new System.Windows.Forms.BindingSource(this.components);
			this.btnOk = new DevComponents.DotNetBar.ButtonItem();
			this.btnCancel = new DevComponents.DotNetBar.ButtonItem();
			((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
			this.pnlPrincipal.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvProductDimension)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bsProductDimension)).BeginInit();
			this.SuspendLayout();
			// stateBar
			this.stateBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnOk,
            this.btnCancel});
			this.stateBar.Location = new System.Drawing.Point(0, 329);
			this.stateBar.Size = new System.Drawing.Size(1021, 42);
			// pnlPrincipal
			this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Top)));
			this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.pnlPrincipal.Style.GradientAngle = 90;
			this.pnlPrincipal.Size = new System.Drawing.Size(1021, 329);
			this.pnlPrincipal.Controls.Add(this.dgvProductDimension);
			// dgvProductDimension
			this.dgvProductDimension.AllowExpandButtons = false;
			this.dgvProductDimension.AllowUserToAddRows = false;
			this.dgvProductDimension.AllowUserToChangeEditGrid = true;
			this.dgvProductDimension.AllowUserToDeleteRows = true;
			this.dgvProductDimension.AllowUserToResizeColumns = true;
			this.dgvProductDimension.AllowUserToResizeRows = false;
			this.dgvProductDimension.AutoGenerateColumns = false;
			this.dgvProductDimension.BackgroundColor = System.Drawing.Color.White;
			this.dgvProductDimension.CanEditGrid = false;
			this.dgvProductDimension.CanShowToolBar = true;
			this.dgvProductDimension.ColumnHeaderVisible = true;
			this.dgvProductDimension.DataMember = "";
			this.dgvProductDimension.DataSource = this.bsProductDimension;
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle1.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dgvProductDimension.DefaultCellStyle = dataGridViewCellStyle1;
			this.dgvProductDimension.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgvProductDimension.EditGrid = false;
			this.dgvProductDimension.EnableButtonNewInBar = false;
			this.dgvProductDimension.EnableButtonSupprInBar = false;
			this.dgvProductDimension.EnableWaitAnim = false;
			this.dgvProductDimension.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
			this.dgvProductDimension.Location = new System.Drawing.Point(0, 0);
			this.dgvProductDimension.Margin = new System.Windows.Forms.Padding(4);
			this.dgvProductDimension.MultiSelect = false;
			this.dgvProductDimension.Name = "dgvProductDimension";
			this.dgvProductDimension.RowHeadersVisible = true;
			this.dgvProductDimension.SaveConfig = true;
			this.dgvProductDimension.ShowColumnContextMenu = true;
			this.dgvProductDimension.ShowToolBar = false;
			this.dgvProductDimension.Size = new System.Drawing.Size(1021, 329);
			this.dgvProductDimension.SortString = null;
			this.dgvProductDimension.SupportFiltering = false;
			this.dgvProductDimension.TabIndex = 5;
			this.dgvProductDimension.VirtualMode = false;
			// bsProductDimension
			this.bsProductDimension.AllowNew = false;
			this.bsProductDimension.DataSource = typeof(NormeLin.Base.ProductDimension.ProductDimension_Table);
			// btnOk
			this.btnOk.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.btnOk.Icon = ((System.Drawing.Icon)(resources.GetObject("btnOk.Icon")));
			this.btnOk.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
			this.btnOk.Name = "btnOk";
			this.btnOk.Text = "OK";
			// btnCancel
			this.btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.btnCancel.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCancel.Icon")));
			this.btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Text = "Cancel";
			// FormListProductDimension
			this.DoubleBuffered = true;
			this.ClientSize = new System.Drawing.Size(1021, 371);
			this.Name = "FormListProductDimension";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
			this.pnlPrincipal.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgvProductDimension)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bsProductDimension)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		#region Delegates ------------------------------------------
		#endregion

		#region Events ---------------------------------------------
		#endregion

		#region Fields ---------------------------------------------
		private System.ComponentModel.IContainer components;
		internal DevComponents.DotNetBar.ButtonItem btnOk;
		internal DevComponents.DotNetBar.ButtonItem btnCancel;
		internal ElnoRa.SP_DataGridView dgvProductDimension;
		/// <summary>
		/// Typed to the row type, so the grid stays empty until a list is assigned.
		/// </summary>
		internal System.Windows.Forms.BindingSource bsProductDimension;

		#endregion

		#region Properties -----------------------------------------
		#endregion

		#region Methods --------------------------------------------
		#endregion
	}
}
