// Written from its caller (the user interface's nesting request builder): the stock plate a stock sheet was made for.
using Wpm.Implement.Manager;

namespace Jalvavel.SolrozoCam.Wrapper.V410.R1.Implementation
{
    public partial class SolrozoCamStockManager
    {
        /// <summary>
        /// The id of the stock plate a stock sheet stands for: the external id GetSolrozoCamStockPlateRefList finds the sheet by.
        /// </summary>
        internal int GetGuidFromEntity(IEntity stockEntity)
        {
            return stockEntity.GetFieldValueAsInt(EXTERNAL_ID);
        }
    }
}
