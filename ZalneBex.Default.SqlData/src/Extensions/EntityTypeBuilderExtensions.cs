/*
 * Maps an entity's creation or modification date property to a given column name, picking the
 * mapping by which date interface the entity type implements. The nullable interface is checked
 * first, so a type implementing both gets the optional DateTime? mapping; the non-nullable
 * interface maps DateTime as required. If the type implements neither interface, nothing is
 * configured.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using ZalneBex.Core;
using ZalneBex.Default.Notifications;

namespace ZalneBex.Default.SqlData.Extensions;

internal static class EntityTypeBuilderExtensions
{
        public static void SetCreationDate<TEntity>(this EntityTypeBuilder<TEntity> builder, string fieldName) where TEntity : class, IEntity
    {
        // Properties are addressed by CLR type and name rather than a lambda, because TEntity is
        // only constrained to IEntity here.
        if (typeof(ICreationNullableDateEntity).IsAssignableFrom(typeof(TEntity)))
        {
            builder.Property(typeof(DateTime?), nameof(ICreationNullableDateEntity.CreationDate)).HasColumnName(fieldName);
        }
        else if (typeof(ICreationDateEntity).IsAssignableFrom(typeof(TEntity)))
        {
            builder.Property(typeof(DateTime), nameof(ICreationDateEntity.CreationDate)).HasColumnName(fieldName).IsRequired();
        }
    }

    public static void SetModificationDate<TEntity>(this EntityTypeBuilder<TEntity> builder, string fieldName) where TEntity : class, IEntity
    {
        if (typeof(IModificationNullableDateEntity).IsAssignableFrom(typeof(TEntity)))
        {
            builder.Property(typeof(DateTime?), nameof(IModificationNullableDateEntity.ModificationDate)).HasColumnName(fieldName);
        }
        else if (typeof(IModificationDateEntity).IsAssignableFrom(typeof(TEntity)))
        {
            builder.Property(typeof(DateTime), nameof(IModificationDateEntity.ModificationDate)).HasColumnName(fieldName).IsRequired();
        }
    }
}
