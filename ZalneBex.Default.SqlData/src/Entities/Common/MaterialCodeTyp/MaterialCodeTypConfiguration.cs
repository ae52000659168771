/*
 * Registers MaterialCodeTypEntity through the base configuration, adding no table, key or relation
 * settings.
 */
namespace ZalneBex.Default.SqlData.Entities.Common.MaterialCodeTyp;

using ZalneBex.Default.Entities.Common.MaterialCodeTyp;

internal class MaterialCodeTypConfiguration
    : EntityTypeConfiguration<MaterialCodeTypEntity>
{
    public MaterialCodeTypConfiguration()
    {
    }
}
