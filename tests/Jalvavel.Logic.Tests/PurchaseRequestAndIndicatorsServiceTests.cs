using System;
using System.Collections.Generic;
using System.Linq;
using Jalvavel.Logic.Objects.Providers.Stock;
using Jalvavel.Logic.Objects.Stock;
using Jalvavel.Logic.Repositories.Stock;
using Jalvavel.Logic.Services.Stock;
using Xunit;
using ZalneBex.Enums.Stock;
using ZalneBex.Stock;

namespace Jalvavel.Logic.Tests
{
    public class PurchaseRequestAndIndicatorsServiceTests
    {
        // The data layer behind the repository: 137's PurchaseRequestProvider runs on SQL Server
        // only, so the test hands the repository a provider that answers from memory.
        private sealed class MemoryPurchaseRequestProvider : IPurchaseRequestProvider
        {
            public int IndicatorCompanyId;
            public int[] ProcessedIds;
            public int? ProcessedBy;

            public ISimpleIndicator GetPurchaseRequestIndicator(int companyId = -1)
            {
                IndicatorCompanyId = companyId;
                return new SimpleIndicator { Indicator = StockIndicator.PurchaseRequest, Main = 5, Secondary = 2 };
            }

            public int[] ProcessPurchaseRequestDetails(int[] pudIds, int? empId)
            {
                ProcessedIds = pudIds;
                ProcessedBy = empId;
                return pudIds;
            }

            public IPurchaseRequest CreatePurchaseRequest(IPurchaseRequest purchaseRequest) => throw new NotSupportedException();
            public int DeletePurchaseRequest(int purId) => throw new NotSupportedException();
            public List<IPurchaseRequest> GetByCompanyId(int cpyId, PurchaseRequestStatusFilter purStatusFilter) => throw new NotSupportedException();
            public List<IPurchaseRequest> GetByContractId(int cntId, PurchaseRequestStatusFilter purStatusFilter) => throw new NotSupportedException();
            public List<IPurchaseRequest> GetByProjectId(int comId, PurchaseRequestStatusFilter purStatusFilter) => throw new NotSupportedException();
            public List<IPurchaseRequest> GetByStatus(PurchaseRequestStatusValue status) => throw new NotSupportedException();
            public IPurchaseRequest GetPurchaseRequest(int purId, PurchaseRequestExpandMode expandMode) => throw new NotSupportedException();
            public List<IPurchaseRequest> GetPurchaseRequests(int cpyId, int cntId, int comId, int nesId, PurchaseRequestStatusFilter purStatusFilter, PurchaseRequestProductionChangeFilter purProductionChangeFilter, PurchaseRequestExpandMode expandMode) => throw new NotSupportedException();
            public List<IPurchaseRequest> GetPurchaseRequestByNumbers(Dictionary<int, HashSet<string>> purchaseRequestNumbers, PurchaseRequestExpandMode expandMode) => throw new NotSupportedException();
            public List<IPurchaseRequest> GetPurchaseRequestsByDetailIds(HashSet<int> pudIds) => throw new NotSupportedException();
            public IPurchaseRequest UpdatePurchaseRequest(IPurchaseRequest purchaseRequest) => throw new NotSupportedException();
            public void CreatePurchaseRequestStatuses(int purchaseRequestId, IPurchaseRequestStatusList purchaseRequestStatuses) => throw new NotSupportedException();
            public PurchaseRequestDetailList SavePurchaseRequestDetails(int purId, PurchaseRequestDetailList purchaseRequestDetails, bool deleteNotInList) => throw new NotSupportedException();
            public string GetPurchaseRequestAutoNumber(int cpyId, System.DateTime purchaseRequestDate) => throw new NotSupportedException();
            public PurchaseRequestDetailList GetPurchaseRequestDetails(int[] purchaseRequestDetailIds) => throw new NotSupportedException();
            public PurchaseRequestDetailList GetPurchaseRequestDetailListForStockArticle(int cpyId, int staId, double length, double? width) => throw new NotSupportedException();
            public int[] ClosePurchaseRequestByDetailsId(HashSet<int> pudIds) => throw new NotSupportedException();
            public void DeleteByPurchaseRequestDetailIds(HashSet<int> pudIds) => throw new NotSupportedException();
            public void DeleteEmptyPurchaseRequests(HashSet<int> purIds = null) => throw new NotSupportedException();
            public void ReleasePurchaseRequests(int nesId) => throw new NotSupportedException();
            public void RenumberPurchaseRequestDetails(int purId) => throw new NotSupportedException();
            public List<IPurchaseRequestsByStockArticle> GetPurchaseRequestsByStockArticle(int companyId, int stockArticleId, double length, double width, int? functionalFamilyId, PurchaseRequestByStockArticleExpandMode expandMode) => throw new NotSupportedException();
            public List<IPurchaseRequestDetail> GetPurchaseRequestDetailByPurchaseRequestIds(HashSet<int> purIds, ImportStatus detailImportStatus) => throw new NotSupportedException();
            public List<IPurchaseRequestStatus> GetStatusHistoryByPurchaseRequestIds(HashSet<int> purIds) => throw new NotSupportedException();
            public List<IPurchaseRequest> GetPurchaseRequestHasImportedDetailsByIds(HashSet<int> purIds) => throw new NotSupportedException();
            public List<IPurchaseRequest> GetPurchaseRequestByIds(HashSet<int> purIds) => throw new NotSupportedException();
            public void ManagePurchaseRequest(IPurchaseRequestManager purchaseRequestManager) => throw new NotSupportedException();
            public ISimpleIndicator GetPurchaseRequestsChangedByProductionIndicator(int companyId = -1) => throw new NotSupportedException();
        }

        private static PurchaseRequestService NewPurchaseRequestService(MemoryPurchaseRequestProvider provider)
            => new PurchaseRequestService(new PurchaseRequestRepository(provider, null, null, null), null, null, null, null, null, null);

        [Fact]
        public void Indicators_come_in_their_fixed_order_once_each_and_the_purchase_request_one_is_read_through_the_repository()
        {
            var provider = new MemoryPurchaseRequestProvider();
            var purchaseRequestService = NewPurchaseRequestService(provider);
            var service = new IndicatorsService(new Lazy<IPurchaseRequestService>(() => purchaseRequestService), null, null, null, null, null);
            var request = new SimpleIndicatorRequest { Indicators = new List<StockIndicator> { StockIndicator.MissingProduct, StockIndicator.PurchaseRequest, StockIndicator.PurchaseRequest } };

            var indicators = service.GetIndicators(request, 3);

            Assert.Equal(new[] { StockIndicator.PurchaseRequest, StockIndicator.MissingProduct }, indicators.Select(i => i.Indicator).ToArray());
            Assert.Equal(3, provider.IndicatorCompanyId);
            Assert.Equal(5, indicators[0].Value.Main);
            Assert.Equal(2, indicators[0].Value.Secondary);
            Assert.Equal(0, indicators[1].Value.Main);
            Assert.Empty(service.GetIndicators(null));
        }

        [Fact]
        public void Processing_purchase_request_lines_is_written_through_the_repository()
        {
            var provider = new MemoryPurchaseRequestProvider();

            int[] processed = NewPurchaseRequestService(provider).ProcessPurchaseRequestDetails(new[] { 4, 5 }, 8);

            Assert.Equal(new[] { 4, 5 }, processed);
            Assert.Equal(new[] { 4, 5 }, provider.ProcessedIds);
            Assert.Equal(8, provider.ProcessedBy);
        }

        private sealed class SimpleIndicatorRequest : ISimpleIndicatorRequestDto
        {
            public List<StockIndicator> Indicators { get; set; }
        }
    }
}
