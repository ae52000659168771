/*
 * Binds the nester application base to the Acnest.exe executable and to version number 36.
 */
using Jalvavel.Solrozo.Base.Applications;
using ValvoNia.Base.Enums;

namespace Jalvavel.Solrozo.V36
{
    class Nester : NesterApplication
    {
        public override string ExeName => "Acnest.exe";
        public override ActcutVersion Version => (ActcutVersion)36;
    }
}
