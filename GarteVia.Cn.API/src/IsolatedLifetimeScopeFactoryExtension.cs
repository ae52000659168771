/*
 * Adds two extension methods to the isolated scope factory that pass a work unit to
 * WorkUnit.WorkUnitRunner and return the Guid it produces. Run takes a function that picks the
 * work unit from the scope context. RunType uses the scope's TWorkUnit service and also passes
 * typed arguments.
 */
using Autofac;
using Microsoft.Owin;
using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Services.Handling;
using Jalvavel.Logic.Services.WorkUnit;
using System;
using System.Net.Http;
using System.Security.Claims;
using System.Web;

namespace GarteVia.Cn.API
{
    public static class IsolatedLifetimeScopeFactoryExtension
    {
        public static Guid Run<T>(this IIsolatedLifetimeScopeFactory isolatedScopeFactory, IDbParams dbParams, IContributor contributor, Func<IScopeContext<T>, IWorkUnit> workUnit)
        {
            return WorkUnit.WorkUnitRunner<T>.Run(isolatedScopeFactory, dbParams, contributor, workUnit);
        }
        public static Guid RunType<TArgs, TWorkUnit>(this IIsolatedLifetimeScopeFactory isolatedScopeFactory, IDbParams dbParams, IContributor contributor, TArgs args) where TWorkUnit : IWorkUnit<TArgs> where TArgs : IWorkUnitArgs
        {
            // The resolved service is itself the work unit, which is valid because TWorkUnit must
            // implement IWorkUnit<TArgs>.
            Func<IScopeContext<TWorkUnit>, IWorkUnit<TArgs>> selector = context => context.Service;
            return WorkUnit.WorkUnitRunner<TWorkUnit>.Run<TArgs>(isolatedScopeFactory, dbParams, contributor, selector, args);
        }
    }
}
