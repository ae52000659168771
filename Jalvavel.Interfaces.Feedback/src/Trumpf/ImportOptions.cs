namespace Jalvavel.Interfaces.Feedback.Trumpf;

using ElnoRa.Link;
using System;

/// <summary>
/// Defines the <see cref="ImportOptions" />.
/// </summary>
[Serializable]
public class ImportOptions : LinkImportFilesOptions
{
    private int? wsId;
    private string wsName = string.Empty;
    private int? importId;
    /// <summary>
    /// Off by default, so a newly created options object does not touch Oseon data.
    /// </summary>
    private bool manageOseon = false;

    /// <summary>
    /// Gets a value indicating whether CanDeleteImportedFiles.
    /// </summary>
    public override bool CanDeleteImportedFiles => false;

    /// <summary>
    /// Gets or sets the WsId.
    /// </summary>
    public int? WsId { get => wsId; set => wsId = value; }

    /// <summary>
    /// Gets or sets the WsName.
    /// </summary>
    public string WsName { get => wsName; set => wsName = value; }

    /// <summary>
    /// Gets or sets the ImportId.
    /// </summary>
    public int? ImportId { get => importId; set => importId = value; }

    /// <summary>
    /// Gets or sets a value indicating whether ManageOseon.
    /// </summary>
    public bool ManageOseon { get => manageOseon; set => manageOseon = value; }
}
