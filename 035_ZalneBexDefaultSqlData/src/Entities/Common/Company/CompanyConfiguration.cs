using Microsoft.EntityFrameworkCore.Metadata.Builders;
using ZalneBex.Default.Entities.Common.Company;
using ZalneBex.Default.Entities.Common.Department;
using ZalneBex.Default.Entities.Common.Permission;

namespace ZalneBex.Default.SqlData.Entities.Common.Company;

internal sealed class CompanyConfiguration : EntityTypeConfiguration<CompanyEntity>
{
    /// <summary>
    /// Sets nothing, so this class adds no mapping rules for CompanyEntity.
    /// </summary>
    public CompanyConfiguration()
    {

    }
}
