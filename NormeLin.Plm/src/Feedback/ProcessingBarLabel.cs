/*
 * Describes one bar for remnant labels. It can be built from three sources. A
 * View_Feedback_Man_Row is kept as Row, and the quantity and length properties read it live. A
 * Processing_Cnc_Row supplies only the identity fields. A DataTable from
 * Processing_Monitor_Man_Factory.GetLastFeedbackForRemnantLabels has its values copied into the
 * private fields. Every property except PcnId prefers Row when it is set and falls back to the
 * fields otherwise. IsBarRemnantScrap combines BarCtl, BarChu and BarRibMax to decide whether the
 * bar counts as scrap.
 */
using System.Collections.Generic;
using System.Data;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Feedback.Processing_Monitor_Man;
using NormeLin.Plm.Feedback.View_Feedback_Man;
using NormeLin.Plm.OptimizeCuttingView;
using NormeLin.Plm.Production;

namespace NormeLin.Plm.Feedback {

    [System.Diagnostics.DebuggerDisplay("MefNam={this.MefNam}, NesBon={this.NesBon}, BarIdt={this.BarIdt}, BarId={this.BarId}, PcsId={this.PcsId}, PcnId={this.PcnId}")]
    public class ProcessingBarLabel : ProcessingEntityLabel {
        #region MEMBERS  
        /// <summary>
        /// Set only by the row-less constructor. It stays null when a Row is given, so PcnId then
        /// reads Row.PCN_ID.
        /// </summary>
        private int? pcnid;
        private int barQty;
        private double? barLength;
        private double? barChu;
        private double? barRibMax;
        private int barCtl;
        #endregion

        #region PROPERTIES

        public string NesBon { get; private set; }
        public int BarIdt { get; private set; }
        public int BarId { get; private set; }

        /// <summary>
        /// Unlike the other properties, the stored value is checked before Row. Labels from
        /// GetFromLastFeedback return -1 here. The exception is reached only when neither a stored
        /// id nor a Row exists.
        /// </summary>
        public int PcnId {
            get {
                if (this.pcnid.HasValue)
                    return this.pcnid.Value;
                else if (Row != null) 
                    return Row.PCN_ID.ToInt32(0);
                else
                    throw new System.InvalidOperationException("PcnId not initialized.");
            }
        }
        /// <summary>
        /// With a Row, the value comes from INPUT_QTY with 0 as the ToInt32 fallback, and the
        /// barQty field is ignored. Without a Row, the constructor value is returned, which
        /// defaults to 0.
        /// </summary>
        public int BarQty {
            get {
                if (Row != null) 
                    return Row.INPUT_QTY.ToInt32(0);
                else
                    return this.barQty;
            }
        }
        /// <summary>
        /// Row takes precedence. Without a Row, the value is whatever the constructor received,
        /// null by default, as for labels built from a Processing_Cnc_Row.
        /// </summary>
        public double? BarLength {
            get {
                if (Row != null) 
                    return Row.INPUT_BAR_LEN.ToDouble(0.0);
                else
                    return this.barLength;
            }
        }
        public double? BarChu {
            get {
                if (Row != null) 
                    return Row.INPUT_BAR_CHU.ToDouble(0.0);
                else
                    return this.barChu; 
            }
        }
        public double? BarRibMax {
            get {
                if (Row != null) 
                    return Row.NESTING_BAR_RIB_MAX.ToDouble(0.0);
                else 
                    return this.barRibMax; 
            }
        }
        /// <summary>
        /// Without a Row, this defaults to 0, so only an explicit control value of 1 forces the
        /// scrap comparison in IsBarRemnantScrap.
        /// </summary>
        public int BarCtl {
            get {
                if (Row != null) 
                    return Row.NESTING_BAR_CTL.ToInt32(0);
                else
                    return this.barCtl;
            }
        }
        #endregion

        #region CONSTRUCTORS

        /// <summary>
        /// Initializes a new ProcessingBarLabel WITHOUT a Row.
        /// </summary>
        private ProcessingBarLabel(
            string mefNam, string nesBon, int barIdt, int barId, int pcsId, int pcnId, string profileName,
            int barQty = 0, double? barLength = null, double? barChu = null, double? barRibMax = null, int barCtl = 0
        ) {
            this.MefNam = mefNam;
            this.NesBon = nesBon;
            this.BarIdt = barIdt;
            this.BarId = barId;
            this.pcnid = pcnId;
            this.ProfileName = profileName;
            this.PcsId = pcsId;
            this.barQty = barQty;
            this.barLength = barLength;
            this.barChu = barChu;
            this.barRibMax = barRibMax;
            this.barCtl = barCtl;
            Row = null;
        }

        /// <summary>
        /// Initializes a ProcessingBarLabel WITH a Row.
        /// </summary>
        private ProcessingBarLabel(
            string mefNam, string nesBon, int barIdt, int barId, int pcsId, string profileName,
            View_Feedback_Man_Row row
        ) {
            this.MefNam = mefNam;
            this.NesBon = nesBon;
            this.BarIdt = barIdt;
            this.pcnid = null;
            this.BarId = barId;
            this.ProfileName = profileName;
            this.PcsId = pcsId;
            Row = row;
        }

        #endregion

        #region METHODS

        /// <summary>
        /// The comparison runs when BarCtl is 1, or when BarRibMax is positive and BarChu is
        /// non-negative. Otherwise the result is false. For example, RibMax 50 and Chu 30 gives 30
        /// &lt;= 50, so true. Chu 80 gives false. RibMax 0 with BarCtl 0 skips the test and returns
        /// false.
        /// </summary>
        public bool IsBarRemnantScrap() {
            bool res = false;
            if (BarCtl == 1 || (BarRibMax != null && BarRibMax > 0 && BarChu != null && BarChu >= 0)) {
                res = BarChu.Value <= BarRibMax.Value;
            }
            return res;
        }

        public void SetQuantity(int quantity) {
            this.Quantity = quantity;
        }

        #endregion

        #region STATIC METHODS

        /// <summary>
        /// Identity values are copied once from the row, but the row itself is also kept. BarQty,
        /// BarLength and the other measures therefore reflect later changes to that row.
        /// </summary>
        public static ProcessingBarLabel GetFromViewFeedbackManRow(View_Feedback_Man_Row row) {
            return new ProcessingBarLabel(
                row.MEF_NAM.ToString(),
                row.NESTING_NES_BON.ToString(),
                row.NESTING_BAR_IDT.ToInt32(0),
                row.NESTING_BAR_ID.ToInt32(0),
                row.PCS_ID.ToInt32(0),
                row.NESTING_PRF_NAM.ToString(),
                row
            );
        }

        /// <summary>
        /// Output order follows the input sequence, and an empty sequence gives an empty array.
        /// </summary>
        public static ProcessingBarLabel[] GetFromViewFeedbackManRowList(IEnumerable<View_Feedback_Man_Row> rows) {
            List<ProcessingBarLabel> list = new List<ProcessingBarLabel>();
            foreach(View_Feedback_Man_Row row in rows)
                list.Add(ProcessingBarLabel.GetFromViewFeedbackManRow(row));
            return list.ToArray();
        }

        /// <summary>
        /// Columns are read by the name constants of Feedback_Block_Man and Remnant_Label, and no
        /// Row is kept. BarQty and BarCtl are therefore 0 and the lengths are null, so
        /// IsBarRemnantScrap returns false for these labels.
        /// </summary>
        public static ProcessingBarLabel GetFromProcessingCncRow(Processing_Cnc_Row row) {
            return new ProcessingBarLabel(
                row[Feedback_Block_Man.MEF_NAM].ToString(),
                row[Remnant_Label.NES_BON].ToString(),
                row[Remnant_Label.BAR_IDT].ToInt32(0),
                row[Remnant_Label.BAR_ID].ToInt32(0),
                row.PCS_ID.ToInt32(0),
                row.PCN_ID.ToInt32(0),
                row[Remnant_Label.PRF_NAM].ToString()
            );
        }

        public static ProcessingBarLabel[] GetFromProcessingCncRowList(IEnumerable<Processing_Cnc_Row> rows) {
            List<ProcessingBarLabel> list = new List<ProcessingBarLabel>();
            foreach (Processing_Cnc_Row row in rows) 
                list.Add(ProcessingBarLabel.GetFromProcessingCncRow(row));
            return list.ToArray();
        }

        /// <summary>
        /// A null or empty result table yields an empty array. Each row's measures are copied into
        /// fields at construction, so later changes to the DataTable are not seen. PcnId is fixed
        /// at -1 because the query result supplies none.
        /// </summary>
        public static ProcessingBarLabel[] GetFromLastFeedback(int empId, int wsId) {
            List<ProcessingBarLabel> list = new List<ProcessingBarLabel>();
            DataTable labelData = Processing_Monitor_Man_Factory.GetLastFeedbackForRemnantLabels(empId, wsId);
            if(labelData != null && labelData.Rows.Count > 0) {
                foreach(DataRow row in labelData.Rows) {
                    list.Add(new ProcessingBarLabel(
                        row["MEF_NAM"].ToString(),
                        row["NESTING_NES_BON"].ToString(),
                        row["NESTING_BAR_IDT"].ToInt32(0),
                        row["NESTING_BAR_ID"].ToInt32(0),
                        row["PCS_ID"].ToInt32(0),
                        -1,
                        row["NESTING_PRF_NAM"].ToString(),
                        row["INPUT_QTY"].ToInt32(0),
                        row["INPUT_BAR_LEN"].ToDouble(0),
                        row["INPUT_BAR_CHU"].ToDouble(0),
                        row["NESTING_BAR_RIB_MAX"].ToDouble(0),
                        row["NESTING_BAR_CTL"].ToInt32(0)
                    ));
                }
            }
            return list.ToArray();
        }
        #endregion
    }
}
