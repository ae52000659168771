/*
 * Holds one drawing's data: the owning project id, name, description, status, an optional delivery
 * date and production window, and creation and modification stamps with user ids and loaded user
 * objects. Each property passes straight to its private field with no validation, and ProjectId
 * reads and writes _SpProjectId. Id comes from Core.BaseIdEntity and appears with Name in the
 * debugger display. The defaults set by the field initializers are what a new instance carries
 * until something assigns them.
 */
using System.Diagnostics;

using ZalneBex.Default.Entities.Common.User;
using ZalneBex.Default.Enums;
using ZalneBex.Default.Notifications;

namespace ZalneBex.Default.Entities.ProjectManager.Drawing;

/// <summary>
/// Entity für Drawing
/// </summary>
[DebuggerDisplay("ID = {Id}, Name = {Name}")]
public sealed class DrawingEntity : Core.BaseIdEntity, IModificationNullableUserEntity
{
    /// <summary>
    /// SpProjectId
    /// </summary>
    private int _SpProjectId = -1;

    /// <summary>
    /// <para>Name</para>
    /// <para>- Länge :  256</para>
    /// </summary>
    private string _Name = string.Empty;

    /// <summary>
    /// <para>Beschreibung</para>
    /// </summary>
    private string _Description;

    /// <summary>
    /// Has no initializer, so Status holds default(DrawingStatusEntity) on a new instance, unlike
    /// the explicit ToProduce start in FabjobEntity.
    /// </summary>
    private DrawingStatusEntity _Status;

    /// <summary>
    /// The delivery date and the two production dates are three independent nullable values; none
    /// is checked against another, so any of them may be null while the others are set.
    /// </summary>
    private DateTime? _DeliverydDate;

    private DateTime? _ProductionStartDate;

    private DateTime? _ProductionEndDate;

    /// <summary>
    /// von Interface <see cref="ICreationDateEntity"/>: Erstellungszeitpunkt
    /// </summary>
    private DateTime _CreationDate = DateTime.Now;

    /// <summary>
    /// von Interface <see cref="IModificationDateEntity"/>: Zeitpunkt der letztens Änderung
    /// </summary>
    private DateTime _ModificationDate = DateTime.Now;

    /// <summary>
    /// von Interface <see cref="ICreationNullableUserEntity"/>: Id des Erstellers
    /// </summary>
    private int? _CreationUserId = -1;

    /// <summary>
    /// von Interface <see cref="IModificationNullableUserEntity"/>: Id der letzten Änderung
    /// </summary>
    private int? _ModificationUserId = -1;


    /// <inheritdoc cref="_SpProjectId"/>
    public int ProjectId
    {
        // Returns -1 on a new instance until a project id is assigned, and nothing here rejects -1
        // or any other value.
        get
        {
            return _SpProjectId;
        }
        set
        {
            _SpProjectId = value;
        }
    }

    /// <inheritdoc cref="_Name"/>
    public string Name
    {
        get
        {
            return _Name;
        }
        // Accepts any string, including null or one longer than the 256 noted on _Name.
        set
        {
            _Name = value;
        }
    }

    /// <inheritdoc cref="_Description"/>
    public string Description
    {
        get
        {
            return _Description;
        }
        set
        {
            _Description = value;
        }
    }

    public DrawingStatusEntity Status
    {
        get
        {
            return _Status;
        }
        set
        {
            _Status = value;
        }
    }

    public DateTime? DeliverydDate
    {
        get
        {
            return _DeliverydDate;
        }
        set
        {
            _DeliverydDate = value;
        }
    }

    public DateTime? ProductionStartDate
    {
        get
        {
            return _ProductionStartDate;
        }
        set
        {
            _ProductionStartDate = value;
        }
    }

    public DateTime? ProductionEndDate
    {
        get
        {
            return _ProductionEndDate;
        }
        set
        {
            _ProductionEndDate = value;
        }
    }

    /// <inheritdoc cref="ICreationDateEntity.CreationDate"/>
    public DateTime CreationDate
    {
        // Initialized from DateTime.Now (local time) when the instance is built, and a call to
        // this setter replaces that value. CreationDate and ModificationDate read the clock
        // separately, so they can differ slightly.
        get
        {
            return _CreationDate;
        }
        set
        {
            _CreationDate = value;
        }
    }

    /// <inheritdoc cref="IModificationDateEntity.ModificationDate"/>
    public DateTime ModificationDate
    {
        get
        {
            return _ModificationDate;
        }
        set
        {
            _ModificationDate = value;
        }
    }

    /// <inheritdoc cref="ICreationNullableUserEntity.CreationUserId"/>
    public int? CreationUserId
    {
        // Starts at -1 rather than null, so HasValue is already true on a new instance until null
        // is assigned.
        get
        {
            return _CreationUserId;
        }
        set
        {
            _CreationUserId = value;
        }
    }

    /// <inheritdoc cref="IModificationNullableUserEntity.ModificationUserId"/>
    public int? ModificationUserId
    {
        get
        {
            return _ModificationUserId;
        }
        set
        {
            _ModificationUserId = value;
        }
    }

    /// <inheritdoc cref="CreationUserEntity"/>
    public UserEntity CreationUser { get; set; }

    /// <inheritdoc cref="ModificationUserEntity"/>
    public UserEntity ModificationUser { get; set; }
}
