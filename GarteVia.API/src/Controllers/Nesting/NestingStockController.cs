/*
 * Serves three authorized write endpoints under api/sp/backend/nesting that save a nesting stock
 * list, delete a nesting's unused nesting stocks and convert unmanaged purchases to purchases,
 * each by delegating to the injected nesting stock service. The optional transactionToken query
 * string is turned into the service argument by TokenFromString, and responses are shaped by the
 * helpers ExceptionContent and DeleteResult. Each action logs the caller at TRACE level and runs
 * its service call inside a try/catch that passes any exception to ExceptionContent with
 * InternalServerError. Otherwise the save and convert actions return 200 with whatever the service
 * returned.
 */
using Jalvavel.Logic;
using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Services.Nesting;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ZalneBex;
using ZalneBex.Enums;
using ZalneBex.Nesting;
using System;
using System.Net;
using System.Web.Http;
using Microsoft.AspNet.SignalR.Hubs;
using System.Collections.Generic;
using System.Linq;
using ZalneBex.Exceptions;

namespace GarteVia.API.Controllers.Nesting
{
    // Inside the namespace, so that the alias wins over the namespace GarteVia.API.Swagger.
    using Swagger = Swashbuckle.Swagger.Annotations.SwaggerResponseAttribute;
    /// <summary>
    /// Provides nesting functions.
    /// </summary>
    [RoutePrefix("api/sp/backend/nesting")]
    public class NestingStockController : BackendApiController
    {
        private IDbParams dbParams;
        /// <summary>
        /// Supplies the Subject and Role written into the trace log entries.
        /// </summary>
        private IContributor contributor;

        // Injected services
        private INestingStockService nestingStockService;

        /// <summary>
        /// Instantiates the controller with dependency injection.
        /// </summary>
        public NestingStockController(IDbParams dbParams, IContributor contributor, INestingStockService nestingStockService)
        {
            this.dbParams = dbParams;
            this.contributor = contributor;
            this.nestingStockService = nestingStockService;
        }

        /// <summary>
        /// Creates a new nesting(dorrevik).
        /// </summary>
        [HttpPost]
        [Route("nestingstocks")]
        [Authorize]
        [Swagger(HttpStatusCode.OK, null, typeof(NestingStockDtoList))]
        [Swagger(HttpStatusCode.Conflict, null, typeof(ErrorResponse))]
        [Swagger(HttpStatusCode.InternalServerError, null, typeof(ErrorResponse))]
        public IHttpActionResult SaveNestingStockListRequest([FromBody] NestingNestingStockDto nestingNestingStockDto, string transactionToken = null)
        {
            Log.WriteLog(LogEventType.TRACE, "POST request made by '" + contributor.Subject + "'  '" + contributor.Role + "' to create nesting(dorrevik)", GetType().Name);

            // Declared before the try so it is still in scope for the Ok call after the catch.
            INestingStockDtoList nestingStockList = null;
            try
            {
                // The token conversion runs inside the try, so an exception from TokenFromString
                // is handled the same way as one from the service. A null token is also passed
                // through TokenFromString.
                nestingStockList = nestingStockService.SaveNestingStockList(nestingNestingStockDto, TokenFromString(transactionToken));
            }
            catch (Exception e)
            {
                // Any exception type lands here and is handed to ExceptionContent with
                // InternalServerError as the status.
                return ExceptionContent(e, HttpStatusCode.InternalServerError);
            }

            // Whatever the service returned, including null, is sent with 200.
            return Ok(nestingStockList);
        }

        /// <summary>
        /// Deletes all unused nesting stocks.
        /// </summary>
        [HttpDelete]
        [Route("unusednestingstock")]
        [Authorize]
        [Swagger(HttpStatusCode.OK, null, typeof(string))]
        [Swagger(HttpStatusCode.InternalServerError, null, typeof(ErrorResponse))]
        public IHttpActionResult DeleteUnusedNestingStock(int nestingId)
        {
            // The message puts the caller in the "made by" slot and the nesting id after "of".
            Log.WriteLog(LogEventType.TRACE, $"DELETE request made by '{contributor.Subject}'  '{contributor.Role}' to delete unused nestingstocks of nesting '{nestingId}'", GetType().Name);

            try
            {
                // The service call returns nothing, so success is known only because no exception
                // was thrown.
                nestingStockService.DeleteUnusedNeststk(nestingId);
            }
            catch (Exception e)
            {
                // Logs the failure at ERROR level before the error response is built; the
                // exception itself is not passed to this log call.
                Log.WriteLog(LogEventType.ERROR, "DELETE request nestingstocks to delete unused nestingstock failed.", "", "");
                return ExceptionContent(e, HttpStatusCode.InternalServerError);
            }

            // The success message is written at TRACE level with empty extra arguments, like
            // the failure message above.
            Log.WriteLog(LogEventType.TRACE, "DELETE request nestingstocks to delete unused nestingstock succeeded.", "", "");
            // DeleteResult always gets a fixed count of 1, because the service call yields no
            // count of removed stocks.
            return DeleteResult(1);
        }

        /// <summary>
        /// Converts one or more unmanaged purchases into purchases, updating them in the database.
        /// </summary>
        [HttpPatch]
        [Route("unmanagedpurchase/topurchase")]
        [Authorize]
        [Swagger(HttpStatusCode.OK, null, typeof(IEnumerable<INeststkDto>))]
        [Swagger(HttpStatusCode.InternalServerError, null, typeof(ErrorResponse))]
        public IHttpActionResult ConvertUnmanagedPurchaseToPurchase(
            [FromBody] HashSet<int> neststkIds, string transactionToken = null)
        {
            // The body binds to a HashSet, so duplicate ids collapse before logging and the
            // service call; for example, [4,4,7] becomes 4,7. This join runs outside the try, so
            // an exception here does not go through ExceptionContent.
            var idStr = string.Join(",", neststkIds);
            // The id list fills the 'made by' slot, and the caller's subject and role follow
            // 'for'.
            Log.WriteLog(LogEventType.TRACE, $"PATCH request made by Ids '{idStr}' to convert unmanaged purchase into purchase for '{contributor.Subject}' '{contributor.Role}'.", GetType().Name);

            IEnumerable<INeststkDto> res = null;
            try
            {
                // The converted stock entries the service returns are sent back unchanged with
                // 200.
                res = nestingStockService.ConvertUnmanagedPurchaseToPurchase(neststkIds, TokenFromString(transactionToken));
            }
            catch (Exception e)
            {
                return ExceptionContent(e, HttpStatusCode.InternalServerError);
            }

            return Ok(res);

        }
    }
}
