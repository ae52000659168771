/*
 * Base classes from which parameter sets create typed parameter definitions by key, optionally
 * with a converter, each linked back to the set that made it. The argument-bearing variant keeps
 * one value fixed at construction; the database variant uses a BackendApplication as that value
 * and creates global and per-company sets on demand.
 */
using ObvaTec.Enums;

namespace ObvaTec.Parameters;

public abstract class ApplicationParameters<TArgs> : ApplicationParameters
{
    private readonly TArgs _argument;
    public TArgs Argument => _argument;

    protected ApplicationParameters(TArgs argument)
    {
        _argument = argument;
    }
}

public abstract class ApplicationParameters
{
    protected ApplicationParameters() { }

    protected ApplicationParameterDefinition<TParam> Get<TParam>(string key)
    {
        if (string.IsNullOrWhiteSpace(key))
        {
            throw new ArgumentException($"{nameof(key)} cannot be null or empty.", nameof(key));
        }

        return new ApplicationParameterDefinition<TParam>(this, key);
    }

    protected ApplicationParameterDefinition<TParam, TSource> Get<TParam, TSource>(string key, Func<TSource, TParam> converter)
    {
        if (converter == null)
        {
            throw new ArgumentNullException(nameof(converter));
        }

        if (string.IsNullOrWhiteSpace(key))
        {
            throw new ArgumentException($"{nameof(key)} cannot be null or empty.", nameof(key));
        }

        return new ApplicationParameterDefinition<TParam, TSource>(this, key, converter);
    }
}


public abstract class DataBaseApplicationParameters<TGlobalParameters, TCompanyParameters> : ApplicationParameters<BackendApplication>, 
    IDataBaseApplicationParameters
    where TGlobalParameters : ApplicationParameters, new()
    where TCompanyParameters : ApplicationParameters<int>
{
    public BackendApplication Domain => Argument;

    /// <summary>
    /// Builds a new instance through reflection on every call, so TCompanyParameters needs a public
    /// constructor taking the int id, or Activator throws at run time.
    /// </summary>
    public TCompanyParameters Company(int id) => (TCompanyParameters)Activator.CreateInstance(typeof(TCompanyParameters), id)!;

    /// <summary>
    /// Each access returns a fresh instance rather than a cached one.
    /// </summary>
    public TGlobalParameters Global => Activator.CreateInstance<TGlobalParameters>();

    public DataBaseApplicationParameters(BackendApplication domain) : base(domain)
    {
        
    }
}
