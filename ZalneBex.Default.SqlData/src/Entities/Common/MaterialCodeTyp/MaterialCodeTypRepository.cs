/*
 * Reads MaterialCodeTypEntity rows through the base SqlRepository. Each public method calls the
 * base GetAll with the same fixed arguments, changing only the filter: none, a match on the
 * material code id, or a match on the material type id. Each method passes its cancellation token
 * straight through.
 */
using Microsoft.EntityFrameworkCore;
using ZalneBex.Core.SqlData;
using ZalneBex.Default.Entities.Common.MaterialCodeTyp;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace ZalneBex.Default.SqlData.Entities.Common.MaterialCodeTyp;

public class MaterialCodeTypRepository
    : SqlRepository<MaterialCodeTypEntity>,
        IMaterialCodeTypRepository
{
    public MaterialCodeTypRepository(IDbContext db)
        : base(db) { }

    /// <summary>
    /// Hides the base overload, fixing its other arguments to false and null so callers pass only a
    /// token.
    /// </summary>
    public Task<IReadOnlyList<MaterialCodeTypEntity>> GetAll(
        CancellationToken cancellationToken = default
    ) => base.GetAll(false, null, null, null, cancellationToken);

    /// <summary>
    /// Filters on MaterialCodId equal to id, with the other arguments as in GetAll.
    /// </summary>
    public async Task<IReadOnlyList<MaterialCodeTypEntity>> GetByMaterialCode(
        int id,
        CancellationToken cancellationToken = default
    ) => await this.GetAll(
        false,
        m => m.MaterialCodId == id,
        null,
        null,
        cancellationToken);

    /// <summary>
    /// Same as GetByMaterialCode, but the filter is on MaterialTypeId instead.
    /// </summary>
    public async Task<IReadOnlyList<MaterialCodeTypEntity>> GetByMaterialType(
        int id,
        CancellationToken cancellationToken = default
    ) => await this.GetAll(
        false,
        m => m.MaterialTypeId == id,
        null,
        null,
        cancellationToken);
}
