/*
 * Registers the version 3.10 nester application by supplying only its executable file name and
 * version to the base class.
 */
using Jalvavel.Solrozo.Base.Applications;
using ValvoNia.Base.Enums;

namespace Jalvavel.Solrozo.V310
{
    internal class Nester : NesterApplication
    {
        public override string ExeName => "Nester.exe";

        public override ActcutVersion Version => ActcutVersion.Actcut310;

        public Nester()
        {

        }

    }

}
