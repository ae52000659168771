using Jalvavel.Forms.Data.Link;
using System;

namespace Jalvavel.Interfaces.Cymerel.PrjExport
{
    /// <summary>
    /// Gestore del form per l'impostazione delle opzioni di esportazione.
    /// </summary>
    public sealed class FormPrjExportOptionsManager : FormBaseOptionsManager<FormPrjExportOptions>
    {
        #region Fields

        private PrjExportOptions exportOptions;

        #endregion

        #region Construction

        /// <summary>
        /// Inizializza una nuova istanza di <see cref="FormPrjExportOptionsManager"/>
        /// </summary>
        public FormPrjExportOptionsManager(PrjExportOptions options, Boolean isReadOnly) : base(isReadOnly)
        {
            this.exportOptions = options;
            // Replacing the design-time type with this instance makes the text boxes read and
            // write the caller's object directly, so edits change the supplied options rather than
            // a copy. The Form must already exist, which the base constructor ensures before this
            // runs.
            this.Form.prjExportOptionsBindingSource.DataSource = exportOptions;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Gestisce gli eventi.
        /// </summary>
        protected override void HandleEvents()
        {
            // Handle base Events
            base.HandleEvents();
        }

        /// <summary>
        /// Non gestisce gli eventi.
        /// </summary>
        protected override void UnhandleEvents()
        {
            // Unhandle base events
            base.UnhandleEvents();
        }

        #endregion
    }
}
