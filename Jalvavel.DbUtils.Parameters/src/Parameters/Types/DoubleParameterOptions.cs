/*
 * Optional inclusive bounds for a double parameter, plus a DoubleType that defaults to Other.
 */
namespace Jalvavel.DbUtils.Parameters.Types;


public class DoubleParameterOptions: IParameterOptions
{
    #region Public Properties

    public double? MinimumValue { get; set; }
    public double? MaximumValue { get; set; }
    public ParameterDoubleType DoubleType { get; set; } = ParameterDoubleType.Other;

    #endregion
}
