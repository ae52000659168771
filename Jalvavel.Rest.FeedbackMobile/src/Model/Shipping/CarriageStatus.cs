using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using Jalvavel.Rest.FeedbackMobile.Ancillary;

namespace Jalvavel.Rest.FeedbackMobile.Model.Shipping
{ 
    /// <summary>
    /// Statut
    /// </summary>
    [DataContract(Namespace = "ShippingMobile", Name = "CarriageStatus")]
    [Description("CarriageStatus")]
    public class CarriageStatus
    {
        /// <summary>
        /// Id du transport.
        /// </summary>
        [DataMember]
        [Description("Id du transport.")]
         public int CarriageId { get; set; }

         /// <summary>
         /// Id du statut du transport.
         /// </summary>
         [DataMember]
         [Description("Id du transport.")]
         public int CarriageStatusId { get; set; }

         /// <summary>
         /// Transport Status.
         /// </summary>
         [DataMember]
         [Description("Transport Status.")]
         public string CarriageStatusLabel { get; set; }
        
        /// <summary>
        /// Carriage Status date.
        /// </summary>
        [DataMember]
        [Description("Carriage Status date.")]
        public long CarriageStatusDate { get; set; }
        
        /// <summary>
        /// Read-only and outside the data contract, rebuilt from CarriageStatusDate on each access.
        /// The underlying long cannot be null, so an unset status date is 0 and is still converted
        /// to a DateTime. Keep the true argument aligned with PackageStatus so that the two kinds
        /// of status compare consistently.
        /// </summary>
        public DateTime CarriageStatusDateDt => Utils.ConvertLongToDateTime(CarriageStatusDate, true);

        /// <summary>
        /// Id de l'employee.
        /// </summary>
        [DataMember]
        [Description("Id de l'employee.")]
        public int CarriageEmployeeId { get; set; }
        
        /// <summary>
        /// Numero de badge.
        /// </summary>
        [DataMember]
        [Description("Numero de badge.")]
        public string CarriageEmployeeNum { get; set; }
        
        /// <summary>
        /// Nom de l'employee.
        /// </summary>
        [DataMember]
        [Description("Nom de l'employee.")]
        public string CarriageEmployeeName { get; set; }
        
        /// <summary>
        /// Prenom de l'employee.
        /// </summary>
        [DataMember]
        [Description("Prenom de l'employee.")]
        public string CarriageEmployeeFirstName { get; set; }
    }
}
