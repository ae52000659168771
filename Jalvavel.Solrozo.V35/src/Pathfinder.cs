/*
 * Specializes PathFinderApplication, pinning its version to ActcutVersion.Actcut35 and supplying
 * its executable name.
 */
using Jalvavel.Solrozo.Base.Applications;
using ValvoNia.Base.Enums;

namespace Jalvavel.Solrozo.V35
{
    internal class Pathfinder : PathFinderApplication
    {
        /// <summary>
        /// ResourceVault.LookupString runs again on every read, since nothing here caches it.
        /// </summary>
        public override string ExeName => ResourceVault.LookupString(35054);

        public override ActcutVersion Version => ActcutVersion.Actcut35;

    }
}
