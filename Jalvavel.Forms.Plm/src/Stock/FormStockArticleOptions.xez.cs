/*
 * Builds a window showing a stock article's name, length and width in read-only fields above a
 * grid fed through a binding source, with an F5 refresh item added to the tools menu.
 */
using System.ComponentModel;
using System.Windows.Forms;
using ElnoRa;
using Jalvavel.Forms.Data;
using DevComponents.DotNetBar;

namespace Jalvavel.Forms.Plm.Stock
{
	public class FormStockArticleOptions : FormStandardForApi
	{
		public FormStockArticleOptions()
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
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
			System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(Jalvavel.Forms.Plm.Stock.FormStockArticleOptions));
			this.components = new System.ComponentModel.Container();
			this.dgvOptions = new ElnoRa.SP_DataGridView();
			this.bsOptions = new System.Windows.Forms.BindingSource(this.components);
			this.tbmWidth = new ElnoRa.TexteBoxMesure();
			this.lblWidth = new DevComponents.DotNetBar.LabelX();
			this.lblLength = new DevComponents.DotNetBar.LabelX();
			this.tbmLength = new ElnoRa.TexteBoxMesure();
			this.tbxStockArtName = new ElnoRa.SPTextBox();
			this.lblStockArtName = new DevComponents.DotNetBar.LabelX();
			this.btnRefresh = new DevComponents.DotNetBar.ButtonItem();
			((System.ComponentModel.ISupportInitialize)this.tsButtonBar).BeginInit();
			this.pnlRecherche.SuspendLayout();
			this.pnlPrincipal.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.errorProviderForm).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.dgvOptions).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.bsOptions).BeginInit();
			base.SuspendLayout();
			this.pnlPrincipal.Controls.Add(this.tbxStockArtName);
			this.pnlPrincipal.Controls.Add(this.lblStockArtName);
			this.pnlPrincipal.Size = new System.Drawing.Size(835, 377);
			this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.pnlPrincipal.Style.BorderSide = (DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom);
			this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
			this.pnlPrincipal.Style.GradientAngle = 90;
			this.pnlPrincipal.Controls.Add(this.dgvOptions);
			this.pnlPrincipal.Controls.Add(this.tbmWidth);
			this.pnlPrincipal.Controls.Add(this.lblWidth);
			this.pnlPrincipal.Controls.Add(this.lblLength);
			this.pnlPrincipal.Controls.Add(this.tbmLength);
			this.dockSiteBottom.Size = new System.Drawing.Size(835, 0);
			this.dockSiteLeft.Size = new System.Drawing.Size(0, 450);
			this.dockSiteRight.Location = new System.Drawing.Point(835, 0);
			this.dockSiteRight.Size = new System.Drawing.Size(0, 450);
			this.toolBarDockSiteLeft.Size = new System.Drawing.Size(0, 450);
			this.toolBarDockSiteRight.Location = new System.Drawing.Point(835, 0);
			this.toolBarDockSiteRight.Size = new System.Drawing.Size(0, 450);
			this.toolBarDockSiteTop.Size = new System.Drawing.Size(835, 0);
			this.toolBarDockSiteBottom.Location = new System.Drawing.Point(0, 450);
			this.toolBarDockSiteBottom.Size = new System.Drawing.Size(835, 0);
			this.dockSiteTop.Size = new System.Drawing.Size(835, 0);
			this.lblCle0.Text = global::aps.aicm(224272);
			this.lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.dockSiteBottom.Location = new System.Drawing.Point(0, 450);
			this.tsBtnTools.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[]
			{
				this.btnRefresh
			});
			this.ecCle0.ManageCompany = true;
			this.lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.dgvOptions.AllowExpandButtons = false;
			this.dgvOptions.AllowUserToAddRows = false;
			this.dgvOptions.AllowUserToChangeEditGrid = true;
			this.dgvOptions.AllowUserToDeleteRows = false;
			this.dgvOptions.AllowUserToResizeColumns = true;
			this.dgvOptions.AllowUserToResizeRows = false;
			this.dgvOptions.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
			this.dgvOptions.AutoGenerateColumns = false;
			this.dgvOptions.BackgroundColor = System.Drawing.Color.White;
			this.dgvOptions.CanEditGrid = false;
			this.dgvOptions.CanShowToolBar = true;
			this.dgvOptions.ColumnHeaderVisible = true;
			this.dgvOptions.DataMember = "";
			this.dgvOptions.DataSource = this.bsOptions;
			dataGridViewCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle.BackColor = System.Drawing.Color.White;
			dataGridViewCellStyle.Font = new System.Drawing.Font("Calibri", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			dataGridViewCellStyle.ForeColor = System.Drawing.Color.Black;
			dataGridViewCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle.SelectionForeColor = System.Drawing.Color.Black;
			dataGridViewCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dgvOptions.DefaultCellStyle = dataGridViewCellStyle;
			this.dgvOptions.EditGrid = false;
			this.dgvOptions.EnableButtonNewInBar = true;
			this.dgvOptions.EnableButtonSupprInBar = true;
			this.dgvOptions.EnableWaitAnim = false;
			this.dgvOptions.GridColor = System.Drawing.Color.FromArgb(200, 200, 200);
			this.dgvOptions.Location = new System.Drawing.Point(6, 65);
			this.dgvOptions.ManualConfigMode = false;
			this.dgvOptions.Margin = new System.Windows.Forms.Padding(4);
			this.dgvOptions.MultiSelect = true;
			this.dgvOptions.Name = global::aps.aicm(224354);
			this.dgvOptions.OverridedParent = null;
			this.dgvOptions.RowHeadersVisible = true;
			this.dgvOptions.SaveConfig = true;
			this.dgvOptions.ShowColumnContextMenu = true;
			this.dgvOptions.ShowToolBar = true;
			this.dgvOptions.Size = new System.Drawing.Size(823, 307);
			this.dgvOptions.SortString = null;
			this.dgvOptions.StringAlphaNumeric = true;
			this.dgvOptions.SupportFiltering = false;
			this.dgvOptions.SupportMove = false;
			this.dgvOptions.TabIndex = 101;
			this.dgvOptions.TradContext = 0;
			this.dgvOptions.VirtualMode = false;
			this.tbmWidth.BackColor = System.Drawing.Color.Transparent;
			this.tbmWidth.Location = new System.Drawing.Point(402, 35);
			this.tbmWidth.Margin = new System.Windows.Forms.Padding(0);
			this.tbmWidth.MaximumSize = new System.Drawing.Size(1000, 100);
			this.tbmWidth.MaximumValue = 99999d;
			this.tbmWidth.MinimumSize = new System.Drawing.Size(60, 20);
			this.tbmWidth.Name = global::aps.aicm(224429);
			this.tbmWidth.ReadOnly = true;
			this.tbmWidth.Size = new System.Drawing.Size(133, 20);
			this.tbmWidth.TabIndex = 100;
			this.tbmWidth.TextBoxBackColor = System.Drawing.SystemColors.Window;
			this.tbmWidth.TextBoxForeColor = System.Drawing.Color.Black;
			this.lblWidth.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblWidth.Location = new System.Drawing.Point(302, 34);
			this.lblWidth.Name = global::aps.aicm(223785);
			this.lblWidth.Size = new System.Drawing.Size(97, 23);
			this.lblWidth.TabIndex = 99;
			this.lblWidth.Text = global::aps.aicm(224509);
			this.lblLength.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblLength.Location = new System.Drawing.Point(54, 35);
			this.lblLength.Name = global::aps.aicm(224005);
			this.lblLength.Size = new System.Drawing.Size(97, 23);
			this.lblLength.TabIndex = 97;
			this.lblLength.Text = global::aps.aicm(224015);
			this.tbmLength.BackColor = System.Drawing.Color.Transparent;
			this.tbmLength.Location = new System.Drawing.Point(157, 36);
			this.tbmLength.MandatoryField = true;
			this.tbmLength.Margin = new System.Windows.Forms.Padding(0);
			this.tbmLength.MaximumSize = new System.Drawing.Size(1000, 100);
			this.tbmLength.MaximumValue = 99999d;
			this.tbmLength.MinimumSize = new System.Drawing.Size(60, 20);
			this.tbmLength.Name = global::aps.aicm(224225);
			this.tbmLength.ReadOnly = true;
			this.tbmLength.Size = new System.Drawing.Size(134, 20);
			this.tbmLength.TabIndex = 98;
			this.tbmLength.TextBoxBackColor = System.Drawing.SystemColors.Window;
			this.tbmLength.TextBoxForeColor = System.Drawing.Color.Black;
			this.tbxStockArtName.DisabledBackColor = System.Drawing.Color.White;
			this.tbxStockArtName.FocusHighlightColor = System.Drawing.SystemColors.Control;
			this.tbxStockArtName.FocusHighlightEnabled = true;
			this.tbxStockArtName.Font = new System.Drawing.Font("Calibri", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.tbxStockArtName.Location = new System.Drawing.Point(157, 6);
			this.tbxStockArtName.MaxLength = 80;
			this.tbxStockArtName.Name = global::aps.aicm(224076);
			this.tbxStockArtName.ReadOnly = true;
			this.tbxStockArtName.Size = new System.Drawing.Size(360, 20);
			this.tbxStockArtName.TabIndex = 95;
			this.tbxStockArtName.Border.Class = global::aps.aicm(224092);
			this.tbxStockArtName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.tbxStockArtName.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.lblStockArtName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblStockArtName.Location = new System.Drawing.Point(54, 5);
			this.lblStockArtName.Name = global::aps.aicm(224170);
			this.lblStockArtName.Size = new System.Drawing.Size(97, 23);
			this.lblStockArtName.TabIndex = 96;
			this.lblStockArtName.Text = global::aps.aicm(224186);
			this.btnRefresh.BeginGroup = true;
			this.btnRefresh.Category = global::aps.aicm(224365);
			this.btnRefresh.GlobalItem = false;
			this.btnRefresh.Name = global::aps.aicm(224330);
			this.btnRefresh.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.F5);
			this.btnRefresh.Text = global::aps.aicm(224418);
			this.btnRefresh.Tooltip = global::aps.aicm(224418);
			base.ActiveKey2 = false;
			this.tsButtonBar.Size = new System.Drawing.Size(835, 43);
			this.pnlRecherche.Size = new System.Drawing.Size(835, 30);
			this.pnlRecherche.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlRecherche.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.pnlRecherche.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.pnlRecherche.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.pnlRecherche.Style.BorderSide = (DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom);
			this.pnlRecherche.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
			this.pnlRecherche.Style.GradientAngle = 90;
			this.Icon = (System.Drawing.Icon)componentResourceManager.GetObject(global::aps.aicm(224438));
			base.LabelKey1 = global::aps.aicm(224272);
			this.MinimumSize = new System.Drawing.Size(835, 450);
			this.Name = global::aps.aicm(224393);
			this.Size = new System.Drawing.Size(835, 450);
			base.Title = global::aps.aicm(224491);
			base.Controls.SetChildIndex(this.toolBarDockSiteBottom, 0);
			base.Controls.SetChildIndex(this.toolBarDockSiteTop, 0);
			base.Controls.SetChildIndex(this.toolBarDockSiteRight, 0);
			base.Controls.SetChildIndex(this.toolBarDockSiteLeft, 0);
			base.Controls.SetChildIndex(this.dockSiteRight, 0);
			base.Controls.SetChildIndex(this.dockSiteLeft, 0);
			base.Controls.SetChildIndex(this.dockSiteBottom, 0);
			base.Controls.SetChildIndex(this.dockSiteTop, 0);
			base.Controls.SetChildIndex(this.tsButtonBar, 0);
			base.Controls.SetChildIndex(this.pnlRecherche, 0);
			base.Controls.SetChildIndex(this.pnlPrincipal, 0);
			((System.ComponentModel.ISupportInitialize)this.tsButtonBar).EndInit();
			this.pnlRecherche.ResumeLayout(false);
			this.pnlPrincipal.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)this.errorProviderForm).EndInit();
			((System.ComponentModel.ISupportInitialize)this.dgvOptions).EndInit();
			((System.ComponentModel.ISupportInitialize)this.bsOptions).EndInit();
			base.ResumeLayout(false);
		}

		internal SP_DataGridView dgvOptions;

		internal BindingSource bsOptions;

		internal TexteBoxMesure tbmWidth;

		internal LabelX lblWidth;

		internal LabelX lblLength;

		internal TexteBoxMesure tbmLength;

		internal SPTextBox tbxStockArtName;

		private LabelX lblStockArtName;

		internal ButtonItem btnRefresh;

		/// <summary>
		/// Created in InitializeComponent before the binding source that registers with it; Dispose
		/// releases it.
		/// </summary>
		private IContainer components;
	}
}
