/*
 * Wraps one processing label of bar, plate or part kind, together with its stock info, label
 * entities, a remain flag and a quantity. The kind is never stored: ProcessingTypeLabel works it
 * out from which label field is non-null. ProcessingLabel, PcsId and the debugger text all branch
 * on that answer. Each constructor fills one label field, and quantity starts at 1 and changes
 * only through UpdateQuantity.
 */
using System;
using NormeLin.Plm.Feedback;
using Jalvavel.Edition;
using Jalvavel.Processes.Api.Model;

namespace Jalvavel.Processes.Plm
{
    /// <summary>
    /// The debugger shows the private DebuggerDisplay string below, and nq drops its surrounding
    /// quotes.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("{DebuggerDisplay, nq}")]
    public class LabelResult
    {

        private ProcessingBarLabel processingBarLabel;
        private ProcessingPlateLabel processingPlateLabel;
        private ProcessingPartLabel processingPartLabel;
        private PcsStockInfo stockInfo;
        private LabelEntityList labelEntityList;
        private bool remainLabel;
        /// <summary>
        /// Starts at 1, so a result that never goes through UpdateQuantity counts as one label.
        /// </summary>
        private int quantity = 1;

        public ProcessingBarLabel ProcessingBarLabel => processingBarLabel;

        public ProcessingPlateLabel ProcessingPlateLabel => processingPlateLabel;

        public ProcessingPartLabel ProcessingPartLabel => processingPartLabel;

        /// <summary>
        /// The casts give both branches of each conditional the common type ProcessingEntityLabel.
        /// </summary>
        public ProcessingEntityLabel ProcessingLabel => ProcessingTypeLabel() == "BAR" ? (ProcessingEntityLabel)processingBarLabel : (ProcessingTypeLabel() == "PLATE" ? (ProcessingEntityLabel)processingPlateLabel : processingPartLabel);

        public PcsStockInfo StockInfo => stockInfo;

        public LabelEntityList LabelEntityList => labelEntityList;

        public bool RemainLabel => remainLabel;

        public int Quantity => quantity;

        /// <summary>
        /// Reads the PcsId of whichever label field matches the kind, calling ProcessingTypeLabel
        /// once or twice per read.
        /// </summary>
        public int PcsId => (ProcessingTypeLabel() == "BAR") ? processingBarLabel.PcsId : (ProcessingTypeLabel() == "PLATE" ? processingPlateLabel.PcsId : processingPartLabel.PcsId);

        private string DebuggerDisplay
        {
            get
            {
                // For a remain result with the default quantity and PcsId 42 this gives "Remain =
                // True, Quantity = 1, PcsId = 42", to which a kind-specific prefix may be added.
                string debug = string.Format("Remain = {0}, Quantity = {1}, PcsId = {2}", RemainLabel, Quantity, PcsId);
                if (ProcessingTypeLabel() == "BAR")
                {
                    // Only bar results carry a bar label; plate results show the common text only.
                    debug = string.Format("Bar = {0}; Barit = {1}; ", ProcessingBarLabel.BarId, ProcessingBarLabel.BarIdt) + debug;
                }
                else if (ProcessingTypeLabel() == "PART")
                {
                    debug = "Com = " + ProcessingPartLabel.ComName + "; Dwg = " + ProcessingPartLabel.DwgName + "; Ass = " + ProcessingPartLabel.AssName + "; Pce = " + ProcessingPartLabel.PceName + "; " + debug;
                }
                return debug;
            }
        }



        #region Ctor

        public LabelResult(ProcessingBarLabel processingBarLabel, PcsStockInfo stockInfo, LabelEntityList labelEntityList, bool remainLabel)
        {
            this.processingBarLabel = processingBarLabel;
            this.stockInfo = stockInfo;
            this.labelEntityList = labelEntityList;
            this.remainLabel = remainLabel;
        }

        public LabelResult(ProcessingPlateLabel processingPlateLabel, PcsStockInfo stockInfo, LabelEntityList labelEntityList, bool remainLabel)
        {
            this.processingPlateLabel = processingPlateLabel;
            this.stockInfo = stockInfo;
            this.labelEntityList = labelEntityList;
            this.remainLabel = remainLabel;
        }

        /// <summary>
        /// Part results take no stock info and no remain flag, so StockInfo stays null and
        /// RemainLabel stays false.
        /// </summary>
        public LabelResult(ProcessingPartLabel processingPartLabel, LabelEntityList labelEntityList)
        {
            this.processingPartLabel = processingPartLabel;
            this.labelEntityList = labelEntityList;
        }
        #endregion

        public string ProcessingTypeLabel()
        {
            // The guard fires only when all three labels are set. With two set, the bar label wins
            // over the plate label, and with none set the result is PART.
            if (processingBarLabel != null && processingPlateLabel != null && processingPartLabel != null)
            {
                throw new InvalidOperationException("Unknow label type");
            }

            return (processingBarLabel != null) ? "BAR" : (processingPlateLabel != null) ? "PLATE" : "PART";
        }

        public void UpdateQuantity(int quantity)
        {
            // Zero and negative quantities are rejected, so Quantity is always at least 1.
            if (quantity <= 0)
            {
                throw new ArgumentOutOfRangeException("Invalid quantity -> quantity must be greater than 0");
            }

            this.quantity = quantity;
        }

    }



}
