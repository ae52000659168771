// A routine of another version's stock view that 053's plate nesting manager queues after an offcut's stock
// quantity changes: it refills the view with the offcut stock in relation with a stock; its query is in no part.
using System;

namespace NormeLin.Plm.StockView
{
    public partial class StockViewTable
    {
        public void FillByStockOffcutInrel(int qpId, object stockInrel) => throw new NotImplementedException("StockViewTable.FillByStockOffcutInrel: its query is in no part");
    }
}
