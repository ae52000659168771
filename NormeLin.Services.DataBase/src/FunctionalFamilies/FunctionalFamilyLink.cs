using NormeLin.FunctionalFamilies;

namespace NormeLin.Services.DataBase.FunctionalFamilies;

/// <summary>
/// Written here: no part held it. The functional-family service's link: a functional family carries no additional
/// properties and no links to expand.
/// </summary>
public class FunctionalFamilyLink : DomainLink<FunctionalFamily, FunctionalFamilyLink.AdditionalProperties, FunctionalFamilyLink.ExpandLinks>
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
}
