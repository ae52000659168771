/*
 * Calls the remote WebServiceDiva SOAP operation through a WCF client and converts between typed
 * objects and the XML strings that operation carries. WebServiceDiva serializes a ServiceParam to
 * XML and puts it, with the action name, into a WebServiceDivaRequestBody. That body is wrapped in
 * a WebServiceDivaRequest and sent over the ClientBase channel. The reply arrives as a
 * WebServiceDivaResponse: its integer result goes out through the out parameter, and its XML
 * string is turned by ServiceResponse.Deserialize into the returned object. The message and body
 * classes only hold fields for the WCF serializers.
 */
using Jalvavel.Interfaces.Dalsanix.Service.XmlClass.Request;
using Jalvavel.Interfaces.Dalsanix.Service.XmlClass.Response;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.ServiceModel;
using ValvoNia.Base;

namespace Jalvavel.Interfaces.Dalsanix.Service
{
    /// <summary>
    /// Binding and endpoint address come only from the caller, since this is the only constructor.
    /// </summary>
    public class DivaltoServiceSoapClient : System.ServiceModel.ClientBase<DivaltoServiceSoap>
    {
        public DivaltoServiceSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress)
        {
        }

        /// <summary>
        /// Appel the Divalto Web service
        /// </summary>
        /// <param name="action">Action name</param>
        /// <param name="param">Calling paramaters</param>
        /// <returns></returns>
        public ServiceResponse WebServiceDiva(string action, ServiceParam param)
        {
            // The integer result of the call is received here and discarded; callers that need it
            // use the overload with the out parameter.
            int retour;
            return WebServiceDiva(action, param, out retour);
        }

        /// <summary>
        /// Appel the Divalto Web service
        /// </summary>
        /// <param name="action">Action name</param>
        /// <param name="param">Calling paramaters</param>
        /// <param name="retour"></param>
        /// <returns></returns>
        public ServiceResponse WebServiceDiva(string action, ServiceParam param, out int retour)
        {
            /* Request */
            if (param is null)
                throw new ArgumentNullException(c.ae(21623));
            // A null param is rejected above before anything is built or sent. Param carries the
            // whole ServiceParam as one XML string, so the service receives the nested XML as text
            // inside the param element.
            WebServiceDivaRequestBody webServiceDivaRequestBody = new WebServiceDivaRequestBody
            {
                Action = action,
                Param = ServiceParam.Serialize(param)
            };
            // The body goes into a message contract so that it becomes the SOAP body element named
            // WebServiceDiva in the Divalto namespace.
            WebServiceDivaRequest request = new WebServiceDivaRequest
            {
                Body = webServiceDivaRequestBody
            };
            /* /Request */

            /* Response */
            var response = Channel.WebServiceDiva(request);
            // The integer result and the returned XML are read from the same response body; the
            // result is passed on as it is and not checked here.
            retour = response.Body.WebServiceDivaResult;
            // An empty, null or unparseable ReturnValue yields a default ServiceResponse rather
            // than an exception, so callers then see an empty med object instead of a failure.
            return ServiceResponse.Deserialize(response.Body.ReturnValue);
            /* /Response */
        }
    }

    /// <summary>
    /// With IsWrapped = false no wrapper element is added, so the Body member itself is the SOAP
    /// body element; DebuggerStepThrough makes the debugger step over these members.
    /// </summary>
    [DebuggerStepThrough]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(IsWrapped = false)]
    public class WebServiceDivaRequest
    {
        private WebServiceDivaRequestBody body;
        /// <summary>
        /// The element name and namespace set here are what the body element is called on the wire;
        /// Order = 0 only ranks it among body members.
        /// </summary>
        [MessageBodyMember(Name = "WebServiceDiva", Namespace = "http://www.Divalto.fr/WebService/", Order = 0)]
        public WebServiceDivaRequestBody Body
        {
            get { return body; }
            set { body = value; }
        }

        public WebServiceDivaRequest()
        {
        }

        public WebServiceDivaRequest(WebServiceDivaRequestBody body)
        {
            this.body = body;
        }
    }

    /// <summary>
    /// Members are written in Order, action first and param second, and EmitDefaultValue = false
    /// leaves a null string out of the message instead of sending it.
    /// </summary>
    [DebuggerStepThrough]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [DataContract(Namespace = "http://www.Divalto.fr/WebService/")]
    public class WebServiceDivaRequestBody
    {
        private string action;

        private string param;
        /// <summary>
        /// Nom de l'action a effectuée
        /// </summary>
        [DataMember(Name = "action", Order = 0, EmitDefaultValue = false)]
        public string Action
        {
            get { return action; }
            set { action = value; }
        }

        /// <summary>
        /// Param contenant les informations pour l'action
        /// </summary>
        [DataMember(Name = "param", Order = 1, EmitDefaultValue = false)]
        public string Param
        {
            get { return param; }
            set { param = value; }
        }

        public WebServiceDivaRequestBody()
        {
        }

        public WebServiceDivaRequestBody(string action, string param)
        {
            this.action = action;
            this.param = param;
        }
    }

    /// <summary>
    /// The reply message contract is unwrapped like the request, so the Body member is the
    /// WebServiceDivaResponse element itself.
    /// </summary>
    [DebuggerStepThrough]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(IsWrapped = false)]
    public class WebServiceDivaResponse
    {
        private WebServiceDivaResponseBody body;
        [MessageBodyMember(Name = "WebServiceDivaResponse", Namespace = "http://www.Divalto.fr/WebService/", Order = 0)]
        public WebServiceDivaResponseBody Body
        {
            get { return body; }
            set { body = value; }
        }
        public WebServiceDivaResponse()
        {
        }

        public WebServiceDivaResponse(WebServiceDivaResponseBody body)
        {
            this.body = body;
        }
    }

    [DebuggerStepThrough]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [DataContract(Namespace = "http://www.Divalto.fr/WebService/")]
    public class WebServiceDivaResponseBody
    {
        private int webServiceDivaResult;

        private string retour;
        /// <summary>
        /// WebServiceDivaResult has no EmitDefaultValue setting, so it is always written, 0
        /// included, while a null retour is left out.
        /// </summary>
        [DataMember(Name = "WebServiceDivaResult", Order = 0)]
        public int WebServiceDivaResult
        {
            get { return webServiceDivaResult; }
            set { webServiceDivaResult = value; }
        }
        /// <summary>
        /// Valeurs de retour
        /// </summary>
        [DataMember(Name = "retour", Order = 1, EmitDefaultValue = false)]
        public string ReturnValue
        {
            get { return retour; }
            set { retour = value; }
        }

        public WebServiceDivaResponseBody()
        {
        }

        public WebServiceDivaResponseBody(int webServiceDivaResult, string retour)
        {
            this.webServiceDivaResult = webServiceDivaResult;
            this.retour = retour;
        }
    }
}
