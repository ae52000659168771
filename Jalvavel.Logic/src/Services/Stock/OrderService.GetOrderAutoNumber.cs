/*
 * Imports purchase request rows as order details, suggests a price and valuation unit for an
 * article, and exposes order numbering and order detail lookups. ImportOrderDetails runs inside
 * one TransactionScope. It loads the requested purchase request rows and maps each one to an order
 * detail, adding a project link when a nesting stock record exists. It then fills in contract,
 * project, weight and valuation fields, saves the rows through orderRepository and recalculates
 * the order. Finally it processes the source purchase request rows and updates nesting.
 * SuggestPriceOrUnit serves that valuation step, and the remaining methods forward to
 * orderRepository and map the results to DTOs.
 */
using Newtonsoft.Json;
using ValvoNia.Base.Enums;
using Jalvavel.Logic.Mappers.Base;
using Jalvavel.Logic.Mappers.Stock;
using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Objects.Stock;
using Jalvavel.Logic.Repositories.Base;
using Jalvavel.Logic.Repositories.Stock;
using Jalvavel.Logic.Services.Base;
using Jalvavel.Logic.Services.Nesting;
using ZalneBex.Base;
using ZalneBex.Enums;
using ZalneBex.Enums.Base;
using ZalneBex.Enums.Nesting;
using ZalneBex.Enums.Stock;
using ZalneBex.Stock;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;

namespace Jalvavel.Logic.Services.Stock
{
    internal partial class OrderService : ServiceBase, IOrderService
    {

        #region Public Methods

        /// <inheritdoc />
        public string GetOrderAutoNumber(int cpyId, DateTime orderDate)
        {
            // Numbering is left entirely to the repository; the company id and the order date are
            // passed through unchanged.
            return orderRepository.GetOrderAutoNumber(cpyId, orderDate);
        }

        /// <inheritdoc />
        public IImportOrderDetailsResponse ImportOrderDetails(int companyId, int ordId, int supplierId, int? empId, int[] purchaseRequestDetailIds)
        {
            // Stays null unless ids are supplied, so an empty call returns a response whose lists
            // are unset.
            OrderDetailDtoList modified = null;
            var response = new ImportOrderDetailsResponse();
            // With a null or empty id array, nothing is read or written and the empty response is
            // returned.
            if (purchaseRequestDetailIds != null && purchaseRequestDetailIds.Length > 0)
            {
                // Read once, outside the transaction; it decides whether each row gets a price,
                // unit and amount or has them cleared.
                bool valuationEnabled = SpConfiguration.Value.GetCompanyConfiguration(companyId).ValuationEnabled;

                // Every read and write below shares this ambient transaction, including the
                // purchase request processing and the nesting update. An exception before Complete
                // disposes the scope uncommitted, so the work rolls back.
                using (var ctx = new TransactionScope())
                {
                    //Recupero le righe delle richieste di acquisto
                    PurchaseRequestDetailDtoList purchaseRequestDetails = purchaseRequestService.Value.GetPurchaseRequestDetails(purchaseRequestDetailIds, PurchaseRequestDetailExpandMode.PurchaseRequest, StockArticleExpandMode.None, ProductExpandMode.None);
                    OrderDetailDtoList orderDetails = new OrderDetailDtoList();

                    if (purchaseRequestDetails != null)
                    {

                        if (purchaseRequestDetails.Any())
                        {
                            // Collects the ids of rows tied to a nesting, so their nesting stock
                            // records can be fetched in a single call.
                            HashSet<int> purchaseReqDetIds = new HashSet<int>();

                            foreach (var prd in purchaseRequestDetails)
                            {
                                if (prd.PurchaseRequestNestingId > 0)
                                {
                                    purchaseReqDetIds.Add(prd.Id);
                                }
                                // A production change on any row aborts the whole import before
                                // anything is written; the offending value is put into the
                                // message.
                                if (prd.ProductionChange != PurchaseRequestDetailProductionChange.None)
                                {
                                    throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.DataNotValid, string.Format(Jalvavel.Logic.LanguageAccess.Get(Jalvavel.Logic.Localization.Enums.EnumsLogic.AlarmCodeEnum, 11), prd.ProductionChange)); //"VALUE {0} NOT EXPECTED IN POInsert;"
                                }
                            }


                            // Null when no row has a nesting; the lookup below uses ?. and then
                            // simply finds nothing.
                            List<Objects.Nesting.INeststk> neststksGenerated =
                                purchaseReqDetIds.Any() ?
                                nestingStockService.Value.GetNeststkByCleImpIdsPOCO(StockType.PO, purchaseReqDetIds, false) : null;
                            foreach (var pud in purchaseRequestDetails)
                            {
                                var orderDetailTmp = OrderMapper.ToDto.PurchaseRequestDetailToOrderDetail(pud);
                                if (pud.PurchaseRequestNestingId > 0)
                                {
                                    // Matches a record whose OriginId, converted to int (0 when
                                    // conversion fails), equals the purchase request row id. For
                                    // example, OriginId "42" matches row Id 42.
                                    var neststkGenerated = neststksGenerated?.FirstOrDefault(p => ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(p.OriginId, 0) == pud.Id);
                                    if (neststkGenerated != null)
                                    {
                                        // The link carries the full requested quantity together
                                        // with the request's contract, project and nesting.
                                        var neststRelation = new OrderDetailProjectDto()
                                        {
                                            OrderDetailId = orderDetailTmp.Id,
                                            Quantity = pud.Quantity,
                                            ContractId = pud.PurchaseRequestContractId,
                                            ProjectId = pud.PurchaseRequestProjectId,
                                            NestingId = pud.PurchaseRequestNestingId,
                                        };
                                        orderDetailTmp.OrderDetailProjects.Add(neststRelation);
                                    }
                                }

                                orderDetails.Add(orderDetailTmp);
                            }
                        }
                    }

                    // The repository import further down runs even when this list is empty.
                    if (orderDetails.Any())
                    {
                        IOrderDto order = null;
                        // Unitary weights are requested in one batch for all rows before the loop,
                        // then looked up per row.
                        var stockArticleWeightsPO = StockArticleWeightMapper.ToDto.OrderDetailDtoList(orderDetails.ToList<IOrderDetailDto>());
                        stockManagementService.Value.GetStockArticlesUnitaryWeight(stockArticleWeightsPO);
                        foreach (var odt in orderDetails)
                        {
                            // A row with neither a contract nor a project inherits the order's.
                            // The order is loaded at most once, and only if such a row exists.
                            if ((odt.ContractId ?? 0) == 0 && (odt.ProjectId ?? 0) == 0)
                            {
                                if (order == null)
                                {
                                    order = GetOrderById(ordId, OrderExpandMode.Supplier, OrderDetailExpandMode.None, TrackingExpandMode.None, CertificateExpandMode.None, DeliveryExpandMode.None, DeliveryDetailExpandMode.None, StockArticleExpandMode.None, ProductExpandMode.None);
                                }
                                odt.ContractId = order.ContractId;
                                odt.ProjectId = order.ProjectId;
                            }

                            // A missing or zero weight becomes quantity times unitary weight, e.g.
                            // 10 × 2.5 = 25.
                            if ((odt.Weight ?? 0) == 0)
                            {
                                var stockArticleWeightPO = StockArticleWeightMapper.ToDto.GetStockArticleWeightDto(stockArticleWeightsPO, odt);
                                odt.Weight = odt.Quantity * stockArticleWeightPO.UnitaryWeight;
                            }

                            if (valuationEnabled)
                            {
                                // Missing article ids are sent as -1. SuggestPriceOrUnit throws
                                // unless profile and material, or product, are positive.
                                var priceAndUnit = SuggestPriceOrUnit(supplierId,
                                    odt.StockArticle.ProfileId ?? -1, odt.StockArticle.MaterialId ?? -1, odt.StockArticle.TreatmentId ?? -1, odt.StockArticle.ProductId ?? -1);
                                odt.UnitId = priceAndUnit.UnitId;
                                odt.UnitName = priceAndUnit.UnitName;
                                odt.Unit = priceAndUnit.Unit;
                                odt.Price = priceAndUnit.Price;
                                // An amount already set is kept. Otherwise it is computed only
                                // when the suggested price is positive.
                                if ((odt.Amount ?? 0) == 0 && odt.Price > 0)
                                {
                                    odt.Amount = HelperStock.GetStockArticleAmount(odt.Quantity, odt.Unit?.Category, odt.Unit?.Coefficient, odt.Price, odt.Length, odt.Width, odt.Weight);
                                }
                            }
                            else
                            {
                                // With valuation off, price, unit and amount are cleared, so none
                                // of them is saved.
                                odt.Price = null;
                                odt.Unit = null;
                                odt.UnitId = null;
                                odt.Amount = null;
                            }
                        }
                    }

                    // The rows go from DTO to POCO, through the repository and back to DTO; the
                    // returned rows are what the caller receives.
                    var orderDetailList = OrderMapper.ToPoco.OrderDetailDtoList(orderDetails);
                    orderDetailList = (OrderDetailList)orderRepository.ImportOrderDetails(ordId, orderDetailList);
                    modified = OrderMapper.ToDto.OrderDetailList((IOrderDetailList)orderDetailList);
                    // Recomputes this one order from its details now that the new rows are stored.
                    UpdateOrderFromDetails(new HashSet<int> { ordId }, valuationEnabled, false);

                    //Pulisco le righe in RICHIESTA DI ACQUISTO e aggiorno il nesting
                    if (modified != null && modified.Count > 0)
                    {
                        // Only saved rows that came from a purchase request row (positive id) are
                        // sent back for processing.
                        var purchaseReqDetailIds = modified.Where(odt => (odt.PurchaseRequestDetailId ?? 0) > 0).Select(odt => odt.PurchaseRequestDetailId.Value).ToArray();
                        //Aggiorno le richieste di acquisto, solo se provengono da una Richiesta di acquisto
                        var clearedPurchaseReqs = purchaseRequestService.Value.ProcessPurchaseRequestDetails(purchaseReqDetailIds, empId);
                        response.ClearedPurchaseRequest = clearedPurchaseReqs;

                        //Aggiorno il nesting
                        nestingStockService.Value.UpdatePurchaseRequestDetailToOrderDetail(modified);
                    }

                    // The transaction is marked complete only after the nesting update; the
                    // response list is set afterwards.
                    ctx.Complete();
                    response.OrderDetailDtoList = modified;

                }
            }
            return response;
        }

        /// <inheritdoc />
        public OrderDetailDtoList GetOrderDetailListForStockArticle(int cpyId, int staId, double length, double? width)
        {
            // Repository result mapped to DTOs; the company, article, length and width are passed
            // through as given.
            return OrderMapper.ToDto.OrderDetailList((IOrderDetailList)orderRepository.GetOrderDetailListForStockArticle(cpyId, staId, length, width));
        }

        /// <inheritdoc />
        public OrderDetailProjectDtoList GetOrderDetailProjectListByIds(HashSet<int> orderDetPrjList)
        {
            // Looks up project links by their own ids, unlike the method below.
            return OrderMapper.ToDto.OrderDetailProjectList(orderRepository.GetOrderDetailProjectListByIds(orderDetPrjList));
        }

        /// <inheritdoc />
        public OrderDetailProjectDtoList GetOrderDetailProjectListByOrderDetailIds(HashSet<int> orderDetList)
        {
            // Looks up project links by the ids of their owning order details.
            return OrderMapper.ToDto.OrderDetailProjectList(orderRepository.GetOrderDetailProjectListByOrderDetailIds(orderDetList));
        }

        /// <inheritdoc />
        public IOrderDetailDto SuggestPriceOrUnit(int supplierId, int profileId = -1, int materialId = -1, int treatmentId = -1, int productId = -1)
        {
            // Profile plus material takes precedence over product. If neither pair of ids is
            // positive, this throws before any lookup.
            var stockArticles = (profileId > 0 && materialId > 0)
                ? stockManagementService.Value.GetStockArticlesPOCO(profileId, materialId, treatmentId, -1, -1, false, true, false, null, null)
                : productId > 0 ? stockManagementService.Value.GetStockArticlesPOCO(-1, -1, -1, -1, productId, false, false, true, null, null)
                : throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.DataNotValid, "Missing mandatory parameters to suggest price or unit.");
            // Only the first matching stock article is considered.
            var stockArticle = stockArticles?.FirstOrDefault();

            double? suggestedPrice = null;
            int? stockArticleUnitId = null;
            // The supplier's most recent order detail for this article supplies the price and
            // unit.
            if (stockArticle != null && stockArticle.Id > 0)
            {
                (suggestedPrice, stockArticleUnitId) = orderRepository.GetPriceUnitFromLastDetail(supplierId, stockArticle.Id);
            }

            // If that history gives no unit, the unit falls back to the article's valuation unit.
            if ((stockArticleUnitId ?? 0) <= 0)
            {
                if (stockArticle != null && stockArticle.Id > 0)
                {
                    // An existing article without a valuation unit is treated as incomplete and
                    // rejected.
                    if (stockArticle.ValuationUnitId > 0)
                    {
                        stockArticleUnitId = stockArticle.ValuationUnitId;
                    }
                    else
                    {
                        throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.EntityNotCompleated, $"ValuationUnitId not defined fro StockArticle with Id={stockArticle.Id}");
                    }
                }
                else
                {
                    // No stored article matched, so a key is built from the inputs and
                    // PrepareStockArticles fills in its ValuationUnitId.
                    var stockArticleKey = new StockArticle()
                    {
                        ProfileId = profileId,
                        MaterialId = materialId,
                        TreatmentId = treatmentId,
                        ProductId = productId,
                    };
                    var stockArticleKeyList = new StockArticleKeyList()
                    {
                        stockArticleKey
                    };
                    stockManagementService.Value.PrepareStockArticles(stockArticleKeyList);
                    stockArticleUnitId = stockArticleKey.ValuationUnitId;
                }
            }

            // The negated comparison also catches a null unit id, since null > 0 is false.
            if (!(stockArticleUnitId > 0))
            {
                throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.EntityNotCompleated, $"StockArticleUnitId not defined for the parameters (profileId: {profileId}, materialId: {materialId}, treatmentId: {treatmentId}, productId: {productId})");
            }

            // Price stays null when there was no previous order detail for the supplier and
            // article.
            var od = new OrderDetailDto()
            {
                Price = suggestedPrice,
                UnitId = stockArticleUnitId,
            };

            if (od.UnitId > 0)
            {
                // Takes the value of the first entry returned for the unit id; it is null if that
                // value is not a UnitDto.
                od.Unit = baseInfoService.Value.GetUnitByIds(new HashSet<int> { od.UnitId.Value })?.First().Value as UnitDto;
            }

            return od;

        }

        public List<IOrderDto> GetOrdersForCertificate(int cpyId, bool onlyMissingCertificate)
        {
            // Repository result mapped to DTOs; the flag is passed through to restrict the list to
            // orders missing a certificate.
            return OrderMapper.ToDto.OrderList(orderRepository.GetOrdersForCertificate(cpyId, onlyMissingCertificate));
        }

        #endregion Public Methods

    }
}
