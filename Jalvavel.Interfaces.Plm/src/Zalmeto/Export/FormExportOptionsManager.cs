using System.Windows.Forms;

namespace Jalvavel.Interfaces.Plm.Zalmeto.Export
{
    /// <summary>
    /// Manages exportation options form
    /// </summary>
    public class FormExportOptionsManager : Forms.Data.Link.FormBaseOptionsManager<FormExportOptions>
    {
        #region Private variables

        ExportOptions options;

        #endregion

        #region Ctors

        /// <summary>
        /// Initializes a new instance of the <see cref="FormExportOptionsManager" /> class.
        /// </summary>
        /// <param name="options">The options.</param>
        /// <param name="readOnly">if set to <c>true</c> [read only].</param>
        public FormExportOptionsManager(ExportOptions options, bool readOnly) : base(readOnly)
        {
            // The form edits this instance directly, so changes apply even before any
            // confirmation.
            this.options = options;

            // Must follow the base constructor, which creates the form being bound here.
            this.Form.bsOptions.DataSource = this.options;
            // Throws if options or its Export is null.
            this.Form.SymmetriesExportOptions.Options = options.Export.Symmetries;
        }
        #endregion

        #region Public methods

        /// <summary>
        /// Loads this instance.
        /// </summary>
        public override void Load()
        {
            base.Load();
        }

        /// <summary>
        /// Handles the events.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();
        }

        /// <summary>
        /// Unhandles the events.
        /// </summary>
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
        }
        #endregion
    }
}
