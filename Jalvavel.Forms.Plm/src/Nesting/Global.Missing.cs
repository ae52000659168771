// Another version's text table Jalvavel.Processes.Plm.Global, in no part: written from its caller (the base nesting manager titles
// its bar-length validation worker with lgValidationBaguetteLongueur). The text did not come, so the read throws.
using System;

namespace Jalvavel.Processes.Plm
{
    internal static class Global
    {
        internal static string lgValidationBaguetteLongueur => throw new NotSupportedException("Global.lgValidationBaguetteLongueur: the text did not come");
    }
}
