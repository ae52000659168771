/*
 * Collects up to five cost values (material, holes, slots, robot, cut) from a modal dialog, where
 * each value has a check box and a text box. Checking a box disables its text box, and that value
 * keeps the -1 it started with. HandleEvents attaches one shared enable handler to all five boxes,
 * plus the OK and Cancel handlers. UnhandleEvents detaches exactly the same seven handlers. Only
 * OK reads the text boxes, and it does so before closing. Cancel closes with every value still at
 * -1.
 */
using System;
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using Jalvavel.Forms;

namespace Jalvavel.Interfaces.Cymerel.PrjExport
{
    public sealed class FormPrjExportSetCostManager : FormBaseDialogManager<FormPrjExportSetCost>
    {
        public double CstMat { get { return cstMat; } }
        public double CstHol { get { return cstHol; } }
        public double CstSlt { get { return cstSlt; } }
        public double CstRob { get { return cstRob; } }
        public double CstCut { get { return cstCut; } }

        /// <summary>
        /// -1 marks a value the user did not enter, because its box was checked or the dialog was
        /// cancelled. This lets a caller tell it apart from an entered or converted 0.
        /// </summary>
        double cstMat = -1;
        double cstHol = -1;
        double cstSlt = -1;
        double cstRob = -1;
        double cstCut = -1;

        public FormPrjExportSetCostManager()
        {

        }

        #region FormManager implementation

        protected override void HandleEvents()
        {
            base.HandleEvents();

            // Every handler attached here must also be removed in UnhandleEvents. The order
            // differs there, but the set of handlers has to match.
            Form.chCstMat.CheckedChanged += SetEnableStatus;
            Form.btnOk.Click += BtnOkClick;
            Form.chCstHol.CheckedChanged += SetEnableStatus;
            Form.chCstRob.CheckedChanged += SetEnableStatus;
            Form.chCstSlt.CheckedChanged += SetEnableStatus;
            Form.chCstCut.CheckedChanged += SetEnableStatus;
            Form.btnCancel.Click += BtnCancelClick;

        }


        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            Form.chCstSlt.CheckedChanged -= SetEnableStatus;
            Form.chCstHol.CheckedChanged -= SetEnableStatus;
            Form.btnCancel.Click -= BtnCancelClick;
            Form.btnOk.Click -= BtnOkClick;
            Form.chCstMat.CheckedChanged -= SetEnableStatus;
            Form.chCstRob.CheckedChanged -= SetEnableStatus;
            Form.chCstCut.CheckedChanged -= SetEnableStatus;
        }

        #endregion FormManager implementation
        #region PrjExportJsonInterface implementation
        /// <summary>
        /// Each change to any box recomputes all five text boxes, so the handler does not need to
        /// know which box fired. A checked box means its text box is disabled.
        /// </summary>
        void SetEnableStatus(Object o, EventArgs e) {
            Form.tbCstMat.Enabled = !Form.chCstMat.Checked;
            Form.tbCstHol.Enabled = !Form.chCstHol.Checked;
            Form.tbCstSlt.Enabled = !Form.chCstSlt.Checked;
            Form.tbCstRob.Enabled = !Form.chCstRob.Checked;
            Form.tbCstCut.Enabled = !Form.chCstCut.Checked;
        }
        #endregion PrjExportJsonInterface implementation
        #region EventHandles
        private void BtnCancelClick(Object o, EventArgs e) {
            Form.DialogResult = DialogResult.Cancel;
            Close();
        }
        private void BtnOkClick(Object o, EventArgs e) {
            Form.DialogResult = DialogResult.OK;
            if (!Form.chCstMat.Checked)
            {
                cstMat = Form.tbCstMat.Text.ToDouble(0);
            }
            if (!Form.chCstHol.Checked)
            {
                cstHol = Form.tbCstHol.Text.ToDouble(0);
            }
            if (!Form.chCstSlt.Checked)
            {
                cstSlt = Form.tbCstSlt.Text.ToDouble(0);
            }
            if (!Form.chCstRob.Checked)
            {
                cstRob = Form.tbCstRob.Text.ToDouble(0);
            }
            if (!Form.chCstCut.Checked)
            {
                cstCut = Form.tbCstCut.Text.ToDouble(0);
            }
            Close();
        }
        #endregion EventHandles


    }

}
