/*
 * Holds the editable data of a vehicle class: its name, carriage mode, and maximum weight, length
 * and volume. The record's constructor parameters seed explicitly declared properties with public
 * setters that carry the attributes. The parameterless constructor yields defaults, which the add
 * and update commands use.
 */
using NormeLin.VehicleClasses;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace NormeLin.HttpServices.VehicleClasses.Dto;

public record DataVehicleClassDto(
    string Name,
    CarriageModeDto Mode,
    [property: Description("Maximum weight in kilograms (Kg)")] double MaximumWeight,
    [property: Description("Maximum length in millimeters (mm)")] double MaximumLength,
    [property: Description("Maximum volume in cubic meters (m3)")] double MaximumVolume
) : IVehicleClassShared
{
    /// <summary>
    /// [Required] on a string rejects empty text by default, so the default Name of string.Empty
    /// fails validation until a real name is set.
    /// </summary>
    [Description("Name")]
    [Required] public string Name { get; set; } = Name;
    [Description("Mode of carriage")]
    [Required] public CarriageModeDto Mode { get; set; } = Mode;
    // IVehicleClassShared sets these, so they are settable rather than init-only.
    public double MaximumWeight { get; set; } = MaximumWeight;
    public double MaximumLength { get; set; } = MaximumLength;
    public double MaximumVolume { get; set; } = MaximumVolume;

    /// <summary>
    /// This gives an empty name, Road mode and zero for all three limits, so callers without data
    /// still get a complete instance.
    /// </summary>
    public DataVehicleClassDto()
        : this(string.Empty, CarriageModeDto.Road, 0, 0, 0)
    {
    }
}
