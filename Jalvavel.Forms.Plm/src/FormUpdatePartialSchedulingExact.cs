/*
 * A dialog that records partial progress on a production item: the user enters a time and the
 * dialog turns it into a quantity of pieces. FormPartialScheduling holds only the controls.
 * FormPartialSchedulingManager computes a time ceiling from the item in its constructor and shows
 * it. It checks each edit against that ceiling with CheckValidity, which also turns OK on or off.
 * On OK it writes the rounded quantity back into item.ResourceArgs. The item and the ceiling are
 * set once in the constructor and then read by every handler.
 */
using ValvoNia.UI;
using Jalvavel.Forms.Plm.WorkloadScheduling;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm
{
    /// <summary>
    /// Layout only: a time editor, fixed captions, two labels filled at run time, and OK/Cancel
    /// added to the inherited stateBar. All behaviour is in FormPartialSchedulingManager.
    /// </summary>
    public class FormPartialScheduling : FormBaseDialog
    {
        private System.ComponentModel.IContainer components = null;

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

        #region Vues

        /// <summary>
        /// The only input. It edits a TimeSpan down to seconds and is created disabled; the manager
        /// enables it after setting its starting value. Its Name is "sedDureeRestante", not the
        /// field name.
        /// </summary>
        internal ElnoRa.LongTimeSpanEdit tsiPartialTime;
        protected internal DevComponents.DotNetBar.LabelX lb1;
        internal DevComponents.DotNetBar.LabelX lbTotalTime;
        protected internal DevComponents.DotNetBar.ButtonItem btnOk;
        protected internal DevComponents.DotNetBar.ButtonItem btnCancel;
        protected internal DevComponents.DotNetBar.LabelX labelX1;
        internal DevComponents.DotNetBar.LabelX lbQuantity;
        protected internal DevComponents.DotNetBar.LabelX labelX3;

        #endregion

        public FormPartialScheduling()
        {
            InitializeComponent();
        }

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// stateBar and pnlPrincipal come from FormBaseDialog; their layout is suspended and
        /// resumed around the changes made here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPartialScheduling));
            this.btnOk = new DevComponents.DotNetBar.ButtonItem();
            this.btnCancel = new DevComponents.DotNetBar.ButtonItem();
            this.lb1 = new DevComponents.DotNetBar.LabelX();
            this.tsiPartialTime = new ElnoRa.LongTimeSpanEdit();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.lbTotalTime = new DevComponents.DotNetBar.LabelX();
            this.lbQuantity = new DevComponents.DotNetBar.LabelX();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.SuspendLayout();
            this.pnlPrincipal.SuspendLayout();
            // 
            // btnOk
            // 
            btnOk.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            btnOk.Icon = (Icon)resources.GetObject("btnYesVisu.Icon");
            btnOk.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            btnOk.Name = "btnOk";
            btnOk.Text = "Ok";
            // 
            // btnCancel
            // 
            btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            btnCancel.Icon = (Icon)resources.GetObject("btnNo.Icon");
            btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            btnCancel.Name = "btnAnnuler";
            btnCancel.Text = "Annuler";
            // 
            // pnlPrincipal
            // 
            pnlPrincipal.Size = new Size(342, 130);
            pnlPrincipal.Style.Alignment = StringAlignment.Center;
            pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) | DevComponents.DotNetBar.eBorderSide.Top)));
            pnlPrincipal.Style.GradientAngle = 90;
            // 
            // lb1
            // 
            lb1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lb1.Location = new Point(40, 17);
            lb1.Name = "lb1";
            lb1.Size = new Size(140, 23);
            lb1.TabIndex = 8;
            lb1.Text = "Temps prévu";
            // 
            // tsiPartialTime
            // 
            tsiPartialTime.Border.Class = "TextBoxBorder";
            tsiPartialTime.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            tsiPartialTime.DisabledBackColor = Color.White;
            tsiPartialTime.EditSecond = true;
            tsiPartialTime.Enabled = false;
            tsiPartialTime.ErrorInvalid = false;
            tsiPartialTime.FocusHighlightColor = SystemColors.Window;
            tsiPartialTime.FocusHighlightEnabled = true;
            tsiPartialTime.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            tsiPartialTime.InputChar = '_';
            tsiPartialTime.Location = new Point(186, 49);
            tsiPartialTime.MaxLength = 10;
            tsiPartialTime.Name = "sedDureeRestante";
            tsiPartialTime.PreventEnterBeep = true;
            tsiPartialTime.Size = new Size(64, 20);
            tsiPartialTime.TabIndex = 71;
            tsiPartialTime.ValueType = ElnoRa.ValueType.TimeSpan;
            // 
            // labelX1
            // 
            labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labelX1.Location = new Point(40, 46);
            labelX1.Name = "labelX1";
            labelX1.Size = new Size(140, 23);
            labelX1.TabIndex = 72;
            labelX1.Text = "Durée prise en compte";
            // 
            // lbTotalTime
            // 
            lbTotalTime.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lbTotalTime.Location = new Point(186, 17);
            lbTotalTime.Name = "lbTotalTime";
            lbTotalTime.Size = new Size(77, 23);
            lbTotalTime.TabIndex = 73;
            lbTotalTime.Text = "";
            // 
            // lbQuantity
            // 
            lbQuantity.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lbQuantity.Location = new Point(186, 75);
            lbQuantity.Name = "lbQuantity";
            lbQuantity.Size = new Size(77, 23);
            lbQuantity.TabIndex = 75;
            lbQuantity.Text = "Quantité";
            // 
            // labelX3
            // 
            labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labelX3.Location = new Point(40, 75);
            labelX3.Name = "labelX3";
            labelX3.Size = new Size(140, 23);
            labelX3.TabIndex = 74;
            labelX3.Text = "Quantité prise en compte";
            // 
            // pnlPrincipal
            // 
            pnlPrincipal.Controls.Add(lb1);
            pnlPrincipal.Controls.Add(tsiPartialTime);
            pnlPrincipal.Controls.Add(labelX1);
            pnlPrincipal.Controls.Add(lbTotalTime);
            pnlPrincipal.Controls.Add(lbQuantity);
            pnlPrincipal.Controls.Add(labelX3);
            // 
            // stateBar
            // 
            stateBar.Location = new Point(0, 130);
            stateBar.Size = new Size(342, 42);
            stateBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] { btnOk, btnCancel });
            // 
            // FormPartialScheduling
            // 
            Icon = (Icon)resources.GetObject("$this.Icon");
            Name = "FormPartialScheduling";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Report d'avancement";
            ClientSize = new Size(342, 172);
            this.DoubleBuffered = true;
            HelpId = 237;
            Controls.SetChildIndex(this.stateBar, 0);
            Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            pnlPrincipal.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }

    /// <summary>
    /// Reads item.ProcessingDuration and ProcessingQty to build the ceiling, but converts time to
    /// quantity with item.ResourceArgs.ProcessingDuration.
    /// </summary>
    public sealed class FormPartialSchedulingManager : FormBaseDialogManager<FormPartialScheduling>
    {
        private WorkloadScheduling.ProductionItem item;
        /// <summary>
        /// Upper bound for the entered time, fixed in the constructor and compared in
        /// CheckValidity.
        /// </summary>
        private TimeSpan maxTimeAvailable;

        /// <summary>
        /// maxQty is read only when item.ProcessingQty has a fractional part.
        /// </summary>
        public FormPartialSchedulingManager(ProductionItem productionItem, double maxQty)
        {
            SetTradControlException(Form.lbTotalTime);
            SetTradControlException(Form.lbQuantity);
            CheckValidity();

            item = productionItem;

            //Si la quantité est un nombre entier, on ne change pas le temps, sinon on le calcul
            if (item.ProcessingQty % 1 == 0)
            {
                // For example, 600 s per piece and a quantity of 3 give 1800 s.
                maxTimeAvailable = TimeSpan.FromSeconds(item.ProcessingDuration * item.ProcessingQty);
            }
            else
            {
                //cas du nid de poule
                if (maxQty > 1)
                {
                    // For example, quantity 2.5 with maxQty 3 allows only one piece's time, 600 s.
                    maxTimeAvailable = TimeSpan.FromSeconds(item.ProcessingDuration);
                }
                else
                {
                    // For example, maxQty 0.5 at 600 s per piece gives 300 s.
                    maxTimeAvailable = TimeSpan.FromSeconds(item.ProcessingDuration * maxQty);
                }
            }

            // Shows days, then padded hours, minutes and seconds, e.g. 93909 s gives "1d
            // 02h05m09s".
            Form.lbTotalTime.Text = maxTimeAvailable.ToString("d'd 'hh'h'mm'm'ss's'");
            // Starts at the full job time, which for a fractional quantity can exceed
            // maxTimeAvailable and so leave OK disabled.
            Form.tsiPartialTime.TimeSpanValue = TimeSpan.FromSeconds(item.ProcessingDuration * item.ProcessingQty);
            Form.tsiPartialTime.Enabled = true;
            // Fills the quantity label for the starting value, whether or not that value passes
            // CheckValidity.
            FillQtyLabel();
        }

        #region Handle/Unhandle events

        /// <summary>
        /// Every handler added here is removed in UnhandleEvents, so the two lists must change
        /// together.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();

            Form.KeyDown += Form_KeyDown;

            // Each text change re-runs validation, which sets OK's state and may refresh the
            // quantity label.
            Form.tsiPartialTime.TextChanged += tsiQtyTimeChange;

            Form.btnOk.Click += btnOk_Click;

            Form.btnCancel.Click += btnCancel_Click;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            Form.KeyDown -= Form_KeyDown;

            Form.tsiPartialTime.TextChanged -= tsiQtyTimeChange;

            Form.btnOk.Click -= btnOk_Click;

            Form.btnCancel.Click -= btnCancel_Click;
        }

        #endregion

        #region Trad

        protected override void Trad()
        {
            base.Trad();

            // Only the title is translated here; the two computed labels were passed to
            // SetTradControlException in the constructor.
            Form.Text = ValvoNia.Base.Traduction.TradWord(Form.Text);
        }

        #endregion

        #region Fonctions et méthodes

        private void tsiQtyTimeChange(object sender, System.EventArgs e)
        {
            // The label is refreshed only for a valid entry, so an invalid one leaves the last
            // valid quantity on screen.
            if (CheckValidity())
            {
                FillQtyLabel();
            }
        }

        /// <summary>
        /// For example, 1800 s at 600 s per piece gives "3 pièce(s)", and 240 s gives "40% d'une
        /// pièce".
        /// </summary>
        private void FillQtyLabel()
        {
            double qty;
            var currentTime = Form.tsiPartialTime.TimeSpanValue;
            // Rounded to two decimals like the saved quantity, e.g. 1350 s / 600 s = 2.25 gives "2
            // pièce(s) et 25% d'une pièce".
            qty = Math.Round(currentTime.TotalSeconds / item.ResourceArgs.ProcessingDuration, 2);

            if (qty % 1 == 0)
            {
                Form.lbQuantity.Text = $"{qty.ToString()} pièce(s)";
                return;
            }

            // A quantity under one piece is shown only as a percentage.
            if (Math.Truncate(qty) == 0)
            {
                Form.lbQuantity.Text = $"{Math.Round(100 * (qty - Math.Truncate(qty)))}% d'une pièce";
            }
            else
            {
                Form.lbQuantity.Text = $"{Math.Truncate(qty)} pièce(s) et {Math.Round(100 * (qty - Math.Truncate(qty)))}% d'une pièce";
            }
        }

        // Désélection d'un pourcentage égal à 0%. Ex Durée : 0 => même si la quantité réalisée est correct, case coché donc ligne envvoyé à 0%
        private bool CheckValidity()
        {
            // Applies four rules in order, and the first one that fails disables OK. The time must
            // be nonzero, must not exceed maxTimeAvailable, must not equal it when the quantity is
            // whole, and must not round to 0.00 pieces. For example, 2 s at 600 s per piece is
            // 0.0033, which rounds to 0, so it is refused.
            TimeSpan partialTime = Form.tsiPartialTime.TimeSpanValue;

            // Zero time and anything above maxTimeAvailable both disable OK.
            if (partialTime.TotalSeconds != 0)
            {
                partialTime = Form.tsiPartialTime.TimeSpanValue;

                if (partialTime.TotalSeconds > maxTimeAvailable.TotalSeconds)
                {
                    Form.btnOk.Enabled = false;
                    return false;
                }
            }
            else
            {
                Form.btnOk.Enabled = false;
                return false;
            }

            partialTime = Form.tsiPartialTime.TimeSpanValue;

            // Reaching the limit on a whole quantity is the full job, not a partial report, so it
            // is refused.
            if (partialTime.TotalSeconds == maxTimeAvailable.TotalSeconds)
            {
                // With a fractional quantity, entering exactly the ceiling is accepted.
                if (item.ProcessingQty % 1 == 0)
                {
                    Form.btnOk.Enabled = false;
                    return false;
                }
            }

            partialTime = Form.tsiPartialTime.TimeSpanValue;

            //Vérification qu'on n'envoi pas 0 quantité
            if (Math.Round(partialTime.TotalSeconds / item.ResourceArgs.ProcessingDuration, 2) == 0)
            {
                Form.btnOk.Enabled = false;
                return false;
            }
            else
            {
                // Every rule passed, so OK is turned back on, undoing any earlier disable.
                Form.btnOk.Enabled = true;
                return true;
            }
        }
        #endregion

        #region Events

        private void Form_KeyDown(object sender, KeyEventArgs e)
        {
            // Other keys are ignored.
            if (e.KeyCode == Keys.Escape)
            {
                // Escape goes through the cancel click so it is logged and sets DialogResult the
                // same way.
                Form.btnCancel.RaiseClick();
            }
        }

        /// <summary>
        /// Setting DialogResult on a modal WinForms form closes it. The item is changed only on
        /// this path, so Cancel leaves it untouched.
        /// </summary>
        private void btnOk_Click(object sender, System.EventArgs e)
        {
            Log.WriteLogClickButton(Form.btnOk);
            Form.DialogResult = DialogResult.OK;
            // Keeps the previous quantity before it is overwritten.
            item.ProcessingQtyBeforeChange = item.ResourceArgs.ProcessingQty;
            // Same two-decimal rounding as the label, so the saved quantity matches what was
            // shown.
            item.ResourceArgs.ProcessingQty = Math.Round(Form.tsiPartialTime.TimeSpanValue.TotalSeconds / item.ResourceArgs.ProcessingDuration, 2);
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            Log.WriteLogClickButton(Form.btnCancel);
            // Changes nothing on the item and closes the modal dialog through DialogResult.
            Form.DialogResult = DialogResult.Cancel;
        }
        #endregion
    }
}
