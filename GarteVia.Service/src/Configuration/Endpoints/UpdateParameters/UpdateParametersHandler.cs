/*
 * Applies a new set of database and license-server parameters. Incoming values are normalised and
 * the user name and password are encrypted with Vigenere. The results are written to both
 * IConfiguration and the ParametersSettings object, and the settings are saved. They are then sent
 * to each entry in Program.Backends. The response is built by reading the configuration keys back
 * and decrypting the credentials.
 */
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Configuration;
using GarteVia.Core.Messaging;
using GarteVia.Core.Settings;
using Jalvavel.Single.Cryptography;

namespace GarteVia.Service.Configuration.Endpoints.UpdateParameters;

public class UpdateParametersHandler : IQueryHandler<UpdateParametersQueryDto, UpdateParametersResponseDto>
{
    private readonly ILogger<UpdateParametersHandler> _logger;
    private readonly IConfiguration _configuration;
    /// <summary>
    /// Receives the same values as the configuration keys in Handle, then is saved.
    /// </summary>
    private readonly ParametersSettings _parameters;

    public UpdateParametersHandler(ILogger<UpdateParametersHandler> logger, IConfiguration configuration,
        ParametersSettings settings)
    {
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
        _configuration = configuration ?? throw new ArgumentNullException(nameof(configuration));
        _parameters = settings ?? throw new ArgumentNullException(nameof(settings));
    }

    public async Task<Result<UpdateParametersResponseDto>> Handle(
        UpdateParametersQueryDto query,
        CancellationToken cancellationToken)
    {
        _logger.LogDebug($"Handling {nameof(UpdateParametersQueryDto)}");

        // Cancellation is checked only here, before any state changes; the token is not passed on,
        // so once past this point the update runs to the end.
        if (cancellationToken.IsCancellationRequested)
        {
            _logger.LogWarning("Request is canceled");

            // Awaiting the already-cancelled task throws an OperationCanceledException rather than
            // returning a Result.
            return await Task.FromCanceled<UpdateParametersResponseDto>(cancellationToken);
        }

        var databaseServer = query.Parameters.DatabaseServer ?? string.Empty;
        var databaseName = query.Parameters.DatabaseName ?? string.Empty;
        // A null user or password stays an empty string and is never encrypted; the read-back
        // below relies on this to return an empty string without calling Decrypt.
        var databaseUser = query.Parameters.DatabaseUser is not null
            ? Vigenere.Encrypt(query.Parameters.DatabaseUser)
            : string.Empty;
        var databasePassword = query.Parameters.DatabasePassword is not null
            ? Vigenere.Encrypt(query.Parameters.DatabasePassword)
            : string.Empty;
        // Unlike the other fields, a missing license server is stored as the four-character text
        // "null", not as an empty string.
        var licenseServer = query.Parameters.LicenseServer ?? "null";

        // The response is built from these keys, not from the local variables, so they must be
        // written before the read-back below.
        _configuration["Parameters:Database:Server"] = databaseServer;
        _configuration["Parameters:Database:Name"] = databaseName;
        _configuration["Parameters:Database:User"] = databaseUser;
        _configuration["Parameters:Database:Password"] = databasePassword;
        _configuration["Parameters:License:Server"] = licenseServer;

        _parameters.Database.ServerName = databaseServer;
        _parameters.Database.DatabaseName = databaseName;
        _parameters.Database.UserName = databaseUser;
        _parameters.Database.Password = databasePassword;
        _parameters.License.Server = licenseServer;

        // Called after all five settings fields are assigned, so the save sees the complete new
        // set.
        _parameters.Save();

        // Backends get the already-encrypted user and password. Each is updated in turn, database
        // before license; an exception from one stops the loop after the settings are already
        // saved.
        if (Program.Backends is not null && Program.Backends.Count > 0)
        {
            foreach (var backend in Program.Backends)
            {
                await backend.SetDatabaseServerConfiguration(
                    new DatabaseServerConfiguration
                    {
                        DatabaseServer = databaseServer, DatabaseName = databaseName, DatabaseUser = databaseUser,
                        DatabasePassword = databasePassword
                    });
                await backend.SetLicenseServerConfiguration(
                    new LicenseServerConfiguration { LicenseServer = licenseServer });
            }
        }

        var response = new UpdateParametersResponseDto();

        // Example: a null DatabaseUser was stored as empty and comes back empty, while "sa" was
        // stored encrypted and is decrypted here.
        response.Parameters.DatabaseServer = _configuration["Parameters:Database:Server"] ?? string.Empty;
        response.Parameters.DatabaseName = _configuration["Parameters:Database:Name"] ?? string.Empty;
        response.Parameters.DatabaseUser = !string.IsNullOrEmpty(_configuration["Parameters:Database:User"])
            ? Vigenere.Decrypt(_configuration["Parameters:Database:User"]!)
            : string.Empty;
        response.Parameters.DatabasePassword =
            !string.IsNullOrEmpty(_configuration["Parameters:Database:Password"])
                ? Vigenere.Decrypt(_configuration["Parameters:Database:Password"]!)
                : string.Empty;
        // Yields "null" when no license server was given, matching what was stored above.
        response.Parameters.LicenseServer = _configuration["Parameters:License:Server"] ?? "null";

        return await Task.FromResult(Result.Success(response));
    }
}
