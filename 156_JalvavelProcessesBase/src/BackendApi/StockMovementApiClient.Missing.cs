using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using ZalneBex.Feedback;
using ZalneBex.Stock;

namespace Jalvavel.Processes.Base.BackendApi
{
    // The NSwag-generated body of this client did not come with the commit: its constructor keeps the
    // HttpClient as the other generated clients do, and the calls its callers make throw.
    public partial class StockMovementApiClient
    {
        private HttpClient _httpClient;

        public StockMovementApiClient(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }

        public Task<IEnumerable<StockMovementDto>> GetStockMovementsAsync(StockMovementFilterDto stockMovementFilterDto, CancellationToken cancellationToken)
        {
            throw new NotSupportedException("StockMovementApiClient.GetStockMovementsAsync: its body did not come with the commit");
        }

        public Task<IEnumerable<StockMovementDto>> SaveStockInputAsync(string transactionToken, StockMovementDto stockInput, CancellationToken cancellationToken)
        {
            throw new NotSupportedException("StockMovementApiClient.SaveStockInputAsync: its body did not come with the commit");
        }

        public Task<IEnumerable<StockMovementDto>> SaveStockOutputAsync(StockMovementDto stockOutput, CancellationToken cancellationToken)
        {
            throw new NotSupportedException("StockMovementApiClient.SaveStockOutputAsync: its body did not come with the commit");
        }

        public Task<AutoStockOutputResponseDto> RunAutoStockOutputAsync(int? companyId, CancellationToken cancellationToken)
        {
            throw new NotSupportedException("StockMovementApiClient.RunAutoStockOutputAsync: its body did not come with the commit");
        }

        public Task<IEnumerable<AutoStockOutputResultDto>> GetAllAutoStockOutputsAsync(IEnumerable<FeedbackBarStockDto> feedbackBarStockList, CancellationToken cancellationToken)
        {
            throw new NotSupportedException("StockMovementApiClient.GetAllAutoStockOutputsAsync: its body did not come with the commit");
        }

        public IEnumerable<StockMovementDto> GetStockMovements(StockMovementFilterDto stockMovementFilterDto)
        {
            throw new NotSupportedException("StockMovementApiClient.GetStockMovements: its body did not come with the commit");
        }

        public IEnumerable<StockMovementDto> GetStockMovementsPMP(IEnumerable<StockMovementDto> stockMovementList)
        {
            throw new NotSupportedException("StockMovementApiClient.GetStockMovementsPMP: its body did not come with the commit");
        }

        public IEnumerable<StockMovementProjectDto> GetStockMovementProjects(int idStockMovement)
        {
            throw new NotSupportedException("StockMovementApiClient.GetStockMovementProjects: its body did not come with the commit");
        }

        public bool SaveInternalMovements(IEnumerable<StockInternalMovementDto> internalMovements)
        {
            throw new NotSupportedException("StockMovementApiClient.SaveInternalMovements: its body did not come with the commit");
        }

        public TrackingBarcodeInfoDto GetStockMovementBarcodeInfos(StockMovementBarcodeArgsDto stockMovementBarcodeArgs)
        {
            throw new NotSupportedException("StockMovementApiClient.GetStockMovementBarcodeInfos: its body did not come with the commit");
        }

        public bool DeleteStockMovementsById(int companyId, IEnumerable<int> stockMovementIds)
        {
            throw new NotSupportedException("StockMovementApiClient.DeleteStockMovementsById: its body did not come with the commit");
        }

        public IEnumerable<StockMovementDto> SaveStockInput(string transactionToken, StockMovementDto stockInput)
        {
            throw new NotSupportedException("StockMovementApiClient.SaveStockInput: its body did not come with the commit");
        }

        public IEnumerable<StockMovementDto> SaveStockOutput(StockMovementDto stockOutput)
        {
            throw new NotSupportedException("StockMovementApiClient.SaveStockOutput: its body did not come with the commit");
        }

        public AutoStockOutputResponseDto RunAutoStockOutput(int? companyId)
        {
            throw new NotSupportedException("StockMovementApiClient.RunAutoStockOutput: its body did not come with the commit");
        }

        public IEnumerable<AutoStockOutputResultDto> RunManualAutoStockOutput(IEnumerable<FeedbackBarStockDto> feedbackBarStockList)
        {
            throw new NotSupportedException("StockMovementApiClient.RunManualAutoStockOutput: its body did not come with the commit");
        }

        public IEnumerable<AutoStockOutputResultDto> FixAutoStockOutput(IEnumerable<FeedbackBarStockDto> feedbackBarStockList)
        {
            throw new NotSupportedException("StockMovementApiClient.FixAutoStockOutput: its body did not come with the commit");
        }
    }
}
