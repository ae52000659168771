using ZalneBex.Enums.EntryPointCaller;
using System;

namespace Jalvavel.Logic.Objects.Base
{
    /// <summary>
    /// Entry Point Caller : Remote Request Data object
    /// </summary>
    public interface IEntryPointCallerResultData : ILogicObject, ICloneable
    {
        /// <summary>
        /// PC name of the Entry Point PC Caller. Could be IP or Name valid in DNS
        /// </summary>
        string PcName { get; set; }
        /// <summary>
        /// Port to use for Entry Point WebRequest
        /// </summary>
        int PcPort { get; set; }
        /// <summary>
        /// Relative URI to that call.
        /// </summary>
        string UrlName { get; set; }
        /// <summary>
        /// Use https settings
        /// </summary>
        bool UseHttps { get; set; }
        /// <summary>
        /// Username for Auth method Custom/Basic
        /// </summary>
        string UserName { get; set; }
        /// <summary>
        /// Password for Auth method Custom/Basic
        /// </summary>
        string Pwd { get; set; }
        /// <summary>
        /// Flag use to cancel URI Host/WebCall on remote call validation
        /// </summary>
        bool IgnoreUriInValidation { get; set; }
        /// <summary>
        /// Type of the Auth. Connexion. Default is NoAuth
        /// </summary>
        AuthMethod AuthMethod { get; set; }
        /// <summary>
        /// Http Call required (Post/Get/...)
        /// </summary>
        CallType CallType { get; set; }
        /// <summary>
        /// Additional Value to be used during remote request custom / Browser / Special Call scenario
        /// /0 = default for all remote entry points
        /// /1 = Browser requests
        /// </summary>
        string AdditionalParameter { get; set; }
        /// <summary>
        /// Data sent to the remote Entry Point
        /// </summary>
        IEntryPointCDataObj FromBodyParameter { get; set; }
        /// <summary>
        /// Response back from the remote EntryPoint
        /// </summary>
        IEntryPointCDataObj Response { get; set; }
        /// <summary>
        /// HttpStatusCode returned for the remote EntryPoint Call.
        /// Default value is 0 : NO REMOTE CALL LAUNCH
        /// If remote call : Refer to the complete List of HTTP Codes : https://www.restapitutorial.com/httpstatuscodes.html
        /// </summary>
        int ResponseStatus { get; set; }
        /// <summary>
        /// Exception raised during the remote call.
        /// </summary>
        string Exception { get; set; }
    }
}
