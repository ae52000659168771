/*
 * Carries the editable data of a profile, without ID or audit fields, as a record whose properties
 * are all settable so serializers and binders can fill them. The parameterless constructor chains
 * to the full one, which assigns each argument to the property of the same name, and validation
 * rests on the Required annotations rather than on checks in the constructor.
 */
using NormeLin.Profiles;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace NormeLin.HttpServices.Profiles.Dto
{
    public record DataProfileDto : IProfileShared
    {
        [Description("Name"), Required]
        public string Name { get; set; }

        [Description("Description")]
        public string Description { get; set; }

        [Description("Profile category"), Required]
        public ProfileCategoryDto Category { get; set; }

        [Description("Unit (Metric / Imperial)"), Required]
        public Units.Dto.UnitSystemDto Unit { get; set; }

        [Description("Maximum scrap")]
        public double MaximumScrap { get; set; }

        /// <summary>
        /// Linear weight, surface and section are nullable here, so a caller may leave them out;
        /// the full constructor defaults them to null.
        /// </summary>
        [Description("Linear weight (kg/ml)")]
        public double? LinearWeight { get; set; }

        [Description("Linear surface (m²/ml)")]
        public double? LinearSurface { get; set; }

        [Description("Section (mm²)")]
        public double? Section { get; set; }

        /// <summary>
        /// Maps each dimension to its value; record equality compares this dictionary by reference,
        /// so two instances with equal contents differ unless they share one dictionary.
        /// </summary>
        [Description("Profile description (dimensions)"), Required]
        public Dictionary<ProfileDimDto, ProfileDimValueDto> ProfileDescription { get; set; }

        public DataProfileDto() : this("", ProfileCategoryDto.StandardIBeam, Units.Dto.UnitSystemDto.Metric, new(), "", 0)
        {
        }

        /// <summary>
        /// Description comes after ProfileDescription here, unlike the property order, so
        /// positional calls must follow this order.
        /// </summary>
        public DataProfileDto(string Name, ProfileCategoryDto Category, Units.Dto.UnitSystemDto Unit, Dictionary<ProfileDimDto, ProfileDimValueDto> ProfileDescription, string Description,
                             double MaximumScrap, double? LinearWeight = null, double? LinearSurface = null, double? Section = null)
        {
            this.Name = Name;
            this.Description = Description;
            this.Category = Category;
            this.Unit = Unit;
            this.MaximumScrap = MaximumScrap;
            this.LinearWeight = LinearWeight;
            this.LinearSurface = LinearSurface;
            this.Section = Section;
            this.ProfileDescription = ProfileDescription;
        }
    }
}
