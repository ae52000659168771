using ZalneBex.Core;
using ZalneBex.Default.Entities.Common.Product;
using ZalneBex.Default.Entities.Common.User;
using ZalneBex.Default.Enums;
using ZalneBex.Default.Notifications;
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace ZalneBex.Default.Entities.Common.Unit;

/// <summary>
/// A value converts to the base unit of its category by multiplying by Coefficient. For example,
/// with the metre as base, a centimetre would hold 0.01, so 250 cm gives 2.5 m. The IsBaseUnit
/// rules, one per category with a coefficient of 1.0, are not enforced in this class and must be
/// upheld wherever units are saved. Category defaults to Unknown, so a unit that is never assigned
/// a category has no base to convert against.
/// </summary>
[DebuggerDisplay("""ID = {Id}, Name = {Name}""")]
public sealed class UnitEntity : BaseIdEntity, ICreationDateEntity, IModificationDateEntity, ICreationNullableUserEntity, IModificationNullableUserEntity
{
    // Le code de l'unité de mesure, seulement utile pour la gestion interne.
    public string Code { get; set; } = string.Empty;

    // Le nom de l'unité de mesure, par exemple : "Mètre", "Mètre carré", "Millilitre", "Kilogramme", "Unité", etc.
    public string Name { get; set; } = string.Empty;

    // Le symbole de l'unité de mesure, par exemple : "m", "m²", "ml", "kg", "u", "l", etc.
    public string Symbol { get; set; } = string.Empty;

    // La catégorie de l'unité de mesure, par exemple : "Longueur", "Volume", "Poids", "Quantité", "Surface", etc.
    public UnitCategoryEntity Category { get; set; } = UnitCategoryEntity.Unknown;

    // Représente l'étalon pour sa catégorie : une seule par catégorie (ex. : mètre pour LENGTH, kilogramme pour WEIGHT, etc.).
    // Règles d’invariance :
    // 1. Il doit y avoir une seule unité de référence par catégorie.
    // 2. Son coefficient de conversion doit être 1.0.
    // 3. Son nom et son symbole ne peuvent pas être modifiés.
    // 4. Elle ne peut pas être supprimée définitivement.
    public bool IsBaseUnit { get; set; } = false;

    // Les unités de mesure peuvent être utilisés de deux systèmes différents : soit système "SI" (ou "Métrique"), soit système "Impérial".
    // L'unité de mesure de référence pour chaque catégorie est toujours une unité de mesure métrique.
    public bool IsMetricUnitSystem { get; set; } = true;

    // Le coefficient de conversion de l'unité de mesure par rapport à l'unité de référence de la catégorie.
    public double Coefficient { get; set; } = 1.0D;

    // L'unité de mesure est-elle une unité système (ni modifiable, ni supprimable), pour un usage purement interne ?
    public bool IsSystemUnit { get; set; } = false;

    // L'unité de mesure est-elle actuellement active ?
    public bool IsActive { get; set; } = true;
    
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
    public ICollection<ProductEntity> Products { get; set; } = new List<ProductEntity>();
}   // End of class.
