using Newtonsoft.Json;

using ValvoNia.Base;
using ValvoNia.Base.BookPrices;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Objects.Base;
using Jalvavel.Logic.Objects.Rights;
using Jalvavel.Logic.Objects.Stock;
using Jalvavel.Logic.Objects.ToDeliverTo;
using ZalneBex.Base;
using ZalneBex.Enums;
using ZalneBex.Enums.Base;
using ZalneBex.Enums.ProjectManager;
using ZalneBex.Enums.Ship;
using ZalneBex.Enums.Stock;
using ZalneBex.Material;
using ZalneBex.Profile;
using ZalneBex.Rights;
using ZalneBex.Ship;
using ZalneBex.Stock;
using ZalneBex.Stock.Movements;
using ZalneBex.Stock.Movements.Dto;
using ZalneBex.Stock.StockMovementArgs;
using Jalvavel.Pol;
using Jalvavel.Processes.Api.BackendApi;
using Jalvavel.Processes.Base.Nesting;
using Jalvavel.Processes.Base.Stock;
using Jalvavel.Processes.Base.ToDeliverTo;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;

using ElnoRa.TextBoxCharSet;
using Jalvavel.Callers.Fwl;
using ElnoRa.Bool;
using ElnoRa.Materiau;
using Jalvavel.Callers.Stock;
using VelviLor;
using Jalvavel.Processes.Api;
using ZalneBex.ProjectManager;

namespace Jalvavel.Processes.Base.BackendApi
{
    internal partial class BackendApiCallerStockMgr : BackendApiCaller
    {
        #region Stock Levels
        /// <summary>
        /// Call BL endPoint to import price responses (csv or xml file) and store them in database. 
        /// </summary>
        /// <param name="priceEnquiryId">The id of the price enquiry</param>
        /// <param name="supplierId">The id of the supplier</param>
        /// <param name="languageNumber">The language number</param>
        /// <param name="displayUnitSystem">The display units</param>
        /// <param name="importData">The import file params</param>
        /// <returns>A list of imported price responses</returns>
        /// <exception cref="ApiException">Api exception: list of error messages in e.errorMessages</exception>
        internal List<IPriceResponseImportResultDto> ImportPriceResponseFile(int priceEnquiryId, int supplierId, int languageNumber, Unite displayUnitSystem,
            IFileParameter importData)
        {
            return GetClient((httpClient) =>
            {
                // A missing file short-circuits to null before any request is sent.
                if (importData == null) { return null; }

                // The interface is downcast with "as"; an IFileParameter that is not a
                // FileParameter is passed on as null.
                var retVal = new PriceEnquiryApiClient(httpClient)
                            .ImportPriceResponses(priceEnquiryId, supplierId, languageNumber, displayUnitSystem, importData as FileParameter);

                // A null response stays null rather than becoming an empty list, so callers must
                // handle both.
                return retVal == null ? null : retVal.ToList<IPriceResponseImportResultDto>();
            });
        }

        /// <summary>
        /// Call BL enpoint to calculate the remaining properties in the given 
        /// price responses
        /// </summary>
        /// <param name="priceResponseAutoSelection"></param>
        /// <returns></returns>
        /// <exception cref="ApiException">Api exception: list of error messages in e.errorMessages</exception>
        internal string CalculatePriceResponses(IPriceResponseAutoSelectionDto priceResponseAutoSelection)
        {
            return GetClient((httpClient) =>
            {
                // The "as" cast passes null to the client when the argument is not a
                // PriceResponseAutoSelectionDto.
                var retVal = new PriceEnquiryApiClient(httpClient)
                            .AutoSelectPriceResponses(priceResponseAutoSelection as PriceResponseAutoSelectionDto);

                return retVal;
            });
        }
        #endregion

        // GetStockToTerm moved unchanged to BackendApiCallerStockMgr.ToTerm.cs.

        #region Supplier
        /// <summary>
        /// Call BL end point to import the supplier catalog.
        /// </summary>
        /// <param name="options">import options</param>
        /// <param name="fileToUpload">the file to reimport</param>
        /// <returns>The list of import result</returns>
        /// <exception cref="ApiException">Api exception: list of error messages in e.errorMessages</exception>
        internal List<ISupplierImportResultDto> ImportSupplierCatalog(ISupplierImportOptionsDto options, IFileParameter fileToUpload)
        {
            return GetClient((httpClient) =>
            {
                // Options are passed as the interface, while the file is downcast with "as" and
                // becomes null if it is not a FileParameter.
                var retVal = new StockManagementApiClient(httpClient)
                            .ImportSuppliers(options, fileToUpload as FileParameter);
                
                return retVal == null ? null : retVal.ToList<ISupplierImportResultDto>();
            });
        }
        #endregion

        #region ShippingProduct
        /// <summary>
        /// Returns the shippping product in a list.
        /// </summary>
        /// <param name="args">shipping product args</param>
        /// <returns>The shipping product (ISPP_TYPE) to destock.</returns>
        /// <exception cref="ApiException">Api exception: list of error messages in e.errorMessages</exception>
        internal List<IShippingProductDto> GetShippingProductsToDestock(IShippingProductArgsDto args)
        {
            return GetClient((httpClient) =>
            {
                // The "as" cast sends null when args is not a ShippingProductArgsDto.
                var retVal = new ShipmentApiClient(httpClient)
                                    .GetShippingProductToDestock(args as ShippingProductArgsDto);

                return retVal == null ? null : retVal.ToList<IShippingProductDto>();
            });
        }

        /// <summary>
        /// Call BL methdod to destock the given list of shipping 
        /// products (GetShippingProductsToDestock method should be called before)
        /// According to documentation Product line destocking 
        /// </summary>
        /// <param name="companyId">company</param>
        /// <param name="allowPartialDestock">if true destock all unlinked SPRTDs; if false assure there is enough stock for all products.</param>
        /// <param name="shippingProductToDestockList">
        /// products to destock (get it from GetShippingProductsToDestock() BL method)
        /// </param>
        /// <returns>Results of the destock operation</returns>
        ///<exception cref="ApiException">Api exception: list of error messages in e.errorMessages</exception>
        internal bool DestockShippingProducts(int companyId, bool allowPartialDestock, List<IShippingProductToDestockDto> shippingProductToDestockList)
        {
            return GetClient((httpClient) =>
            {
                // Cast throws InvalidCastException if any list element is not a
                // ShippingProductToDestockDto; a null list is forwarded as null.
                var retVal = new ShipmentApiClient(httpClient)
                                .DestockShippingProducts(companyId, allowPartialDestock,
                            ((shippingProductToDestockList == null) ? null : shippingProductToDestockList.Cast<ShippingProductToDestockDto>().ToList()));

                return retVal;
            });
        }
        #endregion

        #region PurchaseRequest
        internal IContributorRightsDto GetContributorRights(int companyId, int userId, int moduleCategoryIdForStock)
        {
            return GetClient((httpClient) =>
            {
                IContributorRightsDto retVal = null;
                try
                {
                    // Rights are requested for one company, user and module category at a time.
                    RightsArgs args = new RightsArgs();
                    args.CompanyId = companyId;
                    args.UserId = userId;
                    args.ModuleCategoryId = moduleCategoryIdForStock;

                    retVal = new RightsApiClient(httpClient)
                                .GetContributorRights(args);
                }
                catch (Exception ex)
                {
                    // Every exception is logged and swallowed, so the caller receives null both
                    // when the backend returns nothing and when the call fails; callers must treat
                    // null as "no rights known".
                    Log.WriteLog(ex);
                }

                return retVal;
            });
        }

        internal List<IPurchaseRequestDto> UpdatePurchaseRequestStatus(PurchaseRequestStatusValue purchaseRequestStatusValue, DateTime datetime, int? employeeId, HashSet<int> purchaseRequestIds)
        {
            return GetClient((httpClient) =>
            {
                // A null response is passed through as null, not an empty list.
                var retVal = new PurchaseRequestApiClient(httpClient)
                                    .UpdatePurchaseRequestStatus(purchaseRequestStatusValue, datetime, employeeId, purchaseRequestIds);

                return retVal == null ? null : retVal.ToList<IPurchaseRequestDto>();
            });
        }

        internal List<IPurchaseRequestDto> GetPurchaseRequestByIds(PurchaseRequestExpandMode purchaseRequestExpandMode,
                                                                    PurchaseRequestDetailExpandMode purchaseRequestDetailExpandMode,
                                                                    ImportStatus purchaseRequestDetailImportStatus,
                                                                    StockArticleExpandMode stockArticleExpandMode,
                                                                    ProductExpandMode productExpandMode,
                                                                    HashSet<int> purIds)
        {
            return GetClient((httpClient) =>
            {
                // The expand modes control how much related data the backend includes in each
                // returned request.
                var retVal = new PurchaseRequestApiClient(httpClient)
                                    .GetPurchaseRequestByIds(purchaseRequestExpandMode,
                                                            purchaseRequestDetailExpandMode,
                                                            purchaseRequestDetailImportStatus,
                                                            stockArticleExpandMode,
                                                            productExpandMode,
                                                            purIds);

                return retVal == null ? null : retVal.ToList<IPurchaseRequestDto>();
            });
        }

        /// <summary>
        /// Duplicate StockArticles a "ready to buy" purchaseRequest 
        /// </summary>
        /// <param name="id">id of the original purchaseRequest</param>
        /// <param name="newNumber">THe new PurchaseRequest number of the duplicate PurchaseRequest</param>
        /// <param name="employeeId">Employee Id for logs</param>
        /// <returns>the duplicated purchaseRequest</returns>
        ///<exception cref="ApiException">Api exception: list of error messages in e.errorMessages</exception>
        internal PurchaseRequestDto DuplicatePurchaseRequestStockArticles(int id, string newNumber, int? employeeId)
        {
            return GetClient((httpClient) =>
            {
                var retVal = new PurchaseRequestApiClient(httpClient)
                                .DuplicatePurchaseRequest(id, newNumber, employeeId);

                return retVal;
            });
        }
        #endregion

        #region Order
        internal OrderDto SaveOrder(byte[] transactionToken, OrderDto orderDto)
        {
            return GetClient((httpClient) =>
            {
                // The transaction token is sent as Base64 text, so the same byte array must be
                // used across calls that share a transaction; a null token is sent as null.
                var retVal = new OrderApiClient(httpClient)
                                .SaveOrder((transactionToken != null) ? Convert.ToBase64String(transactionToken) : null, orderDto);

                return retVal;
            });
        }

        /// <summary>
        /// Call BL to get the projects
        /// </summary>
        /// <param name="cpyId">company id</param>
        /// <param name="projectStatusFilter">project status filter</param>
        /// <returns>List of projects</returns>
        internal List<IProjectDto> GetProjects(int cpyId, ProjectStatusFilter projectStatusFilter)
        {
            return GetClient((httpClient) =>
            {
                List<IProjectDto> retVal = null;
                try
                {
                    retVal = new ProjectManagerApiClient(httpClient)
                    .GetProjects(cpyId, projectStatusFilter).ToList<IProjectDto>();
                }
                catch (ApiException ex)
                {
                    // A 404 from the backend is treated as "no projects" rather than an error; any
                    // other status is rethrown. Rethrowing with "throw ex" resets the stack trace
                    // to this line.
                    if (ex.StatusCode != HttpStatusCode.NotFound) { throw ex; }
                }
                finally
                {
                    // Runs on every exit path, so a successful call and a swallowed 404 both yield
                    // an empty list instead of null. When another exception is propagating, this
                    // assignment has no effect on the caller.
                    if (retVal == null) { retVal = new List<IProjectDto>(); }
                }

                return retVal;
            });
        }

        internal List<IOrderDto> UpdateOrderStatus(OrderStatusValue orderStatusValue, DateTime datetime, int? employeeId, HashSet<int> orderIds)
        {
            return GetClient((httpClient) =>
            {
                // A null response is passed through as null.
                var retVal = new OrderApiClient(httpClient)
                                    .UpdateOrderStatus(orderStatusValue, datetime, employeeId, orderIds);

                return retVal == null ? null : retVal.ToList<IOrderDto>();
            });
        }

        /// <summary>
        /// Duplicate StockArticles and Purchase requests for a given order
        /// </summary>
        /// <remarks>Orders created by duplication are not validated at creation and are defined as : order duplication in the system</remarks>
        /// <param name="id">id of the original order</param>
        /// <param name="newNumber">THe new order number of the duplicate order</param>
        /// <param name="supplierId">Supplier Id for order</param>
        /// <param name="employeeId">Employee Id for logs</param>
        /// <returns>the duplicated order</returns>
        ///<exception cref="ApiException">Api exception: list of error messages in e.errorMessages</exception>
        internal OrderDto DuplicateOrder(int id, string newNumber, int? supplierId, int? employeeId)
        {
            return GetClient((httpClient) =>
            {
                var retVal = new OrderApiClient(httpClient)
                                .DuplicateOrder(id, newNumber, supplierId, employeeId);

                return retVal;
            });
        }
        #endregion

        #region Delivery
        internal List<IDeliveryDto> GetDeliveries(int ordId, DeliveryExpandMode deliveryExpandMode,
                                                   DeliveryDetailExpandMode? deliveryDetailExpandMode,
                                                   TrackingExpandMode? trackingExpandMode,
                                                   CertificateExpandMode? certificateExpandMode,
                                                   OrderExpandMode? orderExpandMode,
                                                   OrderDetailExpandMode? orderDetailExpandMode,
                                                   StockArticleExpandMode? stockArticleExpandMode,
                                                   int? cpyId)
        {
            return GetClient((httpClient) =>
            {
                List<IDeliveryDto> retVal = null;
                // The client is created outside the try, so only the call and the conversion are
                // covered by the logging catch.
                DeliveryApiClient client = new DeliveryApiClient(httpClient);
                try
                {
                    var rgv = client.GetDeliveries(ordId,
                                            deliveryExpandMode,
                                            deliveryDetailExpandMode,
                                            trackingExpandMode,
                                            certificateExpandMode,
                                            orderExpandMode,
                                            orderDetailExpandMode,
                                            stockArticleExpandMode,
                                            cpyId);

                    retVal = rgv == null ? null : rgv.ToList<IDeliveryDto>();
                }
                catch (Exception ex)
                {
                    // All failures are logged and swallowed, so a null result can mean either an
                    // empty response or a failed call.
                    Log.WriteLog(ex);
                }

                return retVal;
            });
        }

        internal ZalneBex.Stock.CancelDeliveriesResultDto CancelDeliveries(int companyId,
                                                                           byte[] transactionToken,
            List<CancelDeliveriesDto> deliveriesToCancelDto)
        {
            return GetClient((httpClient) =>
            {
                // The token is Base64-encoded as in SaveOrder; a null token is forwarded as null,
                // and exceptions are not caught here.
                return new DeliveryApiClient(httpClient)
                .CancelDeliveries(companyId, (transactionToken != null) ? Convert.ToBase64String(transactionToken) : null, deliveriesToCancelDto);
            });
        }

        /// <summary>
        /// Save deliveries
        /// </summary>
        /// <param name="companyId">company id</param>
        /// <param name="transactionToken">token used for sql server transaction control</param>
        /// <param name="deliveries">deliveries to save</param>
        /// <returns>result of the operation</returns>
        internal List<IDeliveryDto> SaveDeliveries(int companyId, byte[] transactionToken, List<DeliveryDto> deliveries)
        {
            return GetClient((httpClient) =>
            {
                List<IDeliveryDto> retVal = null;
                DeliveryApiClient client = new DeliveryApiClient(httpClient);
                try
                {
                    // The token is Base64-encoded; a null token is sent as null.
                    var rgv = client.SaveDeliveriesDocuments(companyId, (transactionToken != null) ? Convert.ToBase64String(transactionToken) : null, deliveries);

                    retVal = rgv == null ? null : rgv.ToList<IDeliveryDto>();
                }
                catch (Exception ex)
                {
                    // Save failures are logged and rethrown so callers see that the save did
                    // not complete.
                    Log.WriteLog(ex);
                    throw;
                }

                return retVal;
            });
        }
        #endregion

        #region StockLevel
        /// <summary>
        /// Get the stock levels for the given arguments (to be used on stock level list and detail)
        /// </summary>
        /// <param name="stockLevelFilter">Stock level filter args</param>
        /// <returns>Stock level list</returns>
        internal List<IStockLevelDto> GetStockLevelsAndBookingsByStaIds(IStockLevelFilterDto stockLevelFilter)
        {
            return GetClient((httpClient) =>
            {
                // The "as" cast sends null when the filter is not a StockLevelFilterDto.
                var retVal = new StockManagementApiClient(httpClient)
                .GetStockLevelsAndBookingsByStaIds(stockLevelFilter as StockLevelFilterDto);

                return retVal == null ? null : retVal.ToList<IStockLevelDto>();
            });
        }
        #endregion

        #region Supplier
        internal List<ISupplierDto> GetOrderSuppliers(int cpyId)
        {
            return GetClient((httpClient) =>
            {
                List<ISupplierDto> retVal = null;
                try
                {
                    // ToList on a null response throws, and the finally does not stop that
                    // exception from propagating.
                    retVal = new OrderApiClient(httpClient)
                    .GetOrderSuppliers(cpyId).ToList<ISupplierDto>();
                }
                finally
                {
                    // There is no catch block, so exceptions still propagate; the finally only
                    // guarantees that a normal return is never null, even if the backend returns
                    // null and ToList throws first.
                    if (retVal == null) { retVal = new List<ISupplierDto>(); }
                }

                return retVal;
            });
        }
        #endregion

        #region Tracking
        internal List<ITrackingDto> SaveTrackings(List<ITrackingDto> trackings, int companyId)
        {
            return GetClient((httpClient) =>
            {
                List<ITrackingDto> retVal = null;
                try
                {
                    // A null trackings list throws before any request, and elements that are not
                    // TrackingDto are sent as null entries.
                    retVal = new TrackingApiClient(httpClient)
                    .SaveTrackings(companyId, trackings.Select((trk) => trk as TrackingDto).ToList()).ToList<ITrackingDto>();
                }
                finally
                {
                    // Same pattern as the other finally blocks: a normal return is always a list,
                    // possibly empty, never null.
                    if (retVal == null) { retVal = new List<ITrackingDto>(); }
                }

                return retVal;
            });
        }

        internal SupplierDto GetOrderSupplierFromTrackingId(int trackingId)
        {
            return GetClient((httpClient) =>
            {
                return new TrackingApiClient(httpClient)
                .GetOrderSupplierFromTrackingId(trackingId);
            });
        }

        internal List<ITrackingDto> SaveTrackingHeats(List<ITrackingDto> trackings)
        {
            return GetClient((httpClient) =>
            {
                var retVal = new TrackingApiClient(httpClient)
                .SaveTrackingHeats(trackings == null ? null : trackings.Cast<TrackingDto>());

                return retVal == null ? null : retVal.ToList<ITrackingDto>();
            });
        }
        #endregion

        #region Booking
        internal IBookingDto GetBooking(int bookingId, BookingExpandMode bookingExpandMode, StockArticleExpandMode stockArticleExpandMode, ProductExpandMode productExpandMode)
        {
            return GetClient((httpClient) =>
            {
                // The result is returned as is, so it may be null.
                IBookingDto cust = new BookingApiClient(httpClient)
                                    .GetBooking(bookingId,
                                                bookingExpandMode,
                                                stockArticleExpandMode,
                                                productExpandMode);

                return cust;
            });
        }
        #endregion

        #region StockMovement
        internal List<IStockMovementDto> GetPMP(List<StockMovementDto> stockMovementList)
        {
            return GetClient((httpClient) =>
            {
                List<IStockMovementDto> retVal = null;
                try
                {
                    // A null response makes ToList throw; that exception is not caught.
                    retVal = new StockMovementApiClient(httpClient)
                    .GetPMP(stockMovementList).ToList<IStockMovementDto>();
                }
                finally
                {
                    // Guarantees a non-null list on a normal return; exceptions from the call are
                    // not caught and still reach the caller.
                    if (retVal == null) { retVal = new List<IStockMovementDto>(); }
                }

                return retVal;
            });
        }

        internal List<IStockMovementProjectDto> GetStockMovementProjects(int idStockMovement)
        {
            return GetClient((httpClient) =>
            {
                List<IStockMovementProjectDto> retVal = null;
                try
                {
                    // A null response makes ToList throw; that exception is not caught.
                    retVal = new StockMovementApiClient(httpClient)
                    .GetStockMovementProjects(idStockMovement).ToList<IStockMovementProjectDto>();
                }
                finally
                {
                    // Guarantees a non-null list on a normal return; exceptions from the call are
                    // not caught and still reach the caller.
                    if (retVal == null) { retVal = new List<IStockMovementProjectDto>(); }
                }

                return retVal;
            });
        }

        internal bool SaveInternalMovements(List<StockInternalMovementDto> internalMovements)
        {
            return GetClient((httpClient) =>
            {
                // Returns the backend's boolean result directly, and exceptions are not caught.
                return new StockMovementApiClient(httpClient)
                .SaveInternalMovements(internalMovements);
            });
        }


        internal ITrackingBarcodeInfoDto GetStockMovementBarcodeInfos(StockMovementBarcodeArgsDto stockMovementBarcodeArgs)
        {
            return GetClient((httpClient) =>
            {
                // The argument is passed through unchanged, and exceptions are not caught.
                return new StockMovementApiClient(httpClient)
                .GetStockMovementBarcodeInfos(stockMovementBarcodeArgs);
            });
        }

        /// <summary>
        ///  Deletes the stock movements.
        /// </summary>
        /// <param name="companyId">company id used for access rights check</param>
        ///<param name="stockMovementIds">Ids of the stock movements to delete</param>
        /// <returns>true if ok</returns>
        /// <exception cref="ApiException">Api exception: list of error messages in e.errorMessages</exception>
        internal bool DeleteStockMovements(int companyId, HashSet<int> stockMovementIds)
        {
            return GetClient((httpClient) =>
            {
                var status = new StockMovementApiClient(httpClient)
                                .DeleteStockMovementByIds(companyId, stockMovementIds);

                // The endpoint returns a status string, and success is decided by comparing it to
                // the enum name "OK"; any other text, including null, gives false.
                return (status == HttpStatusCode.OK.ToString());
            });
        }
        #endregion

        #region StockArticle
        internal IStockArticleDto GetStockArticleValuationUnit(
            int stockArticleId, int profileId, int materialId, int treatmentId, int paintingId, int productId, int catalogPartId)
        {
            return GetClient((httpClient) =>
            {
                IStockArticleDto retVal = null;
                try
                {
                    // All catalogue keys are sent together; the backend decides which of them
                    // identify the article.
                    retVal = new StockManagementApiClient(httpClient)
                    .GetStockArticleValuationUnit(stockArticleId, profileId, materialId,
                                                                     treatmentId, paintingId,
                                                                     productId, catalogPartId);
                }
                catch (ApiException ex)
                {
                    // Only a 404 is absorbed here, so an article with no valuation unit comes back
                    // as null; every other ApiException reaches the caller.
                    if (ex.StatusCode != HttpStatusCode.NotFound) { throw ex; }
                }

                return retVal;
            });
        }

        internal StockArticleUsedTypes GetStockArticleIsUsed(int stockArticleId)
        {
            return GetClient((httpClient) =>
            {
                // The raw backend value is converted to the enum, with
                // default(StockArticleUsedTypes) as the fallback value.
                return new StockManagementApiClient(httpClient)
                .GetStockArticleIsUsed(stockArticleId).ToEnumType(default(StockArticleUsedTypes));
            });
        }
        #endregion

        #region PriceEnquiry
        /// <summary>
        /// Call BL end point to get price enquiries without detail
        /// </summary>
        /// <param name="companyId">The company used for the rights controls</param>
        /// <param name="contractId">The contract id of the optional filter</param>
        /// <param name="projectId">The project id of the optional filter</param>
        /// <param name="priceEnquiryStatusFilter">The status fo the price enquiry (optional)</param>
        /// <param name="priceEnquiryProductionChangeFilter">The production status change of the price enquiry (optional)</param>
        /// <param name="priceEnquiryExpandMode">The price enquiry expand mode</param>
        /// <param name="priceEnquiryDetailExpandMode">The price enquiry detail expand mode</param>
        /// <param name="priceResponseExpandMode">The price response to expand</param>
        /// <returns>The list of price enquiries according to the param</returns>
        /// <exception cref="ApiException">Api exception: list of error messages in e.errorMessages</exception>
        internal List<IPriceEnquiryDto> GetPriceEnquiriesOnly(int companyId,
                                                    int contractId, int projectId,
                                                    PriceEnquiryStatusFilter priceEnquiryStatusFilter,
                                                    PriceEnquiryProductionChangeFilter priceEnquiryProductionChangeFilter,
                                                    PriceEnquiryExpandMode priceEnquiryExpandMode,
                                                    PriceEnquiryDetailExpandMode priceEnquiryDetailExpandMode,
                                                    PriceResponseExpandMode priceResponseExpandMode)
        {
            return GetClient((httpClient) =>
            {
                // Contract and project ids are required ints here, even though they are described
                // as optional filters.
                var retVal = new PriceEnquiryApiClient(httpClient)
                                .GetPriceEnquiries(companyId,
                                                    contractId,
                                                    projectId,
                                                    priceEnquiryStatusFilter,
                                                    priceEnquiryProductionChangeFilter,
                                                    priceEnquiryExpandMode,
                                                    priceEnquiryDetailExpandMode,
                                                    priceResponseExpandMode);

                // A null response is passed through as null.
                return retVal == null ? null : retVal.ToList<IPriceEnquiryDto>();
            });
        }
        #endregion
    }
}
