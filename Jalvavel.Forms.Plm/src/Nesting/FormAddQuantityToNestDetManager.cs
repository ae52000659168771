/*
 * Keeps a dialog's part quantity and nesting-detail quantity consistent, so that the nested count
 * plus the already-used count never exceeds the part quantity times a per-part batch factor. The
 * constructor checks and stores the starting values, and Initialize writes them into the form. The
 * two ValueChanged handlers then push changes in each direction, with mbUpdate stopping the part
 * handler from recomputing the nesting value while the nesting handler is raising the part count.
 * PartAddedQuantity and NestdetAddedQuantity report the change from the starting values, and OK,
 * Cancel or Escape set DialogResult.
 */
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.UI;
using Log = ValvoNia.UI.Log;
using System;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.Nesting
{
    /// <summary>
    /// Manager for FormAddQuantityToNestDet
    /// </summary>
    public sealed class FormAddQuantityToNestDetManager : FormBaseDialogManager<FormAddQuantityToNestDet>
    {
        /// <summary>
        /// Set to true only while OnNestingQuantityChanged raises the part quantity, so that
        /// OnPartQuantityChanged only refreshes the total and does not recompute the nesting
        /// quantity.
        /// </summary>
        private bool mbUpdate;
        private int miDrawingQuantity;
        private int miNestdetQuantity;
        private int miAssemblyQuantity;
        private int miPartQuantity;
        private int miNestdetUsedQuantity;
        private int miNestedQuantity;

        /// <summary>
        /// Part quantity added
        /// </summary>
        public int PartAddedQuantity
        {
            get
            {
                // Measured against the part quantity given to the constructor, so the result is
                // negative if the user lowered it.
                return Form.cvPartQuantity.Value.ToInt32() - this.miPartQuantity;
            }
        }

        /// <summary>
        /// Nestdet quantity added
        /// </summary>
        public int NestdetAddedQuantity
        {
            get
            {
                return Form.cvCurrentNesting.Value.ToInt32() - this.miNestdetQuantity;
            }
        }

        /// <summary>
        /// nestedQuantity is the only argument not checked, so it may be zero or negative; the
        /// lower bound set below still stays at least 1.
        /// </summary>
        public FormAddQuantityToNestDetManager(int nestdetUsedQuantity, int nestdetQuantity, int drawingQuantity, int assemblyQuantity, int partQuantity,int nestedQuantity)
        {
            if (nestdetUsedQuantity < 0)
                throw new ArgumentOutOfRangeException("nestdetUsedQuantity must be greater than or equal with 0.");

            if (nestdetQuantity <= 0)
                throw new ArgumentOutOfRangeException("nestdetQuantity must be greater than 0.");

            if (drawingQuantity <= 0)
                throw new ArgumentOutOfRangeException("drawingQuantity must be greater than 0.");

            if (assemblyQuantity <= 0)
                throw new ArgumentOutOfRangeException("assemblyQuantity must be greater than 0.");

            if (partQuantity <= 0)
                throw new ArgumentOutOfRangeException("partQuantity must be greater than 0.");

            this.miNestdetUsedQuantity = nestdetUsedQuantity;
            this.miNestdetQuantity = nestdetQuantity;
            this.miDrawingQuantity = drawingQuantity;
            this.miAssemblyQuantity = assemblyQuantity;
            this.miPartQuantity = partQuantity;
            this.miNestedQuantity = nestedQuantity;

            // The drawing quantity is shown only in the mode where PartQtyBat multiplies by it, so
            // a hidden control never affects the totals.
            if (Param.bQuantitePlan == true)
            {
                Form.iiDrawingQuantity.Visible = true;
                Form.lblDrawingQuantity.Visible = true;
            }
            else
            {
                Form.iiDrawingQuantity.Visible = false;
                Form.lblDrawingQuantity.Visible = false;
            }

            // The current nesting cannot go below what is already nested, nor below 1: nested 3
            // gives a minimum of 3, and nested 0 gives 1.
            Form.iiCurrentNesting.MinValue = Math.Max(this.miNestedQuantity, 1);
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();

            this.Form.btnOk.Click += this.OnButtonOkClick;
            Form.KeyDown += this.OnKeyDown;
            this.Form.btnCancel.Click += this.OnButtonCancelClick;
            this.Form.cvCurrentNesting.ValueChanged += this.OnNestingQuantityChanged;
            this.Form.cvPartQuantity.ValueChanged += this.OnPartQuantityChanged;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            this.Form.cvPartQuantity.ValueChanged -= this.OnPartQuantityChanged;
            this.Form.cvCurrentNesting.ValueChanged -= this.OnNestingQuantityChanged;
            this.Form.KeyDown -= this.OnKeyDown;
            this.Form.btnCancel.Click -= this.OnButtonCancelClick;
            this.Form.btnOk.Click -= this.OnButtonOkClick;
        }

        protected override void Initialize()
        {
            base.Initialize();

            // The drawing and assembly quantities are set before the part total because
            // PartQuantityByBat reads them back from the form.
            this.Form.iiOtherNesting.Value = this.miNestdetUsedQuantity;
            this.Form.cvCurrentNesting.Value = this.miNestdetQuantity;
            this.Form.iiDrawingQuantity.Value = this.miDrawingQuantity;
            this.Form.iiAssemblyQuantity.Value = this.miAssemblyQuantity;
            this.Form.cvPartQuantity.Value = this.miPartQuantity;
            this.Form.iiPartTotal.Value = this.PartQuantityByBat(this.miPartQuantity);
        }

        protected override void Trad()
        {
            base.Trad();

            Form.Text = Form.Text.TradWord();
        }

        private void OnPartQuantityChanged(object sender, EventArgs e)
        {
            // Update the total part count.
            this.Form.iiPartTotal.Value = this.PartQuantityByBat(Form.cvPartQuantity.Value.ToInt32());

            if (this.mbUpdate == false)
            {
                // The nesting quantity becomes the part capacity minus what is already used. For
                // example, 2 parts with a factor of 4 give a total of 8, and with 3 used the
                // nesting is set to 5, then clamped to its minimum.
                int iNestdetMath = Form.iiPartTotal.Value - this.miNestdetUsedQuantity;
                UpdateNestdetQuantityUp(iNestdetMath);
            }
        }

        /// <summary>
        /// Handles the change of nestdet count.
        /// </summary>
        private void OnNestingQuantityChanged(object sender, System.EventArgs e)
        {
            int iTotalNestdet = Form.cvCurrentNesting.Value.ToInt32() + this.miNestdetUsedQuantity;

            // The part quantity is only ever raised here; lowering the nesting never reduces the
            // parts.
            if (iTotalNestdet > this.PartQuantityByBat(Form.cvPartQuantity.Value.ToInt32()))
            {
                this.mbUpdate = true;

                int iRest = 0;
                if (0 != iTotalNestdet % this.PartQtyBat())
                {
                    iRest = 1;
                }

                // This is a ceiling division. A total of 10 with a factor of 4 leaves 2, so iRest
                // is 1 and 10 / 4 + 1 gives 3 parts.
                int iMathPartQty = iTotalNestdet / this.PartQtyBat() + iRest;
                this.UpdatePartQuantityUp(iMathPartQty);

                this.mbUpdate = false;
            }
        }

        /// <summary>
        /// Get the actual part quantity by batch.
        /// </summary>
        /// <param name="quantity">Quantity.</param>
        /// <returns>
        /// The qtt per batch.
        /// </returns>
        int PartQuantityByBat(int quantity)
        {
            return this.PartQtyBat() * quantity;
        }

        /// <summary>
        /// Reads the factor from the form controls rather than the stored fields. The constructor
        /// requires positive drawing and assembly quantities, so the factor starts positive.
        /// </summary>
        int PartQtyBat()
        {
            if (Param.bQuantitePlan == true)
            {
                return Form.iiDrawingQuantity.Value * Form.iiAssemblyQuantity.Value;
            }
            else
            {
                return Form.iiAssemblyQuantity.Value;
            } 
        }

        private void OnButtonOkClick(object sender, EventArgs e)
        {
            Log.WriteLogClickButton(Form.btnOk);

            // The Enabled check also covers Escape, which reaches the Cancel handler through
            // RaiseClick.
            if (this.Form.btnOk.Enabled == true)
            {
                this.Form.DialogResult = DialogResult.OK;
            }
        }

        private void OnButtonCancelClick(object sender, EventArgs e)
        {
            Log.WriteLogClickButton(Form.btnCancel);

            if (this.Form.btnCancel.Enabled == true)
            {
                this.Form.DialogResult = DialogResult.Cancel;
            }
        }

        /// <summary>
        /// Handles the KeyDown event of the form.
        /// </summary>
        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Escape)
            {
                // Routing Escape through the Cancel button's click logs it in the same way and
                // respects the button's Enabled state.
                this.Form.btnCancel.RaiseClick();
            }
        }

        /// <summary>
        /// Applies the same minimum as the MinValue set in the constructor. The value is assigned
        /// only if it differs, and the nesting handler is then called directly, so the capacity
        /// check runs even when no ValueChanged is raised.
        /// </summary>
        void UpdateNestdetQuantityUp(int iNestdetMax)
        {
            int minNestdetCount = 1;
            if (miNestedQuantity > 1)
                minNestdetCount = miNestedQuantity;

            if (iNestdetMax < minNestdetCount)
                iNestdetMax = minNestdetCount;

            if (Form.cvCurrentNesting.Value.ToInt32() != iNestdetMax)
                Form.cvCurrentNesting.Value = iNestdetMax;

            OnNestingQuantityChanged(this, new EventArgs());
        }

        void UpdatePartQuantityUp(int iPartSureMax)
        {
            // The part quantity is kept at 1 or more, matching the constructor's rule that
            // partQuantity is positive.
            if (iPartSureMax < 1)
                iPartSureMax = 1;

            // When the value does not change, no ValueChanged is raised, so the total is refreshed
            // explicitly below.
            if (Form.cvPartQuantity.Value.ToInt32() != iPartSureMax)
                Form.cvPartQuantity.Value = iPartSureMax;


            // Update the total part count.
            this.Form.iiPartTotal.Value = this.PartQuantityByBat(Form.cvPartQuantity.Value.ToInt32());
        }
    }
}
