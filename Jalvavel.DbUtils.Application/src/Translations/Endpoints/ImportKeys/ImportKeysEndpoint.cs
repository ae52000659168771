/*
 * Declares the Translations ImportKeys endpoint for ImportKeysCommandDto by supplying only entity
 * and action names to WorkUnitEndpoint; this class adds no request handling of its own.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using GarteVia.Core.Endpoints.Standard;

namespace Jalvavel.DbUtils.Application.Translations.Endpoints.ImportKeys;

public class ImportKeysEndpoint : WorkUnitEndpoint<ImportKeysCommandDto>
{
    protected override string EntityName => "Translations";
    protected override string ActionName => "ImportKeys";

    public ImportKeysEndpoint(IBackend backend, 
        ILogger<ImportKeysEndpoint> logger, IHttpContextAccessor httpContextAccessor) 
        : base(backend, logger, httpContextAccessor)
    {
    }
}
