using System.Text.Json;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using ZalneBex.Core.SqlData;
using ZalneBex.Default.Entities.Common.TreatmentTooling;

namespace ZalneBex.Default.SqlData.Entities.Common.TreatmentTooling
{
	/// <summary>
	/// Registers the treatment tooling entity with the base configuration; a row is the link of one treatment and one
	/// tooling, keyed by the two ids, and belongs to its treatment's TreatmentToolings.
	/// </summary>
	internal class TreatmentToolingConfiguration(): EntityTypeConfiguration<TreatmentToolingEntity>()
	{
		protected override void OnConfigure(EntityTypeBuilder<TreatmentToolingEntity> builder)
		{
			builder.HasKey(e => new { e.TreatmentId, e.ToolingId });
			builder.HasOne(e => e.Treatment).WithMany(t => t.TreatmentToolings).HasForeignKey(e => e.TreatmentId);
			builder.HasOne(e => e.Tooling).WithMany().HasForeignKey(e => e.ToolingId);
		}
	}
}
