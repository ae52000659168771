/*
 * Holds the settings for one call to an entry point and the outcome of that call: target host,
 * port, path, scheme, credentials, auth method, call type, request body, and the returned body,
 * status and exception text. Each property reads and writes its own private field with no checks.
 * Integer views of the enums are kept out of JSON. Clone copies every value but shares the two
 * body objects.
 */
using System;
using Newtonsoft.Json;
using ZalneBex.Enums.EntryPointCaller;

namespace Jalvavel.Logic.Objects.Base
{
    public class EntryPointCallerResultData : IEntryPointCallerResultData, ILogicObject, ICloneable
    {
        /// <summary>
        /// Backing fields for the properties below, which read and write them directly.
        /// </summary>
        private string _PcName;
        private int _PcPort;
        private string _UrlName;
        private bool _UseHttps;
        private string _UserName;
        private string _Pwd;
        private bool _IgnoreUriInValidation;
        private AuthMethod _AuthMethod;
        private CallType _CallType;
        private string _AdditionalParameter;
        private IEntryPointCDataObj _FromBodyParameter;
        private IEntryPointCDataObj _Response;
        /// <summary>
        /// A plain int; nothing here checks it against any range of status codes.
        /// </summary>
        private int _ResponseStatus;
        private string _Exception;

        public string PcName
        {
            get
            {
                return this._PcName;
            }

            set
            {
                this._PcName = value;
            }
        }

        public int PcPort
        {
            get
            {
                return this._PcPort;
            }

            set
            {
                this._PcPort = value;
            }
        }

        public string UrlName
        {
            get
            {
                return this._UrlName;
            }

            set
            {
                this._UrlName = value;
            }
        }

        public bool UseHttps
        {
            get
            {
                return this._UseHttps;
            }

            set
            {
                this._UseHttps = value;
            }
        }

        public string UserName
        {
            get
            {
                return this._UserName;
            }

            set
            {
                this._UserName = value;
            }
        }

        public string Pwd
        {
            get
            {
                return this._Pwd;
            }

            set
            {
                this._Pwd = value;
            }
        }

        public bool IgnoreUriInValidation
        {
            get
            {
                return this._IgnoreUriInValidation;
            }

            set
            {
                this._IgnoreUriInValidation = value;
            }
        }

        public AuthMethod AuthMethod
        {
            get
            {
                return this._AuthMethod;
            }

            set
            {
                this._AuthMethod = value;
            }
        }

        public CallType CallType
        {
            get
            {
                return this._CallType;
            }

            set
            {
                this._CallType = value;
            }
        }

        public string AdditionalParameter
        {
            get
            {
                return this._AdditionalParameter;
            }

            set
            {
                this._AdditionalParameter = value;
            }
        }

        public IEntryPointCDataObj FromBodyParameter
        {
            get
            {
                return this._FromBodyParameter;
            }

            set
            {
                this._FromBodyParameter = value;
            }
        }

        public IEntryPointCDataObj Response
        {
            get
            {
                return this._Response;
            }

            set
            {
                this._Response = value;
            }
        }

        public int ResponseStatus
        {
            get
            {
                return this._ResponseStatus;
            }

            set
            {
                this._ResponseStatus = value;
            }
        }

        public string Exception
        {
            get
            {
                return this._Exception;
            }

            set
            {
                this._Exception = value;
            }
        }

        /// <summary>
        /// Kept out of JSON so the enum is serialized only through AuthMethod. The cast does not
        /// check range, so an int with no matching member is stored as is.
        /// </summary>
        [JsonIgnore]
        public int AuthMethodAsInt
        {
            get { return (int)AuthMethod; }
            set { AuthMethod = (AuthMethod)value; }
        }

        /// <summary>
        /// Same pattern as AuthMethodAsInt. For example, setting (int)CallType.Get and reading it
        /// back gives the same number and CallType.Get.
        /// </summary>
        [JsonIgnore]
        public int CallTypeAsInt
        {
            get { return (int)CallType; }
            set { CallType = (CallType)value; }
        }

        /// <summary>
        /// Reads and writes MediaType on the body object itself rather than on a field here. It
        /// throws if FromBodyParameter has been set to null; the constructor supplies a non-null
        /// one.
        /// </summary>
        [JsonIgnore]
        public int FromBodyMediaTypeAsInt
        {
            get { return (int)FromBodyParameter.MediaType; }
            set { FromBodyParameter.MediaType = (MediaType)value; }
        }

        /// <summary>
        /// Like FromBodyMediaTypeAsInt, but on Response, so it needs Response to be non-null.
        /// </summary>
        [JsonIgnore]
        public int ResponseMediaTypeAsInt
        {
            get { return (int)Response.MediaType; }
            set { Response.MediaType = (MediaType)value; }
        }

        /// <summary>
        /// Sets the defaults: PcName from h.buk(14845), port 8001, an empty path, and GET with no
        /// authentication over plain HTTP. It also creates empty body and response objects and sets
        /// status 0 with no exception.
        /// </summary>
        public EntryPointCallerResultData()
        {
           PcName = h.buk(14845);
           PcPort = 8001;
           UrlName = "";
           AuthMethod = AuthMethod.None;
           UserName = null;
           Pwd = null;
           CallType = CallType.Get;
           AdditionalParameter = null;
           FromBodyParameter = new EntryPointCDataObj();
           Response = new EntryPointCDataObj();
           UseHttps = false;
           ResponseStatus = 0;
           Exception = null;
           IgnoreUriInValidation = false;
        }



        /// <summary>
        /// Runs the constructor first, so its defaults are built and then overwritten by the
        /// initializer. Scalars and strings are copied, but FromBodyParameter and Response refer to
        /// the same objects as the source. A MediaType change through the clone therefore also
        /// shows in the original.
        /// </summary>
        public object Clone()
        {
            return new EntryPointCallerResultData()
            {
                PcName = this.PcName,
                PcPort = this.PcPort,
                UrlName = this.UrlName,
                AuthMethod = this.AuthMethod,
                UserName = this.UserName,
                Pwd = this.Pwd,
                CallType = this.CallType,
                AdditionalParameter = this.AdditionalParameter,
                FromBodyParameter = this.FromBodyParameter,
                Response = this.Response,
                UseHttps = this.UseHttps,
                ResponseStatus = this.ResponseStatus,
                Exception = this.Exception,
                IgnoreUriInValidation = this.IgnoreUriInValidation
            };
        }
    }
}
