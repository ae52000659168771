/*
 * Answers the graphics API details query by reading the renderer API, name, version and vendor
 * from the injected graphics service and wrapping them in a successful result. A request whose
 * token is already cancelled on arrival is logged and ends in cancellation instead of a result.
 */
using MediatR;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Messaging;
using Jalvavel.Cad.HttpServices.Graphics.Endpoints.GetGraphicsApiDetails;
using Jalvavel.Cad.Services.Graphics;

namespace Jalvavel.Cad.Application.Graphics.Endpoints.GetGraphicsApiDetails;

/// <summary>
/// Handles queries for retrieving graphics API support capabilities.
/// </summary>
public class GetGraphicsApiDetailsHandler(
   ILogger<GetGraphicsApiDetailsHandler> logger,
   IGraphicsService graphicsService
) 
   : IQueryHandler<GetGraphicsApiDetailsQueryDto, GetGraphicsApiDetailsResponseDto>
{
   /// <summary>
   /// Null constructor arguments fail at construction with ArgumentNullException rather than on
   /// first use.
   /// </summary>
   private readonly ILogger<GetGraphicsApiDetailsHandler> _logger =
      logger ?? throw new ArgumentNullException(nameof(logger));
   private readonly IGraphicsService _graphicsService =
      graphicsService ?? throw new ArgumentNullException(nameof(graphicsService));
   
   /// <inheritdoc/>
   public async Task<Result<GetGraphicsApiDetailsResponseDto>> Handle(
      GetGraphicsApiDetailsQueryDto request,
      CancellationToken cancellationToken
   )
   {
      _logger.LogDebug("Handling GetGraphicsApiDetailsQuery");
      
      // check for cancellation and log
      if (cancellationToken.IsCancellationRequested)
      {
         _logger.LogWarning("GetGraphicsApiDetailsQuery was cancelled");

         // Awaiting an already canceled task throws OperationCanceledException, so the caller gets
         // an exception, not a failure result.
         return await Task.FromCanceled<GetGraphicsApiDetailsResponseDto>(cancellationToken);
      }

      // Cancellation is checked only once, before this point, and the request carries no data, so
      // the four renderer reads below depend only on the service.
      return Result.Success(
         new GetGraphicsApiDetailsResponseDto()
         {
            Api = _graphicsService.RendererApi.Result.Value,
            Name = _graphicsService.RendererName.Result.Value,
            Version = _graphicsService.RendererVersion.Result.Value,
            Vendor = _graphicsService.RendererVendor.Result.Value
         }
      );
   }
}
