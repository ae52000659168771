/*
 * Drives a dialog where the user gives a backend host either as an IP address or as a name, with a
 * checkbox choosing which. Every change to the IP box, the name box or the checkbox recomputes the
 * host and refreshes a preview field with the backend URL built from the given mDNS service and
 * that host. Escape and Return are routed to the Cancel and OK buttons. Host exposes the last
 * computed value.
 */
namespace Jalvavel.Forms.Data {
    #region
    
    using System;
    using System.Windows.Forms;
    using DevComponents.DotNetBar;
    using ElnoRa;
    using ValvoNia.Base;
    using TeldaRia.mDNS;
    #endregion

    public sealed class FormUseBackendCustomManager : FormBaseDialogManager<FormUseBackendCustom> {
        #region Constructors and Destructors

        /// <summary>
        /// The field is assigned before OnHostChanged runs, because that call reads it to build the
        /// preview. Running it here sets the enabled boxes and the preview to match the checkbox
        /// before any event fires.
        /// </summary>
        public FormUseBackendCustomManager(MDNSService selectedAPIEndPoint) {
            this.SetTradControlException(this.Form.lblIP);
            this.mDnsService = selectedAPIEndPoint;
            this.OnHostChanged();
        }

        #endregion

        #region Public Properties

        public string Host => this.host;

        #endregion

        #region Methods

        protected override void Trad() {
            base.Trad();
            this.Form.Text = Traduction.TradWord(this.Form.Text);
        }

        protected override void HandleEvents() {
            base.HandleEvents();
            this.Form.btnOk.Click += this.OkEvent;
            this.Form.KeyDown += this.KeyDownEvent;
            this.Form.btnCancel.Click += this.CancelEvent;
            this.Form.tbIp.ValueChanged += this.IpChanged;
            this.Form.tbName.TextChanged += this.TextChanged;
            this.Form.chbIp.CheckedChanged += this.CheckedChanged;
        }

        /// <summary>
        /// Removes exactly the handlers HandleEvents attached, so they are not added twice if the
        /// events are wired again.
        /// </summary>
        protected override void UnhandleEvents() {
            base.UnhandleEvents();
            this.Form.chbIp.CheckedChanged -= this.CheckedChanged;
            this.Form.tbName.TextChanged -= this.TextChanged;
            this.Form.tbIp.ValueChanged -= this.IpChanged;
            this.Form.btnOk.Click -= this.OkEvent;
            this.Form.btnCancel.Click -= this.CancelEvent;
            this.Form.KeyDown -= this.KeyDownEvent;
        }

        private void KeyDownEvent(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Escape) {
                this.Form.btnCancel.RaiseClick();
                return;
            }
            // Return clicks OK, so the same validation applies as for a mouse click.
            if (e.KeyCode == Keys.Return) {
                this.Form.btnOk.RaiseClick();
            }
        }

        private void OkEvent(object sender, EventArgs e) {
            // If validation fails, DialogResult is left as it was.
            if (this.Form.Validate()) {
                this.Form.DialogResult = DialogResult.OK;
            }
        }

        private void CancelEvent(object sender, EventArgs e) => this.Form.DialogResult = DialogResult.Cancel;

        private void IpChanged(object sender, EventArgs e) => this.OnHostChanged();

        private void TextChanged(object sender, EventArgs e) => this.OnHostChanged();

        private void CheckedChanged(object sender, EventArgs e) => this.OnHostChanged();

        /// <summary>
        /// With the checkbox checked, host is taken from the IP box and the name box is disabled.
        /// Unchecked, host is the name text and the IP box is disabled. So the enabled box is
        /// always the source of host.
        /// </summary>
        private void OnHostChanged() {
            if (this.Form.chbIp.Checked) {
                this.host = this.Form.tbIp.Value;
                this.Form.tbIp.Enabled = true;
                this.Form.tbName.Enabled = false;
            }
            else {
                this.host = this.Form.tbName.Text;
                this.Form.tbIp.Enabled = false;
                this.Form.tbName.Enabled = true;
            }
            this.Form.spTextBox1.Text = FormServicesManager.GetFormattedBackendUrl(this.mDnsService, this.host);
        }

        #endregion

        #region Fields

        private MDNSService mDnsService;
        /// <summary>
        /// OnHostChanged overwrites this in the constructor, so the empty default is only seen
        /// before that call.
        /// </summary>
        private string host = string.Empty;

        #endregion
    }
}
