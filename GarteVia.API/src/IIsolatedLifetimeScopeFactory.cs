/*
 * Builds an Autofac lifetime scope from database parameters and a contributor.
 */
using Autofac;
using Jalvavel.Logic.Objects;

namespace GarteVia.API
{
	public interface IIsolatedLifetimeScopeFactory
	{
		ILifetimeScope Create(IDbParams dbParams, IContributor contributor);
	}
}
