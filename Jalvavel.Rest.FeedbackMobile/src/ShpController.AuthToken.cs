/*
 * Serves the shipping-feedback endpoints of the mobile API, which read and save shipment, package
 * and carriage composition data. Each action builds a new ShippingMobileService from the request's
 * token and makes one service call. It wraps the outcome in a JsonResult whose status text is
 * Success, Fail or Error, with data and message set to match. A business exception becomes Fail
 * and is not logged. Any other exception is logged with the employee id and becomes Error. The get
 * actions write the requested ids onto the object the service returns before sending it.
 */
using Jalvavel.Rest.FeedbackMobile.FeedbackException;
using Jalvavel.Rest.FeedbackMobile.Json;
using System.Net.Http;
using System.Web.Http;
using Swashbuckle.Swagger.Annotations;
using ValvoNia.Base.Enums;
using ValvoNia.Base;
using System.Collections.Generic;
using Jalvavel.Rest.FeedbackMobile.Service;
using Jalvavel.Rest.FeedbackMobile.Model.Shipping;
using Jalvavel.Rest.FeedbackMobile.Model;
using Jalvavel.Rest.FeedbackMobile.Security;
using System;
using Jalvavel.Rest.FeedbackMobile.Model.Feedback;

namespace Jalvavel.Rest.FeedbackMobile
{
    /// <summary>
    /// Controller for the shipping feedback process
    /// </summary>
    public partial class ShpController : ApiController
    {

        /// <summary>
        /// Static fields shared by every request; the boundary separates the parts of the image
        /// responses.
        /// </summary>
        private static string boundary = Guid.NewGuid().ToString();
        /// <summary>
        /// Static, so this single array is shared by every controller instance and request, and any
        /// change to an element is seen by all of them.
        /// </summary>
        private static string[] imagesTypes = new string[] { "", "", "" };

        /// <summary>
        /// Token that each service call is built with. It is read from the request's "AuthorisationToken"
        /// property, so a missing key throws KeyNotFoundException, which an action's catch reports
        /// as an Error rather than a Fail.
        /// </summary>
        public string AuthToken
        {
            get
            {
                // Read again on every access with no caching. Each action reads it once, when
                // building its service inside the try, so a missing property or a null value ends
                // in the general catch and the Error status.
                return Request.Properties["AuthorisationToken"].ToString();
            }
        }


        /// <summary>
        /// The empId parameter is used only in the error log text. The saved list is passed to the
        /// service with shpId, and the list the service returns is sent back as data.
        /// </summary>
        [HttpPut]
        [SwaggerOperation("SaveShipmentControlledMergedData", Tags = new[] { "Shipping Service" })]
        public JsonResult<List<ShipmentDetail>> SaveShipmentControlledMergedData(int empId, int shpId, List<ShipmentDetail> shipmentsControlled)
        {
            JsonResult<List<ShipmentDetail>> result = new JsonResult<List<ShipmentDetail>>();
            try
            {
                // The service is created inside the try, so a failure to read the token is
                // reported through the same status fields as a service failure.
                ShippingMobileService shippingMobileService = new ShippingMobileService(AuthToken);
                List<ShipmentDetail> data = shippingMobileService.SaveShipmentControlledMergedData(shpId, shipmentsControlled);
                result.status = JsonResult<List<ShipmentDetail>>.Status.Success.ToString();
                result.data = data;
                result.message = "";
            }
            catch (SpFeedbackMobileBusinessException error)
            {
                result.status = JsonResult<List<ShipmentDetail>>.Status.Fail.ToString();
                result.data = null;
                result.message = error.Message;
            }
            catch (Exception error)
            {
                // The method name, employee id and message are joined with no separator. For
                // example, empId 42 with message "Timeout" logs
                // "SaveShipmentControlledMergedData:42Timeout".
                Log.WriteLog(LogEventType.Error, "SaveShipmentControlledMergedData:" + empId.ToString() + error.Message, "", "");
                result.status = JsonResult<List<ShipmentDetail>>.Status.Error.ToString();
                result.data = null;
                result.message = error.Message;
            }

            return result;
        }

        [HttpGet]
        [SwaggerOperation("GetShipmentDetailOfflineData", Tags = new[] { "Shipping Service" })]
        public JsonResult<ShipmentDetailOfflineData> GetShipmentDetailOfflineData(int empId, int cpyId, int shpId, int comId)
        {
            JsonResult<ShipmentDetailOfflineData> result = new JsonResult<ShipmentDetailOfflineData>();
            try
            {
                ShippingMobileService shippingMobileService = new ShippingMobileService(AuthToken);
                ShipmentDetailOfflineData data = shippingMobileService.GetAvailableShipmentCompositionByComId(comId, shpId);
                // If the service returns null, this assignment throws NullReferenceException. The
                // general catch then logs it and returns Error with null data.
                data.ShipmentId = shpId;     //We add the "shpId"  to the object being returned
                data.CompanyId = cpyId;     //We add the "cpyId"  to the object being returned

                // The status is taken from JsonResult<string> rather than this method's result
                // type. Only its ToString text is stored in the result.
                result.status = JsonResult<string>.Status.Success.ToString();
                result.data = data;
                result.message = "";
            }
            catch (SpFeedbackMobileBusinessException error)
            {
                // Fail carries the business exception's message to the client, and data is cleared
                // so the client gets no partial object.
                result.status = JsonResult<string>.Status.Fail.ToString();
                result.data = null;
                result.message = error.Message;
            }
            catch (Exception error)
            {
                Log.WriteLog(LogEventType.Error, "GetShipmentDetailOfflineData:" + empId.ToString() + error.Message, "", "");
                result.status = JsonResult<string>.Status.Error.ToString();
                result.data = null;
                result.message = error.Message;
            }

            return result;
        }

        [HttpPut]
        [SwaggerOperation("SavePackageDetailOfflineData", Tags = new[] { "Shipping Service" })]
        public JsonResult<Package> SavePackageDetailOfflineData(int empId, PackageDetailOfflineData packageDetailOfflineData)
        {
            JsonResult<Package> result = new JsonResult<Package>();
            try
            {
                // The whole offline package object is handed to the service as received. The
                // Package the service returns is sent back as data.
                ShippingMobileService shippingMobileService = new ShippingMobileService(AuthToken);
                Package data = shippingMobileService.SavePackageDetailOfflineData(packageDetailOfflineData);
                result.status = JsonResult<Package>.Status.Success.ToString();
                result.data = data;
                result.message = "";
            }
            catch (SpFeedbackMobileBusinessException error)
            {
                result.status = JsonResult<Package>.Status.Fail.ToString();
                result.data = null;
                result.message = error.Message;
            }
            catch (Exception error)
            {
                Log.WriteLog(LogEventType.Error, "SavePackageDetailOfflineData:" + empId.ToString() + error.Message, "", "");
                result.status = JsonResult<Package>.Status.Error.ToString();
                result.data = null;
                result.message = error.Message;
            }
            return result;
        }

        [HttpGet]
        [SwaggerOperation("GetPackageDetailOfflineData", Tags = new[] { "Shipping Service" })]
        public JsonResult<PackageDetailOfflineData> GetPackageDetailOfflineData(int empId, int pkgId, int comId)
        {
            JsonResult<PackageDetailOfflineData> result = new JsonResult<PackageDetailOfflineData>();
            try
            {
                ShippingMobileService shippingMobileService = new ShippingMobileService(AuthToken);
                // The lookup is keyed by comId and pkgId. The returned object then gets pkgId
                // written into PackageId, so the client receives the id it asked for.
                PackageDetailOfflineData data = shippingMobileService.GetAvailablePackageCompositionByComId(comId, pkgId);
                data.PackageId = pkgId;
                result.status = JsonResult<string>.Status.Success.ToString();
                result.data = data;
                result.message = "";
            }
            catch (SpFeedbackMobileBusinessException error)
            {
                result.status = JsonResult<string>.Status.Fail.ToString();
                result.data = null;
                result.message = error.Message;
            }
            catch (Exception error)
            {
                // Only exceptions that are not business exceptions reach the log. A Fail result
                // leaves no log entry.
                Log.WriteLog(LogEventType.Error, "GetPackageDetailOfflineData:" + empId.ToString() + error.Message, "", "");
                result.status = JsonResult<string>.Status.Error.ToString();
                result.data = null;
                result.message = error.Message;
            }

            return result;
        }

        [HttpPut]
        [SwaggerOperation("SaveCarriageCompositionOfflineData", Tags = new[] { "Shipping Service" })]
        public JsonResult<string> SaveCarriageCompositionOfflineData(int empId, ShipmentCarriageOfflineData shipmentCarriageOfflineData)
        {
            // This action returns no object from the service, so its data is the fixed text "Ok"
            // on success and null otherwise.
            JsonResult<string> result = new JsonResult<string>();
            try
            {
                ShippingMobileService shippingService = new ShippingMobileService(AuthToken);
                // The service call's return value, if any, is not used. Success depends only on
                // the call not throwing.
                shippingService.SaveCarriageCompositionOfflineData(shipmentCarriageOfflineData);
                result.status = JsonResult<string>.Status.Success.ToString();           //Setting the json status attribute
                result.data = "Ok";
                result.message = "";
            }
            catch (SpFeedbackMobileBusinessException error)
            {
                result.status = JsonResult<string>.Status.Fail.ToString();              //Setting the json status attribute
                result.data = null;
                result.message = error.Message;
            }
            catch (Exception error)
            {
                Log.WriteLog(LogEventType.Error, "SaveCarriageCompositionOfflineData:" + empId.ToString() + error.Message, "", "");
                result.status = JsonResult<string>.Status.Error.ToString();             //Setting the json status attribute
                result.data = null;
                result.message = error.Message;
            }
            return result;
        }

        [HttpGet]
        [SwaggerOperation("GetCarriageCompositionOfflineData", Tags = new[] { "Shipping Service" })]
        public JsonResult<ShipmentCarriageOfflineData> GetCarriageCompositionOfflineData(int empId, int carriageId, int cpyId)
        {
            JsonResult<ShipmentCarriageOfflineData> result = new JsonResult<ShipmentCarriageOfflineData>();
            try
            {
                ShippingMobileService shippingMobileService = new ShippingMobileService(AuthToken);
                ShipmentCarriageOfflineData data = shippingMobileService.GetAvailableCarriageCompositionByCpyId(cpyId, carriageId);

                // As in the other get actions, a null service result fails here and is reported as
                // Error. Otherwise the requested carriage id is written onto the returned data.
                data.CarriageId = carriageId;
                result.status = JsonResult<string>.Status.Success.ToString();
                result.data = data;
                result.message = "";
            }
            catch (SpFeedbackMobileBusinessException error)
            {
                result.status = JsonResult<string>.Status.Fail.ToString();
                result.data = null;
                result.message = error.Message;
            }
            catch (Exception error)
            {
                // This logs in the same format as the other actions, so entries can be grouped by
                // the method-name prefix before the colon.
                Log.WriteLog(LogEventType.Error, "GetCarriageCompositionOfflineData:" + empId.ToString() + error.Message, "", "");
                result.status = JsonResult<string>.Status.Error.ToString();
                result.data = null;
                result.message = error.Message;
            }

            // Every path sets status, data and message before reaching here, so the client always
            // gets a fully filled result object.
            return result;
        }
    }
}
