/*
 * Builds a dialog with a grid filling a top panel and an Ok/Annuler button bar docked below. The
 * grid has no columns and AutoGenerateColumns is off, so columns must be added before binding
 * data.
 */
using System.Windows.Forms;

namespace Jalvavel.WorkshopAssistant.Forms
{
	public class FormSelectBreak : Jalvavel.Forms.Base.WA.WaFormBase
	{
		private System.ComponentModel.IContainer components;

		public DevComponents.DotNetBar.Bar barBtnAction;

		internal DevComponents.DotNetBar.PanelEx pnlTop;

		internal ElnoRa.SP_DataGridView dgvFeedbackBreak;

		public DevComponents.DotNetBar.ButtonItem btnOk;

		public DevComponents.DotNetBar.ButtonItem btnCancel;

		public FormSelectBreak()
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
		/// Layout is suspended and BeginInit called before any property is set, then resumed in
		/// matching order at the end, so the controls are laid out once rather than after each
		/// change.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(FormSelectBreak));
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
			barBtnAction = new DevComponents.DotNetBar.Bar();
			btnOk = new DevComponents.DotNetBar.ButtonItem();
			btnCancel = new DevComponents.DotNetBar.ButtonItem();
			pnlTop = new DevComponents.DotNetBar.PanelEx();
			dgvFeedbackBreak = new ElnoRa.SP_DataGridView();
			((System.ComponentModel.ISupportInitialize)(object)barBtnAction).BeginInit();
			((System.Windows.Forms.Control)(object)pnlTop).SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(object)dgvFeedbackBreak).BeginInit();
			((System.Windows.Forms.Control)(object)this).SuspendLayout();
			// 
			// barBtnAction
			// 
			barBtnAction.BarType = DevComponents.DotNetBar.eBarType.StatusBar;
			((System.Windows.Forms.Control)(object)barBtnAction).Dock = System.Windows.Forms.DockStyle.Bottom;
			((System.Windows.Forms.Control)(object)barBtnAction).Font = new System.Drawing.Font("Microsoft Sans Serif", 9f);
			barBtnAction.IsMaximized = false;
			barBtnAction.Items.AddRange(new DevComponents.DotNetBar.BaseItem[2] { btnOk, btnCancel });
			barBtnAction.ItemSpacing = 15;
			barBtnAction.Location = new System.Drawing.Point(0, 553);
			((System.Windows.Forms.Control)(object)barBtnAction).Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			barBtnAction.Name = "barBtnAction";
			barBtnAction.Size = new System.Drawing.Size(484, 44);
			barBtnAction.Stretch = true;
			barBtnAction.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			barBtnAction.TabIndex = 11;
			barBtnAction.TabStop = false;
			((System.Windows.Forms.Control)(object)barBtnAction).Text = "";
			// 
			// btnOk
			// 
			btnOk.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			btnOk.Icon = (System.Drawing.Icon)(object)componentResourceManager.GetObject("btnOk.Icon");
			((DevComponents.DotNetBar.BaseItem)(object)btnOk).ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
			((DevComponents.DotNetBar.BaseItem)(object)btnOk).Name = "btnOk";
			((DevComponents.DotNetBar.BaseItem)(object)btnOk).Text = "Ok";
			// 
			// btnCancel
			// 
			btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			btnCancel.Icon = (System.Drawing.Icon)(object)componentResourceManager.GetObject("btnCancel.Icon");
			((DevComponents.DotNetBar.BaseItem)(object)btnCancel).ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
			((DevComponents.DotNetBar.BaseItem)(object)btnCancel).Name = "btnCancel";
			((DevComponents.DotNetBar.BaseItem)(object)btnCancel).Text = "Annuler";
			// 
			// pnlTop
			// 
			pnlTop.CanvasColor = System.Drawing.SystemColors.Control;
			pnlTop.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			((System.Windows.Forms.Control)(object)pnlTop).Controls.Add((System.Windows.Forms.Control)(object)dgvFeedbackBreak);
			pnlTop.DisabledBackColor = System.Drawing.Color.Empty;
			((System.Windows.Forms.Control)(object)pnlTop).Dock = System.Windows.Forms.DockStyle.Top;
			((System.Windows.Forms.Control)(object)pnlTop).Location = new System.Drawing.Point(0, 0);
			((System.Windows.Forms.Control)(object)pnlTop).Name = "pnlTop";
			((System.Windows.Forms.Control)(object)pnlTop).Size = new System.Drawing.Size(484, 547);
			pnlTop.Style.Alignment = System.Drawing.StringAlignment.Center;
			pnlTop.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			pnlTop.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			pnlTop.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			pnlTop.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			pnlTop.Style.GradientAngle = 90;
			((System.Windows.Forms.Control)(object)pnlTop).TabIndex = 13;
			// 
			// dgvFeedbackBreak
			// 
			dgvFeedbackBreak.AllowExpandButtons = false;
			dgvFeedbackBreak.AllowUserToAddRows = false;
			dgvFeedbackBreak.AllowUserToChangeEditGrid = false;
			dgvFeedbackBreak.AllowUserToDeleteRows = false;
			dgvFeedbackBreak.AllowUserToResizeColumns = true;
			dgvFeedbackBreak.AllowUserToResizeRows = false;
			dgvFeedbackBreak.AutoGenerateColumns = false;
			dgvFeedbackBreak.BackgroundColor = System.Drawing.Color.White;
			dgvFeedbackBreak.CanEditGrid = true;
			dgvFeedbackBreak.CanShowToolBar = false;
			dgvFeedbackBreak.ColumnHeadersHeight = 32;
			dgvFeedbackBreak.ColumnHeaderVisible = true;
			dgvFeedbackBreak.DataMember = "";
			dgvFeedbackBreak.DataSource = null;
			dataGridViewCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle.BackColor = System.Drawing.Color.White;
			dataGridViewCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			dataGridViewCellStyle.ForeColor = System.Drawing.Color.Black;
			dataGridViewCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle.SelectionForeColor = System.Drawing.Color.Black;
			dataGridViewCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			dgvFeedbackBreak.DefaultCellStyle = dataGridViewCellStyle;
			((System.Windows.Forms.Control)(object)dgvFeedbackBreak).Dock = System.Windows.Forms.DockStyle.Fill;
			dgvFeedbackBreak.EditGrid = true;
			dgvFeedbackBreak.EnableButtonNewInBar = false;
			dgvFeedbackBreak.EnableButtonSupprInBar = false;
			dgvFeedbackBreak.EnableWaitAnim = false;
			dgvFeedbackBreak.GridColor = System.Drawing.Color.FromArgb(200, 200, 200);
			((System.Windows.Forms.Control)(object)dgvFeedbackBreak).Location = new System.Drawing.Point(0, 0);
			dgvFeedbackBreak.ManualConfigMode = false;
			((System.Windows.Forms.Control)(object)dgvFeedbackBreak).Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			dgvFeedbackBreak.MultiSelect = false;
			((System.Windows.Forms.Control)(object)dgvFeedbackBreak).Name = "dgvFeedbackBreak";
			dgvFeedbackBreak.OverridedParent = null;
			dgvFeedbackBreak.RowHeadersVisible = true;
			dgvFeedbackBreak.RowHeadersWidth = 32;
			dgvFeedbackBreak.RowTemplateHeight = 32;
			dgvFeedbackBreak.SaveConfig = false;
			dgvFeedbackBreak.ShowColumnContextMenu = true;
			dgvFeedbackBreak.ShowToolBar = true;
			((System.Windows.Forms.Control)(object)dgvFeedbackBreak).Size = new System.Drawing.Size(484, 547);
			dgvFeedbackBreak.SortString = null;
			dgvFeedbackBreak.StringAlphaNumeric = true;
			dgvFeedbackBreak.SupportFiltering = false;
			dgvFeedbackBreak.SupportMove = false;
			((System.Windows.Forms.Control)(object)dgvFeedbackBreak).TabIndex = 3;
			dgvFeedbackBreak.TradContext = 0;
			dgvFeedbackBreak.VirtualMode = false;
			// 
			// FormSelectBreak
			// 
			((System.Windows.Forms.Control)(object)this).AutoSize = true;
			((System.Windows.Forms.Form)(object)this).AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			((System.Windows.Forms.Form)(object)this).ClientSize = new System.Drawing.Size(484, 597);
			((System.Windows.Forms.Control)(object)this).Controls.Add((System.Windows.Forms.Control)(object)pnlTop);
			((System.Windows.Forms.Control)(object)this).Controls.Add((System.Windows.Forms.Control)(object)barBtnAction);
			this.DoubleBuffered = true;
			((System.Windows.Forms.Control)(object)this).Font = new System.Drawing.Font("Microsoft Sans Serif", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			base.HelpId = 213;
			((System.Windows.Forms.Form)(object)this).Icon = (System.Drawing.Icon)(object)componentResourceManager.GetObject("$this.Icon");
			((System.Windows.Forms.Form)(object)this).KeyPreview = true;
			((System.Windows.Forms.Form)(object)this).Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			((System.Windows.Forms.Control)(object)this).MinimumSize = new System.Drawing.Size(500, 500);
			((System.Windows.Forms.Control)(object)this).Name = "FormSelectBreak";
			base.Sizable = false;
			((System.Windows.Forms.Form)(object)this).StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			((System.Windows.Forms.Control)(object)this).Text = "";
			base.TitleText = "Feedback de casse";
			((System.ComponentModel.ISupportInitialize)(object)barBtnAction).EndInit();
			((System.Windows.Forms.Control)(object)pnlTop).ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(object)dgvFeedbackBreak).EndInit();
			((System.Windows.Forms.Control)(object)this).ResumeLayout(false);
		}
	}
}
