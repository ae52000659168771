/*
 * Serves shipping reference data (carriages, vehicles, vehicle classes, package types and project
 * addresses) over HTTP GET, and every action follows the same pattern. Each builds a fresh
 * ShippingMobileService from AuthToken, calls one service method with the company, carriage or no
 * argument, and wraps the outcome in a JsonResult envelope of status, message and data. A
 * SpFeedbackMobileBusinessException becomes status Fail with its message, and any other exception
 * is logged and becomes status Error. In every action, empId is never passed to the service and
 * appears only in the error log text.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Jalvavel.Rest.FeedbackMobile.FeedbackException;
using Jalvavel.Rest.FeedbackMobile.Json;
using Jalvavel.Rest.FeedbackMobile.Model.Shipping;
using Jalvavel.Rest.FeedbackMobile.Security;
using Jalvavel.Rest.FeedbackMobile.Service;
using Swashbuckle.Swagger.Annotations;
using System;
using System.Collections.Generic;
using System.Web.Http;

namespace Jalvavel.Rest.FeedbackMobile
{
    /// <summary>
    /// Controller for shipping
    /// </summary>
    // [FbkAuthorize]: one copy, on ShpController.cs.
    public partial class ShpController : ApiController
    {
        // AuthToken: one copy, in ShpController.AuthToken.cs (the token FbkAuthorize stores in the request properties).
        /// <summary>
        /// Return the carriages
        /// </summary>
        /// <param name="empId">Employee id</param>
        /// <param name="cpyId">Company id</param>
        /// <returns>A list of carriages</returns>

        [HttpGet, SwaggerOperation("GetCarriagesForEmployeeCompany", Tags = new[] { "Shipping Service" })]
        public JsonResult<List<Model.Shipping.Carriage>> GetCarriagesForEmployeeCompany(int empId, int cpyId)
        {
            // The envelope is created before the try so that each of the three paths fills the
            // same object, and the single return at the end sends it back.
            var result = new JsonResult<List<Model.Shipping.Carriage>>();
            List<Model.Shipping.Carriage> dataResponse;
            try
            {
                // The service is constructed per call from the request's token, so no service
                // instance or state is shared between requests through this controller.
                var mes = new ShippingMobileService(AuthToken);
                // Only cpyId reaches the service, and whatever it returns, including null or an
                // empty list, is passed through to data unchanged.
                dataResponse = mes.GetCarriagesForEmployeeCompany(cpyId);

                // On success the message is explicitly set to an empty string, so a successful
                // response never carries exception text.
                result.message = "";
                result.data = dataResponse;
                result.status = JsonResult<List<Carriage>>.Status.Success.ToString();

            }
            catch (SpFeedbackMobileBusinessException ex)
            {
                // Business failures are reported to the caller with status Fail and the
                // exception's own message, but they are not written to the log.
                result.status = JsonResult<List<Carriage>>.Status.Fail.ToString();
                result.message = ex.Message;
                result.data = null;
            }
            catch (Exception ex)
            {
                // Unexpected exceptions are logged at Error level with the action name and empId,
                // and the exception message is appended directly after the id with no separator.
                // For empId 12 and message "Timeout", the text ends "empId : 12Timeout".
                Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Error, "ShpController.GetCarriagesForEmployeeCompany empId : " + empId + ex.Message, "", "");
                // The status string is the enum member's name, so clients can tell Error
                // (unexpected) from Fail (business rule) by comparing text.
                result.status = JsonResult<List<Carriage>>.Status.Error.ToString();
                result.message = ex.Message;
                result.data = null;
            }

            // The method returns the envelope in every case and does not rethrow, so the client
            // receives a normal response carrying an Error or Fail status instead of an HTTP
            // error.
            return result;
        }

        /// <summary>
        /// Return the carriage by the id carriage
        /// </summary>
        /// <param name="empId">Employee id</param>
        /// <param name="crgId">Carriage id</param>
        /// <returns>A carriage</returns>

        [HttpGet, SwaggerOperation("GetCarriageById", Tags = new[] { "Shipping Service" })]
        public JsonResult<Carriage> GetCarriageById(int empId, int crgId)
        {
            var result = new JsonResult<Carriage>();
            Carriage dataResponse;
            try
            {
                var mes = new ShippingMobileService(AuthToken);
                // The lookup is by crgId alone, and a single Carriage is returned rather than a
                // list.
                dataResponse = mes.GetCarriageById(crgId);

                result.status = JsonResult<Carriage>.Status.Success.ToString();
                result.data = dataResponse;
                result.message = "";
            }
            catch (SpFeedbackMobileBusinessException ex)
            {
                result.status = JsonResult<Carriage>.Status.Fail.ToString();
                result.message = ex.Message;
                result.data = null;
            }
            catch (Exception ex)
            {
                // This log line records both empId and crgId, so a failing carriage lookup can be
                // traced to the requested id.
                Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Error, "ShpController.GetCarriageById empId : " + empId + " crgId : " + crgId + ex.Message, "", "");
                result.status = JsonResult<Carriage>.Status.Error.ToString();
                result.message = ex.Message;
                result.data = null;
            }

            return result;
        }


        /// <summary>
        /// Return the vehicles
        /// </summary>
        /// <param name="empId">Employee id</param>
        /// <param name="cpyId">Company id</param>
        /// <returns>A list of vehicles</returns>

        [HttpGet, SwaggerOperation("GetVehicles", Tags = new[] { "Shipping Service" })]
        public JsonResult<List<Vehicule>> GetVehicles(int empId, int cpyId)
        {
            var result = new JsonResult<List<Vehicule>>();
            List<Vehicule> dataResponse;
            try
            {
                var mes = new ShippingMobileService(AuthToken);
                // Vehicles are looked up by cpyId only, in the same way as carriages and package
                // types.
                dataResponse = mes.GetVehicles(cpyId);

                result.status = JsonResult<List<Vehicule>>.Status.Success.ToString();
                result.data = dataResponse;
                result.message = "";
            }
            catch (SpFeedbackMobileBusinessException ex)
            {
                result.status = JsonResult<List<Vehicule>>.Status.Fail.ToString();
                result.message = ex.Message;
                result.data = null;
            }
            catch (Exception ex)
            {
                Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Error, "ShpController.GetVehicles empId : " + empId + ",cpyId : " + cpyId + ex.Message, "", "");
                // The status name comes from the enum's ToString, so this branch produces the same
                // "Error" text as the other actions.
                result.status = JsonResult<Vehicule>.Status.Error.ToString();
                result.message = ex.Message;
                result.data = null;
            }

            return result;
        }

        /// <summary>
        /// Return the vehiclesclass
        /// </summary>
        /// <param name="empId">Employee id</param>
        /// <returns>A list of vehiclesclass</returns>
        [HttpGet, SwaggerOperation("GetVehiclesClasses", Tags = new[] { "Shipping Service" })]
        public JsonResult<List<VehiculeClass>> GetVehiclesClasses(int empId)
        {
            var result = new JsonResult<List<VehiculeClass>>();
            List<VehiculeClass> dataResponse;
            try
            {
                var mes = new ShippingMobileService(AuthToken);
                // GetVehicleClasses takes no argument, so the result depends only on the token
                // used to build the service and not on any request parameter.
                dataResponse = mes.GetVehicleClasses();

                result.status = JsonResult<List<VehiculeClass>>.Status.Success.ToString();
                result.data = dataResponse;
                result.message = "";
            }
            catch (SpFeedbackMobileBusinessException ex)
            {
                result.status = JsonResult<List<VehiculeClass>>.Status.Fail.ToString();
                result.message = ex.Message;
                result.data = null;
            }
            catch (Exception ex)
            {
                // With empId as the only parameter, the log line records just the action name, the
                // id and the exception message.
                Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Error, "ShpController.GetVehiclesClasses empId : " + empId + ex.Message, "", "");
                result.status = JsonResult<VehiculeClass>.Status.Error.ToString();
                result.message = ex.Message;
                result.data = null;
            }

            return result;
        }

        /// <summary>
        /// Return the package types
        /// </summary>
        /// <param name="empId">Employee id</param>
        /// <param name="cpyId">Company id</param>
        /// <returns>A list of package types</returns>

        [HttpGet, SwaggerOperation("GetPackageTypes", Tags = new[] { "Shipping Service" })]
        public JsonResult<List<PackageType>> GetPackageTypes(int empId, int cpyId)
        {
            var result = new JsonResult<List<PackageType>>();
            List<PackageType> dataResponse;
            try
            {
                var mes = new ShippingMobileService(AuthToken);
                // Package types are looked up by cpyId, and the result list is returned as given
                // by the service.
                dataResponse = mes.GetPackageTypes(cpyId);

                result.status = JsonResult<List<PackageType>>.Status.Success.ToString();
                result.data = dataResponse;
                result.message = "";
            }
            catch (SpFeedbackMobileBusinessException ex)
            {
                result.status = JsonResult<List<PackageType>>.Status.Fail.ToString();
                result.message = ex.Message;
                result.data = null;
            }
            catch (Exception ex)
            {
                Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Error, "ShpController.GetPackageTypes empId : " + empId + ",cpyId : " + cpyId + ex.Message, "", "");
                result.status = JsonResult<PackageType>.Status.Error.ToString();
                result.message = ex.Message;
                result.data = null;
            }

            return result;
        }

        /// <summary>
        /// Return the project addresses
        /// </summary>
        /// <param name="empId">Employee id</param>
        /// <param name="comId">Company id</param>
        /// <returns>A list of adresses</returns>

        [HttpGet, SwaggerOperation("GetProjectAddresses", Tags = new[] { "Shipping Service" })]
        public JsonResult<List<Address>> GetProjectAddresses(int empId, int comId)
        {
            var result = new JsonResult<List<Address>>();
            List<Address> dataResponse;
            try
            {
                var mes = new ShippingMobileService(AuthToken);
                // Here the company parameter is named comId, and it is the value handed to
                // GetProjectAddresses.
                dataResponse = mes.GetProjectAddresses(comId);

                result.status = JsonResult<List<Address>>.Status.Success.ToString();
                result.data = dataResponse;
                result.message = "";
            }
            catch (SpFeedbackMobileBusinessException ex)
            {
                result.status = JsonResult<List<Address>>.Status.Fail.ToString();
                result.message = ex.Message;
                result.data = null;
            }
            catch (Exception ex)
            {
                // This log line names the id comId to match this action's parameter, so log
                // searches for this action should use that label.
                Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Error, "ShpController.GetProjectAddresses empId : " + empId + ",comId : " + comId + ex.Message, "", "");
                result.status = JsonResult<Address>.Status.Error.ToString();
                result.message = ex.Message;
                result.data = null;
            }

            return result;
        }
    }
}
