// The base of the project import's options manager (FormImportOptionsManager), which no part holds: written from that
// caller (built with the import options and the read-only flag; loading, read-only handling and display come from the
// base) on this part's options manager, as the job export's FormExportOptionsManager stands on it.
namespace Jalvavel.Interfaces.Alnelix.ProjectImport
{
    public abstract class FormLinkImportOptionsManager : Base.FormBaseOptionsManager<FormImportOptions>
    {
        protected FormLinkImportOptionsManager(ImportOptions options, bool readOnly)
            : base(options, readOnly)
        {
        }

        /// <summary>
        /// A new options screen of the link (the managed form itself is made by Jalvavel.Forms' ObjectManager).
        /// </summary>
        public abstract FormImportOptions CreateForm();
    }
}
