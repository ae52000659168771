using ValvoNia.Base.Extensions;
using NormeLin.Plm.Feedback.Processing_Monitor_Man;
using NormeLin.Plm.Feedback.View_Feedback_Man;
using NormeLin.Plm.OptimizeCuttingView;
using NormeLin.Plm.Plate_Offcut;
using NormeLin.Plm.Production;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace NormeLin.Plm.Feedback
{
    [System.Diagnostics.DebuggerDisplay("MefNam={this.MefNam}, NesBon={this.NesBon}, BarIdt={this.BarIdt}, BarId={this.BarId}, PcsId={this.PcsId}, PcnId={this.PcnId}")]
    public class ProcessingPlateLabel : ProcessingEntityLabel
    {

        #region Properties (Public read-only)

        private string _nesBon;
        /// <summary>
        /// Gets the Nest Bon
        /// </summary>
        public string NesBon
        {
            get { return _nesBon; }
            private set { _nesBon = value;}
        }

        private int _barIdt;
        /// <summary>
        /// Gets the bar Idt
        /// </summary>
        public int BarIdt
        {
            get { return _barIdt; }
            private set { _barIdt = value; }
        }

        private int _barId;
        /// <summary>
        /// Gets the bar id
        /// </summary>
        public int BarId
        {
            get { return _barId; }
            private set { _barId = value; }
        }

        private int? _pcnId;
        /// <summary>
        /// Gets the pcn id
        /// </summary>
        public int PcnId
        {
            get
            {
                // An explicit id takes precedence over the row. The exception is reached only when
                // neither one is present.
                if (this._pcnId.HasValue)
                    return this._pcnId.Value;
                if (this.Row != null)
                    return this.Row.PCN_ID.ToInt32();
                throw new InvalidOperationException("Invalid construction of ProcessingPlateLabel");
            }
        }

        /// <summary>
        /// Gets the plate quantity
        /// </summary>
        public int PlateQty
        {
            get
            {
                // When a row is present, it always wins over the stored quantity, even if a
                // quantity was passed in.
                if (this.Row != null)
                    return this.Row.INPUT_QTY.ToInt32();
                return _plateQty;
            }
        }

        /// <summary>
        /// Gets the plate length
        /// </summary>
        public double? PlateLength
        {
            get
            {
                // Row-based labels take the nesting bar size from the row. Field-based labels
                // return what was passed in, which may be null.
                if (this.Row != null)
                    return this.Row.NESTING_BAR_LEN.ToDouble();
                return _plateLength;
            }
        }

        /// <summary>
        /// Gets the plate width
        /// </summary>
        public double? PlateWidth
        {
            get
            {
                if (this.Row != null)
                    return this.Row.NESTING_BAR_WDT.ToDouble();
                return _plateWidth;
            }
        }

        /// <summary>
        /// Gets the plate chu length
        /// </summary>
        public double? PlateChuLen { get { return _plateChuLen; } }

        /// <summary>
        /// Gets the plate chu width
        /// </summary>
        public double? PlateChuWdt { get { return _plateChuWdt; } }

        /// <summary>
        /// This starts as true so that labels built without a reusable flag count as scrap.
        /// </summary>
        private bool _plateRemnantScrap = true;
        /// <summary>
        /// Gets whether the plate is scrap. 
        /// == True: Yes (default for plates)
        /// == False: No (default for secondary materials, comes from ViewFeedbackManRow)
        /// </summary>
        public bool PlateRemnantScrap { get { return _plateRemnantScrap; } }

        #endregion

        #region PLATE CREATION AND GETTERS
        private int _plateQty;
        private double? _plateLength;
        private double? _plateWidth;
        private double? _plateChuLen;
        private double? _plateChuWdt;

        private ProcessingPlateLabel(string MefNam, string NesBon, int BarIdt, int BarId, int PcsId, int PcnId, string ProfileName, int plateQty = 0, double? plateLength = null, double? plateWidth = null, double? plateChuLen = null, double? plateChuWdt = null, bool plateRemnantScrap = true)
        {
            this.MefNam = MefNam;
            this._pcnId = PcnId;
            this.ProfileName = ProfileName;
            this._nesBon = NesBon;
            this._plateRemnantScrap = plateRemnantScrap;

            // Without a row, the quantity, length and width getters fall back to the fields set
            // below.
            this.Row = null;
            this.BarIdt = BarIdt;
            this._plateQty = plateQty;
            this.PcsId = PcsId;
            this.BarId = BarId;
            this._plateWidth = plateWidth;
            this._plateLength = plateLength;

            this._plateChuLen = plateChuLen;
            this._plateChuWdt = plateChuWdt;
        }

        private ProcessingPlateLabel(string MefNam, string NesBon, int BarIdt, int BarId, int PcsId, string ProfileName, View_Feedback_Man_Row row)
        {
            this.MefNam = MefNam;
            this.ProfileName = ProfileName;
            
            // Missing offcut sizes become 0 here, not null. A row-based label therefore never
            // reports a null offcut size.
            this._plateChuLen = row.NESTING_BAR_CHU_PLO_LEN.ToDouble(0);
            this._plateChuWdt = row.NESTING_BAR_CHU_PLO_WDT.ToDouble(0);
            // A missing or zero reusable flag counts as scrap. Only a nonzero value marks the
            // remnant as reusable.
            this._plateRemnantScrap = row.NESTING_BAR_CHU_PLO_REUSABLE.ToInt32(0) == 0;
            this.BarIdt = BarIdt;
            this.PcsId = PcsId;
            this.BarId = BarId;
            this.Row = row;
            this._nesBon = NesBon;
            // The pcn id is left unset so that PcnId reads PCN_ID from the row each time it is
            // called.
            this._pcnId = null;
        }

        /// <summary>
        /// Retrieves the ProcessingPlateLabel from a View_Feedback_Man_Row.
        /// Is used even for secondary materials. If so, omits it to use the getters instead, because the values are set to null.
        /// </summary>
        /// <param name="row"></param>
        /// <returns>ProcessingPlateLabel</returns>
        public static ProcessingPlateLabel GetFromViewFeedbackManRow(View_Feedback_Man_Row row)
        {
            return new ProcessingPlateLabel
                (row.MEF_NAM.ToString(), row.NESTING_NES_BON.ToString(), row.NESTING_BAR_IDT.ToInt32(0), row.NESTING_BAR_ID.ToInt32(0), row.PCS_ID.ToInt32(0), row.NESTING_PRF_NAM.ToString(), row);
        }

        /// <summary>
        /// Retrieves a ProcessingPlateLabel array, for each row of an IEnumerable of type View_Feedback_Man_Row.
        /// Is used even for secondary materials. If so, omits it to use the getters instead, because the values are set to null.
        /// </summary>
        /// <param name="rows"></param>
        /// <returns>ProcessingPlateLabel[]</returns>
        public static ProcessingPlateLabel[] GetFromViewFeedbackManRowList(IEnumerable<View_Feedback_Man_Row> rows, int mode)
        {
            List<ProcessingPlateLabel> plabels = new List<ProcessingPlateLabel>();
            foreach (View_Feedback_Man_Row frow in rows)
            {
                // Mode 1 is the only mode that splits a plate into its separate offcuts. Every
                // other mode yields exactly one label per row.
                if (mode == 1)
                {
                    // Fisrt of all check for chu plates, that have 2 offcuts
                    if (frow.NESTING_BAR_CHU_PLO_QTY.ToInt32() > 1) // first check to prevent excessive search in the dataTable
                    {
                        // This is one lookup per bar that reports several offcuts. The quantity
                        // check above keeps it from running for every row.
                        PlateOffcut_Table offcuts = PlateOffcut_Factory.GetForBarId(frow.NESTING_BAR_ID.ToInt32(), null);
                        if (offcuts != null && offcuts.Any())
                        {
                            foreach (PlateOffcut_Row offcut in offcuts) // here two offcuts are created from one chu plate
                            {
                                // Each offcut gets its own copy of the row, so the source row
                                // keeps its values and every label holds only its own offcut's
                                // size, quantity, name and reusable flag.
                                View_Feedback_Man_Row newRow = (View_Feedback_Man_Row)frow.Clone(frow.iPosInDataTable);
                                newRow.NESTING_BAR_CHU_PLO_REUSABLE = offcut.PLO_REUSABLE.ToInt32(0);
                                newRow.NESTING_BAR_CHU_PLO_LEN = offcut.PLO_LEN.ToDouble(0);
                                newRow.NESTING_BAR_CHU_PLO_WDT = offcut.PLO_WDT.ToDouble(0);
                                newRow.NESTING_BAR_CHU_PLO_QTY = offcut.PLO_QTY.ToInt32(0);
                                newRow.NESTING_BAR_CHU_PLO_NAM = offcut.PLO_NAM.ToString();
                                // The constructor reads the offcut size and reusable flag from the
                                // row copy, so these fields must be set before this call.
                                plabels.Add(GetFromViewFeedbackManRow(newRow));
                            }
                        }
                    }
                    else
                    {
                        plabels.Add(GetFromViewFeedbackManRow(frow));
                    }
                }
                else // normal workstation or operator
                {
                    plabels.Add(GetFromViewFeedbackManRow(frow));
                }
            }

            return plabels.ToArray();
        }

        /// <summary>
        /// Retrieves the ProcessingPlateLabel from a Processing_Cnc_Row.
        /// Only for regular Nesting Sectors (not for secondary materials).
        /// </summary>
        /// <param name="row"></param>
        /// <returns>ProcessingPlateLabel</returns>
        public static ProcessingPlateLabel GetFromProcessingCncRow(Processing_Cnc_Row row)
        {
            // The quantity and plate sizes are passed as 0 and null. The scrap flag keeps its
            // default of true.
            return new ProcessingPlateLabel
                (row["MEF_NAM"].ToString(), row["NES_BON"].ToString(), row["BAR_IDT"].ToInt32(0), row["BAR_ID"].ToInt32(0), row.PCS_ID.ToInt32(0), row.PCN_ID.ToInt32(0), row["PCS_CNAM"].ToString(), 0, null, null);
        }

        /// <summary>
        /// Retrieves the ProcessingPlateLabel array from a Processing_Cnc_Row List.
        /// The ProcessingPlateLabel array will have scanned the Processing_Cnc_Rows.
        /// Only for regular Nesting Sectors (not for secondary materials).
        /// </summary>
        /// <param name="rows"></param>
        /// <returns>ProcessingPlateLabel[]</returns>
        public static ProcessingPlateLabel[] GetFromProcessingCncRowList(IEnumerable<Processing_Cnc_Row> rows)
        {
            List<ProcessingPlateLabel> plabels = new List<ProcessingPlateLabel>();
            foreach (Processing_Cnc_Row prow in rows)
            {
                plabels.Add(GetFromProcessingCncRow(prow));
            }

            return plabels.ToArray();
        }

        /// <summary>
        /// Retrieves a ProcessingPlateLabel array from the last feedback of the employee at the workstation.
        /// Contains the plate chu remnant labels that have not been scanned yet.
        /// </summary>
        /// <param name="empId"></param>
        /// <param name="wsId"></param>
        /// <returns>ProcessingPlateLabel[]</returns>
        public static ProcessingPlateLabel[] GetFromLastFeedback(int empId, int wsId)
        {
            List<ProcessingPlateLabel> plabels = new List<ProcessingPlateLabel>();

            // A null or empty table yields an empty array, not null.
            DataTable dt = Processing_Monitor_Man_Factory.GetLastFeedbackForPlateRemnantLabels(empId, wsId);
            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (DataRow row in dt.Rows)
                {
                    // The offcut sizes are passed in the plate length and width slots, and the
                    // item sizes in the offcut slots. The scrap flag is true when ITEM_REUSABLE is
                    // missing or 0.
                    plabels.Add(new ProcessingPlateLabel
                        (row["MEF_NAM"].ToString(), row["NES_BON"].ToString(), row["NESTING_BAR_IDT"].ToInt32(0), -1, row["PCS_ID"].ToInt32(0), row["PCN_ID"].ToInt32(0), row["EXP_DSC"].ToString(), row["ITEM_QTY"].ToInt32(0), row["NESTING_BAR_CHU_PLO_LEN"].ToDouble(0), row["NESTING_BAR_CHU_PLO_WDT"].ToDouble(0), row["ITEM_LEN"].ToDouble(0), row["ITEM_WDT"].ToDouble(0), row["ITEM_REUSABLE"].ToInt32(0) == 0));
                }
            }

            return plabels.ToArray();
        }
        #endregion
    }
}
