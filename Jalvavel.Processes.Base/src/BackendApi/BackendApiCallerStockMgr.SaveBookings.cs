/*
 * Wraps the stock, booking, offcut, article, traceability and certificate endpoints of a backend
 * API as methods of a partial caller class. Most methods follow one pattern. They call LogIn, and
 * only if it succeeds they open an HttpClient from GetHttpClient in a using block, build a
 * generated API client around it, make one call and convert the reply to interface-typed lists or
 * DTOs. When LogIn returns false, these methods return their default of null, 0 or false without
 * contacting the server. The remaining methods hand a lambda to the base class's Get or GetBool
 * helpers, which supply the client argument to that lambda. The methods keep no fields of their
 * own, and each inline call opens and disposes its own HttpClient.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using ZalneBex.Enums.Base;
using ZalneBex.Enums.Feedback;
using ZalneBex.Enums.Stock;
using ZalneBex.Feedback;
using ZalneBex.Nesting;
using ZalneBex.Stock;
using Jalvavel.Processes.Api;
using Jalvavel.Processes.Api.Model;

namespace Jalvavel.Processes.Base.BackendApi
{
    internal partial class BackendApiCallerStockMgr : BackendApiCaller
    {

        /// <summary>
        /// Returns the saved bookings as IBookingDto. The result stays null when LogIn fails or
        /// when the API reply is null, because the null-conditional operators skip the conversion.
        /// </summary>
        public List<IBookingDto> SaveBookings(List<IBookingSaveDto> bookingsDto)
        {           
            List<IBookingDto> bookingDtos = null;
            if (LogIn())
            {
                using (var httpClient = GetHttpClient())
                {
                    var client = new BookingApiClient(httpClient);
                    // Cast is lazy, so each element is checked only when the client enumerates it.
                    // An element that is an IBookingSaveDto but not a BookingSaveDto raises
                    // InvalidCastException at that point. A null input list reaches the client as
                    // null.
                    bookingDtos = client.SaveBookings(bookingsDto?.Cast<BookingSaveDto>())?.ToList<IBookingDto>();
                }
            }
            return bookingDtos;
        }

        /// <summary>
        /// The -1 and 0 defaults are forwarded to the client unchanged. The method returns 0 both
        /// when LogIn fails and when the server reports zero, so the result alone cannot tell these
        /// cases apart.
        /// </summary>
        public int GetBookedQuantity(System.DateTime dateTime, int profileId, int materialId, int trackingId, int nestingId, int storageId, int locationId, double length, int treatmentId = -1, double width = 0, int contractId = -1, int projectId = -1, int plateOffcutId = -1, int productId = -1)
        {
            var result = 0;
            if (LogIn())
            {
                using (var httpClient = GetHttpClient())
                {
                    var client = new BookingApiClient(httpClient);
                    result = client.GetBookedQuantity(dateTime, profileId, materialId, trackingId, nestingId, storageId, locationId, length, treatmentId, width, contractId, projectId, plateOffcutId, productId);
                }
            }
            return result;
        }

        public List<IPlateOffcutDto> GetAvailablePlateOffcuts(System.DateTime dateTime, int profileId, int materialId, int storageId, int locationId, double length, int treatmentId = -1, double width = 0)
        {
            List<IPlateOffcutDto> result = null;
            if (LogIn())
            {
                using (var httpClient = GetHttpClient())
                {
                    try
                    {
                        var client = new StockManagementApiClient(httpClient);
                        // The client takes width before treatmentId, the reverse of this method's
                        // parameter order, so the two arguments are swapped here to match.
                        result = client.GetAvailablePlateOffcuts(dateTime, profileId, materialId, storageId, locationId, length, width, treatmentId).ToList<IPlateOffcutDto>();
                    }
                    finally
                    {
                        // This block runs only inside the LogIn branch. When LogIn fails, the
                        // method returns null rather than an empty list.
                        result ??= new List<IPlateOffcutDto>();
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Queries offcuts through the nesting client, not the stock-management client that
        /// GetAvailablePlateOffcuts uses. The nullable filters and trackingNumber are passed
        /// through as given.
        /// </summary>
        public List<IPlateOffcutDto> GetPlateOffcuts(int companyId, int profileId, int materialId, double length, double width, int treatmentId, bool? searchInStockLevel, int? storageId, int? locationId, string trackingNumber, DateTimeOffset? dateTime)
        {
            List<IPlateOffcutDto> result = null;
            if (LogIn())
            {
                using (var httpClient = GetHttpClient())
                {
                    try
                    {
                        var client = new NestingApiClient(httpClient);
                        result = client.GetPlateOffcuts(companyId, profileId, materialId, length, width, treatmentId, searchInStockLevel, storageId, locationId, trackingNumber, dateTime).ToList<IPlateOffcutDto>();
                    }
                    finally
                    {
                        result ??= new List<IPlateOffcutDto>();
                    }
                }
            }
            return result;
        }

        public List<IStockMovementDto> GetStockMovementsList(IStockMovementFilterDto stockMovementFilterDto)
        {
            List<IStockMovementDto> stockMovementDtos = null;
            if (LogIn())
            {
                using (var httpClient = GetHttpClient())
                {
                    try
                    {
                        var client = new StockMovementApiClient(httpClient);
                        // The as cast yields null when the filter is not a StockMovementFilterDto.
                        // Such a filter is then sent as null instead of raising an exception.
                        stockMovementDtos = client.GetStockMovements(stockMovementFilterDto as StockMovementFilterDto).ToList<IStockMovementDto>();
                    }
                    finally
                    {
                        stockMovementDtos ??= new List<IStockMovementDto>();
                    }
                }
            }
            return stockMovementDtos;
        } 

        /// <summary>
        /// This method and the six after it pass a lambda to the base class's Get or GetBool. The
        /// lambda receives the client argument and builds the matching API client from it.
        /// </summary>
        public List<IStockMovementDto> GetPMP(List<StockMovementDto> stockMovementList)
        {
            return Get(client => new StockMovementApiClient(client).GetStockMovementsPMP(stockMovementList.Cast<StockMovementDto>()).ToList<IStockMovementDto>());
        }

        public List<IStockMovementProjectDto> GetStockMovementProjects(int idStockMovement)
        {
            // The null-conditional keeps a null reply as null instead of calling ToList on it.
            return Get(client => new StockMovementApiClient(client).GetStockMovementProjects(idStockMovement)?.ToList<IStockMovementProjectDto>());
        }

        public bool SaveInternalMovements(List<StockInternalMovementDto> internalMovements)
        {
            // A null movement list reaches the client as null.
            return GetBool(client => new StockMovementApiClient(client).SaveInternalMovements(internalMovements?.Cast<StockInternalMovementDto>()), false);
        }

        public virtual ITrackingBarcodeInfoDto GetStockMovementBarcodeInfos(StockMovementBarcodeArgsDto stockMovementBarcodeArgs)
        {
            return Get<ITrackingBarcodeInfoDto>(client => new StockMovementApiClient(client).GetStockMovementBarcodeInfos(stockMovementBarcodeArgs));
        }

        public bool DeleteStockMovementByIds(int companyId, HashSet<int> stockMovementIds)
        {
            return Get(client => new StockMovementApiClient(client).DeleteStockMovementsById(companyId, stockMovementIds));
        }

        public List<IStockMovementDto> SaveStockInput(StockMovementDto stockInput, byte[] transactionToken = null)
        {
            List<IStockMovementDto> stockMovements = null;

            if (LogIn())
            {
                using (var httpClient = GetHttpClient())
                {
                    var client = new StockMovementApiClient(httpClient);
                    // The optional token is sent Base64-encoded, so the bytes {1, 2, 3} become
                    // "AQID". A null token is sent as null.
                    stockMovements = new List<IStockMovementDto>(client.SaveStockInput(transactionToken != null ? System.Convert.ToBase64String(transactionToken) : null, stockInput));
                }
            }

            return stockMovements;
        }

        public List<IStockMovementDto> SaveStockOutput(StockMovementDto stockOutput)
        {
            List<IStockMovementDto> stockMovements = null;

            if (LogIn())
            {
                using (var httpClient = GetHttpClient())
                {
                    var client = new StockMovementApiClient(httpClient);
                    // Copying the reply into a new List means a null reply raises
                    // ArgumentNullException instead of returning null. The same holds for every
                    // method here that builds its result with the List constructor.
                    stockMovements = new List<IStockMovementDto>(client.SaveStockOutput(stockOutput));
                }
            }

            return stockMovements;
        }

        public async Task<List<IStockMovementDto>> SaveStockOutputAsync(StockMovementDto stockOutput)
        {
            List<IStockMovementDto> stockMovements = null;

            if (LogIn())
            {
                using (var httpClient = GetHttpClient())
                {
                    var client = new StockMovementApiClient(httpClient);
                    // The await runs inside the using block, so the HttpClient is disposed only
                    // after the response has arrived. LogIn itself is called synchronously before
                    // any await.
                    stockMovements = new List<IStockMovementDto>(await client.SaveStockOutputAsync(stockOutput));
                }
            }

            return stockMovements;
        }

        public IAutoStockOutputResponseDto RunAutoStockOutput(int companyId)
        {
            IAutoStockOutputResponseDto autoStockOutputResponse = null;

            if (LogIn())
            {
                using (var httpClient = GetHttpClient())
                {
                    var client = new StockMovementApiClient(httpClient);
                    // The response DTO is returned as received from the client, or null when LogIn
                    // fails.
                    autoStockOutputResponse = client.RunAutoStockOutput(companyId);
                }
            }

            return autoStockOutputResponse;
        }

        public List<IFeedbackBarStockDto> GetFeedbackBarStocks(int companyId, FeedbackBarStockStatusFilter feedbackBarStockStatusFilter)
        {
            List<IFeedbackBarStockDto> feedbackBarStockDtos = null;
            if (LogIn())
            {
                using (var httpClient = GetHttpClient())
                {
                    var client = new StockManagementApiClient(httpClient);
                    // The status filter is forwarded unchanged, and the reply is copied into a new
                    // list.
                    feedbackBarStockDtos = new List<IFeedbackBarStockDto>(client.GetFeedbackBarStocks(companyId, feedbackBarStockStatusFilter));
                }
            }
            return feedbackBarStockDtos;
        }

        public List<IAutoStockOutputResultDto> RunManualAutoStockOutput(List<FeedbackBarStockDto> feedbackBarStockDtos)
        {
            List<IAutoStockOutputResultDto> autoStockOutputResult = null;

            if (LogIn())
            {
                using (var httpClient = GetHttpClient())
                {
                    var client = new StockMovementApiClient(httpClient);
                    // The feedback bar stock list is passed to the client as given, without
                    // casting or filtering.
                    autoStockOutputResult = new List<IAutoStockOutputResultDto>(client.RunManualAutoStockOutput(feedbackBarStockDtos));
                }
            }

            return autoStockOutputResult;
        }

        public List<IAutoStockOutputResultDto> FixAutoStockOutput(List<FeedbackBarStockDto> feedbackBarStockDtos)
        {
            List<IAutoStockOutputResultDto> autoStockOutputResult = null;
            if (LogIn())
            {
                using (var httpClient = GetHttpClient())
                {
                    var client = new StockMovementApiClient(httpClient);
                    // Sends the same kind of list as RunManualAutoStockOutput, but to the client's
                    // FixAutoStockOutput call.
                    autoStockOutputResult = new List<IAutoStockOutputResultDto>(client.FixAutoStockOutput(feedbackBarStockDtos));
                }
            }
            return autoStockOutputResult;
        }

        public List<IStockArticleDto> GetStockArticlesList(int prfId = -1, int matId = -1, int trtId = -1, int pntId = -1, int productId = -1, int companyId = -1)
        {
            List<IStockArticleDto> stockArticles = null;

            if (LogIn())
            {
                using (var httpClient = GetHttpClient())
                {
                    try
                    {
                        var client = new StockManagementApiClient(httpClient);
                        // The two trailing filter arguments are always passed as null.
                        stockArticles = client.GetStockArticles(prfId, matId, trtId, pntId, productId, companyId, null, null).ToList<IStockArticleDto>();
                    }
                    catch (ApiException e)
                    {
                        // A 404 is treated as "no articles": the exception is swallowed, and the
                        // finally below turns the still-null result into an empty list. Any other
                        // API status is rethrown.
                        if (e.StatusCode != HttpStatusCode.NotFound)
                        {
                            throw;
                        }
                    }
                    finally
                    {
                        stockArticles ??= new List<IStockArticleDto>();
                    }
                }
            }

            return stockArticles;
        }
        /// <summary>
        /// This method has no finally, so a 404 and a failed LogIn both return null rather than an
        /// empty value.
        /// </summary>
        public IStockArticleDto GetStockArticle(int profileId = -1, int materialId = -1, int treatmentId = -1, int paintingId = -1, int productId = -1)
        {
            IStockArticleDto stockArticle = null;

            if (LogIn())
            {
                using (var httpClient = GetHttpClient())
                {
                    try
                    {
                        var client = new StockManagementApiClient(httpClient);
                        stockArticle = client.GetStockArticle(profileId, materialId, treatmentId, paintingId, productId);
                    }
                    catch (ApiException e)
                    {
                        if (e.StatusCode != HttpStatusCode.NotFound)
                        {
                            throw;
                        }
                    }
                }
            }

            return stockArticle;
        }
        /// <summary>
        /// Returns the article as the server sends it back after saving, or null when LogIn fails.
        /// </summary>
        public IStockArticleDto SaveStockArticle(StockArticleDto dorrevikDto)
        {
            IStockArticleDto stockArticle = null;

            if (LogIn())
            {
                using (var httpClient = GetHttpClient())
                {
                    var client = new StockManagementApiClient(httpClient);
                    stockArticle = client.SaveStockArticle(dorrevikDto) ;
                }
            }

            return stockArticle;
        }
        /// <summary>
        /// Returns true only once the delete call has returned without an exception. False means
        /// LogIn failed, and API errors propagate to the caller.
        /// </summary>
        public bool DeleteStockArticle(int dorrevikId)
        {
            var r = false;


            if (LogIn())
            {
                using (var httpClient = GetHttpClient())
                {
                    var client = new StockManagementApiClient(httpClient);
                    client.DeleteStockArticle(dorrevikId);
                    r = true;
                }
            }

            return r;
        }

        /// <summary>
        /// All seven identifiers default to -1 and are forwarded to the client in the same order.
        /// </summary>
        public IStockArticleDto GetStockArticleValuationUnit(int stockArticleId = -1, int profileId = -1, int materialId = -1, int treatmentId = -1, int paintingId = -1, int productId = -1, int catalogPartId = -1)
        {
            return Get<IStockArticleDto>(client => 
                new StockManagementApiClient(client).GetStockArticleValuationUnit(
                    stockArticleId,
                    profileId,
                    materialId,
                    treatmentId,
                    paintingId,
                    productId,
                    catalogPartId
                ));
        }

        /// <summary>
        /// The result comes straight from Get, typed as StockArticleUsedTypes.
        /// </summary>
        public StockArticleUsedTypes GetStockArticleIsUsed(int stockArticleId)
        {
            return Get(client =>
                new StockManagementApiClient(client).GetStockArticleIsUsed(stockArticleId)
            );
        }

        /// <summary>
        /// The client expects a list, so the single nesting feedback item is wrapped in a
        /// one-element list.
        /// </summary>
        public PcsStockInfoList GetPcsStockInfoList(int cpyId, NestingFeedbackInfo nestingFeedbackInfo)
        {
            PcsStockInfoList pcsStockInfoList = null;

            if (LogIn())
            {
                using (var httpClient = GetHttpClient())
                {
                    var client = new StockTraceabilityApiClient(httpClient);
                    var instanceList = client.GetStockInfoList(cpyId, new List<NestingFeedbackInfo>() { nestingFeedbackInfo });
                    // A null reply leaves the result null. Otherwise a new PcsStockInfoList is
                    // built, and each returned entry is added to it in order.
                    if (instanceList != null)
                    {
                        pcsStockInfoList = new PcsStockInfoList();
                        foreach (var info in instanceList)
                            pcsStockInfoList.Add(info);
                    }
                }
            }

            return pcsStockInfoList;
        }

        public TrackingIdValidationResult ValidateTrackingId(int cpyId, string trackingId, NestingFeedbackInfo nestingFeedbackInfo)
        {
            TrackingIdValidationResult trackingIdValidationResult = null;

            if (LogIn())
            {
                using (var httpClient = GetHttpClient())
                {
                    var client = new StockTraceabilityApiClient(httpClient);
                    // As in GetPcsStockInfoList, the single feedback item is sent as a one-element
                    // list.
                    trackingIdValidationResult = client.ValidateTrackingId(cpyId, trackingId, new List<NestingFeedbackInfo>() { nestingFeedbackInfo });
                }
            }

            return trackingIdValidationResult;
        }

        /// <summary>
        /// The expand modes and cpyId default to null and are passed unchanged to the tracking
        /// client. The method returns null when LogIn fails.
        /// </summary>
        public ICertificateDto GetCertificate(
            int certificateId,
            CertificateExpandMode? certificateExpandMode = null,
            TrackingExpandMode? trackingExpandMode = null,
            DeliveryExpandMode? deliveryExpandMode = null,
            DeliveryDetailExpandMode? deliveryDetailExpandMode = null,
            int? cpyId = null)
        {
            ICertificateDto certificate = null;

            if (LogIn())
            {
                using (var httpClient = GetHttpClient())
                {
                    var client = new TrackingApiClient(httpClient);
                    certificate = client.GetCertificate(certificateId, certificateExpandMode, trackingExpandMode, deliveryExpandMode, deliveryDetailExpandMode,cpyId);
                }
            }

            return certificate;
        }
    }
}
