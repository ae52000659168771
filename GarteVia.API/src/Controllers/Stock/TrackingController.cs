/*
 * Exposes stock certificate and tracking operations as Web API endpoints under the
 * api/sp/backend/stock prefix, each action a thin adapter over one call to the injected tracking
 * or order service. Every action writes an information log entry that includes the caller's
 * Subject and Role from the contributor, calls a single service method and maps the outcome to an
 * HTTP result. Several actions first reject a null body with 400, and a null service result from a
 * read becomes 404 with the NotFound error code as text. Most writes, and label generation, wrap
 * the service call so that any thrown exception becomes an ExceptionContent response with status
 * 500. The controller holds no state of its own beyond the four injected dependencies.
 */
namespace GarteVia.API.Controllers.Stock
{
    using Filters;
    using ZalneBex.Exceptions;
    using Swashbuckle.Swagger.Annotations;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Net;
    using System.Web.Http;
    using ValvoNia.Base.Enums;
    using ValvoNia.Base;
    using ZalneBex.Stock;
    using ZalneBex.Enums;
    using ZalneBex.Enums.Base;
    using ZalneBex.Enums.Stock;
    using Jalvavel.Logic.Objects;
    using Jalvavel.Logic.Services.Stock;


    /// <summary>
    /// WebService which gives access to Tracking related API functionality.
    /// </summary>
    [RoutePrefix("api/sp/backend/stock")]
    public class TrackingController : BackendApiController
    {
        #region Fields

        /// <summary>
        /// Each field is set once by the constructor and never reassigned anywhere in this class.
        /// </summary>
        private IDbParams dbParams;
        /// <summary>
        /// Supplies the Subject and Role that every action writes into its log entry.
        /// </summary>
        private IContributor contributor;
        private ITrackingService trackingService;
        /// <summary>
        /// Used only by GetOrdersForCertificate; every other action goes through trackingService.
        /// </summary>
        private IOrderService orderService;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Stores the four dependencies as given, without null checks, so a null one only fails
        /// when an action first uses it.
        /// </summary>
        public TrackingController(IDbParams dbParams,
                              IContributor contributor,
                              ITrackingService trackingService,
                              IOrderService orderService)
        {
            this.dbParams = dbParams;
            this.contributor = contributor;
            this.trackingService = trackingService;
            this.orderService = orderService;
        }

        #endregion Constructors

        #region Endpoints

        #region Certificates

        /// <summary>
        /// Lists certificates matching the query-string filters. Each id defaults to -1 when
        /// omitted and is passed to the service unchanged, so how -1 is treated is decided there.
        /// Read actions pass only the Certificates module key to ContributorAuthorize.
        /// </summary>
        [Route("certificates")]
        [HttpGet]
        [Authorize]
        [SwaggerResponse(HttpStatusCode.OK, type: typeof(IEnumerable<CertificateDto>))]
        [SwaggerResponse(HttpStatusCode.NotFound, type: typeof(string))]
        [ContributorAuthorize(ModuleFunctionKeys.Certificates)]
        public IHttpActionResult GetCertificates(int companyId = -1, int orderId = -1, int supplierId = -1, int certificateId = -1, int trackingId = -1,
                                                 int stockArticleId = -1, CertificateExpandMode certificateExpandMode = CertificateExpandMode.None)
        {
            // The format takes eight arguments in this order: the six ids, then Subject and Role;
            // the expand mode is not logged.
            Log.WriteLog(LogEventType.Information, string.Format(Strings.Info_StockTrackingController_Tracking_GetCertificatesFrom, companyId, orderId, supplierId,
                                                                                                        certificateId, trackingId, stockArticleId, contributor.Subject, contributor.Role), GetType().Name);

            // Only a null result maps to 404; an empty collection is returned as 200 with an empty
            // list.
            var result = trackingService.GetCertificates(companyId, orderId, supplierId, certificateId, trackingId, stockArticleId, certificateExpandMode);
            if (result == null)
                return Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());

            return Ok(result);
        }

        /// <summary>
        /// certificateId is the only parameter without a default. The four expand modes default to
        /// None and companyId to null, and all are forwarded to the service as given.
        /// </summary>
        [Route("certificate")]
        [HttpGet]
        [Authorize]
        [SwaggerResponse(HttpStatusCode.OK, type: typeof(CertificateDto))]
        [SwaggerResponse(HttpStatusCode.NotFound, type: typeof(string))]
        [ContributorAuthorize(ModuleFunctionKeys.Certificates)]
        public IHttpActionResult GetCertificate(int certificateId, CertificateExpandMode certificateExpandMode = CertificateExpandMode.None, TrackingExpandMode trackingExpandMode = TrackingExpandMode.None, 
                                                DeliveryExpandMode deliveryExpandMode = DeliveryExpandMode.None, DeliveryDetailExpandMode deliveryDetailExpandMode = DeliveryDetailExpandMode.None, int? companyId = null)
        {
            // Only certificateId and the caller are logged, not the expand modes or companyId.
            Log.WriteLog(LogEventType.Information, string.Format(Strings.Info_StockTrackingController_Tracking_GetCertificateFrom, certificateId, contributor.Subject,
                                                            contributor.Role), GetType().Name);


            var result = trackingService.GetCertificate(certificateId, certificateExpandMode, trackingExpandMode, deliveryExpandMode, deliveryDetailExpandMode, companyId);
            if (result == null)
                return Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());

            return Ok(result);
        }

        /// <summary>
        /// Shares the certificate route with GET, PUT and DELETE, told apart by HTTP verb. The body
        /// is not null-checked here, so a missing body reaches the service as null. Although
        /// Conflict is declared for Swagger, the catch maps every exception type to 500.
        /// </summary>
        [Route("certificate")]
        [HttpPost]
        [Authorize]
        [SwaggerResponse(HttpStatusCode.OK, type: typeof(CertificateDto))]
        [SwaggerResponse(HttpStatusCode.Conflict, type: typeof(ErrorResponse))]
        [SwaggerResponse(HttpStatusCode.InternalServerError, type: typeof(ErrorResponse))]
        [ContributorAuthorize(ModuleFunctionKeys.Certificates, false, true)]
        public IHttpActionResult CreateCertificate([FromBody] CertificateDto certificate)
        {
            // The log entry is built by concatenation and carries only the caller, no certificate
            // data.
            Log.WriteLog(LogEventType.Information, Strings.PostTM + contributor.Subject + Strings.From + contributor.Role + Strings.PostTM2, GetType().Name);

            // Declared outside the try so the Ok below can return it; a null from the service is
            // returned as 200 with no content, unlike the read actions, which give 404.
            ICertificateDto result = null;
            try
            {
                result = trackingService.CreateCertificate(certificate);
            }
            catch (Exception e)
            {
                return ExceptionContent(e, HttpStatusCode.InternalServerError);
            }

            return Ok(result);
        }

        /// <summary>
        /// Differs from CreateCertificate by the optional transactionToken query value, null when
        /// omitted, which TokenFromString converts before the service call.
        /// </summary>
        [Route("certificate/save")]
        [HttpPost]
        [Authorize]
        [SwaggerResponse(HttpStatusCode.OK, type: typeof(CertificateDto))]
        [SwaggerResponse(HttpStatusCode.Conflict, type: typeof(ErrorResponse))]
        [SwaggerResponse(HttpStatusCode.InternalServerError, type: typeof(ErrorResponse))]
        [ContributorAuthorize(ModuleFunctionKeys.Certificates, false, true, true)]
        public IHttpActionResult SaveCertificate([FromBody] CertificateDto certificateDto, string transactionToken = null)
        {
            // Reuses the same log strings as SaveTrackings, so entries from the two actions read
            // alike.
            Log.WriteLog(LogEventType.Information, Strings.Info_PostTickets + contributor.Subject + Strings.TicketsFrom + contributor.Role +
                                Strings.Info_PostTickets2, GetType().Name);

            ICertificateDto result = null;
            try
            {
                // TokenFromString runs inside the try, so a failure while converting the token
                // also becomes a 500 response.
                result = trackingService.SaveCertificate(certificateDto, TokenFromString(transactionToken));
            }
            catch (Exception e)
            {
                return ExceptionContent(e, HttpStatusCode.InternalServerError);
            }

            return Ok(result);
        }

        /// <summary>
        /// No id is taken from the URL, so the record to update can only be identified from the
        /// body.
        /// </summary>
        [Route("certificate")]
        [HttpPut]
        [Authorize]
        [SwaggerResponse(HttpStatusCode.OK, type: typeof(CertificateDto))]
        [SwaggerResponse(HttpStatusCode.Conflict, type: typeof(ErrorResponse))]
        [SwaggerResponse(HttpStatusCode.InternalServerError, type: typeof(ErrorResponse))]
        [ContributorAuthorize(ModuleFunctionKeys.Certificates, false, false, true)]
        public IHttpActionResult UpdateCertificate([FromBody] CertificateDto certificate)
        {
            if (certificate == null)
                return BadRequest();

            // certificate.Id is read here, outside the try; a missing request body gives
            // BadRequest above before the service is called.
            Log.WriteLog(LogEventType.Information, string.Format(Strings.Info_UpdateProfile, certificate.Id, contributor.Subject, contributor.Role), GetType().Name);

            ICertificateDto result = null;
            try
            {
                result = trackingService.UpdateCertificate(certificate);

            }
            catch (Exception e)
            {
                return ExceptionContent(e, HttpStatusCode.InternalServerError);
            }

            return Ok(result);
        }

        /// <summary>
        /// Deletes one certificate by wrapping its id in a one-element set for the batch
        /// DeleteCertificates call; the integer returned is handed to DeleteResult, which builds
        /// the response.
        /// </summary>
        [Route("certificate")]
        [HttpDelete]
        [Authorize]
        [SwaggerResponse(HttpStatusCode.OK, type: typeof(string))]
        [SwaggerResponse(HttpStatusCode.NotFound, type: typeof(string))]
        [SwaggerResponse(HttpStatusCode.InternalServerError, type: typeof(ErrorResponse))]
        [ContributorAuthorize(ModuleFunctionKeys.Certificates, false, false, false, true)]
        public IHttpActionResult DeleteCertificate(int certificateId)
        {
            // Starts at 0 and is overwritten only by a successful call; on an exception the catch
            // returns first, so DeleteResult never sees the initial value.
            var result = 0;
            Log.WriteLog(LogEventType.Information, string.Format(Strings.Info_DeleteCertificate, certificateId, contributor.Subject, contributor.Role), GetType().Name);

            try
            {
                result = trackingService.DeleteCertificates(new HashSet<int> { certificateId });
            }
            catch (Exception e)
            {
                return ExceptionContent(e, HttpStatusCode.InternalServerError);
            }

            return DeleteResult(result);
        }

        /// <summary>
        /// Sits among the certificate endpoints and uses the Certificates module key, but queries
        /// orderService. companyId defaults to -1 and onlyMissingCertificate to false, and both go
        /// to the service unchanged.
        /// </summary>
        [Route("certificate/orders")]
        [HttpGet]
        [Authorize]
        [SwaggerResponse(HttpStatusCode.OK, type: typeof(IEnumerable<OrderDto>))]
        [SwaggerResponse(HttpStatusCode.NotFound, type: typeof(string))]
        [ContributorAuthorize(ModuleFunctionKeys.Certificates)]
        public IHttpActionResult GetOrdersForCertificate(int companyId = -1, bool onlyMissingCertificate = false)
        {
            Log.WriteLog(LogEventType.Information, string.Format(Strings.Info_StockOrderController_Order_GetOrdersForCertificate, companyId, onlyMissingCertificate,
                                                            contributor.Subject, contributor.Role), GetType().Name);

            var result = orderService.GetOrdersForCertificate(companyId, onlyMissingCertificate);
            if (result == null)
                return Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());

            return Ok(result);
        }

        #endregion Certificates

        /// <summary>
        /// This and every tracking action below carry only Authorize, without a
        /// ContributorAuthorize module check. orderId has no default, so it must be supplied.
        /// </summary>
        [Route("trackings/notcertified")]
        [HttpGet]
        [Authorize]
        [SwaggerResponse(HttpStatusCode.OK, type: typeof(IEnumerable<TrackingDto>))]
        [SwaggerResponse(HttpStatusCode.NotFound, type: typeof(string))]
        public IHttpActionResult GetNotCertifiedTrackings(int orderId)
        {
            Log.WriteLog(LogEventType.Information, string.Format(Strings.Info_GetNotCertifiedTrackings, orderId, contributor.Subject, contributor.Role), GetType().Name);
            // The call is not wrapped in a try, so an exception from the service leaves the action
            // without passing through ExceptionContent.
            var result = trackingService.GetNotCertifiedTrackings(orderId);
            if (result == null)
                return Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());

            return Ok(result);
        }

        /// <summary>
        /// Reads trackings through PATCH with a filter body; POST on the same route is
        /// SaveTrackings. A null filter gives 400.
        /// </summary>
        [Route("trackings")]
        [HttpPatch]
        [Authorize]
        [SwaggerResponse(HttpStatusCode.OK, type: typeof(IEnumerable<TrackingDto>))]
        [SwaggerResponse(HttpStatusCode.NotFound, type: typeof(string))]
        public IHttpActionResult GetTrackings([FromBody] TrackingListFilterDto trackingListFilterDto)
        {
            if (trackingListFilterDto == null)
                return BadRequest();

            // The entry is assembled from one formatted fragment per filter field plus ExpandMode,
            // so a field added to the filter is logged only if a fragment for it is appended here.
            Log.WriteLog(LogEventType.Information,
                string.Format(Strings.Info_GetTracking_CompanyID, trackingListFilterDto.CompanyId)
                + string.Format(Strings.Info_GetTracking_TrackingID, trackingListFilterDto.TrackingId) +
                string.Format(Strings.Info_GetTracking_ProfileID, trackingListFilterDto.ProfileId) +
                string.Format(Strings.Info_GetTracking_MaterialID, trackingListFilterDto.MaterialId) +
                string.Format(Strings.Info_GetTracking_TreatmentID, trackingListFilterDto.TreatmentId) +
                string.Format(Strings.Info_GetTracking_ProductID, trackingListFilterDto.ProductId) +
                string.Format(Strings.Info_GetTracking_Length, trackingListFilterDto.Length) +
                string.Format(Strings.Info_GetTracking_Width, trackingListFilterDto.Width) +
                Strings.Info_GetTracking_ExpandMode + trackingListFilterDto.ExpandMode.ToString() +
                Strings.Info_GetTrackingsFrom + contributor.Subject + Strings.Info_GetTrackingsFrom2 + contributor.Role + Strings.Info_GetTrackingsFrom3
            , GetType().Name);

            var result = trackingService.GetTrackings(trackingListFilterDto);
            if (result == null)
                return Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());

            return Ok(result);
        }

        /// <summary>
        /// companyId comes from the query string and the list from the body.
        /// </summary>
        [Route("trackings")]
        [HttpPost]
        [Authorize]
        [SwaggerResponse(HttpStatusCode.OK, type: typeof(List<TrackingDto>))]
        [SwaggerResponse(HttpStatusCode.NotFound, type: typeof(string))]
        [SwaggerResponse(HttpStatusCode.InternalServerError, type: typeof(ErrorResponse))]
        public IHttpActionResult SaveTrackings(int companyId, [FromBody] List<TrackingDto> trackings)
        {
            Log.WriteLog(LogEventType.Information, Strings.Info_PostTickets + contributor.Subject + Strings.TicketsFrom + contributor.Role + Strings.Info_PostTickets2, GetType().Name);

            try
            {
                // The null-conditional ToList turns a null body into a null argument, not an empty
                // list. The null check and Ok sit inside the try, so 404 is reached only when the
                // service returns null normally.
                var result = trackingService.SaveTrackings(companyId, trackings?.ToList<ITrackingDto>());

                if (result == null)
                    return Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());

                return Ok(result);
            }
            catch (Exception e)
            {
                return ExceptionContent(e, HttpStatusCode.InternalServerError);
            }
        }

        /// <summary>
        /// Uses the same filter type as GetTrackings, but the log entry covers DateTime, StorageId,
        /// LocationId and PlateOffcutId and leaves out TrackingId.
        /// </summary>
        [Route("trackings/available")]
        [HttpPatch]
        [Authorize]
        [SwaggerResponse(HttpStatusCode.OK, type: typeof(IEnumerable<TrackingDto>))]
        [SwaggerResponse(HttpStatusCode.NotFound, type: typeof(string))]
        public IHttpActionResult GetAvailableTrackings([FromBody] TrackingListFilterDto trackingListFilterDto)
        {
            if (trackingListFilterDto == null)
                return BadRequest();

            Log.WriteLog(LogEventType.Information, string.Format(Strings.Info_GetTracking_Date, trackingListFilterDto.DateTime) +
                                                    string.Format(Strings.Info_GetTracking_ProfileID, trackingListFilterDto.ProfileId) +
                                                    string.Format(Strings.Info_GetTracking_MaterialID, trackingListFilterDto.MaterialId) +
                                                    string.Format(Strings.Info_GetTracking_TreatmentID, trackingListFilterDto.TreatmentId) +
                                                    string.Format(Strings.Info_GetTracking_Length, trackingListFilterDto.Length) +
                                                    string.Format(Strings.Info_GetTracking_Width, trackingListFilterDto.Width) +
                                                    string.Format(Strings.Info_GetTracking_Storage, trackingListFilterDto.StorageId) +
                                                    string.Format(Strings.Info_GetTracking_Location, trackingListFilterDto.LocationId) +
                                                    string.Format(Strings.Info_GetTracking_Company, trackingListFilterDto.CompanyId) +
                                                    string.Format(Strings.Info_GetTracking_PlateOffcut, trackingListFilterDto.PlateOffcutId) +
                                                    string.Format(Strings.Info_GetTracking_ProductID, trackingListFilterDto.ProductId) +
                                                    Strings.Info_GetTracking_ExpandMode + trackingListFilterDto.ExpandMode.ToString() +
                                                    Strings.Info_GetTrackingsFrom + contributor.Subject + Strings.Info_GetTrackingsFrom2 + contributor.Role + Strings.Info_GetTrackingsFrom3
            , GetType().Name);

            var result = trackingService.GetAvailableTrackings(trackingListFilterDto);
            if (result == null)
                return Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());

            return Ok(result);
        }

        /// <summary>
        /// Builds the same log entry as GetAvailableTrackings field for field and differs only in
        /// the service method it calls.
        /// </summary>
        [Route("trackings/availableformanualbar")]
        [HttpPatch]
        [Authorize]
        [SwaggerResponse(HttpStatusCode.OK, type: typeof(IEnumerable<TrackingDto>))]
        [SwaggerResponse(HttpStatusCode.NotFound, type: typeof(string))]
        public IHttpActionResult GetAvailableTrackingsForManualBar([FromBody] TrackingListFilterDto trackingListFilterDto)
        {
            if (trackingListFilterDto == null)
                return BadRequest();

            Log.WriteLog(LogEventType.Information, string.Format(Strings.Info_GetTracking_Date, trackingListFilterDto.DateTime) +
                                                    string.Format(Strings.Info_GetTracking_ProfileID, trackingListFilterDto.ProfileId) +
                                                    string.Format(Strings.Info_GetTracking_MaterialID, trackingListFilterDto.MaterialId) +
                                                    string.Format(Strings.Info_GetTracking_TreatmentID, trackingListFilterDto.TreatmentId) +
                                                    string.Format(Strings.Info_GetTracking_Length, trackingListFilterDto.Length) +
                                                    string.Format(Strings.Info_GetTracking_Width, trackingListFilterDto.Width) +
                                                    string.Format(Strings.Info_GetTracking_Storage, trackingListFilterDto.StorageId) +
                                                    string.Format(Strings.Info_GetTracking_Location, trackingListFilterDto.LocationId) +
                                                    string.Format(Strings.Info_GetTracking_Company, trackingListFilterDto.CompanyId) +
                                                    string.Format(Strings.Info_GetTracking_PlateOffcut, trackingListFilterDto.PlateOffcutId) +
                                                    string.Format(Strings.Info_GetTracking_ProductID, trackingListFilterDto.ProductId) +
                                                    Strings.Info_GetTracking_ExpandMode + trackingListFilterDto.ExpandMode.ToString() +
                                                    Strings.Info_GetTrackingsFrom + contributor.Subject + Strings.Info_GetTrackingsFrom2 + contributor.Role + Strings.Info_GetTrackingsFrom3
            , GetType().Name);

            var result = trackingService.GetAvailableTrackingsForManualBar(trackingListFilterDto);
            if (result == null)
                return Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());

            return Ok(result);
        }

        /// <summary>
        /// Looks a tracking up by company and name with every expand mode fixed at None, so this
        /// route cannot ask for expanded data. The name is passed on without any null or blank
        /// check here.
        /// </summary>
        [Route("trackingName")]
        [HttpGet]
        [Authorize]
        [SwaggerResponse(HttpStatusCode.OK, type: typeof(TrackingDto))]
        [SwaggerResponse(HttpStatusCode.NotFound, type: typeof(string))]
        public IHttpActionResult GetTrackingByName(int companyId, string name)
        {
            Log.WriteLog(LogEventType.Information, string.Format(Strings.Info_GetTracking_TrackingName, companyId, name, contributor.Subject, contributor.Role), GetType().Name);
            var result = trackingService.GetTrackingByName(companyId, name, TrackingExpandMode.None, CertificateExpandMode.None, DeliveryExpandMode.None, DeliveryDetailExpandMode.None);
            if (result == null)
                return Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());

            return Ok(result);
        }

        /// <summary>
        /// Rejects a null args, a null LabelsInfos or an empty LabelsInfos with 400 before any
        /// logging or service work.
        /// </summary>
        [Route("trackings/labels")]
        [HttpPost]
        [Authorize]
        [SwaggerResponse(HttpStatusCode.OK, type: typeof(TrackingLabelsGenerationResultDto))]
        [SwaggerResponse(HttpStatusCode.InternalServerError, type: typeof(ErrorResponse))]
        [SwaggerResponse(HttpStatusCode.NotFound, type: typeof(string))]
        public IHttpActionResult GenerateTrackingLabels([FromBody] GenerateTrackingLabelsArgsDto args)
        {
            if (args == null || args.LabelsInfos == null || !args.LabelsInfos.Any())
                return BadRequest();

            // Builds one comma-separated line per label of TrackingId, Length, Width, LocationId
            // and Copies, each ended by Environment.NewLine; two labels might give
            // 12,3000,1500,4,2 and then 13,6000,0,4,1. The string is only logged, never sent to
            // the service.
            var serialisedArgs = "";
            foreach (var arg in args.LabelsInfos)
            {
                serialisedArgs += string.Format("{0},{1},{2},{3},{4}", arg.TrackingId, arg.Length, arg.Width, arg.LocationId, arg.Copies) + Environment.NewLine;
            }

            Log.WriteLog(LogEventType.Information, Strings.Info_GenerateTrackingLabels + contributor.Subject + Strings.Info_GenerateTrackingLabels2 + contributor.Role
                                                    + Strings.Info_GenerateTrackingLabels3, GetType().Name);

            // The Guid gets its own entry only when it is not blank; this call and the next pass
            // no source name, unlike the other log calls.
            if (!string.IsNullOrWhiteSpace(args.Guid)) Log.WriteLog(LogEventType.Information, Strings.Info_GenerateTrackingLabels4 + args.Guid);
            Log.WriteLog(LogEventType.Information, serialisedArgs ?? "");

            ITrackingLabelsGenerationResultDto result = null;
            try
            {
                result = trackingService.GenerateTrackingLabels(args);
            }
            catch (Exception e)
            {
                return ExceptionContent(e, HttpStatusCode.InternalServerError);
            }

            // A null result after a normal return gives 404, while an exception has already given
            // 500.
            if (result == null)
                return Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());

            return Ok(result);
        }

        /// <summary>
        /// A null body or a blank TrackingNumber gives 400. Otherwise the response is always 200,
        /// and the validation outcome travels in the result's ValidationError rather than in the
        /// HTTP status.
        /// </summary>
        [Route("tracking/validate")]
        [HttpPatch]
        [Authorize]
        [SwaggerResponse(HttpStatusCode.OK, type: typeof(TrackingValidationResultDto))]
        public IHttpActionResult ValidateTracking([FromBody] TrackingValidationInfoDto validationInfo)
        {
            if (validationInfo == null || string.IsNullOrWhiteSpace(validationInfo.TrackingNumber ))
                return BadRequest();

            Log.WriteLog(LogEventType.Information, Strings.Info_ValidateTracking + validationInfo.TrackingNumber + Strings.Info_ValidateTrackingFrom + contributor.Subject
                                                        + Strings.Info_ValidateTrackingFrom2 + contributor.Role + Strings.Info_ValidateTrackingFrom3
                                                        , GetType().Name);
            ITrackingValidationResultDto result = null;
            if (validationInfo != null)
            {
                result = trackingService.ValidateTracking(validationInfo);
                // Reads result.ValidationError right after the call, so this line relies on
                // ValidateTracking returning a non-null result.
                Log.WriteLog(LogEventType.Information, string.Format(Strings.Info_ValidateTracking3, validationInfo.TrackingNumber, result.ValidationError)
                                                        , GetType().Name);
            }
              
            return Ok(result);
        }

        /// <summary>
        /// The route says supplierId, but the input is a trackingId query value; the action returns
        /// the SupplierDto the service finds for it, or 404 when it returns null.
        /// </summary>
        [Route("supplierId")]
        [HttpGet]
        [Authorize]
        [SwaggerResponse(HttpStatusCode.OK, type: typeof(SupplierDto))]
        [SwaggerResponse(HttpStatusCode.NotFound, type: typeof(string))]
        public IHttpActionResult GetOrderSupplierFromTrackingId(int trackingId)
        {            
            Log.WriteLog(LogEventType.Information, string.Format(Strings.info_GetOrderSupplierFromTrackingId, trackingId, contributor.Subject, contributor.Role), GetType().Name);
            var result = trackingService.GetOrderSupplierFromTrackingId(trackingId);
            if (result == null)
                return Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());

            return Ok(result);
        }
        #endregion Endpoints

        /// <summary>
        /// Takes no companyId, unlike SaveTrackings, and the service call sits outside any try, so
        /// an exception leaves this action without passing through ExceptionContent. A null body
        /// reaches the service as null through the null-conditional ToList.
        /// </summary>
        [Route("trackings/heats")]
        [HttpPost]
        [Authorize]
        [SwaggerResponse(HttpStatusCode.OK, type: typeof(List<TrackingDto>))]
        [SwaggerResponse(HttpStatusCode.NotFound, type: typeof(string))]
        [SwaggerResponse(HttpStatusCode.InternalServerError, type: typeof(ErrorResponse))]
        public IHttpActionResult SaveTrackingHeats([FromBody] List<TrackingDto> trackings)
        {
            Log.WriteLog(LogEventType.Information, Strings.Info_PostTrHeats + contributor.Subject + Strings.Info_PostTrHeats2 + contributor.Role + Strings.Info_PostTrHeats3
                                                        , GetType().Name);

            var result = trackingService.SaveTrackingHeats(trackings?.ToList<ITrackingDto>());

            if (result == null)
                return Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());

            return Ok(result);
        }

        #region For barcodes on Mobile Client
        /// <summary>
        /// Reads barcode information through PATCH with a body carrying TrackingId, LocationId and
        /// PlateOffcutId; a null body gives 400.
        /// </summary>
        [Route("tracking/barcode")]
        [HttpPatch]
        [Authorize]
        [SwaggerResponse(HttpStatusCode.OK, type: typeof(TrackingBarcodeInfoDto))]
        [SwaggerResponse(HttpStatusCode.NotFound, type: typeof(string))]
        public IHttpActionResult GetTrackingBarcodeInfos([FromBody] TrackingBarcodeArgsDto trackingBarcodeArgs)
        {

            if (trackingBarcodeArgs == null)
                return BadRequest();

            // Each fragment appends its own {0} placeholder to a resource string, and the last one
            // adds {0}, {1} and {2} for PlateOffcutId, Subject and Role; a brace inside those
            // resource strings would be read as a format item by string.Format.
            Log.WriteLog(LogEventType.Information,
               string.Format(Strings.info_GetTrackingBarcodeInfos + "{0}", trackingBarcodeArgs.TrackingId)
               + string.Format(Strings.info_GetTrackingBarcodeInfos2 + "{0}", trackingBarcodeArgs.LocationId)
               + string.Format(Strings.info_GetTrackingBarcodeInfos3 + "{0}" + Strings.info_GetTrackingBarcodeInfos4 + "{1}" + Strings.info_GetTrackingBarcodeInfos5 + "{2}",
                               trackingBarcodeArgs.PlateOffcutId, contributor.Subject, contributor.Role)
           , GetType().Name);

            // Not wrapped in a try, so exceptions pass out of the action; only a null result is
            // mapped, to 404.
            var result = trackingService.GetTrackingBarcodeInfos(trackingBarcodeArgs);

            if (result == null)
                return Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());

            return Ok(result);
        }
        #endregion
    }
}
