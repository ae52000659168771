using System.Text.Json;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using ZalneBex.Core.SqlData;
using ZalneBex.Default.Entities.Common.TreatmentTooling;

namespace ZalneBex.Default.SqlData.Entities.Common.TreatmentTooling
{
	/// <summary>
	/// Registers the treatment tooling entity with default base configuration only; all mapping is
	/// inherited from EntityTypeConfiguration.
	/// </summary>
	internal class TreatmentToolingConfiguration(): EntityTypeConfiguration<TreatmentToolingEntity>()
	{
	}
}
