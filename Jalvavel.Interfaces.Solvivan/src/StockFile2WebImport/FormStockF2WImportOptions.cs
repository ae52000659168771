/*
 * Options form with a format combo bound to FormatTypeInt and three prefix text boxes bound to
 * PrxOrder, PrxDelivery and PrxInput, all through bsOptions. The designer only types bsOptions on
 * StockF2WImportOptions. FormStockF2WImportOptionsManager later fills the combo's list and then
 * assigns the live instance, and its Verify requires all three prefixes to be non-empty.
 */
using DevComponents.DotNetBar;
using ValvoNia.Base.Tools;
using ValvoNia.UI;
using Jalvavel.Interfaces.Solvivan.StockCommon;
using Jalvavel.Forms.Data.Link;

namespace Jalvavel.Interfaces.Solvivan.StockFile2WebImport
{
    /// <summary>
    /// Options form for stock file to web stock importer
    /// </summary>
    public class FormStockF2WImportOptions : FormBaseImportOptions
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public FormStockF2WImportOptions()
        {
            // The designer binds the controls to bsOptions, typed on StockF2WImportOptions. No
            // values appear until the manager assigns a real instance.
            this.InitializeComponent();
        }

        /// <summary>
        /// Releases the resources used by the form.
        /// </summary>
        /// <param name="disposing">
        ///   If <see langword="true"/> release resources managed 
        ///   and unmanaged; otherwise release only unmanaged resources.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // The component container is released only on managed disposal. base.Dispose runs in
            // both cases.
            if (disposing)
            {
                // components is assigned only in InitializeComponent, so this check covers
                // disposal before that call has created it.
                if (this.components != null)
                {
                    // This also disposes bsOptions, which was created inside this container; the
                    // controls are released through the form's control tree instead.
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.cbDataSource = new ValvoNia.UI.SpComboBox();
            this.bsOptions = new System.Windows.Forms.BindingSource(this.components);
            this.lblComType = new DevComponents.DotNetBar.LabelX();
            this.grpPrefix = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.tbInput = new ValvoNia.UI.SpTextBox();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.tbDelivery = new ValvoNia.UI.SpTextBox();
            this.lblPrfx1 = new DevComponents.DotNetBar.LabelX();
            this.tbOrder = new ValvoNia.UI.SpTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).BeginInit();
            this.grpPrefix.SuspendLayout();
            this.SuspendLayout();
            // 
            // stateBar
            // 
            this.stateBar.Location = new System.Drawing.Point(0, 147);
            this.stateBar.Size = new System.Drawing.Size(238, 42);
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.grpPrefix);
            this.pnlPrincipal.Controls.Add(this.cbDataSource);
            this.pnlPrincipal.Controls.Add(this.lblComType);
            this.pnlPrincipal.Size = new System.Drawing.Size(238, 147);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) | DevComponents.DotNetBar.eBorderSide.Top)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // cbDataSource
            // 
            this.cbDataSource.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.bsOptions, "FormatTypeInt", true));
            this.cbDataSource.DisplayMember = "Text";
            this.cbDataSource.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbDataSource.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDataSource.ForeColor = System.Drawing.Color.Black;
            this.cbDataSource.FormattingEnabled = true;
            this.cbDataSource.ItemHeight = 15;
            this.cbDataSource.Location = new System.Drawing.Point(101, 13);
            this.cbDataSource.Name = "cbDataSource";
            this.cbDataSource.Size = new System.Drawing.Size(130, 21);
            this.cbDataSource.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbDataSource.TabIndex = 3;
            // 
            // bsOptions
            // 
            this.bsOptions.DataSource = typeof(StockF2WImportOptions);
            // 
            // lblComType
            // 
            this.lblComType.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblComType.Location = new System.Drawing.Point(14, 11);
            this.lblComType.Name = "lblComType";
            this.lblComType.Size = new System.Drawing.Size(71, 23);
            this.lblComType.TabIndex = 2;
            this.lblComType.Text = "Communication";
            // 
            // grpPrefix
            // 
            this.grpPrefix.BackColor = System.Drawing.Color.White;
            this.grpPrefix.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpPrefix.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.grpPrefix.Controls.Add(this.labelX2);
            this.grpPrefix.Controls.Add(this.tbInput);
            this.grpPrefix.Controls.Add(this.labelX1);
            this.grpPrefix.Controls.Add(this.tbDelivery);
            this.grpPrefix.Controls.Add(this.lblPrfx1);
            this.grpPrefix.Controls.Add(this.tbOrder);
            this.grpPrefix.DisabledBackColor = System.Drawing.Color.Empty;
            this.grpPrefix.Location = new System.Drawing.Point(14, 40);
            this.grpPrefix.Name = "grpPrefix";
            this.grpPrefix.Size = new System.Drawing.Size(217, 100);
            this.grpPrefix.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpPrefix.Style.BackColorGradientAngle = 90;
            this.grpPrefix.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpPrefix.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPrefix.Style.BorderBottomWidth = 1;
            this.grpPrefix.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpPrefix.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPrefix.Style.BorderLeftWidth = 1;
            this.grpPrefix.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPrefix.Style.BorderRightWidth = 1;
            this.grpPrefix.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPrefix.Style.BorderTopWidth = 1;
            this.grpPrefix.Style.CornerDiameter = 4;
            this.grpPrefix.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpPrefix.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpPrefix.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpPrefix.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.grpPrefix.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpPrefix.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpPrefix.TabIndex = 4;
            this.grpPrefix.Text = "Prefixes";
            // 
            // labelX2
            // 
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.Location = new System.Drawing.Point(3, 54);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(75, 23);
            this.labelX2.TabIndex = 8;
            this.labelX2.Text = "Input";
            // 
            // tbInput
            // 
            this.tbInput.Border.Class = "TextBoxBorder";
            this.tbInput.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbInput.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "PrxInput", true));
            this.tbInput.DisabledBackColor = System.Drawing.Color.White;
            this.tbInput.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbInput.FocusHighlightEnabled = true;
            this.tbInput.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbInput.Location = new System.Drawing.Point(84, 54);
            this.tbInput.Name = "tbInput";
            this.tbInput.PreventEnterBeep = true;
            this.tbInput.Size = new System.Drawing.Size(124, 20);
            this.tbInput.TabIndex = 9;
            this.tbInput.ToUpper = true;
            // 
            // labelX1
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(3, 28);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(75, 23);
            this.labelX1.TabIndex = 6;
            this.labelX1.Text = "Delivery";
            // 
            // tbDelivery
            // 
            this.tbDelivery.Border.Class = "TextBoxBorder";
            this.tbDelivery.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbDelivery.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "PrxDelivery", true));
            this.tbDelivery.DisabledBackColor = System.Drawing.Color.White;
            this.tbDelivery.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbDelivery.FocusHighlightEnabled = true;
            this.tbDelivery.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbDelivery.Location = new System.Drawing.Point(84, 28);
            this.tbDelivery.Name = "tbDelivery";
            this.tbDelivery.PreventEnterBeep = true;
            this.tbDelivery.Size = new System.Drawing.Size(124, 20);
            this.tbDelivery.TabIndex = 7;
            this.tbDelivery.ToUpper = true;
            // 
            // lblPrfx1
            // 
            this.lblPrfx1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPrfx1.Location = new System.Drawing.Point(3, 3);
            this.lblPrfx1.Name = "lblPrfx1";
            this.lblPrfx1.Size = new System.Drawing.Size(75, 23);
            this.lblPrfx1.TabIndex = 4;
            this.lblPrfx1.Text = "Order";
            // 
            // tbOrder
            // 
            this.tbOrder.Border.Class = "TextBoxBorder";
            this.tbOrder.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbOrder.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "PrxOrder", true));
            this.tbOrder.DisabledBackColor = System.Drawing.Color.White;
            this.tbOrder.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbOrder.FocusHighlightEnabled = true;
            this.tbOrder.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbOrder.Location = new System.Drawing.Point(84, 3);
            this.tbOrder.Name = "tbOrder";
            this.tbOrder.PreventEnterBeep = true;
            this.tbOrder.Size = new System.Drawing.Size(124, 20);
            this.tbOrder.TabIndex = 5;
            this.tbOrder.ToUpper = true;
            // 
            // FormStockF2WImportOptions
            // 
            this.ClientSize = new System.Drawing.Size(238, 189);
            this.Name = "FormStockF2WImportOptions";
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).EndInit();
            this.grpPrefix.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Holds only bsOptions, since no other component here is constructed with it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Internal so the manager can replace DisplayMember, ValueMember and DataSource.
        /// </summary>
        internal ValvoNia.UI.SpComboBox cbDataSource;
        internal DevComponents.DotNetBar.LabelX lblComType;
        /// <summary>
        /// Private, unlike the other controls, so the manager cannot reach the group panel itself.
        /// </summary>
        private DevComponents.DotNetBar.Controls.GroupPanel grpPrefix;
        /// <summary>
        /// Label for tbOrder; labelX1 labels tbDelivery and labelX2 labels tbInput.
        /// </summary>
        internal DevComponents.DotNetBar.LabelX lblPrfx1;
        internal ValvoNia.UI.SpTextBox tbOrder;
        internal DevComponents.DotNetBar.LabelX labelX2;
        internal ValvoNia.UI.SpTextBox tbInput;
        internal DevComponents.DotNetBar.LabelX labelX1;
        internal ValvoNia.UI.SpTextBox tbDelivery;
        /// <summary>
        /// The manager swaps the designer's type for the live options instance.
        /// </summary>
        internal System.Windows.Forms.BindingSource bsOptions;
    }
}
