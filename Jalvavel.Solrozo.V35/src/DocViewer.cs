/*
 * Specializes DocViewerApplication, pinning its version to ActcutVersion.Actcut35.
 */
using Jalvavel.Solrozo.Base.Applications;
using ValvoNia.Base.Enums;

namespace Jalvavel.Solrozo.V35
{
    internal class DocViewer : DocViewerApplication
    {
        /// <summary>
        /// ResourceVault.LookupString runs again on every read, since nothing here caches the name.
        /// </summary>
        public override string ExeName => ResourceVault.LookupString(35585);

        public override ActcutVersion Version => ActcutVersion.Actcut35;
    }
}
