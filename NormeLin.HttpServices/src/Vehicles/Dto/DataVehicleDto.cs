/*
 * Carries the editable fields of a vehicle, the body used by the add and update commands and the
 * type named by the template query. It implements IVehicleShared, and its parameterless
 * constructor chains to the full one with neutral defaults.
 */
using NormeLin.Vehicles;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace NormeLin.HttpServices.Vehicles.Dto
{

    public record DataVehicleDto : IVehicleShared
    {
        /// <summary>
        /// Copies each argument into its settable property unchanged; no check is made here, and
        /// validation is left to the DataAnnotations attributes on the properties.
        /// </summary>
        public DataVehicleDto(Int32 CompanyId, String Name, Int32? VehicleClassId, String Immatriculation, String Immatriculation2, VehicleTypeDto Type)
        {
            this.CompanyId = CompanyId;
            this.Name = Name;
            this.VehicleClassId = VehicleClassId;
            this.Immatriculation = Immatriculation;
            this.Immatriculation2 = Immatriculation2;
            this.Type = Type;
        }

        /// <summary>
        /// Company ID
        /// </summary>
        [Description("ID of the company")]
        [Required]
        public Int32 CompanyId { get; set; }

        /// <summary>
        /// Name
        /// </summary>
        [Description("Name")]
        [Required]
        public String Name { get; set; }

        /// <summary>
        /// Vehicle class ID
        /// </summary>
        [Description("ID of the vehicle class")]
        public Int32? VehicleClassId { get; set; }

        /// <summary>
        /// License plate
        /// </summary>
        [Description("Immatriculation (license plate) of the vehicle")]
        public String Immatriculation { get; set; }

        /// <summary>
        /// Second license plate
        /// </summary>
        [Description("Immatriculation 2 (license plate) of the vehicle")]
        public String Immatriculation2 { get; set; }

        /// <summary>
        /// Vehicle type
        /// </summary>
        [Description("Type of vehicle")]
        [Required]
        public VehicleTypeDto Type { get; set; }

        /// <summary>
        /// Defaults are company 0, empty name and plates, no class and the Tractor type; an empty
        /// Name fails Required, which rejects empty strings by default.
        /// </summary>
        public DataVehicleDto()
            : this(0, "", null, "", "", VehicleTypeDto.Tractor)
        {
        }
    }
}
