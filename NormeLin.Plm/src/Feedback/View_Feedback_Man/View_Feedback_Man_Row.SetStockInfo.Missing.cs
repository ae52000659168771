// SetStockInfo, written from its caller (085's CncManager, which hands it the first stock entry a CNC feedback consumed): it keeps the entry in the row's StockInfo, which Sp_WsActivity_AddFeedback records.
namespace NormeLin.Plm.Feedback.View_Feedback_Man
{
    public partial class View_Feedback_Man_Row
    {
        public void SetStockInfo(Jalvavel.Processes.Api.Model.Interfaces.IStockInfo stockInfo)
        {
            StockInfo = stockInfo;
        }
    }
}
