/*
 * Maps the profile entity onto a relational table through Entity Framework Core's fluent API.
 * OnConfigure receives the entity builder and, in one pass, names the table, sets Id as the
 * primary key and binds each listed property to a column name taken from Fields. Text columns get
 * length limits, and several enum and flag properties get value converters from the extension
 * namespaces, named for character or tiny-integer storage. Properties with no explicit IsRequired
 * call keep EF's convention, so their nullability follows their CLR types.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

using ZalneBex.Default.Entities.Common.Profile;
using ZalneBex.Default.SqlData.Extensions;
using ZalneBex.Core.SqlData.Extensions;

namespace ZalneBex.Default.SqlData.Entities.Common.Profile;

internal sealed class ProfileConfiguration : EntityTypeConfiguration<ProfileEntity>
{
    protected override void OnConfigure ( EntityTypeBuilder<ProfileEntity> builder )
    {
        builder.ToTable(DataModelProvider.ProfileTableName);

        // Id is the sole key, so EF treats it as unique and non-null for every row.
        builder.HasKey(_ => _.Id);
        builder.Property(_ => _.Id).HasColumnName(Fields.Id)
            .IsRequired(true);
        // Name must be present and at most 31 characters. The limit shapes the column definition,
        // and EF itself does not check the length before saving.
        builder.Property(_ => _.Name).HasColumnName(Fields.Name)
            .HasMaxLength(31).IsRequired(true);
        // Description is capped one character below Name. Without IsRequired it may be null when
        // its CLR type allows it.
        builder.Property(_ => _.Description).HasColumnName(Fields.Description)
            .HasMaxLength(30);
        // Category is required, and it shares its column type from DataModelProvider with PrsType.
        builder.Property(_ => _.Category).HasColumnName(Fields.Category)
            .HasColumnType(DataModelProvider.ProfileCategoryType).IsRequired(true).SetProfileCategoryAsCharConverter();

        builder.Property(_ => _.Unit).HasColumnName(Fields.Unit)
            .IsRequired(true).SetEnumAsTinyIntConverter();
        builder.Property(_ => _.Visible).HasColumnName(Fields.Visible)
            .IsRequired(true).SetBoolAsTinyIntConverter();

        // From here on, properties only get column names, and their types and nullability come
        // from EF conventions.
        builder.Property(_ => _.MaximumScrap).HasColumnName(Fields.MaximumScrap);
        builder.Property(_ => _.H).HasColumnName(Fields.H);
        builder.Property(_ => _.B).HasColumnName(Fields.B);
        builder.Property(_ => _.C).HasColumnName(Fields.C);
        builder.Property(_ => _.A).HasColumnName(Fields.A);
        builder.Property(_ => _.E).HasColumnName(Fields.E);
        builder.Property(_ => _.R).HasColumnName(Fields.R);
        builder.Property(_ => _.H1).HasColumnName(Fields.H1);
        builder.Property(_ => _.B1).HasColumnName(Fields.B1);
        builder.Property(_ => _.C1).HasColumnName(Fields.C1);
        builder.Property(_ => _.A1).HasColumnName(Fields.A1);
        builder.Property(_ => _.E1).HasColumnName(Fields.E1);
        builder.Property(_ => _.R1).HasColumnName(Fields.R1);
        builder.Property(_ => _.R2).HasColumnName(Fields.R2);
        builder.Property(_ => _.Ex).HasColumnName(Fields.Ex);
        builder.Property(_ => _.Ey).HasColumnName(Fields.Ey);
        builder.Property(_ => _.Tr).HasColumnName(Fields.Tr);
        builder.Property(_ => _.Tr1).HasColumnName(Fields.Tr1);
        builder.Property(_ => _.Prc).HasColumnName(Fields.Prc);
        builder.Property(_ => _.Prc1).HasColumnName(Fields.Prc1);
        builder.Property(_ => _.Geometry).HasColumnName(Fields.Geometry);
        builder.Property(_ => _.Image).HasColumnName(Fields.Image);
        // PrsType uses Category's column type but goes through the nullable enum converter, so a
        // row may have no PrsType.
        builder.Property(_ => _.PrsType).HasColumnName(Fields.PrsType).HasColumnType(DataModelProvider.ProfileCategoryType).SetNullableEnumAsCharConverter();
        builder.Property(_ => _.PrsDim1).HasColumnName(Fields.PrsDim1);
        builder.Property(_ => _.PrsDim2).HasColumnName(Fields.PrsDim2);
        builder.Property(_ => _.PrsDim3).HasColumnName(Fields.PrsDim3);
        builder.Property(_ => _.PrsDim4).HasColumnName(Fields.PrsDim4);
        // NestingType has no IsRequired call, so whether it may be null rests on its CLR type.
        builder.Property(_ => _.NestingType).HasColumnName(Fields.NestingType)
            .SetEnumAsTinyIntConverter();
        builder.Property(_ => _.LinearWeight).HasColumnName(Fields.LinearWeight);
        builder.Property(_ => _.LinearSurface).HasColumnName(Fields.LinearSurface);
        builder.Property(_ => _.Section).HasColumnName(Fields.Section);
    }
}
