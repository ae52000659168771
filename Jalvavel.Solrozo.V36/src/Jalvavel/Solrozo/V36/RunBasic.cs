/*
 * Specializes RunBasicApplication for ActcutVersion.Actcut36, overriding only the executable name
 * and the reported version.
 */
using System;
using System.Reflection.Emit;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Applications;
using ValvoNia.Base.Enums;

namespace Jalvavel.Solrozo.V36
{
    class RunBasic : RunBasicApplication
    {
        /// <summary>
        /// Returns a shared constant on each access rather than storing it.
        /// </summary>
        public override string ExeName { get => SolrozoConstants.Binaries.ExeRunBasic; }
        public override ActcutVersion Version => ActcutVersion.Actcut36;
    }
}
