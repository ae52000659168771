namespace NormeLin.Application.Storages.Endpoints.Add;

/// <summary>
/// Takes a DataStorageDto payload and answers with the created StorageDto.
/// </summary>
public class AddStorageEndpoint(
    IBackend backend,
    ILogger<AddStorageEndpoint> logger,
    IHttpContextAccessor httpContextAccessor)
    : AddEndpoint<AddStorageCommandDto, DataStorageDto, StorageDto>(backend, logger, httpContextAccessor)
{
    /// <summary>
    /// Label comes from nameof, matching the other storage endpoints.
    /// </summary>
    protected override string EntityName => nameof(Messages.Storages.Storage);
}
