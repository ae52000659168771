/*
 * Stores minimum and maximum threshold values, along with length and width, for one stock article
 * within a company, optionally narrowed to a storage and a location. Every property passes
 * straight through to its backing field, so nothing here validates input: Minimum may exceed
 * Maximum, and negative or NaN values are kept as given. Ids and their navigation objects
 * (Company, StockArticle, Storage, Location and the two users) are set independently, and nothing
 * keeps them in agreement. Creation and modification stamps start at the local time of
 * construction.
 */
using ZalneBex.Core;
using ZalneBex.Default.Entities.Common.Company;
using ZalneBex.Default.Entities.Common.Location;
using ZalneBex.Default.Entities.Common.Storage;
using ZalneBex.Default.Entities.Common.User;
using ZalneBex.Default.Entities.Stock.StockArticle;
using ZalneBex.Default.Notifications;
using System;
using System.Diagnostics;

namespace ZalneBex.Default.Entities.Stock.StorageThreshold;

[DebuggerDisplay("ID = {Id}, CompanyId = {CompanyId}, StorageId = {StorageId}, LocationId = {LocationId}, " +
    "Length = {Length}, Width = {Width}, Minimum = {Minimum}, Maximum = {Maximum}")]
public sealed class StorageThresholdEntity : BaseIdEntity, ICreationDateEntity, ICreationNullableUserEntity, IModificationDateEntity, IModificationNullableUserEntity {
    /// <summary>
    /// Both required ids start at -1 rather than 0, so an entity whose CompanyId or StockArticleId
    /// was never assigned still carries -1.
    /// </summary>
    private int companyId = -1;
    private int stockArticleId = -1;
    /// <summary>
    /// Storage and location are optional and, unlike the two ids above, start as null.
    /// </summary>
    private int? storageId;
    private int? locationId;
    private double length;
    private double width;
    /// <summary>
    /// These are nullable yet start at 0 rather than null, so a new entity reports a range of 0 to
    /// 0 until assigned.
    /// </summary>
    private double? minimum = 0;
    private double? maximum = 0;

    /// <summary>
    /// DateTime.Now is local time, read once when the object is built; no setter here refreshes
    /// ModificationDate when other properties change.
    /// </summary>
    private DateTime creationDate = DateTime.Now;
    /// <summary>
    /// The user ids are nullable but start at -1, so they are null only after a caller assigns
    /// null.
    /// </summary>
    private int? creationUserId = -1;

    private DateTime modificationDate = DateTime.Now;
    private int? modificationUserId = -1;

    /// <summary>
    /// Navigation objects start null; setting Company leaves CompanyId unchanged, and setting
    /// CompanyId leaves Company unchanged, and likewise for the other pairs.
    /// </summary>
    private UserEntity? creationUser;
    private UserEntity? modificationUser;
    private CompanyEntity? company;
    private StockArticleEntity? stockArticle;
    private StorageEntity? storage;
    private LocationEntity? location;

    #region Default properties

    public int CompanyId {
        get => this.companyId;
        set => this.companyId = value;
    }

    public int StockArticleId {
        get => this.stockArticleId;
        set => this.stockArticleId = value;
    }

    public int? StorageId {
        get => this.storageId;
        set => this.storageId = value;
    }

    public int? LocationId {
        get => this.locationId;
        set => this.locationId = value;
    }

    public double Length {
        get => this.length;
        set => this.length = value;
    }

    public double Width {
        get => this.width;
        set => this.width = value;
    }

    public double? Minimum {
        get => this.minimum;
        set => this.minimum = value;
    }

    public double? Maximum {
        get => this.maximum;
        set => this.maximum = value;
    }

    // ----- Notification fields -----
    public DateTime CreationDate {
        get => this.creationDate;
        set => this.creationDate = value;
    }

    public DateTime ModificationDate {
        get => this.modificationDate;
        set => this.modificationDate = value;
    }

    public int? CreationUserId {
        get => this.creationUserId;
        set => this.creationUserId = value;
    }

    public int? ModificationUserId {
        get => this.modificationUserId;
        set => this.modificationUserId = value;
    }

    public UserEntity? CreationUser {
        get => this.creationUser;
        set => this.creationUser = value;
    }

    public UserEntity? ModificationUser {
        get => this.modificationUser;
        set => this.modificationUser = value;
    }

    public CompanyEntity? Company {
        get => this.company;
        set => this.company = value;
    }

    public StockArticleEntity? StockArticle {
        get => this.stockArticle;
        set => this.stockArticle = value;
    }

    public StorageEntity? Storage {
        get => this.storage;
        set => this.storage = value;
    }

    public LocationEntity? Location {
        get => this.location;
        set => this.location = value;
    }

    #endregion
}
