using System;
using System.Windows.Forms;

using ValvoNia.Base;
using ValvoNia.Base.Tools;
using Jalvavel.Processes.Plm.WebApiTools.BaseData;

namespace Jalvavel.Forms.Plm.WebApiTools
{
    /// <summary>
    /// Form manager for the FormAuthenticationType form: edits how a web call authenticates
    /// (method, call type, bearer format, url, user, password). In no piece; written from its callers
    /// (093's FormExportOptionsManager and FormStockImportOptionsManager): they set the Fld values,
    /// Load, ShowDialog, and read the Fld values back on OK.
    /// </summary>
    public sealed class FormAuthenticationTypeManager : FormBaseDialogManager<FormAuthenticationType>
    {
        public WaEntryPointCaller.AuthMethod FldAuthMethod { get; set; }

        public WaEntryPointCaller.CallType FldCallType { get; set; }

        public WaEntryPointCaller.BearerParseMethod FldBearerFormat { get; set; }

        public string FldUrl { get; set; }

        public string FldUser { get; set; }

        public string FldPwd { get; set; }

        protected override void HandleEvents()
        {
            base.HandleEvents();
            Form.btnOk.Click += BtnOk_Click;
            Form.btnCancel.Click += BtnCancel_Click;
            Form.cbAuthMethod.SelectedIndexChanged += CbAuthMethod_SelectedIndexChanged;
            Form.btnBearerCode.Click += BtnBearerCode_Click;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            Form.cbAuthMethod.SelectedIndexChanged -= CbAuthMethod_SelectedIndexChanged;
            Form.btnBearerCode.Click -= BtnBearerCode_Click;
            Form.btnOk.Click -= BtnOk_Click;
            Form.btnCancel.Click -= BtnCancel_Click;
        }

        public override void Load()
        {
            base.Load();
            Fill(Form.cbAuthMethod, TradComboListHelper.GetAll<WaEntryPointCaller.AuthMethod>());
            Fill(Form.cbCallType, TradComboListHelper.GetAll<WaEntryPointCaller.CallType>());
            Fill(Form.cbBearerType, TradComboListHelper.GetAll<WaEntryPointCaller.BearerParseMethod>());
            // The enum's integer value is the combo index (the lists keep enum order from 0).
            Form.cbAuthMethod.SelectedIndex = (int)FldAuthMethod;
            Form.cbCallType.SelectedIndex = (int)FldCallType;
            Form.cbBearerType.SelectedIndex = (int)FldBearerFormat;
            Form.tbUrl.Text = FldUrl;
            Form.tbUser.Text = FldUser;
            Form.tbPwd.Text = FldPwd;
            LoadFormAuthMethod();
        }

        private static void Fill(ValvoNia.UI.SpComboBox comboBox, TradComboList<TradComboListItem> list)
        {
            list.DoTrad();
            comboBox.DisplayMember = TradComboListItem.TradTextConstant;
            comboBox.ValueMember = TradComboListItem.ValueConstant;
            comboBox.DataSource = list;
        }

        private void BtnOk_Click(object sender, EventArgs e)
        {
            FldAuthMethod = (WaEntryPointCaller.AuthMethod)Form.cbAuthMethod.SelectedIndex;
            FldCallType = (WaEntryPointCaller.CallType)Form.cbCallType.SelectedIndex;
            FldBearerFormat = (WaEntryPointCaller.BearerParseMethod)Form.cbBearerType.SelectedIndex;
            FldUrl = Form.tbUrl.Text;
            FldUser = Form.tbUser.Text;
            FldPwd = Form.tbPwd.Text;
            Form.DialogResult = DialogResult.OK;
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            Form.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Asks the url for a bearer token with the user and password typed and shows the answer.
        /// </summary>
        private void BtnBearerCode_Click(object sender, EventArgs e)
        {
            string token = WaBaseDataHelper.GetBearerToken(Form.tbUrl.Text, Form.tbUser.Text, Form.tbPwd.Text,
                (WaEntryPointCaller.CallType)Form.cbCallType.SelectedIndex, (WaEntryPointCaller.BearerParseMethod)Form.cbBearerType.SelectedIndex);
            ElnoRa.MessageBox.Show(token ?? string.Empty, Form.Text);
        }

        private void CbAuthMethod_SelectedIndexChanged(object sender, EventArgs e)
        {
            LoadFormAuthMethod();
        }

        private void LoadFormAuthMethod()
        {
            // The bearer format and the token button only matter for a bearer token.
            bool bearer = Form.cbAuthMethod.SelectedIndex == (int)WaEntryPointCaller.AuthMethod.Bearer;
            Form.cbBearerType.Enabled = bearer;
            Form.btnBearerCode.Enabled = bearer;
        }
    }
}
