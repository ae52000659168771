/*
 * Holds a record that pairs a type with two nullable integer keys, plus nullable creation and
 * modification stamps, user ids and loaded user objects. Every property is a direct get/set over
 * its private field with no checks. Id comes from Core.BaseIdEntity, and the debugger display
 * shows it together with Type, Key1 and Key2.
 */
using System.Diagnostics;

using ZalneBex.Default.Entities.Common.User;
using ZalneBex.Default.Enums;
using ZalneBex.Default.Notifications;

namespace ZalneBex.Default.Entities.Production.ProductionEntity;

/// <summary>
/// Entity für ProductionEntity
/// </summary>
[DebuggerDisplay("ID = {Id}, Type = {Type}, Key1 = {Key1}, Key2 = {Key2}")]
public sealed class ProductionEntityEntity : Core.BaseIdEntity, IModificationNullableUserEntity
{
    /// <summary>
    /// Type is nullable but starts at ProductionEntityTypeEntity.Part, so a new instance already
    /// has a type until null is assigned.
    /// </summary>
    private ProductionEntityTypeEntity? _Type = ProductionEntityTypeEntity.Part;

    private int? _SpKey1;

    private int? _SpKey2;

    /// <summary>
    /// von Interface <see cref="ICreationNullableDateEntity"/>: Erstellungszeitpunkt
    /// </summary>
    private DateTime? _CreationDate;

    /// <summary>
    /// von Interface <see cref="IModificationNullableDateEntity"/>: Zeitpunkt der letztens Änderung
    /// </summary>
    private DateTime? _ModificationDate;

    /// <summary>
    /// von Interface <see cref="ICreationNullableUserEntity"/>: Id des Erstellers
    /// </summary>
    private int? _CreationUserId;

    /// <summary>
    /// von Interface <see cref="IModificationNullableUserEntity"/>: Id der letzten Änderung
    /// </summary>
    private int? _ModificationUserId;


    public ProductionEntityTypeEntity? Type
    {
        get
        {
            return _Type;
        }
        set
        {
            _Type = value;
        }
    }

    /// <summary>
    /// Key1 and Key2 read and write _SpKey1 and _SpKey2; both start as null, so a new instance has
    /// neither key set.
    /// </summary>
    public int? Key1
    {
        get
        {
            return _SpKey1;
        }
        set
        {
            _SpKey1 = value;
        }
    }

    public int? Key2
    {
        get
        {
            return _SpKey2;
        }
        set
        {
            _SpKey2 = value;
        }
    }

    /// <inheritdoc cref="ICreationNullableDateEntity.CreationDate"/>
    public DateTime? CreationDate
    {
        // Unlike the dates in FabjobEntity, this has no DateTime.Now initializer, so it stays null
        // until assigned.
        get
        {
            return _CreationDate;
        }
        set
        {
            _CreationDate = value;
        }
    }

    /// <inheritdoc cref="IModificationNullableDateEntity.ModificationDate"/>
    public DateTime? ModificationDate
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
        // Both user ids start as null here, whereas FabjobEntity starts them at -1, so HasValue is
        // false on a new instance.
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
