using System;
using System.Windows.Forms;
using ValvoNia;
using ValvoNia.Base;
using ZalneBex.Enums.Plm;
using Jalvavel.Processes.Plm.AssemblyAction.Actions;

namespace Jalvavel.Forms.Plm.ProjectManager.AssemblyAction
{
    public sealed class FormErectionMarksOptionsManager : FormBaseDialogManager<FormErectionMarksOptions>
    {
        #region Fields

        private int cpyId = -1;

        #endregion

        #region Propriétés

        /// <summary>
        /// Options de calcul des marques de Montage
        /// </summary>
        public ErectionMarksComputationOptions ErectionMarksOptions { get; private set; }

        #endregion

        #region Constructeur

        public FormErectionMarksOptionsManager(int cpyId)
        {
            this.cpyId = cpyId;
        }

        #endregion

        #region Méthodes

        /// <summary>
        /// Traduction des textes
        /// </summary>
        protected override void Trad()
        {
            base.Trad();

            Form.Text = Traduction.TradWord(Form.Text);
        }

        protected override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// Chargement des données
        /// </summary>
        public override void Load()
        {
            base.Load();

            // The company's stored settings string is deserialized each time the dialog loads.
            // This property is what callers read after OK.
            this.ErectionMarksOptions = ErectionMarksComputationOptions.Deserialize(CurrentCompany.ErectionMarkOptions);
            Form.erectionMarksOptionsControl.ErectionMarksOptions = this.ErectionMarksOptions;
        }

        /// <summary>
        /// Gestion des évènements
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();

            Form.btnOk.Click += OnOkClick;
            Form.btnCancel.Click += OnCancelClick;
            Form.KeyDown += OnKeyDown;
        }

        /// <summary>
        /// Gestion désactivation des évènements
        /// </summary>
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            // Detaches exactly the handlers HandleEvents attached, so a later re-attach does not
            // fire them twice.
            Form.btnOk.Click -= OnOkClick;
            Form.btnCancel.Click -= OnCancelClick;
            Form.KeyDown -= OnKeyDown;
        }

        #endregion

        #region Events

        /// <summary>
        /// Evenement click.
        /// Appel la fonction pour sauver les modifications.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnOkClick(object sender, EventArgs e)
        {
            // Ce qui est en erreur passe la main.
            if (Form.btnOk.Enabled)
            {
                // Form validation runs first, so a rejected field in the control keeps the dialog
                // open before the options object itself is checked.
                if (Form.Validate())
                {
                    if (ErectionMarksOptions.Validate())
                    {
                        // Reached only when both checks pass. On a modal form this closes it with
                        // OK; otherwise the dialog stays open.
                        Form.DialogResult = DialogResult.OK;
                    }
                }
            }
        }

        /// <summary>
        /// Evenement Cancel.
        /// Quitter le manager.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCancelClick(object sender, EventArgs e)
        {
            // Ce qui est en erreur passe la main.
            if (Form.btnCancel.Enabled) Form.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Evenement KeyDown.
        /// Gestion des touches Enter ou Escape.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            // Escape goes through the Cancel button's click, so the same Enabled check applies.
            // Other keys, Enter included, are ignored here.
            if (e.KeyData == System.Windows.Forms.Keys.Escape)
                Form.btnCancel.RaiseClick();
        }

        #endregion
    }
}
