namespace Jalvavel.DbUtils.Parameters;

/// <summary>
/// Collection of parameters
/// </summary>
public class ParameterCollection
{
    #region Public Properties

    /// <summary>
    /// Global parameters
    /// </summary>
    public ParameterList GlobalParameters { get; private set; } = new();

    /// <summary>
    /// Company parameters
    /// </summary>
    public CompanyParameters CompanyParameters { get; private set; } = new();

    #endregion
}
