/*
 * Binds the nester application to version 39 and takes its executable name from a resource lookup.
 */
using Jalvavel.Solrozo.Base.Applications;
using ValvoNia.Base.Enums;

namespace Jalvavel.Solrozo.V39
{
    internal class Nester : NesterApplication
    {
        public override string ExeName => ResourceStrings.Lookup(16309);

        public override ActcutVersion Version => (ActcutVersion)39;
    }
}
