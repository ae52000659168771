/*
 * Handles the save-materials command directly instead of through a generic base. It maps the
 * incoming material list to MaterialLink records and passes them all to the material database
 * service in one SaveMaterials call. It then maps the returned list back to HTTP material DTOs
 * inside the response. Cancellation is checked once, before any mapping or database work.
 */
using AutoMapper;
using Microsoft.Extensions.Logging;
using MediatR;
using GarteVia.Core.Extensions.Data;
using GarteVia.Core.Messaging;
using NormeLin.HttpServices.Materials.Endpoints.SaveItems;
using NormeLin.Services.DataBase.Materials;

namespace NormeLin.Application.Materials.Endpoints.SaveItems;

public class SaveMaterialsHandler : ICommandHandler<SaveMaterialsCommandDto, SaveMaterialsResponseDto>
{
  private readonly ILogger<SaveMaterialsHandler> _logger;
  private readonly IMapper _mapper;
  private readonly IDbMaterialService _dbMaterialService;
  
  /// <summary>
  /// Each dependency is required; a null one fails construction with ArgumentNullException.
  /// </summary>
  public SaveMaterialsHandler(ILogger<SaveMaterialsHandler> logger, IMapper mapper, IDbMaterialService dbService) {
    _logger = logger
      ?? throw new ArgumentNullException(nameof(logger));
    _mapper = mapper 
      ?? throw new ArgumentNullException(nameof(mapper));
    _dbMaterialService = dbService 
      ?? throw new ArgumentNullException(nameof(dbService));
  }
  
  public async Task<Result<SaveMaterialsResponseDto>> Handle(SaveMaterialsCommandDto command, CancellationToken cancellationToken) {
    _logger.LogDebug($"[{nameof(SaveMaterialsHandler)}.{nameof(Handle)}]");

    // On early cancellation nothing is mapped or saved; awaiting Task.FromCanceled throws
    // TaskCanceledException instead of returning a Result.
    if (cancellationToken.IsCancellationRequested) {
      _logger.LogWarning("Task cancellation requested");
      return await Task.FromCanceled<SaveMaterialsResponseDto>(cancellationToken);
    }

    var links = _mapper.Map<IEnumerable<MaterialLink>>(command.MaterialList);
    // The same token goes on to the database call, so cancellation after this point is left to the
    // service.
    var result = await _dbMaterialService.SaveMaterials(links, cancellationToken);

    // The lambda builds the response from the service's saved list; the full name selects the
    // HTTP-layer MaterialDto.
    return result.ToResult(
      list => new SaveMaterialsResponseDto {
        MaterialList = _mapper.Map<IEnumerable<NormeLin.HttpServices.Materials.Dto.MaterialDto>>(list)
      }
    );
  }
}
