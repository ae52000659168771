using ZalneBex.Default.Entities.Common.Supplier;

namespace ZalneBex.Default.SqlData.Entities.Common.Supplier;

/// <summary>
/// Empty constructor adds no supplier mapping; sealed prevents further specialisation.
/// </summary>
internal sealed class SupplierConfiguration : EntityTypeConfiguration<SupplierEntity>
{
	public SupplierConfiguration()
	{
	}
}
