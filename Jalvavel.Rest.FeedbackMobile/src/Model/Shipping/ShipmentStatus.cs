/*
 * Carries one shipment's status record, with the employee tied to it, over the ShippingMobile data
 * contract; the status date travels as a long and is exposed as a nullable DateTime through a
 * helper.
 */
using System;
using System.Data.SqlClient;
using System.Runtime.Serialization;
using System.Web.Http;
using System.ComponentModel;
using Jalvavel.Rest.FeedbackMobile.Ancillary;

namespace Jalvavel.Rest.FeedbackMobile.Model.Shipping
{
    [DataContract(Namespace = "ShippingMobile", Name = "ShipmentStatus")]
    [Description("ShipmentStatus")]
    public class ShipmentStatus
    {

        [DataMember]
        [Description("Id du bordereau.")]
        public int ShipmentId { get; set; }

        [DataMember]
        [Description("Id du status.")]
        public int ShipmentStatusId { get; set; }

        [DataMember]
        [Description("Shipment Status.")]
        public string ShipmentStatusLabel { get; set; }

        /// <summary>
        /// Raw long form of the status date; only this form of the date is serialized.
        /// </summary>
        [DataMember]
        [Description("Shipment Status date.")]
        public long ShipmentStatusDate { get; set; }

        /// <summary>
        /// Without DataMember, the serializer skips this property under the opt-in DataContract
        /// rules; it is recomputed from ShipmentStatusDate on each read, so it always follows that
        /// value.
        /// </summary>
        public DateTime? ShipmentStatusDateDt
        {
            get
            {
                return Utils.ConvertLongToDateTime(ShipmentStatusDate, true);
            }
        }

        [DataMember]
        [Description("Id de l'employee.")]
        public int ShipmentEmployeeId { get; set; }

        [DataMember]
        [Description("Numero de badge.")]
        public string ShipmentEmployeeNum { get; set; }

        [DataMember]
        [Description("Nom de l'employee.")]
        public string ShipmentEmployeeName { get; set; }

        [DataMember]
        [Description("Prenom de l'employee.")]
        public string ShipmentEmployeeFirstName { get; set; }
    }
}
