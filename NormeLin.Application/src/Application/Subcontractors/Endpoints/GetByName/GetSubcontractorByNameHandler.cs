/*
 * Answers the subcontractor-by-name query by calling the supplier database service with the name
 * and company id from the query and the supplier type fixed to subcontractor. The service's result
 * is then converted into the response DTO with AutoMapper. The constructor rejects null
 * dependencies up front.
 */
using AutoMapper;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Extensions.Data;
using GarteVia.Core.Messaging;
using NormeLin.HttpServices.Subcontractors.Endpoints.GetByName;
using NormeLin.Services.DataBase.Suppliers;
using NormeLin.Lib.Enums;

namespace NormeLin.Application.Subcontractors.Endpoints.GetByName;

public class GetSubcontractorByNameHandler(ILogger<GetSubcontractorByNameHandler> logger, 
	IMapper mapper, 
	IDbSupplierService dbService)
	: IQueryHandler<GetSubcontractorByNameQueryDto, GetSubcontractorByNameResponseDto>
{
	private readonly ILogger<GetSubcontractorByNameHandler> _logger = logger ?? throw new ArgumentNullException(nameof(logger));
	private readonly IMapper _mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
	private readonly IDbSupplierService _dbService = dbService ?? throw new ArgumentNullException(nameof(dbService));

	public async Task<Result<GetSubcontractorByNameResponseDto>> Handle(GetSubcontractorByNameQueryDto query,
		CancellationToken cancellationToken)
	{
		_logger.LogDebug($"{nameof(GetSubcontractorByNameHandler)} {nameof(Handle)} started");

		// Awaiting a task created by Task.FromCanceled throws an OperationCanceledException, so a
		// cancelled request ends in an exception rather than a Result.
		if (cancellationToken.IsCancellationRequested)
		{
			_logger.LogWarning($"{nameof(GetSubcontractorByNameHandler)} {nameof(Handle)} cancelled");
			return await Task.FromCanceled<GetSubcontractorByNameResponseDto>(cancellationToken);
		}

		// The lookup is scoped by company and by SupplierType.Subcontractor, so a supplier of
		// another type with the same name does not match.
		Result<GetSupplierByNameResponse> result = 
			await _dbService.GetSupplierByName(query.Name, 
				SupplierType.Subcontractor, 
				query.CompanyId, 
				cancellationToken);

		// The mapping lambda turns the supplier response into the endpoint's DTO inside the result
		// conversion.
		return result.ToResult(supplier => _mapper.Map<GetSubcontractorByNameResponseDto>(supplier));
	}
}
