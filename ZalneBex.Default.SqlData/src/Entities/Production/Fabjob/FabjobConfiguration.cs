/*
 * Declares the configuration for FabjobEntity; its empty constructor adds no mapping rules, so
 * only what the base class sets up applies.
 */
#nullable disable
using Microsoft.EntityFrameworkCore;
using ZalneBex.Default.Entities.ProjectManager.Drawing;
using ZalneBex.Default.Entities.Production.Fabjob;

namespace ZalneBex.Default.SqlData.Entities.Production.Fabjob
{
    sealed class FabjobConfiguration : EntityTypeConfiguration<FabjobEntity>
    {
        public FabjobConfiguration()
        {
        }
    }
}
