using ZalneBex.Core;
using ZalneBex.Default.Entities.Common.Product;
using ZalneBex.Default.Entities.Common.TreatmentTooling;
using ZalneBex.Default.Entities.Common.User;
using ZalneBex.Default.Entities.Stock.StockArticle;
using ZalneBex.Default.Enums;
using ZalneBex.Default.Notifications;
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace ZalneBex.Default.Entities.Common.Treatment;

/// <summary>
/// Description has no initializer, so it starts null while Name starts empty, and the debugger
/// display may show it blank. Scope defaults to UsableInProduction.
/// </summary>
[DebuggerDisplay("ID = {Id}, Name = {Name}, Description = {Description}")]
public sealed class TreatmentEntity : BaseIdEntity, ICreationDateEntity, IModificationDateEntity, ICreationNullableUserEntity, IModificationNullableUserEntity
{
    // Le nom du traitement.
    public string Name { get; set; } = string.Empty;

    // La description du traitement.
    public string Description { get; set; }

    // Le périmètre où ce traitement peut être utilisé.
    public TreatmentScopeEntity Scope { get; set; } = TreatmentScopeEntity.UsableInProduction;

    /// <summary>
    /// With no initializer, this starts at the enum's zero value, which may not be a meaningful
    /// tooling part type.
    /// </summary>
    public ToolingPartTypeEntity ToolingPartType { get; set; }

    /// <summary>
    /// As with the part type, this starts at the enum's zero value when never assigned.
    /// </summary>
    public ToolingStatusEntity ToolingStatus { get; set; }

    // Propriété standard de tracking appartenant à l'interface ICreationDateEntity.
    public DateTime CreationDate { get; set; } = DateTime.Now;

    // Propriété standard de tracking appartenant à l'interface IModificationDateEntity.
    public DateTime ModificationDate { get; set; } = DateTime.Now;

    // Propriété standard de tracking appartenant à l'interface ICreationNullableUserEntity.
    public int? CreationUserId { get; set; } = -1;

    // Propriété standard de tracking appartenant à l'interface IModificationNullableUserEntity.
    public int? ModificationUserId { get; set; } = -1;

    // Propriété de navigation vers UserEntity.
    public UserEntity? CreationUser { get; set; }

    // Propriété de navigation vers UserEntity.
    public UserEntity? ModificationUser { get; set; }

    // Propriété de navigation.
    public ICollection<TreatmentToolingEntity> TreatmentToolings { get; set; } = new List<TreatmentToolingEntity>();

    // Propriété de navigation.
    public ICollection<StockArticleEntity> StockArticles { get; set; }

    // Propriété de navigation.
    public ICollection<ProductEntity> Products { get; set; }
}   // End of class.
