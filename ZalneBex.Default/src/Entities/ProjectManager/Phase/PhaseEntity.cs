using System.Diagnostics;

using ZalneBex.Default.Entities.Common.User;
using ZalneBex.Default.Notifications;

namespace ZalneBex.Default.Entities.ProjectManager.Phase;

/// <summary>
/// Entity für Phase
/// </summary>
[DebuggerDisplay("ID = {Id}, Name = {Name}")]
public sealed class PhaseEntity : Core.BaseIdEntity, IModificationNullableUserEntity
{
    /// <summary>
    /// ProjectId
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
    /// Beginn der Produktion
    /// </summary>
    private DateTime? _ProductionStartDate;

    /// <summary>
    /// Ende der Produktion
    /// </summary>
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
        get
        {
            // Defaults to -1 until set, so a fresh phase refers to no project; callers must assign
            // it before saving.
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
            // Stored as given: the 256 length noted on the field is not enforced here, and null is
            // accepted even though the field starts as an empty string.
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

    /// <summary>
    /// Not checked against ProductionEndDate; a start later than the end is accepted as stored, and
    /// either date may be null on its own.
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

    /// <summary>
    /// Null means no end is set; nothing here keeps it on or after ProductionStartDate.
    /// </summary>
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
        get
        {
            // Defaults to DateTime.Now at construction, in local time, not UTC.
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
            // Also set to DateTime.Now at construction, so a new record has modification equal to
            // creation until someone updates it.
            _ModificationDate = value;
        }
    }

    /// <inheritdoc cref="ICreationNullableUserEntity.CreationUserId"/>
    public int? CreationUserId
    {
        get
        {
            // Starts at -1 rather than null, so an unset creator is -1; null only appears when
            // assigned explicitly.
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
