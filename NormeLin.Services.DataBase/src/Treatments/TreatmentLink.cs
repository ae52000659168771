/*
 * Holds a mapped treatment plus two optional expansions, tooling links and tooling ids; each
 * property reads and writes the base class's link store under its own flag.
 */
using NormeLin.Services.DataBase.TreatmentToolings;
using NormeLin.Treatments;

using Data = NormeLin;

namespace NormeLin.Services.DataBase.Treatments;

public partial class TreatmentLink : DomainLink<Data.Treatments.Treatment, TreatmentLink.AdditionalProperties, TreatmentLink.ExpandLinks>
{
    [Flags]
    public enum ExpandLinks
    {
        None = 0,
        TreatmentToolings = 1 << 0,
        ToolingIds = 1 << 1,

        /// <summary>
        /// All sets both bits, value 3, so one flag requests every expansion.
        /// </summary>
        All = TreatmentToolings | ToolingIds,
    }

    public IEnumerable<TreatmentToolingLink> TreatmentToolings
    {
        get => GetLink<IEnumerable<TreatmentToolingLink>>(ExpandLinks.TreatmentToolings);
        set => SetLink(ExpandLinks.TreatmentToolings, value);
    }
    
    public IEnumerable<int> ToolingIds
    {
        get => GetLink<IEnumerable<int>>(ExpandLinks.ToolingIds);
        set => SetLink(ExpandLinks.ToolingIds, value);
    }
}
