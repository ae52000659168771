using GarteVia.Core.Configuration;
using GarteVia.Core.Extensions.Application;

namespace GarteVia.Core
{
	public abstract partial class BackendBase
	{
		/// <param name="args">The run arguments; defaults when null.</param>
		protected BackendBase(BackendRunArgs? args = null)
		{
			this.args = args ?? new BackendRunArgs();
			this.logger = NLog.LogManager.GetCurrentClassLogger();
		}

		/// <summary>
		/// The address of this backend as the browser and other backends reach it, known once the
		/// settings are loaded.
		/// </summary>
		public string Url => this.browserUrl ?? string.Empty;

		/// <summary>
		/// Builds the web application from the run arguments and the settings, registers the
		/// services and endpoints, and runs it: until it stops, or in the background when async.
		/// </summary>
		public virtual Task<bool> Run(bool async = false, CancellationToken cancellationToken = default)
		{
			this.status = ObvaTec.Enums.BackendStatus.Starting;

			this.options = new WebApplicationOptions
			{
				Args = this.args.CommandLineArguments,
				EnvironmentName = this.args.Environment,
				ContentRootPath = this.args.ContentRootPath,
			};
			this.builder = WebApplication.CreateBuilder(this.options);

			if(this.args.AsWindowsService)
			{
				this.builder.Host.UseWindowsService(this.ConfigureAsWindowsService);
			}

			this.LoadSettings();

			this.builder.Services.AddSingleton(this.args);
			this.builder.Services.AddBackendApiServices(this.args);
			this.builder.Host.AddBackend(this.builder, this);

			this.AddBackendServices();
			this.AddDatabaseServices();
			this.RegisterServices();

			this.application = this.builder.Build();

			this.ConfigureDatabaseServices();
			this.AddMiddlewares();

			this.application.UseExceptionHandler();
			this.application.UseCors();
			this.application.UseAuthentication();
			this.application.UseAuthorization();
			this.application.AddEndpoints(this);

			this.RunApplication(async);

			return Task.FromResult(true);
		}

		/// <summary>
		/// Stops the running application; false when none was built.
		/// </summary>
		public virtual async Task<bool> Stop(CancellationToken cancellationToken = default)
		{
			if(this.application is null)
			{
				return false;
			}

			await this.application.StopAsync(cancellationToken);

			return true;
		}

		/// <summary>
		/// Puts the backend on a builder that the program made itself (AddBackend), so that the
		/// backend's Builder is known without Run; a builder the backend already has stays.
		/// </summary>
		internal void UseBuilder(WebApplicationBuilder builder)
		{
			this.builder ??= builder;
		}

		public Task<bool> SetDatabaseServerConfiguration(DatabaseServerConfiguration configuration) =>
			this.ConfigureDatabaseSettings(configuration);

		public Task<bool> SetLicenseServerConfiguration(LicenseServerConfiguration configuration) =>
			this.ConfigureLicenseSettings(configuration);
	}
}
