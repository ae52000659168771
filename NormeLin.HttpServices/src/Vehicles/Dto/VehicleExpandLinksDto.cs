using System;
using System.Text.Json.Serialization;

namespace NormeLin.HttpServices.Vehicles.Dto;

/// <summary>
/// Representation of vehicle expand links
/// </summary>
[Flags]
public enum VehicleExpandLinksDto
{
    /// <summary>
    /// None
    /// </summary>
    None = 0,

    /// <summary>
    /// Vehicle class
    /// </summary>
    VehicleClass = 1,

    /// <summary>
    /// All
    /// </summary>
    All = 3
}
