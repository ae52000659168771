/*
 * Builds the dialog's controls in code and stacks them inside the inherited pnlPrincipal. From top
 * to bottom they are a read-only product detail panel, a filter toolbar with contract, project and
 * location pickers plus a search button, and a stock grid fed through bsAvailableStock. OK and
 * Cancel are added to the inherited stateBar. InitializeComponent first suspends layout and begins
 * init on the containers it touches, then sets their properties, then ends and resumes them, so
 * docking is computed once with the final sizes.
 */
using System.ComponentModel;
using System.Windows.Forms;

using NormeLin;
using NormeLin.Plm;
using ZalneBex;

namespace Jalvavel.Forms.Plm.Stock {
    /// <summary>
    /// Dialog that shows one shipped product's details and lists the surplus stock that can be
    /// taken out for it. It is hidden from the designer toolbox. It reuses stateBar and
    /// pnlPrincipal from the base dialog, so it depends on that layout.
    /// </summary>
    [DesignTimeVisible(false)]
    public class FormShippingProductDestockSelection : Jalvavel.Forms.FormBaseDialog {
        #region Initialize.cs

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();

            #region ComponentResourceManager

            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(FormShippingProductDestockSelection));

            #endregion

            #region DataGridViewCellStyle

            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 =
                new System.Windows.Forms.DataGridViewCellStyle();

            #endregion

            #region Instantiate

            gpProductInfos = new global::DevComponents.DotNetBar.Controls.GroupPanel();
            lblContract = new global::DevComponents.DotNetBar.LabelX();
            tbxContract = new global::ElnoRa.SPTextBox();
            lblQuantity = new global::DevComponents.DotNetBar.LabelX();
            tbxQuantity = new global::ElnoRa.SPTextBox();
            lblProduct = new global::DevComponents.DotNetBar.LabelX();
            tbxProduct = new global::ElnoRa.SPTextBox();
            lblProject = new global::DevComponents.DotNetBar.LabelX();
            tbxProject = new global::ElnoRa.SPTextBox();
            lblAssembly = new global::DevComponents.DotNetBar.LabelX();
            tbxAssembly = new global::ElnoRa.SPTextBox();
            lblPackage = new global::DevComponents.DotNetBar.LabelX();
            tbxPackage = new global::ElnoRa.SPTextBox();
            lblDrawing = new global::DevComponents.DotNetBar.LabelX();
            tbxDrawing = new global::ElnoRa.SPTextBox();
            lblShipment = new global::DevComponents.DotNetBar.LabelX();
            tbxShipment = new global::ElnoRa.SPTextBox();
            lblState = new global::DevComponents.DotNetBar.LabelItem();
            btnOk = new global::DevComponents.DotNetBar.ButtonItem();
            btnCancel = new global::DevComponents.DotNetBar.ButtonItem();
            bsAvailableStock = new System.Windows.Forms.BindingSource(this.components);
            pnlFill = new global::DevComponents.DotNetBar.PanelEx();
            dgvAvailableStock = new global::ElnoRa.SP_DataGridView();
            barTools = new global::DevComponents.DotNetBar.Bar();
            stbcFilterContract = new global::ElnoRa.SelectTextBox.SelectTextBoxControl();
            stbcFilterProject = new global::ElnoRa.SelectTextBox.SelectTextBoxControl();
            stbcFilterLocation = new ElnoRa.SelectTextBox.SelectTextBoxControl();
            lblFilterContract = new global::DevComponents.DotNetBar.LabelItem();
            controlContainerContract = new global::DevComponents.DotNetBar.ControlContainerItem();
            lblFilterProject = new global::DevComponents.DotNetBar.LabelItem();
            controlContainerProject = new global::DevComponents.DotNetBar.ControlContainerItem();
            lblFilterLocation = new global::DevComponents.DotNetBar.LabelItem();
            controlContainerLocation = new global::DevComponents.DotNetBar.ControlContainerItem();
            lblSpacer = new global::DevComponents.DotNetBar.LabelItem();
            btnSearch = new global::DevComponents.DotNetBar.ButtonItem();
            errorProviderForm = new global::ElnoRa.ErrorProvider(this.components);

            #endregion

            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            this.gpProductInfos.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsAvailableStock)).BeginInit();
            this.pnlFill.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAvailableStock)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barTools)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            this.barTools.SuspendLayout();
            this.SuspendLayout();
            //
            // stateBar
            //
            this.stateBar.Items.AddRange(new global::DevComponents.DotNetBar.BaseItem[]{this.lblState,
                                                                                         this.btnOk,
                                                                                         this.btnCancel});
            this.stateBar.Location = new System.Drawing.Point(0, 479);
            this.stateBar.Size = new System.Drawing.Size(884, 42);
            //
            // pnlPrincipal
            //
            this.pnlPrincipal.Controls.Add(this.pnlFill);
            this.pnlPrincipal.Padding = new System.Windows.Forms.Padding(4);
            this.pnlPrincipal.Size = new System.Drawing.Size(884, 479);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right
                                                 | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            //
            // gpProductInfos
            //
            this.gpProductInfos.BackColor = System.Drawing.Color.Transparent;
            this.gpProductInfos.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpProductInfos.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.gpProductInfos.Controls.Add(this.lblContract);
            this.gpProductInfos.Controls.Add(this.tbxContract);
            this.gpProductInfos.Controls.Add(this.lblQuantity);
            this.gpProductInfos.Controls.Add(this.tbxQuantity);
            this.gpProductInfos.Controls.Add(this.lblProduct);
            this.gpProductInfos.Controls.Add(this.tbxProduct);
            this.gpProductInfos.Controls.Add(this.lblProject);
            this.gpProductInfos.Controls.Add(this.tbxProject);
            this.gpProductInfos.Controls.Add(this.lblAssembly);
            this.gpProductInfos.Controls.Add(this.tbxAssembly);
            this.gpProductInfos.Controls.Add(this.lblPackage);
            this.gpProductInfos.Controls.Add(this.tbxPackage);
            this.gpProductInfos.Controls.Add(this.lblDrawing);
            this.gpProductInfos.Controls.Add(this.tbxDrawing);
            this.gpProductInfos.Controls.Add(this.lblShipment);
            this.gpProductInfos.Controls.Add(this.tbxShipment);
            this.gpProductInfos.DisabledBackColor = System.Drawing.Color.Empty;
            this.gpProductInfos.Dock = System.Windows.Forms.DockStyle.Top;
            this.gpProductInfos.Location = new System.Drawing.Point(0, 0);
            this.gpProductInfos.Name = "gpProductInfos";
            this.gpProductInfos.Size = new System.Drawing.Size(876, 140);
            this.gpProductInfos.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpProductInfos.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpProductInfos.Style.BackColorGradientAngle = 90;
            this.gpProductInfos.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpProductInfos.Style.BorderBottomWidth = 1;
            this.gpProductInfos.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpProductInfos.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpProductInfos.Style.BorderLeftWidth = 1;
            this.gpProductInfos.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpProductInfos.Style.BorderRightWidth = 1;
            this.gpProductInfos.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpProductInfos.Style.BorderTopWidth = 1;
            this.gpProductInfos.Style.CornerDiameter = 4;
            this.gpProductInfos.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpProductInfos.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpProductInfos.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpProductInfos.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpProductInfos.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpProductInfos.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpProductInfos.TabIndex = 0;
            //
            // lblContract
            //
            this.lblContract.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblContract.Location = new System.Drawing.Point(12, 103);
            this.lblContract.Name = "lblContract";
            this.lblContract.Size = new System.Drawing.Size(117, 23);
            this.lblContract.TabIndex = 117;
            this.lblContract.Text = "Contract";
            //
            // tbxContract
            //
            this.tbxContract.Border.Class = "TextBoxBorder";
            this.tbxContract.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbxContract.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbxContract.DisabledBackColor = System.Drawing.Color.White;
            this.tbxContract.FocusHighlightColor = System.Drawing.SystemColors.Control;
            this.tbxContract.FocusHighlightEnabled = true;
            this.tbxContract.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular,
                                                            System.Drawing.GraphicsUnit.Point,
                                                            ((byte)(0)));
            this.tbxContract.Location = new System.Drawing.Point(135, 104);
            this.tbxContract.MaxLength = 80;
            this.tbxContract.Name = "tbxContract";
            this.tbxContract.ReadOnly = true;
            this.tbxContract.Size = new System.Drawing.Size(207, 20);
            this.tbxContract.TabIndex = 116;
            //
            // lblQuantity
            //
            this.lblQuantity.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblQuantity.Location = new System.Drawing.Point(417, 103);
            this.lblQuantity.Name = "lblQuantity";
            this.lblQuantity.Size = new System.Drawing.Size(117, 23);
            this.lblQuantity.TabIndex = 115;
            this.lblQuantity.Text = "Quantity in destock";
            //
            // tbxQuantity
            //
            this.tbxQuantity.Border.Class = "TextBoxBorder";
            this.tbxQuantity.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbxQuantity.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbxQuantity.DisabledBackColor = System.Drawing.Color.White;
            this.tbxQuantity.FocusHighlightColor = System.Drawing.SystemColors.Control;
            this.tbxQuantity.FocusHighlightEnabled = true;
            this.tbxQuantity.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular,
                                                            System.Drawing.GraphicsUnit.Point,
                                                            ((byte)(0)));
            this.tbxQuantity.Location = new System.Drawing.Point(540, 104);
            this.tbxQuantity.MaxLength = 80;
            this.tbxQuantity.Name = "tbxQuantity";
            this.tbxQuantity.ReadOnly = true;
            this.tbxQuantity.Size = new System.Drawing.Size(207, 20);
            this.tbxQuantity.TabIndex = 114;
            //
            // lblProduct
            //
            this.lblProduct.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblProduct.Location = new System.Drawing.Point(417, 71);
            this.lblProduct.Name = "lblProduct";
            this.lblProduct.Size = new System.Drawing.Size(117, 23);
            this.lblProduct.TabIndex = 113;
            this.lblProduct.Text = "Product (ref)";
            //
            // tbxProduct
            //
            this.tbxProduct.Border.Class = "TextBoxBorder";
            this.tbxProduct.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbxProduct.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbxProduct.DisabledBackColor = System.Drawing.Color.White;
            this.tbxProduct.FocusHighlightColor = System.Drawing.SystemColors.Control;
            this.tbxProduct.FocusHighlightEnabled = true;
            this.tbxProduct.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular,
                                                           System.Drawing.GraphicsUnit.Point,
                                                           ((byte)(0)));
            this.tbxProduct.Location = new System.Drawing.Point(540, 72);
            this.tbxProduct.MaxLength = 80;
            this.tbxProduct.Name = "tbxProduct";
            this.tbxProduct.ReadOnly = true;
            this.tbxProduct.Size = new System.Drawing.Size(207, 20);
            this.tbxProduct.TabIndex = 112;
            //
            // lblProject
            //
            this.lblProject.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblProject.Location = new System.Drawing.Point(12, 39);
            this.lblProject.Name = "lblProject";
            this.lblProject.Size = new System.Drawing.Size(117, 23);
            this.lblProject.TabIndex = 111;
            this.lblProject.Text = "Project";
            //
            // tbxProject
            //
            this.tbxProject.Border.Class = "TextBoxBorder";
            this.tbxProject.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbxProject.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbxProject.DisabledBackColor = System.Drawing.Color.White;
            this.tbxProject.FocusHighlightColor = System.Drawing.SystemColors.Control;
            this.tbxProject.FocusHighlightEnabled = true;
            this.tbxProject.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular,
                                                           System.Drawing.GraphicsUnit.Point,
                                                           ((byte)(0)));
            this.tbxProject.Location = new System.Drawing.Point(135, 40);
            this.tbxProject.MaxLength = 80;
            this.tbxProject.Name = "tbxProject";
            this.tbxProject.ReadOnly = true;
            this.tbxProject.Size = new System.Drawing.Size(207, 20);
            this.tbxProject.TabIndex = 110;
            //
            // lblAssembly
            //
            this.lblAssembly.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblAssembly.Location = new System.Drawing.Point(417, 39);
            this.lblAssembly.Name = "lblAssembly";
            this.lblAssembly.Size = new System.Drawing.Size(117, 23);
            this.lblAssembly.TabIndex = 109;
            this.lblAssembly.Text = "Assembly";
            //
            // tbxAssembly
            //
            this.tbxAssembly.Border.Class = "TextBoxBorder";
            this.tbxAssembly.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbxAssembly.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbxAssembly.DisabledBackColor = System.Drawing.Color.White;
            this.tbxAssembly.FocusHighlightColor = System.Drawing.SystemColors.Control;
            this.tbxAssembly.FocusHighlightEnabled = true;
            this.tbxAssembly.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular,
                                                            System.Drawing.GraphicsUnit.Point,
                                                            ((byte)(0)));
            this.tbxAssembly.Location = new System.Drawing.Point(540, 40);
            this.tbxAssembly.MaxLength = 80;
            this.tbxAssembly.Name = "tbxAssembly";
            this.tbxAssembly.ReadOnly = true;
            this.tbxAssembly.Size = new System.Drawing.Size(207, 20);
            this.tbxAssembly.TabIndex = 108;
            //
            // lblPackage
            //
            this.lblPackage.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPackage.Location = new System.Drawing.Point(12, 71);
            this.lblPackage.Name = "lblPackage";
            this.lblPackage.Size = new System.Drawing.Size(117, 23);
            this.lblPackage.TabIndex = 107;
            this.lblPackage.Text = "Package";
            //
            // tbxPackage
            //
            this.tbxPackage.Border.Class = "TextBoxBorder";
            this.tbxPackage.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbxPackage.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbxPackage.DisabledBackColor = System.Drawing.Color.White;
            this.tbxPackage.FocusHighlightColor = System.Drawing.SystemColors.Control;
            this.tbxPackage.FocusHighlightEnabled = true;
            this.tbxPackage.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular,
                                                           System.Drawing.GraphicsUnit.Point,
                                                           ((byte)(0)));
            this.tbxPackage.Location = new System.Drawing.Point(135, 72);
            this.tbxPackage.MaxLength = 80;
            this.tbxPackage.Name = "tbxPackage";
            this.tbxPackage.ReadOnly = true;
            this.tbxPackage.Size = new System.Drawing.Size(207, 20);
            this.tbxPackage.TabIndex = 106;
            //
            // lblDrawing
            //
            this.lblDrawing.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblDrawing.Location = new System.Drawing.Point(417, 7);
            this.lblDrawing.Name = "lblDrawing";
            this.lblDrawing.Size = new System.Drawing.Size(117, 23);
            this.lblDrawing.TabIndex = 105;
            this.lblDrawing.Text = "Drawing";
            //
            // tbxDrawing
            //
            this.tbxDrawing.Border.Class = "TextBoxBorder";
            this.tbxDrawing.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbxDrawing.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbxDrawing.DisabledBackColor = System.Drawing.Color.White;
            this.tbxDrawing.FocusHighlightColor = System.Drawing.SystemColors.Control;
            this.tbxDrawing.FocusHighlightEnabled = true;
            this.tbxDrawing.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular,
                                                           System.Drawing.GraphicsUnit.Point,
                                                           ((byte)(0)));
            this.tbxDrawing.Location = new System.Drawing.Point(540, 8);
            this.tbxDrawing.MaxLength = 80;
            this.tbxDrawing.Name = "tbxDrawing";
            this.tbxDrawing.ReadOnly = true;
            this.tbxDrawing.Size = new System.Drawing.Size(207, 20);
            this.tbxDrawing.TabIndex = 104;
            //
            // lblShipment
            //
            this.lblShipment.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblShipment.Location = new System.Drawing.Point(12, 7);
            this.lblShipment.Name = "lblShipment";
            this.lblShipment.Size = new System.Drawing.Size(117, 23);
            this.lblShipment.TabIndex = 103;
            this.lblShipment.Text = "Shipment";
            //
            // tbxShipment
            //
            this.tbxShipment.Border.Class = "TextBoxBorder";
            this.tbxShipment.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbxShipment.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbxShipment.DisabledBackColor = System.Drawing.Color.White;
            this.tbxShipment.FocusHighlightColor = System.Drawing.SystemColors.Control;
            this.tbxShipment.FocusHighlightEnabled = true;
            this.tbxShipment.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular,
                                                            System.Drawing.GraphicsUnit.Point,
                                                            ((byte)(0)));
            this.tbxShipment.Location = new System.Drawing.Point(135, 8);
            this.tbxShipment.MaxLength = 80;
            this.tbxShipment.Name = "tbxShipment";
            this.tbxShipment.ReadOnly = true;
            this.tbxShipment.Size = new System.Drawing.Size(207, 20);
            this.tbxShipment.TabIndex = 102;
            //
            // lblState
            //
            this.lblState.Name = "lblState";
            this.lblState.TextAlignment = System.Drawing.StringAlignment.Far;
            //
            // btnOk
            //
            this.btnOk.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnOk.Icon = ((System.Drawing.Icon)(resources.GetObject("ok")));
            this.btnOk.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnOk.Name = "btnOk";
            this.btnOk.Text = "Ok";
            //
            // btnCancel
            //
            this.btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnCancel.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCancel.Icon")));
            this.btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Cancel";
            //
            // pnlFill
            //
            this.pnlFill.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlFill.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlFill.Controls.Add(this.dgvAvailableStock);
            this.pnlFill.Controls.Add(this.barTools);
            this.pnlFill.Controls.Add(this.gpProductInfos);
            this.pnlFill.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlFill.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFill.Location = new System.Drawing.Point(4, 4);
            this.pnlFill.Name = "pnlFill";
            this.pnlFill.Size = new System.Drawing.Size(876, 471);
            this.pnlFill.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlFill.Style.BackColor1.ColorSchemePart =
                DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlFill.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlFill.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlFill.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlFill.Style.GradientAngle = 90;
            this.pnlFill.TabIndex = 82;
            //
            // dgvAvailableStock
            //
            this.dgvAvailableStock.AllowExpandButtons = false;
            this.dgvAvailableStock.AllowUserToAddRows = false;
            this.dgvAvailableStock.AllowUserToChangeEditGrid = false;
            this.dgvAvailableStock.AllowUserToDeleteRows = false;
            this.dgvAvailableStock.AllowUserToResizeColumns = true;
            this.dgvAvailableStock.AllowUserToResizeRows = false;
            this.dgvAvailableStock.AutoGenerateColumns = false;
            this.dgvAvailableStock.BackgroundColor = System.Drawing.Color.White;
            this.dgvAvailableStock.CanEditGrid = false;
            this.dgvAvailableStock.CanShowToolBar = true;
            this.dgvAvailableStock.ColumnHeaderVisible = true;
            this.dgvAvailableStock.DataMember = "";
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular,
                                                                  System.Drawing.GraphicsUnit.Point,
                                                                  ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvAvailableStock.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvAvailableStock.DataSource = this.bsAvailableStock;
            this.dgvAvailableStock.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvAvailableStock.EditGrid = false;
            this.dgvAvailableStock.EnableButtonNewInBar = false;
            this.dgvAvailableStock.EnableButtonSupprInBar = false;
            this.dgvAvailableStock.EnableWaitAnim = false;
            this.dgvAvailableStock.GridColor = System.Drawing.Color.FromArgb(200, 200, 200);
            this.dgvAvailableStock.Location = new System.Drawing.Point(0, 173);
            this.dgvAvailableStock.ManualConfigMode = false;
            this.dgvAvailableStock.Margin = new System.Windows.Forms.Padding(4);
            this.dgvAvailableStock.MultiSelect = true;
            this.dgvAvailableStock.Name = "dgvAvailableStock";
            this.dgvAvailableStock.OverridedParent = null;
            this.dgvAvailableStock.RowHeadersVisible = true;
            this.dgvAvailableStock.SaveConfig = true;
            this.dgvAvailableStock.ShowColumnContextMenu = true;
            this.dgvAvailableStock.ShowToolBar = true;
            this.dgvAvailableStock.Size = new System.Drawing.Size(876, 298);
            this.dgvAvailableStock.SortString = null;
            this.dgvAvailableStock.StringAlphaNumeric = true;
            this.dgvAvailableStock.SupportFiltering = false;
            this.dgvAvailableStock.SupportMove = false;
            this.dgvAvailableStock.TabIndex = 72;
            this.dgvAvailableStock.TradContext = 0;
            this.dgvAvailableStock.VirtualMode = false;
            //
            // barTools
            //
            this.barTools.AccessibleDescription = "DotNetBar Bar (barTools)";
            this.barTools.AccessibleName = "DotNetBar Bar";
            this.barTools.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolBar;
            this.barTools.AntiAlias = true;
            this.barTools.Controls.Add(this.stbcFilterContract);
            this.barTools.Controls.Add(this.stbcFilterProject);
            this.barTools.Controls.Add(this.stbcFilterLocation);
            this.barTools.Dock = System.Windows.Forms.DockStyle.Top;
            this.barTools.DockedBorderStyle = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.barTools.DockSide = DevComponents.DotNetBar.eDockSide.Document;
            this.barTools.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular,
                                                         System.Drawing.GraphicsUnit.Point,
                                                         ((byte)(0)));
            this.barTools.IsMaximized = false;
            this.barTools.Items.AddRange(new global::DevComponents.DotNetBar.BaseItem[]{this.lblFilterContract,
                                                                                        this.controlContainerContract,
                                                                                        this.lblFilterProject,
                                                                                        this.controlContainerProject,
                                                                                        this.lblFilterLocation,
                                                                                        this.controlContainerLocation,
                                                                                        this.lblSpacer,
                                                                                        this.btnSearch});
            this.barTools.Location = new System.Drawing.Point(0, 140);
            this.barTools.Name = "barTools";
            this.barTools.RoundCorners = false;
            this.barTools.Size = new System.Drawing.Size(876, 33);
            this.barTools.Stretch = true;
            this.barTools.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.barTools.TabIndex = 73;
            this.barTools.TabStop = false;
            //
            // stbcFilterContract
            //
            this.stbcFilterContract.BackColor = System.Drawing.Color.Transparent;
            this.stbcFilterContract.DisplayButton = true;
            this.stbcFilterContract.EnableButton = true;
            this.stbcFilterContract.ForbiddenChars = null;
            this.stbcFilterContract.Location = new System.Drawing.Point(55, 5);
            this.stbcFilterContract.ManageCompany = false;
            this.stbcFilterContract.MandatoryField = false;
            this.stbcFilterContract.Margin = new System.Windows.Forms.Padding(0);
            this.stbcFilterContract.MaxLength = 32767;
            this.stbcFilterContract.Name = "stbcFilterContract";
            this.stbcFilterContract.ReadOnly = false;
            this.stbcFilterContract.Size = new System.Drawing.Size(207, 22);
            this.stbcFilterContract.TabIndex = 74;
            this.stbcFilterContract.TitleTradKey = "Contract";
            //
            // stbcFilterProject
            //
            this.stbcFilterProject.BackColor = System.Drawing.Color.Transparent;
            this.stbcFilterProject.DisplayButton = true;
            this.stbcFilterProject.EnableButton = true;
            this.stbcFilterProject.ForbiddenChars = null;
            this.stbcFilterProject.Location = new System.Drawing.Point(313, 5);
            this.stbcFilterProject.ManageCompany = false;
            this.stbcFilterProject.MandatoryField = false;
            this.stbcFilterProject.Margin = new System.Windows.Forms.Padding(0);
            this.stbcFilterProject.MaxLength = 32767;
            this.stbcFilterProject.Name = "stbcFilterProject";
            this.stbcFilterProject.ReadOnly = false;
            this.stbcFilterProject.Size = new System.Drawing.Size(207, 22);
            this.stbcFilterProject.TabIndex = 74;
            this.stbcFilterProject.TitleTradKey = "Project";
            //
            // stbcFilterLocation
            //
            this.stbcFilterLocation.BackColor = System.Drawing.Color.Transparent;
            this.stbcFilterLocation.DisplayButton = true;
            this.stbcFilterLocation.EnableButton = true;
            this.stbcFilterLocation.ForbiddenChars = null;
            this.stbcFilterLocation.Location = new System.Drawing.Point(622, 5);
            this.stbcFilterLocation.ManageCompany = false;
            this.stbcFilterLocation.MandatoryField = false;
            this.stbcFilterLocation.Margin = new System.Windows.Forms.Padding(0);
            this.stbcFilterLocation.MaxLength = 32767;
            this.stbcFilterLocation.Name = "stbcFilterLocation";
            this.stbcFilterLocation.ReadOnly = false;
            this.stbcFilterLocation.Size = new System.Drawing.Size(207, 22);
            this.stbcFilterLocation.TabIndex = 74;
            this.stbcFilterLocation.TitleTradKey = "Location";
            //
            // lblFilterContract
            //
            this.lblFilterContract.BeginGroup = true;
            this.lblFilterContract.Name = "lblFilterContract";
            this.lblFilterContract.PaddingLeft = 10;
            this.lblFilterContract.Text = "Contract";
            //
            // controlContainerContract
            //
            this.controlContainerContract.AllowItemResize = false;
            this.controlContainerContract.Control = this.stbcFilterContract;
            this.controlContainerContract.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            this.controlContainerContract.Name = "controlContainerContract";
            //
            // lblFilterProject
            //
            this.lblFilterProject.BeginGroup = true;
            this.lblFilterProject.Name = "lblFilterProject";
            this.lblFilterProject.PaddingLeft = 10;
            this.lblFilterProject.Text = "Project";
            //
            // controlContainerProject
            //
            this.controlContainerProject.AllowItemResize = false;
            this.controlContainerProject.Control = this.stbcFilterProject;
            this.controlContainerProject.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            this.controlContainerProject.Name = "controlContainerProject";
            //
            // lblFilterLocation
            //
            this.lblFilterLocation.BeginGroup = true;
            this.lblFilterLocation.Name = "lblFilterLocation";
            this.lblFilterLocation.PaddingLeft = 10;
            this.lblFilterLocation.Text = "Location";
            //
            // controlContainerLocation
            //
            this.controlContainerLocation.AllowItemResize = false;
            this.controlContainerLocation.Control = this.stbcFilterLocation;
            this.controlContainerLocation.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            this.controlContainerLocation.Name = "controlContainerLocation";
            //
            // lblSpacer
            //
            this.lblSpacer.Name = "lblSpacer";
            this.lblSpacer.PaddingLeft = 10;
            //
            // btnSearch
            //
            this.btnSearch.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnSearch.Image = ((System.Drawing.Image)(resources.GetObject("btnSearch.Image")));
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Tooltip = "Create regroupment";
            //
            // FormShippingProductDestockSelection
            //
            this.ClientSize = new System.Drawing.Size(884, 521);
            this.DoubleBuffered = true;
            this.Name = "FormShippingProductDestockSelection";
            this.Sizable = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Manage an overquantitative stock";
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            this.gpProductInfos.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsAvailableStock)).EndInit();
            this.pnlFill.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvAvailableStock)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barTools)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).EndInit();
            this.barTools.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        #region Declare.cs

        /// <summary>
        /// These items go on the inherited stateBar after the status label. btnOk and btnCancel use
        /// far alignment, so they sit at its right end.
        /// </summary>
        internal DevComponents.DotNetBar.LabelItem lblState;
        internal DevComponents.DotNetBar.ButtonItem btnOk;
        internal DevComponents.DotNetBar.ButtonItem btnCancel;
        /// <summary>
        /// Data source of dgvAvailableStock, which does not generate its own columns. Setting this
        /// binding's source is what fills the grid.
        /// </summary>
        internal System.Windows.Forms.BindingSource bsAvailableStock;
        internal DevComponents.DotNetBar.PanelEx pnlFill;
        /// <summary>
        /// The grid is docked Fill and was added to pnlFill before the two Top-docked controls, and
        /// WinForms docks the last-added control first. So gpProductInfos takes y 0 to 140,
        /// barTools takes 140 to 173, and the grid gets the remaining 471 - 173 = 298 pixels.
        /// </summary>
        internal ElnoRa.SP_DataGridView dgvAvailableStock;
        internal DevComponents.DotNetBar.Bar barTools;
        /// <summary>
        /// Each filter picker is a child control of barTools and is shown in the bar through its
        /// matching ControlContainerItem.
        /// </summary>
        internal ElnoRa.SelectTextBox.SelectTextBoxControl stbcFilterContract;
        internal ElnoRa.SelectTextBox.SelectTextBoxControl stbcFilterProject;
        internal ElnoRa.SelectTextBox.SelectTextBoxControl stbcFilterLocation;
        internal DevComponents.DotNetBar.LabelItem lblFilterContract;
        internal DevComponents.DotNetBar.ControlContainerItem controlContainerContract;
        internal DevComponents.DotNetBar.LabelItem lblFilterProject;
        internal DevComponents.DotNetBar.ControlContainerItem controlContainerProject;
        internal DevComponents.DotNetBar.LabelItem lblFilterLocation;
        internal DevComponents.DotNetBar.ControlContainerItem controlContainerLocation;
        /// <summary>
        /// This empty label's 10-pixel left padding separates btnSearch from the location filter.
        /// </summary>
        private DevComponents.DotNetBar.LabelItem lblSpacer;
        internal DevComponents.DotNetBar.ButtonItem btnSearch;
        /// <summary>
        /// Holds the detail boxes in two columns, with labels at x 12 and 417 and boxes at x 135
        /// and 540, on rows at y 8, 40, 72 and 104.
        /// </summary>
        internal DevComponents.DotNetBar.Controls.GroupPanel gpProductInfos;
        internal DevComponents.DotNetBar.LabelX lblQuantity;
        /// <summary>
        /// The detail boxes are read-only and only display values; the user edits nothing here.
        /// </summary>
        internal ElnoRa.SPTextBox tbxQuantity;
        internal DevComponents.DotNetBar.LabelX lblProduct;
        internal ElnoRa.SPTextBox tbxProduct;
        internal DevComponents.DotNetBar.LabelX lblProject;
        internal ElnoRa.SPTextBox tbxProject;
        internal DevComponents.DotNetBar.LabelX lblAssembly;
        internal ElnoRa.SPTextBox tbxAssembly;
        internal DevComponents.DotNetBar.LabelX lblPackage;
        internal ElnoRa.SPTextBox tbxPackage;
        internal DevComponents.DotNetBar.LabelX lblDrawing;
        internal ElnoRa.SPTextBox tbxDrawing;
        internal DevComponents.DotNetBar.LabelX lblShipment;
        internal ElnoRa.SPTextBox tbxShipment;
        internal DevComponents.DotNetBar.LabelX lblContract;
        internal ElnoRa.SPTextBox tbxContract;
        #endregion

        /// <summary>
        /// Created on the components container, so it is released together with bsAvailableStock in
        /// Dispose.
        /// </summary>
        protected internal ElnoRa.ErrorProvider errorProviderForm;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            // Only on an explicit dispose; the finalizer path must not touch other managed
            // objects.
            if (disposing) {
                // components is assigned only in InitializeComponent, so it is null if disposal
                // happens before that method ran.
                if (this.components != null)
                    this.components.Dispose();
            }

            // Always call the base, which releases the inherited controls and the window handle.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout only; no product values or stock rows are loaded here.
        /// </summary>
        public FormShippingProductDestockSelection() {
            // The base constructor has already run by this point, so the inherited stateBar and
            // pnlPrincipal exist when this wires into them.
            this.InitializeComponent();
        }
    }
}
