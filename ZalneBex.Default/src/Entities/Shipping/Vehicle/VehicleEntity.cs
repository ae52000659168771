/*
 * Holds one vehicle as a mutable entity: owning company id, name, optional class, two registration
 * strings, optional resource id and vehicle type. It also carries nullable creation and
 * modification stamps and navigation references to the company, class and users. Every property
 * reads and writes its backing field directly, so no setter validates input, and setting an id
 * such as VehicleClassId does not change the matching navigation object.
 */
using ZalneBex.Core;
using ZalneBex.Default.Entities.Common.Company;
using ZalneBex.Default.Entities.Common.User;
using ZalneBex.Default.Entities.Shipping.VehicleClass;
using ZalneBex.Default.Enums;
using ZalneBex.Default.Notifications;
using System.Diagnostics;

namespace ZalneBex.Default.Entities.Shipping.Vehicle;

/// <summary>
/// Id is not declared in this class, so the debugger view takes it from the base type along with
/// Name.
/// </summary>
[DebuggerDisplay("ID = {Id}, Name = {Name}")]
public sealed class VehicleEntity : BaseIdEntity, IModificationNullableUserEntity, IEntity, IModificationNullableDateEntity, ICreationNullableUserEntity, ICreationNullableDateEntity
{
   #region Attributes
   /// <summary>
   /// With no initialiser this is 0 on a new vehicle, unlike OrderEntity, which starts its company
   /// id at -1.
   /// </summary>
   private int companyId;
   public int CompanyId
   {
      get => companyId;
      set => companyId = value;
   }

   private string name = string.Empty;
   public string Name
   {
      get => name;
      set => name = value;
   }
   /// <summary>
   /// Null means no class is linked, and the VehicleClass navigation below is nullable to match.
   /// </summary>
   private int? vehicleClassId = null;
   public int? VehicleClassId
   {
      get => vehicleClassId;
      set => vehicleClassId = value;
   }

   /// <summary>
   /// Both registration strings start as null rather than empty like Name, so callers must check
   /// for null before using string methods on them.
   /// </summary>
   private string immatriculation = null;
   public string Immatriculation
   {
      get => immatriculation;
      set => immatriculation = value;
   }

   private string immatriculation2 = null;
   public string Immatriculation2
   {
      get => immatriculation2;
      set => immatriculation2 = value;
   }

   private int? resourceId = null;
   public int? ResourceId
   {
      get => resourceId;
      set => resourceId = value;
   }

   /// <summary>
   /// A new vehicle is a Tractor unless the type is assigned.
   /// </summary>
   private VehicleTypeEntity type = VehicleTypeEntity.Tractor;
   public VehicleTypeEntity Type
   {
      get => type;
      set => type = value;
   }
   #endregion

   #region ICreationDateEntity
   /// <summary>
   /// Both stamps take the local DateTime.Now when the object is constructed, so an object built
   /// well before it is saved keeps that earlier time unless reassigned; they are null only if set
   /// to null.
   /// </summary>
   private DateTime? creationDate = DateTime.Now;
   public DateTime? CreationDate
   {
      get => creationDate;
      set => creationDate = value;
   }
   #endregion

   #region IModificationDateEntity
   private DateTime? modificationDate = DateTime.Now;
   public DateTime? ModificationDate
   {
      get => modificationDate;
      set => modificationDate = value;
   }
   #endregion

   #region ICreationUserEntity
   /// <summary>
   /// The user ids start at -1 rather than null, so "not set" and "explicitly null" are different
   /// values.
   /// </summary>
   private int? creationUserId = -1;
   public int? CreationUserId
   {
      get => creationUserId;
      set => creationUserId = value;
   }
   #endregion

   #region IModificationUserEntity
   private int? modificationUserId = -1;
   public int? ModificationUserId
   {
      get => modificationUserId;
      set => modificationUserId = value;
   }
   #endregion

   // Navigation
   private CompanyEntity company;
   /// <summary>
   /// The navigation fields have no initialisers, so they stay null until something assigns them.
   /// </summary>
   public CompanyEntity Company
   {
      get => company;
      set => company = value;
   }
   private VehicleClassEntity? vehicleClass;
   public VehicleClassEntity? VehicleClass
   {
      get => vehicleClass;
      set => vehicleClass = value;
   }
   private UserEntity creationUser;
   public UserEntity CreationUser
   {
      get => creationUser;
      set => creationUser = value;
   }
   private UserEntity modificationUser;
   public UserEntity ModificationUser
   {
      get => modificationUser;
      set => modificationUser = value;
   }
}
