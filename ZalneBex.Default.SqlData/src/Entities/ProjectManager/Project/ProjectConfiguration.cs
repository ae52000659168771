/*
 * Sets up the database mapping for ProjectEntity in its constructor: a table comment with the
 * auditable configuration applied, length limits on Name and Information, and automatic loading of
 * Owner.
 */
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using ObvaTec.SqlData;
using ObvaTec.SqlData.BaseEntities;
using ObvaTec.SqlData.Configurations;
using ObvaTec.SqlData.Extensions;
using ZalneBex.Default.Entities.ProjectManager.Project;

namespace ZalneBex.Default.SqlData.Entities.ProjectManager.Project;

internal sealed class ProjectConfiguration : EntityTypeConfiguration<ProjectEntity>
{
	public ProjectConfiguration()
	{
		ToTable(t => t.HasComment("Tabla de Proyectos"), toTable: t =>
		{
			t.Configure<AuditableEntityTypeConfiguration>();
		});

		Property(x => x.Name)
			.HasMaxLength(256)
			.HasComment("Nombre del proyecto")
			.IsRequired();

		Property(x => x.Information)
			.HasMaxLength(1024)
			.HasComment("Información del proyecto");

		#region Navigations Property

		// AutoInclude makes project queries load Owner as well, unless a query calls
		// IgnoreAutoIncludes.
		Navigation(x => x.Owner)
				 .AutoInclude();
		#endregion
	}
}
