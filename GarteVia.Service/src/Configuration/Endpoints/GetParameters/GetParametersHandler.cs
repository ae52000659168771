/*
 * Builds the parameters response from configuration keys named on ParametersDto, decrypting the
 * stored user and password values, and returns it as a successful result. Missing keys become
 * empty strings, except the license server, which gets a placeholder text instead.
 */
using Microsoft.Extensions.Configuration;
using GarteVia.Service.Configuration.Dto;

namespace GarteVia.Service.Configuration.Endpoints.GetParameters;

public class GetParametersHandler : IQueryHandler<GetParametersQueryDto, GetParametersResponseDto>
{
    private readonly ILogger<GetParametersHandler> _logger;
    private readonly IConfiguration _configuration;
    public GetParametersHandler(
        ILogger<GetParametersHandler> logger,
        IConfiguration configuration)
    {
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
        _configuration = configuration ?? throw new ArgumentNullException(nameof(configuration));
    }

    public async Task<Result<GetParametersResponseDto>> Handle(GetParametersQueryDto request, CancellationToken cancellationToken)
    {
        _logger.LogDebug("Handling the GetParametersQueryDto");
        if (cancellationToken.IsCancellationRequested)
        {
            _logger.LogWarning("The cancellation token has been cancelled.");
            // Awaiting a canceled task throws an OperationCanceledException, so cancellation
            // reaches the caller as an exception and not as a failure result.
            return await Task.FromCanceled<GetParametersResponseDto>(cancellationToken);
        }

        // The parameterless constructor supplies an empty ParametersDto, so the properties below
        // can be set in place.
        GetParametersResponseDto response = new();
        response.Parameters.DatabaseServer = _configuration[ParametersDto.DatabaseServerConstName] ?? string.Empty;
        response.Parameters.DatabaseName = _configuration[ParametersDto.DatabaseNameConstName] ?? string.Empty;
        // Decrypt runs only on a non-empty value, and the null-forgiving operator relies on that
        // check; an absent or empty key yields an empty string.
        response.Parameters.DatabaseUser = !string.IsNullOrEmpty(_configuration[ParametersDto.DatabaseUserConstName]) ?
            Jalvavel.Single.Cryptography.Vigenere.Decrypt(_configuration[ParametersDto.DatabaseUserConstName]!) : string.Empty;
        response.Parameters.DatabasePassword = !string.IsNullOrEmpty(_configuration[ParametersDto.DatabasePasswordConstName]) ?
            Jalvavel.Single.Cryptography.Vigenere.Decrypt(_configuration[ParametersDto.DatabasePasswordConstName]!) : string.Empty;
        response.Parameters.LicenseServer = _configuration[ParametersDto.LicenseServerConstName] ?? "<Not defined>";
        
        return await Task.FromResult(Result.Success(response));
    }
}
