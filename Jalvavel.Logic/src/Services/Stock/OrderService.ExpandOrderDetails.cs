/*
 * Fills related records onto a batch of order-detail DTOs in place. It reads which relations to
 * load from flags in the order-detail expand mode and fetches each requested relation once for the
 * whole batch, through the stock management, purchase request, tracking and project manager
 * services or the order-detail-project lookup. It then walks the details once, matching each to
 * the fetched records by id. The other expand modes are passed to those services to set how deeply
 * the related records are expanded themselves.
 */
#region Using Directives


using System.Collections.Generic;
using System.Linq;
using ZalneBex.Enums.Base;
using ZalneBex.Enums.ProjectManager;
using ZalneBex.Enums.Stock;
using ZalneBex.Exceptions;
using ZalneBex.ProjectManager;
using ZalneBex.Stock;

#endregion
namespace Jalvavel.Logic.Services.Stock
{
    internal partial class OrderService : ServiceBase, IOrderService
    {
        #region Methods

        private void ExpandOrderDetails(List<IOrderDetailDto> orderDetailToExpandList, OrderDetailExpandMode orderDetailExpandMode, TrackingExpandMode trackingExpandMode, CertificateExpandMode certificateExpandMode, DeliveryExpandMode deliveryExpandMode, DeliveryDetailExpandMode deliveryDetailExpandMode, StockArticleExpandMode stockArticleExpandMode, ProductExpandMode productExpandMode)
        {
            // A null or empty list returns without doing anything, so no service calls are made.
            if (orderDetailToExpandList != null && orderDetailToExpandList.Any())
            {
                bool expandProductMode = orderDetailExpandMode.HasFlag(OrderDetailExpandMode.Product);

                bool expandOrderDetailProjectsMode = orderDetailExpandMode.HasFlag(OrderDetailExpandMode.OrderDetailProjects);

                bool expandTrackingMode = orderDetailExpandMode.HasFlag(OrderDetailExpandMode.Trackings);

                bool expandPurchaseRequestDetailMode = orderDetailExpandMode.HasFlag(OrderDetailExpandMode.PurchaseRequestDetail);

                bool expandProjectMode = orderDetailExpandMode.HasFlag(OrderDetailExpandMode.Project);

                // Order-detail projects and trackings are looked up by order rather than by
                // detail, so the distinct order ids drive both fetches. The results are then
                // filtered per detail inside the loop.
                HashSet<int> orderIds = orderDetailToExpandList.Select(odt => odt.OrderId).ToHashSet();

                Dictionary<int, IStockArticleDto> stockArticleDictionary = null;

                if (expandProductMode)
                {
                    // A detail with no article contributes 0 to the id set through
                    // GetValueOrDefault. Such details are skipped in the loop by the
                    // StockArticleId > 0 check.
                    stockArticleDictionary = stockManagementService.Value.GetStockArticlesByIdsAsDictionary(orderDetailToExpandList.Select(odt => odt.StockArticleId.GetValueOrDefault()).ToHashSet(), stockArticleExpandMode, productExpandMode);
                }

                List<IPurchaseRequestDto> purchaseRequestList = null;

                List<PurchaseRequestDetailDto> purchaseRequestDetailList = null;

                if (expandPurchaseRequestDetailMode)
                {
                    HashSet<int> purchaseRequestDetailIds = orderDetailToExpandList.Where(odt => odt.PurchaseRequestDetailId.HasValue).Select(odt => odt.PurchaseRequestDetailId.Value).ToHashSet();

                    // Two fetches are made for the same detail ids: the purchase requests without
                    // nested expansion, and the purchase request details with their purchase
                    // request expanded.
                    purchaseRequestList = purchaseRequestService.Value.GetPurchaseRequestsByDetailIds(purchaseRequestDetailIds, PurchaseRequestExpandMode.None, PurchaseRequestDetailExpandMode.None);

                    purchaseRequestDetailList = purchaseRequestService.Value.GetPurchaseRequestDetails(purchaseRequestDetailIds.ToArray(), PurchaseRequestDetailExpandMode.PurchaseRequest, stockArticleExpandMode, productExpandMode);
                }

                List<IOrderDetailProjectDto> orderDetailProjectList = null;

                if (expandOrderDetailProjectsMode)
                {
                    orderDetailProjectList = GetOrderDetailProjectsByOrderIds(orderIds);
                }

                List<ITrackingDto> trackingList = null;

                if (expandTrackingMode)
                {
                    trackingList = trackingService.Value.GetTrackingByOrderIds(orderIds, trackingExpandMode, certificateExpandMode, deliveryExpandMode, deliveryDetailExpandMode);
                }

                List<IProjectDto> projectList = null;

                List<IContractDto> contractList = null;

                if (expandProjectMode)
                {
                    // For a nullable int, a null ProjectId makes ProjectId > 0 false, so .Value is
                    // only read for positive ids. The contract ids below follow the same rule.
                    HashSet<int> projectIds = orderDetailToExpandList.Where(odt => odt.ProjectId > 0).Select(odt => odt.ProjectId.Value).ToHashSet();

                    projectList = projectManagerService.Value.GetProjectsByIds(projectIds);

                    HashSet<int> contractIds = orderDetailToExpandList.Where(odt => odt.ContractId > 0).Select(odt => odt.ContractId.Value).ToHashSet();

                    contractList = projectManagerService.Value.GetContractsByIds(contractIds);
                }

                // Each Complete flag is true only when its fetch returned at least one record.
                // When a fetch comes back empty, the matching property is left untouched on every
                // detail rather than cleared.
                bool expandProductComplete = stockArticleDictionary != null && stockArticleDictionary.Any();

                bool expandPurchaseRequestComplete = purchaseRequestList != null && purchaseRequestList.Any();

                bool expandPurchaseRequestDetailComplete = purchaseRequestDetailList != null && purchaseRequestDetailList.Any();

                bool expandOrderDetailProjectsComplete = orderDetailProjectList != null && orderDetailProjectList.Any();

                bool expandTrackingComplete = trackingList != null && trackingList.Any();

                bool expandProjectComplete = projectList != null && projectList.Any();

                bool expandContractComplete = contractList != null && contractList.Any();

                foreach (IOrderDetailDto orderDetailToExpand in orderDetailToExpandList)
                {
                    if (expandProductMode && orderDetailToExpand.StockArticleId > 0 && expandProductComplete)
                    {
                        // Every positive article id must be a key in the returned dictionary,
                        // because the indexer throws KeyNotFoundException for a missing key. The
                        // as cast yields null if the stored object is not a StockArticleDto.
                        orderDetailToExpand.StockArticle = stockArticleDictionary[orderDetailToExpand.StockArticleId.Value] as StockArticleDto;
                    }

                    // Both the purchase request list and the purchase request detail list must be
                    // non-empty before either property is assigned.
                    if (expandPurchaseRequestDetailMode && orderDetailToExpand.PurchaseRequestDetailId.HasValue && expandPurchaseRequestComplete && expandPurchaseRequestDetailComplete)
                    {
                        // If no fetched detail matches, PurchaseRequestDetail becomes null and the
                        // purchase request step below is skipped.
                        orderDetailToExpand.PurchaseRequestDetail = purchaseRequestDetailList.FirstOrDefault(prd => prd.Id == orderDetailToExpand.PurchaseRequestDetailId);

                        PurchaseRequestDetailDto purchaseRequestDetailDto = orderDetailToExpand.PurchaseRequestDetail;

                        if (purchaseRequestDetailDto != null && purchaseRequestDetailDto.PurchaseRequestId > 0)
                        {
                            // The purchase request is found through the resolved detail's
                            // PurchaseRequestId, not through the order detail itself.
                            orderDetailToExpand.PurchaseRequest = purchaseRequestList.FirstOrDefault(pr => pr.Id == purchaseRequestDetailDto.PurchaseRequestId) as PurchaseRequestDto;
                        }
                    }

                    if (expandOrderDetailProjectsMode && expandOrderDetailProjectsComplete)
                    {
                        // A fresh list replaces any existing one. A detail with no matching rows
                        // gets an empty list, because the batch as a whole returned records.
                        orderDetailToExpand.OrderDetailProjects = new OrderDetailProjectDtoList();

                        orderDetailToExpand.OrderDetailProjects.AddRange(orderDetailProjectList.Where(odp => odp.OrderDetailId == orderDetailToExpand.Id).Select(odp => odp as OrderDetailProjectDto));
                    }

                    if (expandTrackingMode && expandTrackingComplete)
                    {
                        // This works like the project list above: matching is by OrderDetailId,
                        // and an unmatched detail receives an empty list.
                        orderDetailToExpand.Trackings = trackingList.Where(trk => trk.OrderDetailId == orderDetailToExpand.Id).Select(trk => trk as TrackingDto).ToList();
                    }

                    if (expandProjectMode && orderDetailToExpand.ProjectId > 0 && expandProjectComplete)
                    {
                        // FirstOrDefault returns null when the project is absent from the fetched
                        // list, so Project is then overwritten with null. The contract assignment
                        // below behaves the same way.
                        orderDetailToExpand.Project = projectList.FirstOrDefault(prj => prj.Id == orderDetailToExpand.ProjectId) as ProjectDto;
                    }

                    if (expandProjectMode && orderDetailToExpand.ContractId > 0 && expandContractComplete)
                    {
                        orderDetailToExpand.Contract = contractList.FirstOrDefault(ctr => ctr.Id == orderDetailToExpand.ContractId) as ContractDto;
                    }
                }
            }
        }

        #endregion Methods
    }
}
