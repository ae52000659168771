namespace Jalvavel.Logic.Objects;

/// <summary>
/// Represents the local parameters.
/// The local parameters are the set of parameters local to the computer at hand.
/// </summary>
public interface ILocalParams
{
    #region Parameters

    /// <summary>
    /// The SQL Server name.
    /// </summary>
    string SqlServerName { get; set; }
    /// <summary>
    /// The SQL database name.
    /// </summary>
    string SqlDatabase { get; set; }
    /// <summary>
    /// The SQL server user.
    /// </summary>
    string SqlUser { get; set; }
    /// <summary>
    /// The SQL server password.
    /// </summary>
    string SqlPassword { get; set; }
    /// <summary>
    /// Stored with the SQL settings and written by Save like the other local parameters.
    /// </summary>
    string LicenceServer { get; set; }
    /// <summary>
    /// Gets or sets a value indicating whether this instance is a backend service.
    /// </summary>
    /// <value><c>true</c> if this instance is backend service; otherwise, <c>false</c>.</value>
    bool IsBackendService { get; set; }

    #endregion

    #region Methods

    /// <summary>
    /// Saves the local parameters.
    /// </summary>
    /// <returns>True if the save succeeded, false otherwise.</returns>
    bool Save();
    /// <summary>
    /// Reads the local parameters.
    /// </summary>
    /// <returns>True if the read succeeded, false otherwise.</returns>
    bool Read();
    /// <summary>
    /// Copies the local object to another with paramter copy
    /// </summary>
    /// <param name="other">The target object of the copy</param>
    void CopyTo(ILocalParams other);
    #endregion
}
