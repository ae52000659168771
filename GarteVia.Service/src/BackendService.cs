using GarteVia.Authentication.API;
using GarteVia.Authorization.API;
using GarteVia.Cad.API;
using GarteVia.Core;
using GarteVia.Core.Endpoints;
using GarteVia.Core.Settings;
using GarteVia.Core.SqlData;
using GarteVia.DbUtils.API;
using GarteVia.Gateway;
using GarteVia.Process.API;
using GarteVia.Reporting.API;
using ObvaTec.Enums;
using GarteVia.Service.Services;
using GarteVia.Stock.API;
using GarteVia.Analysis.API;
using GarteVia.Data.API;

namespace GarteVia.Service;

/// <summary>
/// 🏠 Main backend service that orchestrates the startup and configuration of child backend applications.
/// Extends <see cref="SqlBackendBase"/> to provide specialized service functionality.
/// </summary>
public class BackendService : SqlBackendBase
{
	/// <summary>
	/// 🏗️ Initializes a new instance of the <see cref="BackendService"/> class.
	/// </summary>
	/// <param name="args">The backend runtime arguments. If null, default arguments are used.</param>
	public BackendService(BackendRunArgs? args = null) : base(args)
	{
		logger = NLog.LogManager.GetCurrentClassLogger();
		Versions = new List<BackendVersion> { new(1) { IsDefault = true } };
	}

	/// <summary>
	/// 🏷️ Gets the backend application type.
	/// </summary>
	public override BackendApplication BackendType => BackendApplication.Service;


	/// <summary>
	/// 🔄 Starts child backends based on the backend start configuration.
	/// Only executes when running as Windows Service.
	/// Iterates through configured backends, links their references and starts each one by invoking its Run method.
	/// </summary>
	/// <param name="beSettings">The backend start configuration.</param>
	protected override void RunChildrenBackends(BackendsSettings beSettings)
	{
		if (builder is null)
		{
			throw new InvalidOperationException("Web Host should be created at this point.");
		}

		// Children are only started when this host runs as a system service; otherwise nothing
		// happens.
		if (args.AsWindowsService)
		{
			if (beSettings.Backends?.Count is > 0)
			{
				logger.Trace("🔄 Starting child backends...");

				Dictionary<string, IBackend> backendCache = new();
				Dictionary<string, List<string>> references = new();

				foreach (BackendSettings item in beSettings.Backends.Values)
				{
					logger.Trace("Reading backend setting for '" + item.Name + "' .");

					// The name must parse to a BackendApplication other than None; every other
					// entry is only logged and skipped.
					if (item is not null && !string.IsNullOrEmpty(item.Name) && Enum.TryParse(item.Name, out BackendApplication application) &&
						application != BackendApplication.Unknown)
					{
						// A second setting with the same name is ignored, so the first entry wins.
						if (!backendCache.ContainsKey(item.Name))
						{
							// Default ports follow the count of created backends, e.g. the third
							// created one gets 7002 if it has no port of its own.
							int portNumber = item.PortNumber > 0 ? item.PortNumber : (7000 + backendCache.Count);
							string protocol = item.Protocol.Equals(BackendConstants.ProtocolHttps, StringComparison.OrdinalIgnoreCase)
								? BackendConstants.ProtocolHttps
								: BackendConstants.ProtocolHttp;
							string description = item.Description ?? BackendConstants.DefaultDescription;

							BackendRunArgs backendArgs = new BackendRunArgs(args)
							{
								ApplicationName = args.ApplicationName.Replace(BackendConstants.BackendPlaceholder, item.Name + "BackendService"),
								Description = description,
								LaunchBrowser = false,
								PortNumber = (ushort)portNumber,
								Protocol = protocol,
								RootUrl = item.RootUrl,
								IsGateway = false,
								AsWindowsService = false,
								BindOnlyLocalhost = true,
							};

							if (application == BackendApplication.Gateway)
							{
								backendArgs.ApplicationName = args.ApplicationName.Replace(BackendConstants.BackendPlaceholder, item.Name);
								backendArgs.IsGateway = true;
								backendArgs.BindOnlyLocalhost = false;
							}

							IBackend? run = application switch
							{
								BackendApplication.Gateway =>  new GarteVia.Gateway.Gateway(backendArgs),
								BackendApplication.Authentication =>  new BackendAuthentication(backendArgs),
								BackendApplication.Authorization =>  new BackendAuthorization(backendArgs),
								BackendApplication.Service =>  null,
								BackendApplication.Stock =>  new BackendStock(backendArgs),
								BackendApplication.Reporting =>  new BackendReporting(backendArgs),
								BackendApplication.Analysis =>  new BackendAnalysis(backendArgs),
								BackendApplication.DbUtils =>  new BackendDbUtils(backendArgs),
								BackendApplication.Data =>  new BackendData(backendArgs),
								BackendApplication.Cad =>  new BackendCad(backendArgs),
								BackendApplication.Process =>  new BackendProcess(backendArgs),
								_ =>  null,
							};

							if (run is not null)
							{
								// Both maps are keyed by the enum name, so later lookups use that
								// exact spelling.
								backendCache[application.ToString()] = run;
								// A missing reference list counts as none, which puts the backend
								// in the first start round.
								references[application.ToString()] = item.References ?? new List<string>();
							}
						}
					}
					else
					{
						logger.Warn("Backend '" + item?.Name + "' will not be run. It is an invalid application.");
					}
				}


				logger.Trace("🔄 References mapping...");
				Dictionary<string, bool> execAppList = new();
				if (backendCache?.Count is > 0)
				{
					if (references?.Count > 0)
					{
						// Round i starts backends whose longest chain of declared references is i
						// long, so a backend starts after the backends it references, e.g. no
						// references in round 0.
						for (int i = 0; i <= backendCache.Count; i++)
						{
							List<string> foundApplications = references.Keys.Where(r => StartRound(r, references, new HashSet<string>()) == i).ToList();
							// With no backend free of references nothing can start, so the method
							// returns without starting any.
							if (i == 0 && foundApplications.Count == 0)
							{
								logger.Error("No Backend application found without reference? Looping forever.");
								return;
							}

							foreach (string application in foundApplications)
							{
								// Only a started backend is skipped; one that failed earlier is
								// tried again.
								if (execAppList.ContainsKey(application) && execAppList[application])
								{
									logger.Warn("Backend '" + application + "' is already referenced. Skipping reference.");
									continue;
								}

								if (!backendCache.TryGetValue(application, out IBackend? currentBackend) || currentBackend == null)
								{
									logger.Error("Backend '" + application + "' not found in the references. Skipping reference.");
									continue;
								}

								if (references.TryGetValue(application, out List<string>? refs) && refs?.Count > 0)
								{
									foreach (string refApplication in refs)
									{
										// A reference is linked only if that backend already
										// started in an earlier step; it is not linked later.
										if (!execAppList.TryGetValue(refApplication, out bool isReferenced) || !isReferenced)
										{
											logger.Warn("Backend '" + application + "' is referencing to '" + refApplication + "' that is not loaded. Skipping reference.");
											continue;
										}

										if (backendCache.TryGetValue(refApplication, out IBackend? refBackend))
										{
											// The started dependency becomes a child of the
											// current backend and gets it as parent.
											currentBackend.References.Add(refBackend);
											refBackend.Parent = currentBackend;
											logger.Trace("Backend '" + refBackend.Name + "' is now referencing to '" + application + "'");
										}
										else
										{
											logger.Warn("Referenced backend '" + refApplication + "' not found for '" + application + "'. Skipping reference.");
										}
									}
								}

								try
								{
									logger.Trace("🔄 Starting backend '"+application+"' on port " + currentBackend.Args.PortNumber + " with protocol " + currentBackend.Args.Protocol + " .");
									// Run comes after linking so the backend starts with its
									// dependencies already attached.
									currentBackend.Run(true);
									execAppList[application] = true;
									
									// Only started backends are added to this host's references.
									this.References.Add(currentBackend);
								}
								catch (Exception e)
								{
									// A failed start is marked false, so backends that depend on
									// it skip the link with a warning.
									logger.Error(e, "Failed to start backend '" + application + "'. Will run independently.");
									execAppList[application] = false;
								}
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Gets the start round of a backend: 0 without references, otherwise one more than the deepest known reference.
	/// </summary>
	private static int StartRound(string application, Dictionary<string, List<string>> references, HashSet<string> visiting)
	{
		if (!references.TryGetValue(application, out List<string>? refs) || refs.Count == 0)
		{
			return 0;
		}

		visiting.Add(application);
		int deepest = 0;
		foreach (string refApplication in refs)
		{
			if (references.ContainsKey(refApplication) && !visiting.Contains(refApplication))
			{
				deepest = Math.Max(deepest, StartRound(refApplication, references, visiting));
			}
		}

		visiting.Remove(application);
		return deepest + 1;
	}

	/// <summary>
	/// ⚙️ Registers services for the backend service.
	/// Registers the endpoints of this assembly, the service dependencies and, when a database is used, the SQL data services.
	/// </summary>
	protected override void RegisterServices()
	{
		logger.Trace("🔧 Registering services");
		if (builder is null)
		{
			throw new InvalidOperationException("The builder is not set. Cannot register services.");
		}

		// Server.Endpoints - Auto-scan for endpoint implementations
		builder.Services.AddEndpoints(System.Reflection.Assembly.GetExecutingAssembly());

		// The added services receive this instance.
		GarteVia.Service.Services.DependencyInjection.AddServices(builder.Services, builder.Configuration, this);

		// Add SQL data services
		if (Args.UseDatabase)
		{
			// SQL data services are added only when the arguments enable a database.
			GarteVia.Service.Services.DependencyInjection.AddSqlDataServices(builder.Services, builder.Configuration, this);
		}
	}
}
