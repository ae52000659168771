/*
 * Specializes the document viewer application with an executable name from the resource string
 * table and a fixed version value.
 */
using Jalvavel.Solrozo.Base.Applications;
using ValvoNia.Base.Enums;

namespace Jalvavel.Solrozo.V39
{
    internal class DocViewer : DocViewerApplication
    {
        public override string ExeName
        {
            get
            {
                // The resource table is queried by numeric id on every get.
                return ResourceStrings.Lookup(16216);
            }
        }

        public override ActcutVersion Version
        {
            get
            {
                return ActcutVersion.Actcut39;
            }
        }
    }
}
