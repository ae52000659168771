using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using ZalneBex.Default.Entities.Common.MaterialCode;

namespace ZalneBex.Default.SqlData.Entities.Common.MaterialCode;
/// <summary>
/// Adds no overrides, so MaterialCodeEntity keeps whatever mapping the base EntityTypeConfiguration
/// applies.
/// </summary>
internal partial class MaterialCodeConfiguration : EntityTypeConfiguration<MaterialCodeEntity>
{
}
