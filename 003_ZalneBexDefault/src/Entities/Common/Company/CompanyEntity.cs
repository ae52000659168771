using ZalneBex.Core;

namespace ZalneBex.Default.Entities.Common.Company;

/// <summary>
/// Written here: no part held this entity. It carries the members its callers use.
/// </summary>
public sealed class CompanyEntity : BaseIdEntity
{
    public string Name { get; set; }

    public string Description { get; set; }

    public string ColorCode { get; set; }
}
