/*
 * Serves configuration lookups and a log-file upload over Web API. Each action wraps its outcome
 * in a JsonResult envelope with status, message and data. Languages, rounds, units and
 * time-tracking breaks come from FeedbackMobileService, and the version string comes from
 * ConfigService. Every action has the same shape: on success it fills data and sets an empty
 * message; a SpFeedbackMobileBusinessException gives the Fail status without logging; any other
 * exception is logged and gives Error, with data cleared in both failure cases.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Web.Http;

using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Jalvavel.Rest.FeedbackMobile.Json;
using Jalvavel.Rest.FeedbackMobile.Model;
using Jalvavel.Rest.FeedbackMobile.Model.Feedback.TimeTracking;
using Jalvavel.Rest.FeedbackMobile.FeedbackException;
using Jalvavel.Rest.FeedbackMobile.Service;
using Swashbuckle.Swagger.Annotations;

namespace Jalvavel.Rest.FeedbackMobile {
    /// <summary>
    /// Actions catch their own exceptions, so callers always get a JsonResult body and must check
    /// its status rather than rely on the transport status code.
    /// </summary>
    public class ConfigController : ApiController {

        /// <summary>
        /// Holds the service used by every action except PlmVersion and SendLogFile.
        /// </summary>
        private FeedbackMobileService fbkMobileService;
        private ConfigService configService;

        /// <summary>
        /// Each controller instance builds its own service objects; no state is shared between
        /// instances through these fields.
        /// </summary>
        public ConfigController() {
            fbkMobileService = new FeedbackMobileService(null);
            configService = new ConfigService();
        }

        /// <summary>
        /// Returns only the languages the service reports as visible; an empty list still counts as
        /// Success.
        /// </summary>
        [HttpGet]
        [SwaggerOperation("Languages", Tags = new string[] { "Configuration" })]
        public JsonResult<List<Language>> Languages() {

            JsonResult<List<Language>> jsonResult = new JsonResult<List<Language>>();

            // If the service call throws, none of the success assignments below run, so the
            // envelope's fields are set only by the matching catch.
            try {

                List<Language> databaseData = fbkMobileService.GetAllVisibleLanguages();
                jsonResult.data = databaseData;
                jsonResult.message = "";
                jsonResult.status = JsonResult<Language>.Status.Success.ToString();
            }

            catch (SpFeedbackMobileBusinessException ex) {

                // This catch must come before the general Exception catch, since C# rejects a more
                // specific catch placed after a catch that already covers it.
                jsonResult.status = JsonResult<Language>.Status.Fail.ToString();
                jsonResult.message = ex.Message;
                jsonResult.data = null;
            }

            catch (Exception ex) {

                // Only unexpected errors are written to the log; business failures return their
                // message to the client unlogged.
                Log.WriteLog(LogEventType.Error, "[Configuration][GetLanguages]" + ex.Message, "", "");
                jsonResult.message = ex.Message;
                jsonResult.data = null;
                jsonResult.status = JsonResult<Language>.Status.Error.ToString();
            }

            return jsonResult;
        }

        /// <summary>
        /// Same envelope pattern as Languages, returning the full round list from the service.
        /// </summary>
        [HttpGet]
        [SwaggerOperation("Rounds", Tags = new string[] { "Configuration" })]
        public JsonResult<List<Round>> Rounds() {

            JsonResult<List<Round>> jsonResult = new JsonResult<List<Round>>();

            try {

                List<Round> databaseData = fbkMobileService.GetAllRounds();
                jsonResult.data = databaseData;
                jsonResult.message = "";
                jsonResult.status = JsonResult<Round>.Status.Success.ToString();
            }

            catch (SpFeedbackMobileBusinessException ex) {

                jsonResult.status = JsonResult<Round>.Status.Fail.ToString();
                jsonResult.message = ex.Message;
                jsonResult.data = null;
            }

            catch (Exception ex) {

                Log.WriteLog(LogEventType.Error, "[Configuration][GetRounds]" + ex.Message, "", "");
                jsonResult.message = ex.Message;
                jsonResult.data = null;
                jsonResult.status = JsonResult<Round>.Status.Error.ToString();
            }

            return jsonResult;
        }


        /// <summary>
        /// Same envelope pattern, returning all units; the log tag distinguishes failures from the
        /// other list actions.
        /// </summary>
        [HttpGet]
        [SwaggerOperation("Units", Tags = new string[] { "Configuration" })]
        public JsonResult<List<Unit>> Units() {

            JsonResult<List<Unit>> jsonResult = new JsonResult<List<Unit>>();

            try {

                List<Unit> databaseData = fbkMobileService.GetAllUnits();
                jsonResult.data = databaseData;
                jsonResult.message = "";
                jsonResult.status = JsonResult<Unit>.Status.Success.ToString();
            }

            catch (SpFeedbackMobileBusinessException ex) {

                jsonResult.status = JsonResult<Unit>.Status.Fail.ToString();
                jsonResult.message = ex.Message;
                jsonResult.data = null;
            }

            catch (Exception ex) {

                Log.WriteLog(LogEventType.Error, "[Configuration][GetUnits]" + ex.Message, "", "");
                jsonResult.message = ex.Message;
                jsonResult.data = null;
                jsonResult.status = JsonResult<Unit>.Status.Error.ToString();
            }

            return jsonResult;
        }

        /// <summary>
        /// Looks up one language by the culture query value; whatever the service returns,
        /// including null, is passed through as data with Success.
        /// </summary>
        [HttpGet]
        [SwaggerOperation("Language", Tags = new string[] { "Configuration" })]
        public JsonResult<Language> Language(string culture) {

            JsonResult<Language> jsonResult = new JsonResult<Language>();

            try {

                var database = fbkMobileService.GetLanguage(culture);
                jsonResult.data = database;
                jsonResult.message = "";
                jsonResult.status = JsonResult<Language>.Status.Success.ToString();
            }

            catch (SpFeedbackMobileBusinessException ex) {

                jsonResult.status = JsonResult<Language>.Status.Fail.ToString();
                jsonResult.message = ex.Message;
                jsonResult.data = null;
            }

            catch (Exception ex) {

                // The tag, culture and message are joined with no separator, so culture "it" and
                // message "x" log as "[Configuration][GetLanguage]itx".
                Log.WriteLog(LogEventType.Error, "[Configuration][GetLanguage]" + culture + ex.Message, "", "");
                jsonResult.message = ex.Message;
                jsonResult.data = null;
                jsonResult.status = JsonResult<Language>.Status.Error.ToString();
            }

            return jsonResult;

        }

        /// <summary>
        /// Returns one round by id; setting message and status before data is harmless because
        /// GetRound runs first and any exception skips all three.
        /// </summary>
        [HttpGet]
        [SwaggerOperation("Round", Tags = new string[] { "Configuration" })]
        public JsonResult<Round> Round(int roundId) {

            JsonResult<Round> jsonResult = new JsonResult<Round>();

            try {

                var database = fbkMobileService.GetRound(roundId);
                jsonResult.message = "";
                jsonResult.status = JsonResult<Round>.Status.Success.ToString();
                jsonResult.data = database;
            }

            catch (SpFeedbackMobileBusinessException ex) {

                jsonResult.status = JsonResult<Round>.Status.Fail.ToString();
                jsonResult.message = ex.Message;
                jsonResult.data = null;
            }

            catch (Exception ex) {

                // The id is appended straight after the tag, e.g. roundId 7 and message "boom" log
                // as "[Configuration][GetRound]7boom".
                Log.WriteLog(LogEventType.Error, "[Configuration][GetRound]" + roundId.ToString() + ex.Message, "", "");
                jsonResult.message = ex.Message;
                jsonResult.data = null;
                jsonResult.status = JsonResult<Round>.Status.Error.ToString();
            }
            return jsonResult;
        }

        /// <summary>
        /// Single-unit lookup by id, mirroring Round.
        /// </summary>
        [HttpGet]
        [SwaggerOperation("Unit", Tags = new string[] { "Configuration" })]
        public JsonResult<Unit> Unit(int unitId) {

            JsonResult<Unit> jsonResult = new JsonResult<Unit>();
            try {

                var database = fbkMobileService.GetUnit(unitId);
                jsonResult.message = "";
                jsonResult.data = database;
                jsonResult.status = JsonResult<Unit>.Status.Success.ToString();
            }

            catch (SpFeedbackMobileBusinessException ex) {

                jsonResult.status = JsonResult<Unit>.Status.Fail.ToString();
                jsonResult.message = ex.Message;
                jsonResult.data = null;
            }

            catch (Exception ex) {

                Log.WriteLog(LogEventType.Error, "[Configuration][GetUnit]" + unitId.ToString() + ex.Message, "", "");
                jsonResult.message = ex.Message;
                jsonResult.data = null;
                jsonResult.status = JsonResult<Unit>.Status.Error.ToString();
            }
            return jsonResult;

        }

        /// <summary>
        /// Lists the configured time-tracking breaks; the action name, not a Get prefix convention,
        /// is what the Swagger operation shows.
        /// </summary>
        [HttpGet]
        [SwaggerOperation("GetTimeTrackingBreaks", Tags = new string[] { "Configuration" })]
        public JsonResult<List<TimeTrackingBreak>> GetTimeTrackingBreaks() {

            JsonResult<List<TimeTrackingBreak>> jsonResult = new JsonResult<List<TimeTrackingBreak>>();

            try {

                var database = fbkMobileService.GetTimeTrackingBreaks();
                jsonResult.message = "";
                jsonResult.data = database;
                jsonResult.status = JsonResult<TimeTrackingBreak>.Status.Success.ToString();
            }

            catch (SpFeedbackMobileBusinessException ex) {

                jsonResult.status = JsonResult<TimeTrackingBreak>.Status.Fail.ToString();
                jsonResult.message = ex.Message;
                jsonResult.data = null;
            }

            catch (Exception ex) {

                Log.WriteLog(LogEventType.Error, "[Configuration][GetTimeTrackingBreaks]" + ex.Message, "", "");
                jsonResult.message = ex.Message;
                jsonResult.data = null;
                jsonResult.status = JsonResult<TimeTrackingBreak>.Status.Error.ToString();
            }

            return jsonResult;
        }

        /// <summary>
        /// The only action backed by ConfigService; it returns the service's version string as
        /// data.
        /// </summary>
        [HttpGet]
        [SwaggerOperation("PlmVersion", Tags = new string[] { "Configuration" })]
        public JsonResult<string> PlmVersion() {

            JsonResult<string> jsonResult = new JsonResult<string>();

            try {

                var database = configService.GetPlmVersion();
                jsonResult.message = "";
                jsonResult.data = database;
                jsonResult.status = JsonResult<string>.Status.Success.ToString();
            } catch (SpFeedbackMobileBusinessException ex) {

                jsonResult.status = JsonResult<string>.Status.Fail.ToString();
                jsonResult.message = ex.Message;
                jsonResult.data = null;
            } catch (Exception ex) {

                Log.WriteLog(LogEventType.Error, "[Configuration][PlmVersion]" + ex.Message, "", "");
                jsonResult.message = ex.Message;
                jsonResult.data = null;
                jsonResult.status = JsonResult<string>.Status.Error.ToString();

            }

            return jsonResult;
        }

        /// <summary>
        /// Accepts a multipart POST and stores each file part; employeeId is used only in the error
        /// log text.
        /// </summary>
        [HttpPost]
        [SwaggerOperation("SendLogFile", Tags = new string[] { "Configuration" })]
        public JsonResult<string> SendLogFile(int employeeId) {

            JsonResult<string> jsonResult = new JsonResult<string>();

            try {

                // Buffers every part of the request body in memory before any file is written.
                var provider = new MultipartMemoryStreamProvider();
                // Wait() blocks until parsing ends; a failure surfaces as an AggregateException,
                // so it reaches the general catch and yields Error.
                Request.Content.ReadAsMultipartAsync(provider).Wait();
                foreach (var file in provider.Contents) {

                    // Parts without a file name, such as plain form fields, are skipped rather
                    // than saved.
                    if (file.Headers.ContentDisposition.FileName == null) {
                        continue;
                    }
                    // The header value can keep its surrounding quotes, so they are trimmed, and
                    // GetFileName keeps only the last path segment, e.g. "\"logs\\app.txt\""
                    // becomes "app.txt".
                    var filename = Path.GetFileName(file.Headers.ContentDisposition.FileName.Trim('\"'));
                    var targetStream = file.ReadAsStreamAsync().Result;
                    // File.Create replaces an existing file, so two parts with the same name leave
                    // only the later one on disk.
                    using (var fileStream = File.Create(Variables.UserRoamingProfileFolder + "\\" + filename)) {
                        targetStream.CopyTo(fileStream);
                    }
                }

                // Success is reported even when no part carried a file name; the fixed text is
                // returned in data, not in message.
                jsonResult.status = JsonResult<string>.Status.Success.ToString();
                jsonResult.data = "Registrazione inviata con successo";
                jsonResult.message = "";
            } catch (SpFeedbackMobileBusinessException ex) {

                jsonResult.status = JsonResult<string>.Status.Fail.ToString();
                jsonResult.message = ex.Message;
                jsonResult.data = null;
            } catch (Exception ex) {

                // If writing fails partway, files already saved stay in the folder while the
                // response reports Error.
                Log.WriteLog(LogEventType.Error, "[Configuration][SendLogFile]" + employeeId.ToString() + ex.Message, "", "");
                jsonResult.message = ex.Message;
                jsonResult.data = null;
                jsonResult.status = JsonResult<string>.Status.Error.ToString();

            }

            return jsonResult;
        }

    }

}
