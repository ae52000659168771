/*
 * Registers API versioning and the versioned API explorer on a host builder's services, using the
 * backend's major and minor version as the default. Requests that name no version get that
 * default, and responses report the supported versions.
 */
using Asp.Versioning;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using NLog;
using ObvaTec;

namespace GarteVia.Core.Extensions.Builder
{
	public static class ApiVersioningBuilderExtensions
	{
		public static TBuilder AddApiVersioningServices<TBuilder>(this TBuilder builder, IBackend backend) where TBuilder : IHostApplicationBuilder
		{
			var logger = LogManager.GetCurrentClassLogger();
			logger.Trace($"Entering {nameof(AddApiVersioningServices)}{nameof(ApiVersioningBuilderExtensions)}");
			var defaultVersion = backend.DefaultVersion;
			builder.Services.AddApiVersioning(options =>
			{
				options.DefaultApiVersion = new ApiVersion(defaultVersion.Major, defaultVersion.Minor);
				options.AssumeDefaultVersionWhenUnspecified = true;
				options.ReportApiVersions = true;
			}).AddApiExplorer(options =>
			{
				// The literal 'v' prefixes each explorer group name, and SubstituteApiVersionInUrl
				// replaces the route's version parameter with the actual version.
				options.GroupNameFormat = "'v'VVV";
				options.SubstituteApiVersionInUrl = true;
			});
			return builder;
		}
	}
}
