/*
 * Declares no members, so any mapping for LocationEntity comes from the base
 * EntityTypeConfiguration.
 */
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using ZalneBex.Default.Entities.Common.Location;
using ZalneBex.Core.SqlData;
using ZalneBex.Default.SqlData.Entities.Common.Company;

namespace ZalneBex.Default.SqlData.Entities.Common.Location
{
    internal sealed class LocationConfiguration : EntityTypeConfiguration<LocationEntity>
    {

    }
}
