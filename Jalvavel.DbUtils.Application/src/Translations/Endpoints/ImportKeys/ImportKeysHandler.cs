/*
 * Builds the work unit for an ImportKeys command. The command's items are materialized into a list
 * and cached, then handed to the translation database service, which returns the work-unit
 * builder. The base WorkUnitCommandHandler receives the mapper, queue and service through the
 * constructor.
 */
using AutoMapper;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Endpoints.WorkUnit;
using GarteVia.Core.Extensions.Application;
using GarteVia.Core.Utils;
using Jalvavel.DbUtils.Services.DataBase.Tanslations;
using ObvaTec.Process;

namespace Jalvavel.DbUtils.Application.Translations.Endpoints.ImportKeys;

public class ImportKeysHandler : WorkUnitCommandHandler<ImportKeysCommandDto, IDbTranslationService>
{
    public ImportKeysHandler(
        ILogger<ImportKeysHandler> logger, 
        IMapper mapper,
        IWorkUnitQueue taskQueue, 
        IDbTranslationService dbService,
        IHttpContextAccessor httpContextAccessor) : base(logger, mapper, taskQueue, dbService, httpContextAccessor)
    {
    }
    
    protected override async Task<IWorkUnitBuilder> GetWorkUnitBuilder(IDbTranslationService dbService,
        ImportKeysCommandDto query, CancellationToken cancellationToken)
    {
        // Caching happens first so the service receives the cached files rather than the raw
        // command items.
        var cachedFiles = await query.ToList().ToCache(cancellationToken);
        return await dbService.GetImportKeysWorkUnit(cachedFiles, cancellationToken);
    }
}
