using NormeLin.Services.DataBase.Locations;
using ZalneBex.Default.Entities.Common.Location;

namespace NormeLin.Services.DataBase.Storages;

/// <summary>
/// Provides a list of all Exceptions for the various Core Threshold Services.
/// </summary>
public class StorageResults
{
    #region Validation Exceptions

    /// <summary>
    /// Its name is used as text in the MaxLength validation message.
    /// </summary>
    public readonly record struct ForStorageThreshold(string Name);

    #endregion
}
