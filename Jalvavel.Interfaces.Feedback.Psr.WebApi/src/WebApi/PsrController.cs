/*
 * Serves production status reports (PSR) over HTTP: three GET actions export a
 * ProductionStatusReport and one POST action imports one. Each action runs its own process object
 * (WorkstationMonitorReader, PsrCreator or PsrImporter) inside a using block and turns the result
 * into a response. ExportPsr, ExportPsrId and ImportPsr first read PsrWebApiOptions from the
 * controller's link row; those options set the export flags and decide whether a web data feedback
 * entry is written. These three actions write the shared CurrentCompany.ID before processing, and
 * only ExportPsr puts the previous value back. Failures are written with Log.WriteLog and answered
 * with a 400 or 500 status.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Web.Http;
using System.Web.Http.Description;
using System.Web.Http.Results;
using System.Windows.Forms;
using Newtonsoft.Json;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using NormeLin.Base;
using Jalvavel.Processes;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Base;
using Jalvavel.Processes.Plm.Psr;
using Jalvavel.Processes.Plm.Workstation;
using Jalvavel.Psr;
using Jalvavel.Psr.Serialization;
using Swashbuckle.Swagger.Annotations;

namespace Jalvavel.Interfaces.Feedback.Psr.WebApi
{
    using Link_Web_Data = NormeLin.Base.Link_Web_Data;

    public class PsrController : ApiController
    {
        #region Constructor

        public PsrController()
        {
        }

        #endregion
        
        /// <summary>
        /// Export PSR of Worstation manger standard.
        /// </summary>
        /// <param name="cpyId">Company ID</param>
        /// <param name="wsId">Workstation ID</param>
        /// <param name="langId">Output language</param>
        [HttpGet]
        [SwaggerOperation("ExportWsMonitoring", Tags = new[] { "Jalvavel.Interfaces.Feedback.Psr" })]
        [ResponseType(typeof(ProductionStatusReport))]
        [SwaggerResponse(HttpStatusCode.OK, Description = "Return PSR document with ws monitoring information.", Type = typeof(ProductionStatusReport))]
        [SwaggerConsumesAttribute("application/xml", "application/json")]
        public ResponseMessageResult ExportWsMonitoring( int cpyId, int wsId = -1 ,Langue langId=Langue.ANGLAIS)
        {   
            var callingParam = string.Format("-cpyId {0} -wsId {1} -langId {2}", cpyId, wsId, (int)langId);

            // The report is tagged with a fixed program name and with the product version of the
            // running application, so clients can tell which export produced it.
            var result = new ProductionStatusReport { Program ="Wsmonitoring",ProgramVersion = Application.ProductVersion };

            using (var processus = new WorkstationMonitorReader())
            {
                // When the query omits wsId it arrives as -1 and is passed to the reader
                // unchanged.
                var args = new WorkstationMonitorReaderArgs { CpyId = cpyId, WsId = wsId, Language = langId };
                var monitorResult = processus.Run(args);

                // A null reader result is not an error: the report is still returned with 200,
                // just without monitoring entries.
                if (monitorResult != null)
                    result.WsMonitorings = monitorResult.MonitoringResults;

                var serializer = new PsrSerializer();
            }
            // The response format follows the request's Content-Type header rather than being
            // fixed; see PrepareResponseMessage.
            return PrepareResponseMessage(result);
        }

        /// <summary>
        /// Export the PSR data.
        /// </summary>
        /// <param name="cpyId">Company ID. Do not use this parameter normally; it's internal use only.</param>
        [HttpGet]
        [SwaggerOperation("ExportPsr", Tags = new[] { "Jalvavel.Interfaces.Feedback.Psr" })]
        [ResponseType(typeof(ProductionStatusReport))]
        [SwaggerResponse(HttpStatusCode.OK, Description = "Return an XML of PSR data.", Type = typeof(ProductionStatusReport))]
        [SwaggerConsumesAttribute("application/xml")]
        public ResponseMessageResult ExportPsr(string date, int? cpyId = null)
        {
            DateTime logDate;
            // Parsing uses the server's current culture; an unparsable date is answered with a
            // bare 400 and no body.
            if (!DateTime.TryParse(date, out logDate))
                return ResponseMessage(new HttpResponseMessage(System.Net.HttpStatusCode.BadRequest));

            var logWebData = false;           
            // Saved because the args initializer below assigns CurrentCompany.ID as a side effect,
            // and this value is written back once the creator has finished.
            var oldCpyID = CurrentCompany.ID;

            // A missing cpyId falls back to company 1, so a call without it logs as "-cpyId 1",
            // the same company the creator runs under.
            var callingParam = String.Format("-logDate {0} -cpyId {1}", date, !cpyId.HasValue ? 1 : cpyId.Value);            
            PsrCreatorResult result = null;
            
            using (var psr = new PsrCreator())
            {
                // The chained assignment gives args.CpyId and the shared CurrentCompany.ID the
                // same value, so PsrCreator runs in the context of the requested company.
                var args = new PsrCreatorArgs
                {
                    CpyId = CurrentCompany.ID = !cpyId.HasValue ? 1 : cpyId.Value,
                    DateStart = logDate
                };

                // A failure while loading options is only logged: the export still runs with the
                // default args and with web logging turned off.
                try
                {
                    var linkObj = WebApiHelper.GetLinkObject(typeof(PsrController), -1).LinkRow;
                    if (linkObj != null)
                    {
                        // LNK_OPT holds the serialized options for this controller; if it
                        // deserializes to null, the defaults set above are kept.
                        var options = LinkDllLoader.Deserialize<PsrWebApiOptions>(linkObj.LNK_OPT.ToString());
                        if (options != null)
                        {
                            args.ExportAllBars = options.ExportAllBar;
                            args.ExportBundles = options.ExportBundle;
                            // Note2BarName is always false here, whatever the stored options say.
                            args.Note2BarName = false;
                            logWebData = options.CreateWebLog;
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteLog(LogEventType.Error, ex.Message, "", "");
                    logWebData = false;                    
                }

                // Run is outside the try block, so it executes whether or not the options were
                // loaded.
                result = psr.Run(args);                
            }

            var psrObject = result.PsrObject;
            // Restores the company that was current before this request, undoing the assignment
            // made in the args initializer.
            CurrentCompany.ID = oldCpyID;
            //Go further only if no error rase
            if (psrObject == null)
                psrObject = new ProductionStatusReport();
            else
            {
                var serializer = new PsrSerializer();
                // A feedback entry is written only when a report was produced and CreateWebLog is
                // on; the request body slot is null because a GET has none. The serialized copy is
                // taken before Program and ProgramVersion are set below.
                if(logWebData)
                    Link_Web_Data.Link_Web_Data_Helper.CreateWebDataFeedback(null, serializer.Serialize(psrObject), 200, 
                                                                            Link_Web_Data.Link_Web_Data_Helper.GetCallingParam(callingParam, false, null), 10, 2);
            }

            psrObject.Program = "Psr";
            psrObject.ProgramVersion = Application.ProductVersion;
            // Unlike ExportWsMonitoring, this action always answers in XML through XmlSerializer,
            // and it returns 200 with an empty report when the creator produced none.
            return ResponseMessage(new HttpResponseMessage(System.Net.HttpStatusCode.OK)
            {
                Content = new ObjectContent<ProductionStatusReport>(
                    psrObject, new XmlMediaTypeFormatter { UseXmlSerializer = true })
            });
        }
        
        /// <summary>
        /// Exports starting from the given nesting, part, operation and bundle values, each passed
        /// to PsrCreator as is (-1 when omitted). The body is the PsrSerializer string, not
        /// negotiated content.
        /// </summary>
        [HttpGet]
        [SwaggerOperation("ExportPsrId", Tags = new[] { "Jalvavel.Interfaces.Feedback.Psr" })]
        [SwaggerConsumesAttribute("application/xml", "application/json")]
        public HttpResponseMessage ExportPsrId(int cpyId,int startNesting = -1, int startParts = -1, int startOp = -1, int startBundle = -1)
        {
            
            var callingParam = string.Format("-cpyId {0} -startNesting {1} -startParts {2} -startOp {3} -startBundle {4}", cpyId, startNesting, startParts, startOp, startBundle);

            var serializer = new PsrSerializer();
            var exportAllBar = false;
            var exportBundle = false;
            var logData = false;

            // The shared company is switched to cpyId and is not switched back when the action
            // ends.
            CurrentCompany.ID = cpyId;
            HttpResponseMessage msg = new HttpResponseMessage();

            try
            {
                var linkObject = WebApiHelper.GetLinkObject(typeof(PsrController), -1).LinkRow;
                if (linkObject != null)
                {
                    var options = LinkDllLoader.Deserialize<PsrWebApiOptions>(linkObject.LNK_OPT.ToString());
                    if (options != null)
                    {
                        exportAllBar = options.ExportAllBar;
                        exportBundle = options.ExportBundle;
                        logData = options.CreateWebLog;
                    }
                }
            }
            catch (Exception ex)
            {
                // Unlike ExportPsr, a failure while reading options stops the export here and
                // returns a serialized empty report with a 400.
                var emptyData = serializer.Serialize(new ProductionStatusReport());
                msg.StatusCode = System.Net.HttpStatusCode.BadRequest;
                msg.Content = new StringContent(emptyData);
                Log.WriteLog(LogEventType.Error, ex.Message, "", "");
                return msg;
            }

            PsrCreatorResult result = null;
            using (var psr = new PsrCreator())
            {
                var args = new PsrCreatorArgs
                {
                    CpyId = cpyId,
                    StartNesting = startNesting,
                    StartParts = startParts,
                    StartOp = startOp,
                    StartBundle = startBundle,
                    ExportAllBars = exportAllBar,
                    ExportBundles = exportBundle,
                    Note2BarName = false
                };
                result = psr.Run(args);                
            }

            // A null PsrObject is serialized as an empty report, so the client always gets a
            // well-formed document.
            var psrData = serializer.Serialize(result.PsrObject ?? new ProductionStatusReport());
            
            // Feedback is written only when LastId reports that something was exported and logging
            // is enabled, so calls that export nothing leave no entry.
            if (result.PsrObject != null && (result.PsrObject.LastId.SomeDataAreExported()) && logData)
                Link_Web_Data.Link_Web_Data_Helper.CreateWebDataFeedback(null, psrData, 200, Link_Web_Data.Link_Web_Data_Helper.GetCallingParam(callingParam, false, null), 10, 2);
            
            // StringContent with no media type is sent as text/plain in UTF-8, even though the
            // body holds serialized report data.
            msg = new HttpResponseMessage(System.Net.HttpStatusCode.OK)
            {
                Content = new StringContent(psrData)
            };

            return msg;
        }

        /// <summary>
        /// Import a PSR XML.
        /// </summary>
        /// <param name="cpyId">CPY ID.</param>
        /// <param name="psrData">XML to import.</param>        
        [HttpPost]
        [SwaggerOperation("ImportPsr", Tags = new[] { "Jalvavel.Interfaces.Feedback.Psr" })]
        [SwaggerConsumesAttribute("application/xml", "application/json")]
        public HttpResponseMessage ImportPsr(int cpyId, [FromBody] ProductionStatusReport psrData)
        {
            // Used only for the feedback entry written after a successful import.
            var callingParam = string.Format("-cpyId {0}", cpyId);
            
            CurrentCompany.ID = cpyId;            
            HttpResponseMessage msg = new HttpResponseMessage();

            // Every exit path sends this object as indented JSON; only its Result text changes to
            // describe the outcome.
            var response = new ResponseData("Error", "");
            var logData = false;
            try
            {
                // In this action the options only decide whether a successful import is logged.
                // Failing to read them aborts the import with a 400 and the exception message.
                var linkObject = WebApiHelper.GetLinkObject(typeof(PsrController), -1).LinkRow;
                if (linkObject != null)
                {
                    var options = LinkDllLoader.Deserialize<PsrWebApiOptions>(linkObject.LNK_OPT.ToString());
                    if (options != null)                    
                        logData = options.CreateWebLog;                    
                }
            }

            catch (Exception ex)
            {
                msg.StatusCode = System.Net.HttpStatusCode.BadRequest;
                response.Result = ex.Message;
                Log.WriteLog(LogEventType.Error, ex.Message, "", "");
                msg.Content = new StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(response, Newtonsoft.Json.Formatting.Indented));
                return msg;
            }

            // Web API binds a null here when the body is missing or cannot be read as a
            // ProductionStatusReport.
            if(psrData == null)
            {
                msg.StatusCode = System.Net.HttpStatusCode.BadRequest;
                Log.WriteLog(LogEventType.Error, "Detected a null PSR. Unable to import it. ", "", "");
                response.Result = "Null data received.";
                msg.Content = new StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(response, Newtonsoft.Json.Formatting.Indented));
                return msg;
            }

            try
            {
                using (var processus = new PsrImporter())
                {
                    var args = new PsrImporterArgs();
                    args.CpyId = cpyId;
                    // The single posted report is wrapped in the importer's list of reports.
                    args.BradavanPsrObject.Add(psrData);
                    var result = processus.Run(args);

                    // Saving zero rows is treated as a server-side failure (500) even though no
                    // exception was thrown.
                    if (result.NumRowSaved == 0)
                    {
                        msg.StatusCode = System.Net.HttpStatusCode.InternalServerError;
                        response.Result = "No Psr rows imported!";
                        msg.Content = new StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(response, Newtonsoft.Json.Formatting.Indented));
                    }
                    else
                    {
                        msg.StatusCode = System.Net.HttpStatusCode.OK;

                        response.Result = String.Format("Imported {0} lines to Psr", result.NumRowSaved);
                        msg.Content = new StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(response, Newtonsoft.Json.Formatting.Indented));
                        // Unlike the exports, the entry stores the posted report as request data
                        // and the result message as response data, with the calling-parameter flag
                        // set to true.
                        if (logData)
                            Link_Web_Data.Link_Web_Data_Helper.CreateWebDataFeedback(new PsrSerializer().Serialize(psrData), String.Format("Imported {0} lines to Psr", result.NumRowSaved), 200, Link_Web_Data.Link_Web_Data_Helper.GetCallingParam(callingParam, true, null), 10, 1);
                    }
                }
            }

            catch (Exception ex)
            {
                // Any exception thrown by the importer becomes a 400 carrying its message; the
                // status set inside the using block is overwritten.
                msg.StatusCode = System.Net.HttpStatusCode.BadRequest;
                response.Result = ex.Message;
                Log.WriteLog(LogEventType.Error, ex.Message, "", "");
                msg.Content = new StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(response, Newtonsoft.Json.Formatting.Indented));
            }
            return msg;
        }

        #region Private Methods
        
        /// <summary>
        /// The format is picked from the request's own Content-Type, not its Accept header. A
        /// missing header means XML, and only a media type of exactly "application/json" gives
        /// JSON, so "text/json" still yields XML.
        /// </summary>
        private ResponseMessageResult PrepareResponseMessage(ProductionStatusReport psr)
        {
            // MediaType drops parameters, so "application/json; charset=utf-8" is compared as
            // "application/json" and selects JSON.
            var contentType = Request.Content.Headers.ContentType?.MediaType ?? "application/xml";
            ObjectContent content = null;

            if (contentType != "application/json")
            {
                content = new ObjectContent<ProductionStatusReport>(
                    psr, new XmlMediaTypeFormatter { UseXmlSerializer = true });
            }
            else if (contentType == "application/json")
            {
                // Serialized with default Json.NET settings, and the response is labeled with the
                // same content type the request used.
                content = new ObjectContent<ProductionStatusReport>(
                    psr, new JsonMediaTypeFormatter { SerializerSettings = new JsonSerializerSettings() }, contentType);
            }
            
            return ResponseMessage(new HttpResponseMessage(System.Net.HttpStatusCode.OK) { Content = content });
        }
        #endregion
    }
}
