using ZalneBex.Core;

namespace ZalneBex.Default.Entities.Common.MaterialType;

/// <summary>
/// Written here: no part held it. Looked up by id like the other catalogue repositories.
/// </summary>
public interface IMaterialTypeRepository : IIdRepository<MaterialTypeEntity>
{
}
