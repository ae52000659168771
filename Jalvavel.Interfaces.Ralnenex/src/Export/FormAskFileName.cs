/*
 * Dialog that asks for a single file name in one text box, with OK and Cancel buttons on the state
 * bar. A required-field validator checks the whole container, so an empty box gets a yellow
 * highlight and an error icon. The buttons and the text box are internal so that
 * FormAskFileNameManager can attach its handlers and read or set the text.
 */
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Jalvavel.Forms;
using ElnoRa;
using ValvoNia.Base;
using ElnoRa.Data;
using NormeLin;
using DevComponents.DotNetBar.Validator;
using DevComponents.Editors;
using NormeLin.Plm;

namespace Jalvavel.Interfaces.Ralnenex.Export
{
    public class FormAskFileName : Jalvavel.Forms.FormBaseDialog
    {
        private System.ComponentModel.IContainer components;

        public FormAskFileName()
        {
            //
            // The InitializeComponent() call is required for Windows Forms designer support.
            //
            InitializeComponent();
        }

        void superValidator1_CustomValidatorValidateValue(object sender, ValidateValueEventArgs e)
        {
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // errorProvider1 is created with the components container, so disposing that container
            // also frees the error provider.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Forms Designer generated code
        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAskFileName));
            this.components = new System.ComponentModel.Container();
            this.btnOk = new DevComponents.DotNetBar.ButtonItem();
            this.btnCancel = new DevComponents.DotNetBar.ButtonItem();
            this.lblFile = new DevComponents.DotNetBar.LabelX();
            this.tbFileName = new ElnoRa.SPTextBox();
            this.requiredFieldValidator1 = new DevComponents.DotNetBar.Validator.RequiredFieldValidator("Se debe introducir un valor");
            this.superValidator1 = new DevComponents.DotNetBar.Validator.SuperValidator();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.highlighter1 = new DevComponents.DotNetBar.Validator.Highlighter();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // stateBar
            // 
            // 
            // 
            // 
            this.stateBar.BackgroundStyle.Class = "";
            this.stateBar.BackgroundStyle.TabAlignment = DevComponents.DotNetBar.eStyleTabAlignment.Center;
            this.stateBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnOk,
            this.btnCancel});
            this.stateBar.Location = new System.Drawing.Point(0, 73);
            this.stateBar.Size = new System.Drawing.Size(329, 42);
            // 
            // pnlPrincipal
            // 
            // 
            // 
            // 
            this.pnlPrincipal.Size = new System.Drawing.Size(329, 73);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.Etched;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Top) 
            | DevComponents.DotNetBar.eBorderSide.Right)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            this.pnlPrincipal.Controls.Add(this.tbFileName);
            this.pnlPrincipal.Controls.Add(this.lblFile);
            // 
            // btnOk
            // 
            this.btnOk.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnOk.Icon = ((System.Drawing.Icon)(resources.GetObject("btnOk.Icon")));
            this.btnOk.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnOk.Name = "btnOk";
            this.btnOk.Text = "Aceptar";
            // 
            // btnCancel
            // 
            this.btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnCancel.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCancel.Icon")));
            this.btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Cancelar";
            // 
            // lblFile
            // 
            // 
            // 
            // 
            this.lblFile.BackgroundStyle.Class = "";
            this.lblFile.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblFile.Location = new System.Drawing.Point(16, 22);
            this.lblFile.Name = "lblFile";
            this.lblFile.Size = new System.Drawing.Size(75, 23);
            this.lblFile.TabIndex = 1;
            this.lblFile.Text = "Fichero";
            // 
            // tbFileName
            // 
            // 
            // 
            // 
            this.tbFileName.Border.Class = "TextBoxBorder";
            this.tbFileName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.superValidator1.SetValidator1(this.tbFileName, this.requiredFieldValidator1);
            this.tbFileName.Location = new System.Drawing.Point(93, 25);
            this.tbFileName.Name = "tbFileName";
            this.tbFileName.Size = new System.Drawing.Size(211, 20);
            this.tbFileName.TabIndex = 0;
            // 
            // requiredFieldValidator1
            // 
            this.requiredFieldValidator1.ErrorMessage = "Se debe introducir un valor";
            this.requiredFieldValidator1.HighlightColor = DevComponents.DotNetBar.Validator.eHighlightColor.Yellow;
            // 
            // superValidator1
            // 
            this.superValidator1.ContainerControl = this;
            this.superValidator1.CustomValidatorValidateValue += new DevComponents.DotNetBar.Validator.ValidateValueEventHandler(this.superValidator1_CustomValidatorValidateValue);
            this.superValidator1.ErrorProvider = this.errorProvider1;
            this.superValidator1.Highlighter = this.highlighter1;
            this.superValidator1.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.superValidator1.ValidationType = DevComponents.DotNetBar.Validator.eValidationType.EntireContainer;
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // highlighter1
            // 
            this.highlighter1.ContainerControl = this;
            this.highlighter1.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            // 
            // FormAskFileName
            // 
            this.ClientSize = new System.Drawing.Size(329, 115);
            this.DoubleBuffered = true;
            this.HelpId = 155;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormAskFileName";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Introducción de nombre de fichero";
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// The form sets no click handlers on these buttons; FormAskFileNameManager attaches them
        /// when it handles its events.
        /// </summary>
        internal DevComponents.DotNetBar.ButtonItem btnOk;
        internal DevComponents.DotNetBar.ButtonItem btnCancel;
        private DevComponents.DotNetBar.LabelX lblFile;
        /// <summary>
        /// The required-field validator is set on this box, so Form.Validate fails while it is
        /// empty.
        /// </summary>
        internal ElnoRa.SPTextBox tbFileName;
        private DevComponents.DotNetBar.Validator.SuperValidator superValidator1;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private DevComponents.DotNetBar.Validator.Highlighter highlighter1;
        private DevComponents.DotNetBar.Validator.RequiredFieldValidator requiredFieldValidator1;
    }
}
