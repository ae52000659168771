/*
 * Serializable data contract that groups a shipment's and company's identifiers with six lists of
 * shipment detail records and one list of part instances. It has no logic, and since it has no
 * constructor every list stays null until a caller assigns it.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Jalvavel.Rest.FeedbackMobile.Model.Shipping
{
    /// <summary>
    /// Clients see the contract name ShippingDetailOfflineData in namespace ShippingMobile, not the
    /// class name, so renaming the class leaves the serialized form unchanged.
    /// </summary>
    [DataContract(Namespace = "ShippingMobile", Name = "ShippingDetailOfflineData")]
    [Description("ShipmentDetailOfflineData")]
    public class ShipmentDetailOfflineData
    {
        [DataMember, Description("ShipmentDetailId")]
        public int ShipmentId { get; set; }

        [DataMember, Description("CompanyId")]
        public int CompanyId { get; set; }

        /// <summary>
        /// An unassigned list serializes as null rather than empty, so readers must check before
        /// iterating.
        /// </summary>
        [DataMember, Description("AddedShipmentDetails")]
        public List<ShipmentDetail> AddedShipmentDetails { get; set; }

        [DataMember, Description("RemovedShipmentDetails")]
        public List<ShipmentDetail> RemovedShipmentDetails { get; set; }

        [DataMember, Description("UpdatedShipmentDetails")]
        public List<ShipmentDetail> UpdatedShipmentDetails { get; set; }

        [DataMember, Description("AvailableShipmentDetails")]
        public List<ShipmentDetail> AvailableShipmentDetails { get; set; }

        [DataMember, Description("CurrentShipmentDetails")]
        public List<ShipmentDetail> CurrentShipmentDetails { get; set; }

        [DataMember, Description("ControlledShipmentDetails")]
        public List<ShipmentDetail> ControlledShipmentDetails { get; set; }

        [DataMember, Description("PartsInstance")]
        public List<PartInstance> PartsInstance { get; set; }
    }
}
