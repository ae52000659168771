/*
 * Holds the casting table a StockCastingProcess run produces. OnRun first assigns an empty table,
 * then replaces it with what the chosen loading path returns.
 */
using NormeLin.Plm.Analysis.Casting;

namespace Jalvavel.Processes.Plm.Stock
{
    public class StockCastingProcessResult
    {
        #region Variables

        private Casting_Table castingTable;

        #endregion

        #region Proprietes

        public Casting_Table CastingTable
        {
            get { return castingTable; }
            set { castingTable = value; }
        }
        #endregion
    }
}
