using System;
using System.ComponentModel;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.WorkstationType;
using NormeLin.Base.Company;
using NormeLin.Plm.Ws;
using Jalvavel.Forms;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Data.Link;
using Controls = ElnoRa;

namespace Jalvavel.Interfaces.Taltanor.FeedbackExport
{
    /// <summary>
    /// Class GestionnaireFormExportOptions
    /// </summary>
    public class FormExportOptionsManager : FormBaseFeedbackExportOptionsManager<FormExportOptions>
    {
        #region Champs

        /// <summary>
        /// Les options d'export.
        /// </summary>
        private ExportOptions options;

        /// <summary>
        /// Le contrôle des champs obligatoires.
        /// </summary>
        private ChampObligatoire champObligatoire;

        /// <summary>
        /// La liste des types de postes de production.
        /// </summary>
        private int[] productionWsTypes;

        #endregion

        #region Constructeurs

        /// <summary>
        /// Initialise une nouvelle instance de <see cref="FormExportOptionsManager"/>.
        /// </summary>
        /// <param name="options">Les options d'export.</param>
        /// <param name="isReadOnly"><c>true</c> si le formulaire est en lecture-seule.</param>
        public FormExportOptionsManager(ExportOptions options, bool isReadOnly)
            : base(isReadOnly)
        {
            // Variables.
            productionWsTypes = WorkstationTypeCollection.GetAllProduction()
                .Select(selector => (int)selector.Type).ToArray();

            // Champs.
            this.options = options;

            // DataSource
            Form.bsOptions.DataSource = this.options;

            // Champs obligatoires.
            champObligatoire = new ChampObligatoire
            {
                ErrorProvider = Form.errorProviderForm
            };
            // The required fields are both companies and both workstations; Accept checks them
            // before the dialog can be validated.
            champObligatoire.Clear();
            champObligatoire.Add(Form.dbstbVelberexCpyId, Form.dbstbProductionWs, Form.dbstbShippingWs, Form.dbstbTaltanorCpyId);

            // Contrôle de traduction
            SetTradControlException(Form.grpVelberex);
            // Both company groups are excluded from automatic translation of control texts.
            SetTradControlException(Form.grpTaltanor);
        }

        #endregion

        #region Gestion événements

        /// <summary>
        /// Gestion de l'événement Enter du champ VelberexCpyId
        /// </summary>
        private void DbstbVelberexCpyIdEnter(object sender, EventArgs e)
        {
            if (!Form.dbstbTaltanorCpyId.ValeurCleInt.IsNullOrDbNull())
            {
                Form.dbstbVelberexCpyId.ModeRequete = true;
                Form.dbstbVelberexCpyId.Requete = string.Empty;
                // The Velberex lookup excludes the company already picked as Taltanor, so the same
                // company cannot be chosen on both sides. The command is rebuilt on every entry
                // because the other field may have changed since the last visit.
                Form.dbstbVelberexCpyId.Command = Company_Factory.GetCommandForNotInIdList(new System.Collections.Generic.List<int>()
                {
                    Form.dbstbTaltanorCpyId.ValeurCleInt.ToInt32()
                });
            }
            else
            {
                // With no Taltanor company, any earlier exclusion command is dropped so the lookup
                // falls back to its unfiltered list.
                Form.dbstbVelberexCpyId.ModeRequete = false;
                Form.dbstbVelberexCpyId.Requete = string.Empty;
                Form.dbstbVelberexCpyId.Command = null;
            }
        }

        /// <summary>
        /// Gestion de l'événement Enter du champ TaltanorCpyId
        /// </summary>
        private void DbstbTaltanorCpyIdEnter(object sender, EventArgs e)
        {
            if (!Form.dbstbVelberexCpyId.ValeurCleInt.IsNullOrDbNull())
            {
                Form.dbstbTaltanorCpyId.ModeRequete = true;
                Form.dbstbTaltanorCpyId.Requete = string.Empty;
                // Mirror of the Velberex rule: the Taltanor lookup leaves out the company picked
                // as Velberex.
                Form.dbstbTaltanorCpyId.Command = Company_Factory.GetCommandForNotInIdList(new System.Collections.Generic.List<int>()
                {
                    Form.dbstbVelberexCpyId.ValeurCleInt.ToInt32()
                });
            }
            else
            {
                // With no Velberex company, the exclusion is removed so every company is offered
                // again.
                Form.dbstbTaltanorCpyId.ModeRequete = false;
                Form.dbstbTaltanorCpyId.Requete = string.Empty;
                Form.dbstbTaltanorCpyId.Command = null;
            }
        }

        /// <summary>
        /// Gestion de l'événement Enter du champ ProductionWs
        /// </summary>
        private void DbstbProductionWsEnter(object sender, EventArgs e)
        {
            Form.dbstbProductionWs.ModeRequete = true;
            Form.dbstbProductionWs.Requete = string.Empty;
            // The list is rebuilt on every entry so that it always follows the Velberex company
            // currently in the options and keeps only workstations whose type appears in
            // productionWsTypes.
            Form.dbstbProductionWs.Command = Ws_Factory.GetCommandProductionWs(
                options.VelberexCpyId.ToInt32(),
                productionWsTypes);
        }

        /// <summary>
        /// Gestion de l'événement Enter du champ ShippingWs
        /// </summary>
        private void DbstbShippingWsEnter(object sender, EventArgs e)
        {
            Form.dbstbShippingWs.ModeRequete = true;
            Form.dbstbShippingWs.Requete = string.Empty;
            // Only shipping workstations matching the 15 passed here and belonging to the Taltanor
            // company bound in the options are offered. With no company chosen, ToInt32 still
            // supplies an id, which is why the field stays disabled until a company is set.
            Form.dbstbShippingWs.Command = Ws_Factory.GetCommandWsByTolCor(15, options.TaltanorCpyId.ToInt32());
        }

        /// <summary>
        /// Gestion de l'événement du changement de la propriété du champ TaltanorCpyId.
        /// </summary>
        private void DbstbTaltanorCpyIdPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // On ne traite que la propriété ValeurCleInt
            if (e.PropertyName == "ValeurCleInt")
            {
                // On réinitialise les postes en Shipping
                Form.dbstbShippingWs.ValeurCleInt = null;
                // A shipping workstation chosen for the previous company would no longer match the
                // new one, so both its key and its shown text are cleared whenever the Taltanor
                // company changes.
                Form.dbstbShippingWs.ResetText();

                // Shipping stays disabled while no Taltanor company is chosen, because its lookup
                // depends on that company.
                Form.dbstbShippingWs.Enabled = string.IsNullOrEmpty(Convert.ToString(Form.dbstbTaltanorCpyId.ValeurCleInt))
                    ? false
                    : true;
            }
        }

        /// <summary>
        /// Gestion de l'événement du changement de la propriété du champ VelberexCpyId.
        /// </summary>
        private void DbstbVelberexCpyIdPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // On ne traite que la propriété ValeurCleInt
            if (e.PropertyName == "ValeurCleInt")
            {
                // On réinitialise les postes de production
                Form.dbstbProductionWs.ValeurCleInt = null;
                // A production workstation chosen for the previous company would no longer match
                // the new one, so its key and its text are cleared whenever the Velberex company
                // changes.
                Form.dbstbProductionWs.ResetText();

                // Production stays disabled while no Velberex company is chosen, because its
                // lookup filters on that company.
                Form.dbstbProductionWs.Enabled = string.IsNullOrEmpty(Convert.ToString(Form.dbstbVelberexCpyId.ValeurCleInt))
                    ? false
                    : true;
            }
        }

        /// <summary>
        /// Gestion du remplissage.
        /// </summary>
        private void DbstbProductionWsKeySelected(object sender,
            Controls.Data.KeySelectedEventArgs e)
        {
        }

        /// <summary>
        /// Gestion du remplissage.
        /// </summary>
        private void DbstbShippingWsKeySelected(object sender,
            Controls.Data.KeySelectedEventArgs e)
        {
        }

        /// <summary>
        /// Gestion de l'affichage.
        /// </summary>
        private void FormShown(object sender, EventArgs e)
        {
            // PropertyChanged only fires on later edits, so the enabled state for values already
            // loaded from the options is set once the form is shown.
            Form.dbstbProductionWs.Enabled = !Form.dbstbVelberexCpyId.ValeurCleInt.IsNullOrDbNull();
            Form.dbstbShippingWs.Enabled = !Form.dbstbTaltanorCpyId.ValeurCleInt.IsNullOrDbNull();
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Traitement acceptation d'une modification/d'un ajout.
        /// </summary>
        protected override void Accept()
        {
            // Vérifie les informations
            champObligatoire.Verify(true);

            // Si le formulaire n'a pas d'erreur, on appelle la méthode de base
            if (!Form.errorProviderForm.HasError)
            {
                // The base acceptance runs only once every required field is filled, so incomplete
                // options are never accepted.
                base.Accept();
            }
        }

        /// <summary>
        /// Liaison des événements.
        /// </summary>
        protected override void HandleEvents()
        {
            // The base handlers are attached first, then the company-to-workstation dependencies
            // of this dialog.
            base.HandleEvents();

            // Gestion événements
            Form.dbstbVelberexCpyId.Enter += DbstbVelberexCpyIdEnter;
            Form.dbstbVelberexCpyId.PropertyChanged += DbstbVelberexCpyIdPropertyChanged;
            Form.dbstbTaltanorCpyId.Enter += DbstbTaltanorCpyIdEnter;
            Form.dbstbTaltanorCpyId.PropertyChanged += DbstbTaltanorCpyIdPropertyChanged;
            Form.dbstbProductionWs.Enter += DbstbProductionWsEnter;
            Form.dbstbProductionWs.KeySelected += DbstbProductionWsKeySelected;
            Form.dbstbShippingWs.Enter += DbstbShippingWsEnter;
            Form.dbstbShippingWs.KeySelected += DbstbShippingWsKeySelected;
            Form.Shown += FormShown;
        }

        /// <summary>
        /// La suppression des événements.
        /// </summary>
        protected override void UnhandleEvents()
        {
            // Every handler attached in HandleEvents is removed here so the manager no longer
            // reacts to the form's controls.
            base.UnhandleEvents();

            // Gestion événement.
            Form.dbstbVelberexCpyId.Enter -= DbstbVelberexCpyIdEnter;
            Form.dbstbVelberexCpyId.PropertyChanged -= DbstbVelberexCpyIdPropertyChanged;
            Form.dbstbTaltanorCpyId.Enter -= DbstbTaltanorCpyIdEnter;
            Form.dbstbTaltanorCpyId.PropertyChanged -= DbstbTaltanorCpyIdPropertyChanged;
            Form.dbstbProductionWs.Enter -= DbstbProductionWsEnter;
            Form.dbstbProductionWs.KeySelected -= DbstbProductionWsKeySelected;
            Form.dbstbShippingWs.Enter -= DbstbShippingWsEnter;
            Form.dbstbShippingWs.KeySelected -= DbstbShippingWsKeySelected;
            Form.Shown -= FormShown;
        }

        #endregion
    }
}
