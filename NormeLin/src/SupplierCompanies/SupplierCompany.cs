using System.ComponentModel.DataAnnotations;

namespace NormeLin.SupplierCompanies;

/// <summary>
/// Use to link supplier and company.
/// </summary>
public class SupplierCompany
{
    #region Public Properties

    /// <summary>
    /// Both ids start at -1, meaning the link is not yet set.
    /// </summary>
    public int SupplierId { get; set; } = -1;

    public int CompanyId { get; set; } = -1;

    #endregion
}
