/*
 * Exposes two authorized PATCH actions for shipping products to destock, each delegating to the
 * shipment service injected in the constructor. One fetches the products matching the body
 * arguments. The other destocks a body list for a company, with a flag that allows partial
 * destock. Both log the caller's subject and role first and turn any exception thrown by the
 * service into a 500 response through ExceptionContent. Both answer 404 with the NotFound error
 * code text when the service's result is empty or false.
 */
using GarteVia.API.Controllers;
using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Services.Ship;
using ZalneBex.Enums;
using ZalneBex.Exceptions;
using ZalneBex.Ship;
using Swashbuckle.Swagger.Annotations;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Web.Http;

namespace GarteVia.API.Controllers.Ship
{
    [RoutePrefix("api/sp/backend/ship")]
    public class ShipmentController : BackendApiController
    {
        IDbParams dbParams;
        IContributor contributor;
        IShipmentService shipmentService;

        public ShipmentController(IDbParams dbParams, IContributor contributor, IShipmentService shipmentService)
        {
            this.dbParams = dbParams;
            this.contributor = contributor;
            this.shipmentService = shipmentService;
        }

        [Route("shippingproducttodestock")]
        [HttpPatch]
        [Authorize]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(IEnumerable<ShippingProductDto>))]
        [SwaggerResponse(HttpStatusCode.NotFound, Type = typeof(string))]
        [SwaggerResponse(HttpStatusCode.InternalServerError, Type = typeof(ErrorResponse))]
        public IHttpActionResult GetShippingProductToDestock([FromBody] ShippingProductArgsDto args)
        {
            ValvoNia.Base.Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Information, "Found user is " + contributor.Subject + " with role: " + contributor.Role, GetType().Name);

            // If the service throws, the catch block returns early, so the check below only ever
            // sees the service's own result.
            IList<IShippingProductDto> sp = null;

            try
            {
                sp = shipmentService.GetShippingProductToDestock(args);
            }
            catch (System.Exception ex)
            {
                return ExceptionContent(ex, HttpStatusCode.InternalServerError);
            }

            // Null and an empty list both lead to 404, so 200 always carries at least one product.
            if (sp != null && sp.Count > 0)
            {
                return Ok(sp);
            }

            return Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());
        }

        [Route("destockshippingproduct")]
        [HttpPatch]
        [Authorize]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(bool))]
        [SwaggerResponse(HttpStatusCode.NotFound, Type = typeof(string))]
        [SwaggerResponse(HttpStatusCode.InternalServerError, Type = typeof(ErrorResponse))]
        public IHttpActionResult DestockShippingProducts(int companyId, [FromBody] List<ShippingProductToDestockDto> shippingProductToDestockList, bool allowPartialDestock)
        {
            ValvoNia.Base.Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Information, "Found user is " + contributor.Subject + " with role: " + contributor.Role, GetType().Name);

            bool retVal = false;

            try
            {
                // ToList re-types the concrete DTO list as a list of the interface type the
                // service expects, and a null body is passed on as null rather than as an empty
                // list.
                retVal = shipmentService.DestockShippingProducts(companyId, shippingProductToDestockList is null ? null : shippingProductToDestockList.ToList<IShippingProductToDestockDto>(), allowPartialDestock);
            }
            catch (System.Exception ex)
            {
                return ExceptionContent(ex, HttpStatusCode.InternalServerError);
            }

            // When the service returns false without throwing, the client gets 404 rather than 200
            // with false, so a successful response always carries true.
            if (retVal)
            {
                return Ok(retVal);
            }

            return Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());
        }
    }
}
