using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ElnoRa;
using ElnoRa.SelectTextBox;
using ValvoNia.Base.Enums;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Properties;

namespace Jalvavel.Forms.Plm.Stock
{
	public class FormStockPriceEnquiryDetailEdit : FormEditBindingSource
	{
		private global::System.ComponentModel.IContainer components;

		internal global::DevComponents.DotNetBar.TabStrip tabStrip1;
		internal global::DevComponents.DotNetBar.TabItem tiGeneral;
		internal global::DevComponents.DotNetBar.PanelEx pnlGeneral;
		internal global::ElnoRa.SelectTextBox.SelectTextBoxControl stbcMaterial;
		internal global::ElnoRa.SelectTextBox.SelectTextBoxControl stbcProfile;
		internal global::ElnoRa.SelectTextBox.SelectTextBoxControl stbcTreatment;
		internal global::ElnoRa.SpIntegerInput iiQuantity;
		internal global::DevComponents.DotNetBar.LabelX lblQuantity;
		internal global::ElnoRa.TexteBoxMesure tbmWidth;
		internal global::DevComponents.DotNetBar.LabelX lblWidth;
		internal global::DevComponents.DotNetBar.LabelX lblLength;
		internal global::ElnoRa.TexteBoxMesure tbmLength;
		internal global::ElnoRa.TexteBoxMesure tbmWeight;
		internal global::ElnoRa.SPTextBox tbxComment;
		internal StockArticleSelector stockArticleSelector;
		internal global::ElnoRa.SelectTextBox.SelectTextBoxControl stbcProduct;
		internal global::DevComponents.DotNetBar.LabelX lblProduct;
		internal global::DevComponents.DotNetBar.LabelX lblMaterial;
		internal global::DevComponents.DotNetBar.LabelX lblProfile;
		internal global::DevComponents.DotNetBar.LabelX lblTreatment;
		internal global::DevComponents.DotNetBar.LabelX lblWeight;
		internal global::DevComponents.DotNetBar.LabelX lblComment;
		internal global::DevComponents.DotNetBar.PanelEx pnlProductionChange;
		internal global::DevComponents.DotNetBar.LabelX lblProductionChange;
		internal global::DevComponents.DotNetBar.ButtonX btnAcceptProductionChange;
		internal global::DevComponents.DotNetBar.ButtonX btnIgnoreProductionChange;
		internal System.Windows.Forms.Panel pnlSpaceProductionChange;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Code généré par le Concepteur Windows Form
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.tabStrip1 = new global::DevComponents.DotNetBar.TabStrip();
			this.tiGeneral = new global::DevComponents.DotNetBar.TabItem(this.components);
			this.pnlGeneral = new global::DevComponents.DotNetBar.PanelEx();
			this.stbcProduct = new ElnoRa.SelectTextBox.SelectTextBoxControl();
			this.lblProduct = new global::DevComponents.DotNetBar.LabelX();
			this.stockArticleSelector = new Jalvavel.Forms.Plm.Stock.StockArticleSelector();
			this.tbxComment = new ElnoRa.SPTextBox();
			this.lblComment = new global::DevComponents.DotNetBar.LabelX();
			this.tbmWeight = new ElnoRa.TexteBoxMesure();
			this.lblWeight = new global::DevComponents.DotNetBar.LabelX();
			this.tbmWidth = new ElnoRa.TexteBoxMesure();
			this.lblWidth = new global::DevComponents.DotNetBar.LabelX();
			this.lblLength = new global::DevComponents.DotNetBar.LabelX();
			this.tbmLength = new ElnoRa.TexteBoxMesure();
			this.iiQuantity = new ElnoRa.SpIntegerInput();
			this.lblQuantity = new global::DevComponents.DotNetBar.LabelX();
			this.stbcTreatment = new ElnoRa.SelectTextBox.SelectTextBoxControl();
			this.lblTreatment = new global::DevComponents.DotNetBar.LabelX();
			this.stbcMaterial = new ElnoRa.SelectTextBox.SelectTextBoxControl();
			this.lblMaterial = new global::DevComponents.DotNetBar.LabelX();
			this.stbcProfile = new ElnoRa.SelectTextBox.SelectTextBoxControl();
			this.lblProfile = new global::DevComponents.DotNetBar.LabelX();
			this.pnlProductionChange = new global::DevComponents.DotNetBar.PanelEx();
			this.lblProductionChange = new global::DevComponents.DotNetBar.LabelX();
			this.btnAcceptProductionChange = new global::DevComponents.DotNetBar.ButtonX();
			this.pnlSpaceProductionChange = new System.Windows.Forms.Panel();
			this.btnIgnoreProductionChange = new global::DevComponents.DotNetBar.ButtonX();
			((System.ComponentModel.ISupportInitialize)(this.barButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bsFormEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.pnlPrincipal.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.bar1)).BeginInit();
			this.pnlGeneral.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.iiQuantity)).BeginInit();
			this.pnlProductionChange.SuspendLayout();
			this.SuspendLayout();
			// 
			// barButton
			// 
			this.barButton.Size = new System.Drawing.Size(844, 43);
			// 
			// pnlPrincipal
			// 
			this.pnlPrincipal.Controls.Add(this.pnlGeneral);
			this.pnlPrincipal.Controls.Add(this.pnlProductionChange);
			this.pnlPrincipal.Controls.Add(this.tabStrip1);
			this.pnlPrincipal.Location = new System.Drawing.Point(0, 43);
			this.pnlPrincipal.Size = new System.Drawing.Size(844, 292);
			this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlPrincipal.Style.BackColor1.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.pnlPrincipal.Style.Border = global::DevComponents.DotNetBar.eBorderType.SingleLine;
			this.pnlPrincipal.Style.BorderColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.pnlPrincipal.Style.ForeColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.pnlPrincipal.Style.GradientAngle = 90;
			// 
			// bar1
			// 
			this.bar1.Location = new System.Drawing.Point(0, 335);
			this.bar1.Size = new System.Drawing.Size(844, 26);
			// 
			// tabStrip1
			// 
			this.tabStrip1.AutoSelectAttachedControl = true;
			this.tabStrip1.CanReorderTabs = false;
			this.tabStrip1.CloseButtonVisible = false;
			this.tabStrip1.Cursor = System.Windows.Forms.Cursors.Default;
			this.tabStrip1.Dock = System.Windows.Forms.DockStyle.Top;
			this.tabStrip1.ForeColor = System.Drawing.Color.Black;
			this.tabStrip1.Location = new System.Drawing.Point(0, 0);
			this.tabStrip1.Name = "tabStrip1";
			this.tabStrip1.SelectedTab = this.tiGeneral;
			this.tabStrip1.SelectedTabFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.tabStrip1.Size = new System.Drawing.Size(844, 27);
			this.tabStrip1.Style = global::DevComponents.DotNetBar.eTabStripStyle.VS2005Document;
			this.tabStrip1.TabAlignment = global::DevComponents.DotNetBar.eTabStripAlignment.Top;
			this.tabStrip1.TabIndex = 3;
			this.tabStrip1.TabLayoutType = global::DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
			this.tabStrip1.Tabs.Add(this.tiGeneral);
			this.tabStrip1.Text = "tabStrip1";
			// 
			// tiGeneral
			// 
			this.tiGeneral.AttachedControl = this.pnlGeneral;
			this.tiGeneral.Name = "tiGeneral";
			this.tiGeneral.Text = "Général";
			// 
			// pnlGeneral
			// 
			this.pnlGeneral.CanvasColor = System.Drawing.SystemColors.Control;
			this.pnlGeneral.ColorSchemeStyle = global::DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.pnlGeneral.Controls.Add(this.stbcProduct);
			this.pnlGeneral.Controls.Add(this.lblProduct);
			this.pnlGeneral.Controls.Add(this.stockArticleSelector);
			this.pnlGeneral.Controls.Add(this.tbxComment);
			this.pnlGeneral.Controls.Add(this.lblComment);
			this.pnlGeneral.Controls.Add(this.tbmWeight);
			this.pnlGeneral.Controls.Add(this.lblWeight);
			this.pnlGeneral.Controls.Add(this.tbmWidth);
			this.pnlGeneral.Controls.Add(this.lblWidth);
			this.pnlGeneral.Controls.Add(this.lblLength);
			this.pnlGeneral.Controls.Add(this.tbmLength);
			this.pnlGeneral.Controls.Add(this.iiQuantity);
			this.pnlGeneral.Controls.Add(this.lblQuantity);
			this.pnlGeneral.Controls.Add(this.stbcTreatment);
			this.pnlGeneral.Controls.Add(this.lblTreatment);
			this.pnlGeneral.Controls.Add(this.stbcMaterial);
			this.pnlGeneral.Controls.Add(this.lblMaterial);
			this.pnlGeneral.Controls.Add(this.stbcProfile);
			this.pnlGeneral.Controls.Add(this.lblProfile);
			this.pnlGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlGeneral.DisabledBackColor = System.Drawing.Color.Empty;
			this.pnlGeneral.Location = new System.Drawing.Point(0, 59);
			this.pnlGeneral.Name = "pnlGeneral";
			this.pnlGeneral.Size = new System.Drawing.Size(844, 233);
			this.pnlGeneral.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlGeneral.Style.BackColor1.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.pnlGeneral.Style.Border = global::DevComponents.DotNetBar.eBorderType.SingleLine;
			this.pnlGeneral.Style.BorderColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.pnlGeneral.Style.ForeColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.pnlGeneral.Style.GradientAngle = 90;
			this.pnlGeneral.TabIndex = 0;
			// 
			// stbcProduct
			// 
			this.stbcProduct.BackColor = System.Drawing.Color.Transparent;
			this.stbcProduct.DisplayButton = true;
			this.stbcProduct.EnableButton = true;
			this.stbcProduct.ForbiddenChars = null;
			this.stbcProduct.Location = new System.Drawing.Point(139, 218);
			this.stbcProduct.ManageCompany = false;
			this.stbcProduct.MandatoryField = false;
			this.stbcProduct.Margin = new System.Windows.Forms.Padding(0);
			this.stbcProduct.MaxLength = 32767;
			this.stbcProduct.Name = "stbcProduct";
			this.stbcProduct.ReadOnly = false;
			this.stbcProduct.Size = new System.Drawing.Size(207, 22);
			this.stbcProduct.TabIndex = 54;
			this.stbcProduct.TitleTradKey = "PPRODUIT";
			// 
			// lblProduct
			// 
			this.lblProduct.BackgroundStyle.CornerType =  DevComponents.DotNetBar.eCornerType.Square;
			this.lblProduct.Location = new System.Drawing.Point(17, 218);
			this.lblProduct.Name = "lblProduct";
			this.lblProduct.Size = new System.Drawing.Size(118, 23);
			this.lblProduct.TabIndex = 55;
			this.lblProduct.Text = "PPRODUIT";
			// 
			// stockArticleSelector
			// 
			this.stockArticleSelector.Location = new System.Drawing.Point(20, 29);
			this.stockArticleSelector.Name = "stockArticleSelector";
			this.stockArticleSelector.SelectedMode = StockArticleSelector.StockArticleSelectorModes.Profile;
			this.stockArticleSelector.Size = new System.Drawing.Size(380, 30);
			this.stockArticleSelector.TabIndex = 16;
			// 
			// tbxComment
			// 
			this.tbxComment.Border.Class = "TextBoxBorder";
			this.tbxComment.Border.CornerType =  DevComponents.DotNetBar.eCornerType.Square;
			this.tbxComment.DisabledBackColor = System.Drawing.Color.White;
			this.tbxComment.FocusHighlightColor = System.Drawing.SystemColors.Window;
			this.tbxComment.FocusHighlightEnabled = true;
			this.tbxComment.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tbxComment.Location = new System.Drawing.Point(139, 178);
			this.tbxComment.MaxLength = 80;
			this.tbxComment.Name = "tbxComment";
			this.tbxComment.Size = new System.Drawing.Size(207, 20);
			this.tbxComment.TabIndex = 7;
			// 
			// lblComment
			// 
			this.lblComment.BackgroundStyle.CornerType =  DevComponents.DotNetBar.eCornerType.Square;
			this.lblComment.Location = new System.Drawing.Point(15, 177);
			this.lblComment.Name = "lblComment";
			this.lblComment.Size = new System.Drawing.Size(118, 23);
			this.lblComment.TabIndex = 6;
			this.lblComment.Text = "TCOMMENTAIRE";
			// 
			// tbmWeight
			// 
			this.tbmWeight.BackColor = System.Drawing.Color.Transparent;
			this.tbmWeight.Location = new System.Drawing.Point(592, 178);
			this.tbmWeight.Margin = new System.Windows.Forms.Padding(0);
			this.tbmWeight.MaximumSize = new System.Drawing.Size(1000, 100);
			this.tbmWeight.MaximumValue = 999999D;
			this.tbmWeight.MinimumSize = new System.Drawing.Size(60, 20);
			this.tbmWeight.Name = "tbmWeight";
			this.tbmWeight.ReadOnly = true;
			this.tbmWeight.Size = new System.Drawing.Size(134, 20);
			this.tbmWeight.SP_Type = ValvoNia.Base.Enums.MeasurementType.Poids;

			this.tbmWeight.SP_Type_Int = ((int)(ValvoNia.Base.Enums.MeasurementType.Poids));
			this.tbmWeight.TabIndex = 15;
			this.tbmWeight.TextBoxBackColor = System.Drawing.SystemColors.Window;
			this.tbmWeight.TextBoxForeColor = System.Drawing.Color.Black;
			// 
			// lblWeight
			// 
			this.lblWeight.BackColor = System.Drawing.Color.Transparent;
			this.lblWeight.BackgroundStyle.CornerType =  DevComponents.DotNetBar.eCornerType.Square;
			this.lblWeight.Location = new System.Drawing.Point(463, 177);
			this.lblWeight.Name = "lblWeight";
			this.lblWeight.Size = new System.Drawing.Size(118, 23);
			this.lblWeight.TabIndex = 14;
			this.lblWeight.Text = "TPOIDS";
			// 
			// tbmWidth
			// 
			this.tbmWidth.BackColor = System.Drawing.Color.Transparent;
			this.tbmWidth.Location = new System.Drawing.Point(592, 141);
			this.tbmWidth.Margin = new System.Windows.Forms.Padding(0);
			this.tbmWidth.MaximumSize = new System.Drawing.Size(1000, 100);
			this.tbmWidth.MaximumValue = 99999D;
			this.tbmWidth.MinimumSize = new System.Drawing.Size(60, 20);
			this.tbmWidth.Name = "tbmWidth";
			this.tbmWidth.Size = new System.Drawing.Size(134, 20);
			this.tbmWidth.TabIndex = 13;
			this.tbmWidth.TextBoxBackColor = System.Drawing.SystemColors.Window;
			this.tbmWidth.TextBoxForeColor = System.Drawing.Color.Black;
			// 
			// lblWidth
			// 
			this.lblWidth.BackgroundStyle.CornerType =  DevComponents.DotNetBar.eCornerType.Square;
			this.lblWidth.Location = new System.Drawing.Point(463, 140);
			this.lblWidth.Name = "lblWidth";
			this.lblWidth.Size = new System.Drawing.Size(75, 23);
			this.lblWidth.TabIndex = 12;
			this.lblWidth.Text = "TLARGEUR";
			// 
			// lblLength
			// 
			this.lblLength.BackgroundStyle.CornerType =  DevComponents.DotNetBar.eCornerType.Square;
			this.lblLength.Location = new System.Drawing.Point(463, 103);
			this.lblLength.Name = "lblLength";
			this.lblLength.Size = new System.Drawing.Size(75, 23);
			this.lblLength.TabIndex = 10;
			this.lblLength.Text = "TLONGUEUR";
			// 
			// tbmLength
			// 
			this.tbmLength.BackColor = System.Drawing.Color.Transparent;
			this.tbmLength.Location = new System.Drawing.Point(592, 104);
			this.tbmLength.Margin = new System.Windows.Forms.Padding(0);
			this.tbmLength.MaximumSize = new System.Drawing.Size(1000, 100);
			this.tbmLength.MaximumValue = 99999D;
			this.tbmLength.MinimumSize = new System.Drawing.Size(60, 20);
			this.tbmLength.Name = "tbmLength";
			this.tbmLength.Size = new System.Drawing.Size(134, 20);
			this.tbmLength.TabIndex = 11;
			this.tbmLength.TextBoxBackColor = System.Drawing.SystemColors.Window;
			this.tbmLength.TextBoxForeColor = System.Drawing.Color.Black;
			// 
			// iiQuantity
			// 
			this.iiQuantity.AllowEmptyState = false;
			this.iiQuantity.BackgroundStyle.Class = "DateTimeInputBackground";
			this.iiQuantity.BackgroundStyle.CornerType =  DevComponents.DotNetBar.eCornerType.Square;


			this.iiQuantity.ButtonFreeText.Shortcut =  DevComponents.DotNetBar.eShortcut.F2;
			this.iiQuantity.Location = new System.Drawing.Point(592, 67);
			this.iiQuantity.LockUpdateCheckedObject = true;
			this.iiQuantity.MaxValue = 99999;
			this.iiQuantity.MinValue = 1;
			this.iiQuantity.Name = "iiQuantity";
			this.iiQuantity.ShowUpDown = true;
			this.iiQuantity.Size = new System.Drawing.Size(93, 20);
			this.iiQuantity.TabIndex = 9;
			this.iiQuantity.Value = 1;
			// 
			// lblQuantity
			// 
			this.lblQuantity.BackgroundStyle.CornerType =  DevComponents.DotNetBar.eCornerType.Square;
			this.lblQuantity.Location = new System.Drawing.Point(463, 66);
			this.lblQuantity.Name = "lblQuantity";
			this.lblQuantity.Size = new System.Drawing.Size(89, 23);
			this.lblQuantity.TabIndex = 8;
			this.lblQuantity.Text = "TQUANTITÉ";
			// 
			// stbcTreatment
			// 
			this.stbcTreatment.BackColor = System.Drawing.Color.Transparent;
			this.stbcTreatment.DisplayButton = true;
			this.stbcTreatment.EnableButton = true;
			this.stbcTreatment.ForbiddenChars = null;
			this.stbcTreatment.Location = new System.Drawing.Point(139, 142);
			this.stbcTreatment.ManageCompany = false;
			this.stbcTreatment.MandatoryField = false;
			this.stbcTreatment.Margin = new System.Windows.Forms.Padding(0);
			this.stbcTreatment.MaxLength = 32767;
			this.stbcTreatment.Name = "stbcTreatment";
			this.stbcTreatment.ReadOnly = false;
			this.stbcTreatment.Size = new System.Drawing.Size(207, 22);
			this.stbcTreatment.TabIndex = 5;
			this.stbcTreatment.TitleTradKey = "PLABEL_TRTPOTAGE";
			// 
			// lblTreatment
			// 
			this.lblTreatment.BackgroundStyle.CornerType =  DevComponents.DotNetBar.eCornerType.Square;
			this.lblTreatment.Location = new System.Drawing.Point(17, 142);
			this.lblTreatment.Name = "lblTreatment";
			this.lblTreatment.Size = new System.Drawing.Size(118, 23);
			this.lblTreatment.TabIndex = 4;
			this.lblTreatment.Text = "PLABEL_TRTPOTAGE";
			// 
			// stbcMaterial
			// 
			this.stbcMaterial.BackColor = System.Drawing.Color.Transparent;
			this.stbcMaterial.DisplayButton = true;
			this.stbcMaterial.EnableButton = true;
			this.stbcMaterial.ForbiddenChars = null;
			this.stbcMaterial.Location = new System.Drawing.Point(139, 105);
			this.stbcMaterial.ManageCompany = false;
			this.stbcMaterial.MandatoryField = true;
			this.stbcMaterial.Margin = new System.Windows.Forms.Padding(0);
			this.stbcMaterial.MaxLength = 32767;
			this.stbcMaterial.Name = "stbcMaterial";
			this.stbcMaterial.ReadOnly = false;
			this.stbcMaterial.Size = new System.Drawing.Size(207, 22);
			this.stbcMaterial.TabIndex = 3;
			this.stbcMaterial.TitleTradKey = "PMATERIAU";
			// 
			// lblMaterial
			// 
			this.lblMaterial.BackgroundStyle.CornerType =  DevComponents.DotNetBar.eCornerType.Square;
			this.lblMaterial.Location = new System.Drawing.Point(17, 105);
			this.lblMaterial.Name = "lblMaterial";
			this.lblMaterial.Size = new System.Drawing.Size(118, 23);
			this.lblMaterial.TabIndex = 2;
			this.lblMaterial.Text = "PMATERIAU";
			// 
			// stbcProfile
			// 
			this.stbcProfile.BackColor = System.Drawing.Color.Transparent;
			this.stbcProfile.DisplayButton = true;
			this.stbcProfile.EnableButton = true;
			this.stbcProfile.ForbiddenChars = null;
			this.stbcProfile.Location = new System.Drawing.Point(139, 66);
			this.stbcProfile.ManageCompany = false;
			this.stbcProfile.MandatoryField = true;
			this.stbcProfile.Margin = new System.Windows.Forms.Padding(0);
			this.stbcProfile.MaxLength = 32767;
			this.stbcProfile.Name = "stbcProfile";
			this.stbcProfile.ReadOnly = false;
			this.stbcProfile.Size = new System.Drawing.Size(207, 22);
			this.stbcProfile.TabIndex = 1;
			this.stbcProfile.TitleTradKey = "PGAMME";
			// 
			// lblProfile
			// 
			this.lblProfile.BackgroundStyle.CornerType =  DevComponents.DotNetBar.eCornerType.Square;
			this.lblProfile.Location = new System.Drawing.Point(17, 66);
			this.lblProfile.Name = "lblProfile";
			this.lblProfile.Size = new System.Drawing.Size(118, 23);
			this.lblProfile.TabIndex = 0;
			this.lblProfile.Text = "PGAMME";
			// 
			// pnlProductionChange
			// 
			this.pnlProductionChange.CanvasColor = System.Drawing.SystemColors.Control;
			this.pnlProductionChange.ColorSchemeStyle = global::DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.pnlProductionChange.Controls.Add(this.lblProductionChange);
			this.pnlProductionChange.Controls.Add(this.btnAcceptProductionChange);
			this.pnlProductionChange.Controls.Add(this.pnlSpaceProductionChange);
			this.pnlProductionChange.Controls.Add(this.btnIgnoreProductionChange);
			this.pnlProductionChange.DisabledBackColor = System.Drawing.Color.Empty;
			this.pnlProductionChange.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlProductionChange.Location = new System.Drawing.Point(0, 27);
			this.pnlProductionChange.Name = "pnlProductionChange";
			this.pnlProductionChange.Size = new System.Drawing.Size(844, 32);
			this.pnlProductionChange.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlProductionChange.Style.BackColor1.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.pnlProductionChange.Style.Border = global::DevComponents.DotNetBar.eBorderType.SingleLine;
			this.pnlProductionChange.Style.BorderColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.pnlProductionChange.Style.BorderSide = global::DevComponents.DotNetBar.eBorderSide.Left | global::DevComponents.DotNetBar.eBorderSide.Right | global::DevComponents.DotNetBar.eBorderSide.Bottom;
			this.pnlProductionChange.Style.ForeColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.pnlProductionChange.Style.GradientAngle = 90;
			this.pnlProductionChange.TabIndex = 57;
			this.pnlProductionChange.Padding = new System.Windows.Forms.Padding(4);
			// 
			// lblProductionChange
			// 
			this.lblProductionChange.BackgroundStyle.CornerType =  DevComponents.DotNetBar.eCornerType.Square;
			this.lblProductionChange.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblProductionChange.Image = global::Jalvavel.Forms.Plm.Properties.Resources.Stock_Anomaly;
			this.lblProductionChange.Location = new System.Drawing.Point(4, 4);
			this.lblProductionChange.Name = "lblProductionChange";
			this.lblProductionChange.PaddingLeft = 4;
			this.lblProductionChange.Size = new System.Drawing.Size(642, 24);
			this.lblProductionChange.TabIndex = 54;
			// 
			// btnAcceptProductionChange
			// 
			this.btnAcceptProductionChange.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnAcceptProductionChange.ColorTable =  DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
			this.btnAcceptProductionChange.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnAcceptProductionChange.FocusCuesEnabled = false;
			this.btnAcceptProductionChange.Location = new System.Drawing.Point(646, 4);
			this.btnAcceptProductionChange.Name = "btnAcceptProductionChange";
			this.btnAcceptProductionChange.Shape = new global::DevComponents.DotNetBar.RoundRectangleShapeDescriptor(5);
			this.btnAcceptProductionChange.Size = new System.Drawing.Size(95, 24);
			this.btnAcceptProductionChange.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.btnAcceptProductionChange.TabIndex = 0;
			this.btnAcceptProductionChange.Text = "Tout accepter";
			// 
			// pnlSpaceProductionChange
			// 
			this.pnlSpaceProductionChange.Dock = System.Windows.Forms.DockStyle.Right;
			this.pnlSpaceProductionChange.Location = new System.Drawing.Point(741, 4);
			this.pnlSpaceProductionChange.Name = "pnlSpaceProductionChange";
			this.pnlSpaceProductionChange.Size = new System.Drawing.Size(4, 24);
			this.pnlSpaceProductionChange.TabIndex = 58;
			// 
			// btnIgnoreProductionChange
			// 
			this.btnIgnoreProductionChange.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnIgnoreProductionChange.ColorTable =  DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
			this.btnIgnoreProductionChange.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnIgnoreProductionChange.FocusCuesEnabled = false;
			this.btnIgnoreProductionChange.Location = new System.Drawing.Point(745, 4);
			this.btnIgnoreProductionChange.Name = "btnIgnoreProductionChange";
			this.btnIgnoreProductionChange.Shape = new global::DevComponents.DotNetBar.RoundRectangleShapeDescriptor(5);
			this.btnIgnoreProductionChange.Size = new System.Drawing.Size(95, 24);
			this.btnIgnoreProductionChange.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.btnIgnoreProductionChange.TabIndex = 1;
			this.btnIgnoreProductionChange.Text = "Tout ignorer";
			// 
			// FormStockPriceEnquiryDetailEdit
			// 
			this.ClientSize = new System.Drawing.Size(844, 361);
			this.DoubleBuffered = true; 
			this.MinimumSize = new System.Drawing.Size(860, 400);
			this.Name = "FormStockPriceEnquiryDetailEdit";
			this.Text = "GESTION DES PIÈCES D'UN STOCK";
			this.Controls.SetChildIndex(this.barButton, 0);
			this.Controls.SetChildIndex(this.bar1, 0);
			this.Controls.SetChildIndex(this.pnlPrincipal, 0);
			((System.ComponentModel.ISupportInitialize)(this.barButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bsFormEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.pnlPrincipal.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.bar1)).EndInit();
			this.pnlGeneral.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.iiQuantity)).EndInit();
			this.pnlProductionChange.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		public FormStockPriceEnquiryDetailEdit()
		{
			InitializeComponent();
		}
	}
}
