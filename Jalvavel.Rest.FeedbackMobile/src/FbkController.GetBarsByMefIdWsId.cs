/*
 * Exposes HTTP GET actions that each pass their integer arguments to a matching
 * FeedbackMobileService method and wrap the returned list in a JsonResult envelope. Every action
 * creates a fresh service from the controller's AuthToken inside its try block, so a failure while
 * building the service and a failure during the lookup take the same error path. A
 * SpFeedbackMobileBusinessException becomes a Fail status carrying the exception text. Any other
 * exception is logged and becomes an Error status, and in both failure cases data is null. The
 * actions keep no state between requests, so they can be called in any order.
 */
using Jalvavel.Processes.Api.Model;
using Jalvavel.Rest.FeedbackMobile.FeedbackException;
using Jalvavel.Rest.FeedbackMobile.Json;
using Jalvavel.Rest.FeedbackMobile.Model.Feedback;
using Jalvavel.Rest.FeedbackMobile.Security;
using Jalvavel.Rest.FeedbackMobile.Service;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Web.Http;
using Swashbuckle.Swagger.Annotations;
using ValvoNia.Base.Enums;
using ValvoNia.Base;

namespace Jalvavel.Rest.FeedbackMobile
{

    public partial class FbkController : ApiController
    {

        #region Server to Plm


        #region Bundle

        /// <summary>
        /// Returns the Bar list for the given empId, mefId and wsId. The envelope comes back in
        /// every case, so callers must check status before they read data.
        /// </summary>
        [HttpGet]
        [SwaggerOperation("GetBarsByMefIdWsId", Tags = new[] {"Feedback Service"})]
        public JsonResult<List<Bar>> GetBarsByMefIdWsId(int empId, int mefId, int wsId)
        {
            // The envelope is created before the try block, so each branch below only fills in its
            // fields and the single return at the end always has an object to send.
            JsonResult<List<Bar>> jsonResult = new JsonResult<List<Bar>>();

            try
            {
                // A new service is built on each call from this controller's AuthToken, and
                // nothing is kept on the controller between calls.
                FeedbackMobileService fbkService = new FeedbackMobileService(this.AuthToken);
                // The service's list is passed through unchanged as data, whether it is empty,
                // full or null.
                List<Bar> retVal = fbkService.GetBarsByMefIdWsId(empId, mefId, wsId);

                // On success, message is set to an empty string rather than left unset, so clients
                // see the same three fields as in the failure branches.
                jsonResult.status = JsonResult<List<Bar>>.Status.Success.ToString();
                jsonResult.data = retVal;
                jsonResult.message = "";
            }
            catch (SpFeedbackMobileBusinessException eb)
            {
                // This catch must come before the general Exception catch, because C# rejects a
                // general catch placed ahead of a more specific one. Business failures are
                // reported as Fail with the exception text and are not written to the log.
                jsonResult.status = JsonResult<List<Bar>>.Status.Fail.ToString();
                jsonResult.message = eb.Message;
                jsonResult.data = null;
            }
            catch (Exception ex)
            {
                // The log entry holds the three ids, and the exception message follows the wsId
                // value with no separator. For example, wsId 7 with message "Timeout" yields "...;
                // wsId: 7Timeout".
                Log.WriteLog(LogEventType.Error, "GetBarsByMefIdWsId; empId: " + empId.ToString() + "; mefId: " + mefId.ToString() + "; wsId: " + wsId.ToString() + ex.Message);
                // Error, unlike Fail, marks an unexpected exception, and its raw message is still
                // returned to the client.
                jsonResult.status = JsonResult<List<Bar>>.Status.Error.ToString();
                jsonResult.message = ex.Message;
                jsonResult.data = null;
            }
            // This is the single exit point: whichever branch ran, the same envelope object is
            // returned.
            return jsonResult;
        }


        /// <summary>
        /// Follows the same pattern as GetBarsByMefIdWsId with the same three arguments, but the
        /// service returns Bundle items instead of Bar items.
        /// </summary>
        [HttpGet]
        [SwaggerOperation("GetBundlesByMefIdWsId", Tags = new[] { "Feedback Service" })]
        public JsonResult<List<Bundle>> GetBundlesByMefIdWsId(int empId, int mefId, int wsId)
        {
            JsonResult<List<Bundle>> jsonResult = new JsonResult<List<Bundle>>();

            try
            {
                FeedbackMobileService fbkService = new FeedbackMobileService(this.AuthToken);
                List<Bundle> retVal = fbkService.GetBundlesByMefIdWsId(empId, mefId, wsId);

                jsonResult.status = JsonResult<List<Bundle>>.Status.Success.ToString();
                jsonResult.data = retVal;
                jsonResult.message = "";
            }
            catch (SpFeedbackMobileBusinessException eb)
            {
                jsonResult.status = JsonResult<List<Bundle>>.Status.Fail.ToString();
                jsonResult.message = eb.Message;
                jsonResult.data = null;
            }
            catch (Exception ex)
            {
                // The method name leads the entry, so log lines from the two lookups that share
                // these arguments can be told apart.
                Log.WriteLog(LogEventType.Error, "GetBundlesByMefIdWsId; empId: " + empId.ToString() + "; mefId: " + mefId.ToString() + "; wsId: " + wsId.ToString() + ex.Message);
                jsonResult.status = JsonResult<List<Bundle>>.Status.Error.ToString();
                jsonResult.message = ex.Message;
                jsonResult.data = null;
            }
            return jsonResult;
        }


        /// <summary>
        /// Takes a single assId and returns the AssemblyPart list from GetCompositionAssembly. The
        /// Swagger operation id is "CompositionAssembly", not the method name.
        /// </summary>
        [HttpGet]
        [SwaggerOperation("CompositionAssembly", Tags = new[] { "Feedback Service" })]
        public JsonResult<List<AssemblyPart>> GetCompositionAssembly(int assId)
        {
            JsonResult<List<AssemblyPart>> jsonResult = new JsonResult<List<AssemblyPart>>();

            try
            {
                FeedbackMobileService fbkService = new FeedbackMobileService(this.AuthToken);
                List<AssemblyPart> retVal = fbkService.GetCompositionAssembly(assId);

                jsonResult.status = JsonResult<List<AssemblyPart>>.Status.Success.ToString();
                jsonResult.data = retVal;
                jsonResult.message = "";
            }
            catch (SpFeedbackMobileBusinessException eb)
            {
                jsonResult.status = JsonResult<List<AssemblyPart>>.Status.Fail.ToString();
                jsonResult.message = eb.Message;
                jsonResult.data = null;
            }
            catch (Exception ex)
            {
                // The exception text follows the assId value directly, so assId 12 with message
                // "Timeout" logs as "GetCompositionAssembly; assId: 12Timeout".
                Log.WriteLog(LogEventType.Error, "GetCompositionAssembly; assId: " + assId.ToString() + ex.Message);
                jsonResult.status = JsonResult<List<AssemblyPart>>.Status.Error.ToString();
                jsonResult.message = ex.Message;
                jsonResult.data = null;
            }
            return jsonResult;
        }

        /// <summary>
        /// Returns the BarParts list for one barId through GetCompositionBar, with the same
        /// Success, Fail and Error handling as the other actions.
        /// </summary>
        [HttpGet]
        [SwaggerOperation("CompositionBar", Tags = new[] { "Feedback Service" })]
        public JsonResult<List<BarParts>> GetCompositionBar(int barId)
        {
            JsonResult<List<BarParts>> jsonResult = new JsonResult<List<BarParts>>();

            try
            {
                FeedbackMobileService fbkService = new FeedbackMobileService(this.AuthToken);
                List<BarParts> retVal = fbkService.GetCompositionBar(barId);

                jsonResult.status = JsonResult<List<BarParts>>.Status.Success.ToString();
                jsonResult.data = retVal;
                jsonResult.message = "";
            }
            catch (SpFeedbackMobileBusinessException eb)
            {
                jsonResult.status = JsonResult<List<BarParts>>.Status.Fail.ToString();
                jsonResult.message = eb.Message;
                jsonResult.data = null;
            }
            catch (Exception ex)
            {
                // The entry holds the method name and barId, followed by the exception message.
                Log.WriteLog(LogEventType.Error, "GetCompositionBar; barId: " + barId.ToString() + ex.Message);
                jsonResult.status = JsonResult<List<BarParts>>.Status.Error.ToString();
                jsonResult.message = ex.Message;
                jsonResult.data = null;
            }
            return jsonResult;
        }

        /// <summary>
        /// Passes bundleId and bdlId to the service in that order. The action itself neither checks
        /// the two values nor relates them to each other.
        /// </summary>
        [HttpGet]
        [SwaggerOperation("CompositionBundle", Tags = new[] { "Feedback Service" })]
        public JsonResult<List<BundleParts>> GetCompositionBundle(int bundleId, int bdlId)
        {
            JsonResult<List<BundleParts>> jsonResult = new JsonResult<List<BundleParts>>();

            try
            {
                FeedbackMobileService fbkService = new FeedbackMobileService(this.AuthToken);
                List<BundleParts> retVal = fbkService.GetCompositionBundle(bundleId, bdlId);

                jsonResult.status = JsonResult<List<BundleParts>>.Status.Success.ToString();
                jsonResult.data = retVal;
                jsonResult.message = "";
            }
            catch (SpFeedbackMobileBusinessException eb)
            {
                jsonResult.status = JsonResult<List<BundleParts>>.Status.Fail.ToString();
                jsonResult.message = eb.Message;
                jsonResult.data = null;
            }
            catch (Exception ex)
            {
                // This entry records only the two ids. The exception message still reaches the
                // client through message below but is not written to the log.
                Log.WriteLog(LogEventType.Error, "GetCompositionBundle; bundleId: " + bundleId.ToString() + "; bdlId: " + bdlId.ToString());
                jsonResult.status = JsonResult<List<BundleParts>>.Status.Error.ToString();
                jsonResult.message = ex.Message;
                jsonResult.data = null;
            }
            return jsonResult;
        }
        #endregion Bundle



        #region Workstation

        /// <summary>
        /// Returns the Workstation list for an empId and pceId pair from GetWorkstationForPart.
        /// </summary>
        [HttpGet]
        [SwaggerOperation("WorkstationForPart", Tags = new[] { "Feedback Service" })]
        public JsonResult<List<Workstation>> GetWorkstationForPart(int empId, int pceId)
        {
            JsonResult<List<Workstation>> jsonResult = new JsonResult<List<Workstation>>();

            try
            {
                FeedbackMobileService fbkService = new FeedbackMobileService(this.AuthToken);
                List<Workstation> retVal = fbkService.GetWorkstationForPart(empId, pceId);

                jsonResult.status = JsonResult<List<Workstation>>.Status.Success.ToString();
                jsonResult.data = retVal;
                jsonResult.message = "";
            }
            catch (SpFeedbackMobileBusinessException eb)
            {
                jsonResult.status = JsonResult<List<Workstation>>.Status.Fail.ToString();
                jsonResult.message = eb.Message;
                jsonResult.data = null;
            }
            catch (Exception ex)
            {
                // As in GetCompositionBundle, the log entry holds only the arguments and not
                // ex.Message.
                Log.WriteLog(LogEventType.Error, "GetWorkstationForPart; empId: " + empId.ToString() + "; pceId: " + pceId.ToString());
                jsonResult.status = JsonResult<List<Workstation>>.Status.Error.ToString();
                jsonResult.message = ex.Message;
                jsonResult.data = null;
            }

            // Fail and Error always leave data null, while Success carries whatever list the
            // service returned.
            return jsonResult;
        }
        #endregion Workstation

        #endregion Server to Plm
    }
}
