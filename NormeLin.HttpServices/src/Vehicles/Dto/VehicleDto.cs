/*
 * Holds a vehicle's IDs, license plates, type, audit dates and audit user IDs, plus an optional
 * vehicle class and additional properties, as one data record. It can be built through the
 * positional constructor, or through the parameterless one followed by property setters. Each
 * positional parameter seeds the settable property of the same name.
 */
using GarteVia.Core.SqlData.Dto;
using System;
using System.ComponentModel;
using System.Text.Json.Serialization;

namespace NormeLin.HttpServices.Vehicles.Dto;

/// <summary>
/// Each property is declared explicitly with a setter and initialised from its parameter, so the
/// properties are mutable rather than init-only, and positional deconstruction still works.
/// </summary>
public record VehicleDto(
    int Id,
    int CompanyId,
    string Name,
    int? VehicleClassId,
    string Immatriculation,
    string Immatriculation2,
    VehicleTypeDto Type,
    DateTime CreationDate,
    DateTime ModificationDate,
    int CreationUserId,
    int ModificationUserId,
    VehicleClasses.Dto.VehicleClassDto? VehicleClass,
    AdditionalPropertiesDto<VehicleAdditionalPropertiesDto>? AdditionalProperties)
{
    /// <summary>
    /// The defaults are zero IDs, empty strings, the Tractor type, two separate DateTime.Now
    /// local-time reads, -1 for both user IDs and no class or additional properties.
    /// </summary>
    public VehicleDto() : this(0, 0, "", null, "", "", VehicleTypeDto.Tractor, DateTime.Now, DateTime.Now, -1, -1, null, null)
    { }

    [Description("ID")]
    public int Id { get; set; } = Id;
    
    [Description("ID of the company")]
    public int CompanyId { get; set; } = CompanyId;

    [Description("Name")]
    public string Name { get; set; } = Name;

    [Description("ID of the vehicle class")]
    public int? VehicleClassId { get; set; } = VehicleClassId;
    
    [Description("Immatriculation (license plate) of the vehicle")]
    public string Immatriculation { get; set; } = Immatriculation;
    
    [Description("Immatriculation 2 (license plate) of the vehicle")]
    public string Immatriculation2 { get; set; } = Immatriculation2;
    
    [Description("Type of vehicle")]
    public VehicleTypeDto Type { get; set; } = Type;

    [Description("Creation date")]
    public DateTime CreationDate { get; set; } = CreationDate;

    [Description("Modification date")]
    public DateTime ModificationDate { get; set; } = ModificationDate;

    [Description("Creation user ID")]
    public int CreationUserId { get; set; } = CreationUserId;

    [Description("Modification user ID")]
    public int ModificationUserId { get; set; } = ModificationUserId;

    [Description("Additional properties (when expended)")]
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public AdditionalPropertiesDto<VehicleAdditionalPropertiesDto>? AdditionalProperties { get; set; } = AdditionalProperties;

    [Description("Vehicle class (when expended)")]
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public VehicleClasses.Dto.VehicleClassDto? VehicleClass { get; set; } = VehicleClass;
}
