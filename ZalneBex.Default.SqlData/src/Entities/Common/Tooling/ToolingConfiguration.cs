/*
 * Adds no tooling-specific mapping, so the tooling entity gets only what the base configuration
 * sets.
 */
using ZalneBex.Default.Entities.Common.Tooling;

namespace ZalneBex.Default.SqlData.Entities.Common.Tooling;

internal class ToolingConfiguration : EntityTypeConfiguration<ToolingEntity>
{
	public ToolingConfiguration()
	{
	}
}
