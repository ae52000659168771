/*
 * Holds one production job's data as plain get/set pairs over private fields. It covers the owning
 * company, name, description, status and an optional production window, plus creation and
 * modification stamps with user ids and loaded user objects. Id comes from Core.BaseIdEntity and,
 * together with Name, feeds the debugger display. No setter validates or converts, so the field
 * defaults set here are what a newly constructed instance carries until something assigns them.
 */
using System.Diagnostics;

using ZalneBex.Default.Entities.Common.User;
using ZalneBex.Default.Enums;
using ZalneBex.Default.Notifications;

namespace ZalneBex.Default.Entities.Production.Fabjob;

/// <summary>
/// Entity für Fabjob
/// </summary>
[DebuggerDisplay("ID = {Id}, Name = {Name}")]
public sealed class FabjobEntity : Core.BaseIdEntity, IModificationNullableUserEntity
{
    /// <summary>
    /// Starts at -1 rather than 0, and nothing here checks that a real company id replaces it.
    /// </summary>
    private int _CompanyId = -1;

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
    /// New jobs begin in FabjobStatusEntity.ToProduce, and Status can afterwards be set to any
    /// value without a transition check.
    /// </summary>
    private FabjobStatusEntity _Status = FabjobStatusEntity.ToProduce;

    /// <summary>
    /// Both production dates start as null and are independent of each other, so nothing here
    /// requires the start to come before the end.
    /// </summary>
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


    public int CompanyId
    {
        get
        {
            return _CompanyId;
        }
        set
        {
            _CompanyId = value;
        }
    }

    /// <inheritdoc cref="_Name"/>
    public string Name
    {
        get
        {
            return _Name;
        }
        // Stores the value as given, so null or a string longer than the 256 noted on _Name is
        // accepted.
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

    public FabjobStatusEntity Status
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
        // Field initializers run per instance, so CreationDate and ModificationDate each read
        // DateTime.Now (local time) separately at construction and may differ by a few ticks; a
        // setter call replaces that construction-time value.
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
        get
        {
            return _CreationUserId;
        }
        // The stored id starts at -1, not null, so HasValue is already true on a new instance
        // until null is assigned.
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
