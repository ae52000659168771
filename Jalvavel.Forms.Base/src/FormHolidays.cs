/*
 * Lays out a holidays screen on top of FormStandard. A tab strip switches between two editable
 * grids, each bound to its own Holidays_Row BindingSource. An INIT tools entry offers fr-FR and
 * en-US as command parameters.
 */
using DevComponents.DotNetBar;
using ElnoRa;
using NormeLin.Base.Holidays;
using Jalvavel.Forms.Data;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Jalvavel.Forms.Base
{

	[DesignTimeVisible(false)]
	public class FormHolidays : FormStandard
	{

		private IContainer components;
		internal SpIntegerInput iiPreviewYear;
		private LabelX lblPreviewYear;
		internal BindingSource bankHolidaysViewBindingSource;
		internal SP_DataGridView spdgvHolidayBankHolidays;
		private PanelEx pnlTop;
		private PanelEx pnlBottom;
		internal TabStrip tsHolidays;
		internal TabItem tiHolidayBankHolidays;
		internal TabItem tiHolidayVacation;
		internal SP_DataGridView spdgvHolidayVacations;
		internal BindingSource vacationViewBindingSource;
		internal ButtonItem btnInitHolidays;
		internal ButtonItem btnFrancais;
		internal ButtonItem btnAnglais;

		public FormHolidays()
		{
			InitializeComponent();
		}

		private void TsBtnTools_Click(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// components owns both binding sources and tab items, so disposing it releases them before
		/// the base form.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The BeginInit and SuspendLayout calls at the top pair with EndInit and ResumeLayout at
		/// the end, so settings apply as one batch.
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
			DataGridViewCellStyle dataGridViewCellStyle = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(FormHolidays));
			bankHolidaysViewBindingSource = new BindingSource(components);
			spdgvHolidayBankHolidays = new SP_DataGridView();
			iiPreviewYear = new SpIntegerInput();
			lblPreviewYear = new LabelX();
			pnlBottom = new PanelEx();
			spdgvHolidayVacations = new SP_DataGridView();
			vacationViewBindingSource = new BindingSource(components);
			pnlTop = new PanelEx();
			tsHolidays = new TabStrip();
			tiHolidayBankHolidays = new TabItem(components);
			tiHolidayVacation = new TabItem(components);
			btnInitHolidays = new ButtonItem();
			btnFrancais = new ButtonItem();
			btnAnglais = new ButtonItem();
			((ISupportInitialize)tsButtonBar).BeginInit();
			pnlRecherche.SuspendLayout();
			pnlPrincipal.SuspendLayout();
			((ISupportInitialize)errorProviderForm).BeginInit();
			((ISupportInitialize)bankHolidaysViewBindingSource).BeginInit();
			((ISupportInitialize)spdgvHolidayBankHolidays).BeginInit();
			((ISupportInitialize)iiPreviewYear).BeginInit();
			pnlBottom.SuspendLayout();
			((ISupportInitialize)spdgvHolidayVacations).BeginInit();
			((ISupportInitialize)vacationViewBindingSource).BeginInit();
			pnlTop.SuspendLayout();
			SuspendLayout();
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
			pnlPrincipal.Controls.Add(pnlBottom);
			pnlPrincipal.Controls.Add(pnlTop);
			pnlPrincipal.Size = new Size(881, 404);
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
			lblCle0.Text = "BANK_HOLIDAYS_ALIAS";
			// 
			// tsBtnTools
			// 
			tsBtnTools.SubItems.AddRange(new BaseItem[] { btnInitHolidays });
			tsBtnTools.Click += new EventHandler(TsBtnTools_Click);
			// 
			// lblCle1
			// 
			lblCle1.BackgroundStyle.CornerType = eCornerType.Square;
			// 
			// dockSiteBottom
			// 
			dockSiteBottom.Location = new Point(0, 475);
			// 
			// dockSiteLeft
			// 
			dockSiteLeft.Size = new Size(0, 475);
			// 
			// dockSiteRight
			// 
			dockSiteRight.Size = new Size(0, 475);
			// 
			// toolBarDockSiteLeft
			// 
			toolBarDockSiteLeft.Size = new Size(0, 475);
			// 
			// toolBarDockSiteRight
			// 
			toolBarDockSiteRight.Size = new Size(0, 475);
			// 
			// toolBarDockSiteBottom
			// 
			toolBarDockSiteBottom.Location = new Point(0, 475);
			// 
			// ecCle0
			// 
			ecCle0.Champ = "ALI_LABEL";
			ecCle0.ChampCle = "ALI_COD";
			ecCle0.Table = "BANK_HOLIDAYS_ALIAS";
			ecCle0.Titre = "BANK_HOLIDAYS_ALIAS";
			// 
			// bankHolidaysViewBindingSource
			// 
			bankHolidaysViewBindingSource.AllowNew = true;
			bankHolidaysViewBindingSource.DataSource = typeof(Holidays_Row);
			// 
			// spdgvHolidayBankHolidays
			// 
			spdgvHolidayBankHolidays.AllowExpandButtons = false;
			spdgvHolidayBankHolidays.AllowUserToAddRows = true;
			spdgvHolidayBankHolidays.AllowUserToChangeEditGrid = true;
			spdgvHolidayBankHolidays.AllowUserToDeleteRows = true;
			spdgvHolidayBankHolidays.AllowUserToResizeColumns = true;
			spdgvHolidayBankHolidays.AllowUserToResizeRows = false;
			spdgvHolidayBankHolidays.AutoGenerateColumns = false;
			spdgvHolidayBankHolidays.BackgroundColor = SystemColors.AppWorkspace;
			spdgvHolidayBankHolidays.CanEditGrid = true;
			spdgvHolidayBankHolidays.CanShowToolBar = true;
			spdgvHolidayBankHolidays.ColumnHeaderVisible = true;
			spdgvHolidayBankHolidays.DataMember = "";
			spdgvHolidayBankHolidays.DataSource = bankHolidaysViewBindingSource;
			dataGridViewCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle.BackColor = SystemColors.Window;
			dataGridViewCellStyle.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
			dataGridViewCellStyle.ForeColor = SystemColors.WindowText;
			dataGridViewCellStyle.SelectionBackColor = SystemColors.Highlight;
			dataGridViewCellStyle.SelectionForeColor = SystemColors.WindowText;
			dataGridViewCellStyle.WrapMode = DataGridViewTriState.False;
			spdgvHolidayBankHolidays.DefaultCellStyle = dataGridViewCellStyle;
			spdgvHolidayBankHolidays.Dock = DockStyle.Left;
			spdgvHolidayBankHolidays.EditGrid = false;
			spdgvHolidayBankHolidays.EnableButtonNewInBar = true;
			spdgvHolidayBankHolidays.EnableButtonSupprInBar = true;
			spdgvHolidayBankHolidays.EnableWaitAnim = false;
			spdgvHolidayBankHolidays.GridColor = Color.FromArgb(208, 215, 229);
			spdgvHolidayBankHolidays.Location = new Point(693, 6);
			spdgvHolidayBankHolidays.Margin = new Padding(4);
			spdgvHolidayBankHolidays.MultiSelect = true;
			spdgvHolidayBankHolidays.Name = "spdgvHolidayBankHolidays";
			spdgvHolidayBankHolidays.RowHeadersVisible = true;
			spdgvHolidayBankHolidays.SaveConfig = false;
			spdgvHolidayBankHolidays.ShowColumnContextMenu = true;
			spdgvHolidayBankHolidays.ShowToolBar = true;
			spdgvHolidayBankHolidays.Size = new Size(687, 362);
			spdgvHolidayBankHolidays.SortString = null;
			spdgvHolidayBankHolidays.SupportFiltering = false;
			spdgvHolidayBankHolidays.TabIndex = 0;
			spdgvHolidayBankHolidays.VirtualMode = false;
			// 
			// iiPreviewYear
			// 
			iiPreviewYear.BackgroundStyle.Class = "DateTimeInputBackground";
			iiPreviewYear.BackgroundStyle.CornerType = eCornerType.Square;
			iiPreviewYear.ButtonFreeText.Shortcut = eShortcut.F2;
			iiPreviewYear.Location = new Point(519, 6);
			iiPreviewYear.Name = "iiPreviewYear";
			iiPreviewYear.ShowUpDown = true;
			iiPreviewYear.Size = new Size(80, 20);
			iiPreviewYear.TabIndex = 1;
			// 
			// lblPreviewYear
			// 
			lblPreviewYear.BackgroundStyle.CornerType = eCornerType.Square;
			lblPreviewYear.Location = new Point(345, 4);
			lblPreviewYear.Name = "lblPreviewYear";
			lblPreviewYear.Size = new Size(168, 23);
			lblPreviewYear.TabIndex = 2;
			lblPreviewYear.Text = "PREVIEW_YEAR";
			lblPreviewYear.TextAlignment = StringAlignment.Far;
			// 
			// pnlBottom
			// 
			pnlBottom.CanvasColor = SystemColors.Control;
			pnlBottom.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			pnlBottom.Controls.Add(spdgvHolidayBankHolidays);
			pnlBottom.Controls.Add(spdgvHolidayVacations);
			pnlBottom.DisabledBackColor = Color.Empty;
			pnlBottom.Dock = DockStyle.Fill;
			pnlBottom.Location = new Point(0, 30);
			pnlBottom.Name = "pnlBottom";
			pnlBottom.Padding = new Padding(6);
			pnlBottom.Size = new Size(881, 374);
			pnlBottom.Style.Alignment = StringAlignment.Center;
			pnlBottom.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			pnlBottom.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
			pnlBottom.Style.Border = eBorderType.SingleLine;
			pnlBottom.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			pnlBottom.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			pnlBottom.Style.GradientAngle = 90;
			pnlBottom.TabIndex = 3;
			// 
			// spdgvHolidayVacations
			// 
			spdgvHolidayVacations.AllowExpandButtons = false;
			spdgvHolidayVacations.AllowUserToAddRows = true;
			spdgvHolidayVacations.AllowUserToChangeEditGrid = true;
			spdgvHolidayVacations.AllowUserToDeleteRows = true;
			spdgvHolidayVacations.AllowUserToResizeColumns = true;
			spdgvHolidayVacations.AllowUserToResizeRows = false;
			spdgvHolidayVacations.AutoGenerateColumns = false;
			spdgvHolidayVacations.BackgroundColor = SystemColors.AppWorkspace;
			spdgvHolidayVacations.CanEditGrid = true;
			spdgvHolidayVacations.CanShowToolBar = true;
			spdgvHolidayVacations.ColumnHeaderVisible = true;
			spdgvHolidayVacations.DataMember = "";
			spdgvHolidayVacations.DataSource = vacationViewBindingSource;
			dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = SystemColors.Window;
			dataGridViewCellStyle2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
			dataGridViewCellStyle2.ForeColor = SystemColors.WindowText;
			dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = SystemColors.WindowText;
			dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
			spdgvHolidayVacations.DefaultCellStyle = dataGridViewCellStyle2;
			spdgvHolidayVacations.Dock = DockStyle.Left;
			spdgvHolidayVacations.EditGrid = false;
			spdgvHolidayVacations.EnableButtonNewInBar = true;
			spdgvHolidayVacations.EnableButtonSupprInBar = true;
			spdgvHolidayVacations.EnableWaitAnim = false;
			spdgvHolidayVacations.GridColor = Color.FromArgb(208, 215, 229);
			spdgvHolidayVacations.Location = new Point(6, 6);
			spdgvHolidayVacations.Margin = new Padding(4);
			spdgvHolidayVacations.MultiSelect = true;
			spdgvHolidayVacations.Name = "spdgvHolidayVacations";
			spdgvHolidayVacations.RowHeadersVisible = true;
			spdgvHolidayVacations.SaveConfig = false;
			spdgvHolidayVacations.ShowColumnContextMenu = true;
			spdgvHolidayVacations.ShowToolBar = true;
			spdgvHolidayVacations.Size = new Size(687, 362);
			spdgvHolidayVacations.SortString = null;
			spdgvHolidayVacations.SupportFiltering = false;
			spdgvHolidayVacations.TabIndex = 1;
			spdgvHolidayVacations.VirtualMode = false;
			// 
			// vacationViewBindingSource
			// 
			vacationViewBindingSource.AllowNew = true;
			vacationViewBindingSource.DataSource = typeof(Holidays_Row);
			// 
			// pnlTop
			// 
			pnlTop.CanvasColor = SystemColors.Control;
			pnlTop.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			pnlTop.Controls.Add(iiPreviewYear);
			pnlTop.Controls.Add(lblPreviewYear);
			pnlTop.Controls.Add(tsHolidays);
			pnlTop.DisabledBackColor = Color.Empty;
			pnlTop.Dock = DockStyle.Top;
			pnlTop.Location = new Point(0, 0);
			pnlTop.Name = "pnlTop";
			pnlTop.Padding = new Padding(6, 0, 0, 0);
			pnlTop.Size = new Size(881, 30);
			pnlTop.Style.Alignment = StringAlignment.Center;
			pnlTop.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			pnlTop.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
			pnlTop.Style.Border = eBorderType.SingleLine;
			pnlTop.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			pnlTop.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			pnlTop.Style.GradientAngle = 90;
			pnlTop.TabIndex = 4;
			// 
			// tsHolidays
			// 
			tsHolidays.AutoSelectAttachedControl = true;
			tsHolidays.BackgroundImageLayout = ImageLayout.None;
			tsHolidays.CanReorderTabs = true;
			tsHolidays.CloseButtonVisible = false;
			tsHolidays.ColorScheme.TabBackground = Color.Transparent;
			tsHolidays.ColorScheme.TabBackground2 = Color.Transparent;
			tsHolidays.ColorScheme.TabItemBackgroundColorBlend.AddRange(new BackgroundColorBlend[] { new BackgroundColorBlend(Color.FromArgb(215, 230, 249), 0F), new BackgroundColorBlend(Color.FromArgb(199, 220, 248), 0.45F), new BackgroundColorBlend(Color.FromArgb(179, 208, 245), 0.45F), new BackgroundColorBlend(Color.FromArgb(215, 229, 247), 1F) });
			tsHolidays.ColorScheme.TabItemHotBackgroundColorBlend.AddRange(new BackgroundColorBlend[] { new BackgroundColorBlend(Color.FromArgb(255, 253, 235), 0F), new BackgroundColorBlend(Color.FromArgb(255, 236, 168), 0.45F), new BackgroundColorBlend(Color.FromArgb(255, 218, 89), 0.45F), new BackgroundColorBlend(Color.FromArgb(255, 230, 141), 1F) });
			tsHolidays.ColorScheme.TabItemSelectedBackgroundColorBlend.AddRange(new BackgroundColorBlend[] { new BackgroundColorBlend(Color.White, 0F), new BackgroundColorBlend(Color.FromArgb(253, 253, 254), 0.45F), new BackgroundColorBlend(Color.FromArgb(253, 253, 254), 0.45F), new BackgroundColorBlend(Color.FromArgb(253, 253, 254), 1F) });
			tsHolidays.Cursor = Cursors.Default;
			tsHolidays.Dock = DockStyle.Bottom;
			tsHolidays.Location = new Point(6, 8);
			tsHolidays.Name = "tsHolidays";
			tsHolidays.SelectedTab = tiHolidayBankHolidays;
			tsHolidays.SelectedTabFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold);
			tsHolidays.Size = new Size(875, 22);
			tsHolidays.Style = eTabStripStyle.Office2007Document;
			tsHolidays.TabAlignment = eTabStripAlignment.Top;
			tsHolidays.TabIndex = 3;
			tsHolidays.TabLayoutType = eTabLayoutType.FixedWithNavigationBox;
			tsHolidays.Tabs.Add(tiHolidayBankHolidays);
			tsHolidays.Tabs.Add(tiHolidayVacation);
			// 
			// tiHolidayBankHolidays
			// 
			tiHolidayBankHolidays.AttachedControl = spdgvHolidayBankHolidays;
			tiHolidayBankHolidays.Name = "tiHolidayBankHolidays";
			tiHolidayBankHolidays.Text = "TI_HOLIDAY_BANK_HOLIDAYS";
			// 
			// tiHolidayVacation
			// 
			tiHolidayVacation.AttachedControl = spdgvHolidayVacations;
			tiHolidayVacation.Name = "tiHolidayVacation";
			tiHolidayVacation.Text = "TI_HOLIDAY_VACATION";
			// 
			// btnInitHolidays
			// 
			btnInitHolidays.Icon = ((Icon)resources.GetObject("btnInitHolidays.Icon"));
			btnInitHolidays.Name = "btnInitHolidays";
			btnInitHolidays.SubItems.AddRange(new BaseItem[] { btnFrancais, btnAnglais });
			btnInitHolidays.Text = "INIT";
			// 
			// btnFrancais
			// 
			btnFrancais.CommandParameter = "fr-FR";
			btnFrancais.Icon = ((Icon)resources.GetObject("btnFrancais.Icon"));
			btnFrancais.Name = "btnFrancais";
			btnFrancais.Text = "Français";
			// 
			// btnAnglais
			// 
			btnAnglais.CommandParameter = "en-US";
			btnAnglais.Icon = ((Icon)resources.GetObject("btnAnglais.Icon"));
			btnAnglais.Name = "btnAnglais";
			btnAnglais.Text = "English";
			// 
			// FormHolidays
			// 
			ActiveKey2 = false;
			HelpId = 138;
			LabelKey1 = "BANK_HOLIDAYS_ALIAS";
			Name = "FormHolidays";
			Size = new Size(881, 475);
			Titre = "FORM_HOLIDAYS";
			Controls.SetChildIndex(toolBarDockSiteBottom, 0);
			Controls.SetChildIndex(toolBarDockSiteTop, 0);
			Controls.SetChildIndex(toolBarDockSiteRight, 0);
			Controls.SetChildIndex(toolBarDockSiteLeft, 0);
			Controls.SetChildIndex(dockSiteRight, 0);
			Controls.SetChildIndex(dockSiteLeft, 0);
			Controls.SetChildIndex(dockSiteBottom, 0);
			Controls.SetChildIndex(dockSiteTop, 0);
			Controls.SetChildIndex(tsButtonBar, 0);
			Controls.SetChildIndex(pnlRecherche, 0);
			Controls.SetChildIndex(pnlPrincipal, 0);
			((ISupportInitialize)tsButtonBar).EndInit();
			pnlRecherche.ResumeLayout(false);
			pnlPrincipal.ResumeLayout(false);
			((ISupportInitialize)errorProviderForm).EndInit();
			((ISupportInitialize)bankHolidaysViewBindingSource).EndInit();
			((ISupportInitialize)spdgvHolidayBankHolidays).EndInit();
			((ISupportInitialize)iiPreviewYear).EndInit();
			pnlBottom.ResumeLayout(false);
			((ISupportInitialize)spdgvHolidayVacations).EndInit();
			((ISupportInitialize)vacationViewBindingSource).EndInit();
			pnlTop.ResumeLayout(false);
			ResumeLayout(false);
		}
	}
}
