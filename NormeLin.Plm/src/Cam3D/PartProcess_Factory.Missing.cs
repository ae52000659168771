using System;
using System.Collections.Generic;
using System.Data;

namespace NormeLin.Plm.PartProcess
{
    /// <summary>
    /// The loader of a part's process rows that Cam3DPartRowManager queues (another version's factory; no part holds it). Its body did
    /// not come with the commit and nothing in the tree shows it: it throws NotSupportedException when reached.
    /// </summary>
    public static class PartProcess_Factory
    {
        public static DataTable GetByActKeyAndPcePcsIds(int pceId, IEnumerable<int> pcsIds)
        {
            throw new NotSupportedException("PartProcess_Factory.GetByActKeyAndPcePcsIds: its body did not come with the commit");
        }
    }
}
