/*
 * Links FormImportOptions to a live ImportOptions object. The constructor prepares the form with
 * CadParamsHelper, binds the options object to bsOptions, enables the unit picker only when
 * ValvoNia.Base.Param.UniteDefaut is false, and selects the Options tab. When the form loads, the
 * macro and analysis parameter controls load their values. On accept, once Verify passes, the same
 * controls save theirs, before base.Accept runs. Both steps happen only when CadParamsHelper
 * reports that the form contains those controls.
 */
using System;
using System.Windows.Forms;

using Jalvavel.Forms.Data;
using Jalvavel.Forms.Data.Link;
using Jalvavel.Processes.Api.Model;

namespace Jalvavel.Interfaces.Plm.StruCad.Import
{
    /// <summary>
    /// Représente un gestionnaire de la fenêtre des options d'importation StruCad.
    /// </summary>
    public class FormImportOptionsManager : FormBaseOptionsManager<FormImportOptions>, SOLVEVANReadOnly
    {
        private ImportOptions importOptions;

        /// <summary>
        /// Constructeur par défaut.
        /// </summary>
        /// <param name="options">Les options d'importations.</param>
        /// <param name="isReadOnly">Un booléen marquant la lecture seule.</param>
        public FormImportOptionsManager(ImportOptions options, bool isReadOnly)
            : base(isReadOnly)
        {
            CadParamsHelper<FormImportOptions>.UpdateForm(this.Form);

            this.importOptions = options;
            // From here on, edits in the bound controls go into the caller's options object, not
            // into a new instance.
            this.Form.bsOptions.DataSource = this.importOptions;
            this.Form.upImportUnit.Enabled = !ValvoNia.Base.Param.UniteDefaut;
            this.Form.ts.SelectedTab = this.Form.tiOptions;
        }

        #region Méthodes surchargées

        protected override void HandleEvents()
        {
            base.HandleEvents();
            // This pairs with the removal in UnhandleEvents, so the load handler is subscribed and
            // unsubscribed together with the base events.
            this.Form.Load += this.OnFormLoad;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            this.Form.Load -= this.OnFormLoad;
        }

        protected override void Accept()
        {
            // When Verify returns false, nothing is saved and base.Accept is skipped.
            if (this.Verify())
            {
                if (CadParamsHelper<FormImportOptions>.ContainsCadParams(this.Form))
                {
                    CadParamsHelper<FormImportOptions>.GetMacroParamsControl(this.Form).SaveParams();
                    CadParamsHelper<FormImportOptions>.GetAnalysisParamsControl(this.Form).SaveParams();
                }

                base.Accept();
            }
        }
        #endregion

        #region Méthodes

        /// <summary>
        /// Vérifier les données de la fenêtre.
        /// </summary>
        /// <returns>True si les données sont valides.</returns>
        protected virtual bool Verify()
        {
            // The base check accepts every input. A derived manager can override it to block
            // acceptance.
            return true;
        }

        private void OnFormLoad(object sender, EventArgs e)
        {
            // This check comes first because the parameter controls are fetched only when the form
            // contains them.
            if (CadParamsHelper<FormImportOptions>.ContainsCadParams(this.Form))
            {
                CadParamsHelper<FormImportOptions>.GetMacroParamsControl(this.Form).LoadParams();
                CadParamsHelper<FormImportOptions>.GetAnalysisParamsControl(this.Form).LoadParams();
            }
        }
        #endregion
    }
}
