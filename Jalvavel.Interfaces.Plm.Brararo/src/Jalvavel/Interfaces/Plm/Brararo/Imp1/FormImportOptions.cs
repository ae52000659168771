/*
 * A WinForms options dialog built on FormBaseImportOptions that edits one ImportOptions object
 * through the bsOptions binding source. Text boxes, grouped by grade, notch, part sides, slot and
 * round diameter, bind their Text to ImportOptions properties. bsOptions is given only the
 * ImportOptions type here, so the values shown come from whatever object is later assigned to it.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Jalvavel.Forms;
using Jalvavel.Forms.Data.Link;
using ElnoRa;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace Jalvavel.Interfaces.Plm.Brararo.Imp1
{
	public class FormImportOptions : FormBaseImportOptions
	{
		public FormImportOptions()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			// The disposing check skips releasing components on the finalizer path; components
			// holds bsOptions because it was created with the container.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Every text box writes into ImportOptions on each keystroke (OnPropertyChanged), except
		/// textBoxX9, whose RondDiameter binding uses the default mode and only updates when the
		/// field is validated.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			grpPiece = new DevComponents.DotNetBar.Controls.GroupPanel();
			bsOptions = new System.Windows.Forms.BindingSource(components);
			textBoxX6 = new ElnoRa.SPTextBox();
			textBoxX5 = new ElnoRa.SPTextBox();
			lblDroite = new DevComponents.DotNetBar.LabelX();
			lblGauche = new DevComponents.DotNetBar.LabelX();
			grpOblong = new DevComponents.DotNetBar.Controls.GroupPanel();
			textBoxX7 = new ElnoRa.SPTextBox();
			textBoxX8 = new ElnoRa.SPTextBox();
			lblOblongLongueur = new DevComponents.DotNetBar.LabelX();
			lblDiametre = new DevComponents.DotNetBar.LabelX();
			grpNotch = new DevComponents.DotNetBar.Controls.GroupPanel();
			textBoxX4 = new ElnoRa.SPTextBox();
			textBoxX3 = new ElnoRa.SPTextBox();
			textBoxX2 = new ElnoRa.SPTextBox();
			textBoxX1 = new ElnoRa.SPTextBox();
			lblCode = new DevComponents.DotNetBar.LabelX();
			lblRayon = new DevComponents.DotNetBar.LabelX();
			lblLargeur = new DevComponents.DotNetBar.LabelX();
			lblLongueur = new DevComponents.DotNetBar.LabelX();
			grpNuance = new DevComponents.DotNetBar.Controls.GroupPanel();
			tbNuance = new ElnoRa.SPTextBox();
			lblNuance = new DevComponents.DotNetBar.LabelX();
			upImportUnit = new ElnoRa.UnitPicker();
			grpRond = new DevComponents.DotNetBar.Controls.GroupPanel();
			textBoxX9 = new ElnoRa.SPTextBox();
			lblRondDiametre = new DevComponents.DotNetBar.LabelX();
			((System.ComponentModel.ISupportInitialize)stateBar).BeginInit();
			pnlPrincipal.SuspendLayout();
			grpPiece.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)bsOptions).BeginInit();
			grpOblong.SuspendLayout();
			grpNotch.SuspendLayout();
			grpNuance.SuspendLayout();
			grpRond.SuspendLayout();
			this.SuspendLayout();
			// stateBar
			this.stateBar.Location = new System.Drawing.Point(0, 278);
			this.stateBar.Size = new System.Drawing.Size(557, 42);
			// pnlPrincipal
			this.pnlPrincipal.Controls.Add(this.grpRond);
			this.pnlPrincipal.Controls.Add(this.grpPiece);
			this.pnlPrincipal.Controls.Add(this.grpOblong);
			this.pnlPrincipal.Controls.Add(this.grpNotch);
			this.pnlPrincipal.Controls.Add(this.grpNuance);
			this.pnlPrincipal.Controls.Add(this.upImportUnit);
			this.pnlPrincipal.Size = new System.Drawing.Size(557, 278);
			this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Top;
			this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.pnlPrincipal.Style.GradientAngle = 90;
			// grpPiece
			this.grpPiece.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
			this.grpPiece.CanvasColor = System.Drawing.SystemColors.Control;
			this.grpPiece.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
			this.grpPiece.Controls.Add(this.textBoxX6);
			this.grpPiece.Controls.Add(this.textBoxX5);
			this.grpPiece.Controls.Add(this.lblDroite);
			this.grpPiece.Controls.Add(this.lblGauche);
			this.grpPiece.DisabledBackColor = System.Drawing.Color.Empty;
			this.grpPiece.Location = new System.Drawing.Point(290, 16);
			this.grpPiece.Name = "grpPiece";
			this.grpPiece.Size = new System.Drawing.Size(235, 90);
			this.grpPiece.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.grpPiece.Style.BackColorGradientAngle = 90;
			this.grpPiece.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.grpPiece.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpPiece.Style.BorderBottomWidth = 1;
			this.grpPiece.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.grpPiece.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpPiece.Style.BorderLeftWidth = 1;
			this.grpPiece.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpPiece.Style.BorderRightWidth = 1;
			this.grpPiece.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpPiece.Style.BorderTopWidth = 1;
			this.grpPiece.Style.CornerDiameter = 4;
			this.grpPiece.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.grpPiece.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
			this.grpPiece.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.grpPiece.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			this.grpPiece.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.grpPiece.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.grpPiece.TabIndex = 3;
			this.grpPiece.Text = "Pièce";
			// bsOptions
			this.bsOptions.DataSource = typeof(Jalvavel.Interfaces.Plm.Brararo.Imp1.ImportOptions);
			// textBoxX6
			this.textBoxX6.BackColor = System.Drawing.Color.White;
			this.textBoxX6.Border.Class = "TextBoxBorder";
			this.textBoxX6.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.textBoxX6.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "PartRight", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.textBoxX6.DisabledBackColor = System.Drawing.Color.White;
			this.textBoxX6.ForeColor = System.Drawing.Color.Black;
			this.textBoxX6.Location = new System.Drawing.Point(102, 34);
			this.textBoxX6.Name = "textBoxX6";
			this.textBoxX6.Size = new System.Drawing.Size(100, 20);
			this.textBoxX6.TabIndex = 2;
			// textBoxX5
			this.textBoxX5.BackColor = System.Drawing.Color.White;
			this.textBoxX5.Border.Class = "TextBoxBorder";
			this.textBoxX5.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.textBoxX5.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "PartLeft", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.textBoxX5.DisabledBackColor = System.Drawing.Color.White;
			this.textBoxX5.ForeColor = System.Drawing.Color.Black;
			this.textBoxX5.Location = new System.Drawing.Point(102, 7);
			this.textBoxX5.Name = "textBoxX5";
			this.textBoxX5.Size = new System.Drawing.Size(100, 20);
			this.textBoxX5.TabIndex = 1;
			// lblDroite
			this.lblDroite.BackColor = System.Drawing.Color.Transparent;
			this.lblDroite.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblDroite.Location = new System.Drawing.Point(12, 35);
			this.lblDroite.Name = "lblDroite";
			this.lblDroite.Size = new System.Drawing.Size(90, 18);
			this.lblDroite.TabIndex = 2;
			this.lblDroite.Text = "Droite";
			// lblGauche
			this.lblGauche.BackColor = System.Drawing.Color.Transparent;
			this.lblGauche.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblGauche.Location = new System.Drawing.Point(12, 8);
			this.lblGauche.Name = "lblGauche";
			this.lblGauche.Size = new System.Drawing.Size(90, 18);
			this.lblGauche.TabIndex = 0;
			this.lblGauche.Text = "Gauche";
			// grpOblong
			this.grpOblong.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
			this.grpOblong.CanvasColor = System.Drawing.SystemColors.Control;
			this.grpOblong.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
			this.grpOblong.Controls.Add(this.textBoxX7);
			this.grpOblong.Controls.Add(this.textBoxX8);
			this.grpOblong.Controls.Add(this.lblOblongLongueur);
			this.grpOblong.Controls.Add(this.lblDiametre);
			this.grpOblong.DisabledBackColor = System.Drawing.Color.Empty;
			this.grpOblong.Location = new System.Drawing.Point(290, 112);
			this.grpOblong.Name = "grpOblong";
			this.grpOblong.Size = new System.Drawing.Size(235, 89);
			this.grpOblong.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.grpOblong.Style.BackColorGradientAngle = 90;
			this.grpOblong.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.grpOblong.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpOblong.Style.BorderBottomWidth = 1;
			this.grpOblong.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.grpOblong.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpOblong.Style.BorderLeftWidth = 1;
			this.grpOblong.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpOblong.Style.BorderRightWidth = 1;
			this.grpOblong.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpOblong.Style.BorderTopWidth = 1;
			this.grpOblong.Style.CornerDiameter = 4;
			this.grpOblong.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.grpOblong.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
			this.grpOblong.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.grpOblong.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			this.grpOblong.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.grpOblong.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.grpOblong.TabIndex = 4;
			this.grpOblong.Text = "Oblong";
			// textBoxX7
			this.textBoxX7.BackColor = System.Drawing.Color.White;
			this.textBoxX7.Border.Class = "TextBoxBorder";
			this.textBoxX7.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.textBoxX7.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "SlotLength", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.textBoxX7.DisabledBackColor = System.Drawing.Color.White;
			this.textBoxX7.ForeColor = System.Drawing.Color.Black;
			this.textBoxX7.Location = new System.Drawing.Point(102, 35);
			this.textBoxX7.Name = "textBoxX7";
			this.textBoxX7.Size = new System.Drawing.Size(100, 20);
			this.textBoxX7.TabIndex = 3;
			// textBoxX8
			this.textBoxX8.BackColor = System.Drawing.Color.White;
			this.textBoxX8.Border.Class = "TextBoxBorder";
			this.textBoxX8.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.textBoxX8.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "SlotDiameter", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.textBoxX8.DisabledBackColor = System.Drawing.Color.White;
			this.textBoxX8.ForeColor = System.Drawing.Color.Black;
			this.textBoxX8.Location = new System.Drawing.Point(102, 9);
			this.textBoxX8.Name = "textBoxX8";
			this.textBoxX8.Size = new System.Drawing.Size(100, 20);
			this.textBoxX8.TabIndex = 1;
			// lblOblongLongueur
			this.lblOblongLongueur.BackColor = System.Drawing.Color.Transparent;
			this.lblOblongLongueur.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblOblongLongueur.Location = new System.Drawing.Point(12, 36);
			this.lblOblongLongueur.Name = "lblOblongLongueur";
			this.lblOblongLongueur.Size = new System.Drawing.Size(90, 18);
			this.lblOblongLongueur.TabIndex = 2;
			this.lblOblongLongueur.Text = "Longueur";
			// lblDiametre
			this.lblDiametre.BackColor = System.Drawing.Color.Transparent;
			this.lblDiametre.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblDiametre.Location = new System.Drawing.Point(12, 10);
			this.lblDiametre.Name = "lblDiametre";
			this.lblDiametre.Size = new System.Drawing.Size(90, 18);
			this.lblDiametre.TabIndex = 0;
			this.lblDiametre.Text = "Diamètre";
			// grpNotch
			this.grpNotch.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
			this.grpNotch.CanvasColor = System.Drawing.SystemColors.Control;
			this.grpNotch.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
			this.grpNotch.Controls.Add(this.textBoxX4);
			this.grpNotch.Controls.Add(this.textBoxX3);
			this.grpNotch.Controls.Add(this.textBoxX2);
			this.grpNotch.Controls.Add(this.textBoxX1);
			this.grpNotch.Controls.Add(this.lblCode);
			this.grpNotch.Controls.Add(this.lblRayon);
			this.grpNotch.Controls.Add(this.lblLargeur);
			this.grpNotch.Controls.Add(this.lblLongueur);
			this.grpNotch.DisabledBackColor = System.Drawing.Color.Empty;
			this.grpNotch.Location = new System.Drawing.Point(26, 112);
			this.grpNotch.Name = "grpNotch";
			this.grpNotch.Size = new System.Drawing.Size(236, 151);
			this.grpNotch.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.grpNotch.Style.BackColorGradientAngle = 90;
			this.grpNotch.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.grpNotch.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpNotch.Style.BorderBottomWidth = 1;
			this.grpNotch.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.grpNotch.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpNotch.Style.BorderLeftWidth = 1;
			this.grpNotch.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpNotch.Style.BorderRightWidth = 1;
			this.grpNotch.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpNotch.Style.BorderTopWidth = 1;
			this.grpNotch.Style.CornerDiameter = 4;
			this.grpNotch.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.grpNotch.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
			this.grpNotch.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.grpNotch.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			this.grpNotch.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.grpNotch.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.grpNotch.TabIndex = 2;
			this.grpNotch.Text = "Notch";
			// textBoxX4
			this.textBoxX4.BackColor = System.Drawing.Color.White;
			this.textBoxX4.Border.Class = "TextBoxBorder";
			this.textBoxX4.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.textBoxX4.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "NotchCode", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.textBoxX4.DisabledBackColor = System.Drawing.Color.White;
			this.textBoxX4.ForeColor = System.Drawing.Color.Black;
			this.textBoxX4.Location = new System.Drawing.Point(102, 94);
			this.textBoxX4.Name = "textBoxX4";
			this.textBoxX4.Size = new System.Drawing.Size(100, 20);
			this.textBoxX4.TabIndex = 7;
			// textBoxX3
			this.textBoxX3.BackColor = System.Drawing.Color.White;
			this.textBoxX3.Border.Class = "TextBoxBorder";
			this.textBoxX3.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.textBoxX3.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "NotchRadius", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.textBoxX3.DisabledBackColor = System.Drawing.Color.White;
			this.textBoxX3.ForeColor = System.Drawing.Color.Black;
			this.textBoxX3.Location = new System.Drawing.Point(102, 67);
			this.textBoxX3.Name = "textBoxX3";
			this.textBoxX3.Size = new System.Drawing.Size(100, 20);
			this.textBoxX3.TabIndex = 5;
			// textBoxX2
			this.textBoxX2.BackColor = System.Drawing.Color.White;
			this.textBoxX2.Border.Class = "TextBoxBorder";
			this.textBoxX2.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.textBoxX2.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "NotchWidth", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.textBoxX2.DisabledBackColor = System.Drawing.Color.White;
			this.textBoxX2.ForeColor = System.Drawing.Color.Black;
			this.textBoxX2.Location = new System.Drawing.Point(102, 41);
			this.textBoxX2.Name = "textBoxX2";
			this.textBoxX2.Size = new System.Drawing.Size(100, 20);
			this.textBoxX2.TabIndex = 3;
			// textBoxX1
			this.textBoxX1.BackColor = System.Drawing.Color.White;
			this.textBoxX1.Border.Class = "TextBoxBorder";
			this.textBoxX1.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.textBoxX1.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "NotchLength", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.textBoxX1.DisabledBackColor = System.Drawing.Color.White;
			this.textBoxX1.ForeColor = System.Drawing.Color.Black;
			this.textBoxX1.Location = new System.Drawing.Point(102, 16);
			this.textBoxX1.Name = "textBoxX1";
			this.textBoxX1.Size = new System.Drawing.Size(100, 20);
			this.textBoxX1.TabIndex = 1;
			// lblCode
			this.lblCode.BackColor = System.Drawing.Color.Transparent;
			this.lblCode.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblCode.Location = new System.Drawing.Point(12, 95);
			this.lblCode.Name = "lblCode";
			this.lblCode.Size = new System.Drawing.Size(90, 18);
			this.lblCode.TabIndex = 6;
			this.lblCode.Text = "Code";
			// lblRayon
			this.lblRayon.BackColor = System.Drawing.Color.Transparent;
			this.lblRayon.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblRayon.Location = new System.Drawing.Point(12, 68);
			this.lblRayon.Name = "lblRayon";
			this.lblRayon.Size = new System.Drawing.Size(90, 18);
			this.lblRayon.TabIndex = 4;
			this.lblRayon.Text = "Rayon";
			// lblLargeur
			this.lblLargeur.BackColor = System.Drawing.Color.Transparent;
			this.lblLargeur.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblLargeur.Location = new System.Drawing.Point(12, 42);
			this.lblLargeur.Name = "lblLargeur";
			this.lblLargeur.Size = new System.Drawing.Size(90, 18);
			this.lblLargeur.TabIndex = 2;
			this.lblLargeur.Text = "Largeur";
			// lblLongueur
			this.lblLongueur.BackColor = System.Drawing.Color.Transparent;
			this.lblLongueur.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblLongueur.Location = new System.Drawing.Point(12, 15);
			this.lblLongueur.Name = "lblLongueur";
			this.lblLongueur.Size = new System.Drawing.Size(90, 18);
			this.lblLongueur.TabIndex = 0;
			this.lblLongueur.Text = "Longueur";
			// grpNuance
			this.grpNuance.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
			this.grpNuance.CanvasColor = System.Drawing.SystemColors.Control;
			this.grpNuance.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
			this.grpNuance.Controls.Add(this.tbNuance);
			this.grpNuance.Controls.Add(this.lblNuance);
			this.grpNuance.DisabledBackColor = System.Drawing.Color.Empty;
			this.grpNuance.Location = new System.Drawing.Point(26, 36);
			this.grpNuance.Name = "grpNuance";
			this.grpNuance.Size = new System.Drawing.Size(236, 70);
			this.grpNuance.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.grpNuance.Style.BackColorGradientAngle = 90;
			this.grpNuance.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.grpNuance.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpNuance.Style.BorderBottomWidth = 1;
			this.grpNuance.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.grpNuance.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpNuance.Style.BorderLeftWidth = 1;
			this.grpNuance.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpNuance.Style.BorderRightWidth = 1;
			this.grpNuance.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpNuance.Style.BorderTopWidth = 1;
			this.grpNuance.Style.CornerDiameter = 4;
			this.grpNuance.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.grpNuance.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
			this.grpNuance.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.grpNuance.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			this.grpNuance.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.grpNuance.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.grpNuance.TabIndex = 1;
			this.grpNuance.Text = "Nuance";
			// tbNuance
			this.tbNuance.BackColor = System.Drawing.Color.White;
			this.tbNuance.Border.Class = "TextBoxBorder";
			this.tbNuance.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.tbNuance.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "Grade", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.tbNuance.DisabledBackColor = System.Drawing.Color.White;
			this.tbNuance.ForeColor = System.Drawing.Color.Black;
			this.tbNuance.Location = new System.Drawing.Point(102, 14);
			this.tbNuance.Name = "tbNuance";
			this.tbNuance.Size = new System.Drawing.Size(100, 20);
			this.tbNuance.TabIndex = 1;
			// lblNuance
			this.lblNuance.BackColor = System.Drawing.Color.Transparent;
			this.lblNuance.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblNuance.Location = new System.Drawing.Point(12, 15);
			this.lblNuance.Name = "lblNuance";
			this.lblNuance.Size = new System.Drawing.Size(90, 18);
			this.lblNuance.TabIndex = 0;
			this.lblNuance.Text = "Nuance";
			// upImportUnit
			this.upImportUnit.DataBindings.Add(new System.Windows.Forms.Binding("SP_UniteObject", this.bsOptions, "Unit", true));
			this.upImportUnit.DataBindings.Add(new System.Windows.Forms.Binding("SP_Unite", this.bsOptions, "Unit", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.upImportUnit.Location = new System.Drawing.Point(26, 12);
			this.upImportUnit.MaximumSize = new System.Drawing.Size(250, 20);
			this.upImportUnit.MinimumSize = new System.Drawing.Size(250, 20);
			this.upImportUnit.Name = "upImportUnit";
			this.upImportUnit.Size = new System.Drawing.Size(250, 20);
			this.upImportUnit.SP_Type = ValvoNia.Base.Enums.MeasurementType.Length;
			this.upImportUnit.SP_Unite = ValvoNia.Base.Enums.Unite.Metrique;
			this.upImportUnit.SP_UniteObject = 1;
			this.upImportUnit.TabIndex = 0;
			this.upImportUnit.Visible = false;
			// grpRond
			this.grpRond.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
			this.grpRond.CanvasColor = System.Drawing.SystemColors.Control;
			this.grpRond.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
			this.grpRond.Controls.Add(this.textBoxX9);
			this.grpRond.Controls.Add(this.lblRondDiametre);
			this.grpRond.DisabledBackColor = System.Drawing.Color.Empty;
			this.grpRond.Location = new System.Drawing.Point(290, 206);
			this.grpRond.Name = "grpRond";
			this.grpRond.Size = new System.Drawing.Size(235, 57);
			this.grpRond.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.grpRond.Style.BackColorGradientAngle = 90;
			this.grpRond.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.grpRond.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpRond.Style.BorderBottomWidth = 1;
			this.grpRond.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.grpRond.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpRond.Style.BorderLeftWidth = 1;
			this.grpRond.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpRond.Style.BorderRightWidth = 1;
			this.grpRond.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpRond.Style.BorderTopWidth = 1;
			this.grpRond.Style.CornerDiameter = 4;
			this.grpRond.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.grpRond.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
			this.grpRond.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.grpRond.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			this.grpRond.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.grpRond.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.grpRond.TabIndex = 5;
			this.grpRond.Text = "Rond";
			// textBoxX9
			this.textBoxX9.BackColor = System.Drawing.Color.White;
			this.textBoxX9.Border.Class = "TextBoxBorder";
			this.textBoxX9.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.textBoxX9.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "RondDiameter", true));
			this.textBoxX9.DisabledBackColor = System.Drawing.Color.White;
			this.textBoxX9.ForeColor = System.Drawing.Color.Black;
			this.textBoxX9.Location = new System.Drawing.Point(102, 8);
			this.textBoxX9.Name = "textBoxX9";
			this.textBoxX9.Size = new System.Drawing.Size(100, 20);
			this.textBoxX9.TabIndex = 1;
			// lblRondDiametre
			this.lblRondDiametre.BackColor = System.Drawing.Color.Transparent;
			this.lblRondDiametre.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblRondDiametre.Location = new System.Drawing.Point(12, 8);
			this.lblRondDiametre.Name = "lblRondDiametre";
			this.lblRondDiametre.Size = new System.Drawing.Size(90, 18);
			this.lblRondDiametre.TabIndex = 0;
			this.lblRondDiametre.Text = "Diamètre";
			// FormImportOptions
			this.ClientSize = new System.Drawing.Size(557, 320);
			this.Name = "FormImportOptions";
			this.ShowInTaskbar = false;
			this.Controls.SetChildIndex(this.stateBar, 0);
			this.Controls.SetChildIndex(this.pnlPrincipal, 0);
			((System.ComponentModel.ISupportInitialize)stateBar).EndInit();
			pnlPrincipal.ResumeLayout(false);
			grpPiece.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)bsOptions).EndInit();
			grpOblong.ResumeLayout(false);
			grpNotch.ResumeLayout(false);
			grpNuance.ResumeLayout(false);
			grpRond.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Stays null until InitializeComponent runs, which is why Dispose checks it before use.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Hidden, but both SP_UniteObject and SP_Unite stay bound to Unit, so the unit still
		/// flows to and from the options object.
		/// </summary>
		internal ElnoRa.UnitPicker upImportUnit;

		/// <summary>
		/// Internal so code outside this form can assign the live ImportOptions instance as its
		/// DataSource.
		/// </summary>
		internal System.Windows.Forms.BindingSource bsOptions;

		private DevComponents.DotNetBar.LabelX lblNuance;

		private DevComponents.DotNetBar.Controls.GroupPanel grpNuance;

		private DevComponents.DotNetBar.Controls.GroupPanel grpNotch;

		private DevComponents.DotNetBar.LabelX lblLargeur;

		private DevComponents.DotNetBar.LabelX lblLongueur;

		private DevComponents.DotNetBar.Controls.GroupPanel grpOblong;

		private DevComponents.DotNetBar.LabelX lblOblongLongueur;

		private DevComponents.DotNetBar.LabelX lblDiametre;

		private DevComponents.DotNetBar.LabelX lblCode;

		private DevComponents.DotNetBar.LabelX lblRayon;

		private DevComponents.DotNetBar.Controls.GroupPanel grpPiece;

		private DevComponents.DotNetBar.LabelX lblDroite;

		private DevComponents.DotNetBar.LabelX lblGauche;

		internal ElnoRa.SPTextBox tbNuance;

		internal ElnoRa.SPTextBox textBoxX4;

		internal ElnoRa.SPTextBox textBoxX3;

		internal ElnoRa.SPTextBox textBoxX2;

		internal ElnoRa.SPTextBox textBoxX1;

		internal ElnoRa.SPTextBox textBoxX6;

		internal ElnoRa.SPTextBox textBoxX5;

		internal ElnoRa.SPTextBox textBoxX7;

		internal ElnoRa.SPTextBox textBoxX8;

		private DevComponents.DotNetBar.Controls.GroupPanel grpRond;

		internal ElnoRa.SPTextBox textBoxX9;

		private DevComponents.DotNetBar.LabelX lblRondDiametre;
	}
}
