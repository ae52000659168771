using ZalneBex.Core;
using ZalneBex.Default.Entities.Common.Product;
using ZalneBex.Default.Enums;

namespace ZalneBex.Default.Entities.Common.FunctionalFamily;

/// <summary>
/// Written here: no part held this entity. It carries the members its callers use: the columns of SP_T_FUNCT_FAM
/// (FAM_PID, FAM_NAME, FAM_DES, FAM_PRD_HINT_SPEC1..5, FAM_SYS, FAM_DIM_COUNT, FAM_MAJO) under the names of the
/// functional family that 004's mapper maps them to.
/// </summary>
public sealed class FunctionalFamilyEntity : BaseIdEntity
{
    public int? ParentId { get; set; }

    public string Name { get; set; } = string.Empty;

    public string Description { get; set; } = string.Empty;

    public string? HintProductSpecification1 { get; set; }

    public string? HintProductSpecification2 { get; set; }

    public string? HintProductSpecification3 { get; set; }

    public string? HintProductSpecification4 { get; set; }

    public string? HintProductSpecification5 { get; set; }

    public FunctionalFamilyTypeEntity FamilyType { get; set; }

    public FunctionalFamilyDimensionEntity Dimension { get; set; }

    public double? ShippingSurchargePercentage { get; set; }

    public ICollection<ProductEntity> Products { get; set; } = new List<ProductEntity>();
}
