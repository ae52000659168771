/*
 * A read-only view given to work inside an isolated scope. T is covariant, so a context for a
 * derived service can stand in for a base one.
 */
using Autofac;
using Microsoft.Owin;
using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Services.Handling;
using Jalvavel.Logic.Services.WorkUnit;
using System.Net.Http;
using System.Security.Claims;

namespace GarteVia.Cn.API
{
    public interface IScopeContext<out T>
    {
        IDbParams DbParams { get; }
        IContributor Contributor { get; }
        T Service { get; }
        IWorkUnitService WorkUnitService { get; }
    }
}
