/*
 * Configures and runs an ASP.NET Core web backend. LoadSettings must run on the builder before the
 * application is built: it reads the backend sections, registers the settings as singletons, and
 * fixes the protocol, port, bind URL and browser URL. RunApplication then needs the built
 * application and those URLs. It attaches lifetime callbacks that change status and push it to
 * SignalR clients, and it runs the host, advertising it over multicast DNS when it runs as a
 * Windows service. The virtual steps only guard against a missing builder or application, and
 * overrides add the real work.
 */
using System.Collections.Generic;
using Makaretu.Dns;
using Microsoft.AspNetCore.Builder;
using System.Reflection;
using System.Diagnostics;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Configuration;
using Microsoft.AspNetCore.SignalR;
using AutoMapper;
using System.Text.Json.Serialization;
using Microsoft.Extensions.Logging;
using Scalar.AspNetCore;
using Microsoft.OpenApi;
using Microsoft.IdentityModel.Tokens;
using NLog;
using Microsoft.AspNetCore.Hosting;
using GarteVia.Core.Hubs;
using Microsoft.Extensions.Hosting;
using System.Linq;
using System.Runtime.InteropServices;
using GarteVia.Core.Settings;
using GarteVia.Core.Configuration;
using ObvaTec.Enums;
using GarteVia.Core.Converters;
using GarteVia.Core.Services.Authentication;
using GarteVia.Core.Loggers;
using GarteVia.Core.Extensions.Builder;
using System.Text.Json.Serialization.Metadata;
using System.Threading.Tasks;
using System;
using System.IO;
using System.Net;
using System.Text.Json;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Http;
using System.Net.Http;

namespace GarteVia.Core
{
	[BackendJsonConverter]
	public abstract partial class BackendBase : IBackend, IBackendBase
	{
		/// <summary>
		/// Shared by every step. LoadSettings overwrites Protocol and PortNumber here, and in
		/// Development the startup authentication values too, so reads before it see only the
		/// caller's values.
		/// </summary>
		protected BackendRunArgs args = null!;
		/// <summary>
		/// Port parsed from the configured application URLs for the chosen protocol, or 7000 when
		/// none matches. It is compared with args.PortNumber to decide overrideLaunchSettings.
		/// </summary>
		protected ushort? defaultPortNumber;
		/// <summary>
		/// Address the server binds to, using * for all interfaces or localhost. browserUrl is the
		/// address opened in the browser.
		/// </summary>
		protected string? applicationUrl;
		protected string? browserUrl;
		protected string? rootUrl;
		/// <summary>
		/// True when the resolved port differs from the URL port or a browser launch was requested.
		/// It gates both the environment variable write and the browser start.
		/// </summary>
		protected bool overrideLaunchSettings;
		/// <summary>
		/// Changed only by the lifetime callbacks: Running on start, then Stopping, then Stopped.
		/// </summary>
		protected BackendStatus status;
		protected DateTime? startTime;
		protected string? description;
		protected WebApplicationBuilder builder = null!;
		protected WebApplication application = null!;
		protected WebApplicationOptions options = null!;
		protected NLog.Logger logger = null!;
		/// <summary>
		/// Created lazily by References, and searched after parent by GatewayUrl.
		/// </summary>
		protected List<IBackend>? references;
		protected IBackend? parent;
		protected AuthenticationStatus authenticationStatus;
		protected string jwtToken = null!;
		protected BackendApplication backendType;
		public static string ServicePublicName => "gartevia";
		public static string ZeroConfDnsName => "_http._tcp.local";
		public BackendStatus Status => this.status;
		public DateTime? StartTime => this.startTime;
		/// <summary>
		/// The namespace with the ApiRoutes.Root prefix and its dot removed. The type name is used
		/// only when the type has no namespace. ShortName and every settings lookup in LoadSettings
		/// derive from this.
		/// </summary>
		public virtual string Name => this.GetType().Namespace?.Replace(ApiRoutes.Root + ".", string.Empty) ?? this.GetType().Name;
		public virtual string ShortName => this.Name.Split('.', StringSplitOptions.TrimEntries).First();
		/// <summary>
		/// After LoadSettings description is never null, because a missing entry gives an empty
		/// string. The fallback to Name therefore applies only before settings are loaded.
		/// </summary>
		public virtual string Description => this.description ?? this.Name;
		public virtual BackendApplication BackendType => BackendApplication.Unknown;
		/// <summary>
		/// Empty both before LoadSettings and when no settings entry matches ShortName.
		/// </summary>
		public virtual string RootUrl => this.rootUrl ?? string.Empty;
		/// <summary>
		/// Falls back to 7000 only until LoadSettings runs, because afterwards args.PortNumber
		/// always has a value.
		/// </summary>
		public ushort PortNumber => this.args.PortNumber ?? (ushort)7000;
		/// <summary>
		/// Resolution order: the parent's Url when a parent is set, else the Url of the first
		/// reference whose BackendType is Gateway, else this backend's own Url.
		/// </summary>
		public string GatewayUrl => this.parent != null && this.parent is not null ? this.parent.Url : (this.references is not null && this.references.Count > 0 && this.references.Where(b => b.BackendType == BackendApplication.Gateway).FirstOrDefault() is not null ? this.references.Where(b => b.BackendType == BackendApplication.Gateway).FirstOrDefault()!.Url : Url);
		public AuthenticationStatus AuthenticationStatus
		{
			get => this.authenticationStatus;
			set => this.authenticationStatus = value;
		}
		public string JwtToken
		{
			get => this.jwtToken;
			set => this.jwtToken = value;
		}
		/// <summary>
		/// Returns false when SP identification is off, when the application is not built, when no
		/// ILdapService is registered, or when the check does not succeed. A warning is logged only
		/// in the last case.
		/// </summary>
		public bool IsOnSpDomain
		{
			get
			{
				if(!this.args.UseSpIdentification)
				{
					return false;
				}

				IServiceScope? scopeProvider = this.application?.Services.CreateScope();

				try
				{
					if(scopeProvider?.ServiceProvider.GetService(typeof(ILdapService)) is ILdapService ldapSvc)
					{
						// The task is read through Result, so the getter blocks until the LDAP
						// check completes.
						var inSpDomainTask = ldapSvc.IsCurrentUserInSpDomain();

						if(inSpDomainTask.Result is not null && inSpDomainTask.Result.IsSuccess)
						{
							return inSpDomainTask.Result.Value;
						}

						this.logger.Warn($"LDAP check failed: {inSpDomainTask.Exception}");
					}
				}
				finally
				{
					// The scope is disposed whether the check returns, fails or throws.
					scopeProvider?.Dispose();
				}

				return false;
			}
		}
		public BackendRunArgs Args => this.args;
		IReadOnlyList<BackendVersion> versions = null!;
		public IReadOnlyList<BackendVersion> Versions { get => this.versions; protected set => this.versions = value; }
		/// <summary>
		/// The first version flagged IsDefault, or the type's default value when none is.
		/// </summary>
		public BackendVersion DefaultVersion => this.Versions.FirstOrDefault(v => v.IsDefault);
		public IReadOnlyList<BackendVersion> DeprecatedVersions => this.Versions.Where(v => v.IsDeprecated).ToList();
		public WebApplicationBuilder Builder => this.builder;
		public WebApplication Application => this.application;
		/// <summary>
		/// Creates and stores an empty list on first read, so callers can Add without a null check.
		/// </summary>
		public List<IBackend> References => references ?? (references = new List<IBackend>());
		public IBackend Parent { get => this.parent; set => this.parent = value; }
		#region Protected methods
		/// <summary>
		/// Throws before starting anything if the application or either URL from LoadSettings is
		/// missing. With async set, RunAsync is started without awaiting it, so this method returns
		/// while the server keeps running. Otherwise Run blocks until shutdown.
		/// </summary>
		private void RunApplication(bool async = false)
		{
			if(this.application is null)
			{
				throw new InvalidOperationException(BackendRunErrorMessages.BackendNotFullyInitialized);
			}

			if(this.applicationUrl is null)
			{
				throw new ArgumentNullException(nameof(applicationUrl));
			}

			if(this.browserUrl is null)
			{
				throw new ArgumentNullException(ApplicationConstants.BrowserUrlEnvironmentVariableKey);
			}

			// Only in Development, and only when launch settings are overridden, is the resolved
			// application URL written into the process environment variable.
			if(this.overrideLaunchSettings)
			{
				if(this.args.Environment == Environments.Development)
				{
					Environment.SetEnvironmentVariable(ApplicationConstants.ApplicationUrlsEnvironmentVariableKey, this.applicationUrl);
				}
			}

			this.logger.Debug(BackendManagementConstants.LoadingAndRegisteringApplicationEventHooks);

			this.ManageApplicationLifetime();

			if(this.args.AsWindowsService)
			{
				List<string> ipList = [];

				// The list starts empty and is filled through ref with the addresses the profile
				// publishes.
				ServiceProfile profile = BuildAdvertizerServiceProfile(this.args.PortNumber ?? (ushort)7000, ref ipList);

				using ServiceDiscovery advertizer = new();

				advertizer.Advertise(profile);

				this.application.Run();

				// Reached only after Run returns on shutdown, so the service stays advertised for
				// the whole run.
				advertizer.Unadvertise(profile);
			}
			else
			{
				if(async)
				{
					_ = this.application.RunAsync();
				}
				else
				{
					this.application.Run();
				}
			}
		}
		/// <summary>
		/// Attaches three callbacks to the host lifetime. Each sets status and pushes this backend
		/// to every client of the notification hub without awaiting the send. If no hub context is
		/// registered the status still changes but nothing is sent. If no IHostApplicationLifetime
		/// is registered no callbacks are attached and status never changes.
		/// </summary>
		protected virtual void ManageApplicationLifetime()
		{
			if(this.application is null)
			{
				throw new InvalidOperationException(BackendRunErrorMessages.BackendNotFullyInitialized);
			}

			if(this.browserUrl is null)
			{
				throw new ArgumentNullException(ApplicationConstants.BrowserUrlEnvironmentVariableKey);
			}

			// Resolved once here and captured by all three callbacks.
			var hubContext = this.application.Services.GetService(typeof(IHubContext<BackendNotificationHub, IBackendNotificationClient>)) as IHubContext<BackendNotificationHub, IBackendNotificationClient>;

			if(this.application.Services.GetService(typeof(IHostApplicationLifetime)) is IHostApplicationLifetime lifetime)
			{
				_ = lifetime.ApplicationStarted.Register(() =>
				{
					this.logger.Trace(BackendRunMessages.BackendRunApplicationStarted);

					// A failure to open the browser (on an OS other than Windows, Linux or macOS,
					// for one) is logged, so the status below is still set.
					try
					{
						// LoadSettings forces overrideLaunchSettings to true whenever
						// LaunchBrowser is on, so in practice LaunchBrowser alone decides this.
						if(this.args.LaunchBrowser && this.overrideLaunchSettings)
						{
							ProcessStartInfo processInfo;

							if(RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
							{
								processInfo = new ProcessStartInfo(ApplicationConstants.WindowsLinuxBrowserProcessInfoCommand, ApplicationConstants.WindowsBrowserProcessInfoArgumentsPrefix + this.browserUrl);
							}
							else if(RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
							{
								processInfo = new ProcessStartInfo(ApplicationConstants.XdgGnomeBrowserProcessInfoCommand, this.browserUrl);
							}
							else if(RuntimeInformation.IsOSPlatform(OSPlatform.OSX))
							{
								processInfo = new ProcessStartInfo(ApplicationConstants.MacOsBrowserProcessInfoCommand, this.browserUrl);
							}
							else
							{
								throw new InvalidOperationException(ErrorMessageConstants.OperatingSystemNotSupportedForOpeningBackendStatusPage);
							}

							_ = Process.Start(processInfo);
						}
					}
					catch(Exception ex)
					{
						this.logger.Warn(ex, ex.Message);
					}

					this.status = BackendStatus.Running;
					// StartTime is recorded in UTC when startup completes, not when RunApplication
					// is called.
					this.startTime = DateTime.UtcNow;

					_ = hubContext?.Clients.All.NotifyBackendStatusUpdated(this);
				});
				_ = lifetime.ApplicationStopping.Register(() =>
				{
					this.logger.Trace(BackendRunMessages.BackendRunApplicationStopping);

					this.status = BackendStatus.Stopping;

					_ = hubContext?.Clients.All.NotifyBackendStatusUpdated(this);
				});
				_ = lifetime.ApplicationStopped.Register(() =>
				{
					this.logger.Trace(BackendRunMessages.BackendRunApplicationStopped);

					this.status = BackendStatus.Stopped;

					_ = hubContext?.Clients.All.NotifyBackendStatusUpdated(this);
				});
			}
		}
		/// <summary>
		/// Publishes the service as "gartevia" under "_http._tcp.local". For each address it adds
		/// numbered properties, such as hostname1 and backend-details-url1, each pointing at that
		/// address on the given port.
		/// </summary>
		protected virtual ServiceProfile BuildAdvertizerServiceProfile(ushort portNumber, ref List<string> ipList)
		{
			// Entries that do not parse as IP addresses are dropped. If none remain, null is
			// passed and the profile picks its own addresses.
			var ips = new List<IPAddress>();

			foreach(var ipElement in ipList)
			{
				if(IPAddress.TryParse(ipElement, out var ip))
				{
					ips.Add(ip);
				}
			}

			ServiceProfile profile =
				new(instanceName: BackendBase.ServicePublicName, serviceName: BackendBase.ZeroConfDnsName, port: portNumber, addresses: ips.Count > 0 ? ips : null);

			// Only A records are copied, so IPv6 addresses get no numbered properties. The caller
			// sees the added entries through ref.
			ipList.AddRange(profile.Resources.Where(r => r.Type == DnsType.A).Select(r => r is ARecord ? ((ARecord)r).Address.ToString() : string.Empty));

			var c = 1;
			foreach(var ip in ipList)
			{
				profile.AddProperty($"hostname{c}", $"http://{ip}:{portNumber}/swagger");
				profile.AddProperty($"backend-details-url{c}", $"http://{ip}:{portNumber}/api/backend/details");
				profile.AddProperty($"backend-files-info-url{c}", $"http://{ip}:{portNumber}/api/backend/files");
				c++;
			}

			// The unnumbered hostname holds the machine name, unlike the numbered Swagger URLs.
			profile.AddProperty("hostname", Environment.MachineName);
			profile.AddProperty("port", portNumber.ToString());
			profile.AddProperty("instanceName", AppDomain.CurrentDomain.FriendlyName);

			return profile;
		}
		private void ConfigureAsWindowsService(WindowsServiceLifetimeOptions configure)
		{
			// The Windows service is named after Name.
			configure.ServiceName = this.Name;
		}
		/// <exception cref="InvalidOperationException"></exception>
		protected virtual void RunChildrenBackends(BackendsSettings beSettings)
		{
			// Called last by LoadSettings with the parsed settings. The base only checks the
			// builder, so overrides keep the guard by calling it.
			if(this.builder is null)
			{
				throw new InvalidOperationException(BackendRunErrorMessages.BackendNotFullyInitialized);
			}
		}
		/// <exception cref="InvalidOperationException"></exception>
		protected virtual void LoadSettings()
		{
			// Runs before the application is built, because it adds configuration sources,
			// registers singletons and sets URLs on the builder.
			this.logger.Trace(BackendRunMessages.LoadingSettings);

			if(this.builder is null)
			{
				throw new InvalidOperationException(BackendRunErrorMessages.BackendNotFullyInitialized);
			}

			// Only environment variables carrying the backend prefix are read.
			_ = this.builder?.Configuration.AddEnvironmentVariables(ApplicationConstants.BackendEnvironmentVariablesKeyPrefix);

			// Configuration files are set only when the executing assembly's location resolves to
			// a parent directory.
			if(System.Reflection.Assembly.GetExecutingAssembly() is not null && System.Reflection.Assembly.GetExecutingAssembly().Location is not null && Directory.GetParent(System.Reflection.Assembly.GetExecutingAssembly().Location) is not null)
			{
				this.logger.Trace(ApplicationConstants.WorkingDirectory + Directory.GetParent(System.Reflection.Assembly.GetExecutingAssembly().Location)!.FullName);

				this.builder?.SetConfigurationFiles();
			}

			var beSettings = new BackendsSettings();

			this.builder?.Configuration.GetSection(ApplicationConstants.BackendBaseConfigurationSectionName).Bind(beSettings, options => options.BindNonPublicProperties = true);

			var beChildren = this.builder?.Configuration.GetSection(ApplicationConstants.BackendBaseConfigurationSectionName).GetChildren();

			if(beChildren is not null && beChildren.Count() > 0)
			{
				this.logger.Trace(ApplicationConstants.PopulatingBackendSettings);

				foreach(var beChild in beChildren)
				{
					var backendSettings = new BackendSettings() { Name = beChild.Key };

					beChild.Bind(backendSettings, options => options.BindNonPublicProperties = true);

					// An https value wins over an http value in the same section. With neither,
					// Protocol and Url keep what binding gave them.
					var value = beChild.GetValue<string>(Protocols.Https);

					if(value is not null)
					{
						backendSettings.Protocol = Protocols.Https;
						backendSettings.Url = value;
					}
					else
					{
						value = beChild.GetValue<string>(Protocols.Http);

						if(value is not null)
						{
							backendSettings.Protocol = Protocols.Http;
							backendSettings.Url = value;
						}
					}

					if(!String.IsNullOrEmpty(backendSettings.Url))
					{
						var portNumber = 7000;
						var splits = backendSettings.Url.Split(':');

						if(splits.Length == 3 && !String.IsNullOrEmpty(splits[2]) && Int32.TryParse(splits[2], out portNumber))
						{
							backendSettings.PortNumber = portNumber;
						}
					}

					// An entry is registered only if its section key parses as a
					// BackendApplication other than Unknown, its protocol is http or https, and its
					// port is positive. Anything else is silently skipped.
					if(!String.IsNullOrEmpty(backendSettings.Name) && Enum.TryParse<BackendApplication>(backendSettings.Name, out var backendType) && backendType != BackendApplication.Unknown && !String.IsNullOrEmpty(backendSettings.Protocol))
					{
						if(backendSettings.Protocol.Equals(Protocols.Http, StringComparison.OrdinalIgnoreCase) || backendSettings.Protocol.Equals(Protocols.Https, StringComparison.OrdinalIgnoreCase))
						{
							if(backendSettings.PortNumber > 0)
							{
								beSettings.Backends.Add(backendSettings.Name, backendSettings);

								this.logger.Trace($"Settings for {backendSettings.Name} backend: protocol {backendSettings.Protocol} port {backendSettings.PortNumber} references {String.Join(", ", backendSettings.References)}");
							}
						}
					}
				}
			}

			// Parameters are bound from the configuration root, not from a section.
			var parametersSettings = new ParametersSettings();
			this.builder?.Configuration.Bind(parametersSettings, options => options.BindNonPublicProperties = true);

			// Registered as these same instances, so consumers receive the objects filled here.
			this.builder?.Services.AddSingleton<BackendsSettings>(beSettings);
			this.builder?.Services.AddSingleton<ParametersSettings>(parametersSettings);

			this.logger.Trace(ApplicationConstants.BackendSettingsPopulationComplete);

			// The description, root URL, protocol and port are all looked up by ShortName, the
			// first dot-separated part of Name (Cad of Cad.API), so a section key must match that
			// name, ignoring case.
			this.description = beSettings.Backends
				.Where(b => b.Key.Equals(this.ShortName, StringComparison.OrdinalIgnoreCase))
				.Select(b => b.Value.Description)
				.FirstOrDefault() ?? string.Empty;

			this.rootUrl = beSettings.Backends
				.Where(b => b.Key.Equals(this.ShortName, StringComparison.OrdinalIgnoreCase))
				.Select(b => b.Value.RootUrl)
				.FirstOrDefault() ?? string.Empty;

			// With no matching entry the protocol defaults to https.
			this.args.Protocol = beSettings.Backends
				.Where(b => b.Key.Equals(this.ShortName, StringComparison.OrdinalIgnoreCase))
				.Select(b => b.Value.Protocol)
				.FirstOrDefault() ?? Protocols.Https;

			// A backend with no matching settings entry yields null here, so the HasValue test
			// below falls back to the default port.
			this.args.PortNumber = (ushort?)beSettings.Backends
				.Where(b => b.Key.Equals(this.ShortName, StringComparison.OrdinalIgnoreCase))
				.Select(b => (ushort?)b.Value.PortNumber)
				.FirstOrDefault();

			this.logger.Trace(ApplicationConstants.BackendSettingsPopulationComplete);

			var defaultUrls = this.builder?.Configuration[ApplicationConstants.ApplicationUrlsEnvironmentVariableKey];

			if(defaultUrls is not null)
			{
				var urls = defaultUrls.Split(';', StringSplitOptions.None);

				if(urls.Count() > 0)
				{
					var url = urls.Where(url => url.StartsWith($"{this.args.Protocol.ToLower()}:")).FirstOrDefault();

					if(url is not null && UInt16.TryParse(url.Substring(url.LastIndexOf(':') + 1).Replace("/", ""), out var urlPort))
					{
						this.defaultPortNumber = urlPort;
					}
				}
			}

			if(!this.defaultPortNumber.HasValue)
			{
				// Used when no URL matches the protocol or its port does not parse.
				this.defaultPortNumber = 7000;
			}

			// Without a configured port the default is used and overrideLaunchSettings stays
			// false. With one, it is true only when the two differ, such as a configured 7010
			// against a URL port of 5001.
			if(!this.args.PortNumber.HasValue)
			{
				this.args.PortNumber = this.defaultPortNumber;
			}
			else
			{
				this.overrideLaunchSettings = (int?)this.args.PortNumber != (int?)this.defaultPortNumber;
			}

			if(!this.overrideLaunchSettings && this.args.LaunchBrowser)
			{
				this.overrideLaunchSettings = true;
			}

			// The browser URL uses the machine name, not localhost. With BindOnlyLocalhost the
			// server binds to localhost only, and the browser URL follows it.
			this.browserUrl = $"{this.args.Protocol.ToLower()}://{Environment.MachineName}:{this.args.PortNumber}";

			if(this.args.BindOnlyLocalhost)
			{
				this.applicationUrl = $"{this.args.Protocol.ToLower()}://localhost:{this.args.PortNumber}";
				this.browserUrl = this.applicationUrl;
			}
			else
			{
				this.applicationUrl =
					$"{this.args.Protocol.ToLower()}://*:{this.args.PortNumber}"; //http://*:5000;https://*:5500
			}

			// Sets the bind address on the web host builder, which must happen before the
			// application is built.
			_ = HostingAbstractionsWebHostBuilderExtensions.UseUrls(this.builder!.WebHost, this.applicationUrl);

			this.logger.Trace($"Application URL set to {this.applicationUrl}");

			// Startup authentication values come from configuration only in Development. Elsewhere
			// args keeps what the caller gave.
			if(this.builder!.Environment.IsDevelopment())
			{
				this.logger.Trace(BackendRunMessages.CheckingAuthenticationAtStartup);

				var startupSettings = new StartupSettings();
				this.builder.Configuration.GetSection(BackendRunConstants.WebApplicationStartupSettingsKey).Bind(startupSettings, options => options.BindNonPublicProperties = true);

				this.args.AuthenticateAtStartup = startupSettings.AuthenticationAtStartup;
				this.args.ApiKey = startupSettings.ApiKey;
				this.args.UserName = startupSettings.UserName;
				this.args.UserPassword = startupSettings.UserPassword;
				this.args.ScalarTheme = startupSettings.ScalarTheme;

				// Startup authentication without an API key only logs a warning, and loading
				// continues.
				if(this.args.AuthenticateAtStartup && String.IsNullOrEmpty(this.args.ApiKey))
				{
					this.logger.Warn(BackendRunErrorMessages.BackendRunAuthenticationAtStartupWarning);
				}
			}

			this.RunChildrenBackends(beSettings);
		}
		/// <param name="configuration"></param>
		protected virtual async Task<bool> ConfigureDatabaseSettings(DatabaseServerConfiguration configuration)
		{
			// Throws unless server, database, user and password are all non-empty, then copies
			// them into the application's configuration. When the application is not built,
			// nothing is written but true is still returned. The method completes synchronously.
			this.logger.Trace(BackendRunMessages.GetDatabaseServerConfigurationSettings);

			if(configuration is null)
			{
				throw new ArgumentNullException(nameof(configuration));
			}

			if(String.IsNullOrEmpty(configuration.DatabaseServer) || String.IsNullOrEmpty(configuration.DatabaseName) || String.IsNullOrEmpty(configuration.DatabaseUser) || String.IsNullOrEmpty(configuration.DatabasePassword))
			{
				this.logger.Error(BackendRunErrorMessages.DatabaseConfigurationInformationNotProvided);

				throw new ArgumentException(BackendRunErrorMessages.DatabaseConfigurationInformationNotProvided, nameof(configuration));
			}

			if(this.Application is not null)
			{
				this.Application.Configuration["PersistenceServerUrl"] = configuration.DatabaseServer;
				this.Application.Configuration["PersistenceDatabase"] = configuration.DatabaseName;
				this.Application.Configuration["PersistenceUser"] = configuration.DatabaseUser;
				this.Application.Configuration["PersistencePassword"] = configuration.DatabasePassword;
			}
			
			return await Task.FromResult(true);
		}
		/// <param name="configuration"></param>
		protected virtual async Task<bool> ConfigureLicenseSettings(LicenseServerConfiguration configuration)
		{
			// Requires a non-empty license server, which is written to LicenseServerUrl only once
			// the application exists. True is returned either way.
			this.logger.Trace(BackendRunMessages.GetLicenseServerConfigurationSettings);

			if(configuration is null)
			{
				throw new ArgumentNullException(nameof(configuration));
			}

			if(String.IsNullOrEmpty(configuration.LicenseServer))
			{
				this.logger.Error(BackendRunErrorMessages.LicenseServerConfigurationInformationNotProvided);

				throw new ArgumentException(BackendRunErrorMessages.LicenseServerConfigurationInformationNotProvided, nameof(configuration));
			}

			if(this.Application is not null)
			{
				this.Application.Configuration["LicenseServerUrl"] = configuration.LicenseServer;
			}
			
			return await Task.FromResult(true);
		}
		/// <exception cref="InvalidOperationException"></exception>
		protected virtual void RegisterServices()
		{
			// The base only checks the builder. Services added by overrides must be registered
			// before the application is built.
			this.logger.Trace(BackendRunTraceMessages.BackendRegisterServices);

			if(this.builder is null)
			{
				throw new InvalidOperationException(BackendRunErrorMessages.BackendNotFullyInitialized);
			}
		}
		/// <exception cref="InvalidOperationException"></exception>
		protected virtual void AddMiddlewares()
		{
			// Unlike RegisterServices this needs the built application, so it comes after Build.
			// The base only checks that the instance exists.
			this.logger.Trace(BackendRunMessages.RegisteringMiddlewares);

			if(this.application is null)
			{
				throw new InvalidOperationException(BackendRunErrorMessages.WebApplicationInstanceNull);
			}
		}
		/// <summary>
		/// This method may be overridden to add actions to the validation pipeline of the step.
		/// </summary>
		protected virtual void AddBackendServices() =>
			_ = this.builder ?? throw new InvalidOperationException(BackendRunTraceMessages.BackendCannotBeConfiguredBecauseOfBuilderNullInstance);

		/// <summary>
		/// This method may be overridden to add actions to the validation pipeline of the step.
		/// </summary>
		protected virtual void AddDatabaseServices()
		{
			// After tracing, the only check is that the builder exists, with the same error as
			// AddBackendServices.
			this.logger.Trace(BackendRunTraceMessages.BackendAddDatabaseServices);
			_ = this.builder ?? throw new InvalidOperationException(BackendRunTraceMessages.BackendCannotBeConfiguredBecauseOfBuilderNullInstance);
		}

		/// <summary>
		/// This method may be overridden to add actions to the validation pipeline of the step.
		/// </summary>
		protected virtual void ConfigureDatabaseServices()
		{
			// Like AddDatabaseServices, the base traces and checks the builder, and overrides
			// supply the actual configuration.
			this.logger.Trace(BackendRunTraceMessages.BackendConfigureDatabaseServices);
			_ = this.builder ?? throw new InvalidOperationException(BackendRunTraceMessages.BackendCannotBeConfiguredBecauseOfBuilderNullInstance);
		}
		#endregion Protected methods
	}
}
