using System.ComponentModel.DataAnnotations;
using NormeLin.Lib.Enums;

namespace NormeLin.Units;

/// <summary>
/// Property shared by all Unit models.
/// </summary>
public class Unit : IUnitShared
{
    /// <summary>
    /// The unit code, eg: GR
    /// </summary>
    public string Code { get; set; } = string.Empty;

    /// <summary>
    /// The unit name
    /// </summary>
    public string Name { get; set; } = string.Empty;

    /// <summary>
    /// The unit symbol, eg: M
    /// </summary>
    public string Symbol { get; set; } = string.Empty;

    /// <summary>
    /// The unit category
    /// </summary>
    public UnitCategory Category { get; set; }

    /// <summary>
    /// True if base unit
    /// </summary>
    public bool IsBaseUnit { get; set; } = false;

    /// <summary>
    /// True if use a metric unit system
    /// </summary>
    public bool IsMetricUnitSystem { get; set; } = true;

    /// <summary>
    /// The conversion coefficient to base unit
    /// </summary>
    public double Coefficient { get; set; } = 1;

    /// <summary>
    /// True if it is a system unit
    /// </summary>
    public bool IsSystemUnit { get; set; } = false;

    /// <summary>
    /// True if it is active
    /// </summary>
    public bool IsActive { get; set; } = true;
}
