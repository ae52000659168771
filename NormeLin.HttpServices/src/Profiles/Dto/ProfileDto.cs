/*
 * Represents a profile with its ID, creation and modification dates and users, and optional
 * additional properties, on top of the editable data. Unlike DataProfileDto, linear weight,
 * surface and section are plain doubles, so an absent value shows as 0 instead of null. The
 * parameterless constructor chains to the full one, which copies each argument into the property
 * of the same name. AdditionalProperties stays null unless supplied and is then left out of the
 * JSON.
 */
using GarteVia.Core.SqlData.Dto;
using NormeLin.Profiles;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text.Json.Serialization;

namespace NormeLin.HttpServices.Profiles.Dto
{
    public record ProfileDto
    {
        [Description("ID")]
        public int Id { get; set; }

        [Description("Name")]
        public string Name { get; set; }

        [Description("Description")]
        public string Description { get; set; }

        [Description("Profile category")]
        public ProfileCategoryDto Category { get; set; }

        [Description("Unit (Metric / Imperial)")]
        public Units.Dto.UnitSystemDto Unit { get; set; }

        [Description("Maximum scrap")]
        public double MaximumScrap { get; set; }

        [Description("Linear weight (kg/m)")]
        public double LinearWeight { get; set; }

        [Description("Linear surface (m²/ml)")]
        public double LinearSurface { get; set; }

        [Description("Section (mm²)")]
        public double Section { get; set; }

        /// <summary>
        /// Record equality compares this dictionary by reference, not by its contents.
        /// </summary>
        [Description("Profile description (dimensions)")]
        public Dictionary<ProfileDimDto, ProfileDimValueDto> ProfileDescription { get; set; }

        [Description("Creation date")]
        public DateTime CreationDate { get; set; }

        [Description("Modification date")]
        public DateTime ModificationDate { get; set; }

        [Description("Creation user")]
        public int CreationUserId { get; set; }

        [Description("Modification user")]
        public int ModificationUserId { get; set; }

        /// <summary>
        /// Null by default, and JsonIgnore drops it from the serialized output while it is null.
        /// </summary>
        [Description("Additional properties (when expended)"), JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        public AdditionalPropertiesDto<ProfileAdditionalPropertiesDto> AdditionalProperties { get; set; }

        /// <summary>
        /// Each DateTime.Now is read separately in local time, so the two default dates can differ
        /// slightly; the dictionary starts empty and AdditionalProperties null.
        /// </summary>
        public ProfileDto() : this(0, "", ProfileCategoryDto.StandardIBeam, Units.Dto.UnitSystemDto.Metric, new(), "", 0, 0, 0, 0, DateTime.Now, DateTime.Now, 0, 0, null)
        {
        }

        /// <summary>
        /// Arguments are positional and the four doubles share one type, so swapping MaximumScrap,
        /// LinearWeight, LinearSurface or Section compiles without error; Description follows
        /// ProfileDescription here.
        /// </summary>
        public ProfileDto(int Id, string Name, ProfileCategoryDto Category, Units.Dto.UnitSystemDto Unit, Dictionary<ProfileDimDto, ProfileDimValueDto> ProfileDescription, string Description,
                          double MaximumScrap, double LinearWeight, double LinearSurface, double Section, DateTime CreationDate, DateTime ModificationDate, int CreationUserId,
                          int ModificationUserId, AdditionalPropertiesDto<ProfileAdditionalPropertiesDto> AdditionalProperties)
        {
            this.Id = Id;
            this.Name = Name;
            this.Description = Description;
            this.Category = Category;
            this.Unit = Unit;
            this.MaximumScrap = MaximumScrap;
            this.LinearWeight = LinearWeight;
            this.LinearSurface = LinearSurface;
            this.Section = Section;
            this.ProfileDescription = ProfileDescription;
            this.CreationDate = CreationDate;
            this.ModificationDate = ModificationDate;
            this.CreationUserId = CreationUserId;
            this.ModificationUserId = ModificationUserId;
            this.AdditionalProperties = AdditionalProperties;
        }
    }
}
