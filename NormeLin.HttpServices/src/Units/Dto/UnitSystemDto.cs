namespace NormeLin.HttpServices.Units.Dto;

/// <summary>
/// Representation of a unit system
/// </summary>
public enum UnitSystemDto
{
    /// <summary>
    /// The metric system
    /// </summary>
    Metric = 0,

    /// <summary>
    /// The imperial system
    /// </summary>
    Imperial = 1
}
