using ValvoNia.Base;
using Jalvavel.Forms;
using QuavoRio.Application;
using System;
using System.Windows.Forms;

namespace QuavoRio.Forms
{
    /// <summary>
    /// Drives the activation dialog: shows the product code, collects an activation code and
    /// exposes it through ActivationCode after the form is closed with OK.
    /// </summary>
    internal class FormLicenseManager
        : FormManager<FormLicense>, ElnoRa.SimpleManagedForm
    {
        #region Fields

        /// <summary>
        /// L'application tekla
        /// </summary>
        protected TeklaApplication application = null;

        /// <summary>
        /// Le code applicatif
        /// </summary>
        protected string applicationCode = null;

        /// <summary>
        /// Le code d'activation fourni
        /// </summary>
        protected string activationCode = null;

        #endregion Fields

        #region Construtors

        /// <summary>
        /// Constructeur avec l'application tekla et le code applicatif
        /// </summary>
        /// <param name="application"></param>
        /// <param name="applicationCode"></param>
        internal FormLicenseManager(TeklaApplication application, string applicationCode)
            : base()
        {
            // Both values are only read later, in Trad and Initialize, so they must be set before
            // the form is built.
            this.application = application;
            this.applicationCode = applicationCode;
        }

        #endregion Construtors

        #region Implementations FormManager

        /// <summary>
        /// Récupére le nom de formulaire
        /// </summary>
        public string Name
        {
            get
            {
#pragma warning disable CS0618 // Type ou membre est obsolète
                return form.Name;
#pragma warning restore CS0618 // Type ou membre est obsolète
            }
        }

        /// <summary>
        /// Récupère le code d'activation
        /// </summary>
        internal string ActivationCode
        {
            get
            {
                return activationCode;
            }
        }

        /// <summary>
        /// Initialisation de la GUI
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();

            form.lblProductIdValue.Text = applicationCode;
            // Clearing the field here means a previously typed code never carries over when the
            // dialog is initialized again.
            form.tbxActivationCodeValue.Text = string.Empty;
            // OK starts disabled because the entry field is cleared just above; the TextChanged
            // handler enables it once text is entered.
            form.btnOk.Enabled = false;
            form.btnCancel.Enabled = true;
        }

        /// <summary>
        /// Retour du formulaire Windows
        /// </summary>
        /// <returns></returns>
        public global::System.Windows.Forms.Form GetForm()
        {
            return form;
        }

        /// <summary>
        /// Traduction de la GUI
        /// </summary>
        protected override void Trad()
        {
            // The application name serves both as the translation key and as the fallback title.
            SetTitle(Traduction.TradWord(application.Name, application.Name));
            // The product code is data, not a label, so it is excluded from translation before
            // base.Trad runs.
            SetTradControlException(form.lblProductIdValue);
            base.Trad();
        }

        /// <summary>
        /// Liaison des évenements
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();
            form.KeyDown += FormKeyDown;
            form.tbxActivationCodeValue.TextChanged += TbxActivationCodeValueTextChanged;
            form.btnOk.Click += BtnOKClick;
            form.btnCancel.Click += BtnCancelClick;
        }

        /// <summary>
        /// Déliaison des évenements
        /// </summary>
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            // Each handler attached in HandleEvents is detached here, so a re-bound form does not
            // fire the same handler twice.
            form.tbxActivationCodeValue.TextChanged -= TbxActivationCodeValueTextChanged;
            form.KeyDown -= FormKeyDown;
            form.btnCancel.Click -= BtnCancelClick;
            form.btnOk.Click -= BtnOKClick;
        }

        #endregion Implementations FormManager

        #region Events

        /// <summary>
        /// Clic sur le bouton annuler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnCancelClick(object sender, EventArgs e)
        {
            form.DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Action sur buttons form
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnOKClick(object sender, EventArgs e)
        {
            // The stored code is trimmed, so "  AB12 " becomes "AB12"; ActivationCode stays null
            // unless OK was clicked.
            activationCode = form.tbxActivationCodeValue.Text.Trim();
            form.DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Activation des buttons de la form
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TbxActivationCodeValueTextChanged(object sender, EventArgs e)
        {
            // Whitespace-only input counts as empty, so OK stays disabled until at least one
            // non-blank character is typed; this matches the trim applied when the code is stored.
            if (!string.IsNullOrEmpty(form.tbxActivationCodeValue.Text.Trim()))
                form.btnOk.Enabled = true;
            else
                form.btnOk.Enabled = false;
        }

        /// <summary>
        /// Touche d'appui <see cref="Keys.Escape"/> annule la form
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void FormKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                // Escape closes without setting DialogResult, unlike the cancel button, and leaves
                // ActivationCode unset.
                Close();
            }
        }

        #endregion Events
    }
}
