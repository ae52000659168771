using ZalneBex.Default.Entities.Common.MaterialCodeMat;

namespace ZalneBex.Default.SqlData.Entities.Common.MaterialCodeMat;

internal class MaterialCodeMatConfiguration
    : EntityTypeConfiguration<MaterialCodeMatEntity>
{
    /// <summary>
    /// The constructor is empty, so no mapping is added here beyond the base configuration.
    /// </summary>
    public MaterialCodeMatConfiguration()
    {
    }
}
