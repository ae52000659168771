/*
 * Drives the requisition name dialog. Each button sets the form's DialogResult and then closes, so
 * the caller can tell which button was chosen. The handlers are attached in HandleEvents and
 * removed in UnhandleEvents as matching pairs.
 */
using ElnoRa;
using ValvoNia.Base;
using NormeLin;
using Jalvavel.Forms;
using VelviLor;
using System;

namespace Jalvavel.Interfaces.SollaVio.API.Stock.Import
{    
    public sealed class FormInputReqNameManager : FormBaseDialogManager<FormInputReqName>
    {
        protected override void HandleEvents()
        {
            base.HandleEvents();
            Form.btnCancel.Click += OnCancelClick;
            Form.btnOk.Click += OnOkClick;
        }
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            Form.btnCancel.Click -= OnCancelClick;
            Form.btnOk.Click -= OnOkClick;
        }
        private void OnCancelClick(object sender, EventArgs e)
        {            
            // The result is set before Close so it is already in place once the dialog is closed.
            Form.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }

        private void OnOkClick(object sender, EventArgs e)
        {            
            Form.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }
    }
}
