/*
 * Holds one stock order: company and project ids, order number, status and an optional delivery
 * date, plus creation and modification stamps and user references. Unlike VehicleEntity, its dates
 * are non-nullable DateTime, while the creation and modification user ids stay nullable.
 * Properties only pass values through to fields, so nothing checks the ids or keeps CreationUserId
 * in step with CreationUser.
 */
using ZalneBex.Core;
using ZalneBex.Default.Entities.Common.User;
using ZalneBex.Default.Enums;
using ZalneBex.Default.Notifications;
using System.Diagnostics;

namespace ZalneBex.Default.Entities.Stock.Order;

[DebuggerDisplay("ID = {Id}, Number = {Number}")]
public sealed class OrderEntity : BaseIdEntity, IModificationNullableUserEntity, IEntity, IModificationDateEntity, ICreationNullableUserEntity, ICreationDateEntity
{
   #region Attributes
   /// <summary>
   /// Both ids start at -1. ProjectId is nullable, so -1 and null are two distinct unset states.
   /// </summary>
   private int companyId = -1;
   public int CompanyId
   {
      get => companyId;
      set => companyId = value;
   }
   private int? projectId = -1;
   public int? ProjectId
   {
      get => projectId;
      set => projectId = value;
   }
   private string number = string.Empty;
   public string Number
   {
      get => number;
      set => number = value;
   }
   /// <summary>
   /// No initialiser, so a new order holds the default value of this type until a status is
   /// assigned.
   /// </summary>
   private OrderStatusEntity status;
   public OrderStatusEntity Status
   {
      get => status;
      set => status = value;
   }
   /// <summary>
   /// Null means no delivery date has been set.
   /// </summary>
   private DateTime? deliveryDate = null;
   public DateTime? DeliveryDate
   {
      get => deliveryDate;
      set => deliveryDate = value;
   }
   #endregion

   #region ICreationDate
   /// <summary>
   /// Taken from the local DateTime.Now at construction and never null, so a new order always
   /// carries a date even if it is not set explicitly.
   /// </summary>
   private DateTime creationDate = DateTime.Now;
   public DateTime CreationDate
   {
      get => creationDate;
      set => creationDate = value;
   }
   #endregion

   #region IModificationDateEntity
   private DateTime modificationDate = DateTime.Now;
   public DateTime ModificationDate
   {
      get => modificationDate;
      set => modificationDate = value;
   }
   #endregion

   #region ICreationUserEntity
   /// <summary>
   /// Defaults to -1, not null, for both user ids.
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

   #region ICreationUserEntity
   private UserEntity creationUser;
   /// <summary>
   /// Unset navigation references remain null.
   /// </summary>
   public UserEntity CreationUser
   {
      get => creationUser;
      set => creationUser = value;
   }
   #endregion

   #region IModificationUserEntity
   private UserEntity modificationUser;
   public UserEntity ModificationUser
   {
      get => modificationUser;
      set => modificationUser = value;
   }
   #endregion
}
