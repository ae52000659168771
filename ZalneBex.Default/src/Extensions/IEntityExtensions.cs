/*
 * Fills the creation or modification date and user fields on any IEntity. It checks at run time
 * which interfaces the entity implements and sends the value to the matching Set extension.
 * SetCreationInfos and SetModificationInfo each write the date first and then the user Id.
 */
using ZalneBex.Core;
using ZalneBex.Default.Entities.Common.User;
using ZalneBex.Default.Notifications;

namespace ZalneBex.Default.Extensions;

public static class IEntityExtensions
{
    private static void SetCreationDate(this IEntity entity, DateTime dateTime)
    {
        // The nullable interface is tested first, so an entity that implements both forms gets
        // only the nullable Set. An entity that implements neither is left unchanged.
        if (entity is ICreationNullableDateEntity entityIdiadNullable)
            entityIdiadNullable.Set(dateTime);
        else if (entity is ICreationDateEntity entityIdiad)
            entityIdiad.Set(dateTime);
    }

    private static void SetModificationDate(this IEntity entity, DateTime dateTime)
    {
        if (entity is IModificationNullableDateEntity entityIdiadNullable)
            entityIdiadNullable.Set(dateTime);
        else if (entity is IModificationDateEntity entityIdiad)
            entityIdiad.Set(dateTime);
    }

    private static void SetCreationUserId(this IEntity entity, UserEntity user)
    {
        if (entity is ICreationNullableUserEntity entityCreationUser)
            entityCreationUser.Set(user);
        else if (entity is ICreationUserEntity entityICreationUser)
            entityICreationUser.Set(user);
    }

    private static void SetModificationUserId(this IEntity entity, UserEntity user)
    {
        if (entity is IModificationNullableUserEntity entityCreationUser)
            entityCreationUser.Set(user);
        else if (entity is IModificationUserEntity entityICreationUser)
            entityICreationUser.Set(user);
    }

    public static void SetCreationInfos(this IEntity entity, DateTime dateTime, UserEntity user)
    {
        entity.SetCreationDate(dateTime);
        // This runs after the date is written. A null user on an entity with either creation user
        // form throws, but the creation date has already changed.
        entity.SetCreationUserId(user);
    }

    public static void SetModificationInfo(this IEntity entity, DateTime dateTime, UserEntity user)
    {
        entity.SetModificationDate(dateTime);
        // A null user is skipped for a nullable modification user field. The non-nullable form
        // throws after the date is already written.
        entity.SetModificationUserId(user);
    }
}
