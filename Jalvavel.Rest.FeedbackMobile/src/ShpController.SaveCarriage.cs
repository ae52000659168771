/*
 * Exposes shipping operations over HTTP by wrapping calls to ShippingMobileService in a JsonResult
 * envelope. Each action builds its own service from the controller's AuthToken, calls one service
 * method, and maps the outcome to a status. A normal return gives Success with data and an empty
 * message. A SpFeedbackMobileBusinessException gives Fail with its message and null data. Any
 * other exception is logged and gives Error with its message and null data. The empId parameter is
 * never passed to the service and appears at most in log text.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Web.Http;
using ValvoNia.Base.Enums;
using Jalvavel.Rest.FeedbackMobile.FeedbackException;
using Jalvavel.Rest.FeedbackMobile.Json;
using Jalvavel.Rest.FeedbackMobile.Model.Shipping;
using Jalvavel.Rest.FeedbackMobile.Service;
using Swashbuckle.Swagger.Annotations;

namespace Jalvavel.Rest.FeedbackMobile
{
    /// <summary>
    /// Rest API of the Shipping.
    /// </summary>
    public partial class ShpController : ApiController
    {
        /// <summary>Save Carriage.</summary>
        /// <param name="empId">Employee id.</param>
        /// <param name="carriage">Carriage.</param>
        /// <returns>True whether save succeed</returns>
        [HttpPut]
        [SwaggerOperation("SaveCarriage", Tags = new[] { "Shipping Service" })]
        public JsonResult<string> SaveCarriage(int empId, Carriage carriage)
        {
            // The envelope is created before the try so both catch blocks can fill it and every
            // path reaches the single return.
            var result = new JsonResult<string>();
            try
            {
                // A fresh service is built per call from the controller's AuthToken, so this code
                // shares no service state between requests.
                var svc = new ShippingMobileService(AuthToken);
                svc.SaveCarriage(carriage);
                // On success data is an empty string rather than null, while both failure branches
                // below set it to null.
                result.data = "";
                result.message = "";
                result.status = JsonResult<string>.Status.Success.ToString();
            }
            catch (SpFeedbackMobileBusinessException fbkException)
            {
                // Business exceptions become Fail with their message passed to the client and are
                // not logged. This catch must stay before the general one, or they would be
                // reported as Error.
                result.status = JsonResult<string>.Status.Fail.ToString();
                result.message = fbkException.Message;
                result.data = null;
            }
            catch (Exception exception)
            {
                // The null-conditional lets a request with no body still log. With empId 7, a null
                // carriage and message "boom", the text is "SaveCarriage7Carriage boom".
                ValvoNia.Base.Log.WriteLog(LogEventType.Exception, "SaveCarriage" + empId + "Carriage " + carriage?.CarriageId + exception.Message, "", "");
                result.message = exception.Message;
                // Error is kept apart from Fail so a client can tell unexpected exceptions from
                // business-rule rejections, though both carry the raw exception message.
                result.status = JsonResult<string>.Status.Error.ToString();
                result.data = null;
            }

            return result;
        }

        /// <summary>Get packages of one company for one employee.</summary>
        /// <param name="empId">Employee id</param>
        /// <param name="cpyId">Company id</param>
        /// <returns>List of packages for one company and one employee</returns>
        [HttpGet]
        [SwaggerOperation("GetPackagesForEmployeeCompany", Tags = new[] { "Shipping Service" })]
        public JsonResult<List<Package>> GetPackagesForEmployeeCompany(int empId, int cpyId)
        {
            var result = new JsonResult<List<Package>>();
            try
            {
                var svc = new ShippingMobileService(AuthToken);
                // Only the company id reaches the service; empId is used just in the log text
                // below.
                var list = svc.GetPackagesForEmployeeCompany(cpyId);

                // The list goes to the client as the service returns it, with no filtering here.
                result.data = list;
                result.message = "";
                result.status = JsonResult<List<Package>>.Status.Success.ToString();
            }
            catch (SpFeedbackMobileBusinessException fbkException)
            {
                result.status = JsonResult<List<Package>>.Status.Fail.ToString();
                result.message = fbkException.Message;
                result.data = null;
            }
            catch (Exception exception)
            {
                ValvoNia.Base.Log.WriteLog(LogEventType.Exception, "GetPackagesForEmployeeCompany, empId: " + empId + exception.Message, "", "");
                result.message = exception.Message;
                result.status = JsonResult<List<Package>>.Status.Error.ToString();
                result.data = null;
            }

            return result;
        }

        /// <summary>Get package by its id.</summary>
        /// <param name="empId">Employee id</param>
        /// <param name="pkgId">Package id</param>
        /// <returns>Package</returns>
        [HttpGet]
        [SwaggerOperation("GetPackageById", Tags = new[] { "Shipping Service" })]
        public JsonResult<Package> GetPackageById(int empId, int pkgId)
        {
            var result = new JsonResult<Package>();
            try
            {
                var svc = new ShippingMobileService(AuthToken);
                // Status is set to Success whatever the service returns, including null; only an
                // exception changes it.
                var package = svc.GetPackageById(pkgId);
                result.data = package;
                result.message = "";
                result.status = JsonResult<Package>.Status.Success.ToString();
            }
            catch (SpFeedbackMobileBusinessException fbkException)
            {
                result.status = JsonResult<Package>.Status.Fail.ToString();
                result.message = fbkException.Message;
                result.data = null;
            }
            catch (Exception exception)
            {
                ValvoNia.Base.Log.WriteLog(LogEventType.Exception, "GetPackagesForEmployeeCompany, empId: " + empId + "pkgId: " + pkgId + exception.Message, "", "");
                result.message = exception.Message;
                result.status = JsonResult<Package>.Status.Error.ToString();
                result.data = null;
            }

            return result;
        }

        /// <summary>Update or insert a new package</summary>
        /// <param name="empId">Employee id</param>
        /// <param name="package">Package to be saved</param>
        /// <returns>Saved package</returns>
        [HttpPut]
        [SwaggerOperation("SavePackage", Tags = new[] { "Shipping Service" })]
        public JsonResult<Package> SavePackage(int empId, Package package)
        {
            var result = new JsonResult<Package>();
            try
            {
                var svc = new ShippingMobileService(AuthToken);
                // The response carries the object the service returns, not the request body, so
                // any values the service sets while saving reach the client.
                var package2 = svc.SavePackage(package);
                result.data = package2;
                result.message = "";
                result.status = JsonResult<Package>.Status.Success.ToString();
            }
            catch (SpFeedbackMobileBusinessException fbkException)
            {
                result.status = JsonResult<Package>.Status.Fail.ToString();
                result.message = fbkException.Message;
                result.data = null;
            }
            catch (Exception exception)
            {
                // package?.PackageId keeps the log call from throwing when the body did not bind
                // and package is null.
                ValvoNia.Base.Log.WriteLog(LogEventType.Exception, "SavePackage, empId: " + empId + "pkgId: " + package?.PackageId + exception.Message, "", "");
                result.message = exception.Message;
                result.status = JsonResult<Package>.Status.Error.ToString();
                result.data = null;
            }

            return result;
        }

        /// <summary>Get all available packages for the given company with 
        /// the information needed for the #45 shipping task.</summary>
        /// <param name="empId">Employee id</param>
        /// <param name="comId">Company id</param>
        /// <returns>List of package details</returns>
        [HttpGet]
        [SwaggerOperation("GetAvailablePackageComposition", Tags = new[] { "Shipping Service" })]
        public JsonResult<List<PackageDetail>> GetAvailablePackageComposition(int empId, int comId)
        {
            var result = new JsonResult<List<PackageDetail>>();
            try
            {
                var svc = new ShippingMobileService(AuthToken);
                // Unlike the earlier actions, empId is not written to the log here; only comId
                // identifies the request.
                var list = svc.GetAvailablePackageComposition(comId);
                result.data = list;
                result.message = "";
                result.status = JsonResult<List<PackageDetail>>.Status.Success.ToString();
            }
            catch (SpFeedbackMobileBusinessException fbkException)
            {
                result.status = JsonResult<List<PackageDetail>>.Status.Fail.ToString();
                result.message = fbkException.Message;
                result.data = null;
            }
            catch (Exception exception)
            {
                ValvoNia.Base.Log.WriteLog(LogEventType.Exception, "GetAvailablePackageComposition, comId: " + comId + exception.Message, "", "");
                result.message = exception.Message;
                result.status = JsonResult<List<PackageDetail>>.Status.Error.ToString();
                result.data = null;
            }

            return result;
        }

        /// <summary>Get available shipments for the given company with the information 
        /// needed the #45 shipping task.</summary>
        /// <param name="empId">Employee id</param>
        /// <param name="comId">Company id</param>
        [HttpGet]
        [SwaggerOperation("GetAvailableShipmentComposition", Tags = new[] { "Shipping Service" })]
        public JsonResult<List<ShipmentDetail>> GetAvailableShipmentComposition(int empId, int comId)
        {
            var result = new JsonResult<List<ShipmentDetail>>();
            try
            {
                var svc = new ShippingMobileService(AuthToken);
                // Same envelope and three-status mapping as the package composition action, with
                // ShipmentDetail as the payload type.
                var list = svc.GetAvailableShipmentComposition(comId);
                result.data = list;
                result.message = "";
                result.status = JsonResult<List<ShipmentDetail>>.Status.Success.ToString();
            }
            catch (SpFeedbackMobileBusinessException fbkException)
            {
                result.status = JsonResult<List<ShipmentDetail>>.Status.Fail.ToString();
                result.message = fbkException.Message;
                result.data = null;
            }
            catch (Exception exception)
            {
                // The log text records only comId, so failures for different employees of one
                // company produce the same message apart from the exception text.
                ValvoNia.Base.Log.WriteLog(LogEventType.Exception, "GetAvailableShipmentComposition, comId: " + comId + exception.Message, "", "");
                result.message = exception.Message;
                result.status = JsonResult<List<ShipmentDetail>>.Status.Error.ToString();
                result.data = null;
            }

            return result;
        }
    }
}
