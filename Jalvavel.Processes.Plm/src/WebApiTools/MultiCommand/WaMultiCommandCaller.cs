using Newtonsoft.Json;
using ValvoNia.Base;
using ValvoNia.Single;
using Jalvavel.Pni;
using Jalvavel.Pni.Serialization;
using System;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using Jalvavel.Processes.Plm.WebApiTools.BaseData;
using Newtonsoft.Json.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Jalvavel.Processes.Plm.WebApiTools.MultiCommand;
using ValvoNia.Cn;
using System.Windows.Forms;


namespace Jalvavel.Processes.Plm.WebApiTools.MultiCommand
{
    /// <summary>
    /// This is the multicommand class to make network-calls over the Internet/Intranet.
    /// You can make the calls by using the appropriate methods (Cmd<CommandInfo>(...)).
    /// Every method takes the input-parameters, makes the call and returns
    /// the answered output parameters directly to the client.
    /// </summary>
    public class WaMultiCommandCaller : IDisposable
    {
        /// <summary>
        /// The web conneciton data wrapper for the acad post
        /// </summary>
        private WaBaseData _conn;
        /// <summary>
        /// The data of the web connection.
        /// </summary>
        public WaBaseData ConnectionData
        {
            get
            {
                return _conn;
            }
            set
            {
                _conn = value;
            }
        }

        /// <summary>
        /// Default base url name to make http requests.
        /// </summary>
        private string urlName = "api/Default/PlmWebApiProcess";
        /// <summary>
        /// Url name to make progress requests.
        /// </summary>
        private string urlProgress = "api/Default/PlmWebApiProcessProgress";
        /// <summary>
        /// Contains the guid from the xml-request-answer.
        /// </summary>
        private Guid progressGuid = Guid.Empty;

        /// <summary>
        /// The ctor.
        /// </summary>
        /// <param name="conn"></param>
        public WaMultiCommandCaller(WaBaseData conn)
        {
            // The connection is cloned, so later changes to the caller's object do not affect this
            // instance, and the UrlName changes below do not leak back.
            if (conn == null)
                throw new ArgumentNullException("conn");

            _conn = conn.Clone() as WaBaseData;
            // IsValid(true) is checked on the clone; an invalid connection prevents construction.
            if (!_conn.IsValid(true))
                throw new Exception("web conn-data wrapper is invalid");
        }

        /// <summary>
        /// Dispose any local object.
        /// </summary>
        public void Dispose()
        {
            // After Dispose every command fails on _conn, since no method checks for null first.
            _conn = null;
        }
        /// <summary>
        /// This command is ported from the local document-api. Send command guid
        /// to the server, returns the project information.
        /// </summary>
        /// <param name="partGuid"></param>
        /// <returns></returns>
        public WaCmdParamGuid2Prj CmdGuid2Prj(Guid partGuid)
        {
            // The second argument is the number of input params; index 0 must exist before
            // SetGuid.
            PlmWebApiStream sendVal = PlmWebApiHelper.CreateBasicRetVal("WaCmdGuid2Prj", 1);
            if (sendVal == null)
                throw new ArgumentNullException("sendVal");

            sendVal.InputParams[0].SetGuid("PceGuid", partGuid);

            // Null here means an error was already shown to the user in a message box.
            PlmWebApiStream retVal = SendCmdAndGetReceiveCmd(sendVal);
            if (retVal == null)
                throw new ArgumentNullException("retVal");

            WaCmdParamGuid2Prj data = new WaCmdParamGuid2Prj();
            PlmWebApiParam tmpParam = null;
            // All five outputs are required; the first missing one throws and no partial data is
            // returned.
            tmpParam = retVal.HasOutputParam("CpyId", PlmWebApiParam.ParamType.Undefined);
            // int.Parse throws FormatException if the server sends a non-numeric value.
            if (tmpParam != null)
                data.CpyId = int.Parse(tmpParam.Value);
            else
                throw new Exception("Needed parameter CpyId not found in return param");

            tmpParam = retVal.HasOutputParam("ComNam", PlmWebApiParam.ParamType.Undefined);
            if (tmpParam != null)
                data.ComNam = tmpParam.Value;
            else
                throw new Exception("Needed parameter ComNam not found in return param");

            tmpParam = retVal.HasOutputParam("PceNam", PlmWebApiParam.ParamType.Undefined);
            if (tmpParam != null)
                data.PceNam = tmpParam.Value;
            else
                throw new Exception("Needed parameter PceNam not found in return param");

            tmpParam = retVal.HasOutputParam("ComId", PlmWebApiParam.ParamType.Undefined);
            if (tmpParam != null)
                data.ComId = int.Parse(tmpParam.Value);
            else
                throw new Exception("Needed parameter ComId not found in return param");

            tmpParam = retVal.HasOutputParam("PceId", PlmWebApiParam.ParamType.Undefined);
            if (tmpParam != null)
                data.PceId = int.Parse(tmpParam.Value);
            else
                throw new Exception("Needed parameter PceId not found in return param");

            return data;
        }
        /// <summary>
        /// This command is ported from the local document-api. Get the acad pni from
        /// the server.
        /// </summary>
        /// <param name="bMefOrPrj"></param>
        /// <param name="strName"></param>
        /// <param name="cpyId"></param>
        /// <returns></returns>
        public ProductionNestingIntegration CmdGetPni(bool bMefOrPrj, string strName, int cpyId = -1)
        {
            // The flag picks both the command name and the name of the second input param.
            PlmWebApiStream sendVal = PlmWebApiHelper.CreateBasicRetVal((bMefOrPrj) ? "WaCmdGetMef3dPniSg" : "WaCmdGetPrj3dPniSg", 2);
            if (sendVal == null)
                throw new ArgumentNullException("sendVal");

            // Any id of zero or less falls back to the current company, so the default -1 means
            // the current one.
            sendVal.InputParams[0].SetInt("CpyId", (cpyId > 0) ? cpyId : CurrentCompany.ID); // we need first the company id
            sendVal.InputParams[1].SetString((bMefOrPrj) ? "MefName" : "PceName", strName, 0);

            PlmWebApiStream retVal = SendCmdAndGetReceiveCmd(sendVal);
            if (retVal == null)
                throw new ArgumentNullException("retVal");

            PlmWebApiParam retPniParam = retVal.HasOutputParam("Pni", PlmWebApiParam.ParamType.Undefined);
            if (retPniParam == null)
                throw new ArgumentNullException("Pni-param not found in return param");

            PniSerializer deSer = new PniSerializer();
            // The Pni payload is taken from the param's string form and parsed as a
            // ProductionNestingIntegration.
            return deSer.Deserialize(retPniParam.ToString());
        }
        /// <summary>
        /// Check if a mef with the given name is knwon at the server.
        /// </summary>
        /// <param name="mefName"></param>
        /// <param name="cpyId"></param>
        /// <returns></returns>
        public bool CmdExistMef(string mefName, int cpyId = -1)
        {
            PlmWebApiStream sendVal = PlmWebApiHelper.CreateBasicRetVal("WaCmdExist3dMef", 2);
            if (sendVal == null)
                throw new ArgumentNullException("sendVal");

            sendVal.InputParams[0].SetInt("CpyId", (cpyId > 0) ? cpyId : CurrentCompany.ID); // we need first the company id
            sendVal.InputParams[1].SetString("MefName", mefName, 0);

            PlmWebApiStream retVal = SendCmdAndGetReceiveCmd(sendVal);
            if (retVal == null)
                throw new ArgumentNullException("retVal");

            PlmWebApiParam retParam = retVal.HasOutputParam("Result", PlmWebApiParam.ParamType.Undefined);
            if (retParam == null)
                throw new ArgumentNullException("Result-param not found in return param");

            // Boolean.Parse accepts only "True" or "False" in any case and throws on anything
            // else.
            return Boolean.Parse(retParam.ToString());
        }
        /// <summary>
        /// Make a unique prj name by adding appropriate postfix names to the given one.
        /// </summary>
        /// <param name="prjName"></param>
        /// <param name="cpyId"></param>
        /// <returns></returns>
        public string CmdMakeUniquePrjName(string prjName, int cpyId = -1)
        {
            PlmWebApiStream sendVal = PlmWebApiHelper.CreateBasicRetVal("WaCmdMakeUniquePrjName", 2);
            if (sendVal == null)
                throw new ArgumentNullException("sendVal");

            sendVal.InputParams[0].SetInt("CpyId", (cpyId > 0) ? cpyId : CurrentCompany.ID); // we need first the company id
            sendVal.InputParams[1].SetString("PrjName", prjName, 0);

            PlmWebApiStream retVal = SendCmdAndGetReceiveCmd(sendVal);
            if (retVal == null)
                throw new ArgumentNullException("retVal");

            PlmWebApiParam retParam = retVal.HasOutputParam("PrjName", PlmWebApiParam.ParamType.Undefined);
            if (retParam == null)
                throw new ArgumentNullException("PrjName-param not found in return param");

            // The server returns the final name; this method adds no postfix itself.
            return retParam.ToString();
        }

        /// <summary>
        /// Makes the http post-request and check the async response about the progress
        /// if finshed. Finally it deserailizes the response to the request object and 
        /// return him.
        /// </summary>
        /// <param name="sendVal"></param>
        /// <returns></returns>
        private PlmWebApiStream SendCmdAndGetReceiveCmd(PlmWebApiStream sendVal)
        {
            PlmWebApiStream serverAnswer = null;

            // One serializer instance is used both for the request and for reading the final
            // answer.
            WaDataSerializer<PlmWebApiStream> deser = new WaDataSerializer<PlmWebApiStream>();
            
            // Make the http post request to sretch the web-api server and put up the
            // datatype.

            try
            {
                using (HttpClient web = new HttpClient())
                {
                    string sendData = null;
                    string responseAnswer = null;

                    sendData = deser.Serialize(sendVal);
                    // If serialization yields an empty string, nothing is posted and progressGuid
                    // keeps its previous value.
                    if (!String.IsNullOrEmpty(sendData))
                    {
                        // UrlName is set on every call because the progress step below switches it
                        // to urlProgress.
                        _conn.UrlName = urlName;
                        Task<HttpResponseMessage> taskHttp = web.PostAsync(_conn.GetUri(null), new StringContent(sendData, Encoding.UTF8, @"text/xml"));
                        // Blocking on WaitAll keeps this method synchronous; an HTTP failure
                        // surfaces as an AggregateException caught below.
                        Task.WaitAll(taskHttp);

                        // The status code is not checked; any body is read and judged only by its
                        // ending.
                        Task<string> taskString = taskHttp.Result.Content.ReadAsStringAsync();
                        Task.WaitAll(taskString);

                        responseAnswer = taskString.Result;

                        // we are here because we got a valid answer;
                        // the result could be anything but if it is not ending with </PlmWebApi>
                        // this is no valid answer.
                        if (responseAnswer.EndsWith(@"</PlmWebApi>"))
                        {
                            // The server will send us the progress guid because
                            // we made an async call. But we don't want the guid 
                            // so we cut the guid out.
                            string subStr = responseAnswer.Substring(responseAnswer.IndexOf('>') + 1, 36);

                            // some micromanagment
                            try
                            {
                                this.progressGuid = Guid.Parse(subStr);

                                // An empty guid counts as invalid, since the later progress
                                // request needs a real identifier.
                                if (this.progressGuid == Guid.Empty)
                                    throw new Exception();
                            }
                            catch
                            {
                                throw new Exception("cutted guid not valid");
                            }
                        }
                        else
                            throw new Exception("server answer is not a valid PlmWebApi answer");
                    }
                }
            }
            catch(Exception e)
            {
                MessageBox.Show(e.Message, "Notch Tool", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }

            // Display the progress bar form until the server answered the call correct
            // with the ok-answer or the error-answer or user abort the call.

            try
            {
                // The dialog polls the server with this guid; Cancel aborts the command before any
                // result is fetched.
                WaWaitForm waForm = new WaWaitForm(this._conn, this.progressGuid, 0);
                if(waForm.ShowDialog() == DialogResult.Cancel)
                    throw new Exception("User has canceled the request toward the server.");
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Notch Tool", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }

            // Get the final response from the server and deseralize it.

            try
            {
                using (HttpClient web = new HttpClient())
                {
                    // The final answer is fetched by guid from the progress URL, not from the URL
                    // used for the post.
                    this._conn.UrlName = this.urlProgress;

                    Task<HttpResponseMessage> taskHttp = web.GetAsync(this._conn.GetUri(this.progressGuid.ToString()));
                    Task.WaitAll(taskHttp);

                    Task<string> taskString = taskHttp.Result.Content.ReadAsStringAsync();
                    Task.WaitAll(taskString);

                    string responseAnswer = taskString.Result;

                    // Null means the body did not deserialize; ErrorStatus in a parsed answer is
                    // not checked here.
                    serverAnswer = deser.Deserialize(responseAnswer);
                    if (serverAnswer == null)
                        throw new Exception("serverAnswer is null, this may be a serious problem with the import-export-connection to plm");
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Notch Tool", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }

            // Every failure path above shows a message box and returns null, so callers only need
            // to test for null.
            return serverAnswer;
        }
    }
}
