/*
 * Builds a resizable, centred dialog in which a read-only, single-select grid fills the inherited
 * main panel, and the inherited status bar holds a read-only text box plus refresh and OK buttons.
 * The grid starts with no data source and does not generate its own columns.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using ElnoRa;
using ValvoNia.UI;
using Jalvavel.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Jalvavel.Interfaces.Cymerel.StockBrowse
{
	public class FormBrowse : FormBaseDialog
	{
		private IContainer components;

		internal ButtonItem btnOK;

		internal ButtonItem btnRefresh;

		internal SP_DataGridView dgvBrowse;

		internal SpTextBox tbDateTime;

		public FormBrowse()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle;
			System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(FormBrowse));
			dataGridViewCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
			btnOK = new DevComponents.DotNetBar.ButtonItem();
			btnRefresh = new DevComponents.DotNetBar.ButtonItem();
			dgvBrowse = new ElnoRa.SP_DataGridView();
			tbDateTime = new ValvoNia.UI.SpTextBox();
			((System.ComponentModel.ISupportInitialize)stateBar).BeginInit();
			stateBar.SuspendLayout();
			pnlPrincipal.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)dgvBrowse).BeginInit();
			SuspendLayout();
			stateBar.Location = new System.Drawing.Point(0, 432);
			stateBar.Size = new System.Drawing.Size(824, 42);
			stateBar.Controls.Add(tbDateTime);
			stateBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[2]
			{
				btnRefresh,
				btnOK
			});
			pnlPrincipal.Controls.Add(dgvBrowse);
			pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
			pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Top;
			pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			pnlPrincipal.Style.GradientAngle = 90;
			pnlPrincipal.Size = new System.Drawing.Size(824, 432);
			btnOK.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			btnOK.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
			btnOK.Icon = (System.Drawing.Icon)componentResourceManager.GetObject("btnOK.Icon");
			btnOK.Name = "btnOK";
			btnOK.Text = "OK";
			btnRefresh.AccessKeyEnabled = false;
			btnRefresh.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			btnRefresh.GlobalItem = false;
			btnRefresh.Icon = (System.Drawing.Icon)componentResourceManager.GetObject("btnRefresh.Icon");
			btnRefresh.Name = "btnRefresh";
			btnRefresh.Text = "Rafraichir";
			btnRefresh.Tooltip = "Rafraichir";
			dgvBrowse.AllowExpandButtons = false;
			dgvBrowse.AllowUserToAddRows = false;
			dgvBrowse.AllowUserToChangeEditGrid = false;
			dgvBrowse.AllowUserToDeleteRows = false;
			dgvBrowse.AllowUserToResizeColumns = true;
			dgvBrowse.AllowUserToResizeRows = false;
			dgvBrowse.AlternateRowColor = true;
			dgvBrowse.AutoGenerateColumns = false;
			dgvBrowse.BackgroundColor = System.Drawing.Color.FromArgb(255, 255, 255);
			dgvBrowse.CanEditGrid = false;
			dgvBrowse.CanShowToolBar = true;
			dgvBrowse.ColumnHeaderVisible = true;
			dgvBrowse.DataMember = "";
			dgvBrowse.DataSource = null;
			dataGridViewCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
			dataGridViewCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			dataGridViewCellStyle.ForeColor = System.Drawing.Color.Black;
			dataGridViewCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle.SelectionForeColor = System.Drawing.Color.Black;
			dataGridViewCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			dgvBrowse.DefaultCellStyle = dataGridViewCellStyle;
			dgvBrowse.Dock = System.Windows.Forms.DockStyle.Fill;
			dgvBrowse.EditGrid = false;
			dgvBrowse.EnableButtonNewInBar = false;
			dgvBrowse.EnableButtonSupprInBar = false;
			dgvBrowse.EnableWaitAnim = false;
			dgvBrowse.GridColor = System.Drawing.Color.FromArgb(200, 200, 200);
			dgvBrowse.Location = new System.Drawing.Point(0, 0);
			dgvBrowse.Margin = new System.Windows.Forms.Padding(4);
			dgvBrowse.MultiSelect = false;
			dgvBrowse.Name = "dgvBrowse";
			dgvBrowse.RowHeadersVisible = true;
			dgvBrowse.SaveConfig = true;
			dgvBrowse.ShowColumnContextMenu = true;
			dgvBrowse.ShowToolBar = false;
			dgvBrowse.Size = new System.Drawing.Size(824, 432);
			dgvBrowse.SortString = null;
			dgvBrowse.StringAlphaNumeric = true;
			dgvBrowse.SupportFiltering = true;
			dgvBrowse.SupportMove = false;
			dgvBrowse.TabIndex = 0;
			dgvBrowse.TradContext = 0;
			dgvBrowse.VirtualMode = false;
			tbDateTime.Anchor = System.Windows.Forms.AnchorStyles.Left;
			tbDateTime.Border.Class = "TextBoxBorder";
			tbDateTime.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			tbDateTime.DisabledBackColor = System.Drawing.Color.White;
			tbDateTime.FocusHighlightColor = System.Drawing.SystemColors.Control;
			tbDateTime.FocusHighlightEnabled = true;
			tbDateTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			tbDateTime.Location = new System.Drawing.Point(135, 10);
			tbDateTime.Name = "tbDateTime";
			tbDateTime.PreventEnterBeep = true;
			tbDateTime.ReadOnly = true;
			tbDateTime.Size = new System.Drawing.Size(168, 20);
			tbDateTime.TabIndex = 0;
			base.ClientSize = new System.Drawing.Size(824, 474);
			base.DoubleBuffered = true;
			base.Name = "FormBrowse";
			base.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			base.Text = "Parcourir";
			base.Controls.SetChildIndex(stateBar, 0);
			base.Controls.SetChildIndex(pnlPrincipal, 0);
			base.Sizable = true;
			((System.ComponentModel.ISupportInitialize)stateBar).EndInit();
			stateBar.ResumeLayout(false);
			pnlPrincipal.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)dgvBrowse).EndInit();
			ResumeLayout(false);
		}
	}
}
