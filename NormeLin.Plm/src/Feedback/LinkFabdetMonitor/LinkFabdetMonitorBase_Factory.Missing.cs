using System;
using System.Data.Common;

namespace NormeLin.Plm.Feedback.LinkFabdetMonitor
{
    // The shared reads of the monitor link tables did not come with the commit: each throws NotSupportedException.
    public static partial class LinkFabdetMonitorBase_Factory<TRow, TTable>
    {
        public static SP_DataTable GetAll(ConnectionFlavorBase cnxObject, out DbDataAdapter dataAdapter) => throw new NotSupportedException("LinkFabdetMonitorBase_Factory.GetAll: its body did not come with the commit");

        public static SP_DataTable GetByLnkId(ConnectionFlavorBase cnxObject, int lnkId, out DbDataAdapter dataAdapter) => throw new NotSupportedException("LinkFabdetMonitorBase_Factory.GetByLnkId: its body did not come with the commit");
    }
}
