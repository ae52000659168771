using ZalneBex.Core;
using ZalneBex.Default.Entities.Common.ModuleFunction;
using ZalneBex.Default.Entities.Common.User;
using ZalneBex.Default.Entities.Common.UserGroup;
using ZalneBex.Default.Notifications;
using System;
using System.Diagnostics;

namespace ZalneBex.Default.Entities.Common.UserGroupFunction;

/// <summary>
/// One row per group and module function pair, since both keys form the primary key. Every right
/// defaults to false, so a new row grants nothing until a flag is set. The tracking fields default
/// to null rather than -1 as in the other entities.
/// </summary>
[DebuggerDisplay("""UserGroupId = {UserGroupId}, ModuleFunctionId = {ModuleFunctionId} [c={Creation},m={Modification},d={Deletion}]""")]
public sealed class UserGroupFunctionEntity : BaseEntity, ICreationNullableDateEntity, ICreationNullableUserEntity, IModificationNullableUserEntity, IModificationNullableDateEntity
{
    // Clé primaire et clé étrangère.
    public int UserGroupId { get; set; } = -1;

    // Clé primaire et clé étrangère.
    public int ModuleFunctionId { get; set; } = -1;
    
    // Création possible.
    public bool Creation { get; set; } = false;

    // Modification possible.
    public bool Modification { get; set; } = false;
    
    // Suppression possible.
    public bool Deletion { get; set; } = false;
    
    // Propriété standard de tracking appartenant à l'interface ICreationNullableDateEntity.
    public DateTime? CreationDate { get; set; } = null;
        
    // Propriété standard de tracking appartenant à l'interface IModificationNullableDateEntity.
    public DateTime? ModificationDate { get; set; } = null;

    // Propriété standard de tracking appartenant à l'interface ICreationNullableUserEntity.
    public int? CreationUserId { get; set; } = null;

    // Propriété standard de tracking appartenant à l'interface IModificationNullableUserEntity.
    public int? ModificationUserId { get; set; } = null;
    
    // Propriété de navigation vers ModuleFunctionEntity.
    public ModuleFunctionEntity? ModuleFunction { get; set; }
    
    // Propriété de navigation vers UserGroupEntity.
    public UserGroupEntity? UserGroup { get; set; }
    
    // Propriété de navigation vers UserEntity.
    public UserEntity? CreationUser { get; set; }

    // Propriété de navigation vers UserEntity.
    public UserEntity? ModificationUser { get; set; }
}
