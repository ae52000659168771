using System.ComponentModel.DataAnnotations;
using NormeLin.Lib.Enums;

namespace NormeLin.VehicleClasses;

/// <summary>
/// Property shared by all VehicleClass models.
/// </summary>
public class VehicleClass : IVehicleClassShared
{
    /// <summary>
    /// The name
    /// </summary>
    public string Name { get; set; } = string.Empty;

    /// <summary>
    /// The mode
    /// </summary>
    public CarriageMode Mode { get; set; }

    /// <summary>
    /// The maximum weight
    /// </summary>
    public double MaximumWeight { get; set; }

    /// <summary>
    /// The maximum length
    /// </summary>
    public double MaximumLength { get; set; }

    /// <summary>
    /// The maximum volume
    /// </summary>
    public double MaximumVolume { get; set; }
}
