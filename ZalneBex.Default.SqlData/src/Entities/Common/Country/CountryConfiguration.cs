/*
 * Maps the country entity with no settings of its own, leaving every mapping choice to
 * EntityTypeConfiguration.
 */
using Microsoft.EntityFrameworkCore;
using ZalneBex.Core.SqlData;
using ZalneBex.Default.Entities.Common.Country;

namespace ZalneBex.Default.SqlData.Entities.Common.Country;

internal sealed class CountryConfiguration : EntityTypeConfiguration<CountryEntity> {
    public CountryConfiguration() {
    }
}
