using NormeLin.Toolings;

namespace NormeLin.Services.DataBase.Toolings;

/// <summary>
/// Written here: no part held the tooling link that the tooling service, its interface and the treatment and painting
/// tooling links name. A tooling carries no additional properties and expands no links; its id reads 0 while it is
/// not stored.
/// </summary>
public class ToolingLink : DomainLink<Tooling, ToolingLink.AdditionalProperties, ToolingLink.ExpandLinks>
{
    [Flags]
    public enum AdditionalProperties
    {
        None = 0
    }

    [Flags]
    public enum ExpandLinks
    {
        None = 0
    }

    public int ToolingId => Id ?? 0;
}
