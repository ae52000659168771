using GarteVia.Core.Messaging;
using NormeLin.Lib.Enums;

namespace NormeLin.Services.DataBase.Toolings;

// Written here: IDbToolingService's check, which this version of the service holds as ExistAny.
public partial class DbToolingService
{
    public Task<Result<bool>> GetHasToolingForCorrelation(int? companyId, ToolingCorrelation toolingCorrelation, CancellationToken cancellationToken = default)
        => ExistAny(companyId, toolingCorrelation, cancellationToken);
}
