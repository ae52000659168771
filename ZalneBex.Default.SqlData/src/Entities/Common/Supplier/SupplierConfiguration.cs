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

	// The supplier's contacts are the contact rows that name it (ContactEntity.SupplierId).
	protected override void OnConfigure(Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder<SupplierEntity> builder)
	{
		builder.HasMany(s => s.Contacts).WithOne().HasForeignKey(c => c.SupplierId);
	}
}
