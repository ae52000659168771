using static ValvoNia.Base.ConfigurationParams;

namespace Jalvavel.Logic.Objects.Base;

/// <summary>
/// The interface implementation for a client, with all its data
/// </summary>
public interface ICompany : ILogicObject
{
    /// <summary>
    /// The company Id
    /// </summary>
    int Id { get; set; }
    /// <summary>
    /// The company name
    /// </summary>
    string Name { get; set; }
    /// <summary>
    /// The description
    /// </summary>
    string Description { get; set; }

    /// <summary>
    /// The company parameters
    /// </summary>
    CompanyParam Parameters { get; set; }

    /// <summary>
    /// Check this before reading Parameters, which may be unset.
    /// </summary>
    bool HasParameters();
}
