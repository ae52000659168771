namespace Jalvavel.DbUtils.HttpServices.Parameters.Dto.Reading;

/// <summary>
/// Dto object representing the type of a database parameter.
/// </summary>
public enum DataBaseParameterTypeDto
{
    /// <summary>
    /// The numbers follow the declaration order, starting at Numeric = 0. New members belong at the
    /// end.
    /// </summary>
    Numeric,
    Text,
    Date,
    Xml
}
