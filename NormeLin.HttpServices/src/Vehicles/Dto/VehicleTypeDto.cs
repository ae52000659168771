using System.ComponentModel;

namespace NormeLin.HttpServices.Vehicles.Dto;

/// <summary>
/// Representation of a vehicle type
/// </summary>
public enum VehicleTypeDto
{
    /// <summary>
    /// A tractor
    /// </summary>
    [Description("Tractor")]
    Tractor,

    /// <summary>
    /// A trailer
    /// </summary>
    [Description("Trailer")]
    Trailer
}
