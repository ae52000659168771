/*
 * Creates an Autofac lifetime scope from given database parameters and a contributor.
 */
using Autofac;
using Jalvavel.Logic.Objects;

namespace GarteVia.Cn.API
{
    public interface IIsolatedLifetimeScopeFactory
    {
        ILifetimeScope Create(IDbParams dbParams, IContributor contributor);
    }
}
