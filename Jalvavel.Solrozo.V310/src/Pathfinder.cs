/*
 * Registers the version 3.10 pathfinder application by supplying only its executable file name and
 * version to the base class.
 */
using Jalvavel.Solrozo.Base.Applications;
using ValvoNia.Base.Enums;

namespace Jalvavel.Solrozo.V310
{
    internal class Pathfinder : PathFinderApplication
    {
        public override string ExeName => "Pathfinder.exe";

        public override ActcutVersion Version => ActcutVersion.Actcut310;

        public Pathfinder()
        {

        }

    }

}
