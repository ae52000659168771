/*
 * REST API service parameters: after the base constructor runs, RecurrenceInterval is set to 0 and
 * ProtectionKeyServer to a fixed string.
 */
using System.Runtime.Serialization;

namespace TeldaRia.ServiceParams
{
    [DataContract]
    public class RestAPIServiceParams:BaseServiceParams
    {
        public RestAPIServiceParams() : base()
        {
            RecurrenceInterval = 0;
            ProtectionKeyServer = "D4SLoFqz71vB9ChxXXwSVA==";
        }
    }
}
