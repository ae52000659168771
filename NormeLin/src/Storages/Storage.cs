using System.ComponentModel.DataAnnotations;

namespace NormeLin.Storages;

/// <summary>
/// Property shared by all Storage models.
/// </summary>
public class Storage : IStorageShared
{
    #region Public Properties

    public string Name { get; set; } = string.Empty;

    /// <summary>
    /// CompanyId starts at -1 until assigned.
    /// </summary>
    public int CompanyId { get; set; } = -1;

    /// <summary>
    /// MaxLength accepts null but starts at zero, not null.
    /// </summary>
    public double? MaxLength { get; set; } = 0;

    #endregion
}
