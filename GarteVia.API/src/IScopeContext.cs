/*
 * Read-only access to database parameters, a contributor, a work-unit service and a service of
 * type T.
 */
using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Services.WorkUnit;

namespace GarteVia.API
{
	public interface IScopeContext<T>
	{
		IDbParams DbParams { get; }
		IContributor Contributor { get; }

		IWorkUnitService WorkUnitService { get; }

		T Service { get; }
	}
}
