/*
 * Lays out a form whose grid, bound to ToolMill_Table through bsToolMill, fills a panel inside
 * pnlPrincipal, and adds btnInitParamset under tsBtnTools. All controls are suspended or begun
 * before being configured and resumed afterward.
 */
using DevComponents.DotNetBar;
using ElnoRa;
using NormeLin.Base.ToolMill;
using Jalvavel.Forms.Data;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.ProjectManager
{
	[DesignTimeVisible(false)]
	public class FormMilling : FormStandard
	{
		private IContainer components;
        internal BindingSource bsToolMill;
        private PanelEx pnlGrid;
        internal SP_DataGridView dgvToolMill;
        internal ButtonItem btnInitParamset;

		public FormMilling()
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

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			DataGridViewCellStyle dataGridViewCellStyle = new DataGridViewCellStyle();
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(FormMilling));
			bsToolMill = new BindingSource(components);
			pnlGrid = new PanelEx();
			dgvToolMill = new SP_DataGridView();
			btnInitParamset = new ButtonItem();
			((ISupportInitialize)tsButtonBar).BeginInit();
			pnlRecherche.SuspendLayout();
			pnlPrincipal.SuspendLayout();
			((ISupportInitialize)errorProviderForm).BeginInit();
			((ISupportInitialize)bsToolMill).BeginInit();
			pnlGrid.SuspendLayout();
			((ISupportInitialize)dgvToolMill).BeginInit();
			base.SuspendLayout();
			// 
			// pnlRecherche
			// 
			pnlRecherche.Style.Alignment = StringAlignment.Center;
			pnlRecherche.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			pnlRecherche.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
			pnlRecherche.Style.Border = eBorderType.SingleLine;
			pnlRecherche.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			pnlRecherche.Style.BorderSide = eBorderSide.Left | eBorderSide.Right | eBorderSide.Bottom;
			pnlRecherche.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			pnlRecherche.Style.GradientAngle = 90;
			// 
			// pnlPrincipal
			// 
			pnlPrincipal.Controls.Add(pnlGrid);
			pnlPrincipal.Style.Alignment = StringAlignment.Center;
			pnlPrincipal.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			pnlPrincipal.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
			pnlPrincipal.Style.Border = eBorderType.SingleLine;
			pnlPrincipal.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			pnlPrincipal.Style.BorderSide = eBorderSide.Left | eBorderSide.Right | eBorderSide.Bottom;
			pnlPrincipal.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			pnlPrincipal.Style.GradientAngle = 90;
			// 
			// lblCle0
			// 
			lblCle0.BackgroundStyle.CornerType = eCornerType.Square;
			lblCle0.Text = aps.aicm(302928);
			// 
			// tsBtnTools
			// 
			tsBtnTools.SubItems.AddRange(new BaseItem[]
			{
				btnInitParamset
			});
			// 
			// lblCle1
			// 
			lblCle1.BackgroundStyle.CornerType = eCornerType.Square;
			// 
			// ecCle0
			// 
			ecCle0.Champ = aps.aicm(303012);
			ecCle0.ChampCle = aps.aicm(302908);
			ecCle0.ModeRequete = true;
			ecCle0.Table = aps.aicm(302857);
			// 
			// bsToolMill
			// 
			bsToolMill.DataSource = typeof(ToolMill_Table);
			// 
			// pnlGrid
			// 
			pnlGrid.CanvasColor = SystemColors.Control;
			pnlGrid.ColorSchemeStyle = eDotNetBarStyle.OfficeMobile2014;
			pnlGrid.Controls.Add(dgvToolMill);
			pnlGrid.DisabledBackColor = Color.Empty;
			pnlGrid.Dock = DockStyle.Fill;
			pnlGrid.Location = new Point(0, 0);
			pnlGrid.Name = aps.aicm(303032);
			pnlGrid.Size = new Size(881, 317);
			pnlGrid.Style.Alignment = StringAlignment.Center;
			pnlGrid.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			pnlGrid.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
			pnlGrid.Style.Border = eBorderType.SingleLine;
			pnlGrid.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			pnlGrid.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			pnlGrid.Style.GradientAngle = 90;
			pnlGrid.TabIndex = 19;
			// 
			// dgvToolMill
			// 
			dgvToolMill.AllowExpandButtons = false;
			dgvToolMill.AllowUserToAddRows = true;
			dgvToolMill.AllowUserToChangeEditGrid = true;
			dgvToolMill.AllowUserToDeleteRows = true;
			dgvToolMill.AllowUserToResizeColumns = true;
			dgvToolMill.AllowUserToResizeRows = false;
			dgvToolMill.AutoGenerateColumns = false;
			dgvToolMill.BackgroundColor = Color.White;
			dgvToolMill.CanEditGrid = false;
			dgvToolMill.CanShowToolBar = true;
			dgvToolMill.ColumnHeaderVisible = true;
			dgvToolMill.DataMember = "";
			dgvToolMill.DataSource = bsToolMill;
			dataGridViewCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle.BackColor = SystemColors.Window;
			dataGridViewCellStyle.Font = new Font(aps.aicm(302976), 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			dataGridViewCellStyle.ForeColor = SystemColors.ControlText;
			dataGridViewCellStyle.SelectionBackColor = SystemColors.Highlight;
			dataGridViewCellStyle.SelectionForeColor = SystemColors.ControlText;
			dataGridViewCellStyle.WrapMode = DataGridViewTriState.False;
			dgvToolMill.DefaultCellStyle = dataGridViewCellStyle;
			dgvToolMill.Dock = DockStyle.Fill;
			dgvToolMill.EditGrid = false;
			dgvToolMill.EnableButtonNewInBar = false;
			dgvToolMill.EnableButtonSupprInBar = true;
			dgvToolMill.EnableWaitAnim = false;
			dgvToolMill.GridColor = Color.FromArgb(208, 215, 229);
			dgvToolMill.Location = new Point(0, 0);
			dgvToolMill.Margin = new Padding(4);
			dgvToolMill.MultiSelect = true;
			dgvToolMill.Name = aps.aicm(302936);
			dgvToolMill.RowHeadersVisible = true;
			dgvToolMill.SaveConfig = false;
			dgvToolMill.ShowColumnContextMenu = true;
			dgvToolMill.ShowToolBar = false;
			dgvToolMill.Size = new Size(881, 317);
			dgvToolMill.SortString = null;
			dgvToolMill.SupportFiltering = false;
			dgvToolMill.TabIndex = 7;
			dgvToolMill.VirtualMode = false;
			// 
			// btnInitParamset
			// 
			btnInitParamset.Icon = (Icon)componentResourceManager.GetObject(aps.aicm(302874));
			btnInitParamset.Name = aps.aicm(302959);
			btnInitParamset.Text = aps.aicm(302975);
			// 
			// FormMilling
			// 
			base.ActiveKey2 = false;
			base.HelpId = 188;
			base.LabelKey1 = aps.aicm(302928);
			base.Name = aps.aicm(299223);
			base.Titre = aps.aicm(302899);
			base.Controls.SetChildIndex(toolBarDockSiteBottom, 0);
			base.Controls.SetChildIndex(toolBarDockSiteTop, 0);
			base.Controls.SetChildIndex(toolBarDockSiteRight, 0);
			base.Controls.SetChildIndex(toolBarDockSiteLeft, 0);
			base.Controls.SetChildIndex(dockSiteRight, 0);
			base.Controls.SetChildIndex(dockSiteLeft, 0);
			base.Controls.SetChildIndex(dockSiteBottom, 0);
			base.Controls.SetChildIndex(dockSiteTop, 0);
			base.Controls.SetChildIndex(tsButtonBar, 0);
			base.Controls.SetChildIndex(pnlRecherche, 0);
			base.Controls.SetChildIndex(pnlPrincipal, 0);
			((ISupportInitialize)tsButtonBar).EndInit();
			pnlRecherche.ResumeLayout(false);
			pnlPrincipal.ResumeLayout(false);
			((ISupportInitialize)errorProviderForm).EndInit();
			((ISupportInitialize)bsToolMill).EndInit();
			pnlGrid.ResumeLayout(false);
			((ISupportInitialize)dgvToolMill).EndInit();
			base.ResumeLayout(false);
		}
	}
}
