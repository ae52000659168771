/*
 * Exposes the endpoint that lists all storages through the shared get-all base. Its only override
 * sets the entity name to "Storage".
 */
namespace NormeLin.Application.Storages.Endpoints.GetAll;

public class GetAllStorageEndpoint(
    IBackend backend,
    ILogger<GetAllStorageEndpoint> logger,
    IHttpContextAccessor httpContextAccessor)
    : GetAllItemsEndpoint<GetAllStorageQueryDto, StorageDto>(backend, logger, httpContextAccessor)
{
    protected override string EntityName => nameof(Messages.Storages.Storage);
}
