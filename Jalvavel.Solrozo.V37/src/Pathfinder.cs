/*
 * Gives the inherited path finder application type the executable name PathfinderRelease.exe and
 * the Actcut37 version value.
 */
using System;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Applications;
using ValvoNia.Base.Enums;

namespace Jalvavel.Solrozo.V37
{
    class Pathfinder : PathFinderApplication
    {
        public override string ExeName { get { return "PathfinderRelease.exe"; } }

        public override ActcutVersion Version => ActcutVersion.Actcut37;
    }
}
