using System.ComponentModel;
using System.Runtime.Serialization;
using Jalvavel.Rest.FeedbackMobile.Ancillary;

namespace Jalvavel.Rest.FeedbackMobile.Model.Shipping
{
    /// <summary>
    /// Document
    /// </summary>
    [DataContract(Namespace = "ShippingMobile", Name = "Document")]
    [Description("Carriage")]
    public class Document
    {
        /// <summary>
        /// Nom du document
        /// </summary>
        [DataMember]
        [Description("Nom du document")]
        public string DocumentName { get; set; }
        
        /// <summary>
        /// Id du document
        /// </summary>
        [DataMember]
        [Description("Id du document")]
        public int DocumentId { get; set; }
        
        /// <summary>
        /// Numero du document
        /// </summary>
        [DataMember]
        [Description("Numero du document")]
        public int DocumentNum { get; set; }
        
        /// <summary>
        /// There is no [DataMember] on a class marked [DataContract], so the content bytes are left
        /// out of the serialized Document. They have to be sent by some other means than this
        /// contract.
        /// </summary>
        public byte[] DocumentBytes { get; set; }
    }
}
