/*
 * Holds a company's ID, name, description, creation and modification times and user IDs, each
 * labelled by a Description attribute.
 */
using System.ComponentModel;

namespace NormeLin.HttpServices.Companies.Dto;

/// <summary>
/// Describes a company.
/// </summary>
public record CompanyDto([property: Description("ID")] int Id,
                         [property: Description("Name")] string Name,
                         [property: Description("Description")] string Description,
                         [property: Description("Creation date")] DateTime CreationDate,
                         [property: Description("Modification date")] DateTime ModificationDate,
                         [property: Description("Id of creation user")] int CreationUserId,
                         [property: Description("Id of modification user")] int ModificationUserId)
{
    /// <summary>
    /// Defaults: Id 0, empty strings, both dates from separate local DateTime.Now reads, user IDs
    /// -1.
    /// </summary>
    public CompanyDto() : this(0, string.Empty, string.Empty, DateTime.Now, DateTime.Now, -1, -1) { }
}
