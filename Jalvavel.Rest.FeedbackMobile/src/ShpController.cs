/*
 * Exposes shipping operations to mobile clients as Web API actions. Each action wraps one call on
 * ShippingMobileService in a JsonResult envelope, so exceptions don't reach the HTTP pipeline.
 * Every data action builds a fresh service from AuthToken, the per-request token, so no service
 * state is shared between calls. Outcomes map to three status strings: Success carries data; Fail
 * carries the business exception's message and logs nothing; Error writes the exception message to
 * the log and then returns it.
 */
using Jalvavel.Processes.Api.Model;
using Jalvavel.Rest.FeedbackMobile.FeedbackException;
using Jalvavel.Rest.FeedbackMobile.Json;
using Jalvavel.Rest.FeedbackMobile.Model;
using Jalvavel.Rest.FeedbackMobile.Model.Shipping;
using Jalvavel.Rest.FeedbackMobile.Security;
using Jalvavel.Rest.FeedbackMobile.Service;
using Swashbuckle.Swagger.Annotations;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using System.Web.Http.Description;
using ValvoNia.Base;
using ValvoNia.Base.Enums;

namespace Jalvavel.Rest.FeedbackMobile
{
    [FbkAuthorize]
    public partial class ShpController : ApiController
    {
        // AuthToken: one copy, in ShpController.AuthToken.cs (the token FbkAuthorize stores in the request properties).

        [HttpGet, SwaggerOperation("ResetSessionTimeout", Tags = new[] { "Shipping Service" })]
        public JsonResult<string> ResetSessionTimeout()
        {
            // The envelope is created before the try so that both catch blocks can fill and return
            // the same object.
            var result = new JsonResult<string>();

            try
            {
                // Status holds the enum member's name as a string, so clients compare text such as
                // "Success" rather than a number.
                result.status = JsonResult<string>.Status.Success.ToString();
                result.data = "Session Timeout Resett";
                result.message = "Session Timeout Resett";
            }
            catch (SpFeedbackMobileBusinessException ex)
            {
                // Business exceptions are treated as expected outcomes: their message goes back to
                // the client and nothing is logged.
                result.status = JsonResult<string>.Status.Fail.ToString();
                result.message = ex.Message;
                result.data = null;
            }
            catch (Exception ex)
            {
                // Only unexpected exceptions are logged, and their message is also returned, so
                // whatever text the exception carries becomes visible to the client.
                Log.WriteLog(LogEventType.Error, "ShpController - SpResetSessionTimeout : " + ex.Message);
                result.status = JsonResult<string>.Status.Error.ToString();
                result.message = ex.Message;
                result.data = null;

            }
            return result;
        }

        /// <summary>
        /// Lists the employee's companies; the service result is passed through unchanged as data,
        /// with an empty message on success.
        /// </summary>
        [HttpGet, SwaggerOperation("Companies", Tags = new[] { "Shipping Service" })]
        public JsonResult<List<Company>> Companies(int empId)
        {
            var result = new JsonResult<List<Company>>();

            try
            {
                // A new service per call, built from the current request's token rather than any
                // stored instance.
                var shippingService = new ShippingMobileService(AuthToken);
                var companies = shippingService.GetCompaniesByEmployeeId(empId);
                result.message = "";
                result.data = companies;
                result.status = JsonResult<List<Company>>.Status.Success.ToString();
            }
            catch (SpFeedbackMobileBusinessException ex)
            {
                // The business catch must stay above the general one; catch clauses are tested in
                // order, and the general clause would otherwise take these exceptions and log them
                // as errors.
                result.status = JsonResult<List<Company>>.Status.Fail.ToString();
                result.message = ex.Message;
                result.data = null;
            }
            catch (Exception ex)
            {
                // The exception message is appended with no separator, so empId 12 and message
                // "Timeout" log "...Employee Id 12Timeout".
                Log.WriteLog(LogEventType.Error, "ShpController - Companies - Employee Id " + empId.ToString() + ex.Message);
                result.status = JsonResult<List<Company>>.Status.Error.ToString();
                result.message = ex.Message;
                result.data = null;
            }
            return result;
        }

        [HttpGet, SwaggerOperation("CompanyConfiguration", Tags = new[] { "Shipping Service" })]
        public JsonResult<ConfigurationFbk> CompanyConfiguration(int empId, int cpyId)
        {
            var result = new JsonResult<ConfigurationFbk>();

            try
            {
               
                var shippingService = new ShippingMobileService(AuthToken);
                // The configuration is looked up by the company id alone.
                var companyConfiguration = shippingService.GetConfiguration(cpyId);               
                result.message = "";
                result.status = JsonResult<ConfigurationFbk>.Status.Success.ToString();
                result.data = companyConfiguration;
                
            }
            catch (SpFeedbackMobileBusinessException ex)
            {
                result.status = JsonResult<ConfigurationFbk>.Status.Fail.ToString();
                result.message = ex.Message;
                result.data = null;
            }
            catch (Exception ex)
            {
                // The log line names the action "Configurations" and records only the company id.
                Log.WriteLog(LogEventType.Error, "ShpController - Configurations - Company Id " + cpyId.ToString() + ex.Message);
                result.status = JsonResult<ConfigurationFbk>.Status.Error.ToString();
                result.message = ex.Message;
                result.data = null;
            }
            return result;
        }

        [HttpGet, SwaggerOperation("Workstations", Tags = new[] { "Shipping Service" })]
        public JsonResult<List<Workstation>> Workstations(int empId, int cpyId)
        {
            var result = new JsonResult<List<Workstation>>();

            try
            {
                var shippingService = new ShippingMobileService(AuthToken);
                // Workstations are requested with both the employee and the company id, unlike the
                // configuration lookup.
                var workstations = shippingService.GetShippingWorkstations(empId, cpyId);
                result.status = JsonResult<List<Workstation>>.Status.Success.ToString();
                result.data = workstations;
                result.message = "";
            }
            catch (SpFeedbackMobileBusinessException ex)
            {
                result.status = JsonResult<List<Workstation>>.Status.Fail.ToString();
                result.message = ex.Message;
                result.data = null;
            }
            catch (Exception ex)
            {
                // Both ids go into the log line so that a failure can be matched to the exact pair
                // that was requested.
                Log.WriteLog(LogEventType.Error, "ShpController - Workstations - Company Id " + cpyId.ToString()  + " and Employee Id " + empId.ToString() + ex.Message);
                result.status = JsonResult<List<Workstation>>.Status.Error.ToString();
                result.message = ex.Message;
                result.data = null;
            }
            return result;
        }

     

        [HttpGet, SwaggerOperation("GetShipmentsForEmployeeCompany", Tags = new[] { "Shipping Service" })]
        public JsonResult<List<Shipment>> GetShipmentsForEmployeeCompany(int empId, int cpyId)
        {
            var result = new JsonResult<List<Shipment>>();

            try
            {
                var shippingService = new ShippingMobileService(AuthToken);

                // Only the company id reaches the service; empId appears only in the log line of
                // the general catch.
                var shipments = shippingService.GetShipmentsForEmployeeCompany( cpyId);
                result.message = "";
                result.data = shipments;
                result.status = JsonResult<List<Shipment>>.Status.Success.ToString();
            }
            catch (SpFeedbackMobileBusinessException ex)
            {
                result.status = JsonResult<List<Shipment>>.Status.Fail.ToString();
                result.data = null;
                result.message = ex.Message;

            }
            catch (Exception ex )
            {
                Log.WriteLog(LogEventType.Error, "ShpController - GetShipmentsFortEmployeeCompany - Employee Id " + empId.ToString() + ex.Message);
                result.status = JsonResult<List<Shipment>>.Status.Error.ToString();
                result.data = null;
                result.message = ex.Message;
            }
            return result;
        }

        [HttpGet, SwaggerOperation("GetShipmentById", Tags = new[] { "Shipping Service" })]
        public JsonResult<Shipment> GetShipmentById(int empId, int shpId)
        {
            var result = new JsonResult<Shipment>();

            try
            {
                var shippingService = new ShippingMobileService(AuthToken);

                // The lookup uses the shipment id only; empId is used solely for logging.
                var shipment = shippingService.GetShipmentById(shpId);

                result.message = "";
                result.data = shipment;
                result.status = JsonResult<Shipment>.Status.Success.ToString();
            }
            catch (SpFeedbackMobileBusinessException ex)
            {
                result.status = JsonResult<Shipment>.Status.Fail.ToString();
                result.data = null;
                result.message = ex.Message;

            }
            catch (Exception ex)
            {
                Log.WriteLog(LogEventType.Error, "ShpController - GetShipmentById - Employee Id " + empId.ToString() + " - Shipment Id : " + shpId.ToString() + ex.Message);
                result.status = JsonResult<Shipment>.Status.Error.ToString();
                result.data = null;
                result.message = ex.Message;
            }
            return result;
        }


        /// <summary>
        /// PUT with the shipment bound from the request body; on success the data is a fixed
        /// confirmation string rather than the saved shipment.
        /// </summary>
        [HttpPut, SwaggerOperation("SaveShipment", Tags = new[] { "Shipping Service" })]
        public JsonResult<string> SaveShipment(int empId, Shipment shipment) 
        {
            var result = new JsonResult<string>();

            try
            {
                var shippingService = new ShippingMobileService(AuthToken);

                // Any result of this call is discarded, so the response carries no id for a newly
                // saved shipment.
                shippingService.SaveShipment(shipment);

                result.message = "";
                result.data = "Shipment Saved";
                result.status = JsonResult<string>.Status.Success.ToString();
            }
            catch (SpFeedbackMobileBusinessException ex)
            {
                result.status = JsonResult<string>.Status.Fail.ToString();
                result.data = null;
                result.message = ex.Message;

            }
            catch (Exception ex)
            {
                // The null-conditional keeps this line from throwing when the body bound to null;
                // null then concatenates as an empty string. For example, empId 7 logs
                // "...Employee Id 7- Shipment Id ( 0 for New ) : " followed directly by the
                // message.
                Log.WriteLog(LogEventType.Error, "ShpController - SaveShipment - Employee Id " + empId.ToString() + "- Shipment Id ( 0 for New ) : " + shipment?.ShipmentId + ex.Message);
                result.status = JsonResult<string>.Status.Error.ToString();
                result.data = null;
                result.message = ex.Message;
            }
            // The envelope is returned in every outcome, so clients must read status, not the HTTP
            // status code, to tell success from failure.
            return result;
        }


    }
}
