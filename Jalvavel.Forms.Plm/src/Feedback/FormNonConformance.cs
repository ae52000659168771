/*
 * Builds a dialog on top of FormBaseDialog that shows part information and a produced total and
 * collects a faulty-part count and a comment. The constructor runs InitializeComponent, which puts
 * the OK and cancel buttons on the inherited stateBar and places the labels and inputs on the
 * inherited pnlPrincipal.
 */
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using ElnoRa;
using ValvoNia.UI;

namespace Jalvavel.Forms.Plm.Feedback
{
    /// <summary>
    /// Dialog for recording faulty parts against a produced total; the faulty count and comment are
    /// read from the internal fields, since this class holds no OK handler.
    /// </summary>
    public class FormNonConformance : FormBaseDialog
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// No Click handlers are attached to either button in this class.
        /// </summary>
        protected internal ButtonItem btnOk;
        protected internal ButtonItem btnCancel;
        protected internal LabelX lb1;
        internal LabelX lbTotalQty;
        protected internal LabelX lbqty;
        /// <summary>
        /// Nothing here caps this count at the total shown in lbTotalQty.
        /// </summary>
        internal ElnoRa.SpIntegerInput tbQtyError;
        protected internal LabelX lbPartInfo;
        protected internal LabelX labelX2;
        /// <summary>
        /// Commas are forbidden and input is capped at 200 characters.
        /// </summary>
        internal SPTextBox tbComment;

        public FormNonConformance()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // components is never assigned here, so it can still be null.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout is suspended and stateBar and tbQtyError are put into BeginInit while properties
        /// are set, so each must stay paired with the EndInit and ResumeLayout calls at the end.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormNonConformance));
            this.btnOk = new DevComponents.DotNetBar.ButtonItem();
            this.btnCancel = new DevComponents.DotNetBar.ButtonItem();
            this.lb1 = new DevComponents.DotNetBar.LabelX();
            this.lbqty = new DevComponents.DotNetBar.LabelX();
            this.lbTotalQty = new DevComponents.DotNetBar.LabelX();
            this.tbQtyError = new ElnoRa.SpIntegerInput();
            this.lbPartInfo = new DevComponents.DotNetBar.LabelX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.tbComment = new ElnoRa.SPTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbQtyError)).BeginInit();
            this.SuspendLayout();
            // stateBar
            this.stateBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnOk,
            this.btnCancel});
            this.stateBar.Location = new System.Drawing.Point(0, 215);
            this.stateBar.Size = new System.Drawing.Size(438, 42);
            // pnlPrincipal
            this.pnlPrincipal.Controls.Add(this.tbComment);
            this.pnlPrincipal.Controls.Add(this.labelX2);
            this.pnlPrincipal.Controls.Add(this.lbPartInfo);
            this.pnlPrincipal.Controls.Add(this.tbQtyError);
            this.pnlPrincipal.Controls.Add(this.lbTotalQty);
            this.pnlPrincipal.Controls.Add(this.lbqty);
            this.pnlPrincipal.Controls.Add(this.lb1);
            this.pnlPrincipal.Size = new System.Drawing.Size(438, 215);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.Etched;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Top;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // btnOk
            this.btnOk.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnOk.Icon = ((System.Drawing.Icon)(resources.GetObject("btnOk.Icon")));
            this.btnOk.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnOk.Name = "btnOk";
            this.btnOk.Text = "OK";
            // btnCancel
            this.btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnCancel.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCancel.Icon")));
            this.btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Abbrechen";
            // lb1
            this.lb1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lb1.Location = new System.Drawing.Point(12, 43);
            this.lb1.Name = "lb1";
            this.lb1.Size = new System.Drawing.Size(140, 23);
            this.lb1.TabIndex = 8;
            this.lb1.Text = "Anzahl der gesamt produzierten Bauteile";
            // lbqty
            this.lbqty.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lbqty.Location = new System.Drawing.Point(12, 72);
            this.lbqty.Name = "lbqty";
            this.lbqty.Size = new System.Drawing.Size(140, 23);
            this.lbqty.TabIndex = 72;
            this.lbqty.Text = "Anzahl der fehlerhaften Bauteile";
            // lbTotalQty
            this.lbTotalQty.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lbTotalQty.Location = new System.Drawing.Point(158, 43);
            this.lbTotalQty.Name = "lbTotalQty";
            this.lbTotalQty.Size = new System.Drawing.Size(36, 23);
            this.lbTotalQty.TabIndex = 73;
            this.lbTotalQty.Text = "333";
            this.lbTotalQty.TextAlignment = System.Drawing.StringAlignment.Far;
            // tbQtyError
            this.tbQtyError.BackgroundStyle.Class = "DateTimeInputBackground";
            this.tbQtyError.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbQtyError.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.tbQtyError.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Left;
            this.tbQtyError.Location = new System.Drawing.Point(158, 72);
            this.tbQtyError.LockUpdateCheckedObject = true;
            this.tbQtyError.Name = "tbQtyError";
            this.tbQtyError.ShowUpDown = true;
            this.tbQtyError.Size = new System.Drawing.Size(51, 20);
            this.tbQtyError.TabIndex = 74;
            // lbPartInfo
            this.lbPartInfo.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lbPartInfo.Location = new System.Drawing.Point(12, 12);
            this.lbPartInfo.Name = "lbPartInfo";
            this.lbPartInfo.Size = new System.Drawing.Size(290, 23);
            this.lbPartInfo.TabIndex = 75;
            this.lbPartInfo.Text = "7645323 - [Produktionsbezeichnung]";
            // labelX2
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.Location = new System.Drawing.Point(12, 101);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(140, 23);
            this.labelX2.TabIndex = 76;
            this.labelX2.Text = "Kommentar";
            // tbComment
            this.tbComment.Border.Class = "TextBoxBorder";
            this.tbComment.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbComment.DisabledBackColor = System.Drawing.Color.White;
            this.tbComment.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbComment.FocusHighlightEnabled = true;
            this.tbComment.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbComment.ForbiddenChar = new char[] {
        ','};
            this.tbComment.Location = new System.Drawing.Point(12, 130);
            this.tbComment.MaxLength = 200;
            this.tbComment.Multiline = true;
            this.tbComment.Name = "tbComment";
            this.tbComment.Size = new System.Drawing.Size(414, 79);
            this.tbComment.TabIndex = 77;
            // FormNonConformance
            this.ClientSize = new System.Drawing.Size(438, 257);
            this.DoubleBuffered = true;
            this.HelpId = 237;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormNonConformance";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Abweichung erfassen";
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tbQtyError)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
