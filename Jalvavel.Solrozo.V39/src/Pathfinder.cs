/*
 * Binds the path finder application to version 39 and takes its executable name from a resource
 * lookup.
 */
using Jalvavel.Solrozo.Base.Applications;
using ValvoNia.Base.Enums;

namespace Jalvavel.Solrozo.V39
{
    internal class Pathfinder : PathFinderApplication
    {
        public override string ExeName => ResourceStrings.Lookup(15620);

        public override ActcutVersion Version => (ActcutVersion)39;
    }
}
