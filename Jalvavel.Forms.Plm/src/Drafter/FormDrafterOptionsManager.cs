using CadDra = ElnoRa.Data.Cad;
using Cam3D = ValvoNia.Cad.Cam3D;
using ElnoRa.Graphics.Options;
using ValvoNia.Base;
using ValvoNia.Cad;
using Jalvavel.Forms;
using System;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.Drafter
{
    /// <summary>
    /// Gestionnaire de <see cref="FormDrafterOptions"/>.
    /// </summary>
    public sealed class FormDrafterOptionsManager : FormBaseDialogManager<FormDrafterOptions>
    {
        #region Attributs privés
        DrafterOptions _options;
        Cam3D.SectionType _prfType;
        #endregion

        #region Propriétés
        public Cam3D.SectionType ProfileType
        {
            get
            {
                return _prfType;
            }
            set
            {
                // Only stores the type; the highlight is applied when Options is set, so set this
                // first.
                _prfType = value;
            }
        }
        /// <summary>
        /// Spécifie ou récupère les valeurs des propriétés du document.
        /// </summary>
        public DrafterOptions Options
        {
            // On importe dans le contrôle les paramètres dans la propriété.
            set
            {
                // Must not be null, since RepresentationOptions is read from it right after.
                _options = value;
                this.Form.ucRepresentationOptions.PreviewOptions = _options.RepresentationOptions;
                // Uses the profile type stored at construction or through ProfileType.
                this.Form.ucRepresentationOptions.HighLightProfile(_prfType);
            }
            get
            {
                return _options;
            }
        }
        #endregion

        #region Constructeurs
        public FormDrafterOptionsManager(Cam3D.SectionType prfType)
            : base()
        {
            this.Form.tabControl.SelectedTab = this.Form.stiViewOpt;
            // With the general tab hidden, the view tab selected above is the only one shown.
            this.form.stiGeneral.Visible = false;
            _prfType = prfType;
        }
        #endregion

        #region Méthodes

        /// <summary>
        /// Gère la connexion des événements du contrôle.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();
            this.Form.btnCancel.Click += btnCancel_Click;
            // Each handler added here must be removed in UnhandleEvents, or it would be attached
            // twice.
            this.Form.btnOk.Click += btnOk_Click;
            this.Form.KeyDown += Form_KeyDown;
        }


        /// <summary>
        /// Gère la déconnexion des événements du contrôle.
        /// </summary>
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            this.Form.btnCancel.Click -= btnCancel_Click;
            this.Form.btnOk.Click -= btnOk_Click;
            this.Form.KeyDown -= Form_KeyDown;
        }

        /// <summary>
        /// Assigne les textes traduits aux contrôles.
        /// </summary>
        protected override void Trad()
        {
            base.Trad();
            this.SetTitle(Traduction.TradWord("Options générales de mise en plan"));
        }
        #endregion

        #region Gestion des événements
        /// <summary>
        /// Gère l'événement cliquage sur le bouton validation.
        /// </summary>
        void btnOk_Click(object sender, EventArgs e)
        {
            // Runs control validation before the result is set and the form closes.
            this.form.Validate();
            this.Form.DialogResult = System.Windows.Forms.DialogResult.OK;
            // On ferme la fenêtre.
            this.form.Close();
        }

        /// <summary>
        /// Gère l'événement cliquage sur le bouton annulation.
        /// </summary>
        void btnCancel_Click(object sender, EventArgs e)
        {
            this.Form.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            // On ferme la fenêtre.
            this.form.Close();
        }

        void Form_KeyDown(object sender, KeyEventArgs e)
        {
            // Exact KeyData match, so Escape with a modifier key held does not close the dialog.
            if (e.KeyData == Keys.Escape)
            {
                this.Form.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                this.form.Close();
            }
        }
        #endregion
    }
}
