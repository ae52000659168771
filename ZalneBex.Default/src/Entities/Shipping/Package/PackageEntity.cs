/*
 * Holds one shipping package record: an optional project link, its number, an optional
 * description, a status, preparation and departure-forecast times, and creation and modification
 * audit fields whose user ids may be null.
 */
using ZalneBex.Core;
using ZalneBex.Default.Entities.Common.User;
using ZalneBex.Default.Entities.ProjectManager.Project;
using ZalneBex.Default.Entities.Shipping.Shipment;
using ZalneBex.Default.Enums;
using ZalneBex.Default.Notifications;
using System.Diagnostics;

namespace ZalneBex.Default.Entities.Shipping.Package;

[DebuggerDisplay("ID = {Id}, Number = {Number}")]
public sealed class PackageEntity : BaseIdEntity, IEntity, ICreationNullableUserEntity, ICreationDateEntity, IModificationDateEntity, IModificationNullableUserEntity
{
    /// <summary>
    /// Defaults to -1 rather than null, so a newly constructed package reports -1 until a project
    /// is assigned.
    /// </summary>
    public int? ProjectId { get; set; } = -1;
    public string Number { get; set; } = string.Empty;
    public string? Description { get; set; }
    public PackageStatusEntity Status { get; set; }

    public DateTime? Preparation { get; set; }
    public DateTime? DepartureForecast { get; set; }

    /// <summary>
    /// Both timestamps take local DateTime.Now at construction, so a new package starts with the
    /// two times almost equal.
    /// </summary>
    public DateTime CreationDate { get; set; } = DateTime.Now;
    public DateTime ModificationDate { get; set; } = DateTime.Now;
    public int? CreationUserId { get; set; } = -1;
    public int? ModificationUserId { get; set; } = -1;
    public UserEntity? CreationUser { get; set; }
    public UserEntity? ModificationUser { get; set; }
}
