using ZalneBex.Core;

namespace ZalneBex.Default.Entities.Common.SupplierTooling;

/// <summary>
/// Written here: no part held this entity. It carries the members its callers use.
/// </summary>
public sealed class SupplierToolingEntity : BaseEntity
{
}
