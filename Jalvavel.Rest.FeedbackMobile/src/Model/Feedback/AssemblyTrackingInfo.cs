/*
 * Pairs a tracking number with a supplier string as a data contract in its own
 * AssemblyTrackingInfo XML namespace. Both members serialize under their property names, and the
 * parameterless constructor leaves both null.
 */
using System.Runtime.Serialization;

namespace Jalvavel.Rest.FeedbackMobile.Model.Feedback
{
    [DataContract(Namespace = "AssemblyTrackingInfo")]
    public class AssemblyTrackingInfo
    {
        private string _tN;
        [DataMember] 
        public string TrackingNumber
        {
            get { return _tN; }
            set { _tN = value; }
        }

        private string _source;
        [DataMember]
        public string Supplier
        {
            get { return _source; }
            set { _source = value; }
        }


        public AssemblyTrackingInfo()
        {

        }
        /// <summary>
        /// Stores the arguments as given, with no checks, so null or empty strings are kept as they
        /// are.
        /// </summary>
        public AssemblyTrackingInfo(string trackingNumber, string supplier)
        {
            TrackingNumber = trackingNumber;
            Supplier = supplier;
        }
    }
}
