using System.ComponentModel;

namespace NormeLin.HttpServices.VehicleClasses.Dto;

/// <summary>
/// Representation of a carriage mode
/// </summary>
public enum CarriageModeDto
{
    /// <summary>
    /// The road hauling
    /// </summary>
    [Description("Road hauling")]
    Road,

    /// <summary>
    /// The rail hauling
    /// </summary>
    [Description("Rail hauling")]
    Railway,

    /// <summary>
    /// The inland waterway hauling
    /// </summary>
    [Description("Inland waterway")]
    River,

    /// <summary>
    /// The hauling at sea
    /// </summary>
    [Description("Seaway")]
    Seaway,

    /// <summary>
    /// The hauling by air
    /// </summary>
    [Description("Airway")]
    Airway
}
