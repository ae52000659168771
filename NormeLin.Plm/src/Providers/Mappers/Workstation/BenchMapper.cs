using System.Collections.Generic;
using NormeLin.Base.Providers.Mappers;
using NormeLin.Plm.WsBench;
using Jalvavel.Logic.Objects.Workstation;
using ValvoNia.Base.Extensions;

namespace NormeLin.Plm.Providers.Mappers.Workstation
{
    internal static class BenchMapper
    {
        internal static Bench ToBench(this WsBench_Row wsBenchRow)
        {
            // A null row yields null rather than an exception.
            Bench b = null;
            if (wsBenchRow != null)
            {
                // MapperHelper supplies the Bench instance for this row, and each assignment below
                // overwrites that property with the converted column value.
                b = MapperHelper.GetLogicObjectReference<Bench>(wsBenchRow);
                b.Length = wsBenchRow.WSB_LEN.ToDouble();
                b.WorkstationId = wsBenchRow.WS_ID.ToInt32();
                b.RollsPositions = wsBenchRow.WSB_POS_ROLLS.ToTrim();
                b.Name = wsBenchRow.WSB_LIB.ToTrim();
                b.WorkstationIdOut = wsBenchRow.WSB_WS_ID_OUT.ToInt32();
                b.Code = wsBenchRow.WSB_COD.ToInt32();
                b.Id = wsBenchRow.WSB_ID.ToInt32();
                b.Width = wsBenchRow.WSB_WID.ToDouble();
                b.Type = wsBenchRow.WSB_TYP.ToInt32();
                b.MinimumPositionX = wsBenchRow.WSB_PMIN.ToDouble();
            }
            return b;
        }

        internal static List<IBench> ToBenchList(this WsBench_Table wsBenchTable)
        {
            var benchList = new List<IBench>();
            // A null or empty table gives an empty list, never null, but a null row inside a table
            // adds a null entry.
            if (wsBenchTable != null && wsBenchTable.Count > 0)
            {
                foreach (var wsRow in wsBenchTable)
                    benchList.Add(ToBench(wsRow));
            }
            return benchList;
        }
    }
}
