using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ElnoRa;
using ValvoNia.Base.Enums;

namespace Jalvavel.Forms.Base
{
    [DesignTimeVisible(false)]
	public sealed partial class FormTrad : Jalvavel.Forms.Data.FormStandard
	{
		public FormTrad()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				components?.Dispose();
			}

			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			DataGridViewCellStyle dataGridViewCellStyle = new DataGridViewCellStyle();
			ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormTrad));
			this.dgvTrad = new ElnoRa.SP_DataGridView();
			this.bsTradTable = new System.Windows.Forms.BindingSource(this.components);
			this.bgwLoadTradTable = new System.ComponentModel.BackgroundWorker();
			this.btnExport = new DevComponents.DotNetBar.ButtonItem();
			this.btnExportJson = new DevComponents.DotNetBar.ButtonItem();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.btnNextUntranslated = new DevComponents.DotNetBar.ButtonItem();
			this.btnImport = new DevComponents.DotNetBar.ButtonItem();
			this.btnImportJson = new DevComponents.DotNetBar.ButtonItem();
			((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
			this.pnlRecherche.SuspendLayout();
			this.pnlPrincipal.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dgvTrad)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bsTradTable)).BeginInit();
			this.SuspendLayout();
			// 
			// tsBtnNew
			// 
			this.tsBtnNew.Enabled = false;
			// 
			// pnlRecherche
			// 
			this.pnlRecherche.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlRecherche.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.pnlRecherche.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.pnlRecherche.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.pnlRecherche.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
			this.pnlRecherche.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.pnlRecherche.Style.GradientAngle = 90;
			// 
			// pnlPrincipal
			// 
			this.pnlPrincipal.Controls.Add(this.dgvTrad);
			this.pnlPrincipal.Location = new System.Drawing.Point(0, 43);
			this.pnlPrincipal.Size = new System.Drawing.Size(1143, 345);
			this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
			this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.pnlPrincipal.Style.GradientAngle = 90;
			// 
			// lblCle0
			// 
			this.lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// tsBtnTools
			// 
			this.tsBtnTools.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
									this.btnExport,
									this.btnNextUntranslated,
									this.btnImport});
			// 
			// lblCle1
			// 
			this.lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// dgvTrad
			// 
			this.dgvTrad.AllowExpandButtons = false;
			this.dgvTrad.AllowUserToAddRows = true;
			this.dgvTrad.AllowUserToChangeEditGrid = true;
			this.dgvTrad.AllowUserToDeleteRows = true;
			this.dgvTrad.AllowUserToResizeColumns = true;
			this.dgvTrad.AllowUserToResizeRows = false;
			this.dgvTrad.AutoGenerateColumns = false;
			this.dgvTrad.BackgroundColor = System.Drawing.Color.White;
			this.dgvTrad.CanEditGrid = true;
			this.dgvTrad.CanShowToolBar = true;
			this.dgvTrad.ColumnHeaderVisible = true;
			this.dgvTrad.DataMember = "";
			this.dgvTrad.DataSource = this.bsTradTable;
			dataGridViewCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle.SelectionForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dgvTrad.DefaultCellStyle = dataGridViewCellStyle;
			this.dgvTrad.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgvTrad.EditGrid = false;
			this.dgvTrad.EnableButtonNewInBar = true;
			this.dgvTrad.EnableButtonSupprInBar = true;
			this.dgvTrad.EnableWaitAnim = false;
			this.dgvTrad.GridColor = System.Drawing.Color.FromArgb(200, 200, 200);
			this.dgvTrad.Location = new System.Drawing.Point(1, 1);
			this.dgvTrad.ManualConfigMode = false;
			this.dgvTrad.Margin = new System.Windows.Forms.Padding(4);
			this.dgvTrad.MultiSelect = true;
			this.dgvTrad.Name = "dgvTrad";
			this.dgvTrad.OverridedParent = null;
			this.dgvTrad.RowHeadersVisible = true;
			this.dgvTrad.SaveConfig = false;
			this.dgvTrad.ShowColumnContextMenu = true;
			this.dgvTrad.ShowToolBar = false;
			this.dgvTrad.Size = new System.Drawing.Size(1141, 343);
			this.dgvTrad.SortString = null;
			this.dgvTrad.StringAlphaNumeric = true;
			this.dgvTrad.SupportFiltering = false;
			this.dgvTrad.SupportMove = false;
			this.dgvTrad.TabIndex = 0;
			this.dgvTrad.TradContext = 0;
			this.dgvTrad.VirtualMode = false;
			// 
			// bsTradTable
			// 
			this.bsTradTable.DataSource = typeof(NormeLin.Base.TradView.TradView_Table);
			// 
			// btnExport
			// 
			this.btnExport.Icon = ((System.Drawing.Icon)(resources.GetObject("btnExport.Icon")));
			this.btnExport.Name = "btnExport";
			this.btnExport.SplitButton = true;
			this.btnExport.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
									this.btnExportJson});
			this.btnExport.Text = "Export";
			// 
			// btnExportJson
			// 
			this.btnExportJson.Name = "btnExportJson";
			this.btnExportJson.Text = "En json";
			// 
			// btnNextUntranslated
			// 
			this.btnNextUntranslated.Icon = ((System.Drawing.Icon)(resources.GetObject("btnNextUntranslated.Icon")));
			this.btnNextUntranslated.Name = "btnNextUntranslated";
			this.btnNextUntranslated.Text = "Prochaine non traduite";
			// 
			// btnImport
			// 
			this.btnImport.AutoExpandOnClick = true;
			this.btnImport.Icon = ((System.Drawing.Icon)(resources.GetObject("btnImport.Icon")));
			this.btnImport.Name = "btnImport";
			this.btnImport.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
									this.btnImportJson});
			this.btnImport.Text = "Import";
			// 
			// btnImportJson
			// 
			this.btnImportJson.Name = "btnImportJson";
			this.btnImportJson.Text = "En json";
			// 
			// FormTrad
			// 
			this.HelpId = 86;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FormTrad";
			this.PnlRechercheVisible = PnlRechercheStatus.Masque;
			this.Titre = "Traductions";
			this.Controls.SetChildIndex(this.toolBarDockSiteBottom, 0);
			this.Controls.SetChildIndex(this.toolBarDockSiteTop, 0);
			this.Controls.SetChildIndex(this.toolBarDockSiteRight, 0);
			this.Controls.SetChildIndex(this.toolBarDockSiteLeft, 0);
			this.Controls.SetChildIndex(this.dockSiteRight, 0);
			this.Controls.SetChildIndex(this.dockSiteLeft, 0);
			this.Controls.SetChildIndex(this.dockSiteBottom, 0);
			this.Controls.SetChildIndex(this.dockSiteTop, 0);
			this.Controls.SetChildIndex(this.tsButtonBar, 0);
			this.Controls.SetChildIndex(this.pnlRecherche, 0);
			this.Controls.SetChildIndex(this.pnlPrincipal, 0);
			((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).EndInit();
			this.pnlRecherche.ResumeLayout(false);
			this.pnlPrincipal.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dgvTrad)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bsTradTable)).EndInit();
			this.ResumeLayout(false);

		}
		
		private System.ComponentModel.IContainer components;
		internal ElnoRa.SP_DataGridView dgvTrad;
		internal System.Windows.Forms.BindingSource bsTradTable;
		internal System.ComponentModel.BackgroundWorker bgwLoadTradTable;
		internal ButtonItem btnExport;
		internal SaveFileDialog saveFileDialog1;
		internal ButtonItem btnNextUntranslated;
		internal ButtonItem btnExportJson;
		internal ButtonItem btnImportJson;
		internal ButtonItem btnImport;
	}
}
