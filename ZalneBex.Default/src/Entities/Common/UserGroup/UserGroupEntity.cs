using ZalneBex.Core;
using ZalneBex.Default.Entities.Common.Company;
using ZalneBex.Default.Entities.Common.GroupForUser;
using ZalneBex.Default.Entities.Common.User;
using ZalneBex.Default.Entities.Common.UserGroupFunction;
using ZalneBex.Default.Notifications;
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace ZalneBex.Default.Entities.Common.UserGroup;

/// <summary>
/// Groups are company-scoped through a nullable CompanyId, so a null value is allowed, while -1 is
/// only the default before a real key is assigned. Administrator and MaxAmount are independent
/// fields, and nothing in this type links one to the other.
/// </summary>
[DebuggerDisplay("""ID = {Id}, Name = {Name}""")]
public sealed class UserGroupEntity : BaseIdEntity, IModificationNullableUserEntity, IModificationDateEntity, ICreationNullableUserEntity, ICreationDateEntity
{
    // Clé étrangère vers CompanyEntity.
    public int? CompanyId { get; set; } = -1;
    
    // Le nom du groupe d'utilisateurs.
    public string Name { get; set; } = string.Empty;

    // Le groupe d'utilisateurs a-t-il les droit "Administrateur" ?
    public bool Administrator { get; set; } = false;
    
    /// <summary>
    /// Unlike CompanyId, this key is not nullable and has no navigation property here. The
    /// per-function Creation, Modification and Deletion rights live in UserGroupFunctions, keyed by
    /// UserGroupId and ModuleFunctionId.
    /// </summary>
    public int ModuleFunctionId { get; set; } = -1;
    
    // Le montant maximum qu'un utilisateur de ce groupe est autorisé à valider dans un document.
    // Concernant un achat, il s'agit du montant HT.
    // Concernant une vente, il s'agit du montant total TTC.
    public double MaxAmount { get; set; } = 0.0D;
    
    // Propriété standard de tracking appartenant à l'interface ICreationDateEntity.
    public DateTime CreationDate { get; set; } = DateTime.Now;
    
    // Propriété standard de tracking appartenant à l'interface ICreationNullableUserEntity.
    public int? CreationUserId { get; set; } = -1;
    
    // Propriété standard de tracking appartenant à l'interface IModificationDateEntity.
    public DateTime ModificationDate { get; set; } = DateTime.Now ;
    
    // Propriété standard de tracking appartenant à l'interface IModificationNullableUserEntity.
    public int? ModificationUserId { get; set; } = -1;
    
    // Propriété de navigation vers CompanyEntity.
    public CompanyEntity? Company { get; set; }
    
    // Propriété de navigation vers UserEntity.
    public UserEntity? CreationUser { get; set; }
    
    // Propriété de navigation vers UserEntity.
    public UserEntity? ModificationUser { get; set; }
    
    // Propriété de navigation.
    public ICollection<UserGroupFunctionEntity> UserGroupFunctions { get; set; } = new List<UserGroupFunctionEntity>();
    
    // Propriété de navigation.
    public ICollection<GroupForUserEntity> GroupForUsers { get; set; } = new List<GroupForUserEntity>();
}
