/*
 * Wraps an XML command API behind one process-wide object. The constructor allows only one live
 * instance, a Login overload stores the connection mode and credentials, and Dispose logs out and
 * frees the slot. The request methods each fill command elements on an fsreqSollaVioXMLRequest and
 * pass it to ExecuteCommand. ExecuteCommand stamps the connection GUID, serializes the request,
 * dispatches it through the static _api according to the mode, logs the exchange and deserializes
 * the reply. The request methods then turn XMLError lines, and for most of them an unsuccessful
 * first result, into exceptions. NestResultFromOptimizeCutting and AddPreview build nest results
 * with stock, remnant, part and image data for SaveNest, and CreateFsreqTfsCut maps produced bars
 * for TFSCut.
 */
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Model;
using ElnoRa.Graphics.Preview;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using NormeLin;
using Jalvavel.Interfaces.SollaVio.API.Requ;
using Jalvavel.Interfaces.SollaVio.API.Resp;
using Jalvavel.Processes.Base;
using Jalvavel.Processes.Plm;
using Jalvavel.Processes.Plm.Capture;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using SollaVioAPI = SollaVio.WelbeTro;
using Variables = ValvoNia.Base.Variables;
using Math = System.Math;
using ValvoNia.Base.Extensions;
using OptimizeCutting = NormeLin.Plm.OptimizeCuttingView.OptimizeCutting;
using OptimizeCuttingItem = NormeLin.Plm.OptimizeCuttingView.OptimizeCuttingItem;
using OptimizeCuttingView = NormeLin.Plm.OptimizeCuttingView;
using fsUOM = Jalvavel.Interfaces.SollaVio.API.Requ.fsUOM;
using fsDecimalWithUOM = Jalvavel.Interfaces.SollaVio.API.Requ.fsDecimalWithUOM;
using fsDimensionsWithMetric = Jalvavel.Interfaces.SollaVio.API.Requ.fsDimensionsWithMetric;
using fsBoolWithBool = Jalvavel.Interfaces.SollaVio.API.Requ.fsBoolWithBool;

namespace Jalvavel.Interfaces.SollaVio.API
{
    public partial class SollavioAPIHelper : IDisposable
    {        
        /// <summary>
        /// Static, so the transport object is shared by every helper and outlives any one of them;
        /// ExecuteCommand calls SollaVioXML_HTTP, SollaVioXML_TCP or SollaVioXML on it according to
        /// _opMode.
        /// </summary>
        static SollaVioAPI.IWelbeTro _api = new SollaVioAPI.WelbeTro();        
        /// <summary>
        /// Connection settings are filled by a Login overload and read by ExecuteCommand on every
        /// call. Logout resets all of them, and sets _opMode back to Unknown, only after the server
        /// confirms the close.
        /// </summary>
        string _userName = "";
        string _URL = "";
        string _IPAddress = "";
        string _password = "";
        /// <summary>
        /// In HTTP and TCP mode this comes from the server's ConnectRemote reply and is copied into
        /// every request. In Direct mode it is a locally generated GUID that only marks the session
        /// as open, so that Logout runs.
        /// </summary>
        string _connectionGUID = "";
        string _module = "";
        /// <summary>
        /// Stays Unknown until a Login overload runs; while it holds this value, ExecuteCommand
        /// refuses to send anything.
        /// </summary>
        OpMode _opMode = OpMode.Unknown;
        long _PortNumber = 0;
        /// <summary>
        /// Erreur API SollaVio
        /// </summary>
        string msge_ERRAPI_SOLLAVIO = Traduction.TradWord("Erreur API SollaVio");
        /// <summary>
        /// Single-instance slot shared by the whole process. The constructor sets it and Dispose
        /// clears it in a finally block; while it holds a helper, constructing another one throws.
        /// </summary>
        static SollavioAPIHelper _instanceRunning;

        /// <summary>
        /// Object used to do SollaVio API query from CAM
        /// </summary>
        /// <exception cref="System.InvalidOperationException"></exception>
        public SollavioAPIHelper()
        {            
            // A second helper created before the first is disposed gets InvalidOperationException.
            // Field initializers run before the constructor body, so the translated prefix in
            // msge_ERRAPI_SOLLAVIO is already set for the message.
            if (_instanceRunning == null)
            {
                _instanceRunning = this;
            }
            else
            {
                throw new InvalidOperationException($"{msge_ERRAPI_SOLLAVIO} \n One instance already exist.");
            }
        }

        /// <summary>
        /// Make the login to the SollaVio API
        /// </summary>
        /// <param name="userName">The Username for the API Item Credential</param>
        /// <param name="password">The Password for the API Item Credential</param>
        /// <param name="module">Provide a module when appropriate (TFS, Detailing, PLM)</param>
        /// <exception cref="System.Exception"></exception>
        public void Login(string userName, string password, string module)
        {
            // This overload always uses Direct mode with a fixed loopback address and port. Those
            // values go into the Connect element of the login request, and _URL keeps whatever it
            // held before.
            _opMode = OpMode.Direct;            
            _IPAddress = "127.0.0.1";
            _PortNumber = 3306;
            _userName = userName;
            _password = password;
            _module = module;
            LoginInternalCall();
        }

        /// <summary>
        /// Make the login to the SollaVio API
        /// </summary>
        /// <param name="opMode">HTTP, TCP, Direct</param>
        /// <param name="userName">The Username for the API Item Credential</param>
        /// <param name="password">The Password for the API Item Credential</param>
        /// <param name="uRL">Web Service URL for HTTP Opmode</param>
        /// <param name="IP">IP Address for TCP Opmode</param>
        /// <param name="port">Port Number for TCP Opmode</param>
        /// <param name="module">Provide a module when appropriate (TFS, Detailing, etc)</param>
        /// <exception cref="System.Exception"></exception>
        public void Login(OpMode opMode, string userName, string password, string uRL, string IP, long port, string module)
        {
            // Stores every setting without checking it. Which values matter depends on opMode:
            // ExecuteCommand uses uRL for HTTP and IP with port for TCP, while LoginInternalCall
            // puts IP and port in the request only for Direct.
            _opMode = opMode;
            _IPAddress = IP;
            _PortNumber = port;
            _URL = uRL;
            _userName = userName;
            _password = password;
            _module = module;
            LoginInternalCall();
        }

        /// <summary>
        /// Builds the login command for the current mode, sends it through ExecuteCommand, and
        /// stores a connection GUID on success. Every failure path logs and throws, so a normal
        /// return means the session is open.
        /// </summary>
        private void LoginInternalCall()
        {
            WriteLog("Login : BEGIN");
            fsreqSollaVioXMLRequest request = new fsreqSollaVioXMLRequest();
            // HTTP and TCP send only the username and password in ConnectRemote, while Direct
            // sends the address, port and credentials in Connect. Any other mode sends a request
            // with neither, and ExecuteCommand rejects it when the mode is Unknown.
            if (_opMode == OpMode.HTTP || _opMode == OpMode.TCP)
            {
                request.ConnectRemote = new[]
                {
                    new fsreqConnectRemote { Username = _userName, Password = _password }
                };
            }
            else if (_opMode == OpMode.Direct)
            {
                request.Connect = new[]
                {
                    new fsreqConnect { IPAddress = _IPAddress, PortNumber = _PortNumber.ToString(), Username = _userName, Password = _password }
                };
            }
            // The login request carries Connect or ConnectRemote, so ExecuteCommand logs a
            // placeholder instead of its XML and the password stays out of the trace log.
            var response = ExecuteCommand(request);
            // Request-level XML errors are checked before the per-command result. The lines are
            // joined with newlines, so errors A and B become A, a line break, then B, in both the
            // log and the exception.
            if (response.XMLError != null && response.XMLError.Length > 0)
            {
                var elementError = string.Empty;
                var separator = string.Empty;
                for (var I = 0; I < response.XMLError.Length; I++)
                {
                    elementError = elementError + separator + response.XMLError[I];
                    separator = Environment.NewLine;
                }
                WriteLog($"Login : END - Rejected - {elementError}");
                throw new Exception($"{msge_ERRAPI_SOLLAVIO}\nLogin rejected\n {elementError}");
            }


            // The reply slot read here matches the element that was sent: ConnectRemote for HTTP
            // and TCP, Connect for Direct. It is read at index 0 because only one login element
            // was sent.
            if (_opMode != OpMode.Direct)
            {
                if (response.ConnectRemote[0].Successful)
                {
                    _connectionGUID = response.ConnectRemote[0].ConnectionGUID;
                    WriteLog("Login : END - Success");
                    return;
                }
            }
            else
            {
                if (response.Connect[0].Successful)
                {
                    // Direct mode gets no GUID from the server, so a fresh one is generated here.
                    // ExecuteCommand never sends it in this mode; it only lets Logout see an open
                    // session.
                    _connectionGUID = Guid.NewGuid().ToString();
                    WriteLog("Login : END - Success");
                    return;
                }
            }
            // Reached only when the login element reports Successful as false; its ErrorMessage
            // becomes the text of the log entry and of the exception.
            var strMessage = string.Empty;
            if (_opMode == OpMode.Direct)
            {
                strMessage = response.Connect[0].ErrorMessage;
            }
            else
            {
                strMessage = response.ConnectRemote[0].ErrorMessage;
            }
            WriteLog($"Login : END - Rejected - {strMessage}");
            throw new Exception($"{msge_ERRAPI_SOLLAVIO}\nLogin rejected\n {strMessage}");
        }

        /// <summary>
        /// Closes the session named by _connectionGUID with a CloseRemote command, in whichever
        /// mode is set. It does nothing when no GUID is stored, so Dispose can run on a helper that
        /// never logged in.
        /// </summary>
        internal void Logout()
        {
            if(string.IsNullOrWhiteSpace(_connectionGUID))
            {
                return;
            }

            if (_api == null)
            {
                throw new ObjectDisposedException("SollaVioAPI");
            }

            WriteLog("Logout : BEGIN");
            fsreqSollaVioXMLRequest requestCloseRemote = null;
            fsresSollaVioXMLResponse responseCloseRemote;
            requestCloseRemote = new fsreqSollaVioXMLRequest();
            requestCloseRemote.CloseRemote = new[]
            {
                    new fsreqCloseRemote {CommandGUID = _connectionGUID}
            };
            responseCloseRemote = ExecuteCommand(requestCloseRemote);
            // Each error line is added to the exception text and also logged on its own between
            // WriteLog's error banners.
            if (responseCloseRemote.XMLError != null && responseCloseRemote.XMLError.Length > 0)
            {
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < responseCloseRemote.XMLError.Length; i++)
                {
                    sb.AppendLine(responseCloseRemote.XMLError[i]);
                    WriteLog(responseCloseRemote.XMLError[i], true);
                }
                throw new Exception(string.Format("{0}\n{1}", msge_ERRAPI_SOLLAVIO, sb));
            }

            // Only the first CloseRemote result is read because exactly one close element was
            // sent; an unsuccessful one throws with its ErrorMessage.
            fsresCloseRemote responseClose = responseCloseRemote.CloseRemote[0];
            if (!(responseClose.Successful))
            {
                throw new Exception(msge_ERRAPI_SOLLAVIO + "\n" + responseClose.ErrorMessage);
            }
            // State is cleared only after the server reports success. If either check above
            // throws, the settings and GUID stay in place, so a later Logout sends the close for
            // the same session again.
            _URL = "";
            _userName = "";
            _IPAddress = "";
            _PortNumber = 0;
            _password = "";
            _connectionGUID = "";
            _module = "";
            _opMode = OpMode.Unknown;

            WriteLog("Logout : End - Success");
        }

        /// <summary>
        /// Every command goes through this method. It checks that a mode is set, stamps the GUID
        /// outside Direct mode, serializes, sends through _api, can dump both XML texts, then logs
        /// size, time and content before deserializing. Any exception, including a deserialization
        /// failure, is logged and rethrown as a plain Exception. That exception carries the
        /// translated prefix and the original message, without the original exception attached.
        /// </summary>
        internal fsresSollaVioXMLResponse ExecuteCommand(fsreqSollaVioXMLRequest request, string fluxFileName = null)
        {
            try
            {
                var dateTimeStart = DateTime.Now;

                if (this._opMode == OpMode.Unknown)
                {
                    throw new Exception(msge_ERRAPI_SOLLAVIO + "\nOperation mode not set. Probably not logged in.");
                }

                if (this._opMode != OpMode.Direct)
                {
                    // The GUID is set before Serialize so that it becomes part of the XML sent;
                    // Direct requests go out without it.
                    request.ConnectionGUID = _connectionGUID;
                }

                var requestXML = request.Serialize();
                string responseXML = string.Empty;
                switch (_opMode)
                {
                    case OpMode.HTTP:
                        responseXML = _api.SollaVioXML_HTTP(_URL, requestXML);
                        break;
                    case OpMode.TCP:
                        responseXML = _api.SollaVioXML_TCP(_IPAddress, _PortNumber, requestXML);
                        break;
                    case OpMode.Direct:
                        responseXML = _api.SollaVioXML(requestXML);
                        break;
                    default:
                        throw new Exception(string.Format("{0}\nUnimplemented operation mode {1}", msge_ERRAPI_SOLLAVIO, _opMode));
                }

                // With a name, the request and response texts are written to the user's temp
                // folder as name_Input.xml and name_Output.xml, replacing earlier files of that
                // name. For example, "GetInventory" gives GetInventory_Input.xml and
                // GetInventory_Output.xml.
                if (!string.IsNullOrEmpty(fluxFileName))
                {
                    File.WriteAllText(Path.Combine(Path.GetTempPath(), fluxFileName + "_Input.xml"), requestXML);
                    File.WriteAllText(Path.Combine(Path.GetTempPath(), fluxFileName + "_Output.xml"), responseXML);
                }

                // A request with a Connect or ConnectRemote element counts as a login. Its XML
                // holds the password, so it is replaced by a placeholder in the trace below.
                bool hasCredentials = request.Connect != null || request.ConnectRemote != null;
                // In this custom numeric format the space is a literal, so a length of 12345
                // prints as "12 345". The elapsed time is measured after the temp-file writes
                // above, so it includes them.
                string mess = @"requestXML.Length : {0:# ###} - responseXML.Length : {1:# ###} , Time Elapsed : {2:0} ms";
                TimeSpan timeElapsed = DateTime.Now - dateTimeStart;
                WriteLog(string.Format(mess, requestXML.Length, responseXML.Length, timeElapsed.TotalMilliseconds));
                // The banner lines and both XML bodies go to the log at Trace level; the size and
                // time summary above goes at Info level.
                WriteLog("********************************************** Begin requestXML **********************************************", false, true);
                WriteLog(hasCredentials ? "(login request, credentials hidden)" : requestXML, false, true);
                WriteLog("********************************************** End - requestXML **********************************************", false, true);
                WriteLog("********************************************** Begin responseXML **********************************************", false, true);
                WriteLog(responseXML, false, true);
                WriteLog("********************************************** End - responseXML **********************************************", false, true);
                return fsresSollaVioXMLResponse.Deserialize(responseXML);
            }
            catch (Exception ex)
            {
                WriteLog("ExecuteCommand Exception : " + ex.Message, true);
                throw new Exception(msge_ERRAPI_SOLLAVIO + "\n" + ex.Message);
            }
        }

        /// <summary>
        /// The single-instance slot below is cleared even if Logout throws, so a new helper can
        /// then be constructed.
        /// </summary>
        public void Dispose()
        {
            try
            {
                Logout();
            }
            finally
            {
                _instanceRunning = null;
            }
            // This line is logged only when Logout succeeded. A Logout exception leaves the method
            // after the finally block and skips it.
            WriteLog("Object Disposed");
        }

        #region Methods

        /// <summary>
        /// Returns LMF_ID with the project, drawing, assembly and part names, as ID1 to ID4, for
        /// every FABDET row whose MEF_ID equals mefId. The joins are inner joins, so a row lacking
        /// any of the four matches is dropped, and an empty table can mean missing links as well as
        /// no rows.
        /// </summary>
        internal static DataTable GetElementDescriptionInFabDet(int mefId)
        {
            SP_DataTable dataTable = null;
            string slt = $@"
                SELECT
                FABDET.LMF_ID,           
                PROJECT.COM_NAM AS ID1, 
                DRAWING.DWG_NAM AS ID2, 
                ASSEMBLY.ASS_NAM AS ID3,
                PART.PCE_NAM AS ID4
                
                FROM FABDET

                JOIN PART ON PART.PCE_ID=FABDET.PCE_ID
                JOIN PROJECT ON PROJECT.COM_ID=PART.COM_ID
                JOIN DRAWING ON DRAWING.DWG_ID=FABDET.DWG_ID
                JOIN ASSEMBLY ON ASSEMBLY.ASS_ID=FABDET.ASS_ID

                WHERE FABDET.MEF_ID={mefId}";

            // The command is created on the shared PlmMain connection, and GetSPTableEtDataAdapter
            // fills dataTable through the ref argument.
            var cmd = ConnexionManager.PlmMain.GetCommand(slt);
            try
            {
                ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dataTable);                
                return dataTable;
            }
            catch (Exception ex)
            {
                // Any failure is written to the log and reported as null, so callers have to test
                // the result for null instead of catching an exception.
                Log.WriteLog(ex, "", "");                
                return null;
            }
        }

        /// <summary>
        /// With error true, the message sits between two banner lines logged at Info level. With
        /// trace true, the message itself is logged at Trace level instead of Info. All three
        /// entries carry _module, which is empty before Login and after Logout.
        /// </summary>
        internal void WriteLog(string msg, bool error = false, bool trace = false)
        {
            if (error)
            {
                Log.WriteLog(LogEventType.Info, "--------------------------- ERROR ---------------------------", _module);
            }
            Log.WriteLog(trace ? LogEventType.Trace : LogEventType.Info, msg, this._module);
            if (error)
            {
                Log.WriteLog(LogEventType.Info, "------------------------- END ERROR --------------------------", _module);
            }
        }
        #endregion Methods

        #region Extension

        /// <summary>
        /// Maps a response unit to the application's Unite: either spelling of millimetre gives
        /// Metric and either spelling of inch gives Imperial. Null, or any other enum value, falls
        /// back to the current Param.Unite setting.
        /// </summary>
        public static Unite FsUom2SpUnite(Resp.fsUOM? sollaVioUom)
        {
            if (sollaVioUom != null)
            {
                switch (sollaVioUom.GetValueOrDefault())
                {
                    case Resp.fsUOM.mm:
                    case Resp.fsUOM.MM:
                        return Unite.Metric;
                    case Resp.fsUOM.@in:
                    case Resp.fsUOM.IN:
                        return Unite.Imperial;
                }
            }

            return Param.Unite;
        }

        /// <summary>
        /// Same mapping for the request-side fsUOM, which is a separate enum type from Resp.fsUOM
        /// despite the shared name; the same fallback to Param.Unite applies.
        /// </summary>
        public static Unite FsUom2SpUnite(fsUOM? sollaVioUom)
        {
            if (sollaVioUom != null)
            {
                switch (sollaVioUom.GetValueOrDefault())
                {
                    case fsUOM.MM:
                    case fsUOM.mm:
                        return Unite.Metric;
                    case fsUOM.IN:
                    case fsUOM.@in:
                        return Unite.Imperial;
                }
            }

            return Param.Unite;
        }

        /// <summary>
        /// Reverse direction with no fallback: only Imperial gives IN, and every other Unite value
        /// gives MM, always in the upper-case spelling.
        /// </summary>
        public static fsUOM SpUnite2FsUom(Unite uni)
        {
            return uni == Unite.Imperial ? fsUOM.IN : fsUOM.MM;
        }

        #endregion Extension

        #region API treatment


        /// <summary>
        /// With validOnly, the request asks only for jobs that contain cut lists, setting both the
        /// value and its Specified flag. The method returns the job list of the first result only
        /// when that result is successful, and throws otherwise.
        /// </summary>
        public IEnumerable<fsresGetProductionControlJobs_ProductionControlJob> GetControlJobs(bool validOnly = true)
        {
            WriteLog("GetControlJobs : BEGIN");
            fsreqSollaVioXMLRequest requestGetControlJobs = null;
            fsreqGetProductionControlJobs requestGetProductionControlJobs = null;
            fsresSollaVioXMLResponse responseGetControlJobs;
            requestGetProductionControlJobs = new fsreqGetProductionControlJobs();
            if (validOnly)
            {
                requestGetProductionControlJobs.OnlyContainingCutLists = true;
                requestGetProductionControlJobs.OnlyContainingCutListsSpecified = true;
            }
            requestGetControlJobs = new fsreqSollaVioXMLRequest();
            requestGetControlJobs.GetProductionControlJobs = new[]
            {
                    requestGetProductionControlJobs
            };
            responseGetControlJobs = ExecuteCommand(requestGetControlJobs);
            if (responseGetControlJobs.XMLError != null && responseGetControlJobs.XMLError.Length > 0)
            {
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < responseGetControlJobs.XMLError.Length; i++)
                {
                    sb.AppendLine(responseGetControlJobs.XMLError[i]);
                    WriteLog(responseGetControlJobs.XMLError[i], true);
                }
                WriteLog("GetControlJobs : FAIL");
                throw new Exception(string.Format(Traduction.TradWord("Erreur API SollaVio :\n{0}"), sb.ToString()));
            }
            // Only the first GetProductionControlJobs result is read, because the request holds
            // exactly one element.
            if (responseGetControlJobs.GetProductionControlJobs[0].Successful)
            {
                WriteLog("GetControlJobs : SUCCESS");
                return responseGetControlJobs.GetProductionControlJobs[0].ProductionControlJob;
            }
            WriteLog(responseGetControlJobs.GetProductionControlJobs[0].ErrorMessage, true);
            WriteLog("GetControlJobs : FAIL");
            throw new Exception(string.Format(Traduction.TradWord("Erreur API SollaVio :\n{0}"), responseGetControlJobs.GetProductionControlJobs[0].ErrorMessage));
        }

        /// <summary>
        /// Builds one status query per production control ID, each asking for its cut lists,
        /// restricted to shared ones when includeOnlySharedCutLists is true. Null or an empty list
        /// returns null without any call. Unlike GetControlJobs, the per-ID results come back
        /// without a Successful check, so callers must inspect each one.
        /// </summary>
        public IEnumerable<fsresGetProjectStatus> GetProjectStatus(IEnumerable<string> pcIds, bool includeOnlySharedCutLists = false)
        {
            WriteLog("GetProjectStatus : BEGIN");
            // Count() enumerates the sequence here, and the loop below enumerates it a second
            // time.
            if (pcIds == null || pcIds.Count() <= 0)
            {
                WriteLog("GetProjectStatus : ABORT (no PCId)");
                return null;
            }


            fsreqSollaVioXMLRequest requestGetProjectStatus = new fsreqSollaVioXMLRequest();
            var pcIdsToSend = new List<fsreqGetProjectStatus>();
            foreach (var pcId in pcIds) {
                pcIdsToSend.Add(new fsreqGetProjectStatus
                {
                    ProductionControlID = pcId, 
                    IncludeCutLists = new fsBoolWithBool
                    {
                        Value = true,
                        SharedOnly = includeOnlySharedCutLists,
                        SharedOnlySpecified = true
                    }
                });
            }
            requestGetProjectStatus.GetProjectStatus = pcIdsToSend.ToArray();
            
            fsresSollaVioXMLResponse responseGetProjectStatus;
            responseGetProjectStatus = ExecuteCommand(requestGetProjectStatus);
            if ((responseGetProjectStatus.XMLError != null) && (responseGetProjectStatus.XMLError.Length > 0))
            {
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < responseGetProjectStatus.XMLError.Length; i++)
                {
                    sb.AppendLine(responseGetProjectStatus.XMLError[i]);
                    WriteLog(responseGetProjectStatus.XMLError[i], true);
                }
                WriteLog("GetProjectStatus : FAIL");
                throw new Exception(string.Format(Traduction.TradWord("Erreur API SollaVio :\n{0}"), sb.ToString()));
            }
            return responseGetProjectStatus.GetProjectStatus;
        }

        /// <summary>
        /// cutListIds defaults to null, and null or an empty list returns null before any call.
        /// Each ID becomes its own GetCutList element sharing the same filters array. The results
        /// come back one per element, without a Successful check.
        /// </summary>
        public IEnumerable<fsresGetCutList> GetCutList(IEnumerable<string> cutListIds = null, fsreqFilter[] filters = null)
        {
            WriteLog("GetCutList : BEGIN");
            if (cutListIds == null || cutListIds.Count() <= 0)
            {
                WriteLog("GetCutList : ABORT no cut list");
                return null;
            }

            fsreqSollaVioXMLRequest requestGetCutList = new fsreqSollaVioXMLRequest();
            var pcIdsToSend = new List<fsreqGetCutList>();
            foreach (var pcId in cutListIds)
            {
                pcIdsToSend.Add(new fsreqGetCutList
                {
                    CutListID = pcId,
                    Filters = new fsreqFilters
                    {
                        Filter = filters,
                        UnusedSpecified = false
                    }
                });
            }
            requestGetCutList.GetCutList = pcIdsToSend.ToArray();
            fsresSollaVioXMLResponse responseGetCutList;
            responseGetCutList = ExecuteCommand(requestGetCutList);
            if ((responseGetCutList.XMLError != null) && (responseGetCutList.XMLError.Length > 0))
            {
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < responseGetCutList.XMLError.Length; i++)
                {
                    sb.AppendLine(responseGetCutList.XMLError[i]);
                    WriteLog(responseGetCutList.XMLError[i], true);
                }
                WriteLog("GetCutList : FAIL");
                throw new Exception(string.Format(Traduction.TradWord("Erreur API SollaVio :\n{0}"), sb.ToString()));
            }
            return responseGetCutList.GetCutList;
        }

        /// <summary>
        /// All IDs go into a single CNCData element's CNCFileID array, so the one result read below
        /// holds the CNC data for every requested file. Null or empty input returns null without a
        /// call.
        /// </summary>
        public IEnumerable<fsresCNCData_PieceMarkCNCData> GetDSTVs(IEnumerable<string> dstvIds)
        {
            WriteLog("GetDSTVs : BEGIN");
            if (dstvIds == null || dstvIds.Count() <= 0)
            {
                WriteLog("GetDSTVs : ABORT no DSTV ID");
                return null;
            }

            fsreqSollaVioXMLRequest requestGetDSTVs = new fsreqSollaVioXMLRequest();
            requestGetDSTVs.CNCData = new[]
            {
                    new fsreqCNCData
                    {
                        CNCFileID = dstvIds.ToArray()
                    }
            };
            var response = ExecuteCommand(requestGetDSTVs);
            if (response.XMLError != null && response.XMLError.Length > 0)
            {
                var sb = new StringBuilder();
                for (int i = 0; i < response.XMLError.Length; i++)
                {
                    sb.AppendLine(response.XMLError[i]);
                    WriteLog(response.XMLError[i], true);
                }
                WriteLog("GetDSTVs : FAIL");
                throw new Exception(string.Format(Traduction.TradWord("Erreur API SollaVio :\n{0}"), sb.ToString()));
            }

            if (response.CNCData[0].Successful)
            {
                WriteLog("GetControlJobs : SUCCESS");
                return response.CNCData[0].PieceMarkCNCData;
            }
            WriteLog(response.CNCData[0].ErrorMessage, true);
            WriteLog("GetControlJobs : FAIL");
            throw new Exception(string.Format(Traduction.TradWord("Erreur API SollaVio :\n{0}"), response.CNCData[0].ErrorMessage));
        }

        /// <summary>
        /// Asks for current inventory without history, filtered by filters and with LinkSoftware
        /// set to a fixed value. The XML exchange is dumped to the temp folder under "GetInventory"
        /// on every call.
        /// </summary>
        public IEnumerable<fsresInventoryRecord> GetInventory(fsreqFilter[] filters = null)
        {
            WriteLog("GetInventory : BEGIN");
            fsreqSollaVioXMLRequest requestGetInventory = null;
            fsresSollaVioXMLResponse responseGetInventory;
            requestGetInventory = new fsreqSollaVioXMLRequest();
			requestGetInventory.GetInventory = new[]
			{
			        new fsreqGetInventory
			        {
			            IncludeHistory = false,
			            IncludeInventory = true,
			            Filters = new[]
			            {
			                    new fsreqFilters
			                    {
			                        Filter = filters,
                                    UnusedSpecified = false
			                    }
			            },
                        LinkSoftware = "SelbeRel"
			        }
			};
			responseGetInventory = ExecuteCommand(requestGetInventory, "GetInventory");
			if (responseGetInventory.XMLError != null && responseGetInventory.XMLError.Length > 0)
			{
				StringBuilder sb = new StringBuilder();
				for (int i = 0; i < responseGetInventory.XMLError.Length; i++)
				{
					sb.AppendLine(responseGetInventory.XMLError[i]);
					WriteLog(responseGetInventory.XMLError[i], true);
				}
				WriteLog("GetInventory : FAIL");
				throw new Exception(string.Format(Traduction.TradWord("Erreur API SollaVio :\n{0}"), sb.ToString()));
			}
			if (responseGetInventory.GetInventory[0].Successful)
			{
				WriteLog("GetInventory : SUCCESS");
				return responseGetInventory.GetInventory[0].InventoryRecord;
			}
			WriteLog(responseGetInventory.GetInventory[0].ErrorMessage, true);
			WriteLog("GetInventory : FAIL");
			throw new Exception(string.Format(Traduction.TradWord("Erreur API SollaVio :\n{0}"), responseGetInventory.GetInventory[0].ErrorMessage));
        }


		/// <summary>
		/// Same query by explicit inventory item IDs, without filters. A null invIds throws
		/// ArgumentNullException from ToArray before anything is sent, and an empty list sends an
		/// empty ID array. It uses the same "GetInventory" dump name, so each overload overwrites
		/// the other's files.
		/// </summary>
		public IEnumerable<fsresInventoryRecord> GetInventory(IEnumerable<string> invIds)
		{
			WriteLog("GetInventory : BEGIN");
			fsreqSollaVioXMLRequest requestGetInventory = null;
			fsresSollaVioXMLResponse responseGetInventory;
			requestGetInventory = new fsreqSollaVioXMLRequest();
			requestGetInventory.GetInventory = new[]
			{
			        new fsreqGetInventory
			        {
			            IncludeHistory = false,
			            IncludeInventory = true,
                        InventoryItemID=invIds.ToArray()
			        }
			};
			responseGetInventory = ExecuteCommand(requestGetInventory, "GetInventory");
			if (responseGetInventory.XMLError != null && responseGetInventory.XMLError.Length > 0)
			{
				StringBuilder sb = new StringBuilder();
				for (int i = 0; i < responseGetInventory.XMLError.Length; i++)
				{
					sb.AppendLine(responseGetInventory.XMLError[i]);
					WriteLog(responseGetInventory.XMLError[i], true);
				}
				WriteLog("GetInventory : FAIL");
				throw new Exception(string.Format(Traduction.TradWord("Erreur API SollaVio :\n{0}"), sb.ToString()));
			}
			if (responseGetInventory.GetInventory[0].Successful)
			{
				WriteLog("GetInventory : SUCCESS");
				return responseGetInventory.GetInventory[0].InventoryRecord;
			}
			WriteLog(responseGetInventory.GetInventory[0].ErrorMessage, true);
			WriteLog("GetInventory : FAIL");
			throw new Exception(string.Format(Traduction.TradWord("Erreur API SollaVio :\n{0}"), responseGetInventory.GetInventory[0].ErrorMessage));
		}

        /// <summary>
        /// Builds one of three request shapes. With job numbers, there is one element per job, each
        /// carrying the same filters, or null filters when none are given. Without jobs but with
        /// filters, there is one element with those filters; with neither, one empty element.
        /// Results are returned without a Successful check, and the exchange is dumped under
        /// "GetPricingInformation".
        /// </summary>
        public IEnumerable<fsresGetPricingInformation> GetPricingInformation(IEnumerable<string> jobsNumber = null, SollavioInventoryFilterGroup filters = null)
        {
            WriteLog("GetPricingInformation : BEGIN");
            fsreqSollaVioXMLRequest requestGetPricingInformation = null;
            fsresSollaVioXMLResponse responseGetPricingInformation;
            var requestsGetPricingInformation = new List<fsreqGetPricingInformation>();
            if (jobsNumber != null && jobsNumber.Count() > 0)
            {
                requestsGetPricingInformation.AddRange(jobsNumber.Select(jn => new fsreqGetPricingInformation
                {
                    JobNumber = jn,
                    Filters = new[]
                    {
                        new fsreqFilters()
                        {
                            Filter = filters?.ToArray(),
                            UnusedSpecified = false,
                        }
                    }
                }));
            } else
            {
                if (filters != null)
                {
                    requestsGetPricingInformation.Add(new fsreqGetPricingInformation
                    {
                        Filters = new[]
                        {
                            new fsreqFilters()
                            {
                                Filter = filters.ToArray(),
                                UnusedSpecified = false
                            }
                        }
                    });
                } else
                {
                    requestsGetPricingInformation.Add(new fsreqGetPricingInformation());
                }
            }

            
            requestGetPricingInformation = new fsreqSollaVioXMLRequest();
            requestGetPricingInformation.GetPricingInformation = requestsGetPricingInformation.ToArray();
            responseGetPricingInformation = ExecuteCommand(requestGetPricingInformation, "GetPricingInformation");
            if ((responseGetPricingInformation.XMLError != null) && (responseGetPricingInformation.XMLError.Length > 0))
            {
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < responseGetPricingInformation.XMLError.Length; i++)
                {
                    sb.AppendLine(responseGetPricingInformation.XMLError[i]);
                    WriteLog(responseGetPricingInformation.XMLError[i], true);
                }
                WriteLog("GetPricingInformation : FAIL");
                throw new Exception(string.Format(Traduction.TradWord("Erreur API SollaVio :\n{0}"), sb.ToString()));
            }
            WriteLog("GetPricingInformation : NO FAIL, statuses have to be checked separately");
            return responseGetPricingInformation.GetPricingInformation;
        }

        /// <summary>
        /// All PO numbers go into one element, so only result index 0 is read. A null poList throws
        /// ArgumentNullException from ToArray before anything is sent.
        /// </summary>
        public IEnumerable<fsresPurchaseOrderInformation> GetPurchaseOrderInformation(IEnumerable<string> poList)
        {
            WriteLog("GetPurchaseOrderInformation : BEGIN");
            fsreqSollaVioXMLRequest requestGetPurchaseOrderInformation = null;
            fsresSollaVioXMLResponse responseGetPurchaseOrderInformation;

            requestGetPurchaseOrderInformation = new fsreqSollaVioXMLRequest();
            requestGetPurchaseOrderInformation.GetPurchaseOrderInformation = new[]
            {
                new fsreqGetPurchaseOrderInformation
                {
                    PONumber = poList.ToArray()
                }
            };
            responseGetPurchaseOrderInformation = ExecuteCommand(requestGetPurchaseOrderInformation);
            if ((responseGetPurchaseOrderInformation.XMLError != null) && (responseGetPurchaseOrderInformation.XMLError.Length > 0))
            {
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < responseGetPurchaseOrderInformation.XMLError.Length; i++)
                {
                    sb.AppendLine(responseGetPurchaseOrderInformation.XMLError[i]);
                    WriteLog(responseGetPurchaseOrderInformation.XMLError[i], true);
                }
                WriteLog("GetPurchaseOrderInformation : FAIL");
                throw new Exception(string.Format(Traduction.TradWord("Erreur API SollaVio :\n{0}"), sb.ToString()));
            }
            if (responseGetPurchaseOrderInformation.GetPurchaseOrderInformation[0].Successful)
            {
                WriteLog("GetPurchaseOrderInformation : SUCCESS");
                return responseGetPurchaseOrderInformation.GetPurchaseOrderInformation[0].PurchaseOrderInformation;
            }
            WriteLog(responseGetPurchaseOrderInformation.GetPurchaseOrderInformation[0].ErrorMessage, true);
            WriteLog("GetPurchaseOrderInformation : FAIL");
            throw new Exception(string.Format(Traduction.TradWord("Erreur API SollaVio :\n{0}"), responseGetPurchaseOrderInformation.GetPurchaseOrderInformation[0].ErrorMessage));
        }

        /// <param name="mefExtId">String of MEF_EXTID which is the external id for now (20170629). MEF_ID should be used in the future, but un-used bars don't have a MEF_ID</param>
        /// <param name="nestResultArray">Operation on multiple bars</param>
        /// <param name="deleteNestId">An array of SollaVio nest IDs to delete from SollaVio</param>
        public fsresSaveNest SaveNest(OptimizeCutting opc, string mefExtId, fsreqNestResult[] nestResultArray, string[] deleteNestId, string reqName = null)
        {
            // Sends nest results, and nest IDs to delete, in one SaveNest command tagged with this
            // application's name, version and requisition number, with full API logging. Unlike
            // most methods here, an unsuccessful result is logged and returned rather than thrown.
            // Callers therefore have to check Successful; only request-level XML errors throw.
            fsresSollaVioXMLResponse response = null;
            WriteLog("SaveNest : BEGIN");
            fsreqSaveNest requestSaveNest = new fsreqSaveNest
            {
                SourceApplication = Variables.ModuleName,
                SourceApplicationVersion = Variables.VersionApplication.ToString(),
                RequisitionNumber = reqName,
                NestResult = nestResultArray,
                DeleteNestID = deleteNestId,
                APILog = fsreqCommandAPILog.all
            };

            // CombinationRunID is left unset when mefExtId is null, empty or only whitespace.
            if (!string.IsNullOrWhiteSpace(mefExtId))
            {
                requestSaveNest.CombinationRunID = mefExtId;
            }
            fsreqSollaVioXMLRequest requestBegin = new fsreqSollaVioXMLRequest();
            requestBegin.SaveNest = new[]
            {
                requestSaveNest
            };
            // The XML exchange is dumped to the temp folder under a fixed name on every save,
            // replacing the previous dump.
            response = ExecuteCommand(requestBegin, "TeklaSaveNest");
            if (response.XMLError != null && response.XMLError.Length > 0)
            {

                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < response.XMLError.Length; i++)
                {
                    sb.AppendLine(response.XMLError[i]);
                    WriteLog(response.XMLError[i], true);
                }
                WriteLog("SaveNest : FAIL");
                throw new Exception(string.Format(ValvoNia.Base.Traduction.TradWord("Erreur API SollaVio :\n{0}"), sb.ToString()));
            }

            if (response.SaveNest[0].Successful)
            {
                WriteLog("SaveNest : SUCCESS");
                return response.SaveNest[0];
            }
            WriteLog("SaveNest : FAIL");
            WriteLog(response.SaveNest[0].ErrorMessage, true);
            return response.SaveNest[0];
        }

        /// <summary>
        /// Attaches a PNG preview to an existing nest result. For bar nesting it captures the nest
        /// row from the 3D control; for plate nesting it renders the newest EMF through ScaleTo
        /// with factor 0.2. Any other nesting type, a null capture or a missing EMF leaves the nest
        /// result unchanged.
        /// </summary>
        public void AddPreview(fsreqNestResult nestResult, OptimizeCutting opc, int mefId)
        {
            var modeCoupe = opc.GetNestingType();
            if (modeCoupe == NestingType.Bar)    // cut
            {
                // The viewer is created here and disposed in the finally block, so it is released
                // even when the capture or the encoding throws.
                PreviewControl viewer = NestingCaptureManager.GetCapt3DControl();
                try
                {
                    using (Bitmap picCut2d = NestingCaptureManager.CaptureNestBarRow(viewer, opc.NestBarRow))
                    if (picCut2d != null)
                    {
                        using (var imageStreamSource = new MemoryStream())
                        {
                            picCut2d.Save(imageStreamSource, ImageFormat.Png);
                            // ToArray returns only the bytes written, so the Base64 text holds
                            // exactly the PNG data.
                            nestResult.NestImageBase64 = Convert.ToBase64String(imageStreamSource.ToArray());
                            nestResult.NestImageFilename = $"{nestResult.NestID}.png";
                            SaveFileInLog(nestResult.NestImageFilename, nestResult.NestImageBase64);
                        }
                    }
                }
                finally
                {
                    viewer?.Dispose();
                }
            }
            else if (modeCoupe == NestingType.Plate)   // Découpe de plaque 
            {
                string strImageName = ((OptimizeCuttingView.OptimizeCuttingViewRow)opc).BAR_GUID.ToString();
                // For a name without an extension, GetExtension returns an empty string, so "abc"
                // becomes "abc.tmp" and the path built below ends in abc.tmp.emf.
                string tempImageName = Path.GetFileNameWithoutExtension(strImageName) + ".tmp" + Path.GetExtension(strImageName);
                // Each candidate is looked for first directly under the result folder, then in its
                // mefId subfolder. The subfolder path is kept even when that file does not exist
                // either.
                string imageSourcePath = Path.Combine(SolrozoPathHelper.GetMetResulPath(), $"{strImageName}.emf");
                if (!File.Exists(imageSourcePath))
                {
                    imageSourcePath = Path.Combine(SolrozoPathHelper.GetMetResulPath(), $"{mefId}", $"{strImageName}.emf");
                }
                string imageSourceTMPPath = Path.Combine(SolrozoPathHelper.GetMetResulPath(), $"{tempImageName}.emf");
                if(!File.Exists(imageSourceTMPPath))
                {
                    imageSourceTMPPath = Path.Combine(SolrozoPathHelper.GetMetResulPath(), $"{mefId}", $"{tempImageName}.emf");
                }
                var listFile = new List<FileInfo>();
                listFile.Add(new FileInfo(imageSourcePath));
                listFile.Add(new FileInfo(imageSourceTMPPath));
                // Among the candidates that exist, the one with the latest last-access time wins;
                // when neither exists, no image is attached.
                var lastFile = listFile.Where(fi => fi != null && fi.Exists).OrderByDescending(fi => fi.LastAccessTime).FirstOrDefault();
                if (lastFile != null)
                {
                    using (var originalImageStream = File.OpenRead(lastFile.FullName))
                        using (var resizedImageStream = new MemoryStream())
                        {
                            ScaleTo(originalImageStream, resizedImageStream, 0.2f, Color.White, ImageFormat.Png);
                            // ToArray returns only the written bytes, so the encoded image holds
                            // exactly the PNG data.
                            nestResult.NestImageBase64 = Convert.ToBase64String(resizedImageStream.ToArray());
                            nestResult.NestImageFilename = $"{strImageName}.png";
                            SaveFileInLog(nestResult.NestImageFilename, nestResult.NestImageBase64);
                        }
                }
            }
        }

        /// <summary>
        /// Builds a complete nest result from one optimized cutting row without sending anything.
        /// It holds identifiers and quantity, an optional preview image, the stock material with
        /// unit conversion, remnants (one for a bar, one per plate offcut) and one part per child
        /// row. Its type is the element type that SaveNest takes in nestResultArray.
        /// </summary>
        public fsreqNestResult NestResultFromOptimizeCutting(OptimizeCutting opc, int numBon, string nestBarId, bool sendBarPreview, bool sendInventoryIdIfAvailable, int mefId)
        {
            fsreqNestResult fSNestResult = null;
            List<DprOffcutInfo> plateOffcuts = null;
            decimal? barWidth = null;

            var isShapeMetric = false;

            fSNestResult = new fsreqNestResult();
            // NestID uses the same "{0:D9}" format that GetNestStatus applies to its IDs, so saved
            // and queried IDs are formatted alike.
            fSNestResult.NestID = string.Format("{0:D9}", nestBarId);
            fSNestResult.Quantity = ((OptimizeCuttingView.OptimizeCuttingViewRow)opc).BAR_QTY.ToString();
            // NestExtra1 carries numBon, and the next line puts the row's BAR_IDT into NestExtra2,
            // both as strings.
            fSNestResult.NestExtra1 = numBon.ToString();
            fSNestResult.NestExtra2 = ((OptimizeCuttingView.OptimizeCuttingViewRow)opc).BAR_IDT.ToString();

            var modeCoupe = opc.GetNestingType();
            if (modeCoupe == NestingType.Bar)    // cut
            {
                // Same capture as in AddPreview; with sendBarPreview false, no image is attached
                // for bars.
                if (sendBarPreview)
                {
                    PreviewControl viewer = NestingCaptureManager.GetCapt3DControl();
                    try
                    {
                        using (Bitmap picCut2d = NestingCaptureManager.CaptureNestBarRow(viewer, opc.NestBarRow))
                        if (picCut2d != null)
                        {
                            using (var imageStreamSource = new MemoryStream())
                            {
                                picCut2d.Save(imageStreamSource, ImageFormat.Png);
                                fSNestResult.NestImageBase64 = Convert.ToBase64String(imageStreamSource.ToArray());
                                fSNestResult.NestImageFilename = $"{fSNestResult.NestID}.png";
                                SaveFileInLog(fSNestResult.NestImageFilename, fSNestResult.NestImageBase64);
                            }
                        }
                    }
                    finally
                    {
                        viewer?.Dispose();
                    }
                }
            }
            else if (modeCoupe == NestingType.Plate)   // Découpe de plaque 
            {
                string strImageName= ((OptimizeCuttingView.OptimizeCuttingViewRow)opc).BAR_GUID.ToString();
                // The preview is optional, but strImageName is still needed after this block,
                // because the plate offcuts are read with it.
                if (sendBarPreview)
                {
                    string tempImageName = Path.GetFileNameWithoutExtension(strImageName) + ".tmp" + Path.GetExtension(strImageName);
                    string imageSourcePath = Path.Combine(SolrozoPathHelper.GetMetResulPath(), $"{strImageName}.emf");
                    if (!File.Exists(imageSourcePath))
                    {
                        imageSourcePath = Path.Combine(SolrozoPathHelper.GetMetResulPath(), $"{mefId}", $"{strImageName}.emf");
                    }
                    string imageSourceTMPPath = Path.Combine(SolrozoPathHelper.GetMetResulPath(), $"{tempImageName}.emf");
                    if (!File.Exists(imageSourceTMPPath))
                    {
                        imageSourceTMPPath = Path.Combine(SolrozoPathHelper.GetMetResulPath(), $"{mefId}", $"{tempImageName}.emf");
                    }
                    var listFile = new List<FileInfo>();
                    listFile.Add(new FileInfo(imageSourcePath));
                    listFile.Add(new FileInfo(imageSourceTMPPath));
                    var lastFile = listFile.Where(fi => fi != null && fi.Exists).OrderByDescending(fi => fi.LastAccessTime).FirstOrDefault();
                    if (lastFile != null)
                    {
                        using (var originalImageStream = System.IO.File.OpenRead(lastFile.FullName))
                        using (var resizedImageStream = new MemoryStream())
                        {
                            ScaleTo(originalImageStream, resizedImageStream, 0.2f, Color.White, ImageFormat.Png);
                            fSNestResult.NestImageBase64 = Convert.ToBase64String(resizedImageStream.ToArray());
                            // Unlike AddPreview, this file name has dots replaced by underscores
                            // before ".png" is added.
                            fSNestResult.NestImageFilename = $"{strImageName.Replace(".", "_")}.png";
                            SaveFileInLog(fSNestResult.NestImageFilename, fSNestResult.NestImageBase64);
                        }
                    }
                }
                // plateOffcuts is filled only in plate mode and read only in the plate remnant
                // branch below, so it stays null for bars.
                plateOffcuts = CommonTools.PlateOffcuts(strImageName);
            }

            fsUOM barUom;
            decimal barLength;
            decimal remnantLength;
            // BAR_UNI 0 sends the stored values as millimetres. Any other value sends inches,
            // dividing the stored values by 25.4 and rounding to two decimals; for example 6000
            // becomes 236.22. barWidth stays null when NST_WDT is null or DBNull.
            if (((OptimizeCuttingView.OptimizeCuttingViewRow)opc).BAR_UNI.ToInt32(0) == 0)
            {
                barUom = fsUOM.MM;
                barLength = Convert.ToDecimal(opc.NestDorrevikRow.NST_LEN.ToDouble(0));
                barWidth = !opc.NestDorrevikRow.NST_WDT.IsNullOrDbNull() ? Convert.ToDecimal(opc.NestDorrevikRow.NST_WDT.ToDouble(0)) : (decimal?)null;
                remnantLength = Convert.ToDecimal(((OptimizeCuttingView.OptimizeCuttingViewRow)opc).BAR_CHU.ToDouble(0));
                // A BAR_CHU length of zero or less falls back to BAR_RIB, converted in the same
                // way as in this branch.
                if (remnantLength <= decimal.Zero)
                {
                    remnantLength = Convert.ToDecimal(((OptimizeCuttingView.OptimizeCuttingViewRow)opc).BAR_RIB.ToDouble(0));
                }
            }
            else
            {
                barUom = fsUOM.IN;
                // Convert decimal to Inch
                barLength = Math.Round(Convert.ToDecimal(opc.NestDorrevikRow.NST_LEN.ToDouble(0) / 25.4), 2);
                barWidth = !opc.NestDorrevikRow.NST_WDT.IsNullOrDbNull() ? Math.Round(Convert.ToDecimal(opc.NestDorrevikRow.NST_WDT.ToDouble(0) / 25.4), 2) : (decimal?)null;
                remnantLength = Math.Round(Convert.ToDecimal(((OptimizeCuttingView.OptimizeCuttingViewRow)opc).BAR_CHU.ToDouble(0) / 25.4), 2);
                if (remnantLength <= decimal.Zero)
                {
                    remnantLength = Math.Round(Convert.ToDecimal(((OptimizeCuttingView.OptimizeCuttingViewRow)opc).BAR_RIB.ToDouble(0) / 25.4), 2);
                }
            }

            // The shape's metric flag comes from the profile's own unit, PRF_UNI equal to 0, and
            // does not depend on the bar unit chosen above.
            isShapeMetric = opc.ProfileRow.PRF_UNI.ToInt32(0) == 0;

            // Width is included only when it is positive, so a zero NST_WDT behaves like a missing
            // one.
            fSNestResult.MaterialUsed = new fsreqMaterialUsed
            {
                ShapeDimensions = new fsDimensionsWithMetric()
                {
                    Metric = isShapeMetric,
                    Value = opc.PRF_NAM.ToString(),
                },
                Grade = opc.MAT_NAM.ToString(),
                Length = new fsDecimalWithUOM
                {
                    UOM = barUom,
                    Value = barLength
                },
                Width = barWidth.HasValue && barWidth.Value > decimal.Zero ? new fsDecimalWithUOM
                {
                    UOM = barUom,
                    Value = barWidth.Value
                } : null
            };

            // The inventory ID is sent only when the caller asks for it, NST_IMP equals 3 and
            // NST_CLEIMP is not blank.
            if (sendInventoryIdIfAvailable)
            {
                if (opc.NestDorrevikRow.NST_IMP.ToInt32(0) == 3)
                {
                    if (!string.IsNullOrWhiteSpace(opc.NestDorrevikRow.NST_CLEIMP.ToString()))
                    {
                        fSNestResult.MaterialUsed.SollaVioInventoryID = opc.NestDorrevikRow.NST_CLEIMP.ToString();
                    }
                }
            }

            // The external inventory ID and link ID are copied whenever they are not blank,
            // whatever the value of sendInventoryIdIfAvailable.
            if (!string.IsNullOrWhiteSpace(opc.NestDorrevikRow?.NST_GUID?.ToString()))
            {
                fSNestResult.MaterialUsed.ExternalInventoryID = opc.NestDorrevikRow.NST_GUID.ToString();
            }
            if (!string.IsNullOrWhiteSpace(opc.NestDorrevikRow?.NST_REF?.ToString()))
            {
                fSNestResult.MaterialUsed.ExternalInventoryLinkID = opc.NestDorrevikRow.NST_REF.ToString();
            }

            if (modeCoupe == NestingType.Bar)    // cut
            {
                // Bar nesting always reports exactly one remnant, with the bar's profile, grade
                // and the length chosen above, even when that length is zero.
                fSNestResult.Remnant  = new[]
                { 
                    new fsreqRemnant
                    {
                        ShapeDimensions = new fsDimensionsWithMetric()
                        {
                            Metric = isShapeMetric,
                            Value = opc.PRF_NAM.ToString(),
                        },
                        Grade = opc.MAT_NAM.ToString(),
                        Length = new fsDecimalWithUOM
                        {
                            UOM = barUom,
                            Value = remnantLength
                        },
                        Quantity = "1",
                        Type = fsreqRemnantType.Remnant
                    }};
            }
            else if (modeCoupe == NestingType.Plate)   // découpe de plaque
            {
                // One remnant is built per plate offcut, with its ID, raw length, raw width and
                // surface as area; an image is attached only when its EMF file exists.
                var remntList = new List<fsreqRemnant>();
                plateOffcuts.ForEach(pltRemn => {
                    decimal surface, width;
                    decimal length = Convert.ToDecimal(pltRemn.RawLength);
                    string offcutImageBase64 = null;
                    string offcutImageFilename = null;

                    // ".emf" is appended to FilePath to find the image; a null FilePath means the
                    // remnant gets no image.
                    var offcutImagePath = pltRemn.FilePath != null ? pltRemn.FilePath + ".emf" : null;
                    if (offcutImagePath != null)
                    {
                        if (File.Exists(offcutImagePath))
                        {
                            using (var originalImageStream = System.IO.File.OpenRead(offcutImagePath))
                            using (var resizedImageStream = new MemoryStream())
                            {
                                ScaleTo(originalImageStream, resizedImageStream, 0.2f, Color.White, ImageFormat.Png);
                                offcutImageBase64 = Convert.ToBase64String(resizedImageStream.ToArray());
                                offcutImageFilename = $"{Path.GetFileNameWithoutExtension(offcutImagePath).Replace(".", "_")}.png";

                                SaveFileInLog(offcutImageFilename, offcutImageBase64);
                            }
                        }
                    }

                    // The unit only labels the values: a non-zero Unit marks them as inches and
                    // zero as millimetres. Length, width and surface are sent as they are, with no
                    // conversion.
                    var fsreqUOM = pltRemn.Unit != 0 ? fsUOM.IN : fsUOM.MM;

                    surface = Convert.ToDecimal(pltRemn.Surface);
                    width = Convert.ToDecimal(pltRemn.RawWidth);
                    remntList.Add(new fsreqRemnant
                    {
                        RemnantID = pltRemn.Id,
                        ShapeDimensions = new fsDimensionsWithMetric()
                        {
                            Metric = isShapeMetric,
                            Value = opc.PRF_NAM.ToString(),
                        },
                        Grade = opc.MAT_NAM.ToString(),
                        Length = new fsDecimalWithUOM
                        {
                            UOM = fsreqUOM,
                            Value = length
                        },
                        Width = new fsDecimalWithUOM
                        {
                            UOM = fsreqUOM,
                            Value = width
                        },
                        Area = new fsDecimalWithUOM
                        {
                            UOM = fsreqUOM,
                            Value = surface
                        },
                        RemnantImageBase64 = offcutImageBase64,
                        RemnantImageFilename = offcutImageFilename,
                        Quantity = "1",
                        Type = fsreqRemnantType.Remnant
                    });
                });
                // With no offcuts, Remnant stays unset rather than becoming an empty array.
                if (remntList.Count > 0)
                {
                    fSNestResult.Remnant = remntList.ToArray();
                }
            }
            // Part units follow PCE_UNI: 1 means inches, with values divided by 25.4 and not
            // rounded, and anything else means millimetres. This convention differs from BAR_UNI
            // above. A null or DBNull width becomes -1, so the positive check below leaves Width
            // unset.
            List<fsreqNestPart> parts = new List<fsreqNestPart>();
            foreach (OptimizeCuttingItem cp in opc.ChildRows)
            {
                fsUOM uom;
                decimal length;
                decimal width;
                if (cp.NestDetRow.PCE_UNI.ToInt32(0) == 1)
                {
                    uom = fsUOM.IN;
                    length = Convert.ToDecimal(cp.NestDetRow.PCE_LEN.ToDouble(0) / 25.4);
                    width = CompareFunctions.NullOrDbNull(cp.NestDetRow.PCE_WDT) ? -1 : Convert.ToDecimal(cp.NestDetRow.PCE_WDT.ToDouble(0) / 25.4);
                }
                else
                {
                    uom = fsUOM.MM;
                    length = Convert.ToDecimal(cp.NestDetRow.PCE_LEN.ToDouble(0));
                    width = CompareFunctions.NullOrDbNull(cp.NestDetRow.PCE_WDT) ? -1 : Convert.ToDecimal(cp.NestDetRow.PCE_WDT.ToDouble(0));
                }

                fsreqNestPart part = new fsreqNestPart
                {
                    JobNumber = cp.COM_NAM.ToString(),
                    PieceMark = cp.PCE_NAM.ToString(),
                    Quantity = cp.Quantity.ToString(),
                    Length = new fsDecimalWithUOM
                    {
                        UOM = uom,
                        Value = length
                    }
                };
                if (width > decimal.Zero)
                {
                    part.Width = new fsDecimalWithUOM
                    {
                        UOM = uom,
                        Value = width
                    };
                }
                if (!CompareFunctions.NullOrDbNull((cp.NestDetRow).ASS_NAM))
                    part.MainMark = cp.ASS_NAM.ToString();
                parts.Add(part);
            }

            fSNestResult.NestedParts = parts.ToArray();

            return fSNestResult;
        }

        /// <summary>
        /// Sends the given cut list items in one SetCutListItemNestID command, stamped with the
        /// application name and version. Like SaveNest, an unsuccessful result is logged and
        /// returned instead of thrown. A null list fails at ToArray before anything is sent.
        /// </summary>
        public fsresSetCutListItemNestID SetCutListItemNestID(List<fsreqCutListItem> originalCLINestId)
        {
            fsresSollaVioXMLResponse response = null;
            WriteLog("SetCutListItemNestID : BEGIN");
            fsreqSetCutListItemNestID requestSetCutListItemNestID = new fsreqSetCutListItemNestID
            {
                SourceApplication = Variables.ModuleName,
                SourceApplicationVersion = Variables.VersionApplication.ToString(),
                CutListItem = originalCLINestId.ToArray()
            };
            fsreqSollaVioXMLRequest requestBegin = new fsreqSollaVioXMLRequest();
            requestBegin.SetCutListItemNestID = new[]
            {
                requestSetCutListItemNestID
            };
            response = ExecuteCommand(requestBegin);
            if (response.XMLError != null && response.XMLError.Length > 0)
            {
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < response.XMLError.Length; i++)
                {
                    sb.AppendLine(response.XMLError[i]);
                    WriteLog(response.XMLError[i], true);
                }
                WriteLog("SetCutListItemNestID : FAIL");
                throw new Exception(string.Format(ValvoNia.Base.Traduction.TradWord("Erreur API SollaVio :\n{0}"), sb.ToString()));
            }

            if (response.SetCutListItemNestID[0].Successful)
            {
                WriteLog("SetCutListItemNestID : SUCCESS");
                return response.SetCutListItemNestID[0];
            }
            WriteLog("SetCutListItemNestID : FAIL");
            WriteLog(response.SetCutListItemNestID[0].ErrorMessage, true);
            return response.SetCutListItemNestID[0];
        }

        /// <summary>
        /// Renders a metafile stream into a bitmap and encodes it into destination. The pixel size
        /// is dpiOffset times the metafile size divided by its DPI, times 100: with 0.2, a width of
        /// 960 at 96 DPI gives 0.2 × 960 / 96 × 100 = 200 pixels. A size that rounds to zero
        /// reaches the Bitmap constructor, which rejects it.
        /// </summary>
        static void ScaleTo(Stream source, Stream destination, float dpiOffset = 4.0f, Color? backgroundColor = null, ImageFormat imageFormat = null, EncoderParameters encoderParameters = null)
        {
            if (source == null) { throw new ArgumentNullException("source"); }
            if (destination == null) { throw new ArgumentNullException("destination"); }

            using (var sourceAsMetafile = new Metafile(source))
            {
                imageFormat = imageFormat ?? ImageFormat.Png;
                // When no background is given, formats that can hold transparency get a
                // transparent one and the others get white; the callers in this class always pass
                // white.
                var transparentBackgroundSupported = new[] { ImageFormat.Gif, ImageFormat.Png, ImageFormat.Wmf, ImageFormat.Emf }.Contains(imageFormat);
                backgroundColor = backgroundColor ?? (transparentBackgroundSupported ? Color.Transparent : Color.White);
                var header = sourceAsMetafile.GetMetafileHeader();
                // Rounding uses MidpointRounding.ToEven, so an exact half such as 200.5 becomes
                // 200 and 201.5 becomes 202.
                var width = (int)Math.Round(dpiOffset * sourceAsMetafile.Width / header.DpiX * 100, 0, MidpointRounding.ToEven);
                var height = (int)Math.Round(dpiOffset * sourceAsMetafile.Height / header.DpiY * 100, 0, MidpointRounding.ToEven);

                using (var destinationAsBitmap = new Bitmap(width, height))
                {
                    using (var g = System.Drawing.Graphics.FromImage(destinationAsBitmap))
                    {
                        g.Clear(backgroundColor.Value);
                        g.DrawImage(sourceAsMetafile, 0, 0, destinationAsBitmap.Width, destinationAsBitmap.Height);
                    }

                    // The encoder is chosen by matching the format's GUID against the installed
                    // image encoders.
                    var imageEncoder = ImageCodecInfo.GetImageEncoders().FirstOrDefault(c => c.FormatID == imageFormat.Guid);
                    destinationAsBitmap.Save(destination, imageEncoder, encoderParameters);
                }
            };
        }

        /// <summary>
        /// Creates one Save commit per processed part, with full API logging. PieceMark is sent
        /// only when it differs from MainMark. The per-part results come back without a Successful
        /// check.
        /// </summary>
        public IEnumerable<fsresShopFloorSave> ShopFloorSave(IEnumerable<FbkProcessedPart> processedParts)
        {
            WriteLog("ShopFloorSave : BEGIN");
            fsreqSollaVioXMLRequest request = new fsreqSollaVioXMLRequest();
            request.ShopFloorSave = processedParts.Select(pp => new fsreqShopFloorSave
            {
                APILog = fsreqCommandAPILog.all,
                CommitType = fsreqShopFloorSaveCommitType.Save,
                JobNumber = pp.JobNumber,
                MainMark = pp.MainMark,
                PieceMark = pp.MainMark != pp.PieceMark ? pp.PieceMark : null,
                Date = pp.Date,
                Hours = pp.Hours,
                Quantity = pp.Quantity,
                Employee = pp.EmployeeName,
                Station = pp.WorkstationName,
            }).ToArray();


            fsresSollaVioXMLResponse response = ExecuteCommand(request);
            if (response.XMLError != null && response.XMLError.Length > 0)
            {
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < response.XMLError.Length; i++)
                {
                    sb.AppendLine(response.XMLError[i]);
                    WriteLog(response.XMLError[i], true);
                }
                WriteLog("ShopFloorSave : FAIL");
                throw new Exception(string.Format(ValvoNia.Base.Traduction.TradWord("Erreur API SollaVio :\n{0}"), sb.ToString()));
            }
            return response.ShopFloorSave;
        }

        /// <summary>
        /// Each produced bar becomes one TFSCut element through CreateFsreqTfsCut, all with the
        /// same supplier mapping. The results are returned without a Successful check.
        /// </summary>
        public IEnumerable<fsresTFSCut> TFSCut(IEnumerable<FbkProducedBar> producedBars, SupplierInfoEnum supInfo, string supInfoSep)
        {
            WriteLog("TFSCut : BEGIN");
            fsreqSollaVioXMLRequest request = new fsreqSollaVioXMLRequest();
            request.TFSCut = producedBars.Select(fpb => SollavioAPIHelper.CreateFsreqTfsCut(fpb, supInfo, supInfoSep)).ToArray();

            fsresSollaVioXMLResponse response = ExecuteCommand(request);
            if (response.XMLError != null && response.XMLError.Length > 0)
            {
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < response.XMLError.Length; i++)
                {
                    sb.AppendLine(response.XMLError[i]);
                    WriteLog(response.XMLError[i], true);
                }
                WriteLog("TFSCut : FAIL");
                throw new Exception(string.Format(Traduction.TradWord("Erreur API SollaVio :\n{0}"), sb.ToString()));
            }
            return response.TFSCut;
        }

        /// <summary>
        /// Validates cut list items by ID, one element per bar. ExecuteCommand runs even for an
        /// empty list. Response items are copied only when at least one item was requested, so an
        /// empty input returns an empty list.
        /// </summary>
        public List<fsresValCutListItem> ValCutListItem(List<FbkProducedBar> ids)
        {
            var CLIList = new List<fsresValCutListItem>();
            WriteLog("ValCutListItem : BEGIN");
            fsreqSollaVioXMLRequest request = new fsreqSollaVioXMLRequest();
            request.ValCutListItem = ids.Select(fpb => new fsreqValCutListItem() { CutListItemID= fpb.CutListItemID}).ToArray();
            fsresSollaVioXMLResponse response = ExecuteCommand(request);

            if (response.XMLError != null && response.XMLError.Length > 0)
            {
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < response.XMLError.Length; i++)
                {
                    sb.AppendLine(response.XMLError[i]);
                    WriteLog(response.XMLError[i], true);
                }
                WriteLog("ValCutListItem : FAIL");
                throw new Exception(string.Format(Traduction.TradWord("Erreur API SollaVio :\n{0}"), sb.ToString()));
            }
            if (request.ValCutListItem.Count() > 0)
            {
                CLIList.AddRange(response.ValCutListItem);
            }
            return CLIList;
        }

        /// <summary>
        /// Maps one produced bar to a TFSCut element for a quantity of 1. A drop length in
        /// millimetres is included only for bar nesting, and a null heat number is sent as an empty
        /// string.
        /// </summary>
        static fsreqTFSCut CreateFsreqTfsCut(FbkProducedBar producedBar, SupplierInfoEnum supInfo, string supInfoSep)
        {
            string[] tabPO = default;
            fsDecimalWithUOM dropLength = null;
            if (producedBar.Type == NestingType.Bar)
            {
                dropLength = new fsDecimalWithUOM
                {
                    UOM = fsUOM.mm,
                    Value = producedBar.DropLen,
                };
            }
            var request = new fsreqTFSCut
            {
                APILog = fsreqCommandAPILog.all,
                APILogSpecified = true,
                Quantity = "1",
                HeatNumber = producedBar.HeatNumber ?? "",
                Location = producedBar.Location,
                PieceTrackingUsername = producedBar.UserName,
                PieceTrackingHours = producedBar.Hours,
                DropLength = dropLength
            };
            // supInfo decides where PONumber goes. The Location and LocationAnsSubLocation cases
            // overwrite the Location already copied from the bar. A blank PONumber skips the
            // switch.
            if (!string.IsNullOrWhiteSpace(producedBar?.PONumber))
            {
                switch(supInfo)
                {
                    case SupplierInfoEnum.PONumber:
                        request.PONumber = producedBar.PONumber;
                        break;
                    case SupplierInfoEnum.Location:
                        request.Location = producedBar.PONumber;
                        break;
                    case SupplierInfoEnum.SecondaryLocation:                        
                        request.SecondaryLocation = producedBar.PONumber;
                        break;
                    case SupplierInfoEnum.LocationAnsSubLocation:
                        if (supInfoSep != null && supInfoSep.Length > 0)
                        {
                            // Split drops empty pieces. With separator "/", the text "R1/S2" gives
                            // Location R1 and SecondaryLocation S2, while "/S2" gives only
                            // Location S2. Pieces past the second are ignored; a null or empty
                            // separator puts the whole number in Location.
                            tabPO = producedBar.PONumber.Split(new[] { supInfoSep }, StringSplitOptions.RemoveEmptyEntries);
                            if (tabPO.Length > 0)
                            {
                                request.Location = tabPO[0];
                            }
                            if (tabPO.Length > 1)
                            {
                                request.SecondaryLocation = tabPO[1];
                            }
                        }
                        else
                        {
                            request.Location = producedBar.PONumber;
                        }
                        break;
                    default:
                        request.PONumber = null;
                        break;
                }
            }

            // The bar is addressed either by CutListItemID when that is not blank, or otherwise by
            // NestID, never by both.
            if (string.IsNullOrWhiteSpace(producedBar.CutListItemID))
            {
                request.NestID = producedBar.NestID;
            }
            else
            {
                request.CutListItemID = producedBar.CutListItemID;
            }

            return request;
        }

        /// <summary>
        /// All formatted IDs go into one GetNestStatus element, so only result 0 is read and an
        /// unsuccessful one throws. A null nestIDs throws ArgumentNullException from Select.
        /// </summary>
        public IEnumerable<fsresNestStatus> GetNestStatus(IEnumerable<string> nestIDs)
        {
            WriteLog("GetNestStatus : BEGIN");

            fsreqSollaVioXMLRequest requestGetNestStatus = null;
            fsresSollaVioXMLResponse responseGetNestStatus;
            IEnumerable<string> nestIDsFormatted = nestIDs.Select(nid => string.Format("{0:D9}",nid));

            requestGetNestStatus = new fsreqSollaVioXMLRequest();
            requestGetNestStatus.GetNestStatus = new[]
            {
                    new fsreqGetNestStatus
                    {
                        NestID=nestIDsFormatted.ToArray(),
                    }
            };
            responseGetNestStatus = ExecuteCommand(requestGetNestStatus);
            if (responseGetNestStatus.XMLError != null && responseGetNestStatus.XMLError.Length > 0)
            {
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < responseGetNestStatus.XMLError.Length; i++)
                {
                    sb.AppendLine(responseGetNestStatus.XMLError[i]);
                    WriteLog(responseGetNestStatus.XMLError[i], true);
                }
                WriteLog("GetNestStatus : FAIL");
                throw new Exception(string.Format(Traduction.TradWord("Erreur API SollaVio :\n{0}"), sb.ToString()));
            }
            if (responseGetNestStatus.GetNestStatus[0].Successful)
            {
                WriteLog("GetNestStatus : SUCCESS");
                return responseGetNestStatus.GetNestStatus[0].NestStatus;
            }
            WriteLog(responseGetNestStatus.GetNestStatus[0].ErrorMessage, true);
            WriteLog("GetNestStatus : FAIL");
            throw new Exception(string.Format(Traduction.TradWord("Erreur API SollaVio :\n{0}"), responseGetNestStatus.GetNestStatus[0].ErrorMessage));
        }
        #endregion API treatment
    }
}
