namespace Jalvavel.DbUtils.HttpServices.Parameters.Dto.Services;

using System.Collections.Concurrent;

using Microsoft.Extensions.Logging;

using GarteVia.Core.Exceptions;
using GarteVia.Core.Services.Parameters;
using GarteVia.Core.SqlData.Extensions.Data;
using Jalvavel.DbUtils.HttpServices.Parameters.Dto.Reading;
using ObvaTec.Enums;
using ObvaTec.Parameters;

/// <summary>
/// Data base parameters service
/// </summary>
/// <typeparam name="TApplicationParameters"><see cref="ApplicationParameters{TStaticProvider}"/> that must implement <see cref="IDataBaseApplicationParameters"/></typeparam>
/// <remarks>
/// Service dependencies :
/// <see cref="IParametersHttpService"/>
/// </remarks>
/// <remarks>
/// Initializes a new <see cref="DataBaseParametersService{TApplicationParameters}"/>
/// </remarks>
/// <param name="logger"><see cref="ILogger"/></param>
/// <param name="parametersService"><see cref="IParametersHttpService"/></param>
/// <exception cref="ArgumentNullException"></exception>
public class DataBaseParametersService<TApplicationParameters>(
        ILogger<DataBaseParametersService<TApplicationParameters>> logger,
        IParametersHttpService parametersService
    ) : BaseApplicationParameterService<TApplicationParameters>, IDataBaseParametersService<TApplicationParameters>
        where TApplicationParameters : ApplicationParameters<BackendApplication>, IDataBaseApplicationParameters, new()
{
    /*
     * Services
     */
    private readonly ILogger<DataBaseParametersService<TApplicationParameters>> _logger = logger ?? throw new ArgumentNullException(nameof(logger));
    private IParametersHttpService _parametersService = parametersService ?? throw new ArgumentNullException(nameof(parametersService));

    /*
     * Annex data
     */
    private readonly ConcurrentDictionary<int, Lazy<IReadOnlyDictionary<string, DataBaseParameterDto>>> _companyParametersCaches = new();
}
