/*
 * Replaces the performance-indicator rows stored for one MEF_ID with the indicators of a
 * simulation response. UpdatePIs first removes every table row whose MEF_ID equals mefId. It then
 * walks each indicator group of the response, resolves the group's resource to a workstation ID
 * through the export's layout machines, and adds one numeric row for each usable value.
 * StringToFabJobPiType maps each indicator name to a FabJobPiType kind and falls back to
 * Indeterminate.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.FabjobPi;
using Jalvavel.Interfaces.Plm.FabJobSimulation.Xml.Deserialization;
using Jalvavel.Processes.Plm.ProductionTree.Serialization;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Interfaces.Plm.FabJobSimulation.Xml
{
    static class PIHelper
    {
        /// <summary>
        /// Always returns true. The old rows are removed before any new row is added, so a response
        /// with no usable values leaves no rows at all for mefId.
        /// </summary>
        internal static bool UpdatePIs(int mefId, Project export, SimulationRun simRet, FabjobPi_Table fabjobPiTable)
        {
            FabjobPi_Row[] rows = fabjobPiTable.Select(String.Format("MEF_ID = {0}", mefId));

            int subMefIdIndex;

            // Removal runs over the array returned by Select, so deleting rows from the table does
            // not disturb the loop.
            for (int i = 0; i < rows.Length; i++)
            {
                FabjobPi_Row row = rows[i];

                fabjobPiTable.Remove(row);
            }

            Jalvavel.Interfaces.Plm.FabJobSimulation.Xml.Deserialization.PerformancesIndicators[] perfIndicators = simRet.PerformanceIndicators;

            for (int j = 0; j < perfIndicators.Length; j++)
            {
                Jalvavel.Interfaces.Plm.FabJobSimulation.Xml.Deserialization.PerformancesIndicators perfIndicator = perfIndicators[j];

                // A known machine ID gives that machine's WsId, and the literal project or a null
                // or empty ID gives -1. Any other ID drops the whole group without writing any
                // rows.
                if (perfIndicator.ResourceId != null && perfIndicator.ResourceId.Length > 0)
                {
                    if (((
                        export.Layout.Machines[perfIndicator.ResourceId] != null)))
                    {
                        subMefIdIndex = export.Layout.Machines[perfIndicator.ResourceId].WsId;
                    }
                    else if (perfIndicator.ResourceId == "project")
                    {
                        subMefIdIndex = -1;
                    }
                    else
                    {
                        continue;
                    }
                }
                else
                {
                    subMefIdIndex = -1;
                }

                PerformanceIndicator[] pis = perfIndicator.PerformanceIndicator;

                for (int i = 0; i < pis.Length; i++)
                {
                    var pi = pis[i];

                    double n = pi.Value.ToDouble(-1);

                    if (n >= 0 && !double.IsInfinity(n) && !(double.IsNaN(n)))
                    {
                        FabjobPi_Row newRow = new FabjobPi_Row(fabjobPiTable.GetTable());

                        newRow.MEF_ID = mefId;
                        // Only a positive index is stored as WS_ID; both -1 and a machine WsId of
                        // 0 become DBNull.
                        newRow.WS_ID = (subMefIdIndex > 0) ? (object)subMefIdIndex : DBNull.Value;
                        // Every row written here is numeric: FPI_TYP is 'N', FPI_SRC is 0 and the
                        // value goes to FPI_N, while FPI_D, FPI_C and FPI_XML are set to DBNull.
                        newRow.FPI_TYP = 'N';
                        // An unrecognised name is stored as the numeric value of
                        // FabJobPiType.Indeterminate, while the raw name is still kept in FPI_NAME.
                        newRow.FPI_KIND = Convert.ToInt32(StringToFabJobPiType(pi.Name));
                        newRow.FPI_NAME = pi.Name;
                        newRow.FPI_UNIT = pi.Unit;
                        newRow.FPI_SRC = 0;
                        newRow.FPI_N = n;
                        newRow.FPI_D = DBNull.Value;
                        newRow.FPI_C = DBNull.Value;
                        newRow.FPI_XML = DBNull.Value;

                        fabjobPiTable.NewRow(newRow);
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Matching ignores surrounding white space and case, and it checks the length first so
        /// only a few string comparisons run. For example, " Clock_Time " trims to ten characters,
        /// starts with c and returns clock_time. Any name not listed here returns Indeterminate.
        /// </summary>
        static FabJobPiType StringToFabJobPiType(String c)
        {
            c = c.Trim();
            string s = c.ToLower();

            // "wippeakls" has 9 characters, so this branch also takes names of length 9.
            if (s.Length == 10 || s.Length == 9)
            {
                // For lengths 9 and 10, only names starting with c are compared further; wippeakls
                // is tested first because it does not start with c.
                char c2 = s[0];

                if (s == "wippeakls")
                {
                    return FabJobPiType.wippeakls;
                }
                else if (c2 == 'c')
                {
                    if (s == "clock_time")
                    {
                        return FabJobPiType.clock_time;
                    }
                    else if (s == "cost_value")
                    {
                        return FabJobPiType.cost_value;
                    }
                }
            }
            else if (s.Length == 14)
            {
                // "avg_processing" and "avg_loss_value" have 14 characters and differ at index 4.
                var c2 = s[4];

                switch (c2)
                {
                    case 'p':
                        {
                            if (s == "avg_processing")
                            {
                                return FabJobPiType.avg_processing;
                            }
                            break;
                        }
                    case 'l':
                        {
                            if (s == "avg_loss_value")
                            {
                                return FabJobPiType.avg_loss_value;
                            }
                            break;
                        }
                }
            }
            else if (s.Length == 18)
            {
                if (s == "tkt_makespan_total")
                {
                    return FabJobPiType.tkt_makespan_total;
                }
            }
            else if (s.Length == 12)
            {
                if (s == "cost_unit_tu")
                {
                    return FabJobPiType.cost_unit_tu;
                }
            }
            else if (s.Length == 17)
            {
                if (s == "tkt_throughput_tu")
                {
                    return FabJobPiType.tkt_throughput_tu;
                }
            }

            return FabJobPiType.Indeterminate;
        }
    }
}
