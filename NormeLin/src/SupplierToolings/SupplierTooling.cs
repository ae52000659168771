using System.ComponentModel.DataAnnotations;

namespace NormeLin.SupplierToolings;

/// <summary>
/// Use to link supplier and tooling.
/// </summary>
public class SupplierTooling
{
    #region Public Properties

    /// <summary>
    /// Both ids start at -1, meaning the link is not yet set.
    /// </summary>
    public int SupplierId { get; set; } = -1;

    public int ToolingId { get; set; } = -1;

    #endregion
}
