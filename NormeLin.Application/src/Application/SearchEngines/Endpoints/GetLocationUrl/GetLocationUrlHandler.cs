/*
 * Answers a location URL query by passing the query's city, country and two address lines to the
 * search engine service, then converting the service's result into a response DTO through
 * AutoMapper. Cancellation is checked once, before the service call, and the same token is handed
 * to the service.
 */
namespace NormeLin.Application.SearchEngines.Endpoints.GetLocationUrl;

using System;
using Microsoft.Extensions.Logging;
using AutoMapper;
using GarteVia.Core.Extensions.Data;
using GarteVia.Core.Messaging;
using NormeLin.HttpServices.SearchEngines.Endpoints.GetLocationUrl;
using NormeLin.Services.DataBase.SearchEngines;
using System.Threading.Tasks;
using System.Threading;

public class GetLocationUrlHandler
	: IQueryHandler<GetLocationUrlQueryDto, GetLocationUrlResponseDto>
{
	private readonly ILogger<GetLocationUrlHandler> _logger;
	private readonly IMapper _mapper;
	private readonly ISearchEngineService _service;

	public GetLocationUrlHandler(ILogger<GetLocationUrlHandler> logger,
		IMapper mapper,
		ISearchEngineService service)
	{
		// Each dependency is checked here, so a missing registration fails at construction rather
		// than during a query.
		_logger = logger ?? throw new ArgumentNullException(nameof(logger));
		_mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
		_service = service ?? throw new ArgumentNullException(nameof(service));
	}

	private GetLocationUrlResponseDto EntityToDto(GetLocationUrlResponse response)
	{
		return _mapper.Map<GetLocationUrlResponseDto>(response);
	}

	public async Task<Result<GetLocationUrlResponseDto>> Handle(GetLocationUrlQueryDto query,
		CancellationToken cancellationToken)
	{
		_logger.LogDebug("Handling GetLocationUrlQuery");

		if (cancellationToken.IsCancellationRequested)
		{
			_logger.LogWarning("Cancellation requested");
			// Awaiting an already-canceled task throws TaskCanceledException, so the caller gets
			// an exception, not a Result.
			return await Task.FromCanceled<GetLocationUrlResponseDto>(cancellationToken);
		}

		var result = await _service.GetLocationUrl(query.City, query.Country, query.Address1, query.Address2, cancellationToken);

		// EntityToDto is passed as the converter that ToResult applies to the service's result.
		return result.ToResult(EntityToDto);
	}
}
