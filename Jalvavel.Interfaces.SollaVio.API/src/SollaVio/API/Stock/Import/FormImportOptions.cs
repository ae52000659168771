/*
 * A two-tab options dialog. The first tab hosts an API connection view. The second tab has
 * checkboxes bound through bsOptions to boolean ImportOptions properties, and each click writes
 * its value back at once. bsOptions starts out typed to ImportOptions, so the bindings carry
 * values only after a real object is assigned as its data source.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using ElnoRa.Graphics;
using Jalvavel.Forms.Data.Link;
using Jalvavel.Processes.Plm;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Jalvavel.Interfaces.SollaVio.API.Stock.Import
{
	public class FormImportOptions : FormBaseImportOptions
	{
		private IContainer components;

		internal ToolTip toolTipMgr;

		public BindingSource bsOptions;

		internal FsApiBaseOptionsView fsApiBaseOptionsView;

		private SuperTabControlPanel superTabControlPanel1;

		private SuperTabControlPanel superTabControlPanel2;

		/// <summary>
		/// Bound to UseFSDeliverableLengths, which also drives Enabled on both radio buttons, so
		/// unchecking it greys them out.
		/// </summary>
		internal CheckBoxX chkScribingKo;

		private CheckBoxX cbClearPLMDL;

		/// <summary>
		/// Has no Checked binding; it starts checked as the alternative to cbClearPLMDL.
		/// </summary>
		private CheckBoxX cbKeepPLMDL;

		internal SuperTabControl stcOptions;

		internal SuperTabItem stiCnx;

		internal SuperTabItem stiDelivLen;

		internal CheckBoxX cbShowHNWarning;

		private GroupPanel gpDelivLen;

		internal CheckBoxX cbDisplayWarningDeletNotSent;

		internal CheckBoxX cbSendBarPartPreviews;

		internal CheckBoxX cbSendInvtIdIfAvail;

		public FormImportOptions()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// components owns the tooltip and binding source, so disposing it releases both.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			bool flag = disposing;
			if (flag)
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
			this.components = new Container();
			this.toolTipMgr = new ToolTip(this.components);
			this.stcOptions = new SuperTabControl();
			this.stiCnx = new SuperTabItem();
			this.superTabControlPanel1 = new SuperTabControlPanel();
			this.fsApiBaseOptionsView = new FsApiBaseOptionsView();
			this.stiDelivLen = new SuperTabItem();
			this.superTabControlPanel2 = new SuperTabControlPanel();
			this.cbSendInvtIdIfAvail = new CheckBoxX();
			this.bsOptions = new BindingSource(this.components);
			this.cbSendBarPartPreviews = new CheckBoxX();
			this.cbDisplayWarningDeletNotSent = new CheckBoxX();
			this.cbShowHNWarning = new CheckBoxX();
			this.gpDelivLen = new GroupPanel();
			this.chkScribingKo = new CheckBoxX();
			this.cbClearPLMDL = new CheckBoxX();
			this.cbKeepPLMDL = new CheckBoxX();
			((ISupportInitialize)base.stateBar).BeginInit();
			base.pnlPrincipal.SuspendLayout();
			((ISupportInitialize)this.stcOptions).BeginInit();
			this.stcOptions.SuspendLayout();
			this.superTabControlPanel2.SuspendLayout();
			((ISupportInitialize)this.bsOptions).BeginInit();
			this.gpDelivLen.SuspendLayout();
			this.superTabControlPanel1.SuspendLayout();
			base.SuspendLayout();
			base.stateBar.Location = new Point(0, 286);
			base.stateBar.Size = new Size(551, 42);
			base.pnlPrincipal.AutoSize = true;
			base.pnlPrincipal.Controls.Add(this.stcOptions);
			base.pnlPrincipal.Size = new Size(551, 286);
			base.pnlPrincipal.Style.Alignment = StringAlignment.Center;
			base.pnlPrincipal.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			base.pnlPrincipal.Style.Border = eBorderType.SingleLine;
			base.pnlPrincipal.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			base.pnlPrincipal.Style.BorderSide = eBorderSide.Left | eBorderSide.Right | eBorderSide.Top;
			base.pnlPrincipal.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			base.pnlPrincipal.Style.GradientAngle = 90;
			this.stcOptions.BackColor = Color.FromArgb(255, 255, 255);
			BaseItem[] value = new BaseItem[2]
			{
			this.stcOptions.ControlBox.MenuBox,
			this.stcOptions.ControlBox.CloseBox
			};
			this.stcOptions.ControlBox.SubItems.AddRange(value);
			this.stcOptions.ControlBox.MenuBox.Name = "";
			this.stcOptions.ControlBox.CloseBox.Name = "";
			this.stcOptions.ControlBox.Name = "";
			this.stcOptions.Controls.Add(this.superTabControlPanel2);
			this.stcOptions.Controls.Add(this.superTabControlPanel1);
			this.stcOptions.Dock = DockStyle.Fill;
			this.stcOptions.ForeColor = Color.Black;
			this.stcOptions.Location = new Point(0, 0);
			this.stcOptions.Name = "stcOptions";
			this.stcOptions.ReorderTabsEnabled = true;
			this.stcOptions.SelectedTabFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold);
			this.stcOptions.SelectedTabIndex = 0;
			this.stcOptions.Size = new Size(551, 286);
			this.stcOptions.Tabs.AddRange(new BaseItem[2]
			{
			this.stiCnx,
			this.stiDelivLen
			});
			this.stcOptions.TabFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.stcOptions.TabIndex = 37;
			this.stcOptions.Text = "superTabControl1";
			this.stiCnx.AttachedControl = this.superTabControlPanel1;
			this.stiCnx.GlobalItem = false;
			this.stiCnx.Name = "stiCnx";
			this.stiCnx.Text = "Connexion";
			this.superTabControlPanel1.AutoSize = true;
			this.superTabControlPanel1.Controls.Add(this.fsApiBaseOptionsView);
			this.superTabControlPanel1.Dock = DockStyle.Fill;
			this.superTabControlPanel1.Location = new Point(0, 25);
			this.superTabControlPanel1.Name = "superTabControlPanel1";
			this.superTabControlPanel1.Size = new Size(551, 261);
			this.superTabControlPanel1.TabIndex = 1;
			this.superTabControlPanel1.TabItem = this.stiCnx;
			this.fsApiBaseOptionsView.AutoSize = true;
			this.fsApiBaseOptionsView.BackColor = Color.White;
			this.fsApiBaseOptionsView.Location = new Point(3, 3);
			this.fsApiBaseOptionsView.Name = "fsApiBaseOptionsView";
			this.fsApiBaseOptionsView.Size = new Size(539, 218);
			this.fsApiBaseOptionsView.TabIndex = 36;
			this.stiDelivLen.AttachedControl = this.superTabControlPanel2;
			this.stiDelivLen.GlobalItem = false;
			this.stiDelivLen.Name = "stiDelivLen";
			this.stiDelivLen.Text = "Parametres";
			this.superTabControlPanel2.AutoSize = true;
			this.superTabControlPanel2.Controls.Add(this.cbSendInvtIdIfAvail);
			this.superTabControlPanel2.Controls.Add(this.cbSendBarPartPreviews);
			this.superTabControlPanel2.Controls.Add(this.cbDisplayWarningDeletNotSent);
			this.superTabControlPanel2.Controls.Add(this.cbShowHNWarning);
			this.superTabControlPanel2.Controls.Add(this.gpDelivLen);
			this.superTabControlPanel2.Dock = DockStyle.Fill;
			this.superTabControlPanel2.Location = new Point(0, 25);
			this.superTabControlPanel2.Name = "superTabControlPanel2";
			this.superTabControlPanel2.Size = new Size(551, 261);
			this.superTabControlPanel2.TabIndex = 0;
			this.superTabControlPanel2.TabItem = this.stiDelivLen;
			this.cbSendInvtIdIfAvail.BackgroundStyle.CornerType = eCornerType.Square;
			this.cbSendInvtIdIfAvail.DataBindings.Add(new Binding("Checked", this.bsOptions, "SendInventoryIdIfAvailable", true, DataSourceUpdateMode.OnPropertyChanged));
			this.cbSendInvtIdIfAvail.Location = new Point(16, 227);
			this.cbSendInvtIdIfAvail.Name = "cbSendInvtIdIfAvail";
			this.cbSendInvtIdIfAvail.Size = new Size(397, 23);
			this.cbSendInvtIdIfAvail.Style = eDotNetBarStyle.StyleManagerControlled;
			this.cbSendInvtIdIfAvail.TabIndex = 21;
			this.cbSendInvtIdIfAvail.Text = "Transmettre ID inventaire si possible";
			this.bsOptions.DataSource = typeof(ImportOptions);
			this.cbSendBarPartPreviews.BackgroundStyle.CornerType = eCornerType.Square;
			this.cbSendBarPartPreviews.DataBindings.Add(new Binding("Checked", this.bsOptions, "SendBarPreviews", true, DataSourceUpdateMode.OnPropertyChanged));
			this.cbSendBarPartPreviews.Location = new Point(16, 198);
			this.cbSendBarPartPreviews.Name = "cbSendBarPartPreviews";
			this.cbSendBarPartPreviews.Size = new Size(397, 23);
			this.cbSendBarPartPreviews.Style = eDotNetBarStyle.StyleManagerControlled;
			this.cbSendBarPartPreviews.TabIndex = 20;
			this.cbSendBarPartPreviews.Text = "Transmettre apercus";
			this.cbDisplayWarningDeletNotSent.BackgroundStyle.CornerType = eCornerType.Square;
			this.cbDisplayWarningDeletNotSent.DataBindings.Add(new Binding("Checked", this.bsOptions, "WarningInsteadOfDelete", true, DataSourceUpdateMode.OnPropertyChanged));
			this.cbDisplayWarningDeletNotSent.Location = new Point(16, 169);
			this.cbDisplayWarningDeletNotSent.Name = "cbDisplayWarningDeletNotSent";
			this.cbDisplayWarningDeletNotSent.Size = new Size(397, 23);
			this.cbDisplayWarningDeletNotSent.Style = eDotNetBarStyle.StyleManagerControlled;
			this.cbDisplayWarningDeletNotSent.TabIndex = 19;
			this.cbDisplayWarningDeletNotSent.Text = "Affiche alerte suppressions non transmises";
			this.cbShowHNWarning.BackgroundStyle.CornerType = eCornerType.Square;
			this.cbShowHNWarning.DataBindings.Add(new Binding("Checked", this.bsOptions, "DisplayHeatNoWarning", true, DataSourceUpdateMode.OnPropertyChanged));
			this.cbShowHNWarning.Location = new Point(16, 140);
			this.cbShowHNWarning.Name = "cbShowHNWarning";
			this.cbShowHNWarning.Size = new Size(287, 23);
			this.cbShowHNWarning.Style = eDotNetBarStyle.StyleManagerControlled;
			this.cbShowHNWarning.TabIndex = 18;
			this.cbShowHNWarning.Text = "Affiche alerte coulée";
			this.gpDelivLen.BackColor = Color.FromArgb(255, 255, 255);
			this.gpDelivLen.CanvasColor = SystemColors.Control;
			this.gpDelivLen.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			this.gpDelivLen.Controls.Add(this.chkScribingKo);
			this.gpDelivLen.Controls.Add(this.cbClearPLMDL);
			this.gpDelivLen.Controls.Add(this.cbKeepPLMDL);
			this.gpDelivLen.DisabledBackColor = Color.Empty;
			this.gpDelivLen.DrawTitleBox = false;
			this.gpDelivLen.Location = new Point(12, 8);
			this.gpDelivLen.Name = "gpDelivLen";
			this.gpDelivLen.Size = new Size(291, 115);
			this.gpDelivLen.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
			this.gpDelivLen.Style.BackColorGradientAngle = 90;
			this.gpDelivLen.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
			this.gpDelivLen.Style.BorderBottom = eStyleBorderType.Solid;
			this.gpDelivLen.Style.BorderBottomWidth = 1;
			this.gpDelivLen.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
			this.gpDelivLen.Style.BorderLeft = eStyleBorderType.Solid;
			this.gpDelivLen.Style.BorderLeftWidth = 1;
			this.gpDelivLen.Style.BorderRight = eStyleBorderType.Solid;
			this.gpDelivLen.Style.BorderRightWidth = 1;
			this.gpDelivLen.Style.BorderTop = eStyleBorderType.Solid;
			this.gpDelivLen.Style.BorderTopWidth = 1;
			this.gpDelivLen.Style.CornerDiameter = 4;
			this.gpDelivLen.Style.CornerType = eCornerType.Square;
			this.gpDelivLen.Style.TextAlignment = eStyleTextAlignment.Center;
			this.gpDelivLen.Style.TextColorSchemePart = eColorSchemePart.PanelText;
			this.gpDelivLen.Style.TextLineAlignment = eStyleTextAlignment.Near;
			this.gpDelivLen.StyleMouseDown.CornerType = eCornerType.Square;
			this.gpDelivLen.StyleMouseOver.CornerType = eCornerType.Square;
			this.gpDelivLen.TabIndex = 17;
			this.gpDelivLen.Text = "Longueurs commerciales";
			this.chkScribingKo
				.BackgroundStyle.CornerType = eCornerType.Square;
			this.chkScribingKo
				.DataBindings.Add(new Binding("Checked", this.bsOptions, "UseFSDeliverableLengths", true, DataSourceUpdateMode.OnPropertyChanged));
			this.chkScribingKo.Location = new Point(3, 3);
			this.chkScribingKo.Name = "chkScribingKo";
			this.chkScribingKo.Size = new Size(157, 23);
			this.chkScribingKo.Style = eDotNetBarStyle.StyleManagerControlled;
			this.chkScribingKo.TabIndex = 14;
			this.chkScribingKo.Text = "Importer depuis SollaVio";
			this.cbClearPLMDL.BackgroundStyle.CornerType = eCornerType.Square;
			this.cbClearPLMDL.CheckBoxStyle = eCheckBoxStyle.RadioButton;
			this.cbClearPLMDL.DataBindings.Add(new Binding("Checked", this.bsOptions, "UseFSDeliverableLengthsOnly", true, DataSourceUpdateMode.OnPropertyChanged));
			this.cbClearPLMDL.DataBindings.Add(new Binding("Enabled", this.bsOptions, "UseFSDeliverableLengths", true, DataSourceUpdateMode.OnPropertyChanged));
			this.cbClearPLMDL.Location = new Point(43, 62);
			this.cbClearPLMDL.Name = "cbClearPLMDL";
			this.cbClearPLMDL.Size = new Size(325, 23);
			this.cbClearPLMDL.Style = eDotNetBarStyle.StyleManagerControlled;
			this.cbClearPLMDL.TabIndex = 16;
			this.cbClearPLMDL.Text = "Utiliser seulement longueurs FS";
			this.cbKeepPLMDL.BackgroundStyle.CornerType = eCornerType.Square;
			this.cbKeepPLMDL.Checked = true;
			this.cbKeepPLMDL.CheckState = CheckState.Checked;
			this.cbKeepPLMDL.CheckValue = "Y";
			this.cbKeepPLMDL.CheckBoxStyle = eCheckBoxStyle.RadioButton;
			this.cbKeepPLMDL.DataBindings.Add(new Binding("Enabled", this.bsOptions, "UseFSDeliverableLengths", true, DataSourceUpdateMode.OnPropertyChanged));
			this.cbKeepPLMDL.Location = new Point(43, 33);
			this.cbKeepPLMDL.Name = "cbKeepPLMDL";
			this.cbKeepPLMDL.Size = new Size(325, 23);
			this.cbKeepPLMDL.Style = eDotNetBarStyle.StyleManagerControlled;
			this.cbKeepPLMDL.TabIndex = 15;
			this.cbKeepPLMDL.Text = "Utiliser aussi longueurs SP.PLM";
			base.AutoSize = true;
			base.ClientSize = new Size(551, 328);
			base.HelpId = 165;
			base.Name = "FormImportOptions";
			base.ShowInTaskbar = false;
			base.StartPosition = FormStartPosition.CenterParent;
			base.Controls.SetChildIndex(base.stateBar, 0);
			base.Controls.SetChildIndex(base.pnlPrincipal, 0);
			((ISupportInitialize)base.stateBar).EndInit();
			base.pnlPrincipal.ResumeLayout(false);
			((ISupportInitialize)this.stcOptions).EndInit();
			this.stcOptions.ResumeLayout(false);
			this.stcOptions.PerformLayout();
			this.superTabControlPanel2.ResumeLayout(false);
			((ISupportInitialize)this.bsOptions).EndInit();
			this.gpDelivLen.ResumeLayout(false);
			this.superTabControlPanel1.ResumeLayout(false);
			this.superTabControlPanel1.PerformLayout();
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
