using JetBrains.Annotations;
using System.Diagnostics.CodeAnalysis;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using ZalneBex.Default.Entities.Common.Storage;

namespace ZalneBex.Default.SqlData.Entities.Common.Storage;

/// <summary>
/// Nothing is configured yet. Storage mapping comes from the base class and the conventions alone.
/// </summary>
[ExcludeFromCodeCoverage]
[UsedImplicitly]
internal sealed class StorageConfiguration : EntityTypeConfiguration<StorageEntity>
{
    public StorageConfiguration()
    {
    }
}
