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
    // HttpClient as the other generated clients do, and its calls are written on the back-end's stock movement routes
    // (177's StockMovementController, under api/sp/backend/stock). GetAllAutoStockOutputsAsync matches no route there
    // and nothing shows its work: it throws.
    public partial class StockMovementApiClient
    {
        private const string Route = "api/sp/backend/stock/";

        private HttpClient _httpClient;

        public StockMovementApiClient(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }

        public Task<IEnumerable<StockMovementDto>> GetStockMovementsAsync(StockMovementFilterDto stockMovementFilterDto, CancellationToken cancellationToken)
        {
            return SendAsync<IEnumerable<StockMovementDto>>(_httpClient, "PATCH", Route + "stockmovements", stockMovementFilterDto, cancellationToken);
        }

        public Task<IEnumerable<StockMovementDto>> SaveStockInputAsync(string transactionToken, StockMovementDto stockInput, CancellationToken cancellationToken)
        {
            return SendAsync<IEnumerable<StockMovementDto>>(_httpClient, "POST", Query(Route + "input", Value("transactionToken", transactionToken)), stockInput, cancellationToken);
        }

        public Task<IEnumerable<StockMovementDto>> SaveStockOutputAsync(StockMovementDto stockOutput, CancellationToken cancellationToken)
        {
            return SendAsync<IEnumerable<StockMovementDto>>(_httpClient, "POST", Route + "output", stockOutput, cancellationToken);
        }

        public Task<AutoStockOutputResponseDto> RunAutoStockOutputAsync(int? companyId, CancellationToken cancellationToken)
        {
            return SendAsync<AutoStockOutputResponseDto>(_httpClient, "POST", Query(Route + "autooutput", Value("companyId", companyId)), null, cancellationToken);
        }

        public Task<IEnumerable<AutoStockOutputResultDto>> GetAllAutoStockOutputsAsync(IEnumerable<FeedbackBarStockDto> feedbackBarStockList, CancellationToken cancellationToken)
        {
            throw new NotSupportedException("StockMovementApiClient.GetAllAutoStockOutputsAsync: its body did not come with the commit");
        }

        public IEnumerable<StockMovementDto> GetStockMovements(StockMovementFilterDto stockMovementFilterDto)
        {
            return Task.Run(() => GetStockMovementsAsync(stockMovementFilterDto, CancellationToken.None)).GetAwaiter().GetResult();
        }

        public IEnumerable<StockMovementDto> GetStockMovementsPMP(IEnumerable<StockMovementDto> stockMovementList)
        {
            return Task.Run(() => GetPMPAsync(stockMovementList, CancellationToken.None)).GetAwaiter().GetResult();
        }

        public IEnumerable<StockMovementProjectDto> GetStockMovementProjects(int idStockMovement)
        {
            return Task.Run(() => GetStockMovementProjectsAsync(idStockMovement, CancellationToken.None)).GetAwaiter().GetResult();
        }

        public bool SaveInternalMovements(IEnumerable<StockInternalMovementDto> internalMovements)
        {
            return Task.Run(() => P_OT_PROD_ImportTransferFileAsync(internalMovements, CancellationToken.None)).GetAwaiter().GetResult();
        }

        public TrackingBarcodeInfoDto GetStockMovementBarcodeInfos(StockMovementBarcodeArgsDto stockMovementBarcodeArgs)
        {
            return Task.Run(() => SendAsync<TrackingBarcodeInfoDto>(_httpClient, "PATCH", Route + "stockmovement/barcode", stockMovementBarcodeArgs, CancellationToken.None)).GetAwaiter().GetResult();
        }

        public bool DeleteStockMovementsById(int companyId, IEnumerable<int> stockMovementIds)
        {
            return Task.Run(() => SendAsync<bool>(_httpClient, "DELETE", Query(Route + "stockmovement", Value("companyId", companyId)), stockMovementIds, CancellationToken.None)).GetAwaiter().GetResult();
        }

        public IEnumerable<StockMovementDto> SaveStockInput(string transactionToken, StockMovementDto stockInput)
        {
            return Task.Run(() => SaveStockInputAsync(transactionToken, stockInput, CancellationToken.None)).GetAwaiter().GetResult();
        }

        public IEnumerable<StockMovementDto> SaveStockOutput(StockMovementDto stockOutput)
        {
            return Task.Run(() => SaveStockOutputAsync(stockOutput, CancellationToken.None)).GetAwaiter().GetResult();
        }

        public AutoStockOutputResponseDto RunAutoStockOutput(int? companyId)
        {
            return Task.Run(() => RunAutoStockOutputAsync(companyId, CancellationToken.None)).GetAwaiter().GetResult();
        }

        public IEnumerable<AutoStockOutputResultDto> RunManualAutoStockOutput(IEnumerable<FeedbackBarStockDto> feedbackBarStockList)
        {
            return Task.Run(() => RunManualAutoStockOutputAsync(feedbackBarStockList, CancellationToken.None)).GetAwaiter().GetResult();
        }

        public IEnumerable<AutoStockOutputResultDto> FixAutoStockOutput(IEnumerable<FeedbackBarStockDto> feedbackBarStockList)
        {
            return Task.Run(() => FixAutoStockOutputAsync(feedbackBarStockList, CancellationToken.None)).GetAwaiter().GetResult();
        }
    

        // The token-taking requests (piece .RunManualAutoStockOutputAsync's short overloads forward to them; the synchronous calls above run them).
        public Task<IEnumerable<StockMovementDto>> GetPMPAsync(IEnumerable<StockMovementDto> stockMovementList, CancellationToken cancellationToken)
        {
            return SendAsync<IEnumerable<StockMovementDto>>(_httpClient, "PATCH", Route + "pmp", stockMovementList, cancellationToken);
        }

        public Task<IEnumerable<StockMovementProjectDto>> GetStockMovementProjectsAsync(int idStockMovement, CancellationToken cancellationToken)
        {
            return SendAsync<IEnumerable<StockMovementProjectDto>>(_httpClient, "GET", Query(Route + "projects", Value("idStockMovement", idStockMovement)), null, cancellationToken);
        }

        public Task<bool> P_OT_PROD_ImportTransferFileAsync(IEnumerable<StockInternalMovementDto> internalMovements, CancellationToken cancellationToken)
        {
            return SendAsync<bool>(_httpClient, "POST", Route + "internal", internalMovements, cancellationToken);
        }

        public Task<IEnumerable<AutoStockOutputResultDto>> RunManualAutoStockOutputAsync(IEnumerable<FeedbackBarStockDto> feedbackBarStockList, CancellationToken cancellationToken)
        {
            return SendAsync<IEnumerable<AutoStockOutputResultDto>>(_httpClient, "POST", Route + "autooutput/manual", feedbackBarStockList, cancellationToken);
        }

        public Task<IEnumerable<AutoStockOutputResultDto>> FixAutoStockOutputAsync(IEnumerable<FeedbackBarStockDto> feedbackBarStockList, CancellationToken cancellationToken)
        {
            return SendAsync<IEnumerable<AutoStockOutputResultDto>>(_httpClient, "POST", Route + "autooutput/fix", feedbackBarStockList, cancellationToken);
        }
    }
}
