/*
 * Maps ParameterEntity onto a relational table for Entity Framework Core: a composite primary key,
 * snake_case column names, length limits, value converters from the extension namespaces for
 * boolean and enum-typed properties, and a foreign key to ModuleEntity. The table itself keeps the
 * entity's type name rather than a snake_case name.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using ZalneBex.Core.SqlData.Extensions;
using ZalneBex.Default.Entities.Common.Module;
using ZalneBex.Default.Entities.Common.Parameter;
using ZalneBex.Default.SqlData.Extensions;

namespace ZalneBex.Default.SqlData.Entities.Common.Parameter;

internal sealed class ParameterConfiguration : EntityTypeConfiguration<ParameterEntity>
{
    protected override void OnConfigure(EntityTypeBuilder<ParameterEntity> builder)
    {
        builder.ToTable(nameof(ParameterEntity));
        
        // The key is the pair of CompanyId and Name, so one name may be reused across companies,
        // but a second row with the same company and name is rejected by the "pk" constraint.
        builder.HasKey(e => new { e.CompanyId, e.Name}).HasName("pk");

        builder.Property(e => e.CompanyId).HasColumnName("company_id").IsRequired();
        // Name allows 31 characters; ParentParameterName below uses the same limit so it can hold
        // any key name.
        builder.Property(e => e.Name).HasColumnName("name").HasMaxLength(31).IsRequired();
        builder.Property(e => e.Category).HasColumnName("category").HasMaxLength(31);
        builder.Property(e => e.DisplayOrder).HasColumnName("display_order");
        builder.Property(e => e.Description).HasColumnName("description").HasMaxLength(100);
        builder.Property(e => e.Comment).HasColumnName("comment").HasMaxLength(250);
        // Visible and ReloadRight are both booleans but go through different converters, so their
        // columns need not share a storage type.
        builder.Property(e => e.Visible).HasColumnName("visible").SetBoolAsIntConverter();
        builder.Property(e => e.Type).HasColumnName("type").SetParameterTypeAsCharConverter();
        builder.Property(e => e.NumericValue).HasColumnName("numeric_value");
        builder.Property(e => e.DateValue).HasColumnName("date_value");
        builder.Property(e => e.TextValue).HasColumnName("text_value").HasMaxLength(250);
        builder.Property(e => e.XmlValue).HasColumnName("xml_value");
        builder.Property(e => e.XmlSchema).HasColumnName("xml_schema");
        builder.Property(e => e.Table).HasColumnName("table").HasMaxLength(40);
        builder.Property(e => e.IdField).HasColumnName("id_field").HasMaxLength(40);
        builder.Property(e => e.NameField).HasColumnName("name_field").HasMaxLength(40);
        builder.Property(e => e.ParentParameterName).HasColumnName("parent_parameter_name").HasMaxLength(31);
        builder.Property(e => e.ParentParameterEnableValue).HasColumnName("parent_parameter_enable_value").HasMaxLength(100);
        // This converter is the nullable variant, so a missing DoubleValueType is kept as null.
        builder.Property(e => e.DoubleValueType).HasColumnName("double_value_type").SetNullableEnumAsIntConverter();
        builder.Property(e => e.EnumId).HasColumnName("enum_id");
        builder.Property(e => e.ValidationQuery).HasColumnName("validation_query").HasMaxLength(500);
        builder.Property(e => e.ReloadRight).HasColumnName("reload_right").SetBoolAsTinyIntConverter();
        builder.Property(e => e.TableQuery).HasColumnName("table_query").HasMaxLength(500);
        builder.Property(e => e.ModuleId).HasColumnName("module_id");
        builder.Property(e => e.Domain).HasColumnName("domain").SetBackendApplicationAsIntConverter();

        // With NoAction, deleting a module does not delete or clear its parameters; the
        // FK_parameter_Module constraint in the database decides whether the delete succeeds.
        builder.HasOne<ModuleEntity>(e => e.Module).WithMany(m => m.Parameters).HasForeignKey(e => e.ModuleId).OnDelete(DeleteBehavior.NoAction).HasConstraintName("FK_parameter_Module");
    }
}
