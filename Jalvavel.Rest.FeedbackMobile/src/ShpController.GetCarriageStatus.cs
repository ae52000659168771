/*
 * Exposes shipping status reads and updates as HTTP actions on the partial ShpController, each
 * delegating one call to a ShippingMobileService built from the request's AuthToken. Each action
 * wraps the outcome in a JsonResult envelope with one of three statuses. Success carries the data
 * and an empty message, Fail carries null data and the business exception's message, and Error
 * carries null data after the failure is logged. Each request builds its own service instance, so
 * the actions need no call order. The empId and employeeId parameters are never passed to the
 * service and appear only in error log lines.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using Jalvavel.Rest.FeedbackMobile.FeedbackException;
using Jalvavel.Rest.FeedbackMobile.Json;
using Jalvavel.Rest.FeedbackMobile.Security;
using Jalvavel.Rest.FeedbackMobile.Service;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Jalvavel.Rest.FeedbackMobile.Model.Shipping;
using CarriageStatus = Jalvavel.Rest.FeedbackMobile.Model.Shipping.CarriageStatus;
using PackageStatus = Jalvavel.Rest.FeedbackMobile.Model.Shipping.PackageStatus;
using Swashbuckle.Swagger.Annotations;

namespace Jalvavel.Rest.FeedbackMobile
{
    /// <summary>
    /// Every action passes through FbkAuthorize before its body runs, so AuthToken below is read
    /// only for requests that filter let through.
    /// </summary>
    // [FbkAuthorize]: one copy, on ShpController.cs.
    public partial class ShpController : ApiController
    {
        // AuthToken: one copy, in ShpController.AuthToken.cs (the token FbkAuthorize stores in the request properties).
        
        [HttpGet]
        [SwaggerOperation("GetCarriageStatus", Tags = new[] { "Shipping Service" })]
        public JsonResult<List<CarriageStatus>> GetCarriageStatus(int empId, int carriageId)
        {
            // The envelope is created before the try so either catch block can fill it and the
            // single return at the end always has something to send.
            var r = new JsonResult<List<CarriageStatus>>();
            try
            {
                // A fresh service per request means no service state carries over from one call to
                // the next.
                var service = new ShippingMobileService(AuthToken);
                // Only carriageId selects what is read; empId takes no part in the lookup.
                var map = service.GetCarriageStatus(carriageId);

                r.data = map;
                r.status = JsonResult<List<CarriageStatus>>.Status.Success.ToString();
                r.message = "";
            }
            catch (SpFeedbackMobileBusinessException ex)
            {
                // Business exceptions count as expected failures: they are reported as Fail with
                // their message and are not logged. This catch must stay above catch (Exception),
                // since C# rejects a specific catch placed after a general one that already covers
                // it.
                r.status = JsonResult<List<CarriageStatus>>.Status.Fail.ToString();
                r.data = null;
                r.message = ex.Message;
            }
            catch (Exception ex)
            {
                // ex.Message is appended with no separator, so carriageId 7 and a message
                // "Timeout" log as "... p_carriageId 7Timeout".
                Log.WriteLog(LogEventType.Error, "GetCarriageStatus  empId " + empId.ToString() + " p_carriageId " + carriageId.ToString() + ex.Message, "", "");
                // The action returns normally instead of rethrowing, so the exception never
                // reaches Web API's own error handling and the client learns of it only through
                // the status field.
                r.status = JsonResult<List<CarriageStatus>>.Status.Error.ToString();
                r.data = null;
                r.message = ex.Message;
            }
            return r;
        }
        
        /// <summary>
        /// Same envelope pattern as GetCarriageStatus, keyed by packageId; empId is used only in
        /// the error log.
        /// </summary>
        [HttpGet]
        [SwaggerOperation("GetPackageStatus", Tags = new[] { "Shipping Service" })]
        public JsonResult<List<PackageStatus>> GetPackageStatus(int empId, int packageId)
        {
            var r = new JsonResult<List<PackageStatus>>();
            try
            {
                var service = new ShippingMobileService(AuthToken);
                var map = service.GetPackageStatus(packageId);

                r.data = map;
                r.status = JsonResult<List<PackageStatus>>.Status.Success.ToString();
                r.message = "";
            }
            catch (SpFeedbackMobileBusinessException ex)
            {
                r.status = JsonResult<List<PackageStatus>>.Status.Fail.ToString();
                r.data = null;
                r.message = ex.Message;
            }
            catch (Exception ex)
            {
                Log.WriteLog(LogEventType.Error, "GetPackageStatus  empId " + empId.ToString() + " p_packageId " + packageId.ToString() + ex.Message, "", "");
                r.status = JsonResult<List<PackageStatus>>.Status.Error.ToString();
                r.data = null;
                r.message = ex.Message;
            }
            return r;
        }
        
        /// <summary>
        /// shipmentStatus is a complex type, so Web API binds it from the request body by default,
        /// while empId comes from the URI.
        /// </summary>
        [HttpPut]
        [SwaggerOperation("UpdateShipmentStatus", Tags = new[] { "Shipping Service" })]
        public JsonResult<Shipment> UpdateShipmentStatus(int empId, ShipmentStatus shipmentStatus)
        {
            var r = new JsonResult<Shipment>();
            try
            {
                var service = new ShippingMobileService(AuthToken);
                var shipment = service.UpdateShipmentStatus(shipmentStatus);

                r.data = shipment;
                r.status = JsonResult<Shipment>.Status.Success.ToString();
                r.message = "";
            }
            catch (SpFeedbackMobileBusinessException ex)
            {
                r.status = JsonResult<Shipment>.Status.Fail.ToString();
                r.data = null;
                r.message = ex.Message;
            }
            catch (Exception ex)
            {
                // The null-conditional guards against a body that was missing or failed to bind. A
                // null ShipmentId concatenates as an empty string, giving "ShipmentId=" followed
                // directly by the message.
                Log.WriteLog(LogEventType.Error, "UpdateShipmentStatus  empId " + empId + " ShipmentId=" + shipmentStatus?.ShipmentId + ex.Message, "", "");
                r.status = JsonResult<Shipment>.Status.Error.ToString();
                r.data = null;
                r.message = ex.Message;
            }
            return r;
        }
        
        /// <summary>
        /// weightReal and distance are simple types bound from the URI, while carriageStatus comes
        /// from the body; employeeId is used only in the error log.
        /// </summary>
        [HttpPut]
        [SwaggerOperation("UpdateCarriageStatus", Tags = new[] { "Shipping Service" })]
        public JsonResult<Carriage> UpdateCarriageStatus(int employeeId, double weightReal, int distance, CarriageStatus carriageStatus)
        {
            var r = new JsonResult<Carriage>();
            try
            {
                var service = new ShippingMobileService(AuthToken);
                // The service takes carriageStatus first, then weight and distance, an order
                // different from the action's parameter list.
                var carriage = service.UpdateCarriageStatus(carriageStatus, weightReal, distance);

                r.data = carriage;
                r.status = JsonResult<Carriage>.Status.Success.ToString();
                r.message = "";
            }
            catch (SpFeedbackMobileBusinessException ex)
            {
                r.status = JsonResult<Carriage>.Status.Fail.ToString();
                r.data = null;
                r.message = ex.Message;
            }
            catch (Exception ex)
            {
                Log.WriteLog(LogEventType.Error, "UpdateCarriageStatus  employeeId " + employeeId + " CarriageId=" + carriageStatus?.CarriageId + ex.Message, "", "");
                r.status = JsonResult<Carriage>.Status.Error.ToString();
                r.data = null;
                r.message = ex.Message;
            }
            return r;
        }
        
        /// <summary>
        /// Same pattern as UpdateShipmentStatus, with packageStatus bound from the body.
        /// </summary>
        [HttpPut]
        [SwaggerOperation("UpdatePackageStatus", Tags = new[] { "Shipping Service" })]
        public JsonResult<Package> UpdatePackageStatus(int empId, PackageStatus packageStatus)
        {
            var r = new JsonResult<Package>();
            try
            {
                var service = new ShippingMobileService(AuthToken);
                var package = service.UpdatePackageStatus(packageStatus);

                r.data = package;
                r.status = JsonResult<Package>.Status.Success.ToString();
                r.message = "";
            }
            catch (SpFeedbackMobileBusinessException ex)
            {
                r.status = JsonResult<Package>.Status.Fail.ToString();
                r.data = null;
                r.message = ex.Message;
            }
            catch (Exception ex)
            {
                // The log labels the empId parameter as "employeeId"; a null packageStatus leaves
                // PackageId empty instead of throwing inside the catch.
                Log.WriteLog(LogEventType.Error, "UpdatePackageStatus  employeeId " + empId + " PackageId=" + packageStatus?.PackageId + ex.Message, "", "");
                r.status = JsonResult<Package>.Status.Error.ToString();
                r.data = null;
                r.message = ex.Message;
            }
            return r;
        }
        
        /// <summary>
        /// companyId and shipmentId are both forwarded and together select the composition;
        /// employeeId appears only in the error log.
        /// </summary>
        [HttpGet]
        [SwaggerOperation("GetShipmentComposition", Tags = new[] { "Shipping Service" })]
        public JsonResult<List<ShipmentDetail>> GetShipmentComposition(int employeeId, int companyId, int shipmentId)
        {
            var r = new JsonResult<List<ShipmentDetail>>();
            try
            {
                var service = new ShippingMobileService(AuthToken);
                // On success the list the service returns is placed in data as is, with no
                // filtering in this action.
                var map = service.GetShipmentComposition(companyId, shipmentId);

                r.data = map;
                r.status = JsonResult<List<ShipmentDetail>>.Status.Success.ToString();
                r.message = "";
            }
            catch (SpFeedbackMobileBusinessException ex)
            {
                r.status = JsonResult<List<ShipmentDetail>>.Status.Fail.ToString();
                r.data = null;
                r.message = ex.Message;
            }
            catch (Exception ex)
            {
                Log.WriteLog(LogEventType.Error, "GetShipmentComposition  employeeId " + employeeId + " CompanyId=" + companyId + " ShipmentId=" + shipmentId + ex.Message, "", "");
                r.status = JsonResult<List<ShipmentDetail>>.Status.Error.ToString();
                r.data = null;
                r.message = ex.Message;
            }
            // The envelope is returned whichever branch ran, so this action never lets an
            // exception escape to the caller.
            return r;
        }
    }
}
