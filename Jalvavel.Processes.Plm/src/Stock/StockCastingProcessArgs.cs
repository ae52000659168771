/*
 * Holds the inputs of one stock casting run as plain fields. Only IsStockPlm has an internal
 * setter, so code outside the assembly can read it but cannot set it.
 */
using NormeLin.Plm.Enums;
using ElnoRa.Stock;

namespace Jalvavel.Processes.Plm.Stock
{
    /// <summary>
    /// Input for StockCastingProcess. BranoLiaLink is also written by the process, which clears it
    /// when the external interface cannot be used.
    /// </summary>
    public class StockCastingProcessArgs
    {
        /// <summary>
        /// Used only for the IsStockPlm enrichment query. The ALL filter takes its company from the
        /// first element of Ids instead.
        /// </summary>
        private int cpyId;
        private bool isStockPlm;
        private bool branoLiaLink;
        private ProjectAnalysisFilter filter;
        private StockKindFilter kind;
        /// <summary>
        /// With the ALL filter only the first element is read. With other filters the whole array
        /// goes to the factory.
        /// </summary>
        private int[] ids;
        private string tradIndefini;
        public int CpyId { get { return cpyId; } set { cpyId = value; } }
        public bool IsStockPlm { get { return isStockPlm; } internal set { isStockPlm = value; } }
        public bool BranoLiaLink
        {
            get { return branoLiaLink; }
            set { branoLiaLink = value; }
        }
        public ProjectAnalysisFilter Filter
        {
            get { return filter; }
            set { filter = value; }
        }

        public StockKindFilter Kind
        {
            get { return kind; }
            set { kind = value; }
        }

        public int[] Ids
        {
            get { return ids; }
            set { ids = value; }
        }

        public string TradIndefini
        {
            get { return tradIndefini; }
            set { tradIndefini = value; }
        }

    }
}
