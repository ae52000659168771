using System.ComponentModel;
using System.Runtime.Serialization;


namespace TeldaRia.ServiceContracts
{
    /// <summary>
    /// WCF Contract Class
    /// </summary>
    [DataContract]
    public class InterfaceServiceStatusResponse
    {
        /// <summary>
        /// Status contract for the interface service; with no explicit default the status holds the
        /// enum's zero value.
        /// </summary>
        private InterfaceServiceStatus status;

        /// <summary>
        /// Property Status (datamember) For Open TK
        /// </summary>
        [DataMember]
        [Description("Contains the overall status of InterfaceService")]
        public InterfaceServiceStatus Status
        {
            get { return status;}
            set { status = value; }
        }

        /// <summary>
        /// constructor in order to provide default constructor
        /// </summary>
        public InterfaceServiceStatusResponse()
        {
        }

    }
}
