using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using Jalvavel.Rest.FeedbackMobile.Ancillary;

namespace Jalvavel.Rest.FeedbackMobile.Model.Shipping
{ 
    /// <summary>
    /// Statut
    /// </summary>
    [DataContract(Namespace = "ShippingMobile", Name = "PackageStatus")]
    [Description("PackageStatus")]
    public class PackageStatus
    {
        /// <summary>
        /// Id du colis.
        /// </summary>
        [DataMember]
        [Description("Id du colis.")]
         public int PackageId { get; set; }

         /// <summary>
         /// Id du status.
         /// </summary>
         [DataMember]
         [Description("Id du status.")]
         public int PackageStatusId { get; set; }
         
         /// <summary>
         /// Package Status.
         /// </summary>
         [DataMember]
         [Description("Package Status.")]
         public string PackageStatusLabel { get; set; }
        
        /// <summary>
        /// Package Status date.
        /// </summary>
        [DataMember]
        [Description("Package Status date.")]
        public long PackageStatusDate { get; set; }
        
        /// <summary>
        /// Computed from PackageStatusDate and not serialized. Because the stored number is a
        /// non-nullable long, an unset date is 0, and this property converts it instead of
        /// returning null. It uses the same true flag as the carriage dates so that all statuses
        /// are read in the same way.
        /// </summary>
        public DateTime PackageStatusDateDt => Utils.ConvertLongToDateTime(PackageStatusDate, true);

        /// <summary>
        /// Id de l'employee.
        /// </summary>
        [DataMember]
        [Description("Id de l'employee.")]
        public int PackageEmployeeId { get; set; }
        
        /// <summary>
        /// Numero de badge.
        /// </summary>
        [DataMember]
        [Description("Numero de badge.")]
        public string PackageEmployeeNum { get; set; }
        
        /// <summary>
        /// Nom de l'employee.
        /// </summary>
        [DataMember]
        [Description("Nom de l'employee.")]
        public string PackageEmployeeName { get; set; }
        
        /// <summary>
        /// Prenom de l'employee.
        /// </summary>
        [DataMember]
        [Description("Prenom de l'employee.")]
        public string PackageEmployeeFirstName { get; set; }
    }
}
