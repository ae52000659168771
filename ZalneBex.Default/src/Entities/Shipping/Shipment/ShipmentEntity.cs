/*
 * Holds one shipment record with the same project link, status, preparation and departure-forecast
 * times and nullable-user audit fields as a package, but it has a name instead of a number and no
 * description.
 */
using ZalneBex.Core;
using ZalneBex.Default.Entities.Common.User;
using ZalneBex.Default.Entities.ProjectManager.Project;
using ZalneBex.Default.Enums;
using ZalneBex.Default.Notifications;
using System.Diagnostics;

namespace ZalneBex.Default.Entities.Shipping.Shipment;

[DebuggerDisplay("ID = {Id}, Name = {Name}")]
public sealed class ShipmentEntity : BaseIdEntity, IEntity, ICreationNullableUserEntity, ICreationDateEntity, IModificationDateEntity, IModificationNullableUserEntity
{
    /// <summary>
    /// Starts at -1, not null, until a project is set.
    /// </summary>
    public int? ProjectId { get; set; } = -1;
    public string Name { get; set; } = string.Empty;
    public ShipmentStatusEntity Status { get; set; }

    public DateTime? Preparation { get; set; }
    public DateTime? DepartureForecast { get; set; }

    /// <summary>
    /// Both timestamps are local times taken when the instance is constructed.
    /// </summary>
    public DateTime CreationDate { get; set; } = DateTime.Now;
    public DateTime ModificationDate { get; set; } = DateTime.Now;
    public int? CreationUserId { get; set; } = -1;
    public int? ModificationUserId { get; set; } = -1;
    public UserEntity? CreationUser { get; set; }
    public UserEntity? ModificationUser { get; set; }
}
