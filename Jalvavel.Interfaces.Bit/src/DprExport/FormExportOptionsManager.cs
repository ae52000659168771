#region Using Directives

using ValvoNia.Base;
using ValvoNia.Base.Enums;
using NormeLin.Plm.Ws;
using Jalvavel.Forms.Data.Link;

#endregion Using Directives

namespace Jalvavel.Interfaces.Bit.DprExport
{
    /// <summary>
    /// Classe de gestion du formulaire d'options d'export DPR.
    /// </summary>
    public class FormExportOptionsManager : FormBaseOptionsManager<FormExportOptions>
    {
        /// <summary>
        /// The same instance the caller passed in; the bindings edit it directly, not a copy.
        /// </summary>
        private ExportOptions options;

        #region Constructeurs / Destructeur
        /// <summary>
        /// Constructeur pour la modification ou consultation d'options.
        /// </summary>
        /// <param name="options">Options à traiter.</param>
        /// <param name="readOnly">Indique si seulement en lecture.</param>
        public FormExportOptionsManager(ExportOptions options, bool readOnly)
            : base(readOnly)
        {
            this.options = options;
            // Binds the form to the caller's options, so the chosen workstation lands in
            // options.WORKSTATION.
            this.Form.bsOptions.DataSource = this.options;
            // The designer leaves ModeRequete false and Requete null. Both are set here so the
            // list shows only the current company's part-nesting workstations.
            this.Form.WorkstationSearchBox.ModeRequete = true;
            this.Form.WorkstationSearchBox.Requete = Ws_Factory.RequeteWorkstationForType(CurrentCompany.ID, NestingType.PartSpec);
        }
        #endregion Constructeurs / Destructeur

        #region Méthodes Publiques
        /// <summary>
        /// Chargement des informations dans le formulaire.
        /// </summary>
        public override void Load()
        {
            // Only delegates to the base, which handles read-only mode.
            base.Load();
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
        }

        #endregion Méthodes Publiques
    }
}
