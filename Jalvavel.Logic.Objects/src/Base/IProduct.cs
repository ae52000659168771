/*
 * Describes a product by code and name, five free-text specification fields, unit category and
 * unit identifier, weight, class, norm, functional family and treatment references, an optional
 * surcharge and a management mode.
 */
using ValvoNia.Base.Enums;
using ZalneBex.Enums.ProjectManager;

namespace Jalvavel.Logic.Objects.Base
{
    public interface IProduct : ILogicObject
    {
        int Id { get; set; }

        string Code { get; set; }

        string Name { get; set; }

        string Specification1 { get; set; }

        string Specification2 { get; set; }
       
        string Specification3 { get;set; }

        string Specification4 { get; set; }

        string Specification5 { get; set; }

        UnitCat UnitCategory { get; set; }

        int UnitId { get; set; }

        /// <summary>
        /// Status is a plain int rather than an enum, so the type does not limit which values it
        /// can hold.
        /// </summary>
        int Status { get; set; }

        double UnitaryWeight { get; set; }

        string Class { get; set; }
        string Norm { get; set; }

        int FunctionalFamilyId { get; set; }

        int TreatmentId { get; set; }

        string TreatmentName { get; set; }

        /// <summary>
        /// The only nullable number here, so a missing surcharge stays distinct from a surcharge of
        /// zero.
        /// </summary>
        double? SurchargePercentage { get; set; }

        ProductManagementMode ManagementMode { get; set; }
    }
}
