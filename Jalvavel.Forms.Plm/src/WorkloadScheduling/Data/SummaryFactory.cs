/*
 * Builds a per-workstation summary table (WS, QTY, WEIGHT) from three row lists: parts, bars and
 * bends. All three lists feed the same pair of dictionaries keyed by the ID_WS text. A workstation
 * found in several lists therefore gets one row with combined totals. QTY sums the ID_BUNDLE
 * values and WEIGHT sums the AR_PDS values.
 */
using System.Collections.Generic;
using System.Data;
using NormeLin;

namespace Jalvavel.Forms.Plm.WorkloadScheduling.Data
{
    public static class SummaryFactory
    {
        public static SP_DataTable GetSchedulingProcessingSummary (List<Row> partList, List<Row> barList, List<Row> bndList)
        {
            // Both dictionaries always hold the same keys, since GetWsQtyList adds a key to both
            // at once; the WEIGHT lookup below relies on that.
            Dictionary<string, int> ws_QtyList;
            Dictionary<string, double> ws_weight;

            // Create datatable result
            SP_DataTable result = new SP_DataTable();
            result.Columns.Add("WS", typeof(string));
            result.Columns.Add("QTY", typeof(int));
            result.Columns.Add("WEIGHT", typeof(double));

            ws_QtyList = new Dictionary<string, int>();
            ws_weight = new Dictionary<string, double>();

            #region Processing each list
            // Get Part Summary
            GetWsQtyList(partList, ws_QtyList, ws_weight);

            // Get Bar Summary
            GetWsQtyList(barList, ws_QtyList, ws_weight);

            // Get Bend Summary
            GetWsQtyList(bndList, ws_QtyList, ws_weight);
            #endregion

            #region Build Summary result
            // One row per distinct workstation, in the dictionary's enumeration order. Example:
            // part (A, 2, 1.5) plus bar (A, 3, "x") gives A, 5, 1.5.
            foreach (KeyValuePair<string, int> item in ws_QtyList)
            {
                DataRow newRow = result.NewRow();
                newRow["WS"] = item.Key;
                newRow["QTY"] = item.Value;
                newRow["WEIGHT"] = ws_weight[item.Key];

                result.Rows.Add(newRow);
            }
            #endregion

            return result;
        }

        /// <summary>
        /// Accumulates into the caller's dictionaries rather than returning new ones, which is what
        /// lets successive lists add to the same totals.
        /// </summary>
        private static void GetWsQtyList(List<Row> partList, Dictionary<string, int> ws_QtyList, Dictionary<string, double> ws_weight)
        {
            foreach (Row part in partList)
            {
                string wsName = part["ID_WS"].ToString();
                // Rows with an empty workstation are ignored entirely.
                if (!string.IsNullOrEmpty(wsName))
                {
                    // The workstation is registered before parsing, so it still appears with 0
                    // totals when neither value parses.
                    if (!ws_QtyList.ContainsKey(wsName))
                    {
                        ws_QtyList.Add(wsName, 0);
                        ws_weight.Add(wsName, 0);
                    }

                    int bundle;
                    if (int.TryParse(part["ID_BUNDLE"].ToString(), out bundle))
                    {
                        ws_QtyList[wsName] += bundle;
                    }

                    double weightCalc;
                    // The weight is parsed with the current culture's number format; unparsable
                    // text adds nothing.
                    if (double.TryParse(part["AR_PDS"].ToString(), out weightCalc))
                    {
                        ws_weight[wsName] += weightCalc;
                    }
                }
            }
        }
    }
}
