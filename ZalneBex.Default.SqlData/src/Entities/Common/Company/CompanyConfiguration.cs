/*
 * Declares an entity configuration for the company entity whose constructor adds no mapping rules
 * of its own.
 */
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using ZalneBex.Default.Entities.Common.Company;

namespace ZalneBex.Default.SqlData.Entities.Common.Company;

internal sealed class CompanyConfiguration : EntityTypeConfiguration<CompanyEntity>
{
    public CompanyConfiguration()
    {

    }
}
