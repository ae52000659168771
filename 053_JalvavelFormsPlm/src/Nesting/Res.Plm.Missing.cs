// NormeLin.Plm.Res: the log text the base nesting manager's part selection (.24) writes; in no part, written from that
// caller. Its text did not come with the commit, so the read throws.
using System;

namespace NormeLin.Plm
{
    internal static class Res
    {
        internal static string Log_TranslatedID01 => throw new NotImplementedException("Res.Log_TranslatedID01: the text did not come with the commit");
    }
}
