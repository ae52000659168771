/*
 * Declares the tooling data-access contract, extending the shared id-based domain service with a
 * listing by optional company and correlation and a yes/no check per correlation.
 */
using Microsoft.EntityFrameworkCore.Storage;
using GarteVia.Core.Messaging;
using NormeLin.Lib.Enums;
using ZalneBex.Default.Entities.Common.Tooling;

namespace NormeLin.Services.DataBase.Toolings;

public interface IDbToolingService : IDbIdDomainService<ToolingEntity, ToolingLink>
{
    Task<Result<IReadOnlyList<ToolingLink>>> GetAll(int? companyId,ToolingCorrelation? toolingCorrelation,CancellationToken cancellationToken=default);
    /// <summary>
    /// Unlike GetAll, the correlation here is non-nullable and must be supplied; only the company
    /// id may be null.
    /// </summary>
    Task<Result<bool>> GetHasToolingForCorrelation(int? companyId,ToolingCorrelation toolingCorrelation,CancellationToken cancellationToken=default);
}
