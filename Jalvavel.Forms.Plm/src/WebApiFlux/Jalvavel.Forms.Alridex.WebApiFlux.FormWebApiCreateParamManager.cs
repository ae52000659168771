/*
 * Lets the user edit a web API call's connection and authentication settings held in an
 * EntryPointCallerResultDataDto. The constructor binds the four combo boxes to enum-based lists,
 * Load copies the options into the controls, and OK copies the controls back into the same object
 * before closing. Cancel closes without writing anything. The auth-method combo decides which of
 * the user, password and bearer-token controls are usable, and the bearer button fills the user
 * box with a fetched token. Combo indexes are cast directly to and from enum values, so each
 * list's order must match its enum's numeric values.
 */
using System;
using System.Windows.Forms;

using DevComponents.DotNetBar;

using ValvoNia.Base;
using ValvoNia.Base.Tools;
using Jalvavel.Forms;
using Jalvavel.Forms.Plm.Stock.Contexts;
using ZalneBex.Base;
using ZalneBex.Enums.EntryPointCaller;

namespace Jalvavel.Forms.Plm.WebApiFlux
{
    /// <summary>
    /// Form manager for the FormWebApiCreateParam form.
    /// </summary>
    public sealed class FormWebApiCreateParamManager : FormBaseDialogManager<FormWebApiCreateParam>
    {
        /// <summary>
        /// Options edited in place; when null, WriteResultData does nothing in either direction.
        /// </summary>
        EntryPointCallerResultDataDto _options;
        /// <summary>
        /// Supplies the API caller for fetching bearer tokens; when null, bearer mode disables the
        /// user and password boxes.
        /// </summary>
        StockContext _stockContext;
        #region CSTOR

        /// <summary>
        /// Creates a new form manager for the FormWebApiCreateParam form.
        /// </summary>
        public FormWebApiCreateParamManager(EntryPointCallerResultDataDto options, StockContext stockContext)
        {
            _options = options;
            _stockContext = stockContext;
            // Binding happens here, before Load, so the combos already have their lists when
            // WriteResultData sets their SelectedIndex.
            FillAll();
        }

        #endregion

        #region EVENTS

        /// <summary>
        /// Handle events (subscribe to EventHandler).
        /// </summary>
        protected override void HandleEvents()
        {
            // subscribe to EventHandler
            base.HandleEvents();

            Form.btnOk.Click += BtnOk_Click;
            Form.btnCancel.Click += BtnCancel_Click;
            Form.cbAuthMethod.SelectedIndexChanged += CbAuthMethod_SelectedIndexChanged;
            Form.btnBearerCode.Click += BtnBearerCode_Click;
        }

        /// <summary>
        /// Unhandle events (unsubscribe to EventHandler).
        /// </summary>
        protected override void UnhandleEvents()
        {
            // unsubscribe to EventHandler
            base.UnhandleEvents();

            Form.cbAuthMethod.SelectedIndexChanged -= CbAuthMethod_SelectedIndexChanged;
            Form.btnBearerCode.Click -= BtnBearerCode_Click;
            Form.btnOk.Click -= BtnOk_Click;
            Form.btnCancel.Click -= BtnCancel_Click;
        }

        private void FillAll()
        {
            // Each combo is emptied and then bound to a translated list built from its enum.
            Form.cbAuthMethod.Items.Clear();
            Form.cbCallType.Items.Clear();
            Form.cbFromBodyMediaType.Items.Clear();
            Form.cbResponseMediaType.Items.Clear();

            // The body and response combos get separate MediaType lists, because two WinForms
            // combos bound to one list share a currency manager and would change selection
            // together.
            TradComboList<TradComboListItem>
                listAuth = TradComboListHelper.GetAll<AuthMethod>(),
                listCall = TradComboListHelper.GetAll<CallType>(),
                listResponseFromBodyMedia = TradComboListHelper.GetAll<MediaType>(),
                listResponseMedia = TradComboListHelper.GetAll<MediaType>();
            listAuth.DoTrad();
            listCall.DoTrad();
            listResponseFromBodyMedia.DoTrad();
            listResponseMedia.DoTrad();

            // DisplayMember and ValueMember are set before DataSource so the binding uses them as
            // soon as it attaches.
            Form.cbAuthMethod.DisplayMember = TradComboListItem.TradTextConstant;
            Form.cbCallType.DisplayMember = TradComboListItem.TradTextConstant;
            Form.cbFromBodyMediaType.DisplayMember = TradComboListItem.TradTextConstant;
            Form.cbResponseMediaType.DisplayMember = TradComboListItem.TradTextConstant;

            Form.cbAuthMethod.ValueMember = TradComboListItem.ValueConstant;
            Form.cbCallType.ValueMember = TradComboListItem.ValueConstant;
            Form.cbFromBodyMediaType.ValueMember = TradComboListItem.ValueConstant;
            Form.cbResponseMediaType.ValueMember = TradComboListItem.ValueConstant;

            Form.cbAuthMethod.DataSource = listAuth;
            Form.cbCallType.DataSource = listCall;
            Form.cbFromBodyMediaType.DataSource = listResponseFromBodyMedia;
            Form.cbResponseMediaType.DataSource = listResponseMedia;
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes the modal form; _options is left unchanged.
            Form.DialogResult = DialogResult.Cancel;
        }

        private void BtnOk_Click(object sender, EventArgs e)
        {
            // The controls are copied into _options first, so the caller sees the edits once the
            // dialog returns OK.
            WriteResultData(false);
            Form.DialogResult = DialogResult.OK;
        }

        private void BtnBearerCode_Click(object sender, EventArgs e)
        {
            // The nested credentials dialog is disposed when the block ends, whether or not OK was
            // pressed.
            using (FormWebApiCreateBearerManager manager = new FormWebApiCreateBearerManager())
            {
                manager.Load();
                if (manager.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        // The token goes into the user box, which bearer mode makes read-only, and
                        // is saved as UserName on OK. If the call throws, a fixed error text
                        // appears instead, and that text would be saved as UserName if the user
                        // then presses OK.
                        Form.tbUser.Text = _stockContext.StockMgrApiCaller.GetBearerToken(manager.DataUser, manager.DataPassword);
                    }
                    catch
                    {
                        Form.tbUser.Text = @"Token error";
                    }
                }
            }
        }

        private void CbAuthMethod_SelectedIndexChanged(object sender, EventArgs e)
        {
            LoadFormAuthMethod();
        }

        #endregion

        #region PRIVATE METHODS

        /// <summary>
        /// With reload true (the default used by Load), the controls are filled from _options. With
        /// false, the control values are written back into _options.
        /// </summary>
        private void WriteResultData(bool reload = true)
        {
            if (_options != null)
            {
                if (reload)
                {
                    #region LOAD

                    Form.tbPcName.Text = _options.PcName;
                    Form.chkUseHttps.Checked = _options.UseHttps;
                    Form.tbUrlName.Text = _options.UrlName;
                    Form.tbAdditionalParam.Text = _options.AdditionalParameter;
                    // The enum value is used as the list index, which relies on the list following
                    // the enum's order.
                    Form.cbAuthMethod.SelectedIndex = (int)_options.AuthMethod;
                    Form.tbUser.Text = _options.UserName;
                    Form.tbPwd.Text = _options.Pwd;
                    Form.chkIgnoreUriInValidation.Checked = _options.IgnoreUriInValidation;
                    // Response and FromBodyParameter must be non-null here, or this throws.
                    Form.cbResponseMediaType.SelectedIndex = (int)_options.Response.MediaType;
                    Form.cbCallType.SelectedIndex = (int)_options.CallType;
                    Form.cbFromBodyMediaType.SelectedIndex = (int)_options.FromBodyParameter.MediaType;
                    Form.tbPcPort.Value = _options.PcPort;

                    // This call is explicit because setting SelectedIndex to the value it already
                    // has raises no SelectedIndexChanged, which would leave the control states
                    // stale.
                    LoadFormAuthMethod();

                    #endregion
                }
                else
                {
                    #region UNLOAD

                    _options.PcName = Form.tbPcName.Text;
                    _options.UseHttps = Form.chkUseHttps.Checked;
                    _options.UrlName = Form.tbUrlName.Text;
                    _options.AdditionalParameter = Form.tbAdditionalParam.Text;
                    _options.AuthMethod = (AuthMethod)Form.cbAuthMethod.SelectedIndex;
                    _options.UserName = Form.tbUser.Text;
                    _options.Pwd = Form.tbPwd.Text;
                    _options.IgnoreUriInValidation = Form.chkIgnoreUriInValidation.Checked;
                    _options.Response.MediaType = (MediaType)Form.cbResponseMediaType.SelectedIndex;
                    _options.CallType = (CallType)Form.cbCallType.SelectedIndex;
                    _options.FromBodyParameter.MediaType = (MediaType)Form.cbFromBodyMediaType.SelectedIndex;
                    _options.PcPort = Form.tbPcPort.Value;

                    #endregion
                }
            }
        }

        private void LoadFormAuthMethod()
        {
            // Index 2 is the mode that enables the bearer-token button.
            if (Form.cbAuthMethod.SelectedIndex == 2)
            {
                if (_stockContext != null)
                {
                    Form.btnBearerCode.Enabled = true;
                    Form.tbUser.Enabled = true;
                    // The user box stays enabled but read-only, so the token shows but can only be
                    // set through the button. The password box is disabled.
                    Form.tbUser.ReadOnly = true;
                    Form.tbPwd.Enabled = false;
                }
                else
                {
                    // Without a stock context no token can be fetched, so every credential control
                    // is disabled.
                    Form.btnBearerCode.Enabled = false;
                    Form.tbUser.Enabled = false;
                    Form.tbPwd.Enabled = false;
                }
            }
            else
            {
                Form.btnBearerCode.Enabled = false;
                // ReadOnly is cleared because an earlier bearer-mode selection may have left it
                // set.
                Form.tbUser.ReadOnly = false;
                Form.tbUser.Enabled = true;
                Form.tbPwd.Enabled = true;
            }
        }

        #endregion


        #region LOAD

        public override void Load()
        {
            base.Load();

            // Runs after base.Load so the controls are filled from the current options each time
            // the dialog loads.
            WriteResultData();
        }

        #endregion
    }
}
