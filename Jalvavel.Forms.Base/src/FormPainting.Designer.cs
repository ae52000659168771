using System;
using System.ComponentModel;

using System.Drawing;
using System.Drawing.Printing;
using System.Drawing.Text;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using ElnoRa;
using ElnoRa.Data;
using ValvoNia.Base;
using NormeLin.Base.Painting;
using Jalvavel.Forms.Data;

namespace Jalvavel.Forms.Base
{
	[DesignTimeVisible(false)]
	public sealed class FormPainting : FormStandard
	{
		public FormPainting()
		{
			this.InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (this.components != null)
				{
					this.components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			var componentResourceManager = new ComponentResourceManager(typeof(FormPainting));
			this.components = new Container();
			this.painting_RowBindingSource = new BindingSource(this.components);
			this.bindingSource1 = new BindingSource(this.components);
			this.tsGeneral = new TabStrip();
			this.tiGeneral = new TabItem(this.components);
			this.pnlGeneral = new PanelEx();
			this.gpPntUsi = new GroupPanel();
			this.cbPntUsi = new SpComboBox();
			this.labelX26 = new LabelX();
			this.rbpTOS_TYP = new RadioButtonPanel();
			this.rbU2 = new CheckBoxX();
			this.rbT = new CheckBoxX();
			this.rbTp = new CheckBoxX();
			this.rbTphD = new CheckBoxX();
			this.rbM = new CheckBoxX();
			this.gpIdentifiant = new GroupPanel();
			this.pNT_THKSP_TexteBox_Mesure = new TexteBoxMesure();
			this.pNT_NOMTextBoxX = new SPTextBox();
			this.labelX2 = new LabelX();
			this.labelX1 = new LabelX();
			this.tiTooling = new TabItem(this.components);
			this.PnlTooling = new PanelEx();
			this.SourceDestTooling = new SourceDest();
			this.tiImbrication = new TabItem(this.components);
			this.pnlImbrication = new PanelEx();
			this.grp_LotUnit = new GroupPanel();
			this.grpSymetrie = new GroupPanel();
			this.chbSymXY = new CheckBoxX();
			this.chbSymY = new CheckBoxX();
			this.pbSymetrieXY = new PictureBox();
			this.pb_Symetrie_Y = new PictureBox();
			this.pbSymetrieX = new PictureBox();
			this.chbSymX = new CheckBoxX();
			this.lblLotUnit = new LabelX();
			this.chbLotUnit = new CheckBoxX();
			this.btnReplace = new ButtonItem();
			((ISupportInitialize)(this.tsButtonBar)).BeginInit();
			this.pnlRecherche.SuspendLayout();
			this.pnlPrincipal.SuspendLayout();
			((ISupportInitialize)(this.errorProviderForm)).BeginInit();
			((ISupportInitialize)(this.painting_RowBindingSource)).BeginInit();
			((ISupportInitialize)(this.bindingSource1)).BeginInit();
			this.pnlGeneral.SuspendLayout();
			this.gpPntUsi.SuspendLayout();
			this.rbpTOS_TYP.SuspendLayout();
			this.gpIdentifiant.SuspendLayout();
			this.PnlTooling.SuspendLayout();
			this.pnlImbrication.SuspendLayout();
			this.grp_LotUnit.SuspendLayout();
			this.grpSymetrie.SuspendLayout();
			((ISupportInitialize)(this.pbSymetrieXY)).BeginInit();
			((ISupportInitialize)(this.pb_Symetrie_Y)).BeginInit();
			((ISupportInitialize)(this.pbSymetrieX)).BeginInit();
			this.SuspendLayout();
			// 
			// tsButtonBar
			// 
			this.tsButtonBar.Size = new Size(881, 43);
			// 
			// pnlRecherche
			// 
			this.pnlRecherche.Size = new Size(881, 30);
			this.pnlRecherche.Style.Alignment = StringAlignment.Center;
			this.pnlRecherche.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.pnlRecherche.Style.Border = eBorderType.SingleLine;
			this.pnlRecherche.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.pnlRecherche.Style.BorderSide = (eBorderSide.Left | eBorderSide.Right | eBorderSide.Bottom);
			this.pnlRecherche.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this.pnlRecherche.Style.GradientAngle = 90;
			// 
			// pnlPrincipal
			// 
			this.pnlPrincipal.Controls.Add(this.pnlImbrication);
			this.pnlPrincipal.Controls.Add(this.PnlTooling);
			this.pnlPrincipal.Controls.Add(this.pnlGeneral);
			this.pnlPrincipal.Controls.Add(this.tsGeneral);
			this.pnlPrincipal.Padding = new Padding(20);
			this.pnlPrincipal.Size = new Size(881, 478);
			this.pnlPrincipal.Style.Alignment = StringAlignment.Center;
			this.pnlPrincipal.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.pnlPrincipal.Style.Border = eBorderType.SingleLine;
			this.pnlPrincipal.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.pnlPrincipal.Style.BorderSide = (eBorderSide.Left | eBorderSide.Right | eBorderSide.Bottom);
			this.pnlPrincipal.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this.pnlPrincipal.Style.GradientAngle = 90;
			// 
			// lblCle0
			// 
			this.lblCle0.BackgroundStyle.CornerType = eCornerType.Square;
			this.lblCle0.Location = new Point(4, 3);
			this.lblCle0.Text = "Nom";
			// 
			// tsBtnTools
			// 
			this.tsBtnTools.SubItems.AddRange(new BaseItem[] { this.btnReplace });
			// 
			// lblCle1
			// 
			this.lblCle1.BackgroundStyle.CornerType = eCornerType.Square;
			this.lblCle1.Location = new Point(351, 3);
			// 
			// ecCle1
			// 
			this.ecCle1.Location = new Point(457, 4);
			// 
			// dockSiteTop
			// 
			this.dockSiteTop.Size = new Size(881, 0);
			// 
			// dockSiteBottom
			// 
			this.dockSiteBottom.Location = new Point(0, 551);
			this.dockSiteBottom.Size = new Size(881, 0);
			// 
			// dockSiteLeft
			// 
			this.dockSiteLeft.Size = new Size(0, 551);
			// 
			// dockSiteRight
			// 
			this.dockSiteRight.Location = new Point(881, 0);
			this.dockSiteRight.Size = new Size(0, 551);
			// 
			// toolBarDockSiteLeft
			// 
			this.toolBarDockSiteLeft.Size = new Size(0, 551);
			// 
			// toolBarDockSiteRight
			// 
			this.toolBarDockSiteRight.Location = new Point(881, 0);
			this.toolBarDockSiteRight.Size = new Size(0, 551);
			// 
			// toolBarDockSiteTop
			// 
			this.toolBarDockSiteTop.Size = new Size(881, 0);
			// 
			// toolBarDockSiteBottom
			// 
			this.toolBarDockSiteBottom.Location = new Point(0, 551);
			this.toolBarDockSiteBottom.Size = new Size(881, 0);
			// 
			// ecCle0
			// 
			this.ecCle0.AutoCreation = true;
			this.ecCle0.Champ = "NOM";
			this.ecCle0.ChampCle = "";
			this.ecCle0.Table = "";
			this.ecCle0.Titre = "Nom";
			// 
			// painting_RowBindingSource
			// 
			this.painting_RowBindingSource.DataSource = typeof(Painting_Row);
			// 
			// bindingSource1
			// 
			this.bindingSource1.DataSource = typeof(Variables);
			// 
			// tsGeneral
			// 
			this.tsGeneral.AutoSelectAttachedControl = true;
			this.tsGeneral.ColorScheme.TabBackground = Color.Transparent;
			this.tsGeneral.ColorScheme.TabBackground2 = Color.Transparent;
			this.tsGeneral.ColorScheme.TabItemBackgroundColorBlend.AddRange(new BackgroundColorBlend[] { new BackgroundColorBlend(Color.FromArgb(215, 230, 249), 0f), new BackgroundColorBlend(Color.FromArgb(199, 220, 248), 0.45f), new BackgroundColorBlend(Color.FromArgb(179, 208, 245), 0.45f), new BackgroundColorBlend(Color.FromArgb(215, 229, 247), 1f) });
			this.tsGeneral.ColorScheme.TabItemHotBackgroundColorBlend.AddRange(new BackgroundColorBlend[] { new BackgroundColorBlend(Color.FromArgb(255, 253, 235), 0f), new BackgroundColorBlend(Color.FromArgb(255, 236, 168), 0.45f), new BackgroundColorBlend(Color.FromArgb(255, 218, 89), 0.45f), new BackgroundColorBlend(Color.FromArgb(255, 230, 141), 1f) });
			this.tsGeneral.ColorScheme.TabItemSelectedBackgroundColorBlend.AddRange(new BackgroundColorBlend[] { new BackgroundColorBlend(Color.White, 0f), new BackgroundColorBlend(Color.FromArgb(253, 253, 254), 0.45f), new BackgroundColorBlend(Color.FromArgb(253, 253, 254), 0.45f), new BackgroundColorBlend(Color.FromArgb(253, 253, 254), 1f) });
			this.tsGeneral.CanReorderTabs = false;
			this.tsGeneral.CloseButtonVisible = false;
			this.tsGeneral.Dock = DockStyle.Top;
			this.tsGeneral.ForeColor = Color.Black;
			this.tsGeneral.Location = new Point(20, 20);
			this.tsGeneral.Name = "tsGeneral";
			this.tsGeneral.SelectedTab = this.tiGeneral;
			this.tsGeneral.SelectedTabFont = new Font("Arial", 8.25f, FontStyle.Bold);
			this.tsGeneral.Size = new Size(841, 27);
			this.tsGeneral.Style = eTabStripStyle.Office2010BackstageBlue;
			this.tsGeneral.TabAlignment = eTabStripAlignment.Bottom;
			this.tsGeneral.TabIndex = 17;
			this.tsGeneral.TabLayoutType = eTabLayoutType.SingleLineFixed;
			this.tsGeneral.Tabs.Add(this.tiGeneral);
			this.tsGeneral.Tabs.Add(this.tiTooling);
			this.tsGeneral.Tabs.Add(this.tiImbrication);
			// 
			// tiGeneral
			// 
			this.tiGeneral.AttachedControl = this.pnlGeneral;
			this.tiGeneral.Name = "tiGeneral";
			this.tiGeneral.Text = "Général";
			// 
			// pnlGeneral
			// 
			this.pnlGeneral.CanvasColor = SystemColors.Control;
			this.pnlGeneral.ColorSchemeStyle = eDotNetBarStyle.Office2010;
			this.pnlGeneral.Controls.Add(this.gpPntUsi);
			this.pnlGeneral.Controls.Add(this.rbpTOS_TYP);
			this.pnlGeneral.Controls.Add(this.gpIdentifiant);
			this.pnlGeneral.DisabledBackColor = Color.Empty;
			this.pnlGeneral.Dock = DockStyle.Fill;
			this.pnlGeneral.Location = new Point(20, 47);
			this.pnlGeneral.Name = "pnlGeneral";
			this.pnlGeneral.Size = new Size(841, 411);
			this.pnlGeneral.Style.Alignment = StringAlignment.Center;
			this.pnlGeneral.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.pnlGeneral.Style.Border = eBorderType.SingleLine;
			this.pnlGeneral.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.pnlGeneral.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this.pnlGeneral.Style.GradientAngle = 90;
			this.pnlGeneral.TabIndex = 18;
			// 
			// gpPntUsi
			// 
			this.gpPntUsi.BackColor = Color.FromArgb(255, 255, 255);
			this.gpPntUsi.CanvasColor = SystemColors.Control;
			this.gpPntUsi.ColorSchemeStyle = eDotNetBarStyle.Office2010;
			this.gpPntUsi.Controls.Add(this.cbPntUsi);
			this.gpPntUsi.Controls.Add(this.labelX26);
			this.gpPntUsi.DisabledBackColor = Color.Empty;
			this.gpPntUsi.Location = new Point(17, 319);
			this.gpPntUsi.Name = "groupPanel4";
			this.gpPntUsi.Size = new Size(388, 63);
			this.gpPntUsi.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
			this.gpPntUsi.Style.BackColorGradientAngle = 90;
			this.gpPntUsi.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
			this.gpPntUsi.Style.BorderBottom = eStyleBorderType.Solid;
			this.gpPntUsi.Style.BorderBottomWidth = 1;
			this.gpPntUsi.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
			this.gpPntUsi.Style.BorderLeft = eStyleBorderType.Solid;
			this.gpPntUsi.Style.BorderLeftWidth = 1;
			this.gpPntUsi.Style.BorderRight = eStyleBorderType.Solid;
			this.gpPntUsi.Style.BorderRightWidth = 1;
			this.gpPntUsi.Style.BorderTop = eStyleBorderType.Solid;
			this.gpPntUsi.Style.BorderTopWidth = 1;
			this.gpPntUsi.Style.CornerDiameter = 4;
			this.gpPntUsi.Style.CornerType = eCornerType.Rounded;
			this.gpPntUsi.Style.TextAlignment = eStyleTextAlignment.Center;
			this.gpPntUsi.Style.TextColorSchemePart = eColorSchemePart.PanelText;
			this.gpPntUsi.Style.TextLineAlignment = eStyleTextAlignment.Near;
			this.gpPntUsi.StyleMouseDown.CornerType = eCornerType.Square;
			this.gpPntUsi.StyleMouseOver.CornerType = eCornerType.Square;
			this.gpPntUsi.TabIndex = 19;
			// 
			// cbPntUsi
			// 
			this.cbPntUsi.DataBindings.Add(new Binding("SelectedIndex", this.painting_RowBindingSource, "PntUsi_ID", true, DataSourceUpdateMode.OnPropertyChanged));
			this.cbPntUsi.DisplayMember = "Text";
			this.cbPntUsi.DrawMode = DrawMode.OwnerDrawFixed;
			this.cbPntUsi.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cbPntUsi.ForeColor = Color.Black;
			this.cbPntUsi.FormattingEnabled = true;
			this.cbPntUsi.ItemHeight = 15;
			this.cbPntUsi.Location = new Point(133, 18);
			this.cbPntUsi.Name = "cbPntUsi";
			this.cbPntUsi.Size = new Size(207, 21);
			this.cbPntUsi.Style = eDotNetBarStyle.Office2010;
			this.cbPntUsi.TabIndex = 13;
			// 
			// labelX26
			// 
			this.labelX26.BackgroundStyle.CornerType = eCornerType.Square;
			this.labelX26.Location = new Point(11, 16);
			this.labelX26.Name = "labelX26";
			this.labelX26.Size = new Size(121, 23);
			this.labelX26.TabIndex = 12;
			this.labelX26.Text = "Type d\'utilisation";
			// 
			// rbpTOS_TYP
			// 
			this.rbpTOS_TYP.BackColor = Color.FromArgb(255, 255, 255);
			this.rbpTOS_TYP.CanvasColor = SystemColors.Control;
			this.rbpTOS_TYP.ColorSchemeStyle = eDotNetBarStyle.Office2010;
			this.rbpTOS_TYP.Controls.Add(this.rbU2);
			this.rbpTOS_TYP.Controls.Add(this.rbT);
			this.rbpTOS_TYP.Controls.Add(this.rbTp);
			this.rbpTOS_TYP.Controls.Add(this.rbTphD);
			this.rbpTOS_TYP.Controls.Add(this.rbM);
			this.rbpTOS_TYP.DataBindings.Add(new Binding("Value", this.painting_RowBindingSource, "PntPen_ID", true, DataSourceUpdateMode.OnPropertyChanged));
			this.rbpTOS_TYP.DisabledBackColor = Color.Empty;
			this.rbpTOS_TYP.Location = new Point(17, 123);
			this.rbpTOS_TYP.Name = "radioButtonPanel5";
			this.rbpTOS_TYP.Size = new Size(388, 181);
			this.rbpTOS_TYP.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
			this.rbpTOS_TYP.Style.BackColorGradientAngle = 90;
			this.rbpTOS_TYP.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
			this.rbpTOS_TYP.Style.BorderBottom = eStyleBorderType.Solid;
			this.rbpTOS_TYP.Style.BorderBottomWidth = 1;
			this.rbpTOS_TYP.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
			this.rbpTOS_TYP.Style.BorderLeft = eStyleBorderType.Solid;
			this.rbpTOS_TYP.Style.BorderLeftWidth = 1;
			this.rbpTOS_TYP.Style.BorderRight = eStyleBorderType.Solid;
			this.rbpTOS_TYP.Style.BorderRightWidth = 1;
			this.rbpTOS_TYP.Style.BorderTop = eStyleBorderType.Solid;
			this.rbpTOS_TYP.Style.BorderTopWidth = 1;
			this.rbpTOS_TYP.Style.CornerDiameter = 4;
			this.rbpTOS_TYP.Style.CornerType = eCornerType.Rounded;
			this.rbpTOS_TYP.Style.TextAlignment = eStyleTextAlignment.Center;
			this.rbpTOS_TYP.Style.TextColorSchemePart = eColorSchemePart.PanelText;
			this.rbpTOS_TYP.Style.TextLineAlignment = eStyleTextAlignment.Near;
			this.rbpTOS_TYP.StyleMouseDown.CornerType = eCornerType.Square;
			this.rbpTOS_TYP.StyleMouseOver.CornerType = eCornerType.Square;
			this.rbpTOS_TYP.TabIndex = 18;
			this.rbpTOS_TYP.Text = "Type de Pente";
			this.rbpTOS_TYP.Value = 3;
			this.rbpTOS_TYP.ValueObject = 3;
			// 
			// rbU2
			// 
			this.rbU2.BackColor = Color.Transparent;
			this.rbU2.BackgroundStyle.CornerType = eCornerType.Square;
			this.rbU2.CheckBoxStyle = eCheckBoxStyle.RadioButton;
			this.rbU2.Location = new Point(11, 119);
			this.rbU2.Name = "rbU2";
			this.rbU2.Size = new Size(368, 23);
			this.rbU2.TabIndex = 4;
			this.rbU2.TabStop = false;
			this.rbU2.Tag = "PntPen_ID";
			this.rbU2.Text = "Les deux";
			// 
			// rbT
			// 
			this.rbT.BackColor = Color.Transparent;
			this.rbT.BackgroundStyle.CornerType = eCornerType.Square;
			this.rbT.CheckBoxStyle = eCheckBoxStyle.RadioButton;
			this.rbT.Checked = true;
			this.rbT.CheckState = CheckState.Checked;
			this.rbT.CheckValue = "19";
			this.rbT.Location = new Point(11, 90);
			this.rbT.Name = "rbT";
			this.rbT.Size = new Size(200, 23);
			this.rbT.TabIndex = 3;
			this.rbT.Tag = "PntPen_ID";
			this.rbT.Text = "Traditionnel";
			// 
			// rbTp
			// 
			this.rbTp.BackColor = Color.Transparent;
			this.rbTp.BackgroundStyle.CornerType = eCornerType.Square;
			this.rbTp.CheckBoxStyle = eCheckBoxStyle.RadioButton;
			this.rbTp.Location = new Point(11, 61);
			this.rbTp.Name = "rbTp";
			this.rbTp.Size = new Size(200, 23);
			this.rbTp.TabIndex = 2;
			this.rbTp.TabStop = false;
			this.rbTp.Tag = "PntPen_ID";
			this.rbTp.Text = "Traditionnel Plank";
			// 
			// rbTphD
			// 
			this.rbTphD.BackColor = Color.Transparent;
			this.rbTphD.BackgroundStyle.CornerType = eCornerType.Square;
			this.rbTphD.CheckBoxStyle = eCheckBoxStyle.RadioButton;
			this.rbTphD.Location = new Point(11, 32);
			this.rbTphD.Name = "rbTphD";
			this.rbTphD.Size = new Size(200, 23);
			this.rbTphD.TabIndex = 1;
			this.rbTphD.TabStop = false;
			this.rbTphD.Tag = "PntPen_ID";
			this.rbTphD.Text = "Traditionnel Plank Horizontale";
			// 
			// rbM
			// 
			this.rbM.BackColor = Color.Transparent;
			this.rbM.BackgroundStyle.CornerType = eCornerType.Square;
			this.rbM.CheckBoxStyle = eCheckBoxStyle.RadioButton;
			this.rbM.Location = new Point(11, 3);
			this.rbM.Name = "rbM";
			this.rbM.Size = new Size(200, 23);
			this.rbM.TabIndex = 0;
			this.rbM.TabStop = false;
			this.rbM.Tag = "PntPen_ID";
			this.rbM.Text = "Multi ajustable";
			// 
			// gpIdentifiant
			// 
			this.gpIdentifiant.BackColor = Color.FromArgb(255, 255, 255);
			this.gpIdentifiant.CanvasColor = SystemColors.Control;
			this.gpIdentifiant.ColorSchemeStyle = eDotNetBarStyle.Office2010;
			this.gpIdentifiant.Controls.Add(this.pNT_THKSP_TexteBox_Mesure);
			this.gpIdentifiant.Controls.Add(this.pNT_NOMTextBoxX);
			this.gpIdentifiant.Controls.Add(this.labelX2);
			this.gpIdentifiant.Controls.Add(this.labelX1);
			this.gpIdentifiant.DisabledBackColor = Color.Empty;
			this.gpIdentifiant.Location = new Point(17, 20);
			this.gpIdentifiant.Name = "gpIdentifiant";
			this.gpIdentifiant.Size = new Size(388, 97);
			this.gpIdentifiant.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
			this.gpIdentifiant.Style.BackColorGradientAngle = 90;
			this.gpIdentifiant.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
			this.gpIdentifiant.Style.BorderBottom = eStyleBorderType.Solid;
			this.gpIdentifiant.Style.BorderBottomWidth = 1;
			this.gpIdentifiant.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
			this.gpIdentifiant.Style.BorderLeft = eStyleBorderType.Solid;
			this.gpIdentifiant.Style.BorderLeftWidth = 1;
			this.gpIdentifiant.Style.BorderRight = eStyleBorderType.Solid;
			this.gpIdentifiant.Style.BorderRightWidth = 1;
			this.gpIdentifiant.Style.BorderTop = eStyleBorderType.Solid;
			this.gpIdentifiant.Style.BorderTopWidth = 1;
			this.gpIdentifiant.Style.CornerDiameter = 4;
			this.gpIdentifiant.Style.CornerType = eCornerType.Rounded;
			this.gpIdentifiant.Style.TextAlignment = eStyleTextAlignment.Center;
			this.gpIdentifiant.Style.TextColorSchemePart = eColorSchemePart.PanelText;
			this.gpIdentifiant.Style.TextLineAlignment = eStyleTextAlignment.Near;
			this.gpIdentifiant.StyleMouseDown.CornerType = eCornerType.Square;
			this.gpIdentifiant.StyleMouseOver.CornerType = eCornerType.Square;
			this.gpIdentifiant.TabIndex = 16;
			// 
			// pNT_THKSP_TexteBox_Mesure
			// 
			this.pNT_THKSP_TexteBox_Mesure.BackColor = Color.Transparent;
			this.pNT_THKSP_TexteBox_Mesure.DataBindings.Add(new Binding("TextBoxText", this.painting_RowBindingSource, "NT_THKSP", true, DataSourceUpdateMode.OnPropertyChanged));
			this.pNT_THKSP_TexteBox_Mesure.Location = new Point(133, 42);
			this.pNT_THKSP_TexteBox_Mesure.Margin = new Padding(0);
			this.pNT_THKSP_TexteBox_Mesure.MaximumSize = new Size(1000, 20);
			this.pNT_THKSP_TexteBox_Mesure.MinimumSize = new Size(60, 20);
			this.pNT_THKSP_TexteBox_Mesure.Name = "pNT_THKSP_TexteBox_Mesure";
			this.pNT_THKSP_TexteBox_Mesure.Size = new Size(113, 20);
			this.pNT_THKSP_TexteBox_Mesure.TabIndex = 1;
			this.pNT_THKSP_TexteBox_Mesure.TextBoxBackColor = SystemColors.Window;
			this.pNT_THKSP_TexteBox_Mesure.TextBoxForeColor = Color.Black;
			// 
			// pNT_NOMTextBoxX
			// 
			this.pNT_NOMTextBoxX.Border.Class = "TextBoxBorder";
			this.pNT_NOMTextBoxX.Border.CornerType = eCornerType.Square;
			this.pNT_NOMTextBoxX.CharacterCasing = CharacterCasing.Upper;
			this.pNT_NOMTextBoxX.DataBindings.Add(new Binding("Text", this.painting_RowBindingSource, "NOM", true, DataSourceUpdateMode.OnPropertyChanged));
			this.pNT_NOMTextBoxX.DisabledBackColor = Color.White;
			this.pNT_NOMTextBoxX.FocusHighlightColor = SystemColors.Window;
			this.pNT_NOMTextBoxX.FocusHighlightEnabled = true;
			this.pNT_NOMTextBoxX.Font = new Font("Arial", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.pNT_NOMTextBoxX.Location = new Point(133, 18);
			this.pNT_NOMTextBoxX.Name = "pNT_NOMTextBoxX";
			this.pNT_NOMTextBoxX.Size = new Size(207, 20);
			this.pNT_NOMTextBoxX.TabIndex = 0;
			// 
			// labelX2
			// 
			this.labelX2.BackgroundStyle.CornerType = eCornerType.Square;
			this.labelX2.Location = new Point(11, 41);
			this.labelX2.Name = "labelX2";
			this.labelX2.Size = new Size(118, 23);
			this.labelX2.TabIndex = 13;
			this.labelX2.Text = "Épaisseur en mm";
			// 
			// labelX1
			// 
			this.labelX1.BackgroundStyle.CornerType = eCornerType.Square;
			this.labelX1.Location = new Point(11, 17);
			this.labelX1.Name = "labelX1";
			this.labelX1.Size = new Size(118, 23);
			this.labelX1.TabIndex = 12;
			this.labelX1.Text = "Nom";
			// 
			// tiTooling
			// 
			this.tiTooling.AttachedControl = this.PnlTooling;
			this.tiTooling.Name = "tiTooling";
			this.tiTooling.Text = "Tooling";
			// 
			// PnlTooling
			// 
			this.PnlTooling.CanvasColor = SystemColors.Control;
			this.PnlTooling.ColorSchemeStyle = eDotNetBarStyle.Office2010;
			this.PnlTooling.Controls.Add(this.SourceDestTooling);
			this.PnlTooling.DisabledBackColor = Color.Empty;
			this.PnlTooling.Dock = DockStyle.Fill;
			this.PnlTooling.Location = new Point(20, 47);
			this.PnlTooling.Name = "PnlTooling";
			this.PnlTooling.Size = new Size(841, 411);
			this.PnlTooling.Style.Alignment = StringAlignment.Center;
			this.PnlTooling.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.PnlTooling.Style.Border = eBorderType.SingleLine;
			this.PnlTooling.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.PnlTooling.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this.PnlTooling.Style.GradientAngle = 90;
			this.PnlTooling.TabIndex = 19;
			// 
			// SourceDestTooling
			// 
			this.SourceDestTooling.BackColor = Color.Transparent;
			this.SourceDestTooling.Location = new Point(27, 20);
			this.SourceDestTooling.Margin = new Padding(0);
			this.SourceDestTooling.MinimumSize = new Size(150, 300);
			this.SourceDestTooling.Name = "SourceDestTooling";
			this.SourceDestTooling.Size = new Size(491, 357);
			this.SourceDestTooling.TabIndex = 10;
			// 
			// tiImbrication
			// 
			this.tiImbrication.AttachedControl = this.pnlImbrication;
			this.tiImbrication.Name = "tiImbrication";
			this.tiImbrication.Text = "Imbrication / Lot unitaire";
			// 
			// pnlImbrication
			// 
			this.pnlImbrication.CanvasColor = SystemColors.Control;
			this.pnlImbrication.ColorSchemeStyle = eDotNetBarStyle.Office2010;
			this.pnlImbrication.Controls.Add(this.grp_LotUnit);
			this.pnlImbrication.DisabledBackColor = Color.Empty;
			this.pnlImbrication.Dock = DockStyle.Fill;
			this.pnlImbrication.Location = new Point(20, 47);
			this.pnlImbrication.Name = "pnlImbrication";
			this.pnlImbrication.Size = new Size(841, 411);
			this.pnlImbrication.Style.Alignment = StringAlignment.Center;
			this.pnlImbrication.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.pnlImbrication.Style.Border = eBorderType.SingleLine;
			this.pnlImbrication.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.pnlImbrication.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this.pnlImbrication.Style.GradientAngle = 90;
			this.pnlImbrication.TabIndex = 20;
			// 
			// grp_LotUnit
			// 
			this.grp_LotUnit.BackColor = Color.FromArgb(255, 255, 255);
			this.grp_LotUnit.CanvasColor = SystemColors.Control;
			this.grp_LotUnit.ColorSchemeStyle = eDotNetBarStyle.Office2010;
			this.grp_LotUnit.Controls.Add(this.grpSymetrie);
			this.grp_LotUnit.Controls.Add(this.lblLotUnit);
			this.grp_LotUnit.Controls.Add(this.chbLotUnit);
			this.grp_LotUnit.DisabledBackColor = Color.Empty;
			this.grp_LotUnit.Location = new Point(12, 17);
			this.grp_LotUnit.Name = "grp_LotUnit";
			this.grp_LotUnit.Size = new Size(388, 225);
			this.grp_LotUnit.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
			this.grp_LotUnit.Style.BackColorGradientAngle = 90;
			this.grp_LotUnit.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
			this.grp_LotUnit.Style.BorderBottom = eStyleBorderType.Solid;
			this.grp_LotUnit.Style.BorderBottomWidth = 1;
			this.grp_LotUnit.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
			this.grp_LotUnit.Style.BorderLeft = eStyleBorderType.Solid;
			this.grp_LotUnit.Style.BorderLeftWidth = 1;
			this.grp_LotUnit.Style.BorderRight = eStyleBorderType.Solid;
			this.grp_LotUnit.Style.BorderRightWidth = 1;
			this.grp_LotUnit.Style.BorderTop = eStyleBorderType.Solid;
			this.grp_LotUnit.Style.BorderTopWidth = 1;
			this.grp_LotUnit.Style.CornerDiameter = 4;
			this.grp_LotUnit.Style.CornerType = eCornerType.Rounded;
			this.grp_LotUnit.Style.TextAlignment = eStyleTextAlignment.Center;
			this.grp_LotUnit.Style.TextColorSchemePart = eColorSchemePart.PanelText;
			this.grp_LotUnit.Style.TextLineAlignment = eStyleTextAlignment.Near;
			this.grp_LotUnit.StyleMouseDown.CornerType = eCornerType.Square;
			this.grp_LotUnit.StyleMouseOver.CornerType = eCornerType.Square;
			this.grp_LotUnit.TabIndex = 17;
			// 
			// grpSymetrie
			// 
			this.grpSymetrie.BackColor = Color.FromArgb(255, 255, 255);
			this.grpSymetrie.CanvasColor = SystemColors.Control;
			this.grpSymetrie.ColorSchemeStyle = eDotNetBarStyle.Office2010;
			this.grpSymetrie.Controls.Add(this.chbSymXY);
			this.grpSymetrie.Controls.Add(this.chbSymY);
			this.grpSymetrie.Controls.Add(this.pbSymetrieXY);
			this.grpSymetrie.Controls.Add(this.pb_Symetrie_Y);
			this.grpSymetrie.Controls.Add(this.pbSymetrieX);
			this.grpSymetrie.Controls.Add(this.chbSymX);
			this.grpSymetrie.DisabledBackColor = Color.Empty;
			this.grpSymetrie.Location = new Point(3, 42);
			this.grpSymetrie.Name = "grpSymetrie";
			this.grpSymetrie.Size = new Size(292, 153);
			this.grpSymetrie.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
			this.grpSymetrie.Style.BackColorGradientAngle = 90;
			this.grpSymetrie.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
			this.grpSymetrie.Style.BorderBottom = eStyleBorderType.Solid;
			this.grpSymetrie.Style.BorderBottomWidth = 1;
			this.grpSymetrie.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
			this.grpSymetrie.Style.BorderLeft = eStyleBorderType.Solid;
			this.grpSymetrie.Style.BorderLeftWidth = 1;
			this.grpSymetrie.Style.BorderRight = eStyleBorderType.Solid;
			this.grpSymetrie.Style.BorderRightWidth = 1;
			this.grpSymetrie.Style.BorderTop = eStyleBorderType.Solid;
			this.grpSymetrie.Style.BorderTopWidth = 1;
			this.grpSymetrie.Style.CornerDiameter = 4;
			this.grpSymetrie.Style.CornerType = eCornerType.Rounded;
			this.grpSymetrie.Style.TextAlignment = eStyleTextAlignment.Center;
			this.grpSymetrie.Style.TextColorSchemePart = eColorSchemePart.PanelText;
			this.grpSymetrie.Style.TextLineAlignment = eStyleTextAlignment.Near;
			this.grpSymetrie.StyleMouseDown.CornerType = eCornerType.Square;
			this.grpSymetrie.StyleMouseOver.CornerType = eCornerType.Square;
			this.grpSymetrie.TabIndex = 18;
			this.grpSymetrie.Text = "Symétrie";
			// 
			// chbSymXY
			// 
			this.chbSymXY.BackColor = Color.Transparent;
			this.chbSymXY.BackgroundStyle.CornerType = eCornerType.Square;
			this.chbSymXY.DataBindings.Add(new Binding("Checked", this.painting_RowBindingSource, "PntTop_SYMY", true, DataSourceUpdateMode.OnPropertyChanged));
			this.chbSymXY.Location = new Point(97, 91);
			this.chbSymXY.Name = "cb_Symetrie_XY";
			this.chbSymXY.Size = new Size(186, 23);
			this.chbSymXY.TabIndex = 5;
			this.chbSymXY.Text = "Symétrie selon Y et X";
			// 
			// chbSymY
			// 
			this.chbSymY.BackColor = Color.Transparent;
			this.chbSymY.BackgroundStyle.CornerType = eCornerType.Square;
			this.chbSymY.DataBindings.Add(new Binding("Checked", this.painting_RowBindingSource, "PntTop_SYMY", true, DataSourceUpdateMode.OnPropertyChanged));
			this.chbSymY.Location = new Point(97, 51);
			this.chbSymY.Name = "cb_Symetrie_Y";
			this.chbSymY.Size = new Size(186, 23);
			this.chbSymY.TabIndex = 4;
			this.chbSymY.Text = "Symétrie selon Y";
			// 
			// pbSymetrieXY
			// 
			this.pbSymetrieXY.Image = (Image)componentResourceManager.GetObject("pb_Symetrie_XY.Image");
			this.pbSymetrieXY.Location = new Point(37, 89);
			this.pbSymetrieXY.Name = "pb_Symetrie_XY";
			this.pbSymetrieXY.Size = new Size(32, 27);
			this.pbSymetrieXY.SizeMode = PictureBoxSizeMode.AutoSize;
			this.pbSymetrieXY.TabIndex = 3;
			this.pbSymetrieXY.TabStop = false;
			// 
			// pb_Symetrie_Y
			// 
			this.pb_Symetrie_Y.Image = (Image)componentResourceManager.GetObject("pb_Symetrie_Y.Image");
			this.pb_Symetrie_Y.Location = new Point(37, 46);
			this.pb_Symetrie_Y.Name = "pb_Symetrie_Y";
			this.pb_Symetrie_Y.Size = new Size(27, 32);
			this.pb_Symetrie_Y.SizeMode = PictureBoxSizeMode.AutoSize;
			this.pb_Symetrie_Y.TabIndex = 2;
			this.pb_Symetrie_Y.TabStop = false;
			// 
			// pbSymetrieX
			// 
			this.pbSymetrieX.Image = (Image)componentResourceManager.GetObject("pb_Symetrie_X.Image");
			this.pbSymetrieX.Location = new Point(37, 3);
			this.pbSymetrieX.Name = "pb_Symetrie_X";
			this.pbSymetrieX.Size = new Size(27, 32);
			this.pbSymetrieX.SizeMode = PictureBoxSizeMode.AutoSize;
			this.pbSymetrieX.TabIndex = 1;
			this.pbSymetrieX.TabStop = false;
			// 
			// chbSymX
			// 
			this.chbSymX.BackColor = Color.Transparent;
			this.chbSymX.BackgroundStyle.CornerType = eCornerType.Square;
			this.chbSymX.DataBindings.Add(new Binding("Checked", this.painting_RowBindingSource, "PntTop_SYMX", true, DataSourceUpdateMode.OnPropertyChanged));
			this.chbSymX.Location = new Point(97, 12);
			this.chbSymX.Name = "cb_Symetrie_X";
			this.chbSymX.Size = new Size(186, 23);
			this.chbSymX.TabIndex = 0;
			this.chbSymX.Text = "Symétrie selon X";
			// 
			// lblLotUnit
			// 
			this.lblLotUnit.BackgroundStyle.CornerType = eCornerType.Square;
			this.lblLotUnit.Location = new Point(3, 3);
			this.lblLotUnit.Name = "lblLotUnit";
			this.lblLotUnit.Size = new Size(75, 23);
			this.lblLotUnit.TabIndex = 17;
			this.lblLotUnit.Text = "Lot unitaire";
			// 
			// chbLotUnit
			// 
			this.chbLotUnit.BackgroundStyle.CornerType = eCornerType.Square;
			this.chbLotUnit.DataBindings.Add(new Binding("Checked", this.painting_RowBindingSource, "PntLot_UNI", true, DataSourceUpdateMode.OnPropertyChanged));
			this.chbLotUnit.Location = new Point(128, 3);
			this.chbLotUnit.Name = "chbLotUnit";
			this.chbLotUnit.Size = new Size(100, 23);
			this.chbLotUnit.Style = eDotNetBarStyle.Office2010;
			this.chbLotUnit.TabIndex = 16;
			// 
			// btnReplace
			// 
			this.btnReplace.Icon = (Icon)componentResourceManager.GetObject("btnReplace.Icon");
			this.btnReplace.Name = "btnReplace";
			this.btnReplace.Text = "Remplacements";
			// 
			// FormPainting
			// 
			this.ActiveKey2 = false;
			this.HelpId = 44;
			this.Icon = (Icon)componentResourceManager.GetObject("$this.Icon");
			this.LabelKey1 = "Nom";
			this.MinimumSize = new Size(800, 550);
			this.Name = "FormPainting";
			this.Size = new Size(881, 551);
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
			((ISupportInitialize)(this.tsButtonBar)).EndInit();
			this.pnlRecherche.ResumeLayout(false);
			this.pnlPrincipal.ResumeLayout(false);
			((ISupportInitialize)(this.errorProviderForm)).EndInit();
			((ISupportInitialize)(this.painting_RowBindingSource)).EndInit();
			((ISupportInitialize)(this.bindingSource1)).EndInit();
			this.pnlGeneral.ResumeLayout(false);
			this.gpPntUsi.ResumeLayout(false);
			this.rbpTOS_TYP.ResumeLayout(false);
			this.gpIdentifiant.ResumeLayout(false);
			this.PnlTooling.ResumeLayout(false);
			this.pnlImbrication.ResumeLayout(false);
			this.grp_LotUnit.ResumeLayout(false);
			this.grpSymetrie.ResumeLayout(false);
			this.grpSymetrie.PerformLayout();
			((ISupportInitialize)(this.pbSymetrieXY)).EndInit();
			((ISupportInitialize)(this.pb_Symetrie_Y)).EndInit();
			((ISupportInitialize)(this.pbSymetrieX)).EndInit();
			this.ResumeLayout(false);

		}

		private IContainer components;

		internal BindingSource painting_RowBindingSource;

		private BindingSource bindingSource1;

		internal TabStrip tsGeneral;

		internal TabItem tiGeneral;

		internal TabItem tiTooling;

		private PanelEx pnlGeneral;

		private GroupPanel gpIdentifiant;

		internal TexteBoxMesure pNT_THKSP_TexteBox_Mesure;

		internal SPTextBox pNT_NOMTextBoxX;

		private LabelX labelX2;

		private LabelX labelX1;

		private PanelEx PnlTooling;

		internal SourceDest SourceDestTooling;

		private PanelEx pnlImbrication;

		internal TabItem tiImbrication;

		private GroupPanel grp_LotUnit;

		internal CheckBoxX chbSymXY;

		internal CheckBoxX chbSymY;

		internal PictureBox pbSymetrieXY;

		private PictureBox pb_Symetrie_Y;

		private PictureBox pbSymetrieX;

		internal CheckBoxX chbSymX;

		private CheckBoxX rbU2;

		private CheckBoxX rbT;

		private CheckBoxX rbTp;

		private CheckBoxX rbTphD;

		private CheckBoxX rbM;

		internal RadioButtonPanel rbpTOS_TYP;

		internal ButtonItem btnReplace;

		private GroupPanel grpSymetrie;

		internal LabelX lblLotUnit;

		internal CheckBoxX chbLotUnit;

		internal SpComboBox cbPntUsi;

		private LabelX labelX26;

		internal GroupPanel gpPntUsi;
	}
}
