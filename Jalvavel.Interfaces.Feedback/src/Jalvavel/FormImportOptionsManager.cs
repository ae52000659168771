/*
 * Connects the import options dialog to the ImportOptions object it edits. Apart from the
 * read-only flag passed to the base, it adds no handlers or validation.
 */
namespace Jalvavel
{
    namespace Interfaces
    {
        namespace Feedback
        {
            namespace Sicam
            {
                namespace Import
                {
                    using Jalvavel.Forms.Data.Link;

                    public class FormImportOptionsManager : FormBaseOptionsManager<FormImportOptions>
                    {
                        private ImportOptions options;

                        /// <summary>
                        /// Replaces the form's design-time binding type with the caller's object,
                        /// so both text boxes edit it.
                        /// </summary>
                        public FormImportOptionsManager(ImportOptions options, bool isReadOnly) : base(isReadOnly)
                        {
                            this.options = options;
                            base.Form.bsOptions.DataSource = this.options;
                        }
                    }
                }
            }
        }
    }
}
