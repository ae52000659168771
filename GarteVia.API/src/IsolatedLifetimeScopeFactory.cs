/*
 * Creates child Autofac lifetime scopes tagged WorkUnit, each one registered through
 * Startup.ConfigureIoC with its own copies of the database parameters and the contributor.
 */
using System.Web;
using Autofac;
using ValvoNia.Base;
using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Services.WorkUnit;

namespace GarteVia.API {
	/// <summary>
	/// Simple utility class to wraps autofac operations
	/// </summary>
	public class IsolatedLifetimeScopeFactory: IIsolatedLifetimeScopeFactory {
		public const string ScopeName = "WorkUnit";
		private readonly ILifetimeScope scope;

		public IsolatedLifetimeScopeFactory(ILifetimeScope scope) {
			this.scope = scope;
		}

		public ILifetimeScope Create(IDbParams dbParams, IContributor contributor) {
			// The lambda below captures these copies, so the new scope gets the objects returned
			// by Copy rather than the caller's instances.
			var currentDbParams = dbParams.Copy();
			var currentContributor = contributor.Copy();

			return scope.BeginLifetimeScope(ScopeName, builder => {
				// configure the container
				Startup.ConfigureIoC(builder, null, null, currentDbParams, currentContributor);
			});
		}
	}
}
