/*
 * Groups database parameters, a contributor, a work-unit service and a service of type T behind
 * get-only properties.
 */
using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Services.WorkUnit;

namespace GarteVia.Cn.API
{
    public interface IScopeContext<T>
    {
        IDbParams DbParams { get; }

        IContributor Contributor { get; }

        IWorkUnitService WorkUnitService { get; }

        T Service { get; }
    }
}
