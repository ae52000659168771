using Microsoft.Extensions.Logging;
using GarteVia.Authentication.API;
using GarteVia.Authorization.API;
using GarteVia.Cad.API;
using GarteVia.Core;
using GarteVia.Core.Messaging;
using GarteVia.Core.Settings;
using GarteVia.DbUtils.API;
using GarteVia.Gateway;
using GarteVia.Process.API;
using GarteVia.Reporting.API;
using ObvaTec.Enums;
using GarteVia.Stock.API;
using GarteVia.Data.API;
using GarteVia.Analysis.API;

namespace GarteVia.Service;

/// <summary>
/// 🔄 Factory for creating and configuring backend application instances.
/// </summary>
public class BackendFactory
{
	private readonly ILogger<BackendFactory> _logger;
	private readonly IBackend _backend;
	private readonly BackendsSettings _settings;

	/// <summary>
	/// Initializes a new instance of the <see cref="BackendFactory"/> class.
	/// </summary>
	/// <param name="logger">The logger for tracking backend factory operations.</param>
	/// <param name="backend">The main backend instance for configuration.</param>
	/// <param name="settings">The backend settings configuration.</param>
	/// <exception cref="ArgumentNullException">
	/// Thrown when <paramref name="logger"/>, <paramref name="backend"/>, or <paramref name="settings"/> is null.
	/// </exception>
	public BackendFactory(ILogger<BackendFactory> logger, IBackend backend, BackendsSettings settings)
	{
		_logger = logger ?? throw new ArgumentNullException(nameof(logger));
		_backend = backend ?? throw new ArgumentNullException(nameof(backend));
		_settings = settings ?? throw new ArgumentNullException(nameof(settings));
	}

	/// <summary>
	/// Creates a backend application instance based on the specified application type and configuration.
	/// </summary>
	/// <param name="application">The backend application type to create.</param>
	/// <returns>A <see cref="Result"/> holding the created backend, or null when none could be created.</returns>
	/// <exception cref="InvalidOperationException">Thrown when the backend is already running or its configuration is missing.</exception>
	public async Task<Result<IBackend?>> StartBackendFromApplication(BackendApplication application)
	{
		_logger.LogTrace("🔄 Starting backend process for application: {Application}", application);

		// Without references no other lookup runs, so the method falls through to the warning
		// below and returns a success holding null.
		if (_backend.References is not null)
		{
			// Check if backend is already running
			IBackend? passedBackend = _backend.References
										.Find(b =>
											b.ShortName.Equals(application.ToString(), StringComparison.OrdinalIgnoreCase));
			// A backend that exists with status Stopped may be created again; any other status
			// throws.
			if (passedBackend is not null && passedBackend.Status != BackendStatus.Stopped)
			{
				_logger.LogWarning("⚠️ Backend {Application} is already running", application);
				throw new InvalidOperationException($"Backend {application} is already running.");
			}

			// Validate backend configuration
			BackendSettings? backendSetting = _settings.Backends?
				.FirstOrDefault(kvp => kvp.Key.Equals(application.ToString(), StringComparison.OrdinalIgnoreCase))
				.Value;

			if (backendSetting is null)
			{
				_logger.LogWarning("⚠️ Backend configuration not found for application: {Application}", application);
				throw new InvalidOperationException($"Backend configuration not found for application: {application}");
			}

			// Calculate available port number
			int portNumber = backendSetting.PortNumber > 0
				? backendSetting.PortNumber
				: 7000 + _backend.References.Count;

			// Determine protocol
			string protocol = backendSetting.Protocol.Equals(BackendConstants.ProtocolHttps,
				StringComparison.OrdinalIgnoreCase)
				? BackendConstants.ProtocolHttps
				: BackendConstants.ProtocolHttp;

			// Get description with fallback
			string description = backendSetting.Description ?? BackendConstants.DefaultDescription;

			// Create backend run arguments
			BackendRunArgs backendArgs = new BackendRunArgs(_backend.Args)
			{
				ApplicationName = _backend.Args.ApplicationName.Replace(BackendConstants.BackendPlaceholder,
					backendSetting.Name + "BackendService"),
				Description = description,
				LaunchBrowser = false,
				PortNumber = (ushort)portNumber,
				Protocol = protocol,
				RootUrl = backendSetting.RootUrl,
				IsGateway = false,
				AsWindowsService = false,
				BindOnlyLocalhost = true
			};

			// Special configuration for gateway applications
			if (application == BackendApplication.Gateway)
			{
				// The gateway replaces the placeholder with the bare setting name, without the
				// "BackendService" suffix.
				backendArgs.ApplicationName = _backend.Args.ApplicationName.Replace(BackendConstants.BackendPlaceholder,
					backendSetting.Name);
				backendArgs.IsGateway = true;
				backendArgs.BindOnlyLocalhost = false;
			}

			// Create backend instance based on application type
			IBackend? backend = application switch
			{
				BackendApplication.Gateway => new GarteVia.Gateway.Gateway(backendArgs),
				BackendApplication.Authentication => new BackendAuthentication(backendArgs),
				BackendApplication.Authorization => new BackendAuthorization(backendArgs),
				BackendApplication.Service => null,
				BackendApplication.Stock => new BackendStock(backendArgs),
				BackendApplication.Reporting => new BackendReporting(backendArgs),
				BackendApplication.Analysis => new BackendAnalysis(backendArgs),
				BackendApplication.DbUtils => new BackendDbUtils(backendArgs),
				BackendApplication.Data => new BackendData(backendArgs),
				BackendApplication.Cad => new BackendCad(backendArgs),
				BackendApplication.Process => new BackendProcess(backendArgs),
				_ => null
			};

			if (backend is not null)
			{
				_logger.LogTrace($"✅ Backend {application} created successfully.");
				return await Task.FromResult(Result.Success<IBackend?>(backend));
			}

			_logger.LogWarning($"⚠️ Backend {application} could not be created.");
		}

		// Also reached after the "could not be created" warning, so that case logs two warnings.
		_logger.LogWarning("⚠️ Unsupported backend application type: {Application}", application);
		// Failure is signalled by a successful result holding null, not by a failed result.
		return await Task.FromResult(Result.Success<IBackend?>((IBackend?)null));
	}
}
