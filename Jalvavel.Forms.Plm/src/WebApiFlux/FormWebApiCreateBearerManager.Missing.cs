// The bearer-token dialog's manager, in no part: written from its caller (FormWebApiCreateParamManager), which shows it and asks the stock back-end for a token with the user and password it gives back on OK.
using System;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.WebApiFlux
{
    public sealed class FormWebApiCreateBearerManager : FormBaseDialogManager<FormWebApiCreateBearer>
    {
        /// <summary>The user typed, read by the caller after OK.</summary>
        public string DataUser { get; private set; }

        /// <summary>The password typed, read by the caller after OK.</summary>
        public string DataPassword { get; private set; }

        protected override void HandleEvents()
        {
            base.HandleEvents();
            Form.btnOk.Click += BtnOk_Click;
            Form.btnCancel.Click += BtnCancel_Click;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            Form.btnOk.Click -= BtnOk_Click;
            Form.btnCancel.Click -= BtnCancel_Click;
        }

        private void BtnOk_Click(object sender, EventArgs e)
        {
            DataUser = Form.tbUser.Text;
            DataPassword = Form.tbPwd.Text;
            Form.DialogResult = DialogResult.OK;
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            Form.DialogResult = DialogResult.Cancel;
        }
    }
}
