/*
 * Describes a vehicle class by name, carriage mode, and maximum weight, length and volume, with
 * audit fields whose user ids cannot be null, plus an optional collection of the vehicles in that
 * class.
 */
using ZalneBex.Core;
using ZalneBex.Default.Entities.Common.User;
using ZalneBex.Default.Entities.Shipping.Vehicle;
using ZalneBex.Default.Enums;
using ZalneBex.Default.Notifications;
using System.Diagnostics;

namespace ZalneBex.Default.Entities.Shipping.VehicleClass;

[DebuggerDisplay("ID = {Id}, Name = {Name}")]
public sealed class VehicleClassEntity : BaseIdEntity,IEntity, ICreationDateEntity, IModificationDateEntity, ICreationUserEntity, IModificationUserEntity
{
    public string Name { get; set; } = string.Empty;
    public CarriageModeEntity Mode { get; set; }
    /// <summary>
    /// The limits are plain doubles with no unit or range check here, so an unset limit reads as
    /// zero.
    /// </summary>
    public double MaximumWeight { get; set; }
    public double MaximumLength { get; set; }
    public double MaximumVolume { get; set; }
    public DateTime CreationDate { get; set; } = DateTime.Now;
    public DateTime ModificationDate { get; set; } = DateTime.Now;
    /// <summary>
    /// Starts at -1 and, unlike the package and shipment user ids, cannot be null.
    /// </summary>
    public int CreationUserId { get; set; } = -1;
    public int ModificationUserId { get; set; } = -1;
    public UserEntity? CreationUser { get; set; }
    public UserEntity? ModificationUser { get; set; }
    /// <summary>
    /// Stays null rather than empty until it is filled.
    /// </summary>
    public ICollection<VehicleEntity>? VehicleEntities { get; set; }
}
