/*
 * Describes a vehicle class as an immutable positional record holding its identity, carriage mode,
 * weight, length and volume limits, and audit fields, with each property labelled by a Description
 * attribute that gives its unit.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace NormeLin.HttpServices.VehicleClasses.Dto;

public record VehicleClassDto(
    [property: Description("ID")]
    int Id,
    [property: Description("Name")]
    string Name,
    [property: Description("Mode of carriage")]
    CarriageModeDto Mode,
    [property: Description("Maximum weight in kilograms (Kg)")]
    double MaximumWeight,
    [property: Description("Maximum length in millimeters (mm)")]
    double MaximumLength,
    [property: Description("Maximum volume in cubic meters (m3)")]
    double MaximumVolume,
    [property: Description("Creation date")]
    DateTime CreationDate,
    [property: Description("Modification date")]
    DateTime ModificationDate,
    [property: Description("Creation user ID")]
    int CreationUserId,
    [property: Description("Modification user ID")]
    int ModificationUserId
)
{
    /// <summary>
    /// Gives zero limits, an empty name, Road mode, -1 for both user IDs, and two separate
    /// local-time DateTime.Now reads, so the two dates may differ slightly.
    /// </summary>
    public VehicleClassDto() :
        this(0, "", CarriageModeDto.Road, 0, 0, 0,
             DateTime.Now, DateTime.Now, -1, -1)
    { }
}
