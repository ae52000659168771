namespace NormeLin.Application.Storages.Endpoints.Add;

/// <summary>
/// Saves the DataStorageDto payload through IDbStorageService and returns it as StorageDto.
/// </summary>
public class AddStorageHandler(
    ILogger<AddStorageHandler> logger,
    IMapper mapper,
    IDbStorageService dbService)
    : AddCommandHandler<AddStorageCommandDto, StorageDto, IDbStorageService, DataStorageDto>(logger, mapper, dbService);
