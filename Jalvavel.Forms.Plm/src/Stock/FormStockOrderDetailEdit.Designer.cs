using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using DevComponents.DotNetBar.Controls;
using ElnoRa;

#pragma warning disable 0168

namespace Jalvavel.Forms.Plm.Stock
{
    public class FormStockOrderDetailEdit : Jalvavel.Forms.Data.FormEditBindingSource
    {
        public FormStockOrderDetailEdit()
        {
            InitializeComponent();
        }

        //Form remplace Dispose pour nettoyer la liste des composants.
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    if ((pch != null))
                    {
                        pch.Dispose();
                    }
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        //REMARQUE : la procédure suivante est requise par le Concepteur Windows Form
        //Il peut être modifié en utilisant le Concepteur Windows Form.  
        //Ne la modifiez pas en utilisant l'éditeur de code.
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.pch = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormStockOrderDetailEdit));
            this.tabStrip1 = new DevComponents.DotNetBar.TabStrip();
            this.tiGeneral = new DevComponents.DotNetBar.TabItem(this.pch);
            this.pnlGeneral = new DevComponents.DotNetBar.PanelEx();
            this.stbcProduct = new ElnoRa.SelectTextBox.SelectTextBoxControl();
            this.lblProduct = new DevComponents.DotNetBar.LabelX();
            this.stockArticleSelector = new Jalvavel.Forms.Plm.Stock.StockArticleSelector();
            this.tbxDeliveredQuantity = new ElnoRa.SPTextBox();
            this.lblDeliveredQuantity = new DevComponents.DotNetBar.LabelX();
            this.gpProject = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.dgvDetailProjects = new ElnoRa.SP_DataGridView();
            this.bsOrderDetailProjects = new BindingSource(this.pch);
            this.stbcContract = new ElnoRa.SelectTextBox.SelectTextBoxControl();
            this.lblContract = new DevComponents.DotNetBar.LabelX();
            this.stbcProject = new ElnoRa.SelectTextBox.SelectTextBoxControl();
            this.lblProject = new DevComponents.DotNetBar.LabelX();
            this.tbmAmount = new ElnoRa.TexteBoxMesure();
            this.lblAmount = new DevComponents.DotNetBar.LabelX();
            this.tbmAdditionalCost = new ElnoRa.TexteBoxMesure();
            this.lblAdditionalCost = new DevComponents.DotNetBar.LabelX();
            this.tbmPrice = new ElnoRa.TexteBoxMesure();
            this.lblPrice = new DevComponents.DotNetBar.LabelX();
            this.stbcUnit = new ElnoRa.SelectTextBox.SelectTextBoxControl();
            this.lblUnit = new DevComponents.DotNetBar.LabelX();
            this.tbmWeight = new ElnoRa.TexteBoxMesure();
            this.lblWeight = new DevComponents.DotNetBar.LabelX();
            this.tbmWidth = new ElnoRa.TexteBoxMesure();
            this.lblWidth = new DevComponents.DotNetBar.LabelX();
            this.lblLength = new DevComponents.DotNetBar.LabelX();
            this.tbmLength = new ElnoRa.TexteBoxMesure();
            this.iiQuantity = new ElnoRa.SpIntegerInput();
            this.lblQuantity = new DevComponents.DotNetBar.LabelX();
            this.stbcTreatment = new ElnoRa.SelectTextBox.SelectTextBoxControl();
            this.lblTreatment = new DevComponents.DotNetBar.LabelX();
            this.stbcMaterial = new ElnoRa.SelectTextBox.SelectTextBoxControl();
            this.lblMaterial = new DevComponents.DotNetBar.LabelX();
            this.stbcProfile = new ElnoRa.SelectTextBox.SelectTextBoxControl();
            this.lblProfile = new DevComponents.DotNetBar.LabelX();
            this.pnlProductionChange = new DevComponents.DotNetBar.PanelEx();
            this.btnAcceptProductionChange = new DevComponents.DotNetBar.ButtonX();
            this.pnlSpaceProductionChange = new System.Windows.Forms.Panel();
            this.btnIgnoreProductionChange = new DevComponents.DotNetBar.ButtonX();
            this.lblProductionChange = new DevComponents.DotNetBar.LabelX();
            ((System.ComponentModel.ISupportInitialize)this.barButton).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.bsFormEdit).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.errorProvider).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).BeginInit();
            this.pnlGeneral.SuspendLayout();
            this.gpProject.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDetailProjects)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsOrderDetailProjects)).BeginInit();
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
            this.pnlPrincipal.Size = new System.Drawing.Size(844, 528);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // bar1
            // 
            this.bar1.Location = new System.Drawing.Point(0, 571);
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
            this.tabStrip1.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.tabStrip1.Size = new System.Drawing.Size(844, 27);
            this.tabStrip1.Style = DevComponents.DotNetBar.eTabStripStyle.Office2007Dock;
            this.tabStrip1.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Top;
            this.tabStrip1.TabIndex = 3;
            this.tabStrip1.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.tabStrip1.Tabs.Add(this.tiGeneral);
            this.tabStrip1.Text = "tabStrip1";
            // 
            // tiGeneral
            // 
            this.tiGeneral.AttachedControl = this.pnlGeneral;
            this.tiGeneral.Name = "tiGeneral";
            this.tiGeneral.Text = "General";
            // 
            // pnlGeneral
            // 
            this.pnlGeneral.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlGeneral.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlGeneral.Controls.Add(this.stbcProduct);
            this.pnlGeneral.Controls.Add(this.lblProduct);
            this.pnlGeneral.Controls.Add(this.stockArticleSelector);
            this.pnlGeneral.Controls.Add(this.tbxDeliveredQuantity);
            this.pnlGeneral.Controls.Add(this.lblDeliveredQuantity);
            this.pnlGeneral.Controls.Add(this.gpProject);
            this.pnlGeneral.Controls.Add(this.stbcProject);
            this.pnlGeneral.Controls.Add(this.lblProject);
            this.pnlGeneral.Controls.Add(this.tbmAmount);
            this.pnlGeneral.Controls.Add(this.lblAmount);
            this.pnlGeneral.Controls.Add(this.tbmAdditionalCost);
            this.pnlGeneral.Controls.Add(this.lblAdditionalCost);
            this.pnlGeneral.Controls.Add(this.tbmPrice);
            this.pnlGeneral.Controls.Add(this.lblPrice);
            this.pnlGeneral.Controls.Add(this.stbcUnit);
            this.pnlGeneral.Controls.Add(this.lblUnit);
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
            this.pnlGeneral.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGeneral.Location = new System.Drawing.Point(0, 59);
            this.pnlGeneral.Name = "pnlGeneral";
            this.pnlGeneral.Size = new System.Drawing.Size(844, 469);
            this.pnlGeneral.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlGeneral.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlGeneral.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlGeneral.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlGeneral.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlGeneral.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlGeneral.Style.GradientAngle = 90;
            this.pnlGeneral.TabIndex = 0;
            // 
            // stbcProduct
            // 
            this.stbcProduct.BackColor = System.Drawing.Color.Transparent;
            this.stbcProduct.DisplayButton = true;
            this.stbcProduct.EnableButton = true;
            this.stbcProduct.ForbiddenChars = null;
            this.stbcProduct.Location = new System.Drawing.Point(139, 466);
            this.stbcProduct.ManageCompany = false;
            this.stbcProduct.MandatoryField = false;
            this.stbcProduct.Margin = new System.Windows.Forms.Padding(0);
            this.stbcProduct.MaxLength = 32767;
            this.stbcProduct.Name = "stbcProduct";
            this.stbcProduct.ReadOnly = false;
            this.stbcProduct.Size = new System.Drawing.Size(207, 22);
            this.stbcProduct.TabIndex = 5;
            this.stbcProduct.TitleTradKey = "TProduct";
            // 
            // lblProduct
            // 
            this.lblProduct.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblProduct.Location = new System.Drawing.Point(17, 466);
            this.lblProduct.Name = "lblProduct";
            this.lblProduct.Size = new System.Drawing.Size(118, 23);
            this.lblProduct.TabIndex = 53;
            this.lblProduct.Text = "TProduct";
            // 
            // stockArticleSelector
            // 
            this.stockArticleSelector.Location = new System.Drawing.Point(12, 11);
            this.stockArticleSelector.Name = "stockArticleSelector";
            this.stockArticleSelector.Size = new System.Drawing.Size(380, 30);
            this.stockArticleSelector.TabIndex = 3;
            this.stockArticleSelector.SelectedMode = Jalvavel.Forms.Plm.Stock.StockArticleSelector.StockArticleSelectorModes.Profile;
            // 
            // tbxDeliveredQuantity
            // 
            this.tbxDeliveredQuantity.Border.Class = "TextBoxBorder";
            this.tbxDeliveredQuantity.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbxDeliveredQuantity.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbxDeliveredQuantity.DisabledBackColor = System.Drawing.Color.White;
            this.tbxDeliveredQuantity.FocusHighlightColor = System.Drawing.SystemColors.Control;
            this.tbxDeliveredQuantity.FocusHighlightEnabled = true;
            this.tbxDeliveredQuantity.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbxDeliveredQuantity.Location = new System.Drawing.Point(592, 88);
            this.tbxDeliveredQuantity.MaxLength = 80;
            this.tbxDeliveredQuantity.Name = "tbxDeliveredQuantity";
            this.tbxDeliveredQuantity.ReadOnly = true;
            this.tbxDeliveredQuantity.Size = new System.Drawing.Size(77, 20);
            this.tbxDeliveredQuantity.TabIndex = 10;
            this.tbxDeliveredQuantity.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblDeliveredQuantity
            // 
            this.lblDeliveredQuantity.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblDeliveredQuantity.Location = new System.Drawing.Point(463, 87);
            this.lblDeliveredQuantity.Name = "lblDeliveredQuantity";
            this.lblDeliveredQuantity.Size = new System.Drawing.Size(118, 23);
            this.lblDeliveredQuantity.TabIndex = 51;
            this.lblDeliveredQuantity.Text = "TDeliveredQuantity";
            // 
            // gpProject
            // 
            this.gpProject.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.gpProject.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpProject.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpProject.Controls.Add(this.dgvDetailProjects);
            this.gpProject.Controls.Add(this.stbcContract);
            this.gpProject.Controls.Add(this.lblContract);
            this.gpProject.DisabledBackColor = System.Drawing.Color.Empty;
            this.gpProject.Location = new System.Drawing.Point(12, 156);
            this.gpProject.Name = "gpProject";
            this.gpProject.Size = new System.Drawing.Size(357, 275);
            this.gpProject.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpProject.Style.BackColorGradientAngle = 90;
            this.gpProject.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpProject.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpProject.Style.BorderBottomWidth = 1;
            this.gpProject.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpProject.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpProject.Style.BorderLeftWidth = 1;
            this.gpProject.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpProject.Style.BorderRightWidth = 1;
            this.gpProject.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpProject.Style.BorderTopWidth = 1;
            this.gpProject.Style.CornerDiameter = 4;
            this.gpProject.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpProject.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpProject.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpProject.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpProject.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpProject.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpProject.TabIndex = 7;
            // 
            // dgvDetailProjects
            // 
            this.dgvDetailProjects.AllowExpandButtons = false;
            this.dgvDetailProjects.AllowUserToAddRows = false;
            this.dgvDetailProjects.AllowUserToChangeEditGrid = false;
            this.dgvDetailProjects.AllowUserToDeleteRows = false;
            this.dgvDetailProjects.AllowUserToResizeColumns = true;
            this.dgvDetailProjects.AllowUserToResizeRows = false;
            this.dgvDetailProjects.AutoGenerateColumns = false;
            this.dgvDetailProjects.BackgroundColor = System.Drawing.Color.White;
            this.dgvDetailProjects.CanEditGrid = false;
            this.dgvDetailProjects.CanShowToolBar = true;
            this.dgvDetailProjects.ColumnHeaderVisible = true;
            this.dgvDetailProjects.DataMember = "";
            this.dgvDetailProjects.DataSource = this.bsOrderDetailProjects;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvDetailProjects.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvDetailProjects.EditGrid = false;
            this.dgvDetailProjects.EnableButtonNewInBar = false;
            this.dgvDetailProjects.EnableButtonSupprInBar = false;
            this.dgvDetailProjects.EnableWaitAnim = false;
            this.dgvDetailProjects.GridColor = System.Drawing.Color.FromArgb(200, 200, 200);
            this.dgvDetailProjects.Location = new System.Drawing.Point(4, 33);
            this.dgvDetailProjects.ManualConfigMode = false;
            this.dgvDetailProjects.Margin = new System.Windows.Forms.Padding(4);
            this.dgvDetailProjects.MultiSelect = false;
            this.dgvDetailProjects.Name = "dgvDetailProjects";
            this.dgvDetailProjects.OverridedParent = null;
            this.dgvDetailProjects.RowHeadersVisible = true;
            this.dgvDetailProjects.SaveConfig = false;
            this.dgvDetailProjects.ShowColumnContextMenu = true;
            this.dgvDetailProjects.ShowToolBar = true;
            this.dgvDetailProjects.Size = new System.Drawing.Size(343, 232);
            this.dgvDetailProjects.SortString = null;
            this.dgvDetailProjects.StringAlphaNumeric = true;
            this.dgvDetailProjects.SupportFiltering = false;
            this.dgvDetailProjects.SupportMove = false;
            this.dgvDetailProjects.TabIndex = 2;
            this.dgvDetailProjects.TradContext = 0;
            this.dgvDetailProjects.VirtualMode = false;
            // 
            // stbcContract
            // 
            this.stbcContract.BackColor = System.Drawing.Color.Transparent;
            this.stbcContract.DisplayButton = true;
            this.stbcContract.EnableButton = true;
            this.stbcContract.ForbiddenChars = null;
            this.stbcContract.Location = new System.Drawing.Point(124, 4);
            this.stbcContract.ManageCompany = false;
            this.stbcContract.MandatoryField = false;
            this.stbcContract.Margin = new System.Windows.Forms.Padding(0);
            this.stbcContract.MaxLength = 32767;
            this.stbcContract.Name = "stbcContract";
            this.stbcContract.ReadOnly = false;
            this.stbcContract.Size = new System.Drawing.Size(207, 22);
            this.stbcContract.TabIndex = 1;
            this.stbcContract.TitleTradKey = "TContract";
            // 
            // lblContract
            // 
            this.lblContract.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblContract.Location = new System.Drawing.Point(2, 4);
            this.lblContract.Name = "lblContract";
            this.lblContract.Size = new System.Drawing.Size(118, 23);
            this.lblContract.TabIndex = 0;
            this.lblContract.Text = "TContract";
            // 
            // stbcProject
            // 
            this.stbcProject.BackColor = System.Drawing.Color.Transparent;
            this.stbcProject.DisplayButton = true;
            this.stbcProject.EnableButton = true;
            this.stbcProject.ForbiddenChars = null;
            this.stbcProject.Location = new System.Drawing.Point(124, 434);
            this.stbcProject.ManageCompany = false;
            this.stbcProject.MandatoryField = false;
            this.stbcProject.Margin = new System.Windows.Forms.Padding(0);
            this.stbcProject.MaxLength = 32767;
            this.stbcProject.Name = "stbcProject";
            this.stbcProject.ReadOnly = false;
            this.stbcProject.Size = new System.Drawing.Size(207, 22);
            this.stbcProject.TabIndex = 7;
            this.stbcProject.TitleTradKey = "TProject";
            // 
            // lblProject
            // 
            this.lblProject.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblProject.Location = new System.Drawing.Point(17, 434);
            this.lblProject.Name = "lblProject";
            this.lblProject.Size = new System.Drawing.Size(104, 23);
            this.lblProject.TabIndex = 8;
            this.lblProject.Text = "TProject";
            // 
            // tbmAmount
            // 
            this.tbmAmount.BackColor = System.Drawing.Color.Transparent;
            this.tbmAmount.Location = new System.Drawing.Point(592, 356);
            this.tbmAmount.Margin = new System.Windows.Forms.Padding(0);
            this.tbmAmount.MaximumSize = new System.Drawing.Size(1000, 100);
            this.tbmAmount.MaximumValue = 9999999999D;
            this.tbmAmount.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmAmount.Name = "tbmAmount";
            this.tbmAmount.Size = new System.Drawing.Size(134, 20);
            this.tbmAmount.SP_Type = ValvoNia.Base.Enums.MeasurementType.Money;
            this.tbmAmount.SP_Type_Int = -1;
            this.tbmAmount.TabIndex = 17;
            this.tbmAmount.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmAmount.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // lblAmount
            // 
            this.lblAmount.BackColor = System.Drawing.Color.Transparent;
            this.lblAmount.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblAmount.Location = new System.Drawing.Point(463, 355);
            this.lblAmount.Name = "lblAmount";
            this.lblAmount.Size = new System.Drawing.Size(118, 23);
            this.lblAmount.TabIndex = 22;
            this.lblAmount.Text = "TAmount";
            // 
            // tbmAdditionalCost
            // 
            this.tbmAdditionalCost.BackColor = System.Drawing.Color.Transparent;
            this.tbmAdditionalCost.Location = new System.Drawing.Point(592, 317);
            this.tbmAdditionalCost.Margin = new System.Windows.Forms.Padding(0);
            this.tbmAdditionalCost.MaximumSize = new System.Drawing.Size(1000, 100);
            this.tbmAdditionalCost.MaximumValue = 9999999999D;
            this.tbmAdditionalCost.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmAdditionalCost.Name = "tbmAdditionalCost";
            this.tbmAdditionalCost.Size = new System.Drawing.Size(134, 20);
            this.tbmAdditionalCost.SP_Type = ValvoNia.Base.Enums.MeasurementType.Money;
            this.tbmAdditionalCost.SP_Type_Int = -1;
            this.tbmAdditionalCost.TabIndex = 16;
            this.tbmAdditionalCost.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmAdditionalCost.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // lblAdditionalCost
            // 
            this.lblAdditionalCost.BackColor = System.Drawing.Color.Transparent;
            this.lblAdditionalCost.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblAdditionalCost.Location = new System.Drawing.Point(463, 316);
            this.lblAdditionalCost.Name = "lblAdditionalCost";
            this.lblAdditionalCost.Size = new System.Drawing.Size(118, 23);
            this.lblAdditionalCost.TabIndex = 23;
            this.lblAdditionalCost.Text = "TAdditionalCost";
            // 
            // tbmPrice
            // 
            this.tbmPrice.BackColor = System.Drawing.Color.Transparent;
            this.tbmPrice.Location = new System.Drawing.Point(592, 240);
            this.tbmPrice.Margin = new System.Windows.Forms.Padding(0);
            this.tbmPrice.MaximumSize = new System.Drawing.Size(1000, 100);
            this.tbmPrice.MaximumValue = 9999999999D;
            this.tbmPrice.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmPrice.Name = "tbmPrice";
            this.tbmPrice.Size = new System.Drawing.Size(134, 20);
            this.tbmPrice.SP_Type = ValvoNia.Base.Enums.MeasurementType.Money;
            this.tbmPrice.SP_Type_Int = -1;
            this.tbmPrice.TabIndex = 14;
            this.tbmPrice.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmPrice.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // lblPrice
            // 
            this.lblPrice.BackColor = System.Drawing.Color.Transparent;
            this.lblPrice.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPrice.Location = new System.Drawing.Point(463, 239);
            this.lblPrice.Name = "lblPrice";
            this.lblPrice.Size = new System.Drawing.Size(118, 23);
            this.lblPrice.TabIndex = 18;
            this.lblPrice.Text = "TPrice";
            // 
            // stbcUnit
            // 
            this.stbcUnit.BackColor = System.Drawing.Color.Transparent;
            this.stbcUnit.DisplayButton = true;
            this.stbcUnit.EnableButton = true;
            this.stbcUnit.ForbiddenChars = null;
            this.stbcUnit.Location = new System.Drawing.Point(592, 278);
            this.stbcUnit.ManageCompany = false;
            this.stbcUnit.MandatoryField = false;
            this.stbcUnit.Margin = new System.Windows.Forms.Padding(0);
            this.stbcUnit.MaxLength = 32767;
            this.stbcUnit.Name = "stbcUnit";
            this.stbcUnit.ReadOnly = false;
            this.stbcUnit.Size = new System.Drawing.Size(207, 22);
            this.stbcUnit.TabIndex = 15;
            this.stbcUnit.TitleTradKey = "TUnit";
            // 
            // lblUnit
            // 
            this.lblUnit.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblUnit.Location = new System.Drawing.Point(463, 278);
            this.lblUnit.Name = "lblUnit";
            this.lblUnit.Size = new System.Drawing.Size(118, 23);
            this.lblUnit.TabIndex = 20;
            this.lblUnit.Text = "TUnit";
            // 
            // tbmWeight
            // 
            this.tbmWeight.BackColor = System.Drawing.Color.Transparent;
            this.tbmWeight.Location = new System.Drawing.Point(592, 201);
            this.tbmWeight.Margin = new System.Windows.Forms.Padding(0);
            this.tbmWeight.MaximumSize = new System.Drawing.Size(1000, 100);
            this.tbmWeight.MaximumValue = 999999D;
            this.tbmWeight.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmWeight.Name = "tbmWeight";
            this.tbmWeight.ReadOnly = true;
            this.tbmWeight.Size = new System.Drawing.Size(134, 20);
            this.tbmWeight.SP_Type = ValvoNia.Base.Enums.MeasurementType.Poids;
            this.tbmWeight.SP_Type_Int = 1;
            this.tbmWeight.TabIndex = 13;
            this.tbmWeight.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmWeight.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // lblWeight
            // 
            this.lblWeight.BackColor = System.Drawing.Color.Transparent;
            this.lblWeight.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblWeight.Location = new System.Drawing.Point(463, 200);
            this.lblWeight.Name = "lblWeight";
            this.lblWeight.Size = new System.Drawing.Size(118, 23);
            this.lblWeight.TabIndex = 16;
            this.lblWeight.Text = "TWeight";
            // 
            // tbmWidth
            // 
            this.tbmWidth.BackColor = System.Drawing.Color.Transparent;
            this.tbmWidth.Location = new System.Drawing.Point(592, 162);
            this.tbmWidth.Margin = new System.Windows.Forms.Padding(0);
            this.tbmWidth.MaximumSize = new System.Drawing.Size(1000, 100);
            this.tbmWidth.MaximumValue = 99999D;
            this.tbmWidth.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmWidth.Name = "tbmWidth";
            this.tbmWidth.Size = new System.Drawing.Size(134, 20);
            this.tbmWidth.TabIndex = 12;
            this.tbmWidth.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmWidth.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // lblWidth
            // 
            this.lblWidth.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblWidth.Location = new System.Drawing.Point(463, 161);
            this.lblWidth.Name = "lblWidth";
            this.lblWidth.Size = new System.Drawing.Size(75, 23);
            this.lblWidth.TabIndex = 14;
            this.lblWidth.Text = "TWidth";
            // 
            // lblLength
            // 
            this.lblLength.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLength.Location = new System.Drawing.Point(463, 124);
            this.lblLength.Name = "lblLength";
            this.lblLength.Size = new System.Drawing.Size(75, 23);
            this.lblLength.TabIndex = 12;
            this.lblLength.Text = "TLength";
            // 
            // tbmLength
            // 
            this.tbmLength.BackColor = System.Drawing.Color.Transparent;
            this.tbmLength.Location = new System.Drawing.Point(592, 125);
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
            this.iiQuantity.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiQuantity.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiQuantity.Location = new System.Drawing.Point(592, 51);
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
            this.lblQuantity.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblQuantity.Location = new System.Drawing.Point(463, 50);
            this.lblQuantity.Name = "lblQuantity";
            this.lblQuantity.Size = new System.Drawing.Size(89, 23);
            this.lblQuantity.TabIndex = 10;
            this.lblQuantity.Text = "TQuantity";
            // 
            // stbcTreatment
            // 
            this.stbcTreatment.BackColor = System.Drawing.Color.Transparent;
            this.stbcTreatment.DisplayButton = true;
            this.stbcTreatment.EnableButton = true;
            this.stbcTreatment.ForbiddenChars = null;
            this.stbcTreatment.Location = new System.Drawing.Point(139, 126);
            this.stbcTreatment.ManageCompany = false;
            this.stbcTreatment.MandatoryField = false;
            this.stbcTreatment.Margin = new System.Windows.Forms.Padding(0);
            this.stbcTreatment.MaxLength = 32767;
            this.stbcTreatment.Name = "stbcTreatment";
            this.stbcTreatment.ReadOnly = false;
            this.stbcTreatment.Size = new System.Drawing.Size(207, 22);
            this.stbcTreatment.TabIndex = 6;
            this.stbcTreatment.TitleTradKey = "TTreatment";
            // 
            // lblTreatment
            // 
            this.lblTreatment.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblTreatment.Location = new System.Drawing.Point(17, 126);
            this.lblTreatment.Name = "lblTreatment";
            this.lblTreatment.Size = new System.Drawing.Size(118, 23);
            this.lblTreatment.TabIndex = 4;
            this.lblTreatment.Text = "TTreatment";
            // 
            // stbcMaterial
            // 
            this.stbcMaterial.BackColor = System.Drawing.Color.Transparent;
            this.stbcMaterial.DisplayButton = true;
            this.stbcMaterial.EnableButton = true;
            this.stbcMaterial.ForbiddenChars = null;
            this.stbcMaterial.Location = new System.Drawing.Point(139, 89);
            this.stbcMaterial.ManageCompany = false;
            this.stbcMaterial.MandatoryField = true;
            this.stbcMaterial.Margin = new System.Windows.Forms.Padding(0);
            this.stbcMaterial.MaxLength = 32767;
            this.stbcMaterial.Name = "stbcMaterial";
            this.stbcMaterial.ReadOnly = false;
            this.stbcMaterial.Size = new System.Drawing.Size(207, 22);
            this.stbcMaterial.TabIndex = 5;
            this.stbcMaterial.TitleTradKey = "TMaterial";
            // 
            // lblMaterial
            // 
            this.lblMaterial.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblMaterial.Location = new System.Drawing.Point(17, 89);
            this.lblMaterial.Name = "lblMaterial";
            this.lblMaterial.Size = new System.Drawing.Size(118, 23);
            this.lblMaterial.TabIndex = 2;
            this.lblMaterial.Text = "TMaterial";
            // 
            // stbcProfile
            // 
            this.stbcProfile.BackColor = System.Drawing.Color.Transparent;
            this.stbcProfile.DisplayButton = true;
            this.stbcProfile.EnableButton = true;
            this.stbcProfile.ForbiddenChars = null;
            this.stbcProfile.Location = new System.Drawing.Point(139, 50);
            this.stbcProfile.ManageCompany = false;
            this.stbcProfile.MandatoryField = true;
            this.stbcProfile.Margin = new System.Windows.Forms.Padding(0);
            this.stbcProfile.MaxLength = 32767;
            this.stbcProfile.Name = "stbcProfile";
            this.stbcProfile.ReadOnly = false;
            this.stbcProfile.Size = new System.Drawing.Size(207, 22);
            this.stbcProfile.TabIndex = 4;
            this.stbcProfile.TitleTradKey = "TProfile";
            // 
            // lblProfile
            // 
            this.lblProfile.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblProfile.Location = new System.Drawing.Point(17, 50);
            this.lblProfile.Name = "lblProfile";
            this.lblProfile.Size = new System.Drawing.Size(118, 23);
            this.lblProfile.TabIndex = 0;
            this.lblProfile.Text = "TProfile";
            // 
            // pnlProductionChange
            // 
            this.pnlProductionChange.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlProductionChange.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlProductionChange.Controls.Add(this.btnAcceptProductionChange);
            this.pnlProductionChange.Controls.Add(this.pnlSpaceProductionChange);
            this.pnlProductionChange.Controls.Add(this.btnIgnoreProductionChange);
            this.pnlProductionChange.Controls.Add(this.lblProductionChange);
            this.pnlProductionChange.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlProductionChange.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlProductionChange.Location = new System.Drawing.Point(0, 27);
            this.pnlProductionChange.Name = "pnlProductionChange";
            this.pnlProductionChange.Padding = new System.Windows.Forms.Padding(4);
            this.pnlProductionChange.Size = new System.Drawing.Size(844, 32);
            this.pnlProductionChange.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlProductionChange.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlProductionChange.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlProductionChange.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlProductionChange.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlProductionChange.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlProductionChange.Style.GradientAngle = 90;
            this.pnlProductionChange.TabIndex = 0;
            // 
            // btnAcceptProductionChange
            // 
            this.btnAcceptProductionChange.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnAcceptProductionChange.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.btnAcceptProductionChange.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnAcceptProductionChange.FocusCuesEnabled = false;
            this.btnAcceptProductionChange.Location = new System.Drawing.Point(646, 4);
            this.btnAcceptProductionChange.Name = "btnAcceptProductionChange";
            this.btnAcceptProductionChange.Shape = new DevComponents.DotNetBar.RoundRectangleShapeDescriptor(5);
            this.btnAcceptProductionChange.Size = new System.Drawing.Size(95, 24);
            this.btnAcceptProductionChange.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnAcceptProductionChange.TabIndex = 1;
            this.btnAcceptProductionChange.Text = "TAcceptModifications";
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
            this.btnIgnoreProductionChange.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.btnIgnoreProductionChange.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnIgnoreProductionChange.FocusCuesEnabled = false;
            this.btnIgnoreProductionChange.Location = new System.Drawing.Point(745, 4);
            this.btnIgnoreProductionChange.Name = "btnIgnoreProductionChange";
            this.btnIgnoreProductionChange.Shape = new DevComponents.DotNetBar.RoundRectangleShapeDescriptor(5);
            this.btnIgnoreProductionChange.Size = new System.Drawing.Size(95, 24);
            this.btnIgnoreProductionChange.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnIgnoreProductionChange.TabIndex = 2;
            this.btnIgnoreProductionChange.Text = "TIgnore";
            // 
            // lblProductionChange
            // 
            this.lblProductionChange.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblProductionChange.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblProductionChange.Image = ((System.Drawing.Image)(resources.GetObject("lblProductionChange.Image")));
            this.lblProductionChange.Location = new System.Drawing.Point(4, 4);
            this.lblProductionChange.Name = "lblProductionChange";
            this.lblProductionChange.PaddingLeft = 4;
            this.lblProductionChange.Size = new System.Drawing.Size(636, 24);
            this.lblProductionChange.TabIndex = 54;
            // 
            // FormStockOrderDetailEdit
            // 
            this.ClientSize = new System.Drawing.Size(844, 597);
            this.DoubleBuffered = true;
            this.Name = "FormStockOrderDetailEdit";
            this.Text = "TTitle";
            this.Controls.SetChildIndex(this.barButton, 0);
            this.Controls.SetChildIndex(this.bar1, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)this.barButton).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.bsFormEdit).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.errorProvider).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).EndInit();
            this.pnlGeneral.ResumeLayout(false);
            this.gpProject.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvDetailProjects)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsOrderDetailProjects)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiQuantity)).EndInit();
            this.pnlProductionChange.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer pch;
        internal TabStrip tabStrip1;
        internal TabItem tiGeneral;
        internal PanelEx pnlGeneral;
        internal ElnoRa.SelectTextBox.SelectTextBoxControl stbcMaterial;
        internal ElnoRa.SelectTextBox.SelectTextBoxControl stbcProfile;
        internal ElnoRa.SelectTextBox.SelectTextBoxControl stbcTreatment;
        internal SpIntegerInput iiQuantity;
        internal LabelX lblQuantity;
        internal ElnoRa.SelectTextBox.SelectTextBoxControl stbcProject;
        internal LabelX lblProject;
        internal ElnoRa.SelectTextBox.SelectTextBoxControl stbcContract;
        internal LabelX lblContract;
        internal TexteBoxMesure tbmWidth;
        internal LabelX lblWidth;
        internal LabelX lblLength;
        internal TexteBoxMesure tbmLength;
        internal TexteBoxMesure tbmWeight;
        internal ElnoRa.SelectTextBox.SelectTextBoxControl stbcUnit;
        internal LabelX lblUnit;
        internal TexteBoxMesure tbmPrice;
        internal LabelX lblPrice;
        internal TexteBoxMesure tbmAmount;
        internal LabelX lblAmount;
        internal TexteBoxMesure tbmAdditionalCost;
        internal LabelX lblAdditionalCost;
        internal GroupPanel gpProject;
        internal SP_DataGridView dgvDetailProjects;
        internal BindingSource bsOrderDetailProjects;
        internal SPTextBox tbxDeliveredQuantity;
        internal StockArticleSelector stockArticleSelector;
        internal ElnoRa.SelectTextBox.SelectTextBoxControl stbcProduct;
        internal LabelX lblProduct;
        internal LabelX lblMaterial;
        internal LabelX lblProfile;
        internal LabelX lblTreatment;
        internal LabelX lblWeight;
        internal LabelX lblDeliveredQuantity;
        internal PanelEx pnlProductionChange;
        internal LabelX lblProductionChange;
        internal ButtonX btnAcceptProductionChange;
        internal ButtonX btnIgnoreProductionChange;
        internal System.Windows.Forms.Panel pnlSpaceProductionChange;
    }
}
