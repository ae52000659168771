/*
 * Link wrapper for a supplier tooling, typed on its domain model, that adds one expandable
 * ToolingLink keyed by a flag.
 */
using ZalneBex.Default.Entities.Common.SupplierTooling;
using NormeLin.Services.DataBase.Toolings;

namespace NormeLin.Services.DataBase.SupplierToolings;

public partial class SupplierToolingLink : DomainLink<NormeLin.SupplierToolings.SupplierTooling, SupplierToolingLink.AdditionalProperties, SupplierToolingLink.ExpandLinks>
{
    [Flags]
    public enum ExpandLinks
    {
        None = 0,
        Tooling = 1 << 0,
        All = 3
    }

    /// <summary>
    /// The getter and setter both use the Tooling flag when reading and storing the link through
    /// the base class.
    /// </summary>
    public ToolingLink Tooling
    {
        get => GetLink<ToolingLink>(ExpandLinks.Tooling);
        set => SetLink(ExpandLinks.Tooling, value);
    }
}
