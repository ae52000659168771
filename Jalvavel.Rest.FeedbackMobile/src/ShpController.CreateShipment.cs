/*
 * Exposes HTTP PUT endpoints of the shipping service that create a shipment, package or carriage,
 * or delete lists of them by id, each delegating to a fresh ShippingMobileService built from the
 * controller's AuthToken. Every endpoint wraps its outcome in a JsonResult envelope with status,
 * message and data instead of letting exceptions escape. A SpFeedbackMobileBusinessException
 * becomes status Fail carrying the exception message, and any other exception is logged and
 * becomes status Error. The empId parameter is used only in those log lines, while cpyId, where
 * present, is passed on to the service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Http;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Jalvavel.Rest.FeedbackMobile.FeedbackException;
using Jalvavel.Rest.FeedbackMobile.Json;
using Jalvavel.Rest.FeedbackMobile.Model.Shipping;
using Jalvavel.Rest.FeedbackMobile.Security;
using Jalvavel.Rest.FeedbackMobile.Service;
using Swashbuckle.Swagger.Annotations;

namespace Jalvavel.Rest.FeedbackMobile
{
    public partial class ShpController : ApiController
    {
        /// <summary>
        /// Passes the shipment to the service and returns the object the service gives back in
        /// data, so callers should read the result rather than rely on the shipment they sent.
        /// </summary>
        [HttpPut]
        [SwaggerOperation("CreateShipment", Tags = new[] { "Shipping Service" })]
        public JsonResult<Shipment> CreateShipment(int empId, Shipment shipment)
        {
            JsonResult<Shipment> response = new JsonResult<Shipment>();

            try
            {
                // A new service is built on every request, so no service state carries over
                // between calls; AuthToken is read at that point.
                var service = new ShippingMobileService(AuthToken);                
                var result = service.CreateShipment( shipment);

                // Status values are the enum member names as strings, and an empty message marks
                // success.
                response.status = JsonResult<Shipment>.Status.Success.ToString();
                response.message = "";
                response.data = result;

            }
            catch (SpFeedbackMobileBusinessException ex)
            {
                // Business exceptions are neither logged nor rethrown, and their message reaches
                // the client unchanged with data cleared to null. This catch has to come before
                // the general Exception catch, because C# rejects a catch clause that follows one
                // for a base type.
                response.status = JsonResult<Shipment>.Status.Fail.ToString();
                response.message = ex.Message;
                response.data = null;
            }
            catch (Exception ex)
            {
                // Only unexpected exceptions are logged. The null-conditional guards against a
                // request that arrives without a body, so building the log line cannot throw a
                // second time inside the handler; a null id is concatenated as an empty string.
                Log.WriteLog(LogEventType.Exception,
                    "shp/CreateShipment error: empId " + empId + " shipmentId " + shipment?.ShipmentId + " " + ex.Message);

                // The raw exception message is also returned to the client here, not only written
                // to the log.
                response.status = JsonResult<Shipment>.Status.Error.ToString();
                response.message = ex.Message;
                response.data = null;
            }

            return response;
        }
        
        /// <summary>
        /// Unlike CreateShipment, this passes cpyId to the service together with the package, while
        /// empId still appears only in the error log.
        /// </summary>
        [HttpPut]
        [SwaggerOperation("CreatePackage", Tags = new[] { "Shipping Service" })]
        public JsonResult<Package> CreatePackage(int empId, int cpyId, Package package)
        {
            JsonResult<Package> response = new JsonResult<Package>();

            try
            {
                var service = new ShippingMobileService(AuthToken);                
                var result = service.CreatePackage(cpyId, package);

                response.status = JsonResult<Package>.Status.Success.ToString();
                response.message = "";
                response.data = result;

            }
            catch (SpFeedbackMobileBusinessException ex)
            {
                response.status = JsonResult<Package>.Status.Fail.ToString();
                response.message = ex.Message;
                response.data = null;
            }
            catch (Exception ex)
            {
                // The packageId in this line is read from the request body, not from the object
                // the service would have returned.
                Log.WriteLog(LogEventType.Exception,
                    "shp/CreatePackage error: empId " + empId + " packageId " + package?.PackageId + " " + ex.Message);

                response.status = JsonResult<Package>.Status.Error.ToString();
                response.message = ex.Message;
                response.data = null;
            }

            return response;
        }
        
        /// <summary>
        /// Takes no cpyId, so the carriage is passed to the service alone.
        /// </summary>
        [HttpPut]
        [SwaggerOperation("CreateCarriage", Tags = new[] { "Shipping Service" })]
        public JsonResult<Carriage> CreateCarriage(int empId, Carriage carriage)
        {
            JsonResult<Carriage> response = new JsonResult<Carriage>();
            
            try
            {
                var service = new ShippingMobileService(AuthToken);
                var result = service.CreateCarriage(carriage);
                
                response.status = JsonResult<Carriage>.Status.Success.ToString();
                response.message = "";
                response.data = result;

            }
            catch (SpFeedbackMobileBusinessException ex)
            {
                response.status = JsonResult<Carriage>.Status.Fail.ToString();
                response.message = ex.Message;
                response.data = null;
            }
            catch (Exception ex)
            {
                Log.WriteLog(LogEventType.Exception,
                    "shp/CreateCarriage error: empId " + empId + " carriageId " + carriage?.CarriageId + " " + ex.Message);

                response.status = JsonResult<Carriage>.Status.Error.ToString();
                response.message = ex.Message;
                response.data = null;
            }

            return response;
        }
        
        /// <summary>
        /// Calls the service's DeleteShipment, which receives the whole id list and returns
        /// nothing, so success means only that no exception was thrown.
        /// </summary>
        [HttpPut]
        [SwaggerOperation("DeleteShipments", Tags = new[] { "Shipping Service" })]
        public JsonResult<string> DeleteShipments(int empId, int cpyId, List<int>shipmentIds)
        {
            JsonResult<string> response = new JsonResult<string>();

            try
            {
                var service = new ShippingMobileService(AuthToken);
                service.DeleteShipment(cpyId, shipmentIds);

                response.status = JsonResult<string>.Status.Success.ToString();
                response.message = "";
                // Data holds a fixed string literal rather than a serialized object, so clients
                // receive it as a plain string value.
                response.data = "{result: true}";
                
            }
            catch (SpFeedbackMobileBusinessException ex)
            {
                response.status = JsonResult<string>.Status.Fail.ToString();
                response.message = ex.Message;
                response.data = null;
            }
            catch (Exception ex)
            {
                // The null-coalescing fallback keeps string.Join from throwing when no id list was
                // bound, so the log line is still written; an empty or missing list logs as
                // nothing after "shipmentIds".
                Log.WriteLog(LogEventType.Exception,
                    "shp/DeleteShipments error: empId " + empId + " shipmentIds " + string.Join(",", shipmentIds ?? new List<int>()) + " " + ex.Message);

                response.status = JsonResult<string>.Status.Error.ToString();
                response.message = ex.Message;
                response.data = null;
            }

            return response;
        }

        /// <summary>
        /// Follows the same steps as DeleteShipments, calling DeletePackage with cpyId and the
        /// package id list.
        /// </summary>
        [HttpPut]
        [SwaggerOperation("DeletePackages", Tags = new[] { "Shipping Service" })]
        public JsonResult<string> DeletePackages(int empId, int cpyId, List<int>packageIds)
        {
            JsonResult<string> response = new JsonResult<string>();

            try
            {
                var service = new ShippingMobileService(AuthToken);
                service.DeletePackage(cpyId, packageIds);

                response.status = JsonResult<string>.Status.Success.ToString();
                response.message = "";
                response.data = "{result: true}";
                
            }
            catch (SpFeedbackMobileBusinessException ex)
            {
                response.status = JsonResult<string>.Status.Fail.ToString();
                response.message = ex.Message;
                response.data = null;
            }
            catch (Exception ex)
            {
                // Uses the same null-coalescing fallback as DeleteShipments, so a missing
                // packageIds list still produces a log line.
                Log.WriteLog(LogEventType.Exception,
                    "shp/DeletePackages error: empId " + empId + " packageIds " + string.Join(",", packageIds ?? new List<int>()) + " " + ex.Message);

                response.status = JsonResult<string>.Status.Error.ToString();
                response.message = ex.Message;
                response.data = null;
            }

            return response;
        }

        /// <summary>
        /// Follows the same steps as DeleteShipments, calling DeleteCarriage with cpyId and the
        /// carriage id list.
        /// </summary>
        [HttpPut]
        [SwaggerOperation("DeleteCarriages", Tags = new[] { "Shipping Service" })]
        public JsonResult<string> DeleteCarriages(int empId, int cpyId, List<int>carriageIds)
        {
            JsonResult<string> response = new JsonResult<string>();

            try
            {
                var service = new ShippingMobileService(AuthToken);
                service.DeleteCarriage(cpyId, carriageIds);

                response.status = JsonResult<string>.Status.Success.ToString();
                response.message = "";
                response.data = "{result: true}";
                
            }
            catch (SpFeedbackMobileBusinessException ex)
            {
                response.status = JsonResult<string>.Status.Fail.ToString();
                response.message = ex.Message;
                response.data = null;
            }
            catch (Exception ex)
            {
                // The fallback works as in the other delete handlers, and the ids are joined with
                // commas, so ids 3 and 7 log as "3,7".
                Log.WriteLog(LogEventType.Exception,
                    "shp/DeleteCarriages error: empId " + empId + " carriageIds " + string.Join(",", carriageIds ?? new List<int>()) + " " + ex.Message);

                response.status = JsonResult<string>.Status.Error.ToString();
                response.message = ex.Message;
                response.data = null;
            }

            return response;
        }

    }
}
