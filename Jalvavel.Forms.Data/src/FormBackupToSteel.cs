/*
 * Builds a backup dialog on top of FormBaseDialog: InitializeComponent creates the controls, puts
 * them on the inherited pnlPrincipal, and puts btnOk and btnCancel on the inherited stateBar. The
 * upper area has folder and file name boxes, three checkboxes that start checked, and tvData under
 * a toolbar with select-all, deselect-all and search. The lower panel stacks an options row, a
 * radio panel, a search toolbar and tvBackupLight from the top down. All names and texts come from
 * ck.bhx calls.
 */
using ValvoNia.Base;
using ValvoNia.UI;
using Jalvavel.Forms;

namespace Jalvavel.Forms.Data
{
	public class FormBackupToSteel : FormBaseDialog
	{
		/// <summary>
		/// Owns errorProviderForm and ilState, so Dispose releases them with the form.
		/// </summary>
		private System.ComponentModel.IContainer components;

		protected internal ElnoRa.ErrorProvider errorProviderForm;

		internal ElnoRa.SPTextBox tbBackupFolder;

		internal DevComponents.DotNetBar.LabelX labelX1;

		internal ElnoRa.SPTextBox tbBackupFilename;

		internal DevComponents.DotNetBar.LabelX labelX2;

		internal DevComponents.DotNetBar.ButtonItem btnOk;

		internal DevComponents.DotNetBar.ButtonItem btnCancel;

		internal DevComponents.DotNetBar.Controls.CheckBoxX chkBackupMet;

		private DevComponents.AdvTree.NodeConnector nodeConnector1;

		private DevComponents.DotNetBar.ElementStyle elementStyle1;

		internal DevComponents.DotNetBar.ButtonX btnSelectNesting;

		internal ElnoRa.SpTreeView tvData;

		internal System.Windows.Forms.ImageList ilState;

		internal DevComponents.DotNetBar.Controls.CheckBoxX chkFtp;

		internal DevComponents.DotNetBar.PanelEx panelEx1;

		private DevComponents.DotNetBar.Bar bar1;

		private DevComponents.DotNetBar.ItemContainer itemContainer1;

		internal DevComponents.DotNetBar.ButtonItem btnSelectAll;

		internal DevComponents.DotNetBar.ButtonItem btnDeselectAll;

		private DevComponents.DotNetBar.LabelItem labelItem1;

		internal DevComponents.DotNetBar.TextBoxItem tbSearch;

		internal DevComponents.DotNetBar.Controls.CheckBoxX chkFilestream;

		internal DevComponents.DotNetBar.ButtonX btnSelectProjectAndFabjob;

		internal DevComponents.DotNetBar.Controls.CheckBoxX cbPartial;

		internal DevComponents.DotNetBar.PanelEx panelEx2;

		internal ElnoRa.SpTreeView tvBackupLight;

		private DevComponents.AdvTree.NodeConnector nodeConnector2;

		private DevComponents.DotNetBar.ElementStyle elementStyle2;

		private DevComponents.DotNetBar.Bar bar2;

		private DevComponents.DotNetBar.ItemContainer itemContainer2;

		internal DevComponents.DotNetBar.ButtonItem btnDeselectAllBackupLight;

		private DevComponents.DotNetBar.LabelItem labelItem2;

		internal DevComponents.DotNetBar.TextBoxItem tbSearchBackupLight;

		internal DevComponents.DotNetBar.CheckBoxItem rdFabjob;

		internal DevComponents.DotNetBar.CheckBoxItem rdProject;

		internal DevComponents.DotNetBar.Controls.CheckBoxX cbFabjob;

		internal DevComponents.DotNetBar.Controls.CheckBoxX cbProject;

		/// <summary>
		/// Holds cbProject and cbFabjob as radio-style boxes; it starts with Value 1 and cbFabjob
		/// checked.
		/// </summary>
		internal ElnoRa.RadioButtonPanel rdBackupLight;

		internal DevComponents.DotNetBar.Controls.CheckBoxX cbFeedback;

		internal DevComponents.DotNetBar.PanelEx pnlOptions;

		internal DevComponents.DotNetBar.Controls.CheckBoxX cbOnlyLocal;

		public FormBackupToSteel()
		{
			// Every control field stays null until this call returns.
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			// When disposing is false, the container is not touched and only the base runs.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(FormBackupToSteel));
			errorProviderForm = new ElnoRa.ErrorProvider(components);
			tbBackupFolder = new ElnoRa.SPTextBox();
			labelX1 = new DevComponents.DotNetBar.LabelX();
			labelX2 = new DevComponents.DotNetBar.LabelX();
			tbBackupFilename = new ElnoRa.SPTextBox();
			btnOk = new DevComponents.DotNetBar.ButtonItem();
			btnCancel = new DevComponents.DotNetBar.ButtonItem();
			chkBackupMet = new DevComponents.DotNetBar.Controls.CheckBoxX();
			btnSelectNesting = new DevComponents.DotNetBar.ButtonX();
			tvData = new ElnoRa.SpTreeView();
			nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
			elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
			ilState = new System.Windows.Forms.ImageList(components);
			chkFtp = new DevComponents.DotNetBar.Controls.CheckBoxX();
			panelEx1 = new DevComponents.DotNetBar.PanelEx();
			bar1 = new DevComponents.DotNetBar.Bar();
			itemContainer1 = new DevComponents.DotNetBar.ItemContainer();
			btnSelectAll = new DevComponents.DotNetBar.ButtonItem();
			btnDeselectAll = new DevComponents.DotNetBar.ButtonItem();
			labelItem1 = new DevComponents.DotNetBar.LabelItem();
			tbSearch = new DevComponents.DotNetBar.TextBoxItem();
			chkFilestream = new DevComponents.DotNetBar.Controls.CheckBoxX();
			cbPartial = new DevComponents.DotNetBar.Controls.CheckBoxX();
			btnSelectProjectAndFabjob = new DevComponents.DotNetBar.ButtonX();
			panelEx2 = new DevComponents.DotNetBar.PanelEx();
			tvBackupLight = new ElnoRa.SpTreeView();
			nodeConnector2 = new DevComponents.AdvTree.NodeConnector();
			elementStyle2 = new DevComponents.DotNetBar.ElementStyle();
			bar2 = new DevComponents.DotNetBar.Bar();
			itemContainer2 = new DevComponents.DotNetBar.ItemContainer();
			btnDeselectAllBackupLight = new DevComponents.DotNetBar.ButtonItem();
			labelItem2 = new DevComponents.DotNetBar.LabelItem();
			tbSearchBackupLight = new DevComponents.DotNetBar.TextBoxItem();
			rdBackupLight = new ElnoRa.RadioButtonPanel();
			cbFabjob = new DevComponents.DotNetBar.Controls.CheckBoxX();
			cbProject = new DevComponents.DotNetBar.Controls.CheckBoxX();
			pnlOptions = new DevComponents.DotNetBar.PanelEx();
			cbOnlyLocal = new DevComponents.DotNetBar.Controls.CheckBoxX();
			cbFeedback = new DevComponents.DotNetBar.Controls.CheckBoxX();
			rdFabjob = new DevComponents.DotNetBar.CheckBoxItem();
			rdProject = new DevComponents.DotNetBar.CheckBoxItem();
			((System.ComponentModel.ISupportInitialize)stateBar).BeginInit();
			pnlPrincipal.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)errorProviderForm).BeginInit();
			((System.ComponentModel.ISupportInitialize)tvData).BeginInit();
			panelEx1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)bar1).BeginInit();
			panelEx2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)tvBackupLight).BeginInit();
			((System.ComponentModel.ISupportInitialize)bar2).BeginInit();
			rdBackupLight.SuspendLayout();
			pnlOptions.SuspendLayout();
			SuspendLayout();
			// 
			// stateBar
			// 
			stateBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[2] { btnOk, btnCancel });
			stateBar.Location = new System.Drawing.Point(0, 687);
			stateBar.Size = new System.Drawing.Size(363, 42);
			// 
			// pnlPrincipal
			// 
			pnlPrincipal.Controls.Add(panelEx2);
			pnlPrincipal.Controls.Add(btnSelectProjectAndFabjob);
			pnlPrincipal.Controls.Add(cbPartial);
			pnlPrincipal.Controls.Add(chkFilestream);
			pnlPrincipal.Controls.Add(panelEx1);
			pnlPrincipal.Controls.Add(chkFtp);
			pnlPrincipal.Controls.Add(btnSelectNesting);
			pnlPrincipal.Controls.Add(chkBackupMet);
			pnlPrincipal.Controls.Add(tbBackupFolder);
			pnlPrincipal.Controls.Add(labelX1);
			pnlPrincipal.Controls.Add(tbBackupFilename);
			pnlPrincipal.Controls.Add(labelX2);
			pnlPrincipal.Size = new System.Drawing.Size(363, 687);
			pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
			pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Top;
			pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			pnlPrincipal.Style.GradientAngle = 90;
			// 
			// errorProviderForm
			// 
			errorProviderForm.ContainerControl = this;
			// 
			// tbBackupFolder
			// 
			tbBackupFolder.Border.Class = ck.bhx(33361);
			tbBackupFolder.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			tbBackupFolder.DisabledBackColor = System.Drawing.Color.White;
			tbBackupFolder.FocusHighlightColor = System.Drawing.SystemColors.Window;
			tbBackupFolder.FocusHighlightEnabled = true;
			tbBackupFolder.Font = new System.Drawing.Font(ck.bhx(33471), 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
			tbBackupFolder.Location = new System.Drawing.Point(20, 35);
			tbBackupFolder.Name = ck.bhx(38738);
			tbBackupFolder.Size = new System.Drawing.Size(310, 20);
			tbBackupFolder.TabIndex = 0;
			tbBackupFolder.TabStop = false;
			// 
			// labelX1
			// 
			labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			labelX1.Location = new System.Drawing.Point(20, 10);
			labelX1.Name = ck.bhx(38874);
			labelX1.Size = new System.Drawing.Size(124, 20);
			labelX1.TabIndex = 0;
			labelX1.Text = ck.bhx(38590);
			// 
			// labelX2
			// 
			labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			labelX2.Location = new System.Drawing.Point(20, 60);
			labelX2.Name = ck.bhx(38596);
			labelX2.Size = new System.Drawing.Size(200, 20);
			labelX2.TabIndex = 2;
			labelX2.Text = ck.bhx(33281);
			// 
			// tbBackupFilename
			// 
			tbBackupFilename.Border.Class = ck.bhx(33361);
			tbBackupFilename.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			tbBackupFilename.DisabledBackColor = System.Drawing.Color.White;
			tbBackupFilename.FocusHighlightColor = System.Drawing.SystemColors.Window;
			tbBackupFilename.FocusHighlightEnabled = true;
			tbBackupFilename.Font = new System.Drawing.Font(ck.bhx(33471), 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
			tbBackupFilename.Location = new System.Drawing.Point(20, 85);
			tbBackupFilename.Name = ck.bhx(33480);
			tbBackupFilename.Size = new System.Drawing.Size(310, 20);
			tbBackupFilename.TabIndex = 1;
			// 
			// btnOk
			// 
			btnOk.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			btnOk.Icon = (System.Drawing.Icon)componentResourceManager.GetObject(ck.bhx(33497));
			btnOk.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
			btnOk.Name = ck.bhx(33533);
			btnOk.Text = ck.bhx(33034);
			// 
			// btnCancel
			// 
			btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			btnCancel.Icon = (System.Drawing.Icon)componentResourceManager.GetObject(ck.bhx(33033));
			btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
			btnCancel.Name = ck.bhx(33048);
			btnCancel.Text = ck.bhx(41704);
			// 
			// chkBackupMet
			// 
			chkBackupMet.AutoSize = true;
			chkBackupMet.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			chkBackupMet.Checked = true;
			chkBackupMet.CheckState = System.Windows.Forms.CheckState.Checked;
			chkBackupMet.CheckValue = ck.bhx(35046);
			chkBackupMet.Location = new System.Drawing.Point(20, 157);
			chkBackupMet.Name = ck.bhx(41713);
			chkBackupMet.Size = new System.Drawing.Size(82, 15);
			chkBackupMet.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			chkBackupMet.TabIndex = 4;
			chkBackupMet.Text = ck.bhx(41429);
			// 
			// btnSelectNesting
			// 
			btnSelectNesting.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			btnSelectNesting.AutoCheckOnClick = true;
			btnSelectNesting.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			btnSelectNesting.FocusCuesEnabled = false;
			btnSelectNesting.Location = new System.Drawing.Point(322, 157);
			btnSelectNesting.Name = ck.bhx(41466);
			btnSelectNesting.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlN);
			btnSelectNesting.ShowSubItems = false;
			btnSelectNesting.Size = new System.Drawing.Size(22, 24);
			btnSelectNesting.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			btnSelectNesting.Symbol = ck.bhx(33104);
			btnSelectNesting.SymbolSet = DevComponents.DotNetBar.eSymbolSet.Material;
			btnSelectNesting.SymbolSize = 12f;
			btnSelectNesting.TabIndex = 10;
			btnSelectNesting.TabStop = false;
			btnSelectNesting.Tooltip = ck.bhx(33130);
			// 
			// tvData
			// 
			tvData.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
			tvData.BackgroundStyle.BackColor = System.Drawing.SystemColors.Window;
			tvData.BackgroundStyle.BackColor2 = System.Drawing.SystemColors.Window;
			tvData.BackgroundStyle.Class = ck.bhx(43550);
			tvData.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			tvData.Dock = System.Windows.Forms.DockStyle.Fill;
			tvData.DragDropEnabled = false;
			tvData.EnableMassageOverlay = false;
			tvData.EnableWaitAnim = false;
			tvData.ExpandLineColor = System.Drawing.Color.Black;
			tvData.ExpandNodeOnDoubleClick = true;
			tvData.LicenseKey = ck.bhx(41482);
			tvData.Location = new System.Drawing.Point(0, 27);
			tvData.Menu = null;
			tvData.MessageOverlay = "";
			tvData.Name = ck.bhx(33737);
			tvData.NodesConnector = nodeConnector1;
			tvData.NodeStyle = elementStyle1;
			tvData.PathSeparator = ck.bhx(33750);
			tvData.Size = new System.Drawing.Size(324, 148);
			tvData.Styles.Add(elementStyle1);
			tvData.SuspendExpandChanging = false;
			tvData.TabIndex = 0;
			tvData.Text = ck.bhx(33748);
			tvData.UnfocusedSelectedNodeTextcolor = null;
			// 
			// nodeConnector1
			// 
			nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
			// 
			// elementStyle1
			// 
			elementStyle1.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			elementStyle1.Name = ck.bhx(33773);
			elementStyle1.TextColor = System.Drawing.SystemColors.ControlText;
			// 
			// ilState
			// 
			ilState.ImageStream = (System.Windows.Forms.ImageListStreamer)componentResourceManager.GetObject(ck.bhx(33791));
			ilState.TransparentColor = System.Drawing.Color.Transparent;
			ilState.Images.SetKeyName(0, ck.bhx(33291));
			ilState.Images.SetKeyName(1, ck.bhx(35030));
			// 
			// chkFtp
			// 
			chkFtp.AutoSize = true;
			chkFtp.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			chkFtp.Checked = true;
			chkFtp.CheckState = System.Windows.Forms.CheckState.Checked;
			chkFtp.CheckValue = ck.bhx(35046);
			chkFtp.Location = new System.Drawing.Point(20, 113);
			chkFtp.Name = ck.bhx(35044);
			chkFtp.Size = new System.Drawing.Size(43, 15);
			chkFtp.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			chkFtp.TabIndex = 2;
			chkFtp.Text = ck.bhx(35071);
			// 
			// panelEx1
			// 
			panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
			panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			panelEx1.Controls.Add(tvData);
			panelEx1.Controls.Add(bar1);
			panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
			panelEx1.Location = new System.Drawing.Point(20, 180);
			panelEx1.Name = ck.bhx(35067);
			panelEx1.Size = new System.Drawing.Size(324, 175);
			panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
			panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			panelEx1.Style.GradientAngle = 90;
			panelEx1.TabIndex = 6;
			// 
			// bar1
			// 
			bar1.AntiAlias = true;
			bar1.BackColor = System.Drawing.Color.Transparent;
			bar1.Dock = System.Windows.Forms.DockStyle.Top;
			bar1.Font = new System.Drawing.Font(ck.bhx(33056), 9f);
			bar1.IsMaximized = false;
			bar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[3] { itemContainer1, labelItem1, tbSearch });
			bar1.Location = new System.Drawing.Point(0, 0);
			bar1.Name = ck.bhx(35056);
			bar1.RoundCorners = false;
			bar1.Size = new System.Drawing.Size(324, 27);
			bar1.Stretch = true;
			bar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			bar1.TabIndex = 12;
			bar1.TabStop = false;
			// 
			// itemContainer1
			// 
			itemContainer1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			itemContainer1.BeginGroup = true;
			itemContainer1.Name = ck.bhx(43676);
			itemContainer1.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[2] { btnSelectAll, btnDeselectAll });
			itemContainer1.TitleMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			itemContainer1.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// btnSelectAll
			// 
			btnSelectAll.Icon = (System.Drawing.Icon)componentResourceManager.GetObject(ck.bhx(43693));
			btnSelectAll.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
			btnSelectAll.Name = ck.bhx(43707);
			btnSelectAll.Tooltip = ck.bhx(43724);
			// 
			// btnDeselectAll
			// 
			btnDeselectAll.Icon = (System.Drawing.Icon)componentResourceManager.GetObject(ck.bhx(43714));
			btnDeselectAll.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
			btnDeselectAll.Name = ck.bhx(43758);
			btnDeselectAll.Tooltip = ck.bhx(40221);
			// 
			// labelItem1
			// 
			labelItem1.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
			labelItem1.Name = ck.bhx(43745);
			labelItem1.Text = ck.bhx(40257);
			// 
			// tbSearch
			// 
			tbSearch.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
			tbSearch.MaxLength = 30;
			tbSearch.Name = ck.bhx(39500);
			tbSearch.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			tbSearch.TextBoxWidth = 128;
			tbSearch.WatermarkColor = System.Drawing.SystemColors.GrayText;
			// 
			// chkFilestream
			// 
			chkFilestream.AutoSize = true;
			chkFilestream.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			chkFilestream.Checked = true;
			chkFilestream.CheckState = System.Windows.Forms.CheckState.Checked;
			chkFilestream.CheckValue = ck.bhx(35046);
			chkFilestream.Location = new System.Drawing.Point(20, 135);
			chkFilestream.Name = ck.bhx(41849);
			chkFilestream.Size = new System.Drawing.Size(78, 15);
			chkFilestream.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			chkFilestream.TabIndex = 3;
			chkFilestream.Text = ck.bhx(41902);
			// 
			// cbPartial
			// 
			cbPartial.AutoSize = true;
			cbPartial.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			cbPartial.Location = new System.Drawing.Point(20, 359);
			cbPartial.Name = ck.bhx(41916);
			cbPartial.Size = new System.Drawing.Size(54, 15);
			cbPartial.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			cbPartial.TabIndex = 7;
			cbPartial.Text = ck.bhx(33074);
			// 
			// btnSelectProjectAndFabjob
			// 
			btnSelectProjectAndFabjob.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			btnSelectProjectAndFabjob.AutoCheckOnClick = true;
			btnSelectProjectAndFabjob.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			btnSelectProjectAndFabjob.FocusCuesEnabled = false;
			btnSelectProjectAndFabjob.Location = new System.Drawing.Point(322, 368);
			btnSelectProjectAndFabjob.Name = ck.bhx(33098);
			btnSelectProjectAndFabjob.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlN);
			btnSelectProjectAndFabjob.ShowSubItems = false;
			btnSelectProjectAndFabjob.Size = new System.Drawing.Size(22, 24);
			btnSelectProjectAndFabjob.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			btnSelectProjectAndFabjob.Symbol = ck.bhx(33104);
			btnSelectProjectAndFabjob.SymbolSet = DevComponents.DotNetBar.eSymbolSet.Material;
			btnSelectProjectAndFabjob.SymbolSize = 12f;
			btnSelectProjectAndFabjob.TabIndex = 22;
			btnSelectProjectAndFabjob.TabStop = false;
			btnSelectProjectAndFabjob.Tooltip = ck.bhx(33130);
			// 
			// panelEx2
			// 
			panelEx2.CanvasColor = System.Drawing.SystemColors.Control;
			panelEx2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			panelEx2.Controls.Add(tvBackupLight);
			panelEx2.Controls.Add(bar2);
			panelEx2.Controls.Add(rdBackupLight);
			panelEx2.Controls.Add(pnlOptions);
			panelEx2.DisabledBackColor = System.Drawing.Color.Empty;
			panelEx2.Location = new System.Drawing.Point(20, 392);
			panelEx2.Name = ck.bhx(44492);
			panelEx2.Size = new System.Drawing.Size(324, 289);
			panelEx2.Style.Alignment = System.Drawing.StringAlignment.Center;
			panelEx2.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			panelEx2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			panelEx2.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			panelEx2.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			panelEx2.Style.GradientAngle = 90;
			panelEx2.TabIndex = 11;
			// 
			// tvBackupLight
			// 
			tvBackupLight.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
			tvBackupLight.BackgroundStyle.BackColor = System.Drawing.SystemColors.Window;
			tvBackupLight.BackgroundStyle.BackColor2 = System.Drawing.SystemColors.Window;
			tvBackupLight.BackgroundStyle.Class = ck.bhx(43550);
			tvBackupLight.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			tvBackupLight.Dock = System.Windows.Forms.DockStyle.Fill;
			tvBackupLight.DragDropEnabled = false;
			tvBackupLight.EnableMassageOverlay = false;
			tvBackupLight.EnableWaitAnim = false;
			tvBackupLight.ExpandLineColor = System.Drawing.Color.Black;
			tvBackupLight.ExpandNodeOnDoubleClick = true;
			tvBackupLight.LicenseKey = ck.bhx(41482);
			tvBackupLight.Location = new System.Drawing.Point(0, 77);
			tvBackupLight.Menu = null;
			tvBackupLight.MessageOverlay = "";
			tvBackupLight.Name = ck.bhx(41646);
			tvBackupLight.NodesConnector = nodeConnector2;
			tvBackupLight.NodeStyle = elementStyle2;
			tvBackupLight.PathSeparator = ck.bhx(33750);
			tvBackupLight.Size = new System.Drawing.Size(324, 212);
			tvBackupLight.Styles.Add(elementStyle2);
			tvBackupLight.SuspendExpandChanging = false;
			tvBackupLight.TabIndex = 0;
			tvBackupLight.Text = ck.bhx(33748);
			tvBackupLight.UnfocusedSelectedNodeTextcolor = null;
			// 
			// nodeConnector2
			// 
			nodeConnector2.LineColor = System.Drawing.SystemColors.ControlText;
			// 
			// elementStyle2
			// 
			elementStyle2.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			elementStyle2.Name = ck.bhx(33070);
			elementStyle2.TextColor = System.Drawing.SystemColors.ControlText;
			// 
			// bar2
			// 
			bar2.AntiAlias = true;
			bar2.BackColor = System.Drawing.Color.Transparent;
			bar2.Dock = System.Windows.Forms.DockStyle.Top;
			bar2.Font = new System.Drawing.Font(ck.bhx(33056), 9f);
			bar2.IsMaximized = false;
			bar2.Items.AddRange(new DevComponents.DotNetBar.BaseItem[3] { itemContainer2, labelItem2, tbSearchBackupLight });
			bar2.Location = new System.Drawing.Point(0, 50);
			bar2.Name = ck.bhx(33081);
			bar2.RoundCorners = false;
			bar2.Size = new System.Drawing.Size(324, 27);
			bar2.Stretch = true;
			bar2.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			bar2.TabIndex = 13;
			bar2.TabStop = false;
			// 
			// itemContainer2
			// 
			itemContainer2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			itemContainer2.BeginGroup = true;
			itemContainer2.Name = ck.bhx(36884);
			itemContainer2.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[1] { btnDeselectAllBackupLight });
			itemContainer2.TitleMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			itemContainer2.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// btnDeselectAllBackupLight
			// 
			btnDeselectAllBackupLight.Icon = (System.Drawing.Icon)componentResourceManager.GetObject(ck.bhx(36922));
			btnDeselectAllBackupLight.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
			btnDeselectAllBackupLight.Name = ck.bhx(40672);
			btnDeselectAllBackupLight.Tooltip = ck.bhx(40221);
			// 
			// labelItem2
			// 
			labelItem2.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
			labelItem2.Name = ck.bhx(40271);
			labelItem2.Text = ck.bhx(40257);
			// 
			// tbSearchBackupLight
			// 
			tbSearchBackupLight.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
			tbSearchBackupLight.MaxLength = 30;
			tbSearchBackupLight.Name = ck.bhx(39426);
			tbSearchBackupLight.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			tbSearchBackupLight.TextBoxWidth = 128;
			tbSearchBackupLight.WatermarkColor = System.Drawing.SystemColors.GrayText;
			// 
			// rdBackupLight
			// 
			rdBackupLight.BackColor = System.Drawing.Color.White;
			rdBackupLight.CanvasColor = System.Drawing.SystemColors.Control;
			rdBackupLight.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			rdBackupLight.Controls.Add(cbFabjob);
			rdBackupLight.Controls.Add(cbProject);
			rdBackupLight.DisabledBackColor = System.Drawing.Color.Empty;
			rdBackupLight.Dock = System.Windows.Forms.DockStyle.Top;
			rdBackupLight.Location = new System.Drawing.Point(0, 23);
			rdBackupLight.Name = ck.bhx(41962);
			rdBackupLight.Size = new System.Drawing.Size(324, 27);
			rdBackupLight.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			rdBackupLight.Style.BackColorGradientAngle = 90;
			rdBackupLight.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			rdBackupLight.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			rdBackupLight.Style.BorderBottomWidth = 1;
			rdBackupLight.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			rdBackupLight.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			rdBackupLight.Style.BorderLeftWidth = 1;
			rdBackupLight.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			rdBackupLight.Style.BorderRightWidth = 1;
			rdBackupLight.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			rdBackupLight.Style.BorderTopWidth = 1;
			rdBackupLight.Style.CornerDiameter = 4;
			rdBackupLight.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			rdBackupLight.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
			rdBackupLight.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			rdBackupLight.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			rdBackupLight.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			rdBackupLight.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			rdBackupLight.TabIndex = 26;
			rdBackupLight.Value = 1;
			rdBackupLight.ValueObject = 1;
			// 
			// cbFabjob
			// 
			cbFabjob.BackColor = System.Drawing.Color.Transparent;
			cbFabjob.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			cbFabjob.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
			cbFabjob.Checked = true;
			cbFabjob.CheckState = System.Windows.Forms.CheckState.Checked;
			cbFabjob.CheckValue = ck.bhx(35046);
			cbFabjob.Location = new System.Drawing.Point(151, 3);
			cbFabjob.Name = ck.bhx(39461);
			cbFabjob.Size = new System.Drawing.Size(164, 15);
			cbFabjob.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			cbFabjob.TabIndex = 1;
			cbFabjob.Text = ck.bhx(38632);
			// 
			// cbProject
			// 
			cbProject.BackColor = System.Drawing.Color.Transparent;
			cbProject.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			cbProject.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
			cbProject.Location = new System.Drawing.Point(4, 3);
			cbProject.Name = ck.bhx(37365);
			cbProject.Size = new System.Drawing.Size(141, 15);
			cbProject.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			cbProject.TabIndex = 0;
			cbProject.TabStop = false;
			cbProject.Text = ck.bhx(34957);
			// 
			// pnlOptions
			// 
			pnlOptions.CanvasColor = System.Drawing.SystemColors.Control;
			pnlOptions.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			pnlOptions.Controls.Add(cbOnlyLocal);
			pnlOptions.Controls.Add(cbFeedback);
			pnlOptions.DisabledBackColor = System.Drawing.Color.Empty;
			pnlOptions.Dock = System.Windows.Forms.DockStyle.Top;
			pnlOptions.Location = new System.Drawing.Point(0, 0);
			pnlOptions.Name = ck.bhx(36865);
			pnlOptions.Size = new System.Drawing.Size(324, 23);
			pnlOptions.Style.Alignment = System.Drawing.StringAlignment.Center;
			pnlOptions.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			pnlOptions.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			pnlOptions.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			pnlOptions.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			pnlOptions.Style.GradientAngle = 90;
			pnlOptions.TabIndex = 34;
			// 
			// cbOnlyLocal
			// 
			cbOnlyLocal.AutoSize = true;
			cbOnlyLocal.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			cbOnlyLocal.Location = new System.Drawing.Point(154, 3);
			cbOnlyLocal.Name = ck.bhx(43536);
			cbOnlyLocal.Size = new System.Drawing.Size(103, 15);
			cbOnlyLocal.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			cbOnlyLocal.TabIndex = 34;
			cbOnlyLocal.Text = ck.bhx(43585);
			// 
			// cbFeedback
			// 
			cbFeedback.AutoSize = true;
			cbFeedback.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			cbFeedback.Location = new System.Drawing.Point(7, 3);
			cbFeedback.Name = ck.bhx(43616);
			cbFeedback.Size = new System.Drawing.Size(71, 15);
			cbFeedback.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			cbFeedback.TabIndex = 33;
			cbFeedback.Text = ck.bhx(33143);
			// 
			// rdFabjob
			// 
			rdFabjob.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
			rdFabjob.Name = ck.bhx(35188);
			rdFabjob.Text = ck.bhx(35271);
			// 
			// rdProject
			// 
			rdProject.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
			rdProject.Name = ck.bhx(35311);
			rdProject.Text = ck.bhx(34957);
			// 
			// FormBackupToSteel
			// 
			ButtonCloseEnabled = false;
			ClientSize = new System.Drawing.Size(363, 729);
			DoubleBuffered = true;
			HelpId = 84;
			Icon = (System.Drawing.Icon)componentResourceManager.GetObject(ck.bhx(34990));
			Name = ck.bhx(34981);
			ShowInTaskbar = false;
			StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			Text = ck.bhx(35011);
			Controls.SetChildIndex(stateBar, 0);
			Controls.SetChildIndex(pnlPrincipal, 0);
			((System.ComponentModel.ISupportInitialize)stateBar).EndInit();
			pnlPrincipal.ResumeLayout(false);
			pnlPrincipal.PerformLayout();
			((System.ComponentModel.ISupportInitialize)errorProviderForm).EndInit();
			((System.ComponentModel.ISupportInitialize)tvData).EndInit();
			panelEx1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)bar1).EndInit();
			panelEx2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)tvBackupLight).EndInit();
			((System.ComponentModel.ISupportInitialize)bar2).EndInit();
			rdBackupLight.ResumeLayout(false);
			pnlOptions.ResumeLayout(false);
			pnlOptions.PerformLayout();
			ResumeLayout(false);
		}
	}
}
