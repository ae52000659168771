using System;
using System.Linq;

namespace ObvaTec.Parameters;

/// <summary>
/// TParam is covariant, so a source of a derived parameter type can be used where a source of its
/// base type is expected. SourceType states the only runtime type that Convert accepts.
/// </summary>
public interface IApplicationParameterSource<out TParam>
{
    Type SourceType { get; }

    /// <summary>
    /// Converts the specified source object into an instance of the defined or inherited type.
    /// </summary>
    /// <param name="source">The source object to convert. Cannot be null.</param>
    /// <exception cref="ArgumentNullException"></exception>
    /// <exception cref="ArgumentException"><paramref name="source" /> is not of type <see cref="SourceType"/>.</exception>
    /// <returns>An instance of the defined or inherited type.</returns>
    TParam Convert(object source);
}

/// <summary>
/// Represents parameter source conversion without specifying which parameter definition it belongs to.
/// This is used to provide a common interface for parameter sources that can convert from a specific source type to a specific parameter type.
/// </summary>
public interface IApplicationParameterSource<out TParam, in TSource>
{
    /// <summary>
    /// Converts a value from the source type <typeparamref name="TSource"/> to the parameter type <typeparamref name="TParam"/>.
    /// This method is used to retrieve and transform parameter values from different sources (such as files, databases, or APIs) to the required parameter type.
    /// </summary>
    /// <param name="source">The value from the source to be converted.</param>
    /// <returns>The converted value of the parameter.</returns>
    TParam Convert(TSource source);
}
