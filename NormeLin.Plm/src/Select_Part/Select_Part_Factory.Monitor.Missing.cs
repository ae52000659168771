using System;
using System.Collections.Generic;
using System.Data;

namespace NormeLin.Plm.Select_Part
{
    /// <summary>
    /// The part-monitor reads of a selection or of a set of projects that 082's GenerateReportPartMonitor and
    /// GenerateReportProdProgress call (another version's members); their queries did not come with the commit.
    /// </summary>
    public static partial class Select_Part_Factory
    {
        /// <summary>An empty part selection table, as the Excel imports (089, 128) start one: the selection -1.</summary>
        public static Select_Part_Table GetEmpty()
        {
            return GetById(-1);
        }

        /// <summary>The monitor rows of the parts of the selection.</summary>
        public static DataView GetDataMonitor(int slcId)
        {
            throw new NotSupportedException("Select_Part_Factory.GetDataMonitor: its query did not come with the commit");
        }

        /// <summary>The monitor rows of the parts of the given projects (COM_ID).</summary>
        public static DataView GetDataMonitor(HashSet<int> comIdList)
        {
            throw new NotSupportedException("Select_Part_Factory.GetDataMonitor: its query did not come with the commit");
        }

        /// <summary>Adds the parts of the contract elements to the table under the selection (-1: none saved).</summary>
        public static void AddPartInSelect(Select_Part_Table table, int slcId, ValvoNia.Base.ContractElementDefCollection elements,
            bool flag1, bool flag2, bool flag3)
        {
            throw new NotSupportedException("Select_Part_Factory.AddPartInSelect: its body did not come with the commit");
        }

        /// <summary>The levels (one row each) of the parts of the selection, which the progress report walks.</summary>
        public static DataTable GetLevelsBySelectId(int slcId)
        {
            throw new NotSupportedException("Select_Part_Factory.GetLevelsBySelectId: its query did not come with the commit");
        }

        /// <summary>The levels (one row each) of the parts of the given projects (COM_ID).</summary>
        public static DataTable GetLevelsByComIdList(HashSet<int> comIdList)
        {
            throw new NotSupportedException("Select_Part_Factory.GetLevelsByComIdList: its query did not come with the commit");
        }
    }
}
