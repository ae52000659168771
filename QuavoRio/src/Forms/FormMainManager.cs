/*
 * Manages the life of a main form of type T: the constructor resets the shared translation
 * dictionary and loads translations, Initialize sets the starting UI state, and HandleEvents wires
 * the menus, buttons and background worker. An accepted OK click starts the form's
 * BackgroundWorker; DoWork runs on a worker thread and the completion handler turns the outcome
 * into the form's DialogResult. A language change flows from the menu into Settings, is saved, and
 * then triggers a reload and retranslation. MainFormShown relies on size and updateChecker, which
 * Initialize sets, so Initialize must run before the form is shown.
 */
using Core = ValvoNia;
using System;
using ElnoRa;
using ValvoNia.UI;
using Jalvavel.Forms;
using Jalvavel.Forms.Update;
using QuavoRio.Application;

namespace QuavoRio.Forms
{
    /// <summary>
    /// The constraint T : FormMain gives the manager typed access to the controls it drives, such
    /// as btnOk, bgwWorker and the menu items.
    /// </summary>
    internal class FormMainManager<T> : FormManager<T>, SimpleManagedForm where T : FormMain
    {
        public string Name => Form.Name;
        /// <summary>
        /// Holds the client size recorded in Initialize; while it stays Size.Empty, MainFormShown
        /// leaves the window size untouched.
        /// </summary>
        public System.Drawing.Size size = System.Drawing.Size.Empty;

        #region Protected & Internal

        /// <summary>
        /// The constructor accepts null here, but Initialize, Trad and the handlers read this field
        /// without a check.
        /// </summary>
        protected TeklaApplication application;
        /// <summary>
        /// Replaced with a new instance on each OK click that starts the worker.
        /// </summary>
        protected MultiThreading multiThread;
        /// <summary>
        /// Created in Initialize and used in MainFormShown.
        /// </summary>
        protected UpdateChecker updateChecker;

        /// <summary>
        /// Resets the shared DicoTrad to an empty dictionary in every case, then only with a
        /// non-null application hooks the missing-word event and loads the translations for the
        /// saved language.
        /// </summary>
        internal FormMainManager(TeklaApplication application)
        {
            this.application = application;

            // initialise les traductions pour n'avoir aucun souci ensuite
            Core.Base.Variables.DicoTrad = new System.Collections.Generic.Dictionary<string, string>();
            if (this.application != null)
            {
                Core.Base.Traduction.MissingWord += this.application.TranslationMissingWord; // si trad absente
                this.application.Translations.Load(TradHelper.TradEnum(this.application.Settings.Language)); // charge les traductions de l'application
            }
        }

        /// <summary>
        /// Calls the base first, then records the client size and sets the start state: Cancel
        /// enabled, OK disabled.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();

            // Redimensionnement du formulaire    
            size = Form.ClientSize;

            // applique le style de l'interface
            Core.UI.Variables.InitStyle();

            // bouton annuler actif par défaut 
            Form.btnCancel.Enabled = true;

            // bouton ok désactivé si aucun élément sélectionné
            Form.btnOk.Enabled = false;

            // En fonction de la licence
            if (application.UseLicence)
            {
                // Each of these three blocks sets a menu item's visibility straight from one flag:
                // UseLicence, UseOptions and HasUpdates.
                Form.mnuLicense.Visible = true;
            }
            else
            {
                Form.mnuLicense.Visible = false;
            }

            // Options
            if (application.UseOptions)
            {
                Form.mnuOptions.Visible = true;
            }
            else
            {
                Form.mnuOptions.Visible = false;
            }

            // Mise à jour
            if (Core.Base.Variables.HasUpdates)
            {
                Form.mnuUpdate.Visible = true;
            }
            else
            {
                Form.mnuUpdate.Visible = false;
            }

            // Label dynamique de l'ihm souhaitée ?
            Form.mnuLanguage.Langue = application.Settings.Language;

            // Check updates
            updateChecker = new UpdateChecker(Form);

        }

        #endregion
        #region Public

        /// <summary>
        /// Exposes the typed form as a plain WinForms Form.
        /// </summary>
        public System.Windows.Forms.Form GetForm() => Form;

        /// <summary>
        /// Sets the title first, passing the application name as both arguments to TradWord, and
        /// only then runs the base translation.
        /// </summary>
        protected override void Trad()
        {
            // Nom de l'application + titre
            SetTitle(Core.Base.Traduction.TradWord(application.Name, application.Name));

            base.Trad();
        }

        /// <summary>
        /// Application.Run starts a message loop and blocks until the form closes; WinForms throws
        /// if a loop is already running on the calling thread.
        /// </summary>
        public override void Show() { System.Windows.Forms.Application.Run(Form); }

        /// <summary>
        /// Reads Settings.Language at call time, so the caller must store the new language before
        /// calling this.
        /// </summary>
        private void ReloadTranslations()
        {
            // On recharge les langues !
            application.Translations.Load(TradHelper.TradEnum(application.Settings.Language));
            Trad(); // une traduction viendra juste après !
        }

        #endregion
        #region Events

        /// <summary>
        /// Every subscription here has a matching removal in UnhandleEvents. SoftStyleChanged lives
        /// on a static class, so without its removal the static event would keep this manager
        /// reachable.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();

            // button boutton
            Form.mnuLicenseTerms.Click += MnuLicenseTermsClick;
            Form.btnOk.Click += BtnOKClick;
            Form.KeyDown += FormKeyDown;
            Form.bgwWorker.RunWorkerCompleted += BgwWorkerCompleted;
            Form.btnCancel.Click += BtnCancelClick;
            Form.mnuExit.Click += MnuExitClick;
            Form.mnuOptions.Click += MnuOptionsClick;
            Form.mnuLanguage.PropertyChanged += MnuLanguagePropertyChanged;
            Form.mnuLicense.Click += MnuLicenceClick;
            Form.mnuContact.Click += MnuContactClick;
            Core.UI.Variables.SoftStyleChanged += VariablesSoftStyleChanged;
            Form.bgwWorker.DoWork += BgwWorkerDoWork;
            Form.mnuWebSite.Click += MnuWebSiteClick;
            Form.mnuUpdate.Click += MnuUpdateClick;
            Form.Shown += MainFormShown;
            Form.mnuAbout.Click += MnuAboutClick;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            // button boutton
            Form.mnuLicenseTerms.Click -= MnuLicenseTermsClick;
            Form.btnOk.Click -= BtnOKClick;
            Form.KeyDown -= FormKeyDown;
            Form.bgwWorker.RunWorkerCompleted -= BgwWorkerCompleted;
            Form.btnCancel.Click -= BtnCancelClick;
            Form.mnuExit.Click -= MnuExitClick;
            Form.mnuOptions.Click -= MnuOptionsClick;
            Form.mnuLanguage.PropertyChanged -= MnuLanguagePropertyChanged;
            Form.mnuLicense.Click -= MnuLicenceClick;
            Form.mnuContact.Click -= MnuContactClick;
            Core.UI.Variables.SoftStyleChanged -= VariablesSoftStyleChanged;
            Form.bgwWorker.DoWork -= BgwWorkerDoWork;
            Form.mnuWebSite.Click -= MnuWebSiteClick;
            Form.mnuUpdate.Click -= MnuUpdateClick;
            Form.Shown -= MainFormShown;
            Form.mnuAbout.Click -= MnuAboutClick;
        }

        #region Les boutons

        /// <summary>
        /// CancelAsync throws when the worker does not support cancellation, hence the guard. The
        /// form closes right away, without waiting for the worker to finish.
        /// </summary>
        protected virtual void BtnCancelClick(object sender, EventArgs e)
        {
            if (Form.bgwWorker.WorkerSupportsCancellation) Form.bgwWorker.CancelAsync();
            Form.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            BgwWorkerCanceled();
            Close();
        }
        protected virtual void BtnOKClick(object sender, EventArgs e)
        {
            // A second OK click while the worker is still busy is ignored.
            if (Form.bgwWorker.IsBusy) return;
            multiThread = new MultiThreading(Form);
            // The worker is known to be idle here, so RunWorkerAsync can start a new run.
            Form.bgwWorker.RunWorkerAsync();
        }

        #endregion
        #region Les menus

        /// <summary>
        /// Sets None, so an exit through the menu differs from both Cancel and a completed run.
        /// </summary>
        protected virtual void MnuExitClick(object sender, EventArgs e)
        {
            Form.DialogResult = System.Windows.Forms.DialogResult.None;
            Close();
        }
        /// <summary>
        /// Empty hook for derived managers to override.
        /// </summary>
        protected virtual void MnuOptionsClick(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Any property name other than "Language" is ignored. The steps go in this order: store
        /// the language, save the settings, then reload.
        /// </summary>
        protected virtual void MnuLanguagePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Language")
            {
                // sauvegarde de la langue choisie
                application.Settings.Language = Form.mnuLanguage.Langue;

                // Sauvegardes automatique
                application.Settings.SaveSettings();

                // Recharge la langue !
                ReloadTranslations();
            }
        }
        /// <summary>
        /// The About dialog is modal, and the manager is disposed after ShowDialog returns.
        /// </summary>
        protected virtual void MnuAboutClick(object sender, EventArgs e)
        {
            FormAboutManager form = new FormAboutManager(application);
            form.Load();
            form.ShowDialog();
            form.Dispose();
        }
        /// <summary>
        /// Empty hook for derived managers to override.
        /// </summary>
        protected virtual void MnuLicenceClick(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Opens a fixed web address through TeklaHelper.
        /// </summary>
        protected virtual void MnuWebSiteClick(object sender, EventArgs e)
        {
            TeklaHelper.OpenWebSite("https://www.plugins.example/");
        }
        /// <summary>
        /// Any exception from building, loading or showing the update dialog goes to the MessageBox
        /// helper in scope, which takes the exception itself. The using block disposes the manager
        /// in every case.
        /// </summary>
        protected virtual void MnuUpdateClick(object sender, EventArgs e)
        {
            // Simple check for friendly GUI
            try
            {
                // Another version's manual-check mode: this version's manual update (FormUpdateLoader) starts with no mode set.
                // The manual check shows the update dialog, and any failure is reported in a box
                // instead of closing the main form.
                using (FormUpdateManager form = new FormUpdateManager(UpdateMode.Null))
                {
                    form.Load();
                    form.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex);
            }
        }
        /// <summary>
        /// The subject is the package name in upper case. The ?? keeps Body from being null before
        /// the mail client opens. Errors appear in a box captioned with the application name.
        /// </summary>
        protected virtual void MnuContactClick(object sender, EventArgs e)
        {
            try
            {
                Core.Base.Tools.MailMessage mail = new Core.Base.Tools.MailMessage();
                mail.To("support@plugins.example");
                mail.Subject = Core.Base.Variables.PackageName.ToUpper();
                mail.Body = mail.Body ?? "";
                mail.OpenClientMail();
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, application.Name, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
        }
        /// <summary>
        /// Private, unlike the other handlers, so derived managers cannot override it.
        /// </summary>
        private void MnuLicenseTermsClick(object sender, EventArgs e)
        {
            using (FormLicenseTermsManager form = new FormLicenseTermsManager(true))
            {
                form.Load();
                form.ShowDialog();
            }
        }

        // KeyDown : esc on ferme la fenêtre, sans valider
        protected virtual void FormKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // DialogResult is left as it was when Escape closes the form.
            if (e.KeyCode == System.Windows.Forms.Keys.Escape) Close();
        }
        /// <summary>
        /// The stored value came from ClientSize. With glass enabled it is written back to
        /// ClientSize, otherwise to the outer Size. The update check then runs with false.
        /// </summary>
        protected virtual void MainFormShown(object sender, EventArgs e)
        {

            //Dimension de la fenêtre d'IHM
            if (size != System.Drawing.Size.Empty)
            {
                if (Form.IsGlassEnabled)
                {
                    Form.ClientSize = size;
                }
                else
                {
                    Form.Size = size;
                }
            }

            // vérifie les mises à jour
            updateChecker.CheckUpdate(false);
        }

        #endregion
        #region Variables

        /// <summary>
        /// Saves the settings each time the shared interface style changes.
        /// </summary>
        protected virtual void VariablesSoftStyleChanged(object sender, EventArgs e)
        {
            // Sauvegardes automatique
            application.Settings.SaveSettings();
        }

        #endregion
        #region Threading

        /// <summary>
        /// Runs on a worker thread, so overrides must not touch controls directly. An exception
        /// thrown here reaches BgwWorkerCompleted as e.Error.
        /// </summary>
        protected virtual void BgwWorkerDoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
        }

        /// <summary>
        /// Called on the UI thread by the Cancel button, before the form closes.
        /// </summary>
        protected virtual void BgwWorkerCanceled()
        {

        }

        /// <summary>
        /// Runs on the UI thread. Cancelled is true only when DoWork set e.Cancel. For example, if
        /// DoWork throws, Cancelled is false, so DialogResult becomes OK and the error box then
        /// shows e.Error.Message.
        /// </summary>
        protected virtual void BgwWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled)
            {
                Form.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            }
            else
            {
                Form.DialogResult = System.Windows.Forms.DialogResult.OK;
            }

            if (e.Error != null)
            {
                System.Windows.Forms.MessageBox.Show("Une erreur a été détectée pendant le processus.\nMessage détecté : " +
                    e.Error.Message + "\nMerci d'apporter à l'aide de la fonction Signalement de bogue d'être appliqué au développeur",
                    application.Name, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
        }

        #endregion

        #endregion
    }
}
