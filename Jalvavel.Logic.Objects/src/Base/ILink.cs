using ValvoNia.Base.Enums;

namespace Jalvavel.Logic.Objects.Base;

/// <summary>
/// UserId and CompanyId tie the link to one user within one company.
/// </summary>
public interface ILink : ILogicObject
{
    int Id { get; set; }

    /// <summary>
    /// Gets or sets the company id the link belongs to.
    /// </summary>
    /// <value>
    /// The company id.
    /// </value>
    int CompanyId { get; set; }
    int UserId { get; set; }
    LinkType LinkType { get; set; }
    string Name { get; set; }
    /// <summary>
    /// DllOrder sets the order in which links that share a Dll are used.
    /// </summary>
    string Dll { get; set; }
    int DllOrder { get; set; }
    string XmlOptions { get; set; }
}
