using System;

namespace ValvoNia.Cn.Client
{
    /// <summary>
    /// The ship sync client of another version, whose workstation id NormeLin.Plm's PackageView_Table binds in a query;
    /// nothing in the tree shows its body.
    /// </summary>
    public static class SprClientShipConnector
    {
        public static class ProtoSyncHwz
        {
            public static int GetShipSyncWsId()
            {
                throw new NotSupportedException("SprClientShipConnector.ProtoSyncHwz.GetShipSyncWsId: its body did not come with the commit");
            }
        }
    }
}
