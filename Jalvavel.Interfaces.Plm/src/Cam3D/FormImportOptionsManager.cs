using NormeLin;
using Jalvavel.Forms;
using Jalvavel.Forms.Data.Link;

namespace Jalvavel.Interfaces.Plm.Cam3D
{
    /// <summary>
    /// Manager of the import options form.
    /// </summary>
    public class FormImportOptionsManager : FormBaseOptionsManager<FormImportOptions>
    {
        #region Attributs

        private ImportOptions options;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="FormImportOptionsManager"/> class.
        /// </summary>
        /// <param name="options">Options.</param>
        /// <param name="isReadOnly">true for can display the dialog box in read-only mode;
        /// false otherwise.</param>
        public FormImportOptionsManager(ImportOptions options, bool isReadOnly) : base(isReadOnly)
        {
            // Kept so the bound options object outlives the form; edits land in the same instance
            // Import holds.
            this.options = options;
            // Replacing the design-time type with the live object makes the unit panel write
            // UnitMode back as soon as a radio button changes.
            Form.bsOptions.DataSource = this.options;
            // When the application forces a default unit, the choice is locked because
            // ImportOptions ignores writes in that mode anyway.
            Form.rbpUnit.Enabled = !ValvoNia.Base.Param.UniteDefaut;
        }

        #endregion
    }
}
