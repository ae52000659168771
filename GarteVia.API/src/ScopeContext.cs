/*
 * Bundles the database parameters, the contributor, the work-unit service and a service of type T,
 * which are set only in the constructor and exposed through read-only properties.
 */
using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Services.WorkUnit;

namespace GarteVia.API {
	public class ScopeContext<T>: IScopeContext<T> {
		private IDbParams dbParams;
		public IDbParams DbParams { get { return dbParams; } }

		private IContributor contributor;
		public IContributor Contributor { get { return contributor; } }

		private IWorkUnitService workUnitService;
		public IWorkUnitService WorkUnitService { get { return workUnitService; } }

		private T service;
		public T Service { get { return service; } }

		/// <summary>
		/// No argument is checked, so null values pass straight through to the properties.
		/// </summary>
		public ScopeContext(IDbParams dbParams, IContributor contributor, IWorkUnitService workUnitService, T service) {
			this.dbParams = dbParams;
			this.contributor = contributor;
			this.workUnitService = workUnitService;
			this.service = service;
		}
	}
}
