using GarteVia.Core.Messaging;
using NormeLin.Lib.Enums;
using ZalneBex.Default.Entities.Common.MaterialCode;
using ZalneBex.Default.Enums;

namespace NormeLin.Services.DataBase.MaterialCodes;

// Written here: the duplicate lookup that 075's material code add and update handlers call, which no piece held.
public partial class DbMaterialCodService
{
    public async Task<Result<IReadOnlyList<MaterialCodeLink>>> FindByEnum(MaterialCodeValue code, int excludedId, CancellationToken cancellationToken = default)
    {
        var storedCode = Mapper.Map<MaterialCodeValueEntity>(code);
        return await GetAll(async () => await Repository.GetAll(false, entity => entity.Code == storedCode && entity.Id != excludedId, null, null, cancellationToken),
            null, false, cancellationToken);
    }
}
