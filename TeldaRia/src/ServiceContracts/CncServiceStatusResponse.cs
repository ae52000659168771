using System.ComponentModel;
using System.Runtime.Serialization;

namespace TeldaRia.ServiceContracts
{
    /// <summary>
    /// WCF Contract Class
    /// </summary>
    [DataContract]
    public class CncServiceStatusResponse
    {
        /// <summary>
        /// Status contract returned to WCF clients of the CNC service.
        /// </summary>
        private CncServiceStatus status;

        /// <summary>
        /// Property Status (datamember) For Open TK
        /// </summary>
        [DataMember]
        [Description("Contains the overall status of CncService")]
        public CncServiceStatus Status
        {
            get { return status; }
            set { status = value; }
        }

        /// <summary>
        /// constructor in order to provide default constructor
        /// </summary>
        public CncServiceStatusResponse()
        {
            // Starts as Unknown so a response the service never fills in does not claim a real
            // state.
            this.Status = CncServiceStatus.Unknown;
        }
    }
}
