/*
 * Builds the edit screen for one stock delivery detail line. The constructor calls
 * InitializeComponent, which creates every control, calls BeginInit and SuspendLayout on the base
 * class's components, then sets them up and ends with the matching EndInit and ResumeLayout calls.
 * All inputs are placed on pnlGeneral, which the single tab tiGeneral shows inside pnlPrincipal.
 * The heights add up to the client area: barButton 43 + pnlPrincipal 364 + bar1 26 = 433. No event
 * handlers or data bindings are set here.
 */
using System.Windows.Forms;
using ElnoRa;

namespace Jalvavel.Forms.Plm.Stock
{
    /// <summary>
    /// Designer-built form: every control is created and placed in InitializeComponent; barButton,
    /// bar1, pnlPrincipal, bsFormEdit and errorProvider come from the base class
    /// FormEditBindingSource and are only resized or reparented here.
    /// </summary>
    public class FormStockDeliveryDetailEdit : Jalvavel.Forms.Data.FormEditBindingSource
    {
      
        
        /// <summary>
        /// Holds components created with it, such as tiGeneral, so they are released together in
        /// Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;


        /// <summary>
        /// Destructeur par defaut
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only on an explicit dispose: during finalization the contained components may
            // already be finalized and must not be touched.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Must run last so the base class releases its own controls after this form's
            // container.
            base.Dispose(disposing);
        }


        /// <summary>
        /// Docked at the top of pnlPrincipal with only one tab, tiGeneral, selected from the start.
        /// AutoSelectAttachedControl brings that tab's panel to the front.
        /// </summary>
        internal global::DevComponents.DotNetBar.TabStrip tabStrip1;
        internal global::DevComponents.DotNetBar.TabItem tiGeneral;
        /// <summary>
        /// Fills the rest of pnlPrincipal: 364 - 27 for the strip = 337 pixels high. It holds every
        /// label and input of the form.
        /// </summary>
        internal global::DevComponents.DotNetBar.PanelEx pnlGeneral;
        /// <summary>
        /// Material and profile are the only selection boxes with MandatoryField set to true;
        /// contract, project, treatment, unit and product are optional.
        /// </summary>
        internal global::ElnoRa.SelectTextBox.SelectTextBoxControl stbcMaterial;
        /// <summary>
        /// Takes TabIndex 1 after its label's 0, so keyboard focus starts in the left column at
        /// profile.
        /// </summary>
        internal global::ElnoRa.SelectTextBox.SelectTextBoxControl stbcProfile;
        internal global::ElnoRa.SelectTextBox.SelectTextBoxControl stbcTreatment;
        /// <summary>
        /// Quantity is limited to 1..99999 and starts at 1; empty input is not allowed.
        /// </summary>
        internal global::ElnoRa.SpIntegerInput iiQuantity;
        /// <summary>
        /// Right-column labels sit at x 477 with their inputs at x 599. Left-column labels sit at x
        /// 24 with their inputs at x 146. Rows are about 39 pixels apart.
        /// </summary>
        internal global::DevComponents.DotNetBar.LabelX lblQuantity;
        internal global::ElnoRa.SelectTextBox.SelectTextBoxControl stbcProject;
        internal global::DevComponents.DotNetBar.LabelX lblProject;
        internal global::ElnoRa.SelectTextBox.SelectTextBoxControl stbcContract;
        internal global::DevComponents.DotNetBar.LabelX lblContract;
        /// <summary>
        /// Width and length share an upper limit of 99999. Weight allows 999999.
        /// </summary>
        internal global::ElnoRa.TexteBoxMesure tbmWidth;
        internal global::DevComponents.DotNetBar.LabelX lblWidth;
        internal global::DevComponents.DotNetBar.LabelX lblLength;
        internal global::ElnoRa.TexteBoxMesure tbmLength;
        /// <summary>
        /// Weight is disabled and read-only, so the user can never type it; it only displays a
        /// value set elsewhere.
        /// </summary>
        internal global::ElnoRa.TexteBoxMesure tbmWeight;
        /// <summary>
        /// Price, amount and additional cost allow up to 9999999999. Each sets SP_Type to the enum
        /// cast of -1 with SP_Type_Int -1, while tbmWeight uses Weight with 1.
        /// </summary>
        internal global::ElnoRa.TexteBoxMesure tbmPrice;
        internal global::ElnoRa.TexteBoxMesure tbmAdditionalCost;
        internal global::ElnoRa.SelectTextBox.SelectTextBoxControl stbcUnit;
        internal global::DevComponents.DotNetBar.LabelX lblUnit;
        internal global::ElnoRa.TexteBoxMesure tbmAmount;
        internal global::DevComponents.DotNetBar.LabelX lblPrice;
        internal global::DevComponents.DotNetBar.LabelX lblAmount;
        internal global::DevComponents.DotNetBar.LabelX lblAdditionalCost;
        /// <summary>
        /// Without a binding in this file, the checkbox state is not saved by this code alone.
        /// </summary>
        internal global::DevComponents.DotNetBar.Controls.CheckBoxX chbDirectOutput;
        /// <summary>
        /// Placed at the top of pnlGeneral, above both columns, and starts in Profile mode.
        /// </summary>
        internal StockArticleSelector stockArticleSelector;
        internal global::DevComponents.DotNetBar.LabelX lblMaterial;
        internal global::DevComponents.DotNetBar.LabelX lblProfile;
        internal global::DevComponents.DotNetBar.LabelX lblTreatment;
        internal global::DevComponents.DotNetBar.LabelX lblWeight;
        internal global::ElnoRa.SelectTextBox.SelectTextBoxControl stbcProduct;
        internal global::DevComponents.DotNetBar.LabelX lblProduct;
        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Initialise la fenêtre de l'interface
        /// </summary>
        public FormStockDeliveryDetailEdit()
        {
            //
            // Requis pour la prise en charge du Concepteur Windows Forms
            //
            InitializeComponent();
        }

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tbmWidth = new ElnoRa.TexteBoxMesure();
            this.lblWidth = new DevComponents.DotNetBar.LabelX();
            this.lblLength = new DevComponents.DotNetBar.LabelX();
            this.tbmLength = new ElnoRa.TexteBoxMesure();            
            this.stbcProject = new ElnoRa.SelectTextBox.SelectTextBoxControl();
            this.lblProject = new DevComponents.DotNetBar.LabelX();
            this.stbcContract = new ElnoRa.SelectTextBox.SelectTextBoxControl();
            this.lblContract = new DevComponents.DotNetBar.LabelX();
            this.iiQuantity = new ElnoRa.SpIntegerInput();
            this.lblQuantity = new DevComponents.DotNetBar.LabelX();            
            this.stbcTreatment = new ElnoRa.SelectTextBox.SelectTextBoxControl();
            this.lblTreatment = new DevComponents.DotNetBar.LabelX();
            this.stbcMaterial = new ElnoRa.SelectTextBox.SelectTextBoxControl();
            this.lblMaterial = new DevComponents.DotNetBar.LabelX();
            this.stbcProfile = new ElnoRa.SelectTextBox.SelectTextBoxControl();
            this.lblProfile = new DevComponents.DotNetBar.LabelX();
            ((System.ComponentModel.ISupportInitialize)(this.barButton)).BeginInit();
            this.tabStrip1 = new DevComponents.DotNetBar.TabStrip();
            this.tiGeneral = new DevComponents.DotNetBar.TabItem(this.components);
            this.pnlGeneral = new DevComponents.DotNetBar.PanelEx();
            this.stbcProduct = new ElnoRa.SelectTextBox.SelectTextBoxControl();
            this.lblProduct = new DevComponents.DotNetBar.LabelX();            
            this.stockArticleSelector = new Jalvavel.Forms.Plm.Stock.StockArticleSelector();
            this.chbDirectOutput = new DevComponents.DotNetBar.Controls.CheckBoxX();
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
            
            ((System.ComponentModel.ISupportInitialize)(this.bsFormEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).BeginInit();
            this.pnlGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.iiQuantity)).BeginInit();
            this.SuspendLayout();            
            // 
            // barButton
            // 
            this.barButton.Size = new System.Drawing.Size(844, 43);
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.pnlGeneral);
            this.pnlPrincipal.Controls.Add(this.tabStrip1);
            this.pnlPrincipal.Location = new System.Drawing.Point(0, 43);
            this.pnlPrincipal.Size = new System.Drawing.Size(844, 364);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // bar1
            // 
            this.bar1.Location = new System.Drawing.Point(0, 407);
            this.bar1.Size = new System.Drawing.Size(844, 26);
            // 
            // tbmWidth
            // 
            this.tbmWidth.BackColor = System.Drawing.Color.Transparent;
            this.tbmWidth.Location = new System.Drawing.Point(599, 127);
            this.tbmWidth.Margin = new System.Windows.Forms.Padding(0);
            this.tbmWidth.MaximumSize = new System.Drawing.Size(1000, 100);
            this.tbmWidth.MaximumValue = 99999D;
            this.tbmWidth.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmWidth.Name = "tbmWidth";
            this.tbmWidth.Size = new System.Drawing.Size(134, 20);            
            this.tbmWidth.TabIndex = 18;
            this.tbmWidth.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmWidth.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // lblWidth
            // 
            this.lblWidth.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblWidth.Location = new System.Drawing.Point(477, 126);
            this.lblWidth.Name = "lblWidth";
            this.lblWidth.Size = new System.Drawing.Size(118, 23);
            this.lblWidth.TabIndex = 17;
            this.lblWidth.Text = "SP_Width";
            // 
            // lblLength
            // 
            this.lblLength.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLength.Location = new System.Drawing.Point(477, 89);
            this.lblLength.Name = "lblLength";
            this.lblLength.Size = new System.Drawing.Size(118, 23);
            this.lblLength.TabIndex = 15;
            this.lblLength.Text = "SP_Length";
            // 
            // tbmLength
            // 
            this.tbmLength.BackColor = System.Drawing.Color.Transparent;
            this.tbmLength.Location = new System.Drawing.Point(599, 90);
            this.tbmLength.Margin = new System.Windows.Forms.Padding(0);
            this.tbmLength.MaximumSize = new System.Drawing.Size(1000, 100);
            this.tbmLength.MaximumValue = 99999D;
            this.tbmLength.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmLength.Name = "tbmLength";
            this.tbmLength.Size = new System.Drawing.Size(134, 20);
            this.tbmLength.TabIndex = 16;
            this.tbmLength.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmLength.TextBoxForeColor = System.Drawing.Color.Black;            
            // 
            // stbcProject
            // 
            this.stbcProject.BackColor = System.Drawing.Color.Transparent;
            this.stbcProject.DisplayButton = true;
            this.stbcProject.EnableButton = true;
            this.stbcProject.ForbiddenChars = null;
            this.stbcProject.Location = new System.Drawing.Point(146, 204);
            this.stbcProject.ManageCompany = false;
            this.stbcProject.MandatoryField = false;
            this.stbcProject.Margin = new System.Windows.Forms.Padding(0);
            this.stbcProject.MaxLength = 32767;
            this.stbcProject.Name = "stbcProject";
            this.stbcProject.ReadOnly = false;
            this.stbcProject.Size = new System.Drawing.Size(207, 22);
            this.stbcProject.TabIndex = 9;
            this.stbcProject.TitleTradKey = "DP_Project";
            // 
            // lblProject
            // 
            this.lblProject.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblProject.Location = new System.Drawing.Point(24, 204);
            this.lblProject.Name = "lblProject";
            this.lblProject.Size = new System.Drawing.Size(118, 23);
            this.lblProject.TabIndex = 8;
            this.lblProject.Text = "DP_Project";
            // 
            // stbcContract
            // 
            this.stbcContract.BackColor = System.Drawing.Color.Transparent;
            this.stbcContract.DisplayButton = true;
            this.stbcContract.EnableButton = true;
            this.stbcContract.ForbiddenChars = null;
            this.stbcContract.Location = new System.Drawing.Point(146, 165);
            this.stbcContract.ManageCompany = false;
            this.stbcContract.MandatoryField = false;
            this.stbcContract.Margin = new System.Windows.Forms.Padding(0);
            this.stbcContract.MaxLength = 32767;
            this.stbcContract.Name = "stbcContract";
            this.stbcContract.ReadOnly = false;
            this.stbcContract.Size = new System.Drawing.Size(207, 22);
            this.stbcContract.TabIndex = 7;
            this.stbcContract.TitleTradKey = "DP_Contract";
            // 
            // lblContract
            // 
            this.lblContract.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblContract.Location = new System.Drawing.Point(24, 165);
            this.lblContract.Name = "lblContract";
            this.lblContract.Size = new System.Drawing.Size(118, 23);
            this.lblContract.TabIndex = 6;
            this.lblContract.Text = "DP_Contract";
            // 
            // iiQuantity
            // 
            // 
            // 
            // 
            this.iiQuantity.AllowEmptyState = false;
            this.iiQuantity.BackgroundStyle.Class = "DateTimeInputBackground";
            this.iiQuantity.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiQuantity.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiQuantity.Location = new System.Drawing.Point(599, 51);
            this.iiQuantity.LockUpdateCheckedObject = true;
            this.iiQuantity.MaxValue = 99999;
            this.iiQuantity.MinValue = 1;
            this.iiQuantity.Name = "iiQuantity";
            this.iiQuantity.ShowUpDown = true;
            this.iiQuantity.Size = new System.Drawing.Size(93, 20);
            this.iiQuantity.TabIndex = 14;
            this.iiQuantity.Value = 1;
            // 
            // lblQuantity
            // 
            this.lblQuantity.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblQuantity.Location = new System.Drawing.Point(477, 50);
            this.lblQuantity.Name = "lblQuantity";
            this.lblQuantity.Size = new System.Drawing.Size(118, 23);
            this.lblQuantity.TabIndex = 13;
            this.lblQuantity.Text = "SP_Quantity";
            // 
            // stbcTreatment
            // 
            this.stbcTreatment.BackColor = System.Drawing.Color.Transparent;
            this.stbcTreatment.DisplayButton = true;
            this.stbcTreatment.EnableButton = true;
            this.stbcTreatment.ForbiddenChars = null;
            this.stbcTreatment.Location = new System.Drawing.Point(146, 126);
            this.stbcTreatment.ManageCompany = false;
            this.stbcTreatment.MandatoryField = false;
            this.stbcTreatment.Margin = new System.Windows.Forms.Padding(0);
            this.stbcTreatment.MaxLength = 32767;
            this.stbcTreatment.Name = "stbcTreatment";
            this.stbcTreatment.ReadOnly = false;
            this.stbcTreatment.Size = new System.Drawing.Size(207, 22);
            this.stbcTreatment.TabIndex = 5;
            this.stbcTreatment.TitleTradKey = "DP_Treatment";
            // 
            // lblTreatment
            // 
            this.lblTreatment.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblTreatment.Location = new System.Drawing.Point(24, 126);
            this.lblTreatment.Name = "lblTreatment";
            this.lblTreatment.Size = new System.Drawing.Size(118, 23);
            this.lblTreatment.TabIndex = 4;
            this.lblTreatment.Text = "DP_Treatment";
            // 
            // stbcMaterial
            // 
            this.stbcMaterial.BackColor = System.Drawing.Color.Transparent;
            this.stbcMaterial.DisplayButton = true;
            this.stbcMaterial.EnableButton = true;
            this.stbcMaterial.ForbiddenChars = null;
            this.stbcMaterial.Location = new System.Drawing.Point(146, 89);
            this.stbcMaterial.ManageCompany = false;
            this.stbcMaterial.MandatoryField = true;
            this.stbcMaterial.Margin = new System.Windows.Forms.Padding(0);
            this.stbcMaterial.MaxLength = 32767;
            this.stbcMaterial.Name = "stbcMaterial";
            this.stbcMaterial.ReadOnly = false;
            this.stbcMaterial.Size = new System.Drawing.Size(207, 22);
            this.stbcMaterial.TabIndex = 3;
            this.stbcMaterial.TitleTradKey = "DP_Material";
            // 
            // lblMaterial
            // 
            this.lblMaterial.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblMaterial.Location = new System.Drawing.Point(24, 89);
            this.lblMaterial.Name = "lblMaterial";
            this.lblMaterial.Size = new System.Drawing.Size(118, 23);
            this.lblMaterial.TabIndex = 2;
            this.lblMaterial.Text = "DP_Material";
            // 
            // stbcProfile
            // 
            this.stbcProfile.BackColor = System.Drawing.Color.Transparent;
            this.stbcProfile.DisplayButton = true;
            this.stbcProfile.EnableButton = true;
            this.stbcProfile.ForbiddenChars = null;
            this.stbcProfile.Location = new System.Drawing.Point(146, 50);
            this.stbcProfile.ManageCompany = false;
            this.stbcProfile.MandatoryField = true;
            this.stbcProfile.Margin = new System.Windows.Forms.Padding(0);
            this.stbcProfile.MaxLength = 32767;
            this.stbcProfile.Name = "stbcProfile";
            this.stbcProfile.ReadOnly = false;
            this.stbcProfile.Size = new System.Drawing.Size(207, 22);
            this.stbcProfile.TabIndex = 1;
            this.stbcProfile.TitleTradKey = "DP_Profile";
            // 
            // lblProfile
            // 
            this.lblProfile.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblProfile.Location = new System.Drawing.Point(24, 50);
            this.lblProfile.Name = "lblProfile";
            this.lblProfile.Size = new System.Drawing.Size(118, 23);
            this.lblProfile.TabIndex = 0;
            this.lblProfile.Text = "DP_Profile";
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
            this.tabStrip1.SelectedTabFont = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
            this.tabStrip1.Size = new System.Drawing.Size(844, 27);
            this.tabStrip1.Style = DevComponents.DotNetBar.eTabStripStyle.VS2005Dock;
            this.tabStrip1.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Left;
            this.tabStrip1.TabIndex = 3;
            this.tabStrip1.Tabs.Add(this.tiGeneral);
            this.tabStrip1.Text = "tabStrip1";
            this.tabStrip1.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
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
            this.pnlGeneral.Controls.Add(this.chbDirectOutput);
            this.pnlGeneral.Controls.Add(this.tbmAmount);
            this.pnlGeneral.Controls.Add(this.lblAmount);
            this.pnlGeneral.Controls.Add(this.tbmPrice);
            this.pnlGeneral.Controls.Add(this.lblPrice);
            this.pnlGeneral.Controls.Add(this.tbmAdditionalCost);
            this.pnlGeneral.Controls.Add(this.lblAdditionalCost);
            this.pnlGeneral.Controls.Add(this.stbcUnit);
            this.pnlGeneral.Controls.Add(this.lblUnit);
            this.pnlGeneral.Controls.Add(this.tbmWeight);
            this.pnlGeneral.Controls.Add(this.lblWeight);
            this.pnlGeneral.Controls.Add(this.tbmWidth);
            this.pnlGeneral.Controls.Add(this.lblWidth);
            this.pnlGeneral.Controls.Add(this.lblLength);
            this.pnlGeneral.Controls.Add(this.tbmLength);
            this.pnlGeneral.Controls.Add(this.stbcProject);
            this.pnlGeneral.Controls.Add(this.lblProject);
            this.pnlGeneral.Controls.Add(this.stbcContract);
            this.pnlGeneral.Controls.Add(this.lblContract);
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
            this.pnlGeneral.Location = new System.Drawing.Point(0, 27);
            this.pnlGeneral.Name = "pnlGeneral";
            this.pnlGeneral.Size = new System.Drawing.Size(844, 337);
            this.pnlGeneral.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlGeneral.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlGeneral.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlGeneral.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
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
            this.stbcProduct.Location = new System.Drawing.Point(146, 305);
            this.stbcProduct.ManageCompany = false;
            this.stbcProduct.MandatoryField = false;
            this.stbcProduct.Margin = new System.Windows.Forms.Padding(0);
            this.stbcProduct.MaxLength = 32767;
            this.stbcProduct.Name = "stbcProduct";
            this.stbcProduct.ReadOnly = false;
            this.stbcProduct.Size = new System.Drawing.Size(207, 22);
            this.stbcProduct.TabIndex = 56;
            this.stbcProduct.TitleTradKey = "DP_Product";
            // 
            // lblProduct
            // 
            this.lblProduct.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblProduct.Location = new System.Drawing.Point(24, 305);
            this.lblProduct.Name = "lblProduct";
            this.lblProduct.Size = new System.Drawing.Size(118, 23);
            this.lblProduct.TabIndex = 55;
            this.lblProduct.Text = "DP_Product";
            // 
            // stockArticleSelector
            // 
            this.stockArticleSelector.Location = new System.Drawing.Point(24, 11);
            this.stockArticleSelector.Name = "stockArticleSelector";
            this.stockArticleSelector.SelectedMode = Jalvavel.Forms.Plm.Stock.StockArticleSelector.StockArticleSelectorModes.Profile;
            this.stockArticleSelector.Size = new System.Drawing.Size(380, 30);
            this.stockArticleSelector.TabIndex = 53;
            // 
            // chbDirectOutput
            // 
            this.chbDirectOutput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbDirectOutput.Location = new System.Drawing.Point(146, 279);
            this.chbDirectOutput.Name = "chbDirectOutput";
            this.chbDirectOutput.Size = new System.Drawing.Size(207, 23);
            this.chbDirectOutput.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbDirectOutput.TabIndex = 12;
            this.chbDirectOutput.Text = "BL_DirectOutput";
            // 
            // tbmAmount
            // 
            this.tbmAmount.BackColor = System.Drawing.Color.Transparent;
            this.tbmAmount.Location = new System.Drawing.Point(599, 282);
            this.tbmAmount.Margin = new System.Windows.Forms.Padding(0);
            this.tbmAmount.MaximumSize = new System.Drawing.Size(1000, 100);
            this.tbmAmount.MaximumValue = 9999999999D;
            this.tbmAmount.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmAmount.Name = "tbmAmount";
            this.tbmAmount.Size = new System.Drawing.Size(134, 20);
            this.tbmAmount.SP_Type = ((ValvoNia.Base.Enums.MeasurementType)(-1));
            this.tbmAmount.SP_Type_Int = -1;
            this.tbmAmount.TabIndex = 25;
            this.tbmAmount.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmAmount.TextBoxForeColor = System.Drawing.Color.Black;            
            // 
            // lblAmount
            // 
            this.lblAmount.BackColor = System.Drawing.Color.Transparent;
            this.lblAmount.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblAmount.Location = new System.Drawing.Point(477, 281);
            this.lblAmount.Name = "lblAmount";
            this.lblAmount.Size = new System.Drawing.Size(118, 23);
            this.lblAmount.TabIndex = 24;
            this.lblAmount.Text = "BL_Amount";
            // 
            // tbmAdditionalCost
            // 
            this.tbmAdditionalCost.BackColor = System.Drawing.Color.Transparent;
            this.tbmAdditionalCost.Location = new System.Drawing.Point(599, 306);
            this.tbmAdditionalCost.Margin = new System.Windows.Forms.Padding(0);
            this.tbmAdditionalCost.MaximumSize = new System.Drawing.Size(1000, 100);
            this.tbmAdditionalCost.MaximumValue = 9999999999D;
            this.tbmAdditionalCost.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmAdditionalCost.Name = "tbmAdditionalCost";
            this.tbmAdditionalCost.Size = new System.Drawing.Size(134, 20);
            this.tbmAdditionalCost.SP_Type = ((ValvoNia.Base.Enums.MeasurementType)(-1));
            this.tbmAdditionalCost.SP_Type_Int = -1;
            this.tbmAdditionalCost.TabIndex = 24;
            this.tbmAdditionalCost.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmAdditionalCost.TextBoxForeColor = System.Drawing.Color.Black;            
            // 
            // lblAdditionalCost
            // 
            this.lblAdditionalCost.BackColor = System.Drawing.Color.Transparent;
            this.lblAdditionalCost.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblAdditionalCost.Location = new System.Drawing.Point(477, 305);
            this.lblAdditionalCost.Name = "lblAdditionalCost";
            this.lblAdditionalCost.Size = new System.Drawing.Size(118, 23);
            this.lblAdditionalCost.TabIndex = 26;
            this.lblAdditionalCost.Text = "BL_AdditionalCost";
            // 
            // tbmPrice
            // 
            this.tbmPrice.BackColor = System.Drawing.Color.Transparent;
            this.tbmPrice.Location = new System.Drawing.Point(599, 243);
            this.tbmPrice.Margin = new System.Windows.Forms.Padding(0);
            this.tbmPrice.MaximumSize = new System.Drawing.Size(1000, 100);
            this.tbmPrice.MaximumValue = 9999999999D;
            this.tbmPrice.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmPrice.Name = "tbmPrice";
            this.tbmPrice.Size = new System.Drawing.Size(134, 20);
            this.tbmPrice.SP_Type = ((ValvoNia.Base.Enums.MeasurementType)(-1));
            this.tbmPrice.SP_Type_Int = -1;
            this.tbmPrice.TabIndex = 23;
            this.tbmPrice.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmPrice.TextBoxForeColor = System.Drawing.Color.Black;            
            // 
            // lblPrice
            // 
            this.lblPrice.BackColor = System.Drawing.Color.Transparent;
            this.lblPrice.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPrice.Location = new System.Drawing.Point(477, 242);
            this.lblPrice.Name = "lblPrice";
            this.lblPrice.Size = new System.Drawing.Size(118, 23);
            this.lblPrice.TabIndex = 21;
            this.lblPrice.Text = "BL_Price";
            // 
            // stbcUnit
            // 
            this.stbcUnit.BackColor = System.Drawing.Color.Transparent;
            this.stbcUnit.DisplayButton = true;
            this.stbcUnit.EnableButton = true;
            this.stbcUnit.ForbiddenChars = null;
            this.stbcUnit.Location = new System.Drawing.Point(146, 243);
            this.stbcUnit.ManageCompany = false;
            this.stbcUnit.MandatoryField = false;
            this.stbcUnit.Margin = new System.Windows.Forms.Padding(0);
            this.stbcUnit.MaxLength = 32767;
            this.stbcUnit.Name = "stbcUnit";
            this.stbcUnit.ReadOnly = false;
            this.stbcUnit.Size = new System.Drawing.Size(207, 22);
            this.stbcUnit.TabIndex = 11;
            this.stbcUnit.TitleTradKey = "DP_Unit";
            // 
            // lblUnit
            // 
            this.lblUnit.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblUnit.Location = new System.Drawing.Point(24, 243);
            this.lblUnit.Name = "lblUnit";
            this.lblUnit.Size = new System.Drawing.Size(118, 23);
            this.lblUnit.TabIndex = 10;
            this.lblUnit.Text = "DP_Unit";
            // 
            // tbmWeight
            // 
            this.tbmWeight.BackColor = System.Drawing.Color.Transparent;
            this.tbmWeight.Enabled = false;
            this.tbmWeight.Location = new System.Drawing.Point(599, 166);
            this.tbmWeight.Margin = new System.Windows.Forms.Padding(0);
            this.tbmWeight.MaximumSize = new System.Drawing.Size(1000, 100);
            this.tbmWeight.MaximumValue = 999999D;
            this.tbmWeight.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmWeight.Name = "tbmWeight";
            this.tbmWeight.ReadOnly = true;
            this.tbmWeight.Size = new System.Drawing.Size(134, 20);
            this.tbmWeight.SP_Type = ValvoNia.Base.Enums.MeasurementType.Weight;
            this.tbmWeight.SP_Type_Int = 1;
            this.tbmWeight.TabIndex = 20;
            this.tbmWeight.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmWeight.TextBoxForeColor = System.Drawing.Color.Black;            
            // 
            // lblWeight
            // 
            this.lblWeight.BackColor = System.Drawing.Color.Transparent;
            this.lblWeight.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblWeight.Location = new System.Drawing.Point(477, 165);
            this.lblWeight.Name = "lblWeight";
            this.lblWeight.Size = new System.Drawing.Size(118, 23);
            this.lblWeight.TabIndex = 19;
            this.lblWeight.Text = "DP_Weight";            
            
            // 
            // FormStockDeliveryDetailEdit
            // 
            this.ClientSize = new System.Drawing.Size(844, 433);
            this.DoubleBuffered = true;
            this.MinimumSize = new System.Drawing.Size(860, 423);
            this.Name = "FormStockDeliveryDetailEdit";
            this.Text = "General";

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
            this.ResumeLayout(false);

        }

        #endregion
    }
}
