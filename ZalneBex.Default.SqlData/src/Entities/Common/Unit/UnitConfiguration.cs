/*
 * Maps the unit entity to the Common.Unit table, keyed by Id and naming its key and TimeStamp
 * columns.
 */
using Microsoft.EntityFrameworkCore;
using ZalneBex.Core;
using ZalneBex.Default.Entities.Common.Unit;

namespace ZalneBex.Default.SqlData.Entities.Common.Unit;

internal sealed class UnitConfiguration : EntityTypeConfiguration<UnitEntity> {
    public UnitConfiguration() {

        ConfigureEntity(e => {
            e.ToTable("Unit", "Common");
            e.HasKey(k => k.Id);
            // Without this mapping, EF Core would look for a column named Id.
            e.Property(p => p.Id).HasColumnName("UnitId");
            e.Property(p => p.TimeStamp).HasColumnName("TimeStamp");


        });
    }
}
