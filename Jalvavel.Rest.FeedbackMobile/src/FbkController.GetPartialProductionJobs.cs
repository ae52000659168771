/*
 * Exposes Web API actions that read partial production jobs, save partial production for a whole
 * entity or for one part, list visible languages, rounds and units, and fetch one language by
 * culture. Each action builds its own FeedbackMobileService from the controller's AuthToken, makes
 * one service call and wraps the outcome in a JsonResult envelope with a status string, a message
 * and data. A SpFeedbackMobileBusinessException becomes status Fail with its message and null
 * data, without logging. Any other exception is logged and becomes status Error. The shown actions
 * keep no data between requests, so clients may call them in any order.
 */
using Swashbuckle.Swagger.Annotations;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Web.Http;
using Jalvavel.Rest.FeedbackMobile.FeedbackException;
using Jalvavel.Rest.FeedbackMobile.Json;
using Jalvavel.Rest.FeedbackMobile.Model;
using Jalvavel.Rest.FeedbackMobile.Model.Feedback;
using Jalvavel.Rest.FeedbackMobile.Model.Feedback.TimeTracking;
using Jalvavel.Rest.FeedbackMobile.Security;
using Jalvavel.Rest.FeedbackMobile.Service;
using ValvoNia.Base.Enums;
using ValvoNia.Base;
namespace Jalvavel.Rest.FeedbackMobile
{
    public partial class FbkController : ApiController
    {
        #region Route Methods

        #region Partial Production Jobs

        /// <summary>
        /// Gets the partial production jobs.
        /// </summary>
        /// <returns>the partial production jobs</returns>
        [HttpGet]
        [SwaggerOperation("GetPartialProductionJobs", Tags = new[] { "Feedback Service" })]
        public JsonResult<PartialProductionJobs> GetPartialProductionJobs(int empId, int pcsId)
        {
            // The envelope is created before the try so that every path, success or either catch,
            // fills in and returns the same object instead of letting an exception reach the
            // client.
            JsonResult<PartialProductionJobs> result = new JsonResult<PartialProductionJobs>();
            try
            {
                // A new service per request carries the caller's AuthToken, so every service call
                // runs with the token of the current request.
                FeedbackMobileService service = new FeedbackMobileService(AuthToken);
                // Jobs are looked up by pcsId alone, and data carries whatever the service
                // returns, with no null or empty check here.
                PartialProductionJobs jobs = service.GetPartialProductionJobs(pcsId);
                result.data = jobs;
                // The status is the enum member's name, for example "Success", so the client
                // compares strings rather than numbers.
                result.status = JsonResult<PartialProductionJobs>.Status.Success.ToString();
                result.message = "";
            }
            catch (SpFeedbackMobileBusinessException e)
            {
                // This catch must stay above the general Exception catch, because C# rejects a
                // more specific catch placed after a general one. Business failures are expected
                // outcomes, so they are returned without logging.
                result.status = JsonResult<PartialProductionJobs>.Status.Fail.ToString();
                result.message = e.Message;
                result.data = null;
            }
            catch (Exception e)
            {
                // Only unexpected exceptions reach the log. The exception message is appended
                // straight after the text.
                Log.WriteLog(LogEventType.Error, "Error at feedback server when fetching partial production jobs for empId: " + pcsId.ToString() + e.Message);
                result.status = JsonResult<PartialProductionJobs>.Status.Error.ToString();
                result.message = e.Message;
                result.data = null;
            }
            return result;
        }

        /// <summary>
        /// Saves the partial production.
        /// </summary>
        /// <param name="empId">The emp identifier.</param>
        /// <param name="productionEntity">The production entity.</param>
        /// <returns>result of partial save</returns>
        [HttpPut]
        [SwaggerOperation("SavePartialProduction", Tags = new[] { "Feedback Service" })]
        public JsonResult<String> SavePartialProduction(int empId, ProductionEntity productionEntity)
        {
            // The result is a string envelope because a save has no payload to return, only
            // success or failure.
            JsonResult<String> result = new JsonResult<String>();
            try
            {
                FeedbackMobileService service = new FeedbackMobileService(AuthToken);
                // The service receives both empId and the whole ProductionEntity, and the outcome
                // depends entirely on whether this call throws.
                service.SavePartialProduction(empId, productionEntity);
                // The Status enum is taken from JsonResult<PartialProductionJobs>. Since the text
                // is the member name, for example "Success", it does not matter which closed
                // generic type supplies the enum.
                result.status = JsonResult<PartialProductionJobs>.Status.Success.ToString();
                result.message = "";
                // On success data is an empty string, while every failure path sets null, so a
                // client can tell the two apart by data alone.
                result.data = "";
            }
            catch (SpFeedbackMobileBusinessException e)
            {
                result.status = JsonResult<PartialProductionJobs>.Status.Fail.ToString();
                result.message = e.Message;
                result.data = null;
            }
            catch (Exception e)
            {
                // string.Format places empId into the text, for example 42 gives "...for empId:
                // 42", and the exception message then follows directly.
                Log.WriteLog(LogEventType.Error, string.Format("Error at feedback server when partial production for empId: {0}", empId) + e.Message);
                result.status = JsonResult<PartialProductionJobs>.Status.Error.ToString();
                result.message = e.Message;
                result.data = null;
            }
            return result;
        }


        /// <summary>
        /// Saves the partial production for part.
        /// </summary>
        /// <param name="empId">The emp identifier.</param>
        /// <param name="part">The part.</param>
        /// <returns>result of partial save</returns>
        [HttpPut]
        [SwaggerOperation("SavePartialProductionForPart", Tags = new[] { "Feedback Service" })]
        public JsonResult<String> SavePartialProductionForPart(int empId, Part part)
        {
            // This follows the same envelope pattern as SavePartialProduction, but the payload
            // here is a single Part instead of a whole ProductionEntity.
            JsonResult<String> result = new JsonResult<String>();
            try
            {
                FeedbackMobileService service = new FeedbackMobileService(AuthToken);
                // Success is reported only if SavePartialProductionForPart returns without
                // throwing.
                service.SavePartialProductionForPart(empId, part);
                result.status = JsonResult<PartialProductionJobs>.Status.Success.ToString();
                result.message = "";
                // As in SavePartialProduction, an empty string marks success and null marks a
                // failure.
                result.data = "";
            }
            catch (SpFeedbackMobileBusinessException e)
            {
                result.status = JsonResult<PartialProductionJobs>.Status.Fail.ToString();
                result.message = e.Message;
                result.data = null;
            }
            catch (Exception e)
            {
                // With empId 42 this logs "...for part for empId 42: " followed by the exception
                // message.
                Log.WriteLog(LogEventType.Error, string.Format("Error at feedback server when partial production for part for empId {0}: ", empId) + e.Message);
                result.status = JsonResult<PartialProductionJobs>.Status.Error.ToString();
                result.message = e.Message;
                result.data = null;
            }
            return result;
        }


        #endregion

        #region languages, rounds, units


        /// <summary>
        /// Languages this instance.
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        [SwaggerOperation("Languages", Tags = new[] { "Feedback Service" })]
        public JsonResult<List<Language>> Languages()
        {
            // The envelope's data is the whole list, so one response carries all visible
            // languages.
            JsonResult<List<Language>> result = new JsonResult<List<Language>>();
            try
            {
                FeedbackMobileService service = new FeedbackMobileService(AuthToken);
                // Filtering to visible languages is done by the service. The list goes to the
                // client unchanged, and an empty list still counts as success.
                List<Language> visibleLanguages = service.GetAllVisibleLanguages();
                // Status comes from JsonResult<Language> rather than the declared List<Language>
                // type, but the text is the same member name in both.
                result.status = JsonResult<Language>.Status.Success.ToString();
                result.message = "";
                result.data = visibleLanguages;
            }
            catch (SpFeedbackMobileBusinessException e)
            {
                result.status = JsonResult<Language>.Status.Fail.ToString();
                result.message = e.Message;
                result.data = null;
            }
            catch (Exception e)
            {
                Log.WriteLog(LogEventType.Error, "Error at feedback server when fetching languages" + e.Message);
                result.status = JsonResult<Language>.Status.Error.ToString();
                result.message = e.Message;
                result.data = null;
            }
            return result;
        }

        /// <summary>
        /// Rounds this instance.
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        [SwaggerOperation("Rounds", Tags = new[] { "Feedback Service" })]
        public JsonResult<List<Round>> Rounds()
        {
            // Rounds follows the same pattern as Languages: no parameters, one service call and
            // the list passed through.
            JsonResult<List<Round>> result = new JsonResult<List<Round>>();
            try
            {
                FeedbackMobileService service = new FeedbackMobileService(AuthToken);
                List<Round> rounds = service.GetAllRounds();
                // Success is set before data, which is harmless because nothing can throw between
                // these assignments.
                result.status = JsonResult<Round>.Status.Success.ToString();
                result.message = "";
                result.data = rounds;
            }
            catch (SpFeedbackMobileBusinessException e)
            {
                result.status = JsonResult<Round>.Status.Fail.ToString();
                result.message = e.Message;
                result.data = null;
            }
            catch (Exception e)
            {
                Log.WriteLog(LogEventType.Error, "Error at feedback server when fetching rounds" + e.Message);
                result.status = JsonResult<Round>.Status.Error.ToString();
                result.message = e.Message;
                result.data = null;
            }
            return result;
        }

        /// <summary>
        /// Units this instance.
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        [SwaggerOperation("Units", Tags = new[] { "Feedback Service" })]
        public JsonResult<List<Unit>> Units()
        {
            // Units uses the same envelope flow as Rounds and Languages.
            JsonResult<List<Unit>> result = new JsonResult<List<Unit>>();
            try
            {
                FeedbackMobileService service = new FeedbackMobileService(AuthToken);
                List<Unit> units = service.GetAllUnits();
                // The text "Success" is all the client sees, whatever generic argument supplies
                // the enum.
                result.status = JsonResult<Unit>.Status.Success.ToString();
                result.message = "";
                result.data = units;
            }
            catch (SpFeedbackMobileBusinessException e)
            {
                result.status = JsonResult<Unit>.Status.Fail.ToString();
                result.message = e.Message;
                result.data = null;
            }
            catch (Exception e)
            {
                Log.WriteLog(LogEventType.Error, "Error at feedback server when fetching Units" + e.Message);
                result.status = JsonResult<Unit>.Status.Error.ToString();
                result.message = e.Message;
                result.data = null;
            }
            return result;
        }

        /// <summary>
        /// Language this instance.
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        [SwaggerOperation("Language", Tags = new[] { "Feedback Service" })]
        public JsonResult<Language> Language(string culture)
        {
            // Unlike the list actions, this one returns a single Language chosen by the culture
            // string from the query.
            JsonResult<Language> result = new JsonResult<Language>();
            try
            {
                FeedbackMobileService service = new FeedbackMobileService(AuthToken);
                // The culture string goes to the service unchanged, so the service decides what
                // happens for null or unknown values.
                Language language = service.GetLanguage(culture);
                result.status = JsonResult<Language>.Status.Success.ToString();
                result.message = "";
                result.data = language;
            }
            catch (SpFeedbackMobileBusinessException e)
            {
                result.status = JsonResult<Language>.Status.Fail.ToString();
                result.message = e.Message;
                // Clearing data means a failed lookup never returns a partly built language.
                result.data = null;
            }
            catch (Exception e)
            {
                // The culture is included in the log text so a failure can be tied to the
                // requested value. A null culture simply concatenates as empty text.
                Log.WriteLog(LogEventType.Error, "Error at feedback server when fetching Language by culture: " + culture + e.Message);
                result.status = JsonResult<Language>.Status.Error.ToString();
                result.message = e.Message;
                result.data = null;
            }
            // Every action ends this way, so an action ends in an exception only if building or
            // filling the envelope throws.
            return result;
        }

        #endregion

        #endregion
    }
}
