using GarteVia.Core.SqlData.Dto;
using NormeLin.Locations;

using System.ComponentModel;

namespace NormeLin.HttpServices.Locations.Dto;

/// <summary>
/// Implements a location dto
/// </summary>
/// <param name="Id"><see cref="Id"/></param>
/// <param name="Name"><see cref="Name"/></param>
/// <param name="StorageId"><see cref="StorageId"/></param>
/// <param name="IsDefault"><see cref="IsDefault"/></param>
/// <param name="CreationDate"><see cref="CreationDate"/></param>
/// <param name="ModificationDate"><see cref="ModificationDate"/></param>
/// <param name="CreationUserId"><see cref="CreationUserId"/></param>
/// <param name="ModificationUserId"><see cref="ModificationUserId"/></param>
#region snippet_Backend
public record LocationDto(int Id, string Name, int StorageId, bool IsDefault, DateTime CreationDate, DateTime ModificationDate, int CreationUserId, int ModificationUserId)
#endregion
{
    /// <summary>
    /// ID
    /// </summary>
    [Description("ID")]
    public int Id { get; set; } = Id;

    /// <summary>
    /// Name
    /// </summary>
    [Description("Name")]
    public string Name { get; set; } = Name;

    /// <summary>
    /// StorageId
    /// </summary>
    [Description("StorageId")]
    public int StorageId { get; set; } = StorageId;

    /// <summary>
    /// IsDefault
    /// </summary>
    [Description("IsDefault")]
    public bool IsDefault { get; set; } = IsDefault;

    /// <summary>
    /// Creation date
    /// </summary>
    [Description("Creation date")]
    public DateTime CreationDate { get; set; } = CreationDate;

    /// <summary>
    /// Modification date
    /// </summary>
    [Description("Modification date")]
    public DateTime ModificationDate { get; set; } = ModificationDate;

    /// <summary>
    /// Id of creation user
    /// </summary>
    [Description("Id of creation user")]
    public int CreationUserId { get; set; } = CreationUserId;

    /// <summary>
    /// Id of modification user
    /// </summary>
    [Description("Id of modification user")]
    public int ModificationUserId { get; set; } = ModificationUserId;

    /// <summary>
    /// Parameterless constructor for binding and mapping. StorageId and both user ids start at -1,
    /// while Id starts at 0. Both dates take the local time at construction, and two separate
    /// DateTime.Now calls can differ by a tick. Equality is by value, so two default instances
    /// built at different moments never compare equal.
    /// </summary>
    public LocationDto() : this(0, string.Empty, -1, false, DateTime.Now, DateTime.Now, -1, -1)
    {
    }
}
