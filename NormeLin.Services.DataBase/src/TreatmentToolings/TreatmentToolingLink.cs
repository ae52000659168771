/*
 * Wraps a TreatmentTooling in a domain link and exposes its Tooling as an expandable nested link,
 * read and written through the base class under the Tooling flag.
 */
using NormeLin.Services.DataBase.Toolings;
using NormeLin.TreatmentToolings;

namespace NormeLin.Services.DataBase.TreatmentToolings;

public partial class TreatmentToolingLink : DomainLink<TreatmentTooling, TreatmentToolingLink.AdditionalProperties, TreatmentToolingLink.ExpandLinks>
{
    [Flags]
    public enum ExpandLinks
    {
        None = 0,
        Tooling = 1 << 0,
        All = 3,
    }

    public ToolingLink Tooling
    {
        get => GetLink<ToolingLink>(ExpandLinks.Tooling);
        set => SetLink(ExpandLinks.Tooling, value);
    }
}
