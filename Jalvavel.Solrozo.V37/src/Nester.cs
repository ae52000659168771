/*
 * Gives the inherited nester application type the executable name NesterRelease.exe and the
 * Actcut37 version value.
 */
using System;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Applications;
using ValvoNia.Base.Enums;

namespace Jalvavel.Solrozo.V37
{
    class Nester : NesterApplication
    {
        public override string ExeName { get { return "NesterRelease.exe"; } }

        public override ActcutVersion Version => ActcutVersion.Actcut37;
    }
}
