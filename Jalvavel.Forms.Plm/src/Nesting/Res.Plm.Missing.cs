// NormeLin.Plm.Res: the log text the base nesting manager's part selection (.evtSplitPartButtonSplitClick) writes; in no part, written from that
// caller. Its text did not come with the commit: its name in words (chosen).

namespace NormeLin.Plm
{
    internal static class Res
    {
        internal static string Log_TranslatedID01 => "Part selection changed: the preview is refreshed";
    }
}
