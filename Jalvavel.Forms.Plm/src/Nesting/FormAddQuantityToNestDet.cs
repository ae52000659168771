/*
 * Builds a dialog for entering how many parts to add to a cutting plan (nesting), with Conferma
 * and Annulla buttons placed in the base dialog's state bar. The top group shows the drawing,
 * assembly and total quantities alongside the quantity to add. The bottom group shows the quantity
 * already in other nestings alongside the quantity for this one. Only the two inputs wrapped in
 * validators accept typing. Values are read and written through the internal fields, because this
 * class computes nothing itself.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.Nesting
{
    /// <summary>
    /// Questo oggetto estende la form <see cref="FormBaseDialog"/> per poter gestire
    /// l'inserimento di parti all'interno di un piano di taglio.
    /// </summary>
    /// <seealso cref="Jalvavel.Forms.FormBaseDialog"/>
    public class FormAddQuantityToNestDet : FormBaseDialog
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// This class attaches no Click handler to either button, so the dialog result is decided
        /// outside these lines.
        /// </summary>
        internal DevComponents.DotNetBar.ButtonItem btnOk;
        internal DevComponents.DotNetBar.ButtonItem btnCancel;
        private DevComponents.DotNetBar.Controls.GroupPanel gpDrawingQuantity;
        private DevComponents.DotNetBar.LabelX lblAssemblyQuantity;
        private DevComponents.DotNetBar.LabelX lblAddQuantity;
        private DevComponents.DotNetBar.Controls.GroupPanel gpNestingQuantity;
        /// <summary>
        /// This field is read-only, greyed and skipped by Tab. Like the other display-only inputs,
        /// it stays empty until a caller assigns its value.
        /// </summary>
        internal ElnoRa.SpIntegerInput iiAssemblyQuantity;
        internal ElnoRa.SpIntegerInput iiDrawingQuantity;
        internal DevComponents.DotNetBar.LabelX lblDrawingQuantity;
        private DevComponents.DotNetBar.LabelX lblCurrentNesting;
        private DevComponents.DotNetBar.LabelX lblOtherNesting;
        internal ElnoRa.SpIntegerInput iiOtherNesting;
        private DevComponents.DotNetBar.LabelX lblPartQuantity;
        /// <summary>
        /// This field sits under the "Quantità totale" label. Nothing here links it to the quantity
        /// to add, so any total must be written in by the caller.
        /// </summary>
        internal ElnoRa.SpIntegerInput iiPartTotal;
        /// <summary>
        /// Backs the validator that wraps iiPartQuantity. The binding pushes each value change as
        /// it happens, so validation sees every edit and not only the value on leaving the field.
        /// </summary>
        private ElnoRa.ValidatorBindingSource vbsAddQuantity;
        /// <summary>
        /// Hosts iiPartQuantity, which is docked to fill it, so moving or resizing the input means
        /// moving this validator.
        /// </summary>
        internal ElnoRa.ControlValidator cvPartQuantity;
        /// <summary>
        /// This validator hosts iiCurrentNesting, which is docked to fill it, and it validates
        /// through vbsNestQuantity.
        /// </summary>
        internal ElnoRa.ControlValidator cvCurrentNesting;
        /// <summary>
        /// Same role as vbsAddQuantity, but for iiCurrentNesting.
        /// </summary>
        private ElnoRa.ValidatorBindingSource vbsNestQuantity;
        /// <summary>
        /// One of only two editable inputs. The minimum and the default are both 1, so zero cannot
        /// be entered for this plan.
        /// </summary>
        internal ElnoRa.SpIntegerInput iiCurrentNesting;
        /// <summary>
        /// The quantity to add. Minimum and default are 1, and the value is bound through
        /// vbsAddQuantity.
        /// </summary>
        private ElnoRa.SpIntegerInput iiPartQuantity;
        /// <summary>Costruttore vuoto.</summary>
        public FormAddQuantityToNestDet()
        {
            // Every control field is null until this call returns, so callers can only set values
            // after construction.
            InitializeComponent();
        }
        /// <summary>
        /// Esegue le opere di pulizia delle risorse in uso.
        /// </summary>
        /// <param name="disposing">Indica se è in fase di rilascio delle risorse da parte dell'applicazione.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The designer code never assigns components, so it can still be null here.
                if (components != null)
                    components.Dispose();
            }
            // Always runs, so that base resources are released even when disposing is false.
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        #region "Metodi - Inizializzazione del componente Windows"
        /// <summary>
        /// Inizializza il componente Windows.
        /// </summary>
        /// <remarks> Attenzione: non modificare il contenuto di questo metodo con l'editor di codice.</remarks>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAddQuantityToNestDet));
            this.btnOk = new DevComponents.DotNetBar.ButtonItem();
            this.btnCancel = new DevComponents.DotNetBar.ButtonItem();
            this.iiAssemblyQuantity = new ElnoRa.SpIntegerInput();
            this.lblAssemblyQuantity = new DevComponents.DotNetBar.LabelX();
            this.lblAddQuantity = new DevComponents.DotNetBar.LabelX();
            this.gpDrawingQuantity = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.cvPartQuantity = new ElnoRa.ControlValidator();
            this.vbsAddQuantity = new ElnoRa.ValidatorBindingSource();
            this.iiPartQuantity = new ElnoRa.SpIntegerInput();
            this.lblPartQuantity = new DevComponents.DotNetBar.LabelX();
            this.iiPartTotal = new ElnoRa.SpIntegerInput();
            this.iiDrawingQuantity = new ElnoRa.SpIntegerInput();
            this.lblDrawingQuantity = new DevComponents.DotNetBar.LabelX();
            this.gpNestingQuantity = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.cvCurrentNesting = new ElnoRa.ControlValidator();
            this.vbsNestQuantity = new ElnoRa.ValidatorBindingSource();
            this.iiCurrentNesting = new ElnoRa.SpIntegerInput();
            this.lblCurrentNesting = new DevComponents.DotNetBar.LabelX();
            this.iiOtherNesting = new ElnoRa.SpIntegerInput();
            this.lblOtherNesting = new DevComponents.DotNetBar.LabelX();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.iiAssemblyQuantity)).BeginInit();
            this.gpDrawingQuantity.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.vbsAddQuantity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiPartQuantity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiPartTotal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiDrawingQuantity)).BeginInit();
            this.gpNestingQuantity.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.vbsNestQuantity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiCurrentNesting)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiOtherNesting)).BeginInit();
            this.SuspendLayout();
            // 
            // stateBar
            // 
            this.stateBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[]{
			this.btnOk,
			this.btnCancel});
            this.stateBar.Location = new System.Drawing.Point(0, 233);
            this.stateBar.Size = new System.Drawing.Size(609, 42);
            // 
            // btnOk
            // 
            this.btnOk.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnOk.Icon = ((System.Drawing.Icon)(resources.GetObject("btnOk.Icon")));
            this.btnOk.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnOk.Name = "btnOk";
            this.btnOk.Text = "Conferma";
            // 
            // btnCancel
            // 
            this.btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnCancel.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCancel.Icon")));
            this.btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Annulla";
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.gpNestingQuantity);
            this.pnlPrincipal.Controls.Add(this.gpDrawingQuantity);
            this.pnlPrincipal.Size = new System.Drawing.Size(609, 233);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = (DevComponents.DotNetBar.eBorderSide)(DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Top);
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            this.pnlPrincipal.TabIndex = 0;
            // 
            // iiAssemblyQuantity
            // 
            this.iiAssemblyQuantity.AllowEmptyState = false;
            // 
            // 
            // 
            this.iiAssemblyQuantity.BackgroundStyle.BackColor = System.Drawing.SystemColors.ControlLight;
            this.iiAssemblyQuantity.BackgroundStyle.Class = "TextBoxBorder";
            this.iiAssemblyQuantity.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiAssemblyQuantity.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiAssemblyQuantity.IsInputReadOnly = true;
            this.iiAssemblyQuantity.Location = new System.Drawing.Point(152, 31);
            this.iiAssemblyQuantity.LockUpdateCheckedObject = true;
            this.iiAssemblyQuantity.Name = "iiAssemblyQuantity";
            this.iiAssemblyQuantity.Size = new System.Drawing.Size(80, 20);
            this.iiAssemblyQuantity.TabIndex = 5;
            this.iiAssemblyQuantity.TabStop = false;
            // 
            // lblDrawingQuantity
            // 
            // 
            // 
            // 
            this.lblDrawingQuantity.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblDrawingQuantity.Location = new System.Drawing.Point(11, 6);
            this.lblDrawingQuantity.Name = "lblDrawingQuantity";
            this.lblDrawingQuantity.Size = new System.Drawing.Size(115, 23);
            this.lblDrawingQuantity.TabIndex = 0;
            this.lblDrawingQuantity.Text = "Quantità disegno";
            // 
            // lblAssemblyQuantity
            // 
            // 
            // 
            // 
            this.lblAssemblyQuantity.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblAssemblyQuantity.Location = new System.Drawing.Point(152, 6);
            this.lblAssemblyQuantity.Name = "lblAssemblyQuantity";
            this.lblAssemblyQuantity.Size = new System.Drawing.Size(115, 23);
            this.lblAssemblyQuantity.TabIndex = 1;
            this.lblAssemblyQuantity.Text = "Quantità contenuta in assieme";
            // 
            // lblAddQuantity
            // 
            // 
            // 
            // 
            this.lblAddQuantity.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblAddQuantity.Location = new System.Drawing.Point(286, 6);
            this.lblAddQuantity.Name = "lblAddQuantity";
            this.lblAddQuantity.Size = new System.Drawing.Size(115, 23);
            this.lblAddQuantity.TabIndex = 2;
            this.lblAddQuantity.Text = "Quantità da inserire";
            // 
            // gpDrawingQuantity
            // 
            this.gpDrawingQuantity.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            // 
            // 
            // 
            this.gpDrawingQuantity.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpDrawingQuantity.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpDrawingQuantity.Controls.Add(this.cvPartQuantity);
            this.gpDrawingQuantity.Controls.Add(this.lblPartQuantity);
            this.gpDrawingQuantity.Controls.Add(this.iiPartTotal);
            this.gpDrawingQuantity.Controls.Add(this.iiDrawingQuantity);
            this.gpDrawingQuantity.Controls.Add(this.lblDrawingQuantity);
            this.gpDrawingQuantity.Controls.Add(this.iiAssemblyQuantity);
            this.gpDrawingQuantity.Controls.Add(this.lblAssemblyQuantity);
            this.gpDrawingQuantity.Controls.Add(this.lblAddQuantity);
            this.gpDrawingQuantity.DisabledBackColor = System.Drawing.Color.Empty;
            // 
            // 
            // 
            this.gpDrawingQuantity.Location = new System.Drawing.Point(28, 24);
            this.gpDrawingQuantity.Name = "gpDrawingQuantity";
            this.gpDrawingQuantity.Size = new System.Drawing.Size(550, 85);
            this.gpDrawingQuantity.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpDrawingQuantity.Style.BackColorGradientAngle = 90;
            this.gpDrawingQuantity.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpDrawingQuantity.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpDrawingQuantity.Style.BorderBottomWidth = 1;
            this.gpDrawingQuantity.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpDrawingQuantity.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpDrawingQuantity.Style.BorderLeftWidth = 1;
            this.gpDrawingQuantity.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpDrawingQuantity.Style.BorderRightWidth = 1;
            this.gpDrawingQuantity.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpDrawingQuantity.Style.BorderTopWidth = 1;
            this.gpDrawingQuantity.Style.CornerDiameter = 4;
            this.gpDrawingQuantity.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpDrawingQuantity.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpDrawingQuantity.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpDrawingQuantity.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpDrawingQuantity.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpDrawingQuantity.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpDrawingQuantity.TabIndex = 0;
            this.gpDrawingQuantity.Text = "Quantità";
            // 
            // cvPartQuantity
            // 
            this.cvPartQuantity.BackColor = System.Drawing.Color.Transparent;
            this.cvPartQuantity.BindingSource = this.vbsAddQuantity;
            this.cvPartQuantity.Control = this.iiPartQuantity;
            this.cvPartQuantity.Location = new System.Drawing.Point(286, 31);
            this.cvPartQuantity.Name = "cvPartQuantity";
            this.cvPartQuantity.Size = new System.Drawing.Size(80, 20);
            this.cvPartQuantity.TabIndex = 8;
            this.cvPartQuantity.Value = null;
            // 
            // iiPartQuantity
            // 
            this.iiPartQuantity.AllowEmptyState = false;
            // 
            // 
            // 
            this.iiPartQuantity.BackgroundStyle.BackColor = System.Drawing.SystemColors.Window;
            this.iiPartQuantity.BackgroundStyle.Class = "TextBoxBorder";
            this.iiPartQuantity.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiPartQuantity.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiPartQuantity.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.vbsAddQuantity, "Value", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.iiPartQuantity.Dock = System.Windows.Forms.DockStyle.Fill;
            this.iiPartQuantity.Location = new System.Drawing.Point(0, 0);
            this.iiPartQuantity.LockUpdateCheckedObject = true;
            this.iiPartQuantity.MinimumSize = new System.Drawing.Size(0, 27);
            this.iiPartQuantity.MinValue = 1;
            this.iiPartQuantity.Name = "iiPartQuantity";
            this.iiPartQuantity.Size = new System.Drawing.Size(80, 27);
            this.iiPartQuantity.TabIndex = 9;
            this.iiPartQuantity.Value = 1;
            this.iiPartQuantity.WatermarkColor = System.Drawing.Color.White;
            // 
            // lblPartQuantity
            // 
            // 
            // 
            // 
            this.lblPartQuantity.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPartQuantity.Location = new System.Drawing.Point(420, 6);
            this.lblPartQuantity.Name = "lblPartQuantity";
            this.lblPartQuantity.Size = new System.Drawing.Size(115, 23);
            this.lblPartQuantity.TabIndex = 3;
            this.lblPartQuantity.Text = "Quantità totale";
            // 
            // iiPartTotal
            // 
            this.iiPartTotal.AllowEmptyState = false;
            // 
            // 
            // 
            this.iiPartTotal.BackgroundStyle.BackColor = System.Drawing.SystemColors.ControlLight;
            this.iiPartTotal.BackgroundStyle.Class = "TextBoxBorder";
            this.iiPartTotal.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiPartTotal.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiPartTotal.IsInputReadOnly = true;
            this.iiPartTotal.Location = new System.Drawing.Point(420, 31);
            this.iiPartTotal.LockUpdateCheckedObject = true;
            this.iiPartTotal.Name = "iiPartTotal";
            this.iiPartTotal.Size = new System.Drawing.Size(80, 20);
            this.iiPartTotal.TabIndex = 7;
            this.iiPartTotal.TabStop = false;
            // 
            // iiDrawingQuantity
            // 
            this.iiDrawingQuantity.AllowEmptyState = false;
            // 
            // 
            // 
            this.iiDrawingQuantity.BackgroundStyle.BackColor = System.Drawing.SystemColors.ControlLight;
            this.iiDrawingQuantity.BackgroundStyle.Class = "TextBoxBorder";
            this.iiDrawingQuantity.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiDrawingQuantity.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiDrawingQuantity.IsInputReadOnly = true;
            this.iiDrawingQuantity.Location = new System.Drawing.Point(11, 31);
            this.iiDrawingQuantity.LockUpdateCheckedObject = true;
            this.iiDrawingQuantity.Name = "iiDrawingQuantity";
            this.iiDrawingQuantity.Size = new System.Drawing.Size(80, 20);
            this.iiDrawingQuantity.TabIndex = 4;
            this.iiDrawingQuantity.TabStop = false;
            // 
            // gpNestingQuantity
            // 
            this.gpNestingQuantity.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            // 
            // 
            // 
            this.gpNestingQuantity.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpNestingQuantity.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpNestingQuantity.Controls.Add(this.cvCurrentNesting);
            this.gpNestingQuantity.Controls.Add(this.lblCurrentNesting);
            this.gpNestingQuantity.Controls.Add(this.iiOtherNesting);
            this.gpNestingQuantity.Controls.Add(this.lblOtherNesting);
            this.gpNestingQuantity.DisabledBackColor = System.Drawing.Color.Empty;
            // 
            // 
            // 
            this.gpNestingQuantity.Location = new System.Drawing.Point(28, 133);
            this.gpNestingQuantity.Name = "gpNestingQuantity";
            this.gpNestingQuantity.Size = new System.Drawing.Size(550, 78);
            this.gpNestingQuantity.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpNestingQuantity.Style.BackColorGradientAngle = 90;
            this.gpNestingQuantity.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpNestingQuantity.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpNestingQuantity.Style.BorderBottomWidth = 1;
            this.gpNestingQuantity.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpNestingQuantity.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpNestingQuantity.Style.BorderLeftWidth = 1;
            this.gpNestingQuantity.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpNestingQuantity.Style.BorderRightWidth = 1;
            this.gpNestingQuantity.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpNestingQuantity.Style.BorderTopWidth = 1;
            this.gpNestingQuantity.Style.CornerDiameter = 4;
            this.gpNestingQuantity.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpNestingQuantity.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpNestingQuantity.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpNestingQuantity.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpNestingQuantity.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpNestingQuantity.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpNestingQuantity.TabIndex = 1;
            this.gpNestingQuantity.Text = "Nesting";
            // 
            // cvCurrentNesting
            // 
            this.cvCurrentNesting.BackColor = System.Drawing.Color.Transparent;
            this.cvCurrentNesting.BindingSource = this.vbsNestQuantity;
            this.cvCurrentNesting.Control = this.iiCurrentNesting;
            this.cvCurrentNesting.Location = new System.Drawing.Point(286, 25);
            this.cvCurrentNesting.Name = "cvCurrentNesting";
            this.cvCurrentNesting.Size = new System.Drawing.Size(80, 20);
            this.cvCurrentNesting.TabIndex = 4;
            this.cvCurrentNesting.Value = null;
            // 
            // iiCurrentNesting
            // 
            this.iiCurrentNesting.AllowEmptyState = false;
            // 
            // 
            // 
            this.iiCurrentNesting.BackgroundStyle.BackColor = System.Drawing.SystemColors.Window;
            this.iiCurrentNesting.BackgroundStyle.Class = "TextBoxBorder";
            this.iiCurrentNesting.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiCurrentNesting.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiCurrentNesting.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.vbsNestQuantity, "Value", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.iiCurrentNesting.Dock = System.Windows.Forms.DockStyle.Fill;
            this.iiCurrentNesting.Location = new System.Drawing.Point(0, 0);
            this.iiCurrentNesting.LockUpdateCheckedObject = true;
            this.iiCurrentNesting.MinimumSize = new System.Drawing.Size(0, 27);
            this.iiCurrentNesting.MinValue = 1;
            this.iiCurrentNesting.Name = "iiCurrentNesting";
            this.iiCurrentNesting.Size = new System.Drawing.Size(80, 27);
            this.iiCurrentNesting.TabIndex = 3;
            this.iiCurrentNesting.Value = 1;
            // 
            // lblCurrentNesting
            // 
            // 
            // 
            // 
            this.lblCurrentNesting.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCurrentNesting.Location = new System.Drawing.Point(286, 0);
            this.lblCurrentNesting.Name = "lblCurrentNesting";
            this.lblCurrentNesting.Size = new System.Drawing.Size(115, 23);
            this.lblCurrentNesting.TabIndex = 0;
            this.lblCurrentNesting.Text = "Nesting in oggetto";
            // 
            // iiOtherNesting
            // 
            this.iiOtherNesting.AllowEmptyState = false;
            // 
            // 
            // 
            this.iiOtherNesting.BackgroundStyle.BackColor = System.Drawing.SystemColors.ControlLight;
            this.iiOtherNesting.BackgroundStyle.Class = "TextBoxBorder";
            this.iiOtherNesting.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiOtherNesting.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiOtherNesting.IsInputReadOnly = true;
            this.iiOtherNesting.Location = new System.Drawing.Point(152, 25);
            this.iiOtherNesting.LockUpdateCheckedObject = true;
            this.iiOtherNesting.Name = "iiOtherNesting";
            this.iiOtherNesting.Size = new System.Drawing.Size(80, 20);
            this.iiOtherNesting.TabIndex = 2;
            this.iiOtherNesting.TabStop = false;
            // 
            // lblOtherNesting
            // 
            // 
            // 
            // 
            this.lblOtherNesting.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblOtherNesting.Location = new System.Drawing.Point(152, 0);
            this.lblOtherNesting.Name = "lblOtherNesting";
            this.lblOtherNesting.Size = new System.Drawing.Size(115, 23);
            this.lblOtherNesting.TabIndex = 1;
            this.lblOtherNesting.Text = "Gia in altri nesting";
            // 
            // FormAddQuantityToNestDet
            // 
            this.ClientSize = new System.Drawing.Size(609, 275);
            this.DoubleBuffered = true;
            this.HelpId = 189;
            this.Name = "FormAddQuantityToNestDet";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Inserisci Quantità";
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.iiAssemblyQuantity)).EndInit();
            this.gpDrawingQuantity.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.vbsAddQuantity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiPartQuantity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiPartTotal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiDrawingQuantity)).EndInit();
            this.gpNestingQuantity.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.vbsNestQuantity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiCurrentNesting)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiOtherNesting)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        #endregion
    }
}
