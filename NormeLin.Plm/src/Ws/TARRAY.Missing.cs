using System;

namespace NormeLin.Plm.Ws
{
    /// <summary>
    /// SQL scripts that ws_factory.Ws_Factory reads (the workstation's schedule and resource ids). The text did
    /// not come with the commit and nothing in the tree spells it: each one throws
    /// NotSupportedException when reached.
    /// </summary>
    internal static class TARRAY
    {
        public static string ws_schedule_and_rsc_id
        {
            get { throw new NotSupportedException("TARRAY.ws_schedule_and_rsc_id: its body did not come with the commit"); }
        }
    }
}
