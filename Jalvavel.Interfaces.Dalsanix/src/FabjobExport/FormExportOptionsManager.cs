/*
 * Drives the options form for this export. It binds the ExportOptions instance it is given to the
 * form's binding source and passes the read-only flag to the base manager, and its event hooks
 * only defer to the base.
 */
using System.Windows.Forms;
using Jalvavel.Forms;
using ElnoRa.Data;
using ValvoNia.Base;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Data.Link;

namespace Jalvavel.Interfaces.Dalsanix.FabjobExport
{
    public class FormExportOptionsManager : FormBaseOptionsManager<FormExportOptions>
    {
        #region Déclarations
        private ExportOptions options;
        #endregion

        #region Construteurs

        public FormExportOptionsManager(ExportOptions options, bool isReadOnly) : base(isReadOnly)
        {
            this.options = options;

            // The form creates bsOptions in InitializeComponent, and setting it as the DataSource
            // binds the form's controls to this options instance.
            Form.bsOptions.DataSource = this.options;
        }
        #endregion

        #region Fonctions
        /// <summary>
        /// Méthode permettant de connecter les événements.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
        }
        #endregion
    }
}
