using System;
using System.Text.Json.Serialization;

namespace NormeLin.HttpServices.Vehicles.Dto;

/// <summary>
/// Representation of vehicle additional properties
/// </summary>
[Flags]
public enum VehicleAdditionalPropertiesDto
{
    /// <summary>
    /// None
    /// </summary>
    None = 0,

    /// <summary>
    /// Vehicle class name
    /// </summary>
    VehicleClassName = 1,

    /// <summary>
    /// All
    /// </summary>
    All = 3
}
