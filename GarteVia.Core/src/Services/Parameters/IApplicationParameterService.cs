/*
 * Reads one typed parameter, chosen by a selector over TDomain's parameter definitions.
 */
using System;
using ObvaTec.Parameters;

namespace GarteVia.Core.Services.Parameters;

public interface IApplicationParameterService<TDomain>
    where TDomain : ApplicationParameters, new()
{
    T Get<T>(Func<TDomain, ApplicationParameterDefinition<T>> selector);
}
