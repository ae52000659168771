/*
 * Specializes RunBasicApplication by overriding two properties with a fixed executable file name
 * and the Actcut35 version value.
 */
using ValvoNia.Base.Enums;
using Jalvavel.Solrozo.Base.Applications;

namespace Jalvavel.Solrozo.V35
{
    internal class RunBasic : RunBasicApplication
    {
      public override string ExeName { get { return "Activplex35.exe"; } }
      public override ActcutVersion Version { get { return ActcutVersion.Actcut35; } }
    }
}
