/*
 * Exposes stock bookings as authorized HTTP endpoints under the api/sp/backend/stock prefix. Each
 * action first writes a debug log entry that names the requesting contributor's Subject and Role,
 * then delegates to the injected booking service. Single and batch deletes both go through one
 * DeleteBookings service call that takes a set of ids, and the base controller's DeleteResult
 * builds the response from the returned count. The two GET list and item actions map an empty or
 * null result to 404 with the NotFound error code. Delete, save, booked quantity and stats catch
 * any service exception and answer 500 through ExceptionContent.
 */
using GarteVia.API.Filters;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Objects.Stock;
using Jalvavel.Logic.Services.Stock;
using ZalneBex.Enums;
using ZalneBex.Enums.Base;
using ZalneBex.Enums.Stock;
using ZalneBex.Exceptions;
using ZalneBex.Stock;
using Swashbuckle.Swagger.Annotations;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Web.Http;

namespace GarteVia.API.Controllers.Stock
{
    [RoutePrefix("api/sp/backend/stock")]
    public class BookingController : BackendApiController
    {
        private IDbParams dbParams;
        private IContributor contributor;
        private IBookingService bookingService;

        /// <summary>
        /// Keeps the injected collaborators for the life of the controller instance; contributor
        /// supplies the Subject and Role that every action writes to the debug log.
        /// </summary>
        public BookingController(IDbParams dbParams, IContributor contributor, IBookingService bookingService)
        {
            this.dbParams = dbParams;
            this.contributor = contributor;
            this.bookingService = bookingService;
        }

        /// <summary>
        /// Delete booking.
        /// </summary>
        /// <param name="bookingId"></param>
        /// <returns></returns>
        [Route("booking")]
        [HttpDelete]
        [Authorize]
        [ContributorAuthorize(ModuleFunctionKeys.Bookings, false, false, false, true)]
        [SwaggerResponse(HttpStatusCode.OK, null, typeof(string))]
        [SwaggerResponse(HttpStatusCode.NotFound, null, typeof(string))]
        [SwaggerResponse(HttpStatusCode.InternalServerError, null, typeof(ErrorResponse))]
        public IHttpActionResult DeleteBooking(int bookingId)
        {
            int delResult = 0;
            Log.WriteLog(LogEventType.Debug, String.Format("执行删除操作-->booking id: {0}\r\n请求操作用户:{1}\r\n请求操作用户权限等级:{2}", bookingId, contributor.Subject, contributor.Role), base.GetType().Name, "");

            try
            {
                // Wrapping the single id in a HashSet sends it down the batch delete path, so
                // deleting one booking and deleting many run the same service logic with the same
                // true argument.
                delResult = this.bookingService.DeleteBookings(new HashSet<int>() { bookingId }, true);
            }
            catch (Exception ex)
            {
                // Any exception type from the service becomes a 500; only the service call is
                // inside the try, so a failure while writing the log line above is not caught
                // here.
                return ExceptionContent(ex, HttpStatusCode.InternalServerError);
            }

            // The service's count is handed to the base controller, which picks the HTTP response
            // from it.
            return DeleteResult(delResult);
        }

        /// <summary>
        /// Delete many bookings.
        /// </summary>
        /// <param name="bookingIds"></param>
        /// <returns></returns>
        [Route("bookings")]
        [HttpDelete]
        [Authorize]
        [ContributorAuthorize(ModuleFunctionKeys.Bookings, false, false, false, true)]
        [SwaggerResponse(HttpStatusCode.OK, null, typeof(string))]
        [SwaggerResponse(HttpStatusCode.NotFound, null, typeof(string))]
        [SwaggerResponse(HttpStatusCode.InternalServerError, null, typeof(ErrorResponse))]
        public IHttpActionResult DeleteBookings(int[] bookingIds)
        {
            int delResult = 0;
            // The ids are joined into one comma-separated string so this log line records which
            // bookings were requested.
            Log.WriteLog(LogEventType.Debug, String.Format("执行删除多个booking操作-->booking id: {0}\r\n请求操作用户:{1}\r\n请求操作用户权限等级:{2}", bookingIds != null ? String.Join(",", bookingIds) : null, contributor.Subject, contributor.Role), base.GetType().Name, "");
            try
            {
                // A null array is forwarded as null rather than as an empty set; ToHashSet drops
                // duplicates, so [5, 5, 7] reaches the service as {5, 7}.
                delResult = this.bookingService.DeleteBookings(bookingIds != null ? bookingIds.ToHashSet() : null, true);
            }
            catch (Exception ex)
            {
                return ExceptionContent(ex, HttpStatusCode.InternalServerError);
            }

            return DeleteResult(delResult);
        }

        /// <summary>
        /// Get a list of bookings for the specified criterias.
        /// </summary>
        /// <param name="companyId"></param>
        /// <param name="contractId"></param>
        /// <param name="projectId"></param>
        /// <param name="nestingId"></param>
        /// <param name="stockArticleId"></param>
        /// <param name="length"></param>
        /// <param name="width"></param>
        /// <param name="plateOffcutId"></param>
        /// <param name="trackingId"></param>
        /// <param name="locationId"></param>
        /// <param name="bookingStatus"></param>
        /// <param name="bookingExpandMode"></param>
        /// <param name="stockArticleExpandMode"></param>
        /// <param name="productExpandMode"></param>
        /// <returns></returns>
        [Route("bookings")]
        [HttpGet]
        [Authorize]
        [ContributorAuthorize(ModuleFunctionKeys.Bookings, true, false, false, false)]
        [SwaggerResponse(HttpStatusCode.OK, null, typeof(IEnumerable<BookingDto>))]
        [SwaggerResponse(HttpStatusCode.NotFound, null, typeof(string))]
        public IHttpActionResult GetBookings(
            int companyId = -1,
            int contractId = -1,
            int projectId = -1,
            int nestingId = -1,
            int stockArticleId = -1,
            double length = -1,
            double width = -1,
            int plateOffcutId = -1,
            int trackingId = -1,
            int locationId = -1,
            BookingStatus bookingStatus = BookingStatus.All,
            BookingExpandMode bookingExpandMode = BookingExpandMode.None,
            StockArticleExpandMode stockArticleExpandMode = StockArticleExpandMode.None,
            ProductExpandMode productExpandMode = ProductExpandMode.Default)
        {
            // Only the ten numeric filters are logged; bookingStatus and the three expand modes
            // are left out of the message.
            Log.WriteLog(LogEventType.Debug, String.Format("查询booking信息:\r\ncompany id: {0} contract id: {1} project id: {2} nesting id: {3} stockarticle id: {4} length:{5} width: {6} plate offcut id: {7} tracking id: {8} location id: {9}\r\n请求操作用户:{10}\r\n请求操作用户权限等级:{11}",
                companyId, contractId, projectId, nestingId, stockArticleId, length, width, plateOffcutId, trackingId, locationId, contributor.Subject, contributor.Role), base.GetType().Name, "");

            List<IBookingDto> result = null;

            // Omitted query values arrive as their declared defaults (-1, All, None or Default)
            // and are passed on unchanged; the null-conditional turns a null sequence into a null
            // list so it reaches the NotFound branch below.
            List<IBookingDto> bookings = bookingService.GetBookings(companyId, contractId, projectId, nestingId, stockArticleId, length, width, plateOffcutId, trackingId, locationId, bookingStatus, bookingExpandMode, stockArticleExpandMode, productExpandMode)?.ToList();

            result = bookings;

            // A null list and an empty list are both reported as 404 with the NotFound code text,
            // so a query matching nothing never yields an empty 200 array; this action has no
            // catch, so a service exception leaves the action unhandled here.
            if (result != null && result.Count() > 0)
                return Ok(result);
            else
                return Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());
        }
        /// <summary>
        /// Fetches one booking by id, passing the three expand modes to the service unchanged and
        /// turning a null result into 404.
        /// </summary>
        [Route("booking")]
        [HttpGet]
        [Authorize]
        [ContributorAuthorize(ModuleFunctionKeys.Bookings, true, false, false, false)]
        [SwaggerResponse(HttpStatusCode.OK, null, typeof(BookingDto))]
        [SwaggerResponse(HttpStatusCode.NotFound, null, typeof(string))]
        public IHttpActionResult GetBooking(
            int bookingId,
            BookingExpandMode bookingExpandMode = BookingExpandMode.None,
            StockArticleExpandMode stockArticleExpandMode = StockArticleExpandMode.None,
            ProductExpandMode productExpandMode = ProductExpandMode.Default)
        {
            Log.WriteLog(LogEventType.Debug, String.Format("查询booking id为{0}的信息\r\n请求操作用户:{1}用户权限等级:{2}", bookingId, contributor.Subject, contributor.Role), base.GetType().Name, "");
            IBookingDto result = this.bookingService.GetBooking(bookingId, bookingExpandMode, stockArticleExpandMode, productExpandMode);

            if (result == null)
            {
                return Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());
            }

            return Ok(result);
        }

        /// <summary>
        /// Create / update list of bookings in a transaction.
        /// Either all or no bookings will be updated, if errors happen.
        /// The BBooking.ID property determines the differentiation between create and update. If value is 0, Booking gets created, otherwise updated.
        /// The id value that was assigned during creation has to given via the BBooking.ID property for any upcoming updates. Otherwise a new booking is created.
        /// </summary>
        /// <param name="bookings"></param>
        /// <returns></returns>
        [Route("booking/savelist")]
        [HttpPost]
        [Authorize]
        [ContributorAuthorize(ModuleFunctionKeys.Bookings, false, true, true, false)]
        [SwaggerResponse(HttpStatusCode.OK, null, typeof(List<BookingDto>))]
        [SwaggerResponse(HttpStatusCode.Conflict, null, typeof(ErrorResponse))]
        [SwaggerResponse(HttpStatusCode.InternalServerError, null, typeof(ErrorResponse))]
        public IHttpActionResult SaveBookings([FromBody] List<BookingSaveDto> bookings)
        {
            // The message records only who asked, not how many bookings were sent or their ids.
            Log.WriteLog(LogEventType.Debug, $"批量修改booking请求操作用户:{contributor.Subject}用户权限等级:{contributor.Role}", base.GetType().Name, "");

            List<IBookingDto> result = null;

            try
            {
                // ToList<IBookingSaveDto>() builds a new list typed to the interface, since a
                // List<BookingSaveDto> cannot be passed where a List<IBookingSaveDto> is expected;
                // a null body is forwarded as null.
                result = this.bookingService.SaveBookings(bookings != null ? bookings.ToList<IBookingSaveDto>() : null, true);
            }
            catch (Exception ex)
            {
                return ExceptionContent(ex, HttpStatusCode.InternalServerError);
            }
            // Unlike the GET actions, a null result from the service still returns 200 here.
            return Ok(result);
        }

        /// <summary>
        /// Get booked quantity for the parameters. The database only returns a Nest for the specified date, if the article has been assigned by the nest.
        /// </summary>
        /// <param name="dateTime"></param>
        /// <param name="profileId"></param>
        /// <param name="materialId"></param>
        /// <param name="trackingId"></param>
        /// <param name="nestingId"></param>
        /// <param name="storageId"></param>
        /// <param name="locationId"></param>
        /// <param name="length"></param>
        /// <param name="treatmentId"></param>
        /// <param name="width"></param>
        /// <param name="contractId"></param>
        /// <param name="projectId"></param>
        /// <param name="plateOffcutId"></param>
        /// <param name="productId"></param>
        /// <returns>integer</returns>
        [Route("bookedqty")]
        [HttpGet]
        [Authorize]
        [ContributorAuthorize(ModuleFunctionKeys.Bookings, true, false, false, false)]
        [SwaggerResponse(HttpStatusCode.OK, null, typeof(int))]
        [SwaggerResponse(HttpStatusCode.InternalServerError, null, typeof(ErrorResponse))]
        public IHttpActionResult GetBookedQuantity(DateTime dateTime, int profileId, int materialId, int trackingId, int nestingId, int storageId, int locationId, double length,
            int treatmentId = -1, double width = 0.0, int contractId = -1, int projectId = -1, int plateOffcutId = -1, int productId = -1)
        {
            // The log records every filter except dateTime.
            Log.WriteLog(LogEventType.Debug, String.Format("getting booked quantity...\r\nprofile id: {0} material id: {1} tracking id: {2} nesting id: {3} storage id: {4} location id: {5} treatment id: {6} length: {7} width: {8} contract id: {9} project id: {10} plate offcut id: {11} product id: {12}\r\n请求操作用户:{13}\r\n请求操作用户权限等级:{14}",
                profileId, materialId, trackingId, nestingId, storageId, locationId, treatmentId, length, width, contractId, projectId, plateOffcutId, productId, contributor.Subject, contributor.Role), base.GetType().Name, "");

            int bookedQty = 0;

            try
            {
                // treatmentId is passed fourth, ahead of trackingId, although it is an optional
                // parameter near the end of the action's own signature; the eight leading
                // parameters are required, while width defaults to 0.0 and the other optional ids
                // to -1.
                bookedQty = this.bookingService.GetBookedQuantity(dateTime, profileId, materialId, treatmentId, trackingId, nestingId, storageId, locationId, length, width, contractId, projectId, plateOffcutId, productId);
            }
            catch (Exception ex)
            {
                return ExceptionContent(ex, HttpStatusCode.InternalServerError);
            }

            // The count is returned as is; 0 comes back as a 200 with 0, never as 404.
            return Ok(bookedQty);
        }

        /// <summary>
        /// Get booking stats.
        /// </summary>
        /// <param name="companyId">Filter by company ID (optional)</param>
        /// <returns>The stats which contain partlist info and plateOffcut info.</returns>
        [Route("bookingstats")]
        [HttpGet]
        [Authorize]
        [ContributorAuthorize(ModuleFunctionKeys.Bookings, true, false, false, false)]
        [SwaggerResponse(HttpStatusCode.OK, null, typeof(BookingStats))]
        [SwaggerResponse(HttpStatusCode.InternalServerError, null, typeof(ErrorResponse))]
        public IHttpActionResult GetBookingStats(int companyId = -1)
        {
            Log.WriteLog(LogEventType.Debug, String.Format("getting booking stats...\r\ncompany id: {0}\r\n请求操作用户:{1}\r\n请求操作用户权限等级:{2}", companyId, contributor.Subject, contributor.Role), base.GetType().Name, "");

            IBookingStats result = null;

            try
            {
                // companyId is -1 when the query omits it and is passed through unchanged.
                result = this.bookingService.GetBookingStats(companyId);
            }
            catch (Exception ex)
            {
                return ExceptionContent(ex, HttpStatusCode.InternalServerError);
            }

            // A null stats object from the service is still returned with 200.
            return Ok(result);
        }
    }
}
