using System.Collections.Generic;
using System.Diagnostics;

using ZalneBex.Default.Entities.Common.User;
using ZalneBex.Default.Entities.Stock.StockArticle;
using ZalneBex.Default.Notifications;

namespace ZalneBex.Default.Entities.ProjectManager.Part;

/// <summary>
/// Entity für Part
/// </summary>
[DebuggerDisplay("ID = {Id}, Name = {Name}")]
public sealed class PartEntity : Core.BaseIdEntity, IModificationNullableUserEntity
{
    /// <summary>
    /// <para>Name</para>
    /// <para>- Länge :  256</para>
    /// </summary>
    private string _Name = string.Empty;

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


    /// <inheritdoc cref="_Name"/>
    public string Name
    {
        get
        {
            return _Name;
        }
        set
        {
            // Stored as given; the 256 length from the field comment is not checked, and null may
            // replace the empty-string default.
            _Name = value;
        }
    }

    /// <inheritdoc cref="ICreationDateEntity.CreationDate"/>
    public DateTime CreationDate
    {
        get
        {
            // Defaults to DateTime.Now, in local time, when the object is constructed.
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
            // Defaults to -1, not null, so code that tests for an unset creator with null will
            // miss a new part.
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

    /// <summary>
    /// Not initialised, so it stays null until assigned or loaded; callers must check for null
    /// before adding or iterating.
    /// </summary>
    public ICollection<StockArticleEntity> StockArticles { get; set; }
}
