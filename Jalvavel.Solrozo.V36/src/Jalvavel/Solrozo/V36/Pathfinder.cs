/*
 * Binds the path finder application base to the Acpath.exe executable and to version number 36.
 */
using Jalvavel.Solrozo.Base.Applications;
using ValvoNia.Base.Enums;

namespace Jalvavel.Solrozo.V36
{
    class Pathfinder : PathFinderApplication
    {
        public override string ExeName => "Acpath.exe";
        public override ActcutVersion Version => (ActcutVersion)36;
    }
}
