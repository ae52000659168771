/*
 * Resolves a typed parameter value by letting the caller pick a definition from one TDomain
 * instance, created with the service, then handing that definition to the subclass.
 */
using System;
using ObvaTec.Parameters;

namespace GarteVia.Core.Services.Parameters
{
	// ------------------------------------------------------------------
	// Base Service
	// ------------------------------------------------------------------
	public abstract class BaseApplicationParameterService<TDomain>
		: IApplicationParameterService<TDomain>
		where TDomain : ApplicationParameters, new()
	{
		public TDomain Domain => Domain_;

		private readonly TDomain Domain_ = new TDomain();
		public BaseApplicationParameterService()
		{

		}

		public T Get<T>(Func<TDomain, ApplicationParameterDefinition<T>> selector)
		{
			var definition = selector(Domain_);
			// The derived class's GetValue alone decides how the value is read or defaulted.
			return GetValue(definition);
		}

		protected abstract T GetValue<T>(
			ApplicationParameterDefinition<T> definition);
	}
}
