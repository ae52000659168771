namespace Jalvavel.Forms.Plm.Palletizing
{
	[global::System.ComponentModel.DesignTimeVisible(false)]
	public class FormConfigurationPalletizing : Jalvavel.Forms.Data.FormStandard
	{
		public FormConfigurationPalletizing()
		{
			this.InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.ioc != null)
			{
				this.ioc.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.ioc = new global::System.ComponentModel.Container();
			this.pnlGeneral = new global::DevComponents.DotNetBar.PanelEx();
			this.gpGeneral = new global::DevComponents.DotNetBar.Controls.GroupPanel();
			this.tbPalIdExt = new global::ElnoRa.SPTextBox();
			this.bsPcydaTiaw = new global::System.Windows.Forms.BindingSource(this.ioc);
			this.labelX1 = new global::DevComponents.DotNetBar.LabelX();
			this.tbmPalHeightMax = new global::ElnoRa.TexteBoxMesure();
			this.lblPalHeightMax = new global::DevComponents.DotNetBar.LabelX();
			this.tbmPalWeightMax = new global::ElnoRa.TexteBoxMesure();
			this.lblPalWeightMax = new global::DevComponents.DotNetBar.LabelX();
			this.tbmPalHeight = new global::ElnoRa.TexteBoxMesure();
			this.tbmPalWidth = new global::ElnoRa.TexteBoxMesure();
			this.lblPalHeight = new global::DevComponents.DotNetBar.LabelX();
			this.lblPalWidth = new global::DevComponents.DotNetBar.LabelX();
			this.tbmPalLength = new global::ElnoRa.TexteBoxMesure();
			this.tbPalNam = new global::ElnoRa.SPTextBox();
			this.lblPalDes = new global::DevComponents.DotNetBar.LabelX();
			this.lblPalLength = new global::DevComponents.DotNetBar.LabelX();
			this.tbPalDes = new global::ElnoRa.SPTextBox();
			this.lblPalName = new global::DevComponents.DotNetBar.LabelX();
			this.tabStrip = new global::DevComponents.DotNetBar.TabStrip();
			this.tiGeneral = new global::DevComponents.DotNetBar.TabItem(this.ioc);
			((global::System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
			this.pnlRecherche.SuspendLayout();
			this.pnlPrincipal.SuspendLayout();
			((global::System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
			this.pnlGeneral.SuspendLayout();
			this.gpGeneral.SuspendLayout();
			((global::System.ComponentModel.ISupportInitialize)(this.bsPcydaTiaw)).BeginInit();
			this.SuspendLayout();
			// 
			// tsButtonBar
			// 
			this.tsButtonBar.Size = new global::System.Drawing.Size(911, 43);
			// 
			// pnlRecherche
			// 
			this.pnlRecherche.Size = new global::System.Drawing.Size(911, 30);
			this.pnlRecherche.Style.Alignment = global::System.Drawing.StringAlignment.Center;
			this.pnlRecherche.Style.BackColor1.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.pnlRecherche.Style.Border = global::DevComponents.DotNetBar.eBorderType.SingleLine;
			this.pnlRecherche.Style.BorderColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.pnlRecherche.Style.BorderSide = ((global::DevComponents.DotNetBar.eBorderSide)(((global::DevComponents.DotNetBar.eBorderSide.Left | global::DevComponents.DotNetBar.eBorderSide.Right) 
            | global::DevComponents.DotNetBar.eBorderSide.Bottom)));
			this.pnlRecherche.Style.ForeColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.pnlRecherche.Style.GradientAngle = 90;
			// 
			// pnlPrincipal
			// 
			this.pnlPrincipal.Controls.Add(this.pnlGeneral);
			this.pnlPrincipal.Controls.Add(this.tabStrip);
			this.pnlPrincipal.Padding = new global::System.Windows.Forms.Padding(20);
			this.pnlPrincipal.Size = new global::System.Drawing.Size(911, 399);
			this.pnlPrincipal.Style.Alignment = global::System.Drawing.StringAlignment.Center;
			this.pnlPrincipal.Style.BackColor1.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.pnlPrincipal.Style.Border = global::DevComponents.DotNetBar.eBorderType.SingleLine;
			this.pnlPrincipal.Style.BorderColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.pnlPrincipal.Style.BorderSide = ((global::DevComponents.DotNetBar.eBorderSide)(((global::DevComponents.DotNetBar.eBorderSide.Left | global::DevComponents.DotNetBar.eBorderSide.Right) 
            | global::DevComponents.DotNetBar.eBorderSide.Bottom)));
			this.pnlPrincipal.Style.ForeColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.pnlPrincipal.Style.GradientAngle = 90;
			// 
			// lblCle0
			// 
			// 
			// 
			// 
			this.lblCle0.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
			this.lblCle0.Text = global::aps.aicm(150270);
			// 
			// lblCle1
			// 
			// 
			// 
			// 
			this.lblCle1.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
			// 
			// dockSiteTop
			// 
			this.dockSiteTop.Size = new global::System.Drawing.Size(911, 0);
			// 
			// dockSiteBottom
			// 
			this.dockSiteBottom.Location = new global::System.Drawing.Point(0, 472);
			this.dockSiteBottom.Size = new global::System.Drawing.Size(911, 0);
			// 
			// dockSiteLeft
			// 
			this.dockSiteLeft.Size = new global::System.Drawing.Size(0, 472);
			// 
			// dockSiteRight
			// 
			this.dockSiteRight.Location = new global::System.Drawing.Point(911, 0);
			this.dockSiteRight.Size = new global::System.Drawing.Size(0, 472);
			// 
			// toolBarDockSiteLeft
			// 
			this.toolBarDockSiteLeft.Size = new global::System.Drawing.Size(0, 472);
			// 
			// toolBarDockSiteRight
			// 
			this.toolBarDockSiteRight.Location = new global::System.Drawing.Point(911, 0);
			this.toolBarDockSiteRight.Size = new global::System.Drawing.Size(0, 472);
			// 
			// toolBarDockSiteTop
			// 
			this.toolBarDockSiteTop.Size = new global::System.Drawing.Size(911, 0);
			// 
			// toolBarDockSiteBottom
			// 
			this.toolBarDockSiteBottom.Location = new global::System.Drawing.Point(0, 472);
			this.toolBarDockSiteBottom.Size = new global::System.Drawing.Size(911, 0);
			// 
			// ecCle0
			// 
			this.ecCle0.AutoCreation = true;
			this.ecCle0.Champ = global::aps.aicm(153651);
			this.ecCle0.ChampCle = global::aps.aicm(153610);
			this.ecCle0.Table = global::aps.aicm(153708);
			this.ecCle0.Titre = global::aps.aicm(150270);
			// 
			// pnlGeneral
			// 
			this.pnlGeneral.CanvasColor = global::System.Drawing.SystemColors.Control;
			this.pnlGeneral.ColorSchemeStyle = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.pnlGeneral.Controls.Add(this.gpGeneral);
			this.pnlGeneral.DisabledBackColor = global::System.Drawing.Color.Empty;
			this.pnlGeneral.Dock = global::System.Windows.Forms.DockStyle.Fill;
			this.pnlGeneral.Location = new global::System.Drawing.Point(20, 42);
			this.pnlGeneral.MinimumSize = new global::System.Drawing.Size(703, 167);
			this.pnlGeneral.Name = global::aps.aicm(153723);
			this.pnlGeneral.Size = new global::System.Drawing.Size(871, 337);
			this.pnlGeneral.Style.Alignment = global::System.Drawing.StringAlignment.Center;
			this.pnlGeneral.Style.BackColor1.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.pnlGeneral.Style.Border = global::DevComponents.DotNetBar.eBorderType.SingleLine;
			this.pnlGeneral.Style.BorderColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.pnlGeneral.Style.BorderSide = ((global::DevComponents.DotNetBar.eBorderSide)(((global::DevComponents.DotNetBar.eBorderSide.Left | global::DevComponents.DotNetBar.eBorderSide.Right) 
            | global::DevComponents.DotNetBar.eBorderSide.Bottom)));
			this.pnlGeneral.Style.ForeColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.pnlGeneral.Style.GradientAngle = 90;
			this.pnlGeneral.TabIndex = 6;
			// 
			// gpGeneral
			// 
			this.gpGeneral.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.gpGeneral.CanvasColor = global::System.Drawing.SystemColors.Control;
			this.gpGeneral.ColorSchemeStyle = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.gpGeneral.Controls.Add(this.tbPalIdExt);
			this.gpGeneral.Controls.Add(this.labelX1);
			this.gpGeneral.Controls.Add(this.tbmPalHeightMax);
			this.gpGeneral.Controls.Add(this.lblPalHeightMax);
			this.gpGeneral.Controls.Add(this.tbmPalWeightMax);
			this.gpGeneral.Controls.Add(this.lblPalWeightMax);
			this.gpGeneral.Controls.Add(this.tbmPalHeight);
			this.gpGeneral.Controls.Add(this.tbmPalWidth);
			this.gpGeneral.Controls.Add(this.lblPalHeight);
			this.gpGeneral.Controls.Add(this.lblPalWidth);
			this.gpGeneral.Controls.Add(this.tbmPalLength);
			this.gpGeneral.Controls.Add(this.tbPalNam);
			this.gpGeneral.Controls.Add(this.lblPalDes);
			this.gpGeneral.Controls.Add(this.lblPalLength);
			this.gpGeneral.Controls.Add(this.tbPalDes);
			this.gpGeneral.Controls.Add(this.lblPalName);
			this.gpGeneral.DisabledBackColor = global::System.Drawing.Color.Empty;
			this.gpGeneral.Location = new global::System.Drawing.Point(20, 20);
			this.gpGeneral.Name = global::aps.aicm(147582);
			this.gpGeneral.Size = new global::System.Drawing.Size(727, 230);
			// 
			// 
			// 
			this.gpGeneral.Style.BackColor2SchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.gpGeneral.Style.BackColorGradientAngle = 90;
			this.gpGeneral.Style.BackColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.gpGeneral.Style.BorderBottom = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpGeneral.Style.BorderBottomWidth = 1;
			this.gpGeneral.Style.BorderColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.gpGeneral.Style.BorderLeft = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpGeneral.Style.BorderLeftWidth = 1;
			this.gpGeneral.Style.BorderRight = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpGeneral.Style.BorderRightWidth = 1;
			this.gpGeneral.Style.BorderTop = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpGeneral.Style.BorderTopWidth = 1;
			this.gpGeneral.Style.CornerDiameter = 4;
			this.gpGeneral.Style.CornerType = global::DevComponents.DotNetBar.eCornerType.Rounded;
			this.gpGeneral.Style.TextAlignment = global::DevComponents.DotNetBar.eStyleTextAlignment.Center;
			this.gpGeneral.Style.TextColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.gpGeneral.Style.TextLineAlignment = global::DevComponents.DotNetBar.eStyleTextAlignment.Near;
			// 
			// 
			// 
			this.gpGeneral.StyleMouseDown.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.gpGeneral.StyleMouseOver.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
			this.gpGeneral.TabIndex = 0;
			// 
			// tbPalIdExt
			// 
			// 
			// 
			// 
			this.tbPalIdExt.Border.Class = global::aps.aicm(153353);
			this.tbPalIdExt.Border.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
			this.tbPalIdExt.CharacterCasing = global::System.Windows.Forms.CharacterCasing.Upper;
			this.tbPalIdExt.DataBindings.Add(new global::System.Windows.Forms.Binding(global::aps.aicm(153367), this.bsPcydaTiaw, global::aps.aicm(153372), true));
			// 
			// 
			// 
			this.tbPalIdExt.DisabledBackColor = global::System.Drawing.Color.White;
			// 
			// 
			// 
			this.tbPalIdExt.FocusHighlightColor = global::System.Drawing.SystemColors.Control;
			this.tbPalIdExt.FocusHighlightEnabled = true;
			this.tbPalIdExt.Location = new global::System.Drawing.Point(497, 22);
			this.tbPalIdExt.Name = global::aps.aicm(153447);
			this.tbPalIdExt.ReadOnly = true;
			this.tbPalIdExt.Size = new global::System.Drawing.Size(209, 20);
			this.tbPalIdExt.TabIndex = 16;
			// 
			// bsPcydaTiaw
			// 
			this.bsPcydaTiaw.DataSource = typeof(global::NormeLin.Base.Pallet.Pallet_Row);
			// 
			// labelX1
			// 
			// 
			// 
			// 
			this.labelX1.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
			this.labelX1.Location = new global::System.Drawing.Point(374, 19);
			this.labelX1.Name = global::aps.aicm(153467);
			this.labelX1.Size = new global::System.Drawing.Size(121, 23);
			this.labelX1.TabIndex = 15;
			this.labelX1.Text = global::aps.aicm(154237);
			// 
			// tbmPalHeightMax
			// 
			this.tbmPalHeightMax.BackColor = global::System.Drawing.Color.Transparent;
			this.tbmPalHeightMax.DataBindings.Add(new global::System.Windows.Forms.Binding(global::aps.aicm(150948), this.bsPcydaTiaw, global::aps.aicm(154292), true));
			this.tbmPalHeightMax.Location = new global::System.Drawing.Point(134, 196);
			this.tbmPalHeightMax.Margin = new global::System.Windows.Forms.Padding(0);
			this.tbmPalHeightMax.MaximumSize = new global::System.Drawing.Size(1000, 20);
			this.tbmPalHeightMax.MinimumSize = new global::System.Drawing.Size(60, 20);
			this.tbmPalHeightMax.Name = global::aps.aicm(154254);
			this.tbmPalHeightMax.Size = new global::System.Drawing.Size(110, 20);
			this.tbmPalHeightMax.TabIndex = 14;
			this.tbmPalHeightMax.TextBoxBackColor = global::System.Drawing.SystemColors.Window;
			this.tbmPalHeightMax.TextBoxForeColor = global::System.Drawing.Color.Black;
			// 
			// lblPalHeightMax
			// 
			// 
			// 
			// 
			this.lblPalHeightMax.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
			this.lblPalHeightMax.Location = new global::System.Drawing.Point(11, 193);
			this.lblPalHeightMax.Name = global::aps.aicm(153941);
			this.lblPalHeightMax.Size = new global::System.Drawing.Size(121, 23);
			this.lblPalHeightMax.TabIndex = 13;
			this.lblPalHeightMax.Text = global::aps.aicm(154021);
			// 
			// tbmPalWeightMax
			// 
			this.tbmPalWeightMax.BackColor = global::System.Drawing.Color.Transparent;
			this.tbmPalWeightMax.DataBindings.Add(new global::System.Windows.Forms.Binding(global::aps.aicm(150948), this.bsPcydaTiaw, global::aps.aicm(154033), true));
			this.tbmPalWeightMax.Location = new global::System.Drawing.Point(134, 167);
			this.tbmPalWeightMax.Margin = new global::System.Windows.Forms.Padding(0);
			this.tbmPalWeightMax.MaximumSize = new global::System.Drawing.Size(1000, 20);
			this.tbmPalWeightMax.MinimumSize = new global::System.Drawing.Size(60, 20);
			this.tbmPalWeightMax.Name = global::aps.aicm(150803);
			this.tbmPalWeightMax.Size = new global::System.Drawing.Size(110, 20);
			this.tbmPalWeightMax.SP_Type = global::ValvoNia.Base.Enums.MeasurementType.Weight;
			this.tbmPalWeightMax.SP_Type_Int = 1;
			this.tbmPalWeightMax.TabIndex = 12;
			this.tbmPalWeightMax.TextBoxBackColor = global::System.Drawing.SystemColors.Window;
			this.tbmPalWeightMax.TextBoxForeColor = global::System.Drawing.Color.Black;
			// 
			// lblPalWeightMax
			// 
			// 
			// 
			// 
			this.lblPalWeightMax.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
			this.lblPalWeightMax.Location = new global::System.Drawing.Point(11, 164);
			this.lblPalWeightMax.Name = global::aps.aicm(150891);
			this.lblPalWeightMax.Size = new global::System.Drawing.Size(121, 23);
			this.lblPalWeightMax.TabIndex = 11;
			this.lblPalWeightMax.Text = global::aps.aicm(153877);
			// 
			// tbmPalHeight
			// 
			this.tbmPalHeight.BackColor = global::System.Drawing.Color.Transparent;
			this.tbmPalHeight.DataBindings.Add(new global::System.Windows.Forms.Binding(global::aps.aicm(150948), this.bsPcydaTiaw, global::aps.aicm(153962), true));
			this.tbmPalHeight.Location = new global::System.Drawing.Point(134, 138);
			this.tbmPalHeight.Margin = new global::System.Windows.Forms.Padding(0);
			this.tbmPalHeight.MaximumSize = new global::System.Drawing.Size(1000, 20);
			this.tbmPalHeight.MinimumSize = new global::System.Drawing.Size(60, 20);
			this.tbmPalHeight.Name = global::aps.aicm(153978);
			this.tbmPalHeight.Size = new global::System.Drawing.Size(110, 20);
			this.tbmPalHeight.TabIndex = 10;
			this.tbmPalHeight.TextBoxBackColor = global::System.Drawing.SystemColors.Window;
			this.tbmPalHeight.TextBoxForeColor = global::System.Drawing.Color.Black;
			// 
			// tbmPalWidth
			// 
			this.tbmPalWidth.BackColor = global::System.Drawing.Color.Transparent;
			this.tbmPalWidth.DataBindings.Add(new global::System.Windows.Forms.Binding(global::aps.aicm(150948), this.bsPcydaTiaw, global::aps.aicm(150919), true));
			this.tbmPalWidth.Location = new global::System.Drawing.Point(134, 106);
			this.tbmPalWidth.Margin = new global::System.Windows.Forms.Padding(0);
			this.tbmPalWidth.MaximumSize = new global::System.Drawing.Size(1000, 20);
			this.tbmPalWidth.MinimumSize = new global::System.Drawing.Size(60, 20);
			this.tbmPalWidth.Name = global::aps.aicm(150941);
			this.tbmPalWidth.Size = new global::System.Drawing.Size(110, 20);
			this.tbmPalWidth.TabIndex = 9;
			this.tbmPalWidth.TextBoxBackColor = global::System.Drawing.SystemColors.Window;
			this.tbmPalWidth.TextBoxForeColor = global::System.Drawing.Color.Black;
			// 
			// lblPalHeight
			// 
			// 
			// 
			// 
			this.lblPalHeight.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
			this.lblPalHeight.Location = new global::System.Drawing.Point(11, 135);
			this.lblPalHeight.Name = global::aps.aicm(150907);
			this.lblPalHeight.Size = new global::System.Drawing.Size(121, 23);
			this.lblPalHeight.TabIndex = 8;
			this.lblPalHeight.Text = global::aps.aicm(150856);
			// 
			// lblPalWidth
			// 
			// 
			// 
			// 
			this.lblPalWidth.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
			this.lblPalWidth.Location = new global::System.Drawing.Point(11, 103);
			this.lblPalWidth.Name = global::aps.aicm(150864);
			this.lblPalWidth.Size = new global::System.Drawing.Size(121, 23);
			this.lblPalWidth.TabIndex = 3;
			this.lblPalWidth.Text = global::aps.aicm(150876);
			// 
			// tbmPalLength
			// 
			this.tbmPalLength.BackColor = global::System.Drawing.Color.Transparent;
			this.tbmPalLength.DataBindings.Add(new global::System.Windows.Forms.Binding(global::aps.aicm(150948), this.bsPcydaTiaw, global::aps.aicm(150955), true));
			this.tbmPalLength.Location = new global::System.Drawing.Point(134, 77);
			this.tbmPalLength.Margin = new global::System.Windows.Forms.Padding(0);
			this.tbmPalLength.MaximumSize = new global::System.Drawing.Size(1000, 20);
			this.tbmPalLength.MinimumSize = new global::System.Drawing.Size(60, 20);
			this.tbmPalLength.Name = global::aps.aicm(154109);
			this.tbmPalLength.Size = new global::System.Drawing.Size(110, 20);
			this.tbmPalLength.TabIndex = 6;
			this.tbmPalLength.TextBoxBackColor = global::System.Drawing.SystemColors.Window;
			this.tbmPalLength.TextBoxForeColor = global::System.Drawing.Color.Black;
			// 
			// tbPalNam
			// 
			// 
			// 
			// 
			this.tbPalNam.Border.Class = global::aps.aicm(153353);
			this.tbPalNam.Border.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
			this.tbPalNam.CharacterCasing = global::System.Windows.Forms.CharacterCasing.Upper;
			this.tbPalNam.DataBindings.Add(new global::System.Windows.Forms.Binding(global::aps.aicm(153367), this.bsPcydaTiaw, global::aps.aicm(153651), true));
			// 
			// 
			// 
			this.tbPalNam.DisabledBackColor = global::System.Drawing.Color.White;
			// 
			// 
			// 
			this.tbPalNam.FocusHighlightColor = global::System.Drawing.SystemColors.Window;
			this.tbPalNam.FocusHighlightEnabled = true;
			this.tbPalNam.Location = new global::System.Drawing.Point(134, 19);
			this.tbPalNam.Name = global::aps.aicm(154045);
			this.tbPalNam.Size = new global::System.Drawing.Size(209, 20);
			this.tbPalNam.TabIndex = 4;
			// 
			// lblPalDes
			// 
			// 
			// 
			// 
			this.lblPalDes.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
			this.lblPalDes.Location = new global::System.Drawing.Point(11, 45);
			this.lblPalDes.Name = global::aps.aicm(154004);
			this.lblPalDes.Size = new global::System.Drawing.Size(121, 23);
			this.lblPalDes.TabIndex = 1;
			this.lblPalDes.Text = global::aps.aicm(154087);
			// 
			// lblPalLength
			// 
			// 
			// 
			// 
			this.lblPalLength.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
			this.lblPalLength.Location = new global::System.Drawing.Point(11, 74);
			this.lblPalLength.Name = global::aps.aicm(153788);
			this.lblPalLength.Size = new global::System.Drawing.Size(121, 23);
			this.lblPalLength.TabIndex = 2;
			this.lblPalLength.Text = global::aps.aicm(153831);
			// 
			// tbPalDes
			// 
			// 
			// 
			// 
			this.tbPalDes.Border.Class = global::aps.aicm(153353);
			this.tbPalDes.Border.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
			this.tbPalDes.DataBindings.Add(new global::System.Windows.Forms.Binding(global::aps.aicm(153367), this.bsPcydaTiaw, global::aps.aicm(153855), true));
			// 
			// 
			// 
			this.tbPalDes.DisabledBackColor = global::System.Drawing.Color.White;
			// 
			// 
			// 
			this.tbPalDes.FocusHighlightColor = global::System.Drawing.SystemColors.Window;
			this.tbPalDes.FocusHighlightEnabled = true;
			this.tbPalDes.Location = new global::System.Drawing.Point(134, 48);
			this.tbPalDes.Name = global::aps.aicm(153799);
			this.tbPalDes.Size = new global::System.Drawing.Size(209, 20);
			this.tbPalDes.TabIndex = 5;
			// 
			// lblPalName
			// 
			// 
			// 
			// 
			this.lblPalName.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
			this.lblPalName.Location = new global::System.Drawing.Point(11, 16);
			this.lblPalName.Name = global::aps.aicm(153892);
			this.lblPalName.Size = new global::System.Drawing.Size(121, 23);
			this.lblPalName.TabIndex = 0;
			this.lblPalName.Text = global::aps.aicm(153864);
			// 
			// tabStrip
			// 
			this.tabStrip.AutoHideSystemBox = true;
			this.tabStrip.AutoSelectAttachedControl = true;
			this.tabStrip.CanReorderTabs = false;
			this.tabStrip.CloseButtonOnTabsAlwaysDisplayed = false;
			this.tabStrip.CloseButtonVisible = false;
			this.tabStrip.ColorScheme.TabBackground = global::System.Drawing.Color.Transparent;
			this.tabStrip.ColorScheme.TabBackground2 = global::System.Drawing.Color.Transparent;
			this.tabStrip.ColorScheme.TabItemBackgroundColorBlend.AddRange(new global::DevComponents.DotNetBar.BackgroundColorBlend[] {
            new global::DevComponents.DotNetBar.BackgroundColorBlend(global::System.Drawing.Color.FromArgb(215, 230, 249), 0F),
            new global::DevComponents.DotNetBar.BackgroundColorBlend(global::System.Drawing.Color.FromArgb(199, 220, 248), 0.45F),
            new global::DevComponents.DotNetBar.BackgroundColorBlend(global::System.Drawing.Color.FromArgb(179, 208, 245), 0.45F),
            new global::DevComponents.DotNetBar.BackgroundColorBlend(global::System.Drawing.Color.FromArgb(215, 229, 247), 1F)});
			this.tabStrip.ColorScheme.TabItemHotBackgroundColorBlend.AddRange(new global::DevComponents.DotNetBar.BackgroundColorBlend[] {
            new global::DevComponents.DotNetBar.BackgroundColorBlend(global::System.Drawing.Color.FromArgb(255, 253, 235), 0F),
            new global::DevComponents.DotNetBar.BackgroundColorBlend(global::System.Drawing.Color.FromArgb(255, 236, 168), 0.45F),
            new global::DevComponents.DotNetBar.BackgroundColorBlend(global::System.Drawing.Color.FromArgb(255, 218, 89), 0.45F),
            new global::DevComponents.DotNetBar.BackgroundColorBlend(global::System.Drawing.Color.FromArgb(255, 230, 141), 1F)});
			this.tabStrip.ColorScheme.TabItemSelectedBackgroundColorBlend.AddRange(new global::DevComponents.DotNetBar.BackgroundColorBlend[] {
            new global::DevComponents.DotNetBar.BackgroundColorBlend(global::System.Drawing.Color.White, 0F),
            new global::DevComponents.DotNetBar.BackgroundColorBlend(global::System.Drawing.Color.FromArgb(253, 253, 254), 0.45F),
            new global::DevComponents.DotNetBar.BackgroundColorBlend(global::System.Drawing.Color.FromArgb(253, 253, 254), 0.45F),
            new global::DevComponents.DotNetBar.BackgroundColorBlend(global::System.Drawing.Color.FromArgb(253, 253, 254), 1F)});
			this.tabStrip.Cursor = global::System.Windows.Forms.Cursors.Default;
			this.tabStrip.Dock = global::System.Windows.Forms.DockStyle.Top;
			this.tabStrip.ForeColor = global::System.Drawing.Color.Black;
			this.tabStrip.Location = new global::System.Drawing.Point(20, 20);
			this.tabStrip.Name = global::aps.aicm(150837);
			this.tabStrip.SelectedTab = this.tiGeneral;
			this.tabStrip.SelectedTabFont = new global::System.Drawing.Font(global::aps.aicm(147528), 8.25F, global::System.Drawing.FontStyle.Bold);
			this.tabStrip.Size = new global::System.Drawing.Size(871, 22);
			this.tabStrip.Style = global::DevComponents.DotNetBar.eTabStripStyle.Office2007Document;
			this.tabStrip.TabAlignment = global::DevComponents.DotNetBar.eTabStripAlignment.Top;
			this.tabStrip.TabIndex = 5;
			this.tabStrip.TabLayoutType = global::DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
			this.tabStrip.Tabs.Add(this.tiGeneral);
			// 
			// tiGeneral
			// 
			this.tiGeneral.AttachedControl = this.pnlGeneral;
			this.tiGeneral.Name = global::aps.aicm(150142);
			this.tiGeneral.Text = global::aps.aicm(150093);
			// 
			// FormConfigurationPalletizing
			// 
			this.ActiveKey2 = false;
			this.LabelKey1 = global::aps.aicm(150270);
			this.Name = global::aps.aicm(150233);
			this.Size = new global::System.Drawing.Size(911, 472);
			this.UseToolsMenu = false;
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
			((global::System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).EndInit();
			this.pnlRecherche.ResumeLayout(false);
			this.pnlPrincipal.ResumeLayout(false);
			((global::System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).EndInit();
			this.pnlGeneral.ResumeLayout(false);
			this.gpGeneral.ResumeLayout(false);
			((global::System.ComponentModel.ISupportInitialize)(this.bsPcydaTiaw)).EndInit();
			this.ResumeLayout(false);

		}

		private global::System.ComponentModel.IContainer ioc;

		internal global::DevComponents.DotNetBar.PanelEx pnlGeneral;

		internal global::DevComponents.DotNetBar.Controls.GroupPanel gpGeneral;

		internal global::DevComponents.DotNetBar.LabelX lblPalHeight;

		internal global::DevComponents.DotNetBar.LabelX lblPalWidth;

		internal global::ElnoRa.TexteBoxMesure tbmPalLength;

		internal global::ElnoRa.SPTextBox tbPalNam;

		internal global::DevComponents.DotNetBar.LabelX lblPalDes;

		internal global::DevComponents.DotNetBar.LabelX lblPalLength;

		internal global::ElnoRa.SPTextBox tbPalDes;

		internal global::DevComponents.DotNetBar.LabelX lblPalName;

		internal global::DevComponents.DotNetBar.TabStrip tabStrip;

		internal global::DevComponents.DotNetBar.TabItem tiGeneral;

		internal global::ElnoRa.TexteBoxMesure tbmPalHeightMax;

		internal global::DevComponents.DotNetBar.LabelX lblPalHeightMax;

		internal global::ElnoRa.TexteBoxMesure tbmPalWeightMax;

		internal global::DevComponents.DotNetBar.LabelX lblPalWeightMax;

		internal global::ElnoRa.TexteBoxMesure tbmPalHeight;

		internal global::ElnoRa.TexteBoxMesure tbmPalWidth;

		internal global::System.Windows.Forms.BindingSource bsPcydaTiaw;

		internal global::ElnoRa.SPTextBox tbPalIdExt;

		internal global::DevComponents.DotNetBar.LabelX labelX1;
	}
}
