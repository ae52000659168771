using JetBrains.Annotations;
using System.Diagnostics.CodeAnalysis;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using ZalneBex.Default.Entities.Common.Storage;

namespace ZalneBex.Default.SqlData.Entities.Common.Storage;

/// <summary>
/// Storage mapping comes from the base class and the conventions, with the storage's locations tied by their StorageId.
/// </summary>
[ExcludeFromCodeCoverage]
[UsedImplicitly]
internal sealed class StorageConfiguration : EntityTypeConfiguration<StorageEntity>
{
    public StorageConfiguration()
    {
    }

    /// <summary>
    /// A storage's locations are the locations whose StorageId (the Location table's STR_ID) names it.
    /// </summary>
    protected override void OnConfigure(Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder<StorageEntity> builder)
    {
        builder.HasMany(e => e.Locations).WithOne().HasForeignKey(e => e.StorageId);
    }
}
