/*
 * Maps the phase entity to a table in the Meridian schema keyed by PhaseId, with PhaseName limited
 * to 128 varchar characters and Filter given no column.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using ZalneBex.Core.SqlData.Entities;
using ZalneBex.Default.Entities.ProjectManager.Phase;
using ZalneBex.Default.Entities.ProjectManager.PhaseStep;

namespace ZalneBex.Default.SqlData.Entities.ProjectManager.Phase;

internal sealed class PhaseConfiguration : EntityTypeConfiguration<PhaseEntity>
{
    public PhaseConfiguration()
    {
        this.ToTable("ProjectManagerPhase", "Meridian");
        this.HasKey(entry => entry.PhaseId);

        this.Ignore(entry => entry.Filter);

        this.Property(entry => entry.PhaseName).HasColumnType("varchar").HasMaxLength(128);

        // Each step points back to its phase through PhaseId; Restrict refuses deleting a phase
        // whose steps still reference it instead of cascading, so those steps must be removed or
        // reassigned first.
        this.HasMany<PhaseStepEntity>()
            .WithOne(phaseStep => phaseStep.Phase)
            .HasForeignKey(phaseStep => phaseStep.PhaseId)
            .OnDelete(DeleteBehavior.Restrict);
    }
}
