using System;

namespace NormeLin.Plm.WsTool
{
    /// <summary>
    /// Names of the stored procedures WsTool_Factory loads workstation tools with (by workstation,
    /// by tool, all). The names did not come with the commit and nothing in the tree spells them:
    /// each one throws NotSupportedException when reached.
    /// </summary>
    internal static class cuk
    {
        internal static class CAD16
        {
            public static string WsToolGetByWsId
            {
                get { throw new NotSupportedException("cuk.CAD16.WsToolGetByWsId: its body did not come with the commit"); }
            }

            public static string WsToolGetByTolId
            {
                get { throw new NotSupportedException("cuk.CAD16.WsToolGetByTolId: its body did not come with the commit"); }
            }

            public static string WsToolGetAll
            {
                get { throw new NotSupportedException("cuk.CAD16.WsToolGetAll: its body did not come with the commit"); }
            }
        }
    }
}
