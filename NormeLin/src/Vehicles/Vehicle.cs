using System;
using System.ComponentModel.DataAnnotations;
using NormeLin.Lib.Enums;

namespace NormeLin.Vehicles;

/// <summary>
/// Property shared by all Vehicle models.
/// </summary>
public class Vehicle : IVehicleShared
{
    /// <summary>
    /// The Company id
    /// </summary>
    public int CompanyId { get; set; }

    /// <summary>
    /// The Vehicle name
    /// </summary>
    public string Name { get; set; } = string.Empty;

    /// <summary>
    /// The Vehicle class id
    /// </summary>
    public int? VehicleClassId { get; set; }

    /// <summary>
    /// The immatriculation
    /// </summary>
    public string Immatriculation { get; set; } = string.Empty;

    /// <summary>
    /// The immatriculation for "remorque"
    /// </summary>
    public string Immatriculation2 { get; set; } = string.Empty;

    /// <summary>
    /// The resource id
    /// </summary>
    public int? ResourceId { get; set; }

    /// <summary>
    /// The Vehicle Type
    /// </summary>
    public VehicleType Type { get; set; }
}
