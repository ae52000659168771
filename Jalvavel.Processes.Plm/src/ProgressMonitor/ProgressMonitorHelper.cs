/*
 * Turns the table rows that match a progress-monitor definition into chart data.
 * GetProgressMonitorData selects rows from the view's table using the definition's join
 * expression. It then builds one or more ProgressMonitorValues series, according to the progress
 * type, inside a ProgressMonitorData named after the definition. Scheduling, plain
 * weight/quantity, production and analysis types each read different columns and compute their
 * percentages differently. Stock types are loaded and translated once and kept in a static field
 * shared by all calls, and ProgressMonitorDisplayInfo tells the analysis types which columns to
 * sum and what colour and label to use.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.ProgressMonitor;
using ValvoNia.Base.TradCombos;
using ValvoNia.Base.Tools;
using ValvoNia.Base.Extensions;

namespace Jalvavel.Processes.Plm.ProgressMonitor
{
    public class ProgressMonitorHelper
    {
        /// <summary>
        /// Loaded only when it is still null, on the first Scheduling request, and never reassigned
        /// afterwards, so later calls reuse the same translated collection.
        /// </summary>
        static StockTypeCollection stockTypes;

        /// <summary>
        /// Returns null when the definition, its join expression or its name is null, when the
        /// filter expression makes Select throw, or when no row matches. Select runs on view.Table,
        /// so the view's own RowFilter and Sort are not applied. Any progress type not listed in
        /// the switch returns a ProgressMonitorData with no series.
        /// </summary>
        public static ValvoNia.Base.ProgressMonitor.ProgressMonitorData GetProgressMonitorData(NormeLin.SOLVEVAN_ProgressMonitorRow row, DataView view, ProgressType progressType, bool superpose, UnitConverter converter, ProgressMonitorDisplayInfo displayInfo = null)
        {
            if (row == null || row.JoinExpression == null || row.Name == null)
                return null;
            DataRow[] rows = null;
            try
            {
                // When an IsHeader column exists, header rows sort first. The production branch
                // depends on this, because it stops unless the first row it reads is a header.
                if (view.Table.Columns.Contains("IsHeader"))
                    rows = view.Table.Select(row.JoinExpression, "IsHeader DESC");
                else
                    rows = view.Table.Select(row.JoinExpression);
            }
            catch
            {
                return null;
            }
            if (rows.Length == 0)
                return null;
            ValvoNia.Base.ProgressMonitor.ProgressMonitorData pmData = new ValvoNia.Base.ProgressMonitor.ProgressMonitorData(row.Name.ToString());
            switch (progressType)
            {
                case ProgressType.Scheduling:
                    if (stockTypes == null)
                    {
                        stockTypes = StockTypeCollection.GetAll();
                        stockTypes.DoTrad();
                    }
                    ValvoNia.Base.ProgressMonitor.ProgressMonitorValues schedVal = null;
                    foreach (DataRow dr in rows)
                    {
                        // Scheduling builds one series whose label uses only the first row's Qty.
                        // Each row adds a segment coloured by its stock type, for example Qty 40
                        // and QtyScheduled 10 give 25.
                        int qty = dr["Qty"].ToInt32(0);
                        int qtyScheduled = dr["QtyScheduled"].ToInt32(0);

                        if (schedVal == null)
                            schedVal = new ValvoNia.Base.ProgressMonitor.ProgressMonitorValues(string.Format("{0}/{1}", ValvoNia.Base.Traduction.TradWord("Quantité"), qty.ToString()));
                        
                        // A missing StockType reads as -1 before the lookup.
                        StockType st = stockTypes.GetByItem(dr["StockType"].ToInt32(-1));
                        schedVal.Values.Add(new ValvoNia.Base.ProgressMonitor.ProgressMonitorValue(st.Color.ToArgb(), (float)((double)qtyScheduled / qty * 100), st.TradText));
                    }
                    if (schedVal != null)
                        pmData.AddValues(schedVal);
                    break;
                case ProgressType.Weight:
                case ProgressType.Quantity:
                case ProgressType.QuantityWeight:
                    // QuantityWeight builds both series, the weight series first and then the
                    // quantity series.
                    if (progressType == ProgressType.Weight || progressType == ProgressType.QuantityWeight)
                    {
                        ValvoNia.Base.ProgressMonitor.ProgressMonitorValues weightValues = null;
                        foreach (DataRow dr in rows)
                        {
                            double weight = dr["Weight"].ToDouble(0);
                            double qtyWeight = dr["QtyWeight"].ToDouble(0);
                            int itemNodeId = dr["ItemNodeId"].ToInt32(0);
                            string itemNodeDesc = dr["Reference"].ToString();
                            if (weightValues == null)
                            {
                                // The label shows the first row's weight after unit conversion.
                                // Only this weight series takes the superpose argument.
                                weightValues = new ValvoNia.Base.ProgressMonitor.ProgressMonitorValues(string.Format("{0} {1} {2}", ValvoNia.Base.Traduction.TradWord("Poids"), converter.SetVal(weight), converter.sLibUnit()));
                                weightValues.Superpose = superpose;
                            }
                            // Percentage of weight done, for example QtyWeight 250 of Weight 1000
                            // gives 25.
                            weightValues.Values.Add(new ValvoNia.Base.ProgressMonitor.ProgressMonitorValue(itemNodeId, (float)(qtyWeight / weight * 100), itemNodeDesc));
                        }
                        if (weightValues != null)
                            pmData.AddValues(weightValues);
                    }

                    if (progressType == ProgressType.Quantity || progressType == ProgressType.QuantityWeight)
                    {
                        ValvoNia.Base.ProgressMonitor.ProgressMonitorValues qtyValues = null;
                        foreach (DataRow dr in rows)
                        {
                            int qty = dr["Qty"].ToInt32(0);
                            int qtyExec = dr["ExecQty"].ToInt32(0);
                            int itemNodeId = dr["ItemNodeId"].ToInt32(0); ;
                            string itemNodeDesc = dr["Reference"].ToString();
                            if (qtyValues == null)
                            {
                                qtyValues = new ValvoNia.Base.ProgressMonitor.ProgressMonitorValues(string.Format("{0}/{1}", ValvoNia.Base.Traduction.TradWord("Quantité"), qty.ToString()));
                            }
                            // Percentage of quantity executed, for example ExecQty 15 of Qty 60
                            // gives 25.
                            qtyValues.Values.Add(new ValvoNia.Base.ProgressMonitor.ProgressMonitorValue(itemNodeId, (float)((double)qtyExec / qty * 100), itemNodeDesc));
                        }
                        if (qtyValues != null)
                            pmData.AddValues(qtyValues);
                    }
                    break;
                case ProgressType.ProductionWeight:
                case ProgressType.ProductionQuantity:
                case ProgressType.ProductionQuantityWeight:
                    {
                        ProgressMonitorValues weightValues = null;
                        ProgressMonitorValues qtyValues = null;
                        int qtyReference = 0;
                        double timeReference = 0;
                        DateTime now = DateTime.Now;
                        System.Drawing.Color waitingColor = System.Drawing.Color.Red;
                        int basecolor = waitingColor.ToArgb();
                        int waitingColorint = basecolor;
                        foreach (DataRow dr in rows)
                        {
                            // If the first row is not a header, where IsHeader is missing or not
                            // 1, the loop stops before anything is built and pmData stays empty.
                            // This test checks only the quantity series, which the
                            // ProductionWeight type never creates, so in that mode the loop stops
                            // at the first non-header row.
                            if (qtyValues == null && dr["IsHeader"].ToInt32(0) != 1)
                                break;
                            string itemNodeDesc = dr["Reference"].ToString();
                            bool waiting = false;
                            // A start date earlier than now marks the row as waiting, which draws
                            // it red unless its percentage reaches 100. The month name, formatted
                            // with the current culture, is added to the label.
                            if (dr.Table.Columns.Contains("Start") && dr["Start"] != DBNull.Value)
                            {
                                itemNodeDesc = itemNodeDesc.Trim();
                                DateTime start = dr["Start"].ToDateTime(true);
                                if (start < now)
                                        waiting = true;
                                itemNodeDesc += " (" + start.ToString("MMMM") + ")";
                            }

                            if (progressType == ProgressType.ProductionQuantityWeight || progressType == ProgressType.ProductionQuantity)
                            {
                                int totqty = 0;
                                int qty = -1;
                                // The total quantity is TotQucExecQty when it is zero or more, and
                                // the definition's MaxQty otherwise. It is read again for each
                                // row, so each row can have its own total.
                                if (dr["TotQucExecQty"].ToInt32(-1) < 0)
                                    totqty = row.MaxQty;
                                else
                                    totqty = dr["TotQucExecQty"].ToInt32(-1);
                                // A QtyOriginal value, when the column exists and is not null,
                                // replaces the displayed quantity that would otherwise be derived
                                // from the percentage.
                                if (view.Table.Columns.IndexOf("QtyOriginal") >= 0 && dr["QtyOriginal"] != DBNull.Value)
                                    qty = dr["QtyOriginal"].ToInt32(0);
                                float val = 0;
                                if (qtyValues == null)
                                {
                                    // The header row sets the reference quantity. For example,
                                    // OriginalQty 30 with a total of 120 gives 25, and the derived
                                    // quantity is Floor(Round(0.25 × 120, 3)) = 30, where rounding
                                    // first stops values like 29.9999 from flooring to 29.
                                    qtyReference = dr["OriginalQty"].ToInt32(0);
                                    val = (float)qtyReference / (float)totqty * 100f;

                                    if (val >= 100)
                                        waiting = false;
                                    if (qty == -1)
                                        qty = (int)System.Math.Floor(System.Math.Round((val / 100) * (double)totqty, 3));

                                    ValvoNia.Base.ProgressMonitor.ProgressMonitorPercentValue percentValue = new ProgressMonitorPercentValue(val, qty.ToString());
                                    qtyValues = new ValvoNia.Base.ProgressMonitor.ProgressMonitorValues(String.Format("{0}/{1}", ValvoNia.Base.Traduction.TradWord("Quantité"), totqty.ToString()),
                                        percentValue, waiting ? waitingColorint : dr["TradItemNodeStatusColor"].ToInt32(0), itemNodeDesc);
                                    qtyValues.Superpose = true;
                                    // The series is added to pmData as soon as it is created. In
                                    // the combined production type the quantity series therefore
                                    // comes before the weight series, which is the opposite of the
                                    // plain QuantityWeight order.
                                    pmData.AddValues(qtyValues);
                                }
                                else
                                {

                                    // Later rows are scaled by the header's share. For example, a
                                    // reference of 30, a total of 120, QtyUnitePercent 10 and
                                    // OriginalQty 20 give 0.25 × 0.5 × 100 = 12.5. QtyUnitePercent
                                    // is read as an integer.
                                    float cur = dr["QtyUnitePercent"].ToInt32(0);
                                    val = (float)qtyReference / (float)totqty * (cur / (float)dr["OriginalQty"].ToInt32(0)) * 100f;

                                    if (val >= 100)
                                        waiting = false;
                                    if (qty == -1)
                                        qty = (int)System.Math.Floor(System.Math.Round((val / 100) * (double)totqty, 3));

                                    ValvoNia.Base.ProgressMonitor.ProgressMonitorPercentValue percentValue = new ProgressMonitorPercentValue(val, qty.ToString());
                                    qtyValues.Values.Add(new ValvoNia.Base.ProgressMonitor.ProgressMonitorValue(waiting ? waitingColorint : dr["TradItemNodeStatusColor"].ToInt32(0), percentValue, itemNodeDesc));
                                }
                            }
                            if (progressType == ProgressType.ProductionQuantityWeight || progressType == ProgressType.ProductionWeight)
                            {
                                double weight = dr["Weight"].ToDouble(0);
                                double qtyWeight = -1;
                                if (view.Table.Columns.IndexOf("QtyWeightOriginal") >= 0 && dr["QtyWeightOriginal"] != DBNull.Value)
                                    qtyWeight = dr["QtyWeightOriginal"].ToDouble(0);
                                float val = 0;
                                if (weightValues == null)
                                {
                                    // The header row sets the weight reference from QtyWeightExec.
                                    // For example, 500 of Weight 2000 gives 25, and the fallback
                                    // displayed weight is 0.25 × 2000 = 500 before conversion.
                                    timeReference = dr["QtyWeightExec"].ToDouble(0);
                                    val = (float)timeReference / (float)weight * 100;

                                    if (val >= 100)
                                        waiting = false;
                                    if (qtyWeight == -1)
                                        qtyWeight = val / 100d * weight;

                                    ValvoNia.Base.ProgressMonitor.ProgressMonitorPercentValue percentValue = new ProgressMonitorPercentValue(val, converter.SetVal(qtyWeight).ToString());
                                    weightValues = new ValvoNia.Base.ProgressMonitor.ProgressMonitorValues(string.Format("{0} {1} {2}", ValvoNia.Base.Traduction.TradWord("Poids"), converter.SetVal(weight), converter.sLibUnit()), percentValue,
                                        waiting ? waitingColorint : dr["TradItemNodeStatusColor"].ToInt32(0), itemNodeDesc);
                                    weightValues.Superpose = true;
                                    pmData.AddValues(weightValues);
                                }
                                else
                                {

                                    float curWei = (float)dr["QtyWeight"].ToDouble(0);
                                    // Later rows are scaled like the quantity rows: the header
                                    // reference divided by this row's Weight, times QtyWeight over
                                    // this row's QtyWeightExec. For example, a reference of 500,
                                    // Weight 2000, QtyWeight 100 and QtyWeightExec 400 give 6.25.
                                    val = (float)timeReference / (float)weight * (curWei / (float)dr["QtyWeightExec"].ToDouble(0)) * 100f;
                                    if (val >= 100)
                                        waiting = false;
                                    if (qtyWeight == -1)
                                        qtyWeight = val / 100d * weight;
                                    ValvoNia.Base.ProgressMonitor.ProgressMonitorPercentValue percentValue = new ProgressMonitorPercentValue(val, converter.SetVal(qtyWeight).ToString());
                                    weightValues.Values.Add(new ValvoNia.Base.ProgressMonitor.ProgressMonitorValue(waiting ? waitingColorint : dr["TradItemNodeStatusColor"].ToInt32(0), percentValue, itemNodeDesc));
                                }

                            }

                        }
                        break;
                    }
                case ProgressType.AnalysisWeight:
                case ProgressType.AnalysisTime:
                case ProgressType.AnalysisQuantity:
                    // The analysis types add nothing without displayInfo, so a null displayInfo
                    // returns an empty pmData.
                    ProgressMonitorValues analysisVal = null;

                    foreach (DataRow dr in rows)
                    {
                        double analysisMax = 0d;
                        double analysisAcquired = 0d;
                        System.Drawing.Color c = System.Drawing.Color.White;
                        int color = c.ToArgb();
                        string refName = string.Empty;
                        if (displayInfo != null)
                        {
                            foreach (string maxColumnName in displayInfo.MaxColumnNames)
                            {
                                // Each column is rounded to two decimals before summing, so the
                                // total can differ slightly from rounding the sum once.
                                analysisMax += ValvoNia.Base.Tools.Math.Round(dr[maxColumnName].ToDouble(0), 2, false);
                            }
                            foreach (string valueColumnName in displayInfo.ValueColumnNames)
                            {
                                analysisAcquired += ValvoNia.Base.Tools.Math.Round(dr[valueColumnName].ToDouble(0), 2, false);
                            }
                            c = displayInfo.Color;
                            color = c.ToArgb();
                            refName = displayInfo.Name;
                            if (analysisVal == null)
                            {
                                // The series label uses the maximum from the first row only.
                                analysisVal = new ValvoNia.Base.ProgressMonitor.ProgressMonitorValues(String.Format("{0}/{1}", ValvoNia.Base.Traduction.TradWord(progressType.GetTradEnumKeyWord()), analysisMax.ToString()));
                            }
                            string floatValue = analysisAcquired.ToString();
                            if (progressType == ProgressType.AnalysisWeight)
                                floatValue = String.Format("{0} {1}", converter.SetVal(analysisAcquired), converter.sLibUnit());
                            // A maximum of zero or less is replaced by 1 to avoid division by
                            // zero. For example, 20 acquired of 80 gives 25, and 20 acquired with
                            // no maximum gives 2000.
                            ProgressMonitorPercentValue percentValue = new ProgressMonitorPercentValue((float)((analysisAcquired / (analysisMax > 0 ? analysisMax : 1)) * 100), floatValue);
                            // Every segment uses the same colour and name from displayInfo, so
                            // rows differ only by their values.
                            analysisVal.Values.Add(new ValvoNia.Base.ProgressMonitor.ProgressMonitorValue(color, percentValue, refName));
                        }
                    }
                    if (analysisVal != null)
                        pmData.AddValues(analysisVal);
                    break;
            }

            return pmData;
        }
    }

    /// <summary>
    /// Holds the settings the analysis progress types need: which columns are summed for the
    /// maximum and for the acquired value, plus the segment colour and label.
    /// </summary>
    public class ProgressMonitorDisplayInfo
    {
        public List<string> MaxColumnNames { get; set; }

        public List<string> ValueColumnNames { get; set; }

        public Color Color { get; set; }

        public string Name { get; set; }

        public ProgressMonitorDisplayInfo()
        {
            // Both lists start empty so the summing loops run without null checks. Empty lists
            // give a maximum of 0, which is then divided as 1.
            this.ValueColumnNames = new List<string>();
            this.MaxColumnNames = new List<string>();
        }
    }
}
