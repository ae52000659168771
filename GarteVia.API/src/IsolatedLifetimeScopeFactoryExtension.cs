/*
 * Extension methods that start a work unit in an isolated lifetime scope. They pass the scope
 * factory, database parameters and contributor to WorkUnitRunner and return the Guid it produces.
 */
using Autofac;
using Autofac.Features.OwnedInstances;
using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Services.WorkUnit;
using System;
using Autofac.Core.Resolving.Pipeline;
using GarteVia.API.WorkUnit;
using Autofac.Core;

namespace GarteVia.API
{
    public static class IsolatedLifetimeScopeFactoryExtension
    {
        public static System.Guid Run<T>(this IIsolatedLifetimeScopeFactory isolatedScopeFactory,
            IDbParams dbParams, IContributor contributor, Func<IScopeContext<T>, IWorkUnit> workUnit)
        {
            return WorkUnitRunner<T>.Run(isolatedScopeFactory, dbParams, contributor, workUnit);
        }

        public static System.Guid RunType<TArgs, TWorkUnit>(this IIsolatedLifetimeScopeFactory isolatedScopeFactory,
           IDbParams dbParams, IContributor contributor, TArgs args )
            where TArgs : IWorkUnitArgs where TWorkUnit : IWorkUnit<TArgs>
        {
            // The work unit is the service the scope resolves for TWorkUnit itself, and args is
            // passed to the runner separately.
            Func<IScopeContext<TWorkUnit>, IWorkUnit<TArgs>> func = (context) => context.Service;

            return WorkUnitRunner<TWorkUnit>.Run(isolatedScopeFactory, dbParams, contributor, func, args);
        }
    }
}
