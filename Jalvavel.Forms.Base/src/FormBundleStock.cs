/*
 * Designer-built FormStandard screen for bundle stock: a grid bound through a BindingSource typed
 * to BundleStock_Table, a context menu with an Edit item, and a search key mapped to the Reference
 * field.
 */
using DevComponents.DotNetBar;
using ElnoRa;
using NormeLin.Base.BundleStock;
using Jalvavel.Forms.Data;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Jalvavel.Forms.Base;

[DesignTimeVisible(false)]
public class FormBundleStock : FormStandard
{
	private IContainer components;

	internal ContextMenuBar contextMenuBar1;

	private ButtonItem buttonItem1;

	internal ButtonItem btnContextEditer;

	internal SP_DataGridView dgvBundleStock;

	internal BindingSource bsBundleStock;

	public FormBundleStock()
	{
		InitializeComponent();
	}

	protected override void Dispose(bool disposing)
	{

		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Initialization and layout are suspended first and resumed last so that all the property
	/// settings take effect in one pass.
	/// </summary>
	private void InitializeComponent()
	{
		components = new Container();
		ComponentResourceManager resources = new ComponentResourceManager(typeof(FormBundleStock));
		DataGridViewCellStyle dataGridViewCellStyle = new DataGridViewCellStyle();
		contextMenuBar1 = new ContextMenuBar();
		buttonItem1 = new ButtonItem();
		btnContextEditer = new ButtonItem();
		dgvBundleStock = new SP_DataGridView();
		bsBundleStock = new BindingSource(components);
		((ISupportInitialize)tsButtonBar).BeginInit();
		pnlRecherche.SuspendLayout();
		pnlPrincipal.SuspendLayout();
		((ISupportInitialize)errorProviderForm).BeginInit();
		((ISupportInitialize)contextMenuBar1).BeginInit();
		((ISupportInitialize)dgvBundleStock).BeginInit();
		((ISupportInitialize)bsBundleStock).BeginInit();
		SuspendLayout();
		contextMenuBar1.Font = new Font("SimSun", 9f);
		contextMenuBar1.Items.AddRange(new BaseItem[1] { buttonItem1 });
		contextMenuBar1.Location = new Point(303, 146);
		contextMenuBar1.DockSide = eDockSide.Document;
		contextMenuBar1.Name = "contextMenuBar1";
		((Bar)contextMenuBar1).Size = new Size(274, 25);
		contextMenuBar1.Stretch = true;
		((Bar)contextMenuBar1).Style = eDotNetBarStyle.StyleManagerControlled;
		contextMenuBar1.TabIndex = 2;
		contextMenuBar1.TabStop = false;
		contextMenuBar1.Text = "contextMenuBar1";
		buttonItem1.AutoExpandOnClick = true;
		buttonItem1.Name = "buttonItem1";
		buttonItem1.SubItems.AddRange(new BaseItem[1] { btnContextEditer });
		btnContextEditer.AlternateShortCutText = "F2";
		btnContextEditer.BeginGroup = true;
		btnContextEditer.Icon = (Icon)resources.GetObject("SP_EditRecord.Icon");
		btnContextEditer.ImageFixedSize = new Size(16, 16);
		btnContextEditer.Name = "btnContextEditer";
		btnContextEditer.Text = "&Editer";
		dgvBundleStock.VirtualMode = false;
		dgvBundleStock.AllowExpandButtons = false;
		dgvBundleStock.AllowUserToAddRows = true;
		dgvBundleStock.AllowUserToChangeEditGrid = true;
		dgvBundleStock.AllowUserToDeleteRows = true;
		dgvBundleStock.AllowUserToResizeColumns = true;
		dgvBundleStock.AllowUserToResizeRows = true;
		dgvBundleStock.AutoGenerateColumns = false;
		dgvBundleStock.BackgroundColor = Color.White;
		dgvBundleStock.CanEditGrid = false;
		dgvBundleStock.ShowToolBar = true;
		dgvBundleStock.Size = new Size(881, 317);
		dgvBundleStock.SortString = null;
		dgvBundleStock.SupportFiltering = false;
		dgvBundleStock.TabIndex = 3;
		dgvBundleStock.EnableButtonSupprInBar = true;
		dgvBundleStock.EnableWaitAnim = false;
		dgvBundleStock.GridColor = Color.FromArgb(208, 215, 229);
		dgvBundleStock.Location = new Point(0, 0);
		dgvBundleStock.Margin = new Padding(4);
		dataGridViewCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
		dataGridViewCellStyle.BackColor = SystemColors.Window;
		dataGridViewCellStyle.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
		dataGridViewCellStyle.ForeColor = SystemColors.ControlText;
		dataGridViewCellStyle.SelectionBackColor = SystemColors.Highlight;
		dataGridViewCellStyle.SelectionForeColor = SystemColors.ControlText;
		dataGridViewCellStyle.WrapMode = DataGridViewTriState.False;
		dgvBundleStock.DefaultCellStyle = dataGridViewCellStyle;
		dgvBundleStock.Dock = DockStyle.Fill;
		dgvBundleStock.EditGrid = false;
		dgvBundleStock.EnableButtonNewInBar = true;
		dgvBundleStock.CanShowToolBar = true;
		dgvBundleStock.ColumnHeaderVisible = true;
		dgvBundleStock.DataMember = "";
		dgvBundleStock.DataSource = bsBundleStock;
		dgvBundleStock.MultiSelect = false;
		dgvBundleStock.Name = "dgvBundleStock";
		dgvBundleStock.RowHeadersVisible = true;
		dgvBundleStock.SaveConfig = true;
		dgvBundleStock.ShowColumnContextMenu = true;
		bsBundleStock.DataSource = typeof(BundleStock_Table);
		base.ActiveKey2 = false;
		base.LabelKey1 = "Référence";
		base.Name = "FormBundleStock";
		base.Titre = "BundleStock";
		((ISupportInitialize)tsButtonBar).EndInit();
		pnlRecherche.ResumeLayout(false);
		pnlPrincipal.ResumeLayout(false);
		pnlRecherche.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
		pnlRecherche.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
		pnlRecherche.Style.Border = eBorderType.SingleLine;
		pnlRecherche.Size = new Size(881, 30);
		pnlRecherche.Style.Alignment = StringAlignment.Center;
		pnlRecherche.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
		pnlRecherche.Style.BorderSide = eBorderSide.Left | eBorderSide.Right | eBorderSide.Bottom;
		pnlRecherche.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
		pnlRecherche.Style.GradientAngle = 90;
		pnlPrincipal.Controls.Add(contextMenuBar1);
		pnlPrincipal.Controls.Add(dgvBundleStock);
		pnlPrincipal.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
		pnlPrincipal.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
		pnlPrincipal.Style.Border = eBorderType.SingleLine;
		pnlPrincipal.Style.Alignment = StringAlignment.Center;
		pnlPrincipal.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
		pnlPrincipal.Style.BorderSide = eBorderSide.Left | eBorderSide.Right | eBorderSide.Bottom;
		pnlPrincipal.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
		pnlPrincipal.Style.GradientAngle = 90;
		lblCle0.Text = "Référence";
		((BaseItemControl)lblCle0).BackgroundStyle.CornerType = eCornerType.Square;
		((BaseItemControl)lblCle1).BackgroundStyle.CornerType = eCornerType.Square;
		ecCle0.Champ = "Reference";
		ecCle0.ChampCle = "ReferenceTypeBundle_ID";
		ecCle0.ModeRequete = true;
		ecCle0.Table = "TABLE_NAME";
		((ISupportInitialize)errorProviderForm).EndInit();
		((ISupportInitialize)contextMenuBar1).EndInit();
		((ISupportInitialize)dgvBundleStock).EndInit();
		((ISupportInitialize)bsBundleStock).EndInit();
		ResumeLayout(false);
	}
}
