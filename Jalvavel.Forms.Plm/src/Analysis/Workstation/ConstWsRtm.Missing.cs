// The workstation runtime (RTM) time names that the workstations feedback screen's cycle-times chart tells apart; written from its callers.
using System;

namespace Jalvavel.Forms.Plm.Analysis.Workstation
{
    internal static class ConstWsRtm
    {
        // The total runtime (left out of the bars) and the start-up time (shown under its own label); no part gives the names, so each read throws.
        internal static string RTMT => throw new NotImplementedException("ConstWsRtm.RTMT: no part gives the time name");
        internal static string STARTUP => throw new NotImplementedException("ConstWsRtm.STARTUP: no part gives the time name");
    }
}
