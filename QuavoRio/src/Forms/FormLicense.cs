/*
 * Builds a license dialog on a shared base dialog: a panel with a splash background holds a
 * product id label with its value and an activation code text box, and a status bar carries OK and
 * Cancel buttons. The fields are internal, so other code in the assembly can fill in the product
 * id and read the code; this form attaches no handlers to its buttons.
 */
namespace QuavoRio.Forms
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;

    using Jalvavel.Forms;

    /// <summary>
    /// QuavoRio.Forms.FormLicense
    /// </summary>
    /// <seealso cref="Jalvavel.Forms.FormBaseDialog"/>
#pragma warning disable CS0649
    public class FormLicense : FormBaseDialog
    {
        #region Fields

        /// <summary>
        /// InitializeComponent never assigns this, so Dispose must check it for null.
        /// </summary>
        private System.ComponentModel.IContainer components;

        internal ButtonItem btnOk;
        internal ButtonItem btnCancel;
        /// <summary>
        /// Shows the right-aligned placeholder "xxxxx" until other code sets its text.
        /// </summary>
        internal LabelX lblProductIdValue;
        /// <summary>
        /// Its control Name is "txtActivationCodeValue", not the field name, so lookups by name
        /// need that string.
        /// </summary>
        internal ElnoRa.SPTextBox tbxActivationCodeValue;

        internal LabelX lblProductId;
        internal LabelX lblActivationCode;
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance.
        /// </summary>
        public FormLicense()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="T:System.Windows.Forms.Form"/> and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // Child components are released only on explicit disposal; base.Dispose runs either
            // way.
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Initializes the component.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormLicense));
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            this.SuspendLayout();

            this.btnOk = new ButtonItem();
            this.btnCancel = new ButtonItem();

            this.lblProductId = new LabelX();
            this.lblProductIdValue = new LabelX();

            this.lblActivationCode = new LabelX();
            this.tbxActivationCodeValue = new ElnoRa.SPTextBox();


            // Form
            this.Name = "FormLicense";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "License manager";

            // pnlPrincipal
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) | DevComponents.DotNetBar.eBorderSide.Top)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;

            // lblProductId
            this.lblProductId.Font = new System.Drawing.Font("Consolas", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblProductId.ForeColor = System.Drawing.Color.White;
            this.lblProductId.Location = new System.Drawing.Point(12, 12);
            this.lblProductId.Name = "lblProductId";
            this.lblProductId.Size = new System.Drawing.Size(104, 23);
            this.lblProductId.TabIndex = 0;
            this.lblProductId.Text = "ProductId:";
            this.lblProductId.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;

            // lblProductIdValue
            this.lblProductIdValue.ForeColor = System.Drawing.Color.White;
            this.lblProductIdValue.Location = new System.Drawing.Point(153, 12);
            this.lblProductIdValue.Name = "lblProductIdValue";
            this.lblProductIdValue.Size = new System.Drawing.Size(55, 23);
            this.lblProductIdValue.TabIndex = 13;
            this.lblProductIdValue.Text = "xxxxx";
            this.lblProductIdValue.TextAlignment = System.Drawing.StringAlignment.Far;
            this.lblProductIdValue.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;


            // lblActivationCode
            this.lblActivationCode.Font = new System.Drawing.Font("Consolas", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblActivationCode.ForeColor = System.Drawing.Color.White;
            this.lblActivationCode.Location = new System.Drawing.Point(12, 41);
            this.lblActivationCode.Name = "lblActivationCode";
            this.lblActivationCode.Size = new System.Drawing.Size(104, 23);
            this.lblActivationCode.TabIndex = 14;
            this.lblActivationCode.Text = "Activation code:";
            this.lblActivationCode.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;

            // tbxActivationCodeValue
            this.tbxActivationCodeValue.Border.CornerType = eCornerType.Square;
            this.tbxActivationCodeValue.Font = new System.Drawing.Font("Consolas", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbxActivationCodeValue.Location = new System.Drawing.Point(12, 70);
            this.tbxActivationCodeValue.Name = "txtActivationCodeValue";
            this.tbxActivationCodeValue.Size = new System.Drawing.Size(255, 20);
            this.tbxActivationCodeValue.DisabledBackColor = System.Drawing.Color.White;
            this.tbxActivationCodeValue.TabIndex = 15;
            this.tbxActivationCodeValue.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbxActivationCodeValue.FocusHighlightEnabled = true;
            this.tbxActivationCodeValue.Border.Class = "TextBoxBorder";


            // pnlPrincipal
            this.pnlPrincipal.Size = new System.Drawing.Size(614, 319);

            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.BackgroundImage = global::QuavoRio.Properties.Resources.splash_screen;

            this.pnlPrincipal.Controls.Add(this.lblProductId);
            this.pnlPrincipal.Controls.Add(this.lblProductIdValue);

            this.pnlPrincipal.Controls.Add(this.lblActivationCode);
            this.pnlPrincipal.Controls.Add(this.tbxActivationCodeValue);

            // stateBar
            this.stateBar.Location = new System.Drawing.Point(0, 319);

            this.stateBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
                                                                                this.btnOk
                ,                                                               this.btnCancel
            });

            this.stateBar.Size = new System.Drawing.Size(614, 42);

            // FormLicense
            this.DoubleBuffered = true;
            this.ClientSize = new System.Drawing.Size(614, 361);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));

            this.Controls.SetChildIndex(this.stateBar, 0);

            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            this.ResumeLayout(false);

            // btnOk
            this.btnOk.Name = "btnOk";
            this.btnOk.Text = "&OK";
            this.pnlPrincipal.Style.GradientAngle = 90;
            this.btnOk.ButtonStyle = eButtonStyle.ImageAndText;
            this.btnOk.Icon = (Icon)resources.GetObject("btnAccept.Icon");
            this.btnOk.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;

            // btnCancel
            this.btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.ButtonStyle = eButtonStyle.ImageAndText;
            this.btnCancel.Icon = (Icon)resources.GetObject("btnCancel.Icon");

        }

        #endregion
    }
#pragma warning restore CS0649
}
