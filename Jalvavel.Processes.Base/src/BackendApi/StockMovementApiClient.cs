namespace Jalvavel.Processes.Base.BackendApi
{
    #pragma warning disable

    [System.CodeDom.Compiler.GeneratedCode("NSwag", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public partial class StockMovementApiClient : BackendApiClientBase
    {
        public async System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Stock.StockMovementDto>> GetStockMovementsAsync(ZalneBex.Stock.StockMovementFilterDto stockMovementFilterDto)
        {
            return await GetStockMovementsAsync(stockMovementFilterDto, System.Threading.CancellationToken.None);
        }


        public async System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Stock.StockMovementDto>> SaveStockInputAsync(string transactionToken, ZalneBex.Stock.StockMovementDto stockInput)
        {
            return await SaveStockInputAsync(transactionToken, stockInput, System.Threading.CancellationToken.None);
        }

        public async System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Stock.StockMovementDto>> SaveStockOutputAsync(ZalneBex.Stock.StockMovementDto stockOutput)
        {
            return await SaveStockOutputAsync(stockOutput, System.Threading.CancellationToken.None);
        }

        public async System.Threading.Tasks.Task<ZalneBex.Stock.AutoStockOutputResponseDto> RunAutoStockOutputAsync(int? companyId)
        {
            return await RunAutoStockOutputAsync(companyId, System.Threading.CancellationToken.None);
        }

        public async System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Stock.AutoStockOutputResultDto>> GetAllAutoStockOutputsAsync(System.Collections.Generic.IEnumerable<ZalneBex.Feedback.FeedbackBarStockDto> feedbackBarStockList)
        {
            return await GetAllAutoStockOutputsAsync(feedbackBarStockList, System.Threading.CancellationToken.None);
        }
    }

    #pragma warning restore
}
