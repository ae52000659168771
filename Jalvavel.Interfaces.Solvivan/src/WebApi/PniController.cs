/*
 * Exposes HTTP endpoints that move Pni data and project or drawing statuses between an outside
 * client and the server's company database. Part of the work runs directly in the request, and
 * part is queued on TaskQueueManager.Queue, which hands the caller a Guid token to poll with the
 * state and result endpoints. The "2" endpoints wrap their arguments in a PlmWebApiStream and
 * block on InternalPlmExecuteWebApiImmediate until the queued command finishes or times out. Most
 * endpoints record the exchange through CreateWebDataFeedback, which writes only when the
 * controller's link options enable web logging. Company-scoped work first goes through
 * InitCompanyDataForPniOperations, which switches the shared CurrentCompany and CurrentUser.
 */
using Newtonsoft.Json;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Remoting;
using ValvoNia.Base.Tools;
using ValvoNia.Base.Collections;
using ValvoNia.Base.TaskQueue;
using ValvoNia.Cad.Graphics;
using NormeLin.Base.Link;
using NormeLin.Base.Param;
using NormeLin.Base.Project_Status_Evol;
using NormeLin.Base.Tooling;
using NormeLin.Plm.Fabjob;
using NormeLin.Plm.Drawing;
using NormeLin.Plm.Drawing_Status_Evol;
using Jalvavel.Interfaces.Plm.PartImport;
using Jalvavel.Interfaces.Solvivan.WebApi;
using Jalvavel.Pni;
using Jalvavel.Pni.Serialization;
using Jalvavel.Processes;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Base;
using Jalvavel.Processes.Plm.Pni;
using NormeLin.Base.Project;
using NormeLin.Base.Link_Web_Data;
using ZalneBex.Enums.LinkWebData;
using Jalvavel.Interfaces.Solvivan.PlmWebApiAct;
using Jalvavel.Processes.Plm.WebApiTools.MultiCommand;
using Swashbuckle.Swagger.Annotations;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Text;
using System.Threading;
using System.Web.Http;
using NormeLin;

namespace Jalvavel.Interfaces.Solvivan.WebApi
{
    /// <summary>
    /// Every public action here reads its configuration from the link row that WebApiHelper
    /// associates with this controller type. That same row supplies the export options, the web-log
    /// switch and the company and user used for imports.
    /// </summary>
    public class PniController : ApiController
    {
        /// <summary>
        /// ASP.NET Web API builds a new controller for each request, so the license unlock runs
        /// once per call before any action method that may use the geometry library.
        /// </summary>
        public PniController()
        {

            EyeshotHelper.UnlockLicense();
        }
        /// <summary>
        ///This Rest service gets a Production Nesting Exchange Object
        ///and adds a task to the server task queue for Import purposes. 
        ///Returns the id of the task if success or Guid.Empty 
        ///if not.
        /// </summary>
        /// <param name="pniObject"></param>
        /// <param name="cpyId"></param>
        /// <returns></returns>
        [HttpPost]
        [SwaggerOperation("SendPni", Tags = new[] { "Jalvavel.Interfaces.Pni" })]
        [SwaggerConsumes(new[] { "application/xml" })]
        public Guid SendPni([FromBody] ProductionNestingIntegration pniObject, int cpyId = -1)
        {
            // Queues the import straight away and returns the queue's token. The company check and
            // link setup happen later, inside ImportPniTask, so a bad cpyId surfaces there as a
            // 400 feedback entry, not as an empty token.
            Log.WriteLog(LogEventType.DebugInformation, $"Entering SendPni with cpyId={cpyId}");
            // The lambda captures cpyId, and pniObject travels as the queue item's Param.
            // ImportPniTask casts that Param back to ProductionNestingIntegration.
            Guid retVal = TaskQueueManager.Queue.AddToQueue(qi => ImportPniTask(qi, cpyId), pniObject, cpyId);
            Log.WriteLog(LogEventType.DebugInformation, $"Leaving SendPni with result={retVal}");
            return retVal;
        }
        /// <summary>
        ///This Rest service gets a Production Nesting Exchange Object
        ///and adds a task to the server task queue for Project Import purposes. 
        ///Returns the id of the task if success or Guid.Empty 
        ///if not.
        /// </summary>
        /// <param name="pniObject"></param>
        /// <param name="cpyId"></param>
        /// <returns></returns>
        [HttpPost]
        [SwaggerOperation("SendPniPrj", Tags = new[] { "Jalvavel.Interfaces.Pni" })]
        [SwaggerConsumes(new[] { "application/xml" })]
        public Guid SendPniPrj([FromBody] ProductionNestingIntegration pniObject, int cpyId = -1)
        {
            // Unlike SendPni, this validates the company before queueing and resolves linkId now,
            // so the queued ImportPniPrjTask receives both values ready to use. On a failed check
            // or a null body it returns Guid.Empty.
            Log.WriteLog(LogEventType.DebugInformation, $"Entering SendPniPrj with cpyId={cpyId}");
            Guid retVal = Guid.Empty;

            // This call also switches CurrentCompany and CurrentUser for the rest of the request,
            // and it may save the link row with the new company id.
            if (!InitCompanyDataForPniOperations(cpyId, out int linkId))
            {
                Log.WriteLog(LogEventType.Error, "No Company defined");
                return retVal;
            }

            if (pniObject != null)
            {
                // linkId is captured in the closure because ImportPniPrjTask passes it to
                // PartImportHelper and does not call InitCompanyDataForPniOperations itself.
                retVal = TaskQueueManager.Queue.AddToQueue(qi => ImportPniPrjTask(qi, cpyId, linkId), pniObject, cpyId);
            }
            return retVal;
        }

        [HttpGet]
        [SwaggerOperation("GetPni", Tags = new[] { "Jalvavel.Interfaces.Pni" })]
        public string GetPni(string mefname, int cpyId = -1)
        {
            // Exports the MEF named mefname to a temporary file, reads that file back and returns
            // it re-serialized as a string. Every failure path returns the empty string and, when
            // logging is on, writes a 400 feedback entry.
            Log.WriteLog(LogEventType.DebugInformation, $"Entering GetPni with mefname={mefname} and cpyId={cpyId}");
            string callingParam = $"GetPni/{mefname}/{cpyId}";
            string retVal = "";
            // The MEF lookup uses cpyId directly. The current company is switched only after the
            // MEF is found, and only the first matching row is used.
            Fabjob_Table tabMEF = Fabjob_Factory.GetByNam(mefname, cpyId);
            if (tabMEF == null || tabMEF.Count == 0)
            {
                Log.WriteLog(LogEventType.Error, $"MEF name '{mefname}' not found");
                CreateWebDataFeedback(cpyId, null, Properties.Resources.MefNotFound, 400,
                    Link_Web_Data_Helper.GetCallingParam(callingParam), (int)(LinkWDataAction.PniInterface),
                    (int)LinkWDataActionType.I);
                return retVal;
            }

            // The exporter presumably works against the process-wide CurrentCompany, so the id is
            // swapped to cpyId here. The finally block puts the caller's value back on every exit
            // path, including the early returns inside the try.
            int origCpyId = CurrentCompany.ID;
            CurrentCompany.ID = cpyId;
            try
            {
                using (PniJobExporter exporter = new PniJobExporter())
                {
                    PniJobExporterArgs args = new PniJobExporterArgs();

                    // When the link row has options, they choose the part export format and
                    // whether tooling is exported. When the row is missing, the format falls back
                    // to Xml and tooling is left at the args default.
                    Link_Row lkRow = WebApiHelper.GetLinkObject(typeof(PniController)).LinkRow;

                    if (lkRow != null)
                    {
                        PniWebApiOptions options = LinkDllLoader.Deserialize<PniWebApiOptions>(lkRow.LNK_OPT.ToString());
                        if (options != null)
                        {
                            args.PartExportFormat = options.ExportFormat;
                            args.ExportTooling = options.ExportTooling;
                        }
                    }
                    else
                    {
                        args.PartExportFormat = PartExportFormat.Xml;
                    }
                    args.MefId = tabMEF[0].MEF_ID.ToInt32();
                    args.Note2BarName = false;
                    args.WithPreview = false;
                    // Each call writes to the system temp folder. The 32-character "N" form of a
                    // fresh Guid keeps the names of concurrent requests apart.
                    args.ExportFolderPath = Path.GetTempPath();
                    args.ExportFilename = Guid.NewGuid().ToString("N") + "_" + Properties.Resources.Pnolution_xml;

                    // GetTempPath returns a path that ends with a separator, so plain
                    // concatenation yields a valid full path.
                    string exportFilePath = $"{args.ExportFolderPath}{args.ExportFilename}";

                    // Deletes a leftover file with the same name so the exists check after Run
                    // reflects only this export. If that delete fails, the request is abandoned
                    // with a 400 entry.
                    try
                    {
                        if (File.Exists(exportFilePath))
                        {
                            File.Delete(exportFilePath);
                        }
                    }
                    catch
                    {
                        Log.WriteLog(LogEventType.Error, Properties.Resources.PniWebApi_GetPni_ExportFileNotDeleted);
                        CreateWebDataFeedback(cpyId, null, Properties.Resources.PniWebApi_GetPni_ExportFileNotDeleted, 400,
                            Link_Web_Data_Helper.GetCallingParam(callingParam), (int)(LinkWDataAction.PniInterface),
                            (int)LinkWDataActionType.I);
                        return retVal;
                    }

                    // Run is given no result to inspect. Success is judged only by whether the
                    // export file now exists and can be loaded.
                    exporter.Run(args);

                    if (File.Exists(exportFilePath))
                    {
                        bool dataLoaded = false;
                        // Open reports through the ref flag whether it parsed the file. The file
                        // is removed immediately after, whatever the outcome, and a delete error
                        // is ignored.
                        ProductionNestingIntegration pni = PniSerializer.Open(exportFilePath, ref dataLoaded);
                        try { File.Delete(exportFilePath); } catch { }
                        if (!dataLoaded)
                        {
                            Log.WriteLog(LogEventType.Error, $"MEF name '{mefname}': " + Properties.Resources.PniWebApi_GetPni_ExportFileNotFound);
                            CreateWebDataFeedback(cpyId, null, Properties.Resources.PniWebApi_GetPni_ExportFileNotFound, 400,
                                Link_Web_Data_Helper.GetCallingParam(callingParam), (int)(LinkWDataAction.PniInterface),
                                (int)LinkWDataActionType.I);
                            return retVal;
                        }

                        PniSerializer serializer = new PniSerializer();
                        // The response is the exporter's file re-serialized through PniSerializer
                        // rather than the raw file text, so its form matches the serializer used
                        // by the other endpoints.
                        retVal = serializer.Serialize(pni);
                        CreateWebDataFeedback(cpyId, null, retVal, 200,
                            Link_Web_Data_Helper.GetCallingParam(callingParam), (int)(LinkWDataAction.PniInterface),
                            (int)LinkWDataActionType.I);
                    }
                    else
                    {
                        Log.WriteLog(LogEventType.Error, $"MEF name '{mefname}' : Export file not found");
                        CreateWebDataFeedback(cpyId, null, Properties.Resources.PniWebApi_GetPni_ExportFileNotFound, 400,
                            Link_Web_Data_Helper.GetCallingParam(callingParam), (int)(LinkWDataAction.PniInterface),
                            (int)LinkWDataActionType.I);
                    }
                }
            }
            catch
            {
                Log.WriteLog(LogEventType.Error, $"Error during Pni creation of MEF name '{mefname}'");
                CreateWebDataFeedback(cpyId, null, Properties.Resources.PniWebApi_GetPni_ErreurGenerationFichierPni, 400,
                    Link_Web_Data_Helper.GetCallingParam(callingParam), (int)(LinkWDataAction.PniInterface),
                    (int)LinkWDataActionType.I);
            }
            finally
            {
                // Restoring the id here matters because CurrentCompany is shared by later requests
                // in the same process.
                CurrentCompany.ID = origCpyId;
            }

            Log.WriteLog(LogEventType.DebugInformation, $"Leaving GetPni with result={retVal}");
            return retVal;
        }

        
        [HttpGet]
        [SwaggerOperation("GetPniImportState", Tags = new[] { "Jalvavel.Interfaces.Pni" })]
        public WorkerState GetPniImportState(Guid token)
        {
            // Passes through the queue's WorkerState for a token returned by SendPni or
            // SendPniPrj. Other methods here treat a null state as an unknown token.
            Log.WriteLog(LogEventType.DebugInformation, $"Getting state of task {token}");
            return TaskQueueManager.Queue.GetState(token);
            
        }

        #region simple tests
        /// <summary>
        /// Get the cpy id of the selected cpy Name
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        [SwaggerOperation("GetCpyId2", Tags = new[] { "Jalvavel.Interfaces.Pni.2" })]
        [SwaggerConsumes(new[] { "application/xml", "application/json" })]
        public HttpResponseMessage GetCpyId2(string cpyName)
        {
            // This and the following "2" actions share one pattern. They build a PlmWebApiStream
            // for one action code, fill its numbered input slots, run it synchronously, map the
            // stream's error status to 200 or 400, and return the output as indented JSON.
            string callingParam = string.Format("GetCpyId2/{0}", cpyName);
            string jsonStr = "";
            PlmWebApiStream objPlmDataInp = null;
            PlmWebApiStream objDataOut = null;
            HttpResponseMessage result = null;

            // The second argument sizes InputParams. Here one slot holds the company name, and
            // each slot is filled by index right after.
            objPlmDataInp = PlmWebApiHelper.CreateBasicRetVal(PlmWebApiActCodes.ACT_CODE_GET_CPYID_SIMPLE, 1);
            objPlmDataInp.InputParams[0].SetString("CPY_NAM", cpyName);
            // Blocks this request thread for up to the default 300 seconds, polling once per
            // second, until the queued command finishes.
            objDataOut = InternalPlmExecuteWebApiImmediate(objPlmDataInp);
            // An empty result set is turned into an error status on the stream, so the status code
            // just below becomes 400 even when the command itself reported success.
            if (objDataOut.OutputResults == null || objDataOut.OutputResults.Count <= 0)
            {
                PlmWebApiHelper.SetObjectAsError(objDataOut, null, "CPY_ID", null);
            }
            // Only OutputResults is serialized, not the whole stream. The error description
            // reaches the client only if the action or SetObjectAsError put it into those results.
            jsonStr = JsonConvert.SerializeObject(objDataOut.OutputResults, Newtonsoft.Json.Formatting.Indented);
            result = new HttpResponseMessage()
            {
                StatusCode = objDataOut.ErrorStatus == PlmWebApiStream.ErrorStatusType.Ok ? System.Net.HttpStatusCode.OK : System.Net.HttpStatusCode.BadRequest,
                Content = new StringContent(jsonStr),
            };

            try
            {
                if (!string.IsNullOrEmpty(objDataOut.ErrorStatusDescription))
                {
                    Log.WriteLog(LogEventType.Error, "ERROR IN PNI WEB API:" + objDataOut.ErrorStatusDescription);
                }
                string sRes = jsonStr;
                // Calls the static helper directly, so this entry is written without the
                // CreateWebLog option check that the private CreateWebDataFeedback wrapper
                // applies. A failure here is swallowed and the already-built response is still
                // returned.
                Link_Web_Data_Helper.CreateWebDataFeedback(null, sRes,
                    (int)result.StatusCode,
                    Link_Web_Data_Helper.GetCallingParam(callingParam), (int)LinkWDataAction.MultiCommand,
                    (int)LinkWDataActionType.O);
                return result;
            }
            catch
            {
                return result;
            }
        }


        /// <summary>
        /// Test if exist the selected data
        /// </summary>
        /// <param name="cpyId"></param>
        /// <param name="dataType"></param>
        /// <param name="dataName"></param>
        /// <returns></returns>
        [HttpGet]
        [SwaggerOperation("ExistData2", Tags = new[] { "Jalvavel.Interfaces.Pni.2" })]
        [SwaggerConsumes(new[] { "application/xml", "application/json" })]
        public HttpResponseMessage ExistData2(int cpyId, int dataType, string dataName)
        {
            // Same pattern as GetCpyId2, with three slots: company id, the requested data type and
            // the name. The output field checked on error is DATA_EXIST.
            string callingParam = String.Format("ExistData2/{0}/{1}/{2}", cpyId, dataType, dataName);
            string jsonStr = "";

            PlmWebApiStream objPlmDataInp = null;
            PlmWebApiStream objDataOut = null;
            HttpResponseMessage result = null;

            // The slot order matters, because each slot is set by index and then named. Adding a
            // parameter means raising this count as well.
            objPlmDataInp = PlmWebApiHelper.CreateBasicRetVal(PlmWebApiActCodes.ACT_CODE_EXIST_DATA_SIMPLE, 3);
            objPlmDataInp.InputParams[0].SetInt("COM_ID", cpyId);
            objPlmDataInp.InputParams[1].SetInt("TYPE_WANTED", dataType);
            objPlmDataInp.InputParams[2].SetString("NAM", dataName);
            objDataOut = InternalPlmExecuteWebApiImmediate(objPlmDataInp);
            if (objDataOut.OutputResults == null || objDataOut.OutputResults.Count <= 0)
            {
                PlmWebApiHelper.SetObjectAsError(objDataOut, null, "DATA_EXIST", null);
            }
            jsonStr = JsonConvert.SerializeObject(objDataOut.OutputResults, Newtonsoft.Json.Formatting.Indented);
            result = new HttpResponseMessage()
            {
                StatusCode = objDataOut.ErrorStatus == PlmWebApiStream.ErrorStatusType.Ok ? System.Net.HttpStatusCode.OK : System.Net.HttpStatusCode.BadRequest,
                Content = new StringContent(jsonStr),
            };

            try
            {
                if (!string.IsNullOrEmpty(objDataOut.ErrorStatusDescription))
                {
                    Log.WriteLog(LogEventType.Error, "ERROR IN PNI WEB API:" + objDataOut.ErrorStatusDescription);
                }                
                string sRes = jsonStr;
                Link_Web_Data_Helper.CreateWebDataFeedback(null, sRes,
                    (int)result.StatusCode,
                    Link_Web_Data_Helper.GetCallingParam(callingParam), (int)LinkWDataAction.MultiCommand,
                    (int)LinkWDataActionType.O);
                return result;
            }
            catch
            {
                return result;
            }

        }


        [HttpGet]
        [SwaggerOperation("Guid2Prj2", Tags = new[] { "Jalvavel.Interfaces.Pni.2" })]
        [SwaggerConsumes(new[] { "application/xml", "application/json" })]
        public HttpResponseMessage Guid2Prj2(Guid guid)
        {
            // Looks up project information for a project Guid through the same synchronous stream
            // pattern and returns it as JSON.
            string callingParam = String.Format("Guid2Prj2/{0}", guid.ToString());
            string jsonStr = "";

            PlmWebApiStream objPlmDataInp = null;
            PlmWebApiStream objDataOut = null;
            HttpResponseMessage result = null;

            // A single Guid slot named PRJ_GUID. An empty result is flagged under PRJ_INFO before
            // serialization.
            objPlmDataInp = PlmWebApiHelper.CreateBasicRetVal(PlmWebApiActCodes.ACT_CODE_GUID_2_PRJ_INFO_SIMPLE, 1);
            objPlmDataInp.InputParams[0].SetGuid("PRJ_GUID", guid);
            objDataOut = InternalPlmExecuteWebApiImmediate(objPlmDataInp);
            if (objDataOut.OutputResults == null || objDataOut.OutputResults.Count <= 0)
            {
                PlmWebApiHelper.SetObjectAsError(objDataOut, null, "PRJ_INFO", null);
            }
            jsonStr = JsonConvert.SerializeObject(objDataOut.OutputResults, Newtonsoft.Json.Formatting.Indented);
            result = new HttpResponseMessage()
            {
                StatusCode = objDataOut.ErrorStatus == PlmWebApiStream.ErrorStatusType.Ok ? System.Net.HttpStatusCode.OK : System.Net.HttpStatusCode.BadRequest,
                Content = new StringContent(jsonStr),
            };

            try
            {
                if (!string.IsNullOrEmpty(objDataOut.ErrorStatusDescription))
                {
                    Log.WriteLog(LogEventType.Error, "ERROR IN PNI WEB API:" + objDataOut.ErrorStatusDescription);
                }                
                string sRes = jsonStr;
                Link_Web_Data_Helper.CreateWebDataFeedback(null, sRes,
                    (int)result.StatusCode,
                    Link_Web_Data_Helper.GetCallingParam(callingParam), (int)LinkWDataAction.MultiCommand,
                    (int)LinkWDataActionType.O);
                return result;
            }
            catch
            {
                return result;
            }

        }


        /// <summary>
        /// Get the status id of the project
        /// </summary>
        /// <param name="cpyId"></param>
        /// <param name="prjName"></param>
        /// <param name="planName"></param>
        /// <returns></returns>
        [HttpGet]
        [SwaggerOperation("GetPrjStatus2", Tags = new[] { "Jalvavel.Interfaces.Pni.2" })]
        [SwaggerConsumes(new[] { "application/xml", "application/json" })]
        public HttpResponseMessage GetPrjStatus2(int cpyId, string prjName, string planName = null)
        {
            // Reads a project or plan status. The calling parameter recorded in the log contains
            // the plan segment only when planName was supplied.
            PlmWebApiStream objPlmDataInp = null;
            string callingParam;
            if (planName != null)
            {
                callingParam = string.Format("GetPrjStatus2/{0}/{1}/{2}", cpyId, prjName, planName);
            }
            else
            {
                callingParam = string.Format("GetPrjStatus2/{0}/{1}", cpyId, prjName);
            }
            String prjStatus = "";

            objPlmDataInp = PlmWebApiHelper.CreateBasicRetVal(PlmWebApiActCodes.ACT_CODE_GET_PRJ_STATUS_SIMPLE, 3);
            objPlmDataInp.InputParams[0].SetInt("COM_ID", cpyId);
            objPlmDataInp.InputParams[1].SetString("PRJ_NAM", prjName);
            // A null plan name is sent as the empty string, so the action always receives all
            // three slots.
            objPlmDataInp.InputParams[2].SetString("PLAN_NAM", (planName == null ? "" : planName));
            PlmWebApiStream objDataOut = InternalPlmExecuteWebApiImmediate(objPlmDataInp);
            HttpResponseMessage result = new HttpResponseMessage();
            result.StatusCode = objDataOut.ErrorStatus == PlmWebApiStream.ErrorStatusType.Ok ? System.Net.HttpStatusCode.OK : System.Net.HttpStatusCode.BadRequest;
            // On failure the output is replaced with one PRJ_STATUS field that holds the error
            // text, or the generic resource when the description is empty. Clients therefore
            // always get a PRJ_STATUS key.
            if (result.StatusCode == System.Net.HttpStatusCode.BadRequest)
            {
                objDataOut.SetInitialOutParam(1);
                objDataOut.OutputResults[0].SetString("PRJ_STATUS", (String.IsNullOrEmpty(objDataOut.ErrorStatusDescription)) ? Properties.Resources.PNI_GEN_ERR : objDataOut.ErrorStatusDescription);
            }
            string jsonStr = JsonConvert.SerializeObject(objDataOut.OutputResults, Newtonsoft.Json.Formatting.Indented);
            result.Content = new StringContent(jsonStr);

            try
            {
                if (!string.IsNullOrEmpty(objDataOut.ErrorStatusDescription))
                {
                    Log.WriteLog(LogEventType.Error, "ERROR IN PNI WEB API:" + objDataOut.ErrorStatusDescription);
                }
                prjStatus = jsonStr;
                CreateWebDataFeedback(cpyId, null, prjStatus, (int)result.StatusCode,
                    Link_Web_Data_Helper.GetCallingParam(callingParam), (int)LinkWDataAction.MultiCommand,
                    (int)LinkWDataActionType.O);
                return result;
            }
            catch
            {
                return result;
            }

        }

        /// <summary>
        /// Set the status id of the project
        /// </summary>
        /// <param name="cpyId"></param>
        /// <param name="prjName"></param>
        /// <param name="planName"></param>
        /// <param name="statusId"></param>
        /// <returns></returns>
        [HttpPost]
        [SwaggerOperation("SetPrjStatus2", Tags = new[] { "Jalvavel.Interfaces.Pni.2" })]
        [SwaggerConsumes(new[] { "application/xml", "application/json" })]
        public HttpResponseMessage SetPrjStatus2(int cpyId, string prjName, string planName, string statusId)
        {
            
            // Sets a project or plan status through the synchronous stream pattern. The response
            // always has one PRJ_STATUS_ID field, which echoes statusId on success and carries the
            // error text otherwise.
            string callingParam = string.Format("SetPrjStatus2/{0}/{1}/{2}/{3}", cpyId, prjName, planName, statusId);

            String prjStatus = "";

            PlmWebApiStream objPlmDataInp = null;
            HttpResponseMessage result = null;
            string jsonStr = null;

            objPlmDataInp = PlmWebApiHelper.CreateBasicRetVal(PlmWebApiActCodes.ACT_CODE_SET_PRJ_STATUS_SIMPLE, 4);
            objPlmDataInp.InputParams[0].SetInt("COM_ID", cpyId);
            objPlmDataInp.InputParams[1].SetString("PRJ_NAM", prjName);
            objPlmDataInp.InputParams[2].SetString("PLAN_NAM", planName);
            objPlmDataInp.InputParams[3].SetString("PRJ_STATUS_ID", statusId);
            PlmWebApiStream objDataOut = InternalPlmExecuteWebApiImmediate(objPlmDataInp);
            result = new HttpResponseMessage();
            result.StatusCode = objDataOut.ErrorStatus == PlmWebApiStream.ErrorStatusType.Ok ? System.Net.HttpStatusCode.OK : System.Net.HttpStatusCode.BadRequest;
            // The output is reset to a single entry whatever the action returned, so only the
            // field written below reaches the client.
            objDataOut.SetInitialOutParam(1);
            if (result.StatusCode == System.Net.HttpStatusCode.OK)
            {
                objDataOut.OutputResults[0].SetString("PRJ_STATUS_ID", statusId);
            }
            else
            {
                objDataOut.OutputResults[0].SetString("PRJ_STATUS_ID", (String.IsNullOrEmpty(objDataOut.ErrorStatusDescription)) ? Properties.Resources.PNI_GEN_ERR : objDataOut.ErrorStatusDescription );

            }
            jsonStr = JsonConvert.SerializeObject(objDataOut.OutputResults, Newtonsoft.Json.Formatting.Indented);
            result.Content = new StringContent(jsonStr);

            try
            {
                if (!string.IsNullOrEmpty(objDataOut.ErrorStatusDescription))
                {
                    Log.WriteLog(LogEventType.Error, "ERROR IN PNI WEB API:" + objDataOut.ErrorStatusDescription);
                }
                prjStatus = jsonStr;
                CreateWebDataFeedback(cpyId, null, prjStatus, (int)result.StatusCode,
                    Link_Web_Data_Helper.GetCallingParam(callingParam, true), (int)LinkWDataAction.MultiCommand,
                    (int)LinkWDataActionType.I);
                return result;
            }
            catch
            {
                return result;
            }
        }




        /// <summary>
        /// Get the data of the selected Pni
        /// </summary>
        /// <param name="cpyId"></param>
        /// <param name="mefName"></param>
        /// <returns></returns>
        [HttpGet]
        [SwaggerOperation("GetPni2", Tags = new[] { "Jalvavel.Interfaces.Pni.2" })]
        [SwaggerConsumes(new[] { "application/xml", "application/json" })]
        public HttpResponseMessage GetPni2(int cpyId, string mefName)
        {
            // Fetches a MEF's Pni as XML text, not JSON. The action is asked for the
            // XML_SERIALIZATION form through the third slot.
            PlmWebApiStream objPlmDataInp = null;
            string callingParam = String.Format("GetPni2/{0}/{1}", cpyId, mefName);

            string jsonStr = null;

            HttpResponseMessage result = new HttpResponseMessage();
            objPlmDataInp = PlmWebApiHelper.CreateBasicRetVal(PlmWebApiActCodes.ACT_CODE_GET_PNI_SIMPLE, 3);
            objPlmDataInp.InputParams[0].SetInt("COM_ID", cpyId);
            objPlmDataInp.InputParams[1].SetString("MEF_Name", mefName);
            objPlmDataInp.InputParams[2].SetString("XML_SERIALIZATION_TYPE", PniWebApiAct2Cte.XML_SERIALIZATION);
            
            PlmWebApiStream objDataOut = InternalPlmExecuteWebApiImmediate(objPlmDataInp);

            // HasOutputParam returns null when no string parameter with that name exists, which is
            // the case this method checks for next.
            PlmWebApiParam pniParam = objDataOut.HasOutputParam(PniWebApiAct2Cte.PARAM_PNI_OUTPUT, PlmWebApiParam.ParamType.String);

            string sXmlPNI;
            // Without the output, an empty ProductionNestingIntegration is serialized so the body
            // is still a well-formed Pni document. The status code, set separately from the error
            // status, tells the caller whether it is real.
            if (pniParam == null)
            {
                PniSerializer s = new PniSerializer();
                ProductionNestingIntegration pniServSide = new ProductionNestingIntegration();
                sXmlPNI = s.Serialize(pniServSide);
            }
            else
            {
                sXmlPNI = pniParam.ToString();
            }
            // The status depends only on ErrorStatus. A successful call that lacks the output
            // parameter therefore returns 200 with the empty document.
            result.StatusCode = objDataOut.ErrorStatus == PlmWebApiStream.ErrorStatusType.Ok ? System.Net.HttpStatusCode.OK : System.Net.HttpStatusCode.BadRequest;
            result.Content = new StringContent(sXmlPNI);                

            try
            {
                if (!string.IsNullOrEmpty(objDataOut.ErrorStatusDescription))
                {
                    Log.WriteLog(LogEventType.Error, "ERROR IN PNI WEB API:" + objDataOut.ErrorStatusDescription);
                }

                jsonStr = sXmlPNI;

                CreateWebDataFeedback(cpyId, null, jsonStr, (int)result.StatusCode,
                    Link_Web_Data_Helper.GetCallingParam(callingParam), (int)(LinkWDataAction.MultiCommand),
                    (int)LinkWDataActionType.O);
                return result;
            }
            catch
            {
                return result;
            }
        }


        /// <summary>
        /// Set in the server the Pni of the selected mef
        /// </summary>
        /// <param name="cpyId"></param>
        /// <param name="pniObj"></param>
        /// <returns></returns>
        [HttpPost]
        [SwaggerOperation("SetPni2", Tags = new[] { "Jalvavel.Interfaces.Pni.2" })]
        [SwaggerConsumes(new[] { "application/xml", "application/json" })]
        public HttpResponseMessage SetPni2(int cpyId, [FromBody] ProductionNestingIntegration pniObj)
        {
            // Sends a client Pni to the server action and returns its JSON result. The sent XML is
            // also stored with the feedback entry as the request data.
            PlmWebApiStream objPlmDataInp = null;
            string callingParam = String.Format("SetPni2/{0}", cpyId);

            string serializedPni = "";

            objPlmDataInp = PlmWebApiHelper.CreateBasicRetVal(PlmWebApiActCodes.ACT_CODE_SET_PNI_SIMPLE, 2);
            objPlmDataInp.InputParams[0].SetInt("COM_ID", cpyId);
            // The body is serialized to XML and placed in the second slot through SetEncoded, not
            // SetString.
            if (pniObj != null)
            {
                serializedPni = new PniSerializer().Serialize(pniObj);
                objPlmDataInp.InputParams[1].SetEncoded("PNI_XML_OBJ", serializedPni);
            }
            else
            {
                // With no body, the second slot is removed so the action receives only COM_ID, and
                // the logged request data stays the empty string.
                objPlmDataInp.InputParams.RemoveAt(1);
            }
            PlmWebApiStream objDataOut = InternalPlmExecuteWebApiImmediate(objPlmDataInp);

            HttpResponseMessage result = new HttpResponseMessage();
            // A missing PNI_STATUS output is treated as an error, which turns the status code
            // below into 400.
            if (objDataOut.HasOutputParam("PNI_STATUS", PlmWebApiParam.ParamType.String) == null)
            {
                PlmWebApiHelper.SetObjectAsError(objDataOut, null, "PNI_STATUS", "No Output Param for Pni Status");
            }

            string jsonStr = JsonConvert.SerializeObject(objDataOut.OutputResults, Newtonsoft.Json.Formatting.Indented);
            result.Content = new StringContent(jsonStr);
            result.StatusCode = objDataOut.ErrorStatus == PlmWebApiStream.ErrorStatusType.Ok ? System.Net.HttpStatusCode.OK : System.Net.HttpStatusCode.BadRequest;

            try
            {
                if (!string.IsNullOrEmpty(objDataOut.ErrorStatusDescription))
                {
                    Log.WriteLog(LogEventType.Error, "ERROR IN PNI WEB API:" + objDataOut.ErrorStatusDescription);
                }

                string sRes = jsonStr;
                // The second argument of GetCallingParam is passed as true here and on the other
                // write-style endpoints, and left out on the read-style ones.
                CreateWebDataFeedback(cpyId, serializedPni, sRes, (int)result.StatusCode,
                    Link_Web_Data_Helper.GetCallingParam(callingParam, true), (int)LinkWDataAction.MultiCommand,
                    (int)LinkWDataActionType.I);
                return result;
            }
            catch
            {
                return result;
            }
        }


        /// <summary>
        /// Get the data of the selected Pni
        /// </summary>
        /// <param name="cpyId"></param>
        /// <param name="prjName"></param>
        /// <param name="expCNC"></param>
        /// <returns></returns>
        [HttpGet]
        [SwaggerOperation("GetPniPrj2", Tags = new[] { "Jalvavel.Interfaces.Pni.2" })]
        [SwaggerConsumes(new[] { "application/xml", "application/json" })]
        public HttpResponseMessage GetPniPrj2(int cpyId, string prjName, string expCNC = null)
        {
            // Fetches the Pni for a project as XML. An optional expCNC value is forwarded as the
            // ONLY_EXPORT_CNC_PRJ input.
            String callingParam;
            if (expCNC != null)
            {
                callingParam = String.Format("GetPniPrj2/{0}/{1}/{2}", cpyId, prjName, expCNC);
            }
            else
            {
                
                callingParam = String.Format("GetPniPrj2/{0}/{1}", cpyId, prjName); 
            }
            String jsonStr = "";

            // The slot count follows whether expCNC has text: 3 without it, 4 with it. That keeps
            // every index set below in range.
            PlmWebApiStream objPlmDataInp = PlmWebApiHelper.CreateBasicRetVal(PlmWebApiActCodes.ACT_CODE_GET_PNI_PRJ_SIMPLE, (string.IsNullOrEmpty(expCNC) ? 3 : 4));
            objPlmDataInp.InputParams[0].SetInt("COM_ID", cpyId);
            objPlmDataInp.InputParams[1].SetString("PRJ_Name", prjName);
            objPlmDataInp.InputParams[2].SetString("XML_SERIALIZATION_TYPE", PniWebApiAct2Cte.XML_SERIALIZATION);
            if (!string.IsNullOrEmpty(expCNC))
            {
                objPlmDataInp.InputParams[3].SetString("ONLY_EXPORT_CNC_PRJ",expCNC);
            }
            
            PlmWebApiStream objDataOut = InternalPlmExecuteWebApiImmediate(objPlmDataInp);

            HttpResponseMessage result = new HttpResponseMessage();
            // The same empty-document fallback as GetPni2 applies, but here the output parameter
            // is read by the literal name PNI_XML.
            PlmWebApiParam pniParam = objDataOut.HasOutputParam("PNI_XML", PlmWebApiParam.ParamType.String);

            string sXmlPNI;
            if (pniParam == null)
            {
                PniSerializer s = new PniSerializer();
                ProductionNestingIntegration pniServSide = new ProductionNestingIntegration();
                sXmlPNI = s.Serialize(pniServSide);
            }
            else
            {
                sXmlPNI = pniParam.ToString();
            }

            result.StatusCode = objDataOut.ErrorStatus == PlmWebApiStream.ErrorStatusType.Ok ? System.Net.HttpStatusCode.OK : System.Net.HttpStatusCode.BadRequest;
            result.Content = new StringContent(sXmlPNI);

            try
            {
                if (!string.IsNullOrEmpty(objDataOut.ErrorStatusDescription))
                {
                    Log.WriteLog(LogEventType.Error, "ERROR IN PNI WEB API:" + objDataOut.ErrorStatusDescription);
                }

                jsonStr = sXmlPNI;

                CreateWebDataFeedback(cpyId, null, jsonStr, (int)result.StatusCode,
                    Link_Web_Data_Helper.GetCallingParam(callingParam), (int)(LinkWDataAction.MultiCommand),
                    (int)LinkWDataActionType.O);
                return result;
            }
            catch
            {
                return result;
            }
        }


        /// <summary>
        /// Set in the server the Pni related to the selected project
        /// </summary>
        /// <param name="cpyId"></param>
        /// <param name="pniObj"></param>
        /// <returns></returns>
        [HttpPost]
        [SwaggerOperation("SetPniPrj2", Tags = new[] { "Jalvavel.Interfaces.Pni.2" })]
        [SwaggerConsumes(new[] { "application/xml", "application/json" })]
        public HttpResponseMessage SetPniPrj2(int cpyId, [FromBody] ProductionNestingIntegration pniObj)
        {
            // Posts a project Pni to the server action. Only the status code carries the outcome,
            // because no content is attached to the response.
            string callingParam = String.Format("SetPniPrj2/{0}", cpyId);

            string serializedPni = "";

            PlmWebApiStream objPlmDataInp = PlmWebApiHelper.CreateBasicRetVal(PlmWebApiActCodes.ACT_CODE_SET_PNI_PRJ_SIMPLE, 2);
            objPlmDataInp.InputParams[0].SetInt("COM_ID", cpyId);

            if (pniObj != null)
            {
                serializedPni = new PniSerializer().Serialize(pniObj);
                objPlmDataInp.InputParams[1].SetEncoded("PNI_XML_OBJ", serializedPni);
            }
            else
            {
                objPlmDataInp.InputParams.RemoveAt(1);
            }
            PlmWebApiStream objDataOut = InternalPlmExecuteWebApiImmediate(objPlmDataInp);


            HttpResponseMessage result = new HttpResponseMessage();

            // HttpResponseMessage starts with no Content, and this method never sets any, so the
            // client gets an empty body with 200 or 400.
            result.StatusCode = objDataOut.ErrorStatus == PlmWebApiStream.ErrorStatusType.Ok ? System.Net.HttpStatusCode.OK : System.Net.HttpStatusCode.BadRequest;

            try
            {
                if (!string.IsNullOrEmpty(objDataOut.ErrorStatusDescription))
                {
                    Log.WriteLog(LogEventType.Error, "ERROR IN PNI WEB API:" + objDataOut.ErrorStatusDescription);
                }

                // The response data is logged as null, since no body is produced. The sent XML is
                // recorded as the request.
                CreateWebDataFeedback(cpyId, serializedPni, null, (int)result.StatusCode,
                    Link_Web_Data_Helper.GetCallingParam(callingParam, true), (int)LinkWDataAction.MultiCommand,
                    (int)LinkWDataActionType.I);

                return result;
            }
            catch
            {
                return result;
            }
        }

        #endregion

        #region commands methods

        /// <summary>
        /// Posts a web API test command. It will be performed asynchronously in background. This method
        /// returns a cookie that the client can use to retrieve the result from the service.
        /// </summary>
        /// <param name="objPlmDataInp"></param>
        /// <returns>Cookie which will identify proccessing token. </returns>
        [HttpPost]
        [SwaggerOperation("PlmExecuteWebApi", Tags = new[] { "Jalvavel.Interfaces.Pni" })]
        [SwaggerConsumes(new[] { "application/xml" })]

        public Guid PlmExecuteWebApi([FromBody] PlmWebApiStream objPlmDataInp)
        {
            // Returns the queue token at once, without waiting. Action code 8 may be lowered to 0
            // inside PlmAddCommandToTaskQueue when the company has web logging off.
            return PlmAddCommandToTaskQueue(objPlmDataInp, 8);
        }


        /// <summary>
        /// This methods execute one web API test whithout asynchrony: it waits until the Web API is executed
        /// </summary>
        /// <param name="objPlmDataInp">object with the request data for the webAPI</param>
        /// <param name="SecondOfTimeout">Time in seconds that the metod wait the result. If negative, the method waits until the result is received</param>
        /// <returns>HttpResponseMessage with an object PlmWebApiStream with the result of the WebApi execution</returns>
        [HttpPost]
        [SwaggerOperation("PlmExecuteWebApiImmediate", Tags = new[] { "Jalvavel.Interfaces.Pni" })]
        [SwaggerConsumes(new[] { "application/xml" })]

        public HttpResponseMessage PlmExecuteWebApiImmediate([FromBody] PlmWebApiStream objPlmDataInp, int SecondOfTimeout=-1)
        {
            // A token of Guid.Empty means the input was null and nothing was queued, so a failure
            // stream is returned without polling.
            Guid guCookie = PlmAddCommandToTaskQueue(objPlmDataInp, 8);
            PlmWebApiStream objResult = null;


            if(guCookie==Guid.Empty)
            {
                objResult = PlmWebApiHelper.CreateWrongRetVal();
            }
            else
            {
                // A negative timeout becomes int.MaxValue, so the loop is bounded only by
                // completion. A zero timeout skips the loop and falls through to the elapsed-time
                // result.
                int iSecondOfTimeout = (SecondOfTimeout < 0) ? int.MaxValue : SecondOfTimeout;

                try
                {
                    WorkerState pRes = null;
                    // Each pass checks the state once and then sleeps a second. For example,
                    // SecondOfTimeout = 3 makes at most three checks with two full sleeps between
                    // them, about three seconds in all.
                    for (int i = 1; i <= iSecondOfTimeout; i++)
                    {
                        pRes = TaskQueueManager.Queue.GetState(guCookie);
                        if (pRes == null)
                        {
                            objResult = PlmWebApiHelper.CreateWrongRetVal();
                            break; 
                        }

                        // Both Error and Completed hand back whatever stream the task left on
                        // Result. PlmAddCommandToTaskQueue assigns that stream before the router
                        // runs, so it is normally present for both outcomes.
                        if (pRes.Status == WorkerStatus.Error)
                        {
                            objResult = (PlmWebApiStream)pRes.Result;
                            break; 
                        }

                        if (pRes.Status == WorkerStatus.Completed)
                        {
                            objResult = (PlmWebApiStream)pRes.Result;
                            break;
                        }

                        System.Threading.Thread.Sleep(1000);
                    }
                }
                catch (Exception ex)
                {
                    objResult = PlmWebApiHelper.CreateWrongRetVal();
                    objResult.ErrorStatusDescription = ex.Message;            
                }

            }

            // A null here means the loop ran out without a terminal status. A null Result left by
            // a finished task is reported the same way.
            if(objResult==null)
            {
                objResult = PlmWebApiHelper.CreateWrongRetVal();
                objResult.ErrorStatusDescription = "Elapsed time for Web api response";
            }

            PlmWebApiStreamSerializer streamSerializer = new PlmWebApiStreamSerializer();

            // No status code is set, so the response is the default 200. The outcome is read from
            // the serialized stream's own error status.
            return new HttpResponseMessage
            {
                Content = new StringContent(streamSerializer.Serialize(objResult))
            };
        }


        /// <summary>
        /// Posts a web API test command to the task queue and returns the token of the task
        /// </summary>
        /// <param name="objPlmDataInp">object with the request data for the webAPI</param>
        /// <returns>ResponseData with the token of the queued task</returns>
        [HttpPost]
        [SwaggerOperation("PlmExecuteWebApiExt", Tags = new[] { "Jalvavel.Interfaces.Pni" })]
        [SwaggerConsumes(new[] { "application/xml" })]

        public ResponseData PlmExecuteWebApiExt([FromBody] PlmWebApiStream objPlmDataInp)
        {
            // Wraps the queue token in a ResponseData labelled "OK". When the input was null the
            // token is Guid.Empty and the value is its all-zero string form.
            Guid guCookie = PlmAddCommandToTaskQueue(objPlmDataInp, 8);

            return new ResponseData("OK", guCookie.ToString());
        }



		
		/// <summary>
		/// Tells whether the processing of the data sent by PlmExecuteWebApi or other web service is done.
		/// To identify the task, it uses the task token, which was returned by the web service to identify the task.
		/// </summary>
		/// <param name="token">Token of the task to check</param>
		/// <returns>True when the task has finished or the token is unknown</returns>
		[HttpGet]
		[SwaggerOperation("PlmWaitWebApiExecution", Tags = new[] { "Jalvavel.Interfaces.Pni" })]
		public bool PlmWaitWebApiExecution(Guid token)
		{
			// Meant to be polled with a token from PlmExecuteWebApi or the other queueing
			// endpoints until it returns true. The result is then fetched with PlmGetWebApiResult.
			Log.WriteLog(LogEventType.DebugInformation, $"Waiting for task {token}");
			WorkerState workerState;
			bool bResult = false;

			workerState = TaskQueueManager.Queue.GetState(token);
			// An unknown or already-removed token counts as finished, so a polling client stops
			// instead of waiting forever.
			if (workerState == null)
			{
				return true;
			}

			WorkerStatus status = workerState.Status;
			// Error and Completed are the only statuses treated as finished. Any other status,
			// including one added to WorkerStatus later, reads as still running.
			switch (status)
			{
				case WorkerStatus.Error:
				case WorkerStatus.Completed:
					bResult = true;
					break;
				default:
					bResult = false;
					break;
			}
			return bResult;
		}
		

        /// <summary>
        /// Tells whether the action launched by PlmExecuteWebApi has been processed.
        /// The result itself can be retrieved with PlmGetWebApiResult.
        /// </summary>
        /// <param name="token">Token of the action to check</param>
        /// <returns>ResponseData telling whether the task has finished or the token is unknown.</returns>
        [HttpGet]
        [SwaggerOperation("PlmWaitWebApiExecutionExt", Tags = new[] { "Jalvavel.Interfaces.Pni" })]
        [SwaggerConsumes(new[] { "application/xml" })]

        public ResponseData PlmWaitWebApiExecutionExt(Guid token)
        {
            // Same rule as PlmWaitWebApiExecution, but the answer is a ResponseData named
            // IsFinished whose value is bool.ToString, so "True" or "False".
            WorkerState pRes = null;
            bool bResponse = false;

            Log.WriteLog(LogEventType.DebugInformation, $"Waiting for Task {token}");
            pRes = TaskQueueManager.Queue.GetState(token);
            if (pRes == null)
            {
                bResponse = true;
            }
            else
            {
                WorkerStatus status = pRes.Status;
                if (status == WorkerStatus.Error || status == WorkerStatus.Completed)
                {
                    bResponse = true;
                }
            }

            return new ResponseData("IsFinished", bResponse.ToString());
        }

        /// <summary>
        /// This method is used to retrieve the result of the action launched by PlmExecuteWebApi.
        /// It has to be invoked after the client has waited for a time for the host to have processed the message.
        ///
        /// It will return the result object returned by the action called.
        /// </summary>
        /// <param name="token">Token of the action to retrieve</param>
        /// <returns>Object containing the call result if successful, or the status code of the error that happened</returns>
        [HttpGet]
        [SwaggerOperation("PlmGetWebApiResult", Tags = new[] { "Jalvavel.Interfaces.Pni" })]
        [SwaggerConsumes(new[] { "application/xml" })]

        public HttpResponseMessage PlmGetWebApiResult(Guid token)
        {

            // Returns the task's PlmWebApiStream serialized with PlmWebApiStreamSerializer, in the
            // same format as PlmExecuteWebApiImmediate. The HTTP status stays at the default 200.
            PlmWebApiStream plmWebApiData = null;

            try
            {
                WorkerState workState = TaskQueueManager.Queue.GetState(token);

                // A missing state and a null Result both yield the generic failure stream. A
                // still-running task whose Result was already assigned returns that partly filled
                // stream.
                if (workState != null && workState.Result != null)
                {
                    // If a task stored something other than a PlmWebApiStream, this cast throws
                    // and the catch below returns the failure stream with the exception message.
                    plmWebApiData = (PlmWebApiStream)workState.Result;
                }
                else
                {
                    plmWebApiData = PlmWebApiHelper.CreateWrongRetVal();
                }
            }
            catch (Exception e)
            {
                plmWebApiData = PlmWebApiHelper.CreateWrongRetVal();
                plmWebApiData.ErrorStatusDescription =  e.Message;
            }

            PlmWebApiStreamSerializer streamSerializer = new PlmWebApiStreamSerializer();
            return new HttpResponseMessage
            {
                Content = new StringContent(streamSerializer.Serialize(plmWebApiData))
            };
        }


        /// <summary>
        /// This methods execute one web API whithout asynchrony: it waits until the Web API is executed
        /// or the timeout has expired
        /// </summary>
        /// <param name="objPlmDataInp"></param>
        /// <returns></returns>
        private PlmWebApiStream InternalPlmExecuteWebApiImmediate(PlmWebApiStream objPlmDataInp, int SecondOfTimeout = 300)
        {
            // Queues with action code 0, which leaves the stream's own action code alone and makes
            // the task run with its test flag off. This differs from the public queueing
            // endpoints, which pass 8.
            Guid guCookie = PlmAddCommandToTaskQueue(objPlmDataInp, 0);
            PlmWebApiStream objResult = null;

            if (guCookie == Guid.Empty)
            {
                objResult = PlmWebApiHelper.CreateWrongRetVal();
            }
            else
            {
                //WebApi allow asynchronus call. It means, the method returns immediatly and the WebApi will be executed locally.
                //This method don't allow that and wait the result.
                //But the action can be long, limiting the time to wait, we can return nothing before the timeout has expired

                int iSecondOfTimeout = (SecondOfTimeout < 0) ? int.MaxValue : SecondOfTimeout;

                // The polling loop and its outcomes match PlmExecuteWebApiImmediate. Here, though,
                // the stream is returned to the "2" actions rather than serialized, and their
                // default wait is 300 seconds.
                try
                {
                    WorkerState pRes = null;
                    for (int i = 1; i <= iSecondOfTimeout; i++)
                    {
                        pRes = TaskQueueManager.Queue.GetState(guCookie);
                        if (pRes == null)
                        {
                            objResult = PlmWebApiHelper.CreateWrongRetVal();
                            break;
                        }

                        if (pRes.Status == WorkerStatus.Error)
                        {
                            objResult = (PlmWebApiStream)pRes.Result;
                            break;
                        }

                        if (pRes.Status == WorkerStatus.Completed)
                        {
                            objResult = (PlmWebApiStream)pRes.Result;
                            break;
                        }

                        System.Threading.Thread.Sleep(1000);

                    }
                }
                catch (Exception ex)
                {
                    objResult = PlmWebApiHelper.CreateWrongRetVal();
                    objResult.ErrorStatusDescription = ex.Message;
                }
            }

            if (objResult == null)
            {
                objResult = PlmWebApiHelper.CreateWrongRetVal();
                objResult.ErrorStatusDescription = "Elapsed time for Web api response";
            }

            return objResult;
        }

        [HttpGet]
        [SwaggerOperation("PniGetPrjStatus", Tags = new[] { "Jalvavel.Interfaces.Pni" })]
        [SwaggerConsumes(new[] { "application/xml" })]
        public ResponseData PniGetPrjStatus(string prjName, string planName, int cpyId = -1)
        {
            // Returns a status label for a project, or for one of its plans when that plan exists.
            // The ResponseData starts as the generic error, so every early return carries that
            // value.
            string callingParam = $"PniGetPrjStatus/{prjName}/{planName}/{cpyId}";
            Log.WriteLog(LogEventType.DebugInformation, $"Entering PniGetPrjStatus with prjName={prjName}, planName={planName} and cpyId={cpyId}");
            ResponseData retVal = new ResponseData("PRJ_STATUS", Properties.Resources.PniWebApi_PniGetPrjStatus_SetPrjStatus_Result_GenericError);
            // Runs the company, link and user setup, which switches the shared CurrentCompany to
            // cpyId for the rest of the request.
            if (!InitCompanyDataForPniOperations(cpyId, out int linkId))
            {
                Log.WriteLog(LogEventType.Error, Properties.Resources.PniWebApi_InitCompanyDataForPniOperations_NoCompanyFound);
                CreateWebDataFeedback(cpyId, null, Properties.Resources.PniWebApi_InitCompanyDataForPniOperations_NoCompanyFound, 400,
                    Link_Web_Data_Helper.GetCallingParam(callingParam),
                    (int)(LinkWDataAction.PniInterface),
                    (int)LinkWDataActionType.I);
                return retVal;
            }

            if (string.IsNullOrEmpty(prjName))
            {
                Log.WriteLog(LogEventType.Error, $"PniGetPrjStatus: Info:{Properties.Resources.PniWebApi_PniGetPrjStatus_NoProjectName}");
                CreateWebDataFeedback(cpyId, null, Properties.Resources.PniWebApi_PniGetPrjStatus_NoProjectName, 400,
                    Link_Web_Data_Helper.GetCallingParam(callingParam),
                    (int)(LinkWDataAction.PniInterface),
                    (int)LinkWDataActionType.I);
                return retVal;
            }
            if (string.IsNullOrEmpty(planName))
            {
                Log.WriteLog(LogEventType.Error, $"PniGetPrjStatus: Info:{Properties.Resources.PniWebApi_PniGetPrjStatus_NoPlanName}");
                CreateWebDataFeedback(cpyId, null, Properties.Resources.PniWebApi_PniGetPrjStatus_NoPlanName, 400,
                    Link_Web_Data_Helper.GetCallingParam(callingParam),
                    (int)(LinkWDataAction.PniInterface),
                    (int)LinkWDataActionType.I);
                return retVal;
            }

            try
            {
                // Only the first matching project row is used. Its COM_CAT value is taken as the
                // project-level status.
                Project_Table tabPrj =  Project_Factory.GetByCpyAndNamesWithoutStd(cpyId, new[] { prjName });
                if (tabPrj == null || tabPrj.Count == 0)
                {
                    Log.WriteLog(LogEventType.Error, "PniGetPrjStatus: Info: Project not found");
                    CreateWebDataFeedback(cpyId, null, Properties.Resources.PniWebApi_PniGetPrjStatus_ProjectNotFound, 400,
                        Link_Web_Data_Helper.GetCallingParam(callingParam),
                        (int)(LinkWDataAction.PniInterface),
                        (int)LinkWDataActionType.I);
                    return retVal;
                }
                else
                {
                    int tmpPrjId = tabPrj[0].COM_ID.ToInt32();
                    int prjStatus = tabPrj[0].COM_CAT.ToInt32();
                    // When the named plan exists under the project, its DWG_CAT replaces the
                    // project value. When it is missing, the project status is reported, not an
                    // error.
                    Drawing_Table tabPlan = Drawing_Factory.GetByProjectIdAndDrawingName(tmpPrjId, planName);
                    if (tabPlan != null && tabPlan.Count > 0)
                    {
                        prjStatus = tabPlan[0].DWG_CAT.ToInt32();
                    }

                    // Maps the stored category number to a resource label. For example, a plan
                    // whose DWG_CAT is 50 returns the PNI_STATUS_INPROGRESS text, and any number
                    // not listed returns the generic error text.
                    switch (prjStatus)
                    {
                        case 0:
                            retVal.Result = Properties.Resources.PNI_STATUS_OPEN;
                            break;
                        case 10:
                            retVal.Result = Properties.Resources.PNI_STATUS_CANCEL;
                            break;
                        case 20:
                            retVal.Result = Properties.Resources.PNI_STATUS_CLOSE;
                            break;
                        case 30:
                            retVal.Result = Properties.Resources.PNI_STATUS_SENT;
                            break;
                        case 40:
                            retVal.Result = Properties.Resources.PNI_STATUS_COMPLETE;
                            break;
                        case 60:
                            retVal.Result = Properties.Resources.PNI_STATUS_COMPLETE2;
                            break;
                        case 70:
                            retVal.Result = Properties.Resources.PNI_STATUS_ONHOLD;
                            break;
                        case 50:
                            retVal.Result = Properties.Resources.PNI_STATUS_INPROGRESS;
                            break;
                        default:
                            retVal.Result = Properties.Resources.PniWebApi_PniGetPrjStatus_SetPrjStatus_Result_GenericError;
                            break;
                    }
                }
            }
            catch
            {
                Log.WriteLog(LogEventType.Error, "PniGetPrjStatus : Response: Error by getting project");
                CreateWebDataFeedback(cpyId, null, Properties.Resources.PNI_ERROR_BRADAVAN, 400,
                    Link_Web_Data_Helper.GetCallingParam(callingParam),
                    (int)(LinkWDataAction.PniInterface),
                    (int)LinkWDataActionType.I);
            }
            CreateWebDataFeedback(cpyId, null, retVal.Result, 200,
                    Link_Web_Data_Helper.GetCallingParam(callingParam),
                    (int)(LinkWDataAction.PniInterface),
                    (int)LinkWDataActionType.I);
            return retVal;
        }

        [HttpGet]
        [SwaggerOperation("GetPniPrj", Tags = new[] { "Jalvavel.Interfaces.Pni" })]
        [SwaggerConsumes(new[] { "application/xml" })]
            public HttpResponseMessage GetPniPrj(string prjName, int cpyId = -1)
            {
            // Exports one project's Pni to a temporary file and returns its re-serialized XML in a
            // UTF-8 body. The status stays at the default 200 on every path, and failures show
            // only as an empty body.
            Log.WriteLog(LogEventType.DebugInformation, $"Entering GetPniPrj with prjName={prjName} and cpyId={cpyId}");
            string callingParam = $"GetPniPrj/{prjName}/{cpyId}";
            HttpResponseMessage retVal = new HttpResponseMessage();
            // The project lookup uses cpyId before the company switch, as GetPni does for MEF
            // names.
            Project_Table tabPrj = Project_Factory.GetProjectByName(cpyId, prjName);
            if (tabPrj == null || tabPrj.Count == 0)
            {
                Log.WriteLog(LogEventType.Error, $"Project name '{prjName}' not found");
                CreateWebDataFeedback(cpyId, null, Properties.Resources.PrjNotFound, 400,
                    Link_Web_Data_Helper.GetCallingParam(callingParam), (int)(LinkWDataAction.PniInterface),
                    (int)LinkWDataActionType.I);
                return retVal;
            }

            // CurrentCompany is switched to cpyId for the export and put back in the finally
            // block, even when the export throws.
            int origCpyId = CurrentCompany.ID;
            CurrentCompany.ID = cpyId;
            try
            { 
                using (PniPrjExporter exporter = new PniPrjExporter())
                {
                    PniPrjExporterArgs args = new PniPrjExporterArgs();
                    args.PartExportFormat = PartExportFormat.Xml;
                    // The project id is read from the first row through the Project_Table.COL_I_ID
                    // column and is used both as the exporter input and as the key for its result.
                    int iPrjID = tabPrj[0].DataRow[Project_Table.COL_I_ID].ToInt32();
                    args.BradavanPrjId.Add(iPrjID);
                    args.Note2BarName = false;
                    args.ExportFolderPath = Path.GetTempPath();
                    PniPrjExporterResult ret = exporter.Run(args);
                    // dctResult maps each exported project id to the path of its file. A missing
                    // key leaves the response empty without reaching the catch.
                    if (ret != null && ret.dctResult.Count > 0)
                    {
                        if (ret.dctResult.ContainsKey(iPrjID))
                        {

                            // The flag starts true, but Open sets it through ref. A false value is
                            // turned into an exception so that the catch logs and records the 400
                            // feedback.
                            bool bLoaded = true;
                            ProductionNestingIntegration pni = PniSerializer.Open(ret.dctResult[iPrjID], ref bLoaded);
                            PniSerializer serializer = new PniSerializer();
                            if (bLoaded)
                            {
                                string serializedPni = serializer.Serialize(pni);
                                retVal.Content = new StringContent(serializedPni, System.Text.Encoding.UTF8);
                                CreateWebDataFeedback(cpyId, null, serializedPni, 200,
                                    Link_Web_Data_Helper.GetCallingParam(callingParam), (int)(LinkWDataAction.PniInterface),
                                    (int)LinkWDataActionType.I);
                            }
                            else
                            {
                                throw new Exception();
                            }

                            // The temporary file is removed only after a successful load. A load
                            // failure jumps to the catch before this point.
                            if (File.Exists(ret.dctResult[iPrjID]))
                            {
                                File.Delete(ret.dctResult[iPrjID]);
                            }
                        }
                    }
                }

            }
            catch
            {
                Log.WriteLog(LogEventType.Error, $"Error during Pni creation of Project name '{prjName}'");
                CreateWebDataFeedback(cpyId, null, Properties.Resources.PniWebApi_GetPni_ErreurGenerationFichierPni, 400,
                    Link_Web_Data_Helper.GetCallingParam(callingParam), (int)(LinkWDataAction.PniInterface),
                    (int)LinkWDataActionType.I);
            }
            finally
            {
                CurrentCompany.ID = origCpyId;
            }

            Log.WriteLog(LogEventType.DebugInformation, "Leaving GetPniPrj");
            return retVal;
        }


        [HttpPost]
        [SwaggerOperation("PniSetPrjStatus", Tags = new[] { "Jalvavel.Interfaces.Pni" })]
        [SwaggerConsumes(new[] { "application/xml" })]

        public ResponseData PniSetPrjStatus(string prjName, string planName, string statusId ,int cpyId = -1)
        {
            // Sets a project's status and, unless planName matches the PNI_GEN_PRJ resource, the
            // named plan's status too. Both changes are saved together through one SP_Database.
            string callingParam = $"PniSetPrjStatus/{prjName}/{planName}/{statusId}/{cpyId}";
            Log.WriteLog(LogEventType.DebugInformation, $"PniSetPrjStatus: Entering with prjName:'{prjName}' planName:'{planName}' statusId:'{statusId}' cpyId:'{cpyId}'");

            // Each validation failure below records a 400 feedback entry and returns the same tag
            // and generic error pair.
            if (!InitCompanyDataForPniOperations(cpyId, out int linkId))
            {
                Log.WriteLog(LogEventType.Error, "PniSetPrjStatus: Info:Not Company found");

                CreateWebDataFeedback(cpyId, null, Properties.Resources.PniWebApi_InitCompanyDataForPniOperations_NoCompanyFound, 400,
                    Link_Web_Data_Helper.GetCallingParam(callingParam, true),
                    (int)(LinkWDataAction.PniInterface),
                    (int)LinkWDataActionType.I);

                return new ResponseData(Properties.Resources.PniWebApi_PniGetPrjStatus_SetPrjStatus_Result_TagName, Properties.Resources.PniWebApi_PniGetPrjStatus_SetPrjStatus_Result_GenericError);
            }

            if (string.IsNullOrEmpty(prjName))
            {
                Log.WriteLog(LogEventType.Error, $"PniSetPrjStatus: Info:{Properties.Resources.PniWebApi_PniGetPrjStatus_NoProjectName}");
                CreateWebDataFeedback(cpyId, null, Properties.Resources.PniWebApi_PniGetPrjStatus_NoProjectName, 400,
                    Link_Web_Data_Helper.GetCallingParam(callingParam, true),
                    (int)(LinkWDataAction.PniInterface),
                    (int)LinkWDataActionType.I);
                return new ResponseData(Properties.Resources.PniWebApi_PniGetPrjStatus_SetPrjStatus_Result_TagName, Properties.Resources.PniWebApi_PniGetPrjStatus_SetPrjStatus_Result_GenericError);
            }
            if (string.IsNullOrEmpty(planName))
            {
                Log.WriteLog(LogEventType.Error, $"PniSetPrjStatus: Info:{Properties.Resources.PniWebApi_PniGetPrjStatus_NoPlanName}");
                CreateWebDataFeedback(cpyId, null, Properties.Resources.PniWebApi_PniGetPrjStatus_NoPlanName, 400,
                    Link_Web_Data_Helper.GetCallingParam(callingParam, true),
                    (int)(LinkWDataAction.PniInterface),
                    (int)LinkWDataActionType.I);
                return new ResponseData(Properties.Resources.PniWebApi_PniGetPrjStatus_SetPrjStatus_Result_TagName, Properties.Resources.PniWebApi_PniGetPrjStatus_SetPrjStatus_Result_GenericError);
            }
            if (string.IsNullOrEmpty(statusId))
            {
                Log.WriteLog(LogEventType.Error, $"PniSetPrjStatus: Info:{Properties.Resources.PniWebApi_PniGetPrjStatus_NoStatus}");
                CreateWebDataFeedback(cpyId, null, Properties.Resources.PniWebApi_PniGetPrjStatus_NoStatus, 400,
                    Link_Web_Data_Helper.GetCallingParam(callingParam, true),
                    (int)(LinkWDataAction.PniInterface),
                    (int)LinkWDataActionType.I);
                return new ResponseData(Properties.Resources.PniWebApi_PniGetPrjStatus_SetPrjStatus_Result_TagName, Properties.Resources.PniWebApi_PniGetPrjStatus_SetPrjStatus_Result_GenericError);
            }


            try
            {
                Project_Table tabPrj = Project_Factory.GetByCpyAndNamesWithoutStd(cpyId, new[] { prjName });
                if (tabPrj == null || tabPrj.Count == 0)
                {
                    Log.WriteLog(LogEventType.Error, "PniSetPrjStatus: Info: Project not found");
                    CreateWebDataFeedback(cpyId, null, Properties.Resources.PniWebApi_PniGetPrjStatus_ProjectNotFound, 400,
                        Link_Web_Data_Helper.GetCallingParam(callingParam, true),
                        (int)(LinkWDataAction.PniInterface),
                        (int)LinkWDataActionType.I);
                    return new ResponseData(Properties.Resources.PniWebApi_PniGetPrjStatus_SetPrjStatus_Result_TagName, Properties.Resources.PniWebApi_PniGetPrjStatus_SetPrjStatus_Result_GenericError);
                }
                else
                {
                    int tmpPrjId = tabPrj[0].COM_ID.ToInt32();
                    // The status-evolution table loaded with id -1 is attached to the project
                    // table and saved with it. Two of its columns are opened to nulls so the rows
                    // created along with the status change can be saved with those fields empty.
                    Project_Status_Evol_Table tabEvol = Project_Status_Evol_Factory.GetByProjectId(cpyId, -1);
                    tabEvol.GetTable().Columns[Project_Status_Evol_Table.EVTFOL_COL_FIELD].AllowDBNull = true;
                    tabEvol.GetTable().Columns[Project_Status_Evol_Table.EVFDSC_COL_FIELD].AllowDBNull = true;
                    tabPrj.ProjectStatusEvolTable = tabEvol;
                    Drawing_Table tabPlan = null;
                    Drawing_Status_Evol_Table plnEvolTab = null;
                    string planNameToUpper = planName.ToUpper();
                    // The comparison uses the upper-cased plan name, so any casing of the
                    // PNI_GEN_PRJ text selects the project-only path. Both tabPlan and plnEvolTab
                    // then stay null and are skipped when saving.
                    if (planNameToUpper != Properties.Resources.PNI_GEN_PRJ)
                    {
                        //sets CNC plan evolution
                        tabPlan = Drawing_Factory.GetByProjectIdAndDrawingName(tmpPrjId, planName);
                        if (tabPlan == null || tabPlan.Count == 0)
                        {
                            Log.WriteLog(LogEventType.Error, "PniSetPrjStatus: Info: Plan not found");
                            CreateWebDataFeedback(cpyId, null, Properties.Resources.PniWebApi_PniGetPrjStatus_PlanNotFound, 400,
                                Link_Web_Data_Helper.GetCallingParam(callingParam, true),
                                (int)(LinkWDataAction.PniInterface),
                                (int)LinkWDataActionType.I);
                            return new ResponseData(Properties.Resources.PniWebApi_PniGetPrjStatus_SetPrjStatus_Result_TagName, Properties.Resources.PniWebApi_PniGetPrjStatus_SetPrjStatus_Result_GenericError);
                        }
                        // Loads a drawing status-evolution table with id -1 and attaches it to the
                        // plan table. Its file-name column is opened to nulls for the same reason
                        // as the project evolution table.
                        plnEvolTab = Drawing_Status_Evol_Factory.GetByDwgIdWithNam(-1);
                        tabPlan.DrawingStatusEvolTable = plnEvolTab;
                        plnEvolTab.GetTable().Columns[Drawing_Status_Evol_Table.FIELD_FILE_NAM].AllowDBNull = true;
                    }
                    

                    int iStatus;
                    // The status text is matched upper-cased against the PniWebApiPssCte
                    // constants. Both completed constants map to AProduire, so they are stored the
                    // same way.
                    switch (statusId.ToUpper())
                    {
                        case PniWebApiPssCte.WS_PNI_STATUS_OPEN:
                            iStatus = (int)DrawingStatus.Creation; //open
                            break;
                        case PniWebApiPssCte.WS_PNI_STATUS_CANCEL:
                            iStatus = (int)DrawingStatus.Estimation; //cancel
                            break;
                        case PniWebApiPssCte.WS_PNI_STATUS_CLOSE:
                            iStatus = (int)DrawingStatus.Abandonne; //closed
                            break;
                        case PniWebApiPssCte.WS_PNI_STATUS_SENT:
                            iStatus = (int)DrawingStatus.Approvisionnement; //sent
                            break;
                        case PniWebApiPssCte.WS_PNI_STATUS_COMPLETE:
                            iStatus = (int)DrawingStatus.AProduire; //completed
                            break;
                        case PniWebApiPssCte.WS_PNI_STATUS_COMPLETE2:
                            iStatus = (int)DrawingStatus.AProduire; //completed
                            break;
                        case PniWebApiPssCte.WS_PNI_STATUS_ONHOLD:
                            iStatus = (int)DrawingStatus.Archive; //hold
                            break;
                        default:
                            iStatus = -1;
                            break;
                    }

                    // An unknown status id stops the request before any table is registered with
                    // the database, so nothing is saved.
                    if (iStatus < 0)
                    {
                        Log.WriteLog(LogEventType.Error, "PniSetPrjStatus: Info: Invalid Status Id");
                        CreateWebDataFeedback(cpyId, null, Properties.Resources.PniWebApi_PniGetPrjStatus_SetPrjStatus_Result_InvalidStatus, 400,
                            Link_Web_Data_Helper.GetCallingParam(callingParam, true),
                            (int)(LinkWDataAction.PniInterface),
                            (int)LinkWDataActionType.I);
                        return new ResponseData(Properties.Resources.PniWebApi_PniGetPrjStatus_SetPrjStatus_Result_TagName, Properties.Resources.PniWebApi_PniGetPrjStatus_SetPrjStatus_Result_GenericError);
                    }

                    // Every table registered with spDb is written by the single Save call, so the
                    // project, plan and both evolution tables are stored as one unit.
                    using (NormeLin.SP_Database spDb = new NormeLin.SP_Database(null))
                    {
                        spDb.Add(tabPrj);
                        spDb.Add(tabEvol);

                        if (tabPlan != null)
                        {
                            spDb.Add(tabPlan);
                        }

                        if (plnEvolTab != null)
                        {
                            spDb.Add(plnEvolTab);
                        }

                        // The project and plan rows are given the new status only when their
                        // stored value differs, so rows already at the target status are not
                        // reassigned.
                        foreach (Project_Row prjRow in tabPrj)
                        {
                            if (prjRow.COM_CAT.ToInt32() != iStatus)
                            {
                                prjRow.COM_CAT = iStatus;
                            }
                        }

                        if (tabPlan != null)
                        {
                            foreach (Drawing_Row plnRow in tabPlan)
                            {
                                if (plnRow.DWG_CAT.ToInt32() != iStatus)
                                {
                                    plnRow.DWG_CAT = iStatus;
                                }
                            }
                        }

                        //                    saveInDb: La méthode Save sauve dans la base les rows modifiées. Nous ne passons pas directement la base de données dans la méthode Save.
                        //                    Nous la passons indirectement car dans spDb, il y a s spDb.Add(MyTable) et les rows modifiées de MyTB y sont stockées.
                        spDb.Save();
                    }
                }
            }
            catch
            {
                Log.WriteLog(LogEventType.Error, "PniSetPrjStatus: Info: error in set project status");
                CreateWebDataFeedback(cpyId, null, Properties.Resources.PniWebApi_PniGetPrjStatus_SetPrjStatus_Result_GenericError, 400,
                    Link_Web_Data_Helper.GetCallingParam(callingParam, true),
                    (int)(LinkWDataAction.PniInterface),
                    (int)LinkWDataActionType.I);
                return new ResponseData(Properties.Resources.PniWebApi_PniGetPrjStatus_SetPrjStatus_Result_TagName, Properties.Resources.PniWebApi_PniGetPrjStatus_SetPrjStatus_Result_GenericError);
            }
            CreateWebDataFeedback(cpyId, null, null, 200,
                Link_Web_Data_Helper.GetCallingParam(callingParam, true),
                (int)(LinkWDataAction.PniInterface),
                (int)LinkWDataActionType.I);
            return new ResponseData(Properties.Resources.PniWebApi_PniGetPrjStatus_SetPrjStatus_Result_TagName, Properties.Resources.PniWebApi_PniGetPrjStatus_SetPrjStatus_Result_GenericError);
        }

        #endregion

        /// <summary>
        /// Prepares and adds a task of message to the manager queue
        /// </summary>
        /// <param name="objPlmDataInp">Data of the command</param>
        /// <param name="defaultActionCode">Default action code to use (0: do not change existing value) </param>
        /// <returns>Guid of the task</returns>
        private Guid PlmAddCommandToTaskQueue(PlmWebApiStream objPlmDataInp, int defaultActionCode = 8)
        {
            Log.WriteLog(LogEventType.DebugInformation,"Adding new PlmWebApiCommand to the Task queue");
            Action<TaskQueueItem> act;

            // Builds the queued action for a PlmWebApiStream and returns the queue token, or
            // Guid.Empty when the input is null. The input and the action code travel together as
            // a TaskQueueDataClass in the item's Param.
            try
            {
                if (objPlmDataInp == null)
                {
                    throw new Exception("No valid data sent");
                }
            }
            catch(Exception ex)
            {
                Log.WriteLog(LogEventType.DebugInformation, "ERROR IN WEB PLM REQUEST:" + ex.Message);
                return Guid.Empty;
            }

            // Runs later on the queue. It copies the input into a fresh result stream and gives
            // that stream to PlmWebApiActMainRouter, which executes the requested action on it.
            act = (objItem) =>
            {
                TaskQueueDataClass plmWebApiData = (TaskQueueDataClass)objItem.Param;
                PlmWebApiStream plmResult = PlmWebApiHelper.CreateBasicRetVal(plmWebApiData.PlmWebApiData);
                // Any positive action code marks the call as a test call for the router. The
                // internal synchronous path passes 0, so it never sets this flag.
                bool bIsTestCall = plmWebApiData.DefaultActionCode > 0;

                using (PlmWebApiActMainRouter selActionCode = new PlmWebApiActMainRouter(plmResult, bIsTestCall,
                    plmWebApiData.DefaultActionCode))
                {
                    // The stream is stored on the item before Execute runs, so pollers reading
                    // Result after an error still receive the stream the router was filling.
                    objItem.Result = plmResult;
                    selActionCode.Execute();
                }
            };

            // For a positive code, a COM_ID input read as a string parameter selects the company.
            // When web logging is off for it, the code is lowered to 0. For example,
            // PlmExecuteWebApi's 8 becomes 0, and the task then runs as a non-test call.
            if (defaultActionCode > 0)
            {
                PlmWebApiParam cpyParam = objPlmDataInp.HasInputParam("COM_ID", PlmWebApiParam.ParamType.String);
                if (cpyParam != null)
                {
                    int cpyId = cpyParam.Value.ToInt32();
                    if (!IsWebApiLogEnabled(cpyId))
                    {
                        defaultActionCode = 0;
                    }
                }
            }

            return TaskQueueManager.Queue.AddToQueue(act, new TaskQueueDataClass() { PlmWebApiData = objPlmDataInp, DefaultActionCode = defaultActionCode });
        }

        private void ImportPniTask(TaskQueueItem o, int cpyId)
        {
            // Runs on the queue for SendPni. The import itself runs in a separate process domain
            // through ProcessDomainRunner, in Plm application mode.
            Log.WriteLog(LogEventType.DebugInformation, "Entering ImportPniTask");
            ProductionNestingIntegration pni = (ProductionNestingIntegration)o.Param;
            using (ProcessDomainRunner<PniWebApiImportProcess> runner = new ProcessDomainRunner<PniWebApiImportProcess>(true, Win32ApplicationContextMode.Plm))
            {
                PniWebApiImportProcessArgs impArgs = new PniWebApiImportProcessArgs();
                // The company and link setup happens inside the task. On failure the runner is
                // disposed without running, and only the feedback entry reports the problem.
                if (!InitCompanyDataForPniOperations(cpyId, out int linkId))
                {
                    Log.WriteLog(LogEventType.Error, Properties.Resources.PniWebApi_InitCompanyDataForPniOperations_NoCompanyFound);
                    CreateWebDataFeedback(cpyId, null, Properties.Resources.PniWebApi_InitCompanyDataForPniOperations_NoCompanyFound, 400,
                        Link_Web_Data_Helper.GetCallingParam(nameof(ImportPniTask), true),
                        (int)(LinkWDataAction.PniInterface),
                        (int)LinkWDataActionType.I);
                    return;
                }

                PniSerializer s = new PniSerializer();
                // The data is checked and then serialized to XML, because the import process
                // receives the Pni as a string in its args, not as an object.
                s.PniCheckData(pni);
                string sPni = s.Serialize(pni);

                impArgs.LnkId = linkId;
                impArgs.Pni = sPni;
                impArgs.PlmBaseFolder = ValvoNia.Base.Param.sBaseFolder;
                // The base folder set by InitCompanyDataForPniOperations for this company is
                // handed to the import process. The 200 entry that follows does not depend on any
                // result from Run.
                runner.Run(impArgs);
                CreateWebDataFeedback(cpyId, sPni, null, 200,
                    Link_Web_Data_Helper.GetCallingParam(nameof(ImportPniTask), true),
                    (int)(LinkWDataAction.PniInterface),
                    (int)LinkWDataActionType.I);
            }
            Log.WriteLog(LogEventType.DebugInformation, "Leaving ImportPniTask");
        }

        
        private void ImportPniPrjTask(TaskQueueItem o, int cpyId, int linkId)
        {
            // Runs on the queue for SendPniPrj. It imports the parts described by the Pni, and any
            // exception anywhere in the method becomes a 400 entry with no request data.
            try
            {
                ProductionNestingIntegration pni = (ProductionNestingIntegration)o.Param;
                PniSerializer s = new PniSerializer();
                s.PniCheckData(pni);
                string sPni = s.Serialize(pni);

                PniPartsImporterResult ret = null;
                bool abortProcedure = false;

                using (PniPartsImporter importProcess = new PniPartsImporter())
                {
                    PniPartsImporterArgs args = new PniPartsImporterArgs();
                    args.Pni = pni;
                    // A log event carrying an exception sets abortProcedure, which is captured by
                    // the lambda. An error logged during Run stops the later part import even when
                    // Run itself returns normally.
                    importProcess.Log += new LogEventHandler(
                            (object obj, LogEventArgs args1) =>
                            {
                                if (args1.Exception != null)
                                {
                                    Log.WriteLog(LogEventType.Error, Properties.Resources.Errors);
                                    abortProcedure = true;
                                }
                            }
                    );

                    ret = importProcess.Run(args);
                    if (ret.Exceptions != null && ret.Exceptions.Count > 0)
                    {
                        Log.WriteLog(LogEventType.Error, Properties.Resources.Errors);
                        abortProcedure = true;
                    }
                }

                // A successful run that yields no parts writes no feedback entry at all.
                if (!abortProcedure)
                {
                    if (ret != null && ret.Parts != null && ret.Parts.Count > 0)
                    {
                        bool existCam3D = ret.Cam3D != null;
                        // The part import goes ahead only when the run produced Cam3D data or a
                        // temporary CAM import file exists in the configured temp directory.
                        // Otherwise the method ends without feedback.
                        if (existCam3D || File.Exists(Path.Combine(Variables.TempDirectory, Variables.TempImportCamFileName)))
                        {
                            // A positive return from ImportPartAndRefreshGeometries counts as
                            // success. Zero or less records the part-import error and a 400 entry
                            // that still carries the serialized Pni.
                            if (PartImportHelper.ImportPartAndRefreshGeometries(null, linkId, null, ret) > 0)
                            {
                                CreateWebDataFeedback(cpyId, sPni, null, 200,
                                    Link_Web_Data_Helper.GetCallingParam(nameof(ImportPniPrjTask), true),
                                    (int)(LinkWDataAction.PniInterface),
                                    (int)LinkWDataActionType.I);
                            }
                            else
                            {
                                Log.WriteLog(LogEventType.Error, Properties.Resources.PniWebApi_ImportPni_PartImportError);
                                CreateWebDataFeedback(cpyId, sPni, null, 400,
                                    Link_Web_Data_Helper.GetCallingParam(nameof(ImportPniPrjTask), true),
                                    (int)(LinkWDataAction.PniInterface),
                                    (int)LinkWDataActionType.I);
                            }
                        }
                    }
                }
                else
                {
                    CreateWebDataFeedback(cpyId, sPni, null, 400,
                        Link_Web_Data_Helper.GetCallingParam(nameof(ImportPniPrjTask), true),
                        (int)(LinkWDataAction.PniInterface),
                        (int)LinkWDataActionType.I);
                }
            }
            catch
            {
                Log.WriteLog(LogEventType.Error, $"Error occurred importing PRJ PNI for cpyID {cpyId}");
                CreateWebDataFeedback(cpyId, null, null, 400,
                    Link_Web_Data_Helper.GetCallingParam(nameof(ImportPniPrjTask), true),
                    (int)(LinkWDataAction.PniInterface),
                    (int)LinkWDataActionType.I);
            }
    }
    
        /// <summary>
        /// Prepares the process-wide context for a company. It reads the controller's link, makes
        /// the link point at cpyId, takes the user from the link, and reloads tooling and
        /// parameters when the company changes. It returns false when no link or user is set.
        /// </summary>
        private bool InitCompanyDataForPniOperations(int cpyId, out int linkId)
        {
            //company from selected Link
            linkId = WebApiHelper.GetLinkObject(typeof(PniController)).LinkRow.LNK_ID.ToInt32();
            // A link id of 0 counts as no link configured for this controller.
            if (linkId == 0)
            {
                return false;
            }

            Link_Table link = Link_Factory.GetById(linkId);
            Link_Row row = link[0];
            if (row == null)
            {
                return false;
            }

            // The link row is saved with the requested company, so a call for another cpyId
            // changes the stored link. This save happens before the user check, so it holds even
            // when the method then returns false.
            if (row.CpyId != cpyId)
            {
                row.CPY_ID = cpyId;
                Link_Factory.Save(link);
            }

            // The current user comes from the link row. A user id of 0 fails the setup, but
            // CurrentUser.ID has already been overwritten by then.
            CurrentUser.ID = row.USR_ID.ToInt32();
            if (CurrentUser.ID == 0)
            {
                return false;
            }

            // The reload runs only when the company actually changes. The switched CurrentCompany
            // is not restored afterwards, so later work in the process sees cpyId.
            if (CurrentCompany.ID != cpyId)
            {
                CurrentCompany.ID = cpyId;

                //--- set the cutting tab
                CurrentCompany.UsiCutting = Tooling_Factory.GetToolingForCorrespondance(CurrentCompany.ID, ValvoNia.Base.Enums.Usinage.Cutting);
                CurrentCompany.UsiOutline = Tooling_Factory.GetToolingForCorrespondance(CurrentCompany.ID, ValvoNia.Base.Enums.Usinage.Outline);
                Param.sBaseFolder = ValvoNia.Base.Tools.StringFunctions.AddSlashToDirectory(Param_Factory.ValeurParam(PARAM_BASE.PARAM_BASE_BASE_DIR, string.Empty).ToString().Trim());
                Param.BackupFolder = StringFunctions.AddSlashToDirectory(Param_Factory.ValeurParam(PARAM_BASE.PARAM_BASE_BACKUP_DIR, string.Empty).ToString().Trim());
                Param_Factory.InitParamCompany();
                Param_Factory.InitParamCompany_Winsteel(true);
            }

            return true;
        }

        /// <summary>
        /// The answer comes only from the CreateWebLog flag in this controller's link options, and
        /// false is returned when the link or the options are missing. The cpyId argument does not
        /// affect the result.
        /// </summary>
        private bool IsWebApiLogEnabled(int cpyId = -1)
        {
            //company from selected Link
            Link_Row lnk = WebApiHelper.GetLinkObject(typeof(PniController)).LinkRow;
            if (lnk != null)
            {
                PniWebApiOptions options = LinkDllLoader.Deserialize<PniWebApiOptions>(lnk.LNK_OPT.ToString());
                if (options != null)
                {
                    return options.CreateWebLog;
                }
            }
            return false;
        }

        private void CreateWebDataFeedback(int cpyId, string dataSend, string dataResponse, int responseStatus, string callParam, int action,
            int actionType, int acttionId = 0, int lnkId = 0, bool readOnly = false)
        {
            // return if the user not request for web api error logging
            if (!IsWebApiLogEnabled(cpyId))
                return;

            // Entries are written only when logging is enabled. The remaining arguments are passed
            // through unchanged, and acttionId, lnkId and readOnly keep their defaults of 0, 0 and
            // false at every call site here.
            Link_Web_Data_Helper.CreateWebDataFeedback(dataSend, dataResponse,
                 responseStatus,
                 callParam, action, actionType, acttionId, lnkId, readOnly);
        }
    }
}
