using System.Diagnostics;

using ZalneBex.Default.Entities.Common.User;
using ZalneBex.Default.Enums;
using ZalneBex.Default.Notifications;

namespace ZalneBex.Default.Entities.ProjectManager.Job;

/// <summary>
/// Entity für Job
/// </summary>
[DebuggerDisplay("ID = {Id}, Name = {Name}")]
public sealed class JobEntity : Core.BaseIdEntity, IModificationNullableUserEntity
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
    /// A new job starts in ToProduce unless a status is assigned.
    /// </summary>
    private JobStatusEntity _Status = JobStatusEntity.ToProduce;

    /// <summary>
    /// Beginn der Produktion
    /// </summary>
    private DateTime? _ProductionStartDate;

    /// <summary>
    /// Named DeliverydDate as it stands; the property shares the spelling, so renaming one needs
    /// the other and every mapping changed with it.
    /// </summary>
    private DateTime? _DeliverydDate;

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
        get
        {
            // Starts at -1, so an unassigned job points at no project.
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
        set
        {
            // Length 256 is only documented, not enforced; null may be set.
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

    public JobStatusEntity Status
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

    /// <summary>
    /// Null means not scheduled; no order against DeliverydDate is enforced here.
    /// </summary>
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

    /// <inheritdoc cref="ICreationDateEntity.CreationDate"/>
    public DateTime CreationDate
    {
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
            // Starts at DateTime.Now, equal to CreationDate for a new job.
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
            // Defaults to -1 rather than null until assigned.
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
