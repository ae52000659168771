/*
 * A form based on FormStandard with two tabs. The first tab's text boxes and combo box are bound
 * through one BindingSource to Material_Typ_Row fields. The second tab holds a SourceDest control.
 * The ecCle0 key field uses rDesignation from mas_ar_material_type.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using ElnoRa;
using ElnoRa.Data;
using NormeLin.Base.Material_Typ;
using Jalvavel.Forms.Data;

namespace Jalvavel.Forms.Base
{

	[DesignTimeVisible(false)]
	public class FormMaterialType : FormStandard
	{
		private IContainer components;

		internal GroupPanel gpGeneral;

		internal SPTextBox tbMatTypNam;

		internal LabelX lblMatTypDes;

		internal SPTextBox tbMatTypDes;

		internal LabelX lblMatTypNam;

		/// <summary>
		/// This is the single binding source for the name, comment and combo box fields. Its
		/// DataSource is a type, so it holds no rows until it is given a real source.
		/// </summary>
		internal BindingSource bsMaterialTypRow;

		internal TabStrip tabStrip;

		internal TabItem tiGeneral;

		internal TabItem tiMatCod;

		internal PanelEx pnlGeneral;

		internal PanelEx pnlMatCod;

		internal SourceDest sdMatCod;

		/// <summary>
		/// SelectedValue is bound to MatTypeMat and matched against each item's rMatTypeMat, while
		/// rMatTypeMatNom is displayed.
		/// </summary>
		internal SpComboBox cbMatTypeMat;

		internal LabelX lblMatTypeMat;

		public FormMaterialType()
		{
			InitializeComponent();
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
			this.components = new System.ComponentModel.Container();
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(FormMaterialType));
			this.gpGeneral = new GroupPanel();
			this.tbMatTypNam = new SPTextBox();
			this.bsMaterialTypRow = new BindingSource(this.components);
			this.lblMatTypDes = new LabelX();
			this.tbMatTypDes = new SPTextBox();
			this.lblMatTypNam = new LabelX();
			this.tabStrip = new TabStrip();
			this.tiGeneral = new TabItem(this.components);
			this.pnlGeneral = new PanelEx();
			this.tiMatCod = new TabItem(this.components);
			this.pnlMatCod = new PanelEx();
			this.sdMatCod = new SourceDest();
			this.cbMatTypeMat = new SpComboBox();
			this.lblMatTypeMat = new LabelX();
			((ISupportInitialize)this.tsButtonBar).BeginInit();
			this.pnlRecherche.SuspendLayout();
			this.pnlPrincipal.SuspendLayout();
			((ISupportInitialize)this.errorProviderForm).BeginInit();
			this.gpGeneral.SuspendLayout();
			((ISupportInitialize)this.bsMaterialTypRow).BeginInit();
			this.pnlGeneral.SuspendLayout();
			this.pnlMatCod.SuspendLayout();
			this.SuspendLayout();
			this.tsButtonBar.Size = new System.Drawing.Size(745, 43);
			this.pnlRecherche.Size = new System.Drawing.Size(745, 30);
			this.pnlRecherche.Style.Alignment = StringAlignment.Center;
			this.pnlRecherche.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.pnlRecherche.Style.Border = eBorderType.SingleLine;
			this.pnlRecherche.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.pnlRecherche.Style.BorderSide = eBorderSide.Left | eBorderSide.Right | eBorderSide.Bottom;
			this.pnlRecherche.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this.pnlRecherche.Style.GradientAngle = 90;
			this.pnlPrincipal.Controls.Add(this.pnlMatCod);
			this.pnlPrincipal.Controls.Add(this.pnlGeneral);
			this.pnlPrincipal.Controls.Add(this.tabStrip);
			this.pnlPrincipal.Padding = new System.Windows.Forms.Padding(20);
			this.pnlPrincipal.Size = new System.Drawing.Size(745, 402);
			this.pnlPrincipal.Style.Alignment = StringAlignment.Center;
			this.pnlPrincipal.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.pnlPrincipal.Style.Border = eBorderType.SingleLine;
			this.pnlPrincipal.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.pnlPrincipal.Style.BorderSide = eBorderSide.Left | eBorderSide.Right | eBorderSide.Bottom;
			this.pnlPrincipal.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this.pnlPrincipal.Style.GradientAngle = 90;
			this.lblCle0.BackgroundStyle.CornerType = eCornerType.Square;
			this.lblCle0.Text = "Nom";
			this.lblCle1.BackgroundStyle.CornerType = eCornerType.Square;
			this.dockSiteTop.Size = new System.Drawing.Size(745, 0);
			this.dockSiteBottom.Location = new System.Drawing.Point(0, 475);
			this.dockSiteBottom.Size = new System.Drawing.Size(745, 0);
			this.dockSiteLeft.Size = new System.Drawing.Size(0, 475);
			this.dockSiteRight.Location = new System.Drawing.Point(745, 0);
			this.dockSiteRight.Size = new System.Drawing.Size(0, 475);
			this.toolBarDockSiteLeft.Size = new System.Drawing.Size(0, 475);
			this.toolBarDockSiteRight.Location = new System.Drawing.Point(745, 0);
			this.toolBarDockSiteRight.Size = new System.Drawing.Size(0, 475);
			this.toolBarDockSiteTop.Size = new System.Drawing.Size(745, 0);
			this.toolBarDockSiteBottom.Location = new System.Drawing.Point(0, 475);
			this.toolBarDockSiteBottom.Size = new System.Drawing.Size(745, 0);
			this.ecCle0.AutoCreation = true;
			this.ecCle0.Champ = "rDesignation";
			this.ecCle0.ChampCle = "Designation";
			this.ecCle0.Table = "mas_ar_material_type";
			this.ecCle0.Titre = "Nom";
			this.gpGeneral.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
			this.gpGeneral.CanvasColor = System.Drawing.SystemColors.Control;
			this.gpGeneral.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			this.gpGeneral.Controls.Add(this.cbMatTypeMat);
			this.gpGeneral.Controls.Add(this.lblMatTypeMat);
			this.gpGeneral.Controls.Add(this.tbMatTypNam);
			this.gpGeneral.Controls.Add(this.lblMatTypDes);
			this.gpGeneral.Controls.Add(this.tbMatTypDes);
			this.gpGeneral.Controls.Add(this.lblMatTypNam);
			this.gpGeneral.DisabledBackColor = System.Drawing.Color.Empty;
			this.gpGeneral.Location = new System.Drawing.Point(20, 20);
			this.gpGeneral.Name = "gpGeneral";
			this.gpGeneral.Size = new System.Drawing.Size(367, 167);
			this.gpGeneral.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
			this.gpGeneral.Style.BackColorGradientAngle = 90;
			this.gpGeneral.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
			this.gpGeneral.Style.BorderBottom = eStyleBorderType.Solid;
			this.gpGeneral.Style.BorderBottomWidth = 1;
			this.gpGeneral.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
			this.gpGeneral.Style.BorderLeft = eStyleBorderType.Solid;
			this.gpGeneral.Style.BorderLeftWidth = 1;
			this.gpGeneral.Style.BorderRight = eStyleBorderType.Solid;
			this.gpGeneral.Style.BorderRightWidth = 1;
			this.gpGeneral.Style.BorderTop = eStyleBorderType.Solid;
			this.gpGeneral.Style.BorderTopWidth = 1;
			this.gpGeneral.Style.CornerDiameter = 4;
			this.gpGeneral.Style.CornerType = eCornerType.Rounded;
			this.gpGeneral.Style.TextAlignment = eStyleTextAlignment.Center;
			this.gpGeneral.Style.TextColorSchemePart = eColorSchemePart.PanelText;
			this.gpGeneral.Style.TextLineAlignment = eStyleTextAlignment.Near;
			this.gpGeneral.StyleMouseDown.CornerType = eCornerType.Square;
			this.gpGeneral.StyleMouseOver.CornerType = eCornerType.Square;
			this.gpGeneral.TabIndex = 16;
			this.tbMatTypNam.Border.Class = "TextBoxBorder";
			this.tbMatTypNam.Border.CornerType = eCornerType.Square;
			this.tbMatTypNam.CharacterCasing = CharacterCasing.Upper;
			this.tbMatTypNam.DataBindings.Add(new Binding("Text", this.bsMaterialTypRow, "rDesignation", true, DataSourceUpdateMode.OnPropertyChanged));
			this.tbMatTypNam.DisabledBackColor = System.Drawing.Color.White;
			this.tbMatTypNam.FocusHighlightColor = System.Drawing.SystemColors.Window;
			this.tbMatTypNam.FocusHighlightEnabled = true;
			this.tbMatTypNam.Location = new System.Drawing.Point(134, 19);
			this.tbMatTypNam.Name = "tbMatTypNam";
			this.tbMatTypNam.Size = new System.Drawing.Size(209, 20);
			this.tbMatTypNam.TabIndex = 11;
			this.bsMaterialTypRow.DataSource = typeof(Material_Typ_Row);
			this.lblMatTypDes.BackgroundStyle.CornerType = eCornerType.Square;
			this.lblMatTypDes.Location = new System.Drawing.Point(11, 45);
			this.lblMatTypDes.Name = "lblMatTypDes";
			this.lblMatTypDes.Size = new System.Drawing.Size(121, 23);
			this.lblMatTypDes.TabIndex = 14;
			this.lblMatTypDes.Text = "Commentaire";
			this.tbMatTypDes.Border.Class = "TextBoxBorder";
			this.tbMatTypDes.Border.CornerType = eCornerType.Square;
			this.tbMatTypDes.DataBindings.Add(new Binding("Text", this.bsMaterialTypRow, "rCommentaire", true, DataSourceUpdateMode.OnPropertyChanged));
			this.tbMatTypDes.DisabledBackColor = System.Drawing.Color.White;
			this.tbMatTypDes.FocusHighlightColor = System.Drawing.SystemColors.Window;
			this.tbMatTypDes.FocusHighlightEnabled = true;
			this.tbMatTypDes.Location = new System.Drawing.Point(134, 48);
			this.tbMatTypDes.Name = "tbMatTypDes";
			this.tbMatTypDes.Size = new System.Drawing.Size(209, 20);
			this.tbMatTypDes.TabIndex = 15;
			this.lblMatTypNam.BackgroundStyle.CornerType = eCornerType.Square;
			this.lblMatTypNam.Location = new System.Drawing.Point(11, 16);
			this.lblMatTypNam.Name = "lblMatTypNam";
			this.lblMatTypNam.Size = new System.Drawing.Size(121, 23);
			this.lblMatTypNam.TabIndex = 12;
			this.lblMatTypNam.Text = "Nom";
			this.tabStrip.AutoHideSystemBox = true;
			this.tabStrip.AutoSelectAttachedControl = true;
			this.tabStrip.CanReorderTabs = false;
			this.tabStrip.CloseButtonOnTabsAlwaysDisplayed = false;
			this.tabStrip.CloseButtonVisible = false;
			this.tabStrip.ColorScheme.TabBackground = System.Drawing.Color.Transparent;
			this.tabStrip.ColorScheme.TabBackground2 = System.Drawing.Color.Transparent;
			this.tabStrip.ColorScheme.TabItemBackgroundColorBlend.AddRange(new BackgroundColorBlend[]
			{
				new BackgroundColorBlend(System.Drawing.Color.FromArgb(215, 230, 249), 0f),
				new BackgroundColorBlend(System.Drawing.Color.FromArgb(199, 220, 248), 0.45f),
				new BackgroundColorBlend(System.Drawing.Color.FromArgb(179, 208, 245), 0.45f),
				new BackgroundColorBlend(System.Drawing.Color.FromArgb(215, 229, 247), 1f)
			});
			this.tabStrip.ColorScheme.TabItemHotBackgroundColorBlend.AddRange(new BackgroundColorBlend[]
			{
				new BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 253, 235), 0f),
				new BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 236, 168), 0.45f),
				new BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 218, 89), 0.45f),
				new BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 230, 141), 1f)
			});
			this.tabStrip.ColorScheme.TabItemSelectedBackgroundColorBlend.AddRange(new BackgroundColorBlend[]
			{
				new BackgroundColorBlend(System.Drawing.Color.White, 0f),
				new BackgroundColorBlend(System.Drawing.Color.FromArgb(253, 253, 254), 0.45f),
				new BackgroundColorBlend(System.Drawing.Color.FromArgb(253, 253, 254), 0.45f),
				new BackgroundColorBlend(System.Drawing.Color.FromArgb(253, 253, 254), 1f)
			});
			this.tabStrip.Cursor = Cursors.Default;
			this.tabStrip.Dock = DockStyle.Top;
			this.tabStrip.ForeColor = System.Drawing.Color.Black;
			this.tabStrip.Location = new System.Drawing.Point(20, 20);
			this.tabStrip.Name = "tbstrMain";
			this.tabStrip.SelectedTab = this.tiGeneral;
			this.tabStrip.SelectedTabFont = new System.Drawing.Font("Verdana", 8.25f, System.Drawing.FontStyle.Bold);
			this.tabStrip.Size = new System.Drawing.Size(705, 22);
			this.tabStrip.Style = eTabStripStyle.Office2007Document;
			this.tabStrip.TabAlignment = eTabStripAlignment.Top;
			this.tabStrip.TabIndex = 17;
			this.tabStrip.TabLayoutType = eTabLayoutType.FixedWithNavigationBox;
			this.tabStrip.Tabs.Add(this.tiGeneral);
			this.tabStrip.Tabs.Add(this.tiMatCod);
			this.tiGeneral.AttachedControl = this.pnlGeneral;
			this.tiGeneral.Name = "TabItem1";
			this.tiGeneral.Text = "Général";
			this.pnlGeneral.CanvasColor = System.Drawing.SystemColors.Control;
			this.pnlGeneral.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			this.pnlGeneral.Controls.Add(this.gpGeneral);
			this.pnlGeneral.DisabledBackColor = System.Drawing.Color.Empty;
			this.pnlGeneral.Dock = DockStyle.Fill;
			this.pnlGeneral.Location = new System.Drawing.Point(20, 42);
			this.pnlGeneral.MinimumSize = new System.Drawing.Size(703, 167);
			this.pnlGeneral.Name = "PanelEx1";
			this.pnlGeneral.Size = new System.Drawing.Size(705, 340);
			this.pnlGeneral.Style.Alignment = StringAlignment.Center;
			this.pnlGeneral.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.pnlGeneral.Style.Border = eBorderType.SingleLine;
			this.pnlGeneral.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.pnlGeneral.Style.BorderSide = eBorderSide.Left | eBorderSide.Right | eBorderSide.Bottom;
			this.pnlGeneral.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this.pnlGeneral.Style.GradientAngle = 90;
			this.pnlGeneral.TabIndex = 18;
			this.tiMatCod.AttachedControl = this.pnlMatCod;
			this.tiMatCod.Name = "TabItem2";
			this.tiMatCod.Text = "Codes";
			this.pnlMatCod.CanvasColor = System.Drawing.SystemColors.Control;
			this.pnlMatCod.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			this.pnlMatCod.Controls.Add(this.sdMatCod);
			this.pnlMatCod.DisabledBackColor = System.Drawing.Color.Empty;
			this.pnlMatCod.Dock = DockStyle.Fill;
			this.pnlMatCod.Location = new System.Drawing.Point(20, 42);
			this.pnlMatCod.Name = "pnlMatCod";
			this.pnlMatCod.Padding = new System.Windows.Forms.Padding(10);
			this.pnlMatCod.Size = new System.Drawing.Size(705, 340);
			this.pnlMatCod.Style.Alignment = StringAlignment.Center;
			this.pnlMatCod.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.pnlMatCod.Style.Border = eBorderType.SingleLine;
			this.pnlMatCod.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.pnlMatCod.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this.pnlMatCod.Style.GradientAngle = 90;
			this.pnlMatCod.TabIndex = 19;
			this.sdMatCod.BackColor = System.Drawing.Color.Transparent;
			this.sdMatCod.KeepSelection = true;
			this.sdMatCod.Location = new System.Drawing.Point(10, 10);
			this.sdMatCod.Margin = new System.Windows.Forms.Padding(0);
			this.sdMatCod.MinimumSize = new System.Drawing.Size(150, 300);
			this.sdMatCod.Name = "sdCorrespondant";
			this.sdMatCod.Size = new System.Drawing.Size(685, 322);
			this.sdMatCod.TabIndex = 0;
			this.cbMatTypeMat.DataBindings.Add(new Binding("SelectedValue", this.bsMaterialTypRow, "MatTypeMat", true, DataSourceUpdateMode.OnPropertyChanged));
			this.cbMatTypeMat.DisplayMember = "rMatTypeMatNom";
			this.cbMatTypeMat.DrawMode = DrawMode.OwnerDrawFixed;
			this.cbMatTypeMat.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cbMatTypeMat.ForeColor = System.Drawing.Color.Black;
			this.cbMatTypeMat.FormattingEnabled = true;
			this.cbMatTypeMat.ItemHeight = 15;
			this.cbMatTypeMat.Location = new System.Drawing.Point(134, 79);
			this.cbMatTypeMat.Name = "cbMatTypeMat";
			this.cbMatTypeMat.Size = new System.Drawing.Size(209, 21);
			this.cbMatTypeMat.Style = eDotNetBarStyle.StyleManagerControlled;
			this.cbMatTypeMat.TabIndex = 19;
			this.cbMatTypeMat.ValueMember = "rMatTypeMat";
			this.lblMatTypeMat.BackgroundStyle.CornerType = eCornerType.Square;
			this.lblMatTypeMat.Location = new System.Drawing.Point(11, 78);
			this.lblMatTypeMat.Name = "lblMatTypeMat";
			this.lblMatTypeMat.Size = new System.Drawing.Size(121, 23);
			this.lblMatTypeMat.TabIndex = 18;
			this.lblMatTypeMat.Text = "Type Matière";
			this.ActiveKey2 = false;
			this.HelpId = 177;
			this.Icon = (System.Drawing.Icon)componentResourceManager.GetObject("$this.Icon");
			this.LabelKey1 = "Nom";
			this.MinimumSize = new System.Drawing.Size(745, 475);
			this.Name = "FormMaterialType";
			this.Size = new System.Drawing.Size(745, 475);
			this.Titre = "Nom";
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
			((ISupportInitialize)this.tsButtonBar).EndInit();
			this.pnlRecherche.ResumeLayout(false);
			this.pnlPrincipal.ResumeLayout(false);
			((ISupportInitialize)this.errorProviderForm).EndInit();
			this.gpGeneral.ResumeLayout(false);
			((ISupportInitialize)this.bsMaterialTypRow).EndInit();
			this.pnlGeneral.ResumeLayout(false);
			this.pnlMatCod.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
