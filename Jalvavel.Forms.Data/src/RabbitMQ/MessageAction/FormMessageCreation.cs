/*
 * Defines the dialog for composing a message: a MessageActionControl fills the main panel, and OK
 * and Cancel buttons sit right-aligned in the state bar below it. FormMessageCreationManager
 * attaches the button handlers and fills the control with data, and the title is a key that it
 * translates.
 */
namespace Jalvavel.Forms.Data.RabbitMQ.MessageAction
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using DevComponents.DotNetBar;

    public class FormMessageCreation : FormBaseDialog
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Internal so the manager can attach its Click handler. InitializeComponent also binds
        /// Ctrl+Enter to this button as a shortcut.
        /// </summary>
        internal DevComponents.DotNetBar.ButtonItem btnOk;
        internal DevComponents.DotNetBar.ButtonItem btnCancel;
        internal MessageActionControl msgAction;
        public FormMessageCreation()
        {
            this.InitializeComponent();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        // REMARQUE : la procédure suivante est requise par le Concepteur Windows Form
        // Elle peut être modifiée en utilisant le Concepteur Windows Form.
        // Ne la modifiez pas en utilisant l'éditeur de code.
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMessageCreation));
            this.btnOk = new DevComponents.DotNetBar.ButtonItem();
            this.btnCancel = new DevComponents.DotNetBar.ButtonItem();
            this.msgAction = new Jalvavel.Forms.Data.RabbitMQ.MessageAction.MessageActionControl();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            this.SuspendLayout();
            // 
            // stateBar
            // 
            this.stateBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnOk,
            this.btnCancel});
            this.stateBar.Location = new System.Drawing.Point(0, 365);
            this.stateBar.Size = new System.Drawing.Size(780, 42);
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.msgAction);
            this.pnlPrincipal.Size = new System.Drawing.Size(780, 365);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Top;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // btnOk
            // 
            this.btnOk.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnOk.Icon = ((System.Drawing.Icon)(resources.GetObject("btnOk.Icon")));
            this.btnOk.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnOk.Name = "btnOk";
            this.btnOk.Shortcuts.Add((DevComponents.DotNetBar.eShortcut)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Enter));
            this.btnOk.Text = "BtnOkValider";
            // 
            // btnCancel
            // 
            this.btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnCancel.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCancel.Icon")));
            this.btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "BtnCancelCancel";
            // 
            // msgAction
            // 
            this.msgAction.Dock = System.Windows.Forms.DockStyle.Fill;
            this.msgAction.Location = new System.Drawing.Point(0, 0);
            this.msgAction.Name = "msgAction";
            this.msgAction.Size = new System.Drawing.Size(780, 365);
            this.msgAction.TabIndex = 0;
            // 
            // FormMessageCreation
            // 
            this.ClientSize = new System.Drawing.Size(780, 407);
            this.DoubleBuffered = true;
            this.Name = "FormMessageCreation";
            this.Sizable = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "FormMessageCreationTitle";
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
