/*
 * Describes a typed parameter by its key and owning parameter set. The two-type form also carries
 * a converter from a source value to the parameter type, reachable strongly typed or through an
 * object-based interface.
 */
namespace ObvaTec.Parameters;

public class ApplicationParameterDefinition<TParam, TSource> : ApplicationParameterDefinition<TParam>, IApplicationParameterSource<TParam, TSource>, IApplicationParameterSource<TParam>
{
    public Func<TSource, TParam> Converter { get; private set; }

    public Type SourceType => typeof(TSource);

    internal ApplicationParameterDefinition(ApplicationParameters parent, string key, Func<TSource, TParam> Converter) : base(parent, key)
    {
        this.Converter = Converter;
    }

    public TParam Convert(TSource source)
    {
        return Converter(source);
    }

    /// <summary>
    /// Casts the object to TSource before converting, so a value of another type throws
    /// InvalidCastException.
    /// </summary>
    TParam IApplicationParameterSource<TParam>.Convert(object source) => Convert((TSource)source);
}

public class ApplicationParameterDefinition<TParam> : IApplicationParameterDefinition
{
    public ApplicationParameters Parent { get; init; }
    public string Key { get; init; }

    /// <summary>
    /// Rejects a null parent and a null, empty or whitespace key.
    /// </summary>
    internal ApplicationParameterDefinition(ApplicationParameters parent, string key)
    {
        if (parent == null)
        {
            throw new ArgumentNullException(nameof(parent));
        }

        if (string.IsNullOrWhiteSpace(key))
        {
            throw new ArgumentException($"{nameof(key)} cannot be null or empty.", nameof(key));
        }

        this.Parent = parent;
        this.Key = key;
    }
}
