/*
 * Builds a sizable, centred dialog with a grid below two header panels and a confirm button on the
 * inherited state bar. The binding source is typed to ImportManager.ProfileComparison, but nothing
 * is loaded here. Internal fields let other code in the assembly fill and read them.
 */
using DevComponents.DotNetBar;
using System.Drawing;
using System.Windows.Forms;
using ElnoRa;
using ValvoNia.Base;
using Jalvavel.Forms;

namespace Jalvavel.Forms.Plm.Import
{
	public class FormProfileComparison : FormBaseDialog
	{
		private System.ComponentModel.IContainer components;

		private PanelEx pnl_profile;

		internal System.Windows.Forms.BindingSource bsProfileComparison;

		/// <summary>
		/// Anchored on all sides, so it grows with the dialog. Header panels span y 12–44, leaving
		/// a gap above the grid's top at 50.
		/// </summary>
		internal ElnoRa.SP_DataGridViewX dgvProfileComparison;

		private LabelX labelX2;

		private LabelX labelX1;

		internal PanelEx pnlImport;

		internal PanelEx pnlDatabase;

		internal ButtonItem btnOk;

		public FormProfileComparison()
		{
			// InitializeComponent never sets Text, so this translated title stays.
			Text = Traduction.TradWord("Classificação");
			InitializeComponent();
			StartPosition = FormStartPosition.CenterScreen;
		}

		protected override void Dispose(bool disposing)
		{
			// Only the managed path disposes components, which owns bsProfileComparison.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Also configures stateBar and pnlPrincipal, inherited from FormBaseDialog, whose
		/// constructor runs first.
		/// </summary>
		private void InitializeComponent()
		{
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Jalvavel.Forms.Plm.Import.FormProfileComparison));
			components = new System.ComponentModel.Container();
			pnl_profile = new DevComponents.DotNetBar.PanelEx();
			dgvProfileComparison = new ElnoRa.SP_DataGridViewX();
			pnlDatabase = new DevComponents.DotNetBar.PanelEx();
			labelX2 = new DevComponents.DotNetBar.LabelX();
			pnlImport = new DevComponents.DotNetBar.PanelEx();
			labelX1 = new DevComponents.DotNetBar.LabelX();
			btnOk = new DevComponents.DotNetBar.ButtonItem();
			bsProfileComparison = new System.Windows.Forms.BindingSource(components);
			((System.ComponentModel.ISupportInitialize)(stateBar)).BeginInit();
			((System.Windows.Forms.Control)(pnlPrincipal)).SuspendLayout();
			pnl_profile.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(dgvProfileComparison)).BeginInit();
			pnlDatabase.SuspendLayout();
			pnlImport.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(bsProfileComparison)).BeginInit();
			SuspendLayout();
			stateBar.Items.AddRange(new BaseItem[1] { btnOk });
			stateBar.PaddingBottom = 2;
			stateBar.PaddingLeft = 2;
			stateBar.PaddingRight = 2;
			stateBar.PaddingTop = 2;
			((System.Windows.Forms.Control)(stateBar)).MaximumSize = new System.Drawing.Size(0, 0);
			((System.Windows.Forms.Control)(stateBar)).MinimumSize = new System.Drawing.Size(0, 0);
			((System.Windows.Forms.Control)(stateBar)).Size = new System.Drawing.Size(1340, 39);
			((System.Windows.Forms.Control)(pnlPrincipal)).Size = new System.Drawing.Size(1340, 322);
			((System.Windows.Forms.Control)(pnlPrincipal)).Controls.Add(pnl_profile);
			stateBar.Location = new System.Drawing.Point(0, 322);
			pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
			pnlPrincipal.Style.GradientAngle = 90;
			pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Top | DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right;
			pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			pnl_profile.CanvasColor = System.Drawing.SystemColors.Control;
			pnl_profile.DisabledBackColor = System.Drawing.Color.Empty;
			dataGridViewCellStyle.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle.Font = new System.Drawing.Font("Calibri", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			dataGridViewCellStyle.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle.SelectionForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			((System.Windows.Forms.DataGridView)(dgvProfileComparison)).AllowUserToResizeColumns = false;
			((System.Windows.Forms.DataGridView)(dgvProfileComparison)).AllowUserToResizeRows = false;
			((System.Windows.Forms.Control)(dgvProfileComparison)).Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			dataGridViewCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			((System.Windows.Forms.DataGridView)(dgvProfileComparison)).ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			((System.Windows.Forms.DataGridView)(dgvProfileComparison)).DefaultCellStyle = dataGridViewCellStyle;
			dgvProfileComparison.EnableWaitAnim = false;
			((System.Windows.Forms.DataGridView)(dgvProfileComparison)).GridColor = System.Drawing.Color.FromArgb(208, 215, 229);
			((System.Windows.Forms.Control)(dgvProfileComparison)).Location = new System.Drawing.Point(5, 50);
			((System.Windows.Forms.Control)(dgvProfileComparison)).Name = "dgv_ProfileComparison";
			dgvProfileComparison.OverSelection = false;
			((System.Windows.Forms.DataGridView)(dgvProfileComparison)).RowTemplate.Height = 30;
			((System.Windows.Forms.Control)(dgvProfileComparison)).Size = new System.Drawing.Size(1330, 266);
			((System.Windows.Forms.Control)(dgvProfileComparison)).TabIndex = 2;
			pnl_profile.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			((System.Windows.Forms.Control)(pnl_profile)).Controls.Add(dgvProfileComparison);
			((System.Windows.Forms.Control)(pnl_profile)).Controls.Add(pnlDatabase);
			((System.Windows.Forms.Control)(pnl_profile)).Controls.Add(pnlImport);
			((System.Windows.Forms.Control)(pnl_profile)).Dock = System.Windows.Forms.DockStyle.Fill;
			((System.Windows.Forms.Control)(pnl_profile)).Location = new System.Drawing.Point(0, 0);
			((System.Windows.Forms.Control)(pnl_profile)).Name = "pnl_profile";
			((System.Windows.Forms.Control)(pnl_profile)).Size = new System.Drawing.Size(1340, 322);
			pnl_profile.Style.Alignment = System.Drawing.StringAlignment.Center;
			pnl_profile.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			pnl_profile.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			pnl_profile.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			pnl_profile.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			pnl_profile.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			pnl_profile.Style.GradientAngle = 90;
			((System.Windows.Forms.Control)(pnl_profile)).TabIndex = 0;
			pnlDatabase.CanvasColor = System.Drawing.SystemColors.Control;
			pnlDatabase.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			((System.Windows.Forms.Control)(pnlDatabase)).Controls.Add(labelX2);
			pnlDatabase.DisabledBackColor = System.Drawing.Color.Empty;
			((System.Windows.Forms.Control)(pnlDatabase)).Location = new System.Drawing.Point(580, 12);
			((System.Windows.Forms.Control)(pnlDatabase)).Name = "pnlDatabase";
			((System.Windows.Forms.Control)(pnlDatabase)).Size = new System.Drawing.Size(360, 32);
			pnlDatabase.Style.Alignment = System.Drawing.StringAlignment.Center;
			pnlDatabase.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			pnlDatabase.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			pnlDatabase.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			pnlDatabase.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			pnlDatabase.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			pnlDatabase.Style.GradientAngle = 90;
			((System.Windows.Forms.Control)(pnlDatabase)).TabIndex = 1;
			((DevComponents.DotNetBar.BaseItemControl)(labelX2)).BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			((System.Windows.Forms.Control)(labelX2)).Dock = System.Windows.Forms.DockStyle.Fill;
			((System.Windows.Forms.Control)(labelX2)).Location = new System.Drawing.Point(0, 0);
			((System.Windows.Forms.Control)(labelX2)).Name = "LabelX2";
			((System.Windows.Forms.Control)(labelX2)).Size = new System.Drawing.Size(300, 32);
			((System.Windows.Forms.Control)(labelX2)).TabIndex = 0;
			((System.Windows.Forms.Control)(labelX2)).Text = "Base de Dados";
			labelX2.TextAlignment = System.Drawing.StringAlignment.Center;
			pnlImport.CanvasColor = System.Drawing.SystemColors.Control;
			pnlImport.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			((System.Windows.Forms.Control)(pnlImport)).Controls.Add(labelX1);
			pnlImport.DisabledBackColor = System.Drawing.Color.Empty;
			((System.Windows.Forms.Control)(pnlImport)).Location = new System.Drawing.Point(215, 12);
			((System.Windows.Forms.Control)(pnlImport)).Name = "pnlImport";
			((System.Windows.Forms.Control)(pnlImport)).Size = new System.Drawing.Size(360, 32);
			pnlImport.Style.Alignment = System.Drawing.StringAlignment.Center;
			pnlImport.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			pnlImport.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			pnlImport.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			pnlImport.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			pnlImport.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			pnlImport.Style.GradientAngle = 90;
			((System.Windows.Forms.Control)(pnlImport)).TabIndex = 0;
			((DevComponents.DotNetBar.BaseItemControl)(labelX1)).BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			((System.Windows.Forms.Control)(labelX1)).Dock = System.Windows.Forms.DockStyle.Fill;
			((System.Windows.Forms.Control)(labelX1)).Location = new System.Drawing.Point(0, 0);
			((System.Windows.Forms.Control)(labelX1)).Name = "LabelX1";
			((System.Windows.Forms.Control)(labelX1)).Size = new System.Drawing.Size(300, 32);
			((System.Windows.Forms.Control)(labelX1)).TabIndex = 0;
			((System.Windows.Forms.Control)(labelX1)).Text = "Base de Dados";
			labelX1.TextAlignment = System.Drawing.StringAlignment.Center;
			btnOk.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			btnOk.Icon = (System.Drawing.Icon)resources.GetObject("Botao7.Image");
			btnOk.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
			((DevComponents.DotNetBar.BaseItem)btnOk).Name = "btnOk";
			((DevComponents.DotNetBar.BaseItem)btnOk).Text = "Confirmar";
			bsProfileComparison.DataSource = typeof(Jalvavel.Processes.Plm.Import.ImportManager.ProfileComparison);
			base.ButtonCloseEnabled = false;
			this.DoubleBuffered = true;
			((System.Windows.Forms.Control)(this)).ClientSize = new System.Drawing.Size(1460, 361);
			base.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
			((System.Windows.Forms.Control)(this)).MaximumSize = new System.Drawing.Size(1480, 1000);
			base.MinimumSize = new System.Drawing.Size(800, 400);
			((System.Windows.Forms.Control)(this)).Name = "FormProfileComparison";
			base.ShowInTaskbar = false;
			base.Sizable = true;
			((System.Windows.Forms.Form)(this)).StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			((System.Windows.Forms.Control)(this)).Controls.SetChildIndex(stateBar, 0);
			((System.Windows.Forms.Control)(this)).Controls.SetChildIndex(pnlPrincipal, 0);
			((System.ComponentModel.ISupportInitialize)(stateBar)).EndInit();
			((System.Windows.Forms.Control)(pnlPrincipal)).ResumeLayout(false);
			pnl_profile.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(dgvProfileComparison)).EndInit();
			pnlDatabase.ResumeLayout(false);
			pnlImport.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(bsProfileComparison)).EndInit();
			ResumeLayout(false);
		}
	}
}
