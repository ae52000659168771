using ZalneBex.Core;
using ZalneBex.Default.Entities.Common.Product;

namespace ZalneBex.Default.Entities.Common.FunctionalFamily;

/// <summary>
/// Written here: no part held this entity. It carries the members its callers use.
/// </summary>
public sealed class FunctionalFamilyEntity : BaseIdEntity
{
    public ICollection<ProductEntity> Products { get; set; } = new List<ProductEntity>();
}
