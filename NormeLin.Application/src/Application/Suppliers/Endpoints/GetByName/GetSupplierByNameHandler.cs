/*
 * Answers the find-supplier-by-name query directly rather than through a generic base handler. It
 * checks its dependencies on construction, stops at once if cancellation is already requested,
 * passes the query's name and company id to the supplier database service and maps the service's
 * response to the response DTO with AutoMapper.
 */
using AutoMapper;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Extensions.Data;
using GarteVia.Core.Messaging;
using NormeLin.HttpServices.Suppliers.Endpoints.GetByName;
using NormeLin.Lib.Enums;
using NormeLin.Services.DataBase.Suppliers;

namespace NormeLin.Application.Suppliers.Endpoints.GetByName;

public class GetSupplierByNameHandler : IQueryHandler<GetSupplierByNameQueryDto, GetSupplierByNameResponseDto>
{
    private readonly ILogger<GetSupplierByNameHandler> _logger;
    private readonly IMapper _mapper;
    private readonly IDbSupplierService _dbService;

    public GetSupplierByNameHandler(
        ILogger<GetSupplierByNameHandler> logger,
        IMapper mapper,
        IDbSupplierService dbService
    )
    {
        // A missing dependency fails here with an ArgumentNullException naming the parameter, not
        // later inside Handle.
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
        _mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
        _dbService = dbService ?? throw new ArgumentNullException(nameof(dbService));
    }

    /// <inheritdoc/>
    public async Task<Result<GetSupplierByNameResponseDto>> Handle(
        GetSupplierByNameQueryDto query,
        CancellationToken cancellationToken
    )
    {
        _logger.LogDebug("Handling GetSupplierByName query");

        if (cancellationToken.IsCancellationRequested)
        {
            _logger.LogWarning("Cancellation requested");
            // Awaiting an already canceled task throws TaskCanceledException, so the caller gets
            // an exception, not a failed Result.
            return await Task.FromCanceled<GetSupplierByNameResponseDto>(cancellationToken);
        }

        // The type applies no filter; only the name and company id narrow the search. The one found
        // is compared with Supplier, so "not the same type" marks a subcontractor.
        var result = await _dbService.GetSupplierByName(query.Name, SupplierType.Supplier,
            query.CompanyId, cancellationToken);

        // ConvertOutput is handed to ToResult as a method group to map the service's response.
        return result.ToResult(this.ConvertOutput);
    }

    private GetSupplierByNameResponseDto ConvertOutput(GetSupplierByNameResponse supplier)
    {
        return _mapper.Map<GetSupplierByNameResponseDto>(supplier);
    }
}
