using Jalvavel.Logic;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using ElnoRa;
using ElnoRa.Data;
using ValvoNia;
using NormeLin;
using ElnoRa.Graphics;
using Jalvavel.Forms.Data;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.ProjectManager
{
	public class FormPartSynch : FormBaseDialog
	{
		private IContainer components;

		internal ButtonItem btnOk;

		internal ButtonItem btnCancel;

		private PanelEx pnlProjects;

		private LabelX lblSourceProject;

		internal DBSearchTextBox dbstbSourceProject;

		internal DBSearchTextBox dbstbTarget;

		private PanelEx pnlGrid;

		private SliderItem sliderItem2;

		private ImageList imageList;

		private SliderItem sliderItem1;

		private GridColumn gridColumn1;

		private GridColumn gridColumn2;

		private GridColumn gridColumn3;

		private GridColumn gridColumn4;

		private GridColumn gridColumn5;

		private GridColumn gridColumn6;

		private GridColumn gridColumn7;

		internal SuperGridControl sgcData;

		private GridColumn gridColumn13;

		internal LabelX lblTarget;

		internal ButtonX btnStdProject;

		private GridColumn gridColumn8;

		private GridColumn gridColumn9;

		private GridColumn gridColumn10;

		private GridColumn gridColumn11;

		private GridColumn gridColumn12;

		internal CheckBoxItem chbKeepAutoMark;

		private ButtonItem btnOptions;

		private LabelItem lblOptionsTitle;

		internal ControlContainerItem cciTolerence;

		internal CheckBoxItem chbMaterial;

		internal TexteBoxMesure tbmTolerence;

		private ItemContainer icTolerence;

		private LabelItem lblTolerence;

		private ItemContainer itemContainer1;

		private LabelItem lblMaterial;

		private ItemContainer icKeepAutoMark;

		private LabelItem lblKeepAutoMark;

		private ItemContainer icTolerenceValue;

		private ItemContainer icName;

		private LabelItem lblName;

		internal CheckBoxItem chbName;

		public FormPartSynch()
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
			components = new Container();
			ColumnGroupHeader columnGroupHeader1 = new ColumnGroupHeader();
			ColumnGroupHeader columnGroupHeader2 = new ColumnGroupHeader();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(FormPartSynch));
			btnOk = new ButtonItem();
			btnCancel = new ButtonItem();
			pnlProjects = new PanelEx();
			btnStdProject = new ButtonX();
			lblSourceProject = new LabelX();
			lblTarget = new LabelX();
			dbstbSourceProject = new DBSearchTextBox();
			dbstbTarget = new DBSearchTextBox();
			imageList = new ImageList(components);
			sliderItem1 = new SliderItem();
			sliderItem2 = new SliderItem();
			pnlGrid = new PanelEx();
			sgcData = new SuperGridControl();
			gridColumn1 = new GridColumn();
			gridColumn2 = new GridColumn();
			gridColumn3 = new GridColumn();
			gridColumn4 = new GridColumn();
			gridColumn5 = new GridColumn();
			gridColumn6 = new GridColumn();
			gridColumn7 = new GridColumn();
			gridColumn8 = new GridColumn();
			gridColumn9 = new GridColumn();
			gridColumn10 = new GridColumn();
			gridColumn11 = new GridColumn();
			gridColumn12 = new GridColumn();
			gridColumn13 = new GridColumn();
			chbKeepAutoMark = new CheckBoxItem();
			btnOptions = new ButtonItem();
			icKeepAutoMark = new ItemContainer();
			lblKeepAutoMark = new LabelItem();
			lblOptionsTitle = new LabelItem();
			icTolerence = new ItemContainer();
			lblTolerence = new LabelItem();
			icTolerenceValue = new ItemContainer();
			cciTolerence = new ControlContainerItem();
			tbmTolerence = new TexteBoxMesure();
			itemContainer1 = new ItemContainer();
			lblMaterial = new LabelItem();
			chbMaterial = new CheckBoxItem();
			icName = new ItemContainer();
			lblName = new LabelItem();
			chbName = new CheckBoxItem();
			((ISupportInitialize)stateBar).BeginInit();
			pnlPrincipal.SuspendLayout();
			pnlProjects.SuspendLayout();
			pnlGrid.SuspendLayout();
			SuspendLayout();
			stateBar.Items.AddRange(new BaseItem[3] { btnOptions, btnOk, btnCancel });
			stateBar.Location = new Point(0, 307);
			stateBar.Size = new Size(810, 42);
			pnlPrincipal.Controls.Add(pnlGrid);
			pnlPrincipal.Controls.Add(pnlProjects);
			pnlPrincipal.Size = new Size(810, 307);
			pnlPrincipal.Style.Alignment = StringAlignment.Center;
			pnlPrincipal.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			pnlPrincipal.Style.Border = eBorderType.SingleLine;
			pnlPrincipal.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			pnlPrincipal.Style.BorderSide = eBorderSide.Left | eBorderSide.Right | eBorderSide.Top;
			pnlPrincipal.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			pnlPrincipal.Style.GradientAngle = 90;
			btnOk.ButtonStyle = eButtonStyle.ImageAndText;
			btnOk.Icon = (Icon)resources.GetObject(aps.aicm(358917));
			btnOk.ItemAlignment = eItemAlignment.Far;
			btnOk.Name = aps.aicm(359024);
			btnOk.Text = aps.aicm(329651);
			btnCancel.ButtonStyle = eButtonStyle.ImageAndText;
			btnCancel.Icon = (Icon)resources.GetObject(aps.aicm(329601));
			btnCancel.ItemAlignment = eItemAlignment.Far;
			btnCancel.Name = aps.aicm(328822);
			btnCancel.Text = aps.aicm(328787);
			pnlProjects.CanvasColor = SystemColors.Control;
			pnlProjects.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			pnlProjects.Controls.Add(btnStdProject);
			pnlProjects.Controls.Add(lblSourceProject);
			pnlProjects.Controls.Add(lblTarget);
			pnlProjects.Controls.Add(dbstbSourceProject);
			pnlProjects.Controls.Add(dbstbTarget);
			pnlProjects.DisabledBackColor = Color.Empty;
			pnlProjects.Dock = DockStyle.Top;
			pnlProjects.Location = new Point(0, 0);
			pnlProjects.Name = aps.aicm(357260);
			pnlProjects.Size = new Size(810, 59);
			pnlProjects.Style.Alignment = StringAlignment.Center;
			pnlProjects.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			pnlProjects.Style.Border = eBorderType.SingleLine;
			pnlProjects.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			pnlProjects.Style.BorderSide = eBorderSide.Bottom;
			pnlProjects.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			pnlProjects.Style.GradientAngle = 90;
			pnlProjects.TabIndex = 0;
			btnStdProject.AccessibleRole = AccessibleRole.PushButton;
			btnStdProject.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			btnStdProject.AutoCheckOnClick = true;
			btnStdProject.Checked = true;
			btnStdProject.ColorTable = eButtonColor.OrangeWithBackground;
			btnStdProject.Image = (Image)resources.GetObject(aps.aicm(330773));
			btnStdProject.Location = new Point(525, 29);
			btnStdProject.Name = aps.aicm(330857);
			btnStdProject.Size = new Size(23, 20);
			btnStdProject.Style = eDotNetBarStyle.StyleManagerControlled;
			btnStdProject.TabIndex = 4;
			btnStdProject.Tooltip = aps.aicm(330879);
			lblSourceProject.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			lblSourceProject.BackgroundStyle.CornerType = eCornerType.Square;
			lblSourceProject.Location = new Point(551, 3);
			lblSourceProject.Name = aps.aicm(357360);
			lblSourceProject.Size = new Size(249, 23);
			lblSourceProject.TabIndex = 3;
			lblSourceProject.Text = aps.aicm(357321);
			lblTarget.BackgroundStyle.CornerType = eCornerType.Square;
			lblTarget.Location = new Point(10, 3);
			lblTarget.Name = aps.aicm(356442);
			lblTarget.Size = new Size(249, 23);
			lblTarget.TabIndex = 2;
			lblTarget.Text = aps.aicm(354868);
			dbstbSourceProject.AffichageIcone = true;
			dbstbSourceProject.AllowDBNull = true;
			dbstbSourceProject.AllowManualBackColor = false;
			dbstbSourceProject.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			dbstbSourceProject.AutoCreation = false;
			dbstbSourceProject.bConfirmeCreation = true;
			dbstbSourceProject.Champ = aps.aicm(357198);
			dbstbSourceProject.ChampCle = aps.aicm(357206);
			dbstbSourceProject.ChampDefaultSort = null;
			dbstbSourceProject.ForbiddenChar = null;
			dbstbSourceProject.GetValRequete = false;
			dbstbSourceProject.HasEmptyRow = false;
			dbstbSourceProject.Location = new Point(551, 29);
			dbstbSourceProject.MandatoryField = false;
			dbstbSourceProject.Margin = new Padding(0);
			dbstbSourceProject.MaxLength = 32767;
			dbstbSourceProject.ModeRequete = false;
			dbstbSourceProject.Name = aps.aicm(328164);
			dbstbSourceProject.ReadOnly = false;
			dbstbSourceProject.Requete = null;
			dbstbSourceProject.SelectionLength = 0;
			dbstbSourceProject.SelectionStart = 0;
			dbstbSourceProject.SelectProfileAuto = false;
			dbstbSourceProject.Size = new Size(249, 20);
			dbstbSourceProject.TabIndex = 1;
			dbstbSourceProject.Table = aps.aicm(355282);
			dbstbSourceProject.Titre = aps.aicm(354868);
			dbstbTarget.AffichageIcone = true;
			dbstbTarget.AllowDBNull = true;
			dbstbTarget.AllowManualBackColor = false;
			dbstbTarget.AutoCreation = false;
			dbstbTarget.bConfirmeCreation = true;
			dbstbTarget.Champ = aps.aicm(357198);
			dbstbTarget.ChampCle = aps.aicm(357206);
			dbstbTarget.ChampDefaultSort = null;
			dbstbTarget.ForbiddenChar = null;
			dbstbTarget.GetValRequete = false;
			dbstbTarget.HasEmptyRow = false;
			dbstbTarget.Location = new Point(10, 29);
			dbstbTarget.MandatoryField = false;
			dbstbTarget.Margin = new Padding(0);
			dbstbTarget.MaxLength = 32767;
			dbstbTarget.ModeRequete = false;
			dbstbTarget.Name = aps.aicm(357213);
			dbstbTarget.ReadOnly = false;
			dbstbTarget.Requete = null;
			dbstbTarget.SelectionLength = 0;
			dbstbTarget.SelectionStart = 0;
			dbstbTarget.SelectProfileAuto = false;
			dbstbTarget.Size = new Size(249, 20);
			dbstbTarget.TabIndex = 0;
			dbstbTarget.Table = aps.aicm(355282);
			dbstbTarget.Titre = aps.aicm(354868);
			imageList.ImageStream = (ImageListStreamer)resources.GetObject(aps.aicm(358321));
			imageList.TransparentColor = Color.Transparent;
			imageList.Images.SetKeyName(0, aps.aicm(358277));
			imageList.Images.SetKeyName(1, aps.aicm(358368));
			imageList.Images.SetKeyName(2, aps.aicm(358399));
			imageList.Images.SetKeyName(3, aps.aicm(358367));
			sliderItem1.Name = aps.aicm(357942);
			sliderItem1.Value = 10;
			sliderItem2.Name = aps.aicm(357890);
			sliderItem2.Text = aps.aicm(357890);
			sliderItem2.Value = 0;
			pnlGrid.CanvasColor = SystemColors.Control;
			pnlGrid.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			pnlGrid.Controls.Add(sgcData);
			pnlGrid.DisabledBackColor = Color.Empty;
			pnlGrid.Dock = DockStyle.Fill;
			pnlGrid.Location = new Point(0, 59);
			pnlGrid.Name = aps.aicm(330808);
			pnlGrid.Padding = new Padding(10);
			pnlGrid.Size = new Size(810, 248);
			pnlGrid.Style.Alignment = StringAlignment.Center;
			pnlGrid.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			pnlGrid.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			pnlGrid.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			pnlGrid.Style.GradientAngle = 90;
			pnlGrid.TabIndex = 9;
			sgcData.BackColor = Color.FromArgb(255, 255, 255);
			sgcData.Dock = DockStyle.Fill;
			sgcData.FilterExprColors.SysFunction = Color.DarkRed;
			sgcData.ForeColor = Color.Black;
			sgcData.LicenseKey = aps.aicm(331132);
			sgcData.Location = new Point(10, 10);
			sgcData.Name = aps.aicm(331169);
			sgcData.PrimaryGrid.ColumnDragBehavior = ColumnDragBehavior.None;
			columnGroupHeader1.EndDisplayIndex = 5;
			columnGroupHeader1.HeaderText = aps.aicm(328868);
			columnGroupHeader1.Name = aps.aicm(331177);
			columnGroupHeader1.StartDisplayIndex = 0;
			columnGroupHeader2.EndDisplayIndex = 12;
			columnGroupHeader2.HeaderText = aps.aicm(328868);
			columnGroupHeader2.Name = aps.aicm(328844);
			columnGroupHeader2.StartDisplayIndex = 7;
			sgcData.PrimaryGrid.ColumnHeader.GroupHeaders.Add(columnGroupHeader1);
			sgcData.PrimaryGrid.ColumnHeader.GroupHeaders.Add(columnGroupHeader2);
			sgcData.PrimaryGrid.Columns.Add(gridColumn1);
			sgcData.PrimaryGrid.Columns.Add(gridColumn2);
			sgcData.PrimaryGrid.Columns.Add(gridColumn3);
			sgcData.PrimaryGrid.Columns.Add(gridColumn4);
			sgcData.PrimaryGrid.Columns.Add(gridColumn5);
			sgcData.PrimaryGrid.Columns.Add(gridColumn6);
			sgcData.PrimaryGrid.Columns.Add(gridColumn7);
			sgcData.PrimaryGrid.Columns.Add(gridColumn8);
			sgcData.PrimaryGrid.Columns.Add(gridColumn9);
			sgcData.PrimaryGrid.Columns.Add(gridColumn10);
			sgcData.PrimaryGrid.Columns.Add(gridColumn11);
			sgcData.PrimaryGrid.Columns.Add(gridColumn12);
			sgcData.PrimaryGrid.ImageList = imageList;
			sgcData.PrimaryGrid.MouseEditMode = MouseEditMode.SingleClick;
			sgcData.PrimaryGrid.RowHeaderWidth = 0;
			sgcData.Size = new Size(790, 228);
			sgcData.TabIndex = 9;
			gridColumn1.HeaderText = aps.aicm(354868);
			gridColumn1.Name = aps.aicm(357902);
			gridColumn2.HeaderText = aps.aicm(357985);
			gridColumn2.Name = aps.aicm(357989);
			gridColumn3.HeaderText = aps.aicm(357997);
			gridColumn3.Name = aps.aicm(357144);
			gridColumn4.HeaderText = aps.aicm(357225);
			gridColumn4.Name = aps.aicm(357235);
			gridColumn5.HeaderText = aps.aicm(328191);
			gridColumn5.Name = aps.aicm(328146);
			gridColumn5.Width = 70;
			gridColumn6.HeaderText = aps.aicm(327736);
			gridColumn6.Name = aps.aicm(327691);
			gridColumn6.Width = 70;
			gridColumn7.ColumnSortMode = ColumnSortMode.None;
			gridColumn7.EditorType = typeof(GridComboTreeEditControl);
			gridColumn7.HeaderText = aps.aicm(327797);
			gridColumn7.InfoImageOverlay = false;
			gridColumn7.Name = aps.aicm(331477);
			gridColumn7.Width = 220;
			gridColumn8.HeaderText = aps.aicm(331063);
			gridColumn8.Name = aps.aicm(331011);
			gridColumn9.HeaderText = aps.aicm(331026);
			gridColumn9.Name = aps.aicm(345673);
			gridColumn10.HeaderText = aps.aicm(352347);
			gridColumn10.Name = aps.aicm(352360);
			gridColumn11.HeaderText = aps.aicm(345685);
			gridColumn11.Name = aps.aicm(352372);
			gridColumn12.HeaderText = aps.aicm(355631);
			gridColumn12.Name = aps.aicm(355600);
			gridColumn13.HeaderText = aps.aicm(345779);
			chbKeepAutoMark.Name = aps.aicm(345763);
			btnOptions.AutoExpandOnClick = true;
			btnOptions.ButtonStyle = eButtonStyle.ImageAndText;
			btnOptions.Icon = (Icon)resources.GetObject(aps.aicm(352320));
			btnOptions.Name = aps.aicm(352336);
			btnOptions.SubItems.AddRange(new BaseItem[5] { icKeepAutoMark, lblOptionsTitle, icTolerence, itemContainer1, icName });
			btnOptions.Text = aps.aicm(355689);
			icKeepAutoMark.BackgroundStyle.CornerType = eCornerType.Square;
			icKeepAutoMark.MinimumSize = new Size(250, 30);
			icKeepAutoMark.Name = aps.aicm(345653);
			icKeepAutoMark.SubItems.AddRange(new BaseItem[2] { lblKeepAutoMark, chbKeepAutoMark });
			icKeepAutoMark.Text = aps.aicm(345617);
			icKeepAutoMark.TitleMouseOverStyle.CornerType = eCornerType.Square;
			icKeepAutoMark.TitleStyle.CornerType = eCornerType.Square;
			lblKeepAutoMark.Name = aps.aicm(345715);
			lblKeepAutoMark.Text = aps.aicm(345617);
			lblKeepAutoMark.Width = 200;
			lblOptionsTitle.BackColor = Color.FromArgb(221, 231, 238);
			lblOptionsTitle.BorderSide = eBorderSide.Bottom;
			lblOptionsTitle.BorderType = eBorderType.SingleLine;
			lblOptionsTitle.ForeColor = Color.FromArgb(0, 21, 110);
			lblOptionsTitle.Name = aps.aicm(345726);
			lblOptionsTitle.PaddingBottom = 1;
			lblOptionsTitle.PaddingLeft = 10;
			lblOptionsTitle.PaddingTop = 1;
			lblOptionsTitle.SingleLineColor = Color.FromArgb(197, 197, 197);
			lblOptionsTitle.Text = aps.aicm(331190);
			lblOptionsTitle.Width = 200;
			icTolerence.BackgroundStyle.CornerType = eCornerType.Square;
			icTolerence.MinimumSize = new Size(250, 30);
			icTolerence.Name = aps.aicm(331247);
			icTolerence.SubItems.AddRange(new BaseItem[2] { lblTolerence, icTolerenceValue });
			icTolerence.TitleMouseOverStyle.CornerType = eCornerType.Square;
			icTolerence.TitleStyle.CornerType = eCornerType.Square;
			lblTolerence.Name = aps.aicm(331207);
			lblTolerence.Text = aps.aicm(330785);
			lblTolerence.Width = 200;
			icTolerenceValue.BackgroundStyle.CornerType = eCornerType.Square;
			icTolerenceValue.HorizontalItemAlignment = eHorizontalItemsAlignment.Right;
			icTolerenceValue.LayoutOrientation = eOrientation.Vertical;
			icTolerenceValue.Name = aps.aicm(331104);
			icTolerenceValue.SubItems.AddRange(new BaseItem[1] { cciTolerence });
			icTolerenceValue.TitleMouseOverStyle.CornerType = eCornerType.Square;
			icTolerenceValue.TitleStyle.CornerType = eCornerType.Square;
			cciTolerence.AllowItemResize = false;
			cciTolerence.Control = tbmTolerence;
			cciTolerence.MenuVisibility = eMenuVisibility.VisibleAlways;
			cciTolerence.Name = aps.aicm(331119);
			tbmTolerence.BackColor = Color.Transparent;
			tbmTolerence.Location = new Point(205, 54);
			tbmTolerence.Margin = new Padding(0);
			tbmTolerence.MaximumSize = new Size(1000, 20);
			tbmTolerence.MaximumValue = 1000d;
			tbmTolerence.MinimumSize = new Size(60, 20);
			tbmTolerence.Name = aps.aicm(359795);
			tbmTolerence.Size = new Size(115, 20);
			tbmTolerence.TabIndex = 5;
			tbmTolerence.TextBoxBackColor = SystemColors.Window;
			tbmTolerence.TextBoxForeColor = Color.Black;
			itemContainer1.BackgroundStyle.CornerType = eCornerType.Square;
			itemContainer1.MinimumSize = new Size(250, 30);
			itemContainer1.Name = aps.aicm(359759);
			itemContainer1.SubItems.AddRange(new BaseItem[2] { lblMaterial, chbMaterial });
			itemContainer1.TitleMouseOverStyle.CornerType = eCornerType.Square;
			itemContainer1.TitleStyle.CornerType = eCornerType.Square;
			lblMaterial.Name = aps.aicm(358964);
			lblMaterial.Text = aps.aicm(357225);
			lblMaterial.Width = 200;
			chbMaterial.Name = aps.aicm(357289);
			icName.BackgroundStyle.CornerType = eCornerType.Square;
			icName.MinimumSize = new Size(250, 30);
			icName.Name = aps.aicm(357301);
			icName.SubItems.AddRange(new BaseItem[2] { lblName, chbName });
			icName.TitleMouseOverStyle.CornerType = eCornerType.Square;
			icName.TitleStyle.CornerType = eCornerType.Square;
			lblName.Name = aps.aicm(357308);
			lblName.Text = aps.aicm(357985);
			lblName.Width = 200;
			chbName.Name = aps.aicm(357252);
			ClientSize = new Size(810, 349);
			base.DoubleBuffered = true;
			base.HelpId = 252;
			Icon = (Icon)resources.GetObject(aps.aicm(330843));
			MinimumSize = new Size(577, 388);
			Name = aps.aicm(330929);
			base.Sizable = true;
			StartPosition = FormStartPosition.CenterParent;
			Text = aps.aicm(330943);
			Controls.SetChildIndex(stateBar, 0);
			Controls.SetChildIndex(pnlPrincipal, 0);
			((ISupportInitialize)stateBar).EndInit();
			pnlPrincipal.ResumeLayout(false);
			pnlProjects.ResumeLayout(false);
			pnlGrid.ResumeLayout(false);
			ResumeLayout(false);
		}
	}
}
