using System.ComponentModel.DataAnnotations;
using NormeLin.Lib.Enums;

namespace NormeLin.Suppliers;

/// <summary>
/// Property shared by all Supplier models.
/// </summary>
public class Supplier : ISupplierShared
{
    /// <summary>
    /// The name
    /// </summary>
    public string Name { get; set; } = string.Empty;

    /// <summary>
    /// The description
    /// </summary>
    public string Description { get; set; } = string.Empty;

    /// <summary>
    /// The comment1
    /// </summary>
    public string Comment1 { get; set; } = string.Empty;

    /// <summary>
    /// The comment2
    /// </summary>
    public string Comment2 { get; set; } = string.Empty;

    /// <summary>
    /// The supplier type
    /// </summary>
    public SupplierType SupplierType { get; set; }

    /// <summary>
    /// The company Id
    /// </summary>
    public int? CompanyId { get; set; }

    /// <summary>
    /// Determine if a supplier must have a detailed feedback
    /// </summary>
    public bool DetailedFeedback { get; set; }

    /// <summary>
    /// Determine if a supplier has an automatic feedback
    /// </summary>
    public bool AutomaticFeedback { get; set; }

    /// <summary>
    /// External reference, eg: siren number.<br/>
    /// Multiple supplier can have a different base ref. But an order can't have a different base ref.
    /// </summary>
    public string ExternalReference { get; set; }

    /// <summary>
    /// The unit system in order to be able to display different unit context.
    /// </summary>
    public UnitSystem UnitSystem { get; set; }

    /// <summary>
    /// The supplier code.
    /// </summary>
    public string Code { get; set; }
}
