/*
 * Supplies the base run application with an executable name from loaded settings and the Actcut310
 * version.
 */
using Jalvavel.Solrozo.Base.Applications;
using ValvoNia.Base.Enums;
using System;

namespace Jalvavel.Solrozo.V310
{
    internal class RunBasic : RunBasicApplication
    {
        /// <summary>
        /// The name is fetched from the resource loader on every read, not cached here.
        /// </summary>
        public override string ExeName => ResourceLoader.GetSetting(10772);
        public override ActcutVersion Version => ActcutVersion.Actcut310;
    }
}
