/*
 * Reading enums this way falls back to a default value instead of failing. The wrapped
 * JsonStringEnumConverter first builds the per-type converter, and that converter is then wrapped
 * in EnumConverterDecorator<T>. Writes and property-name reads pass straight through, but a
 * JsonException from a value read is turned into GetDefaultValue<T>(). A subclass can override
 * GetDefaultValue to choose a different fallback per enum type.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace GarteVia.Core.Converters;

/// <summary>
/// Converts an enum to or from its name.
/// </summary>
public class DefaultFallbackJsonStringEnumConverter : JsonConverterFactoryDecorator
{
    /// <summary>
    /// Gets a default value for the enum type.
    /// </summary>
    protected internal virtual T GetDefaultValue<T>() where T : struct, Enum => default;

    /// <summary>
    /// Initializes a new instance of <see cref="DefaultFallbackJsonStringEnumConverter"/> with the default naming policy and allows an integer value.
    /// </summary>
    public DefaultFallbackJsonStringEnumConverter() : this(new JsonStringEnumConverter())
    {
    }

    /// <summary>
    /// Initializes a new instance of <see cref="DefaultFallbackJsonStringEnumConverter"/>
    /// </summary>
    public DefaultFallbackJsonStringEnumConverter(JsonStringEnumConverter inner) : base(inner){}

    /// <inheritdoc />
    public override JsonConverter? CreateConverter(System.Type typeToConvert, JsonSerializerOptions options)
    {
        // The base factory forwards to the inner JsonStringEnumConverter, which builds the
        // name-based converter that the decorator delegates to.
        var converter = base.CreateConverter(typeToConvert, options);
        // A nullable enum type is unwrapped so that the decorator is closed over the plain enum,
        // e.g. Color? gives EnumConverterDecorator<Color>.
        var type = typeof(EnumConverterDecorator<>).MakeGenericType(
            [Nullable.GetUnderlyingType(typeToConvert) ?? typeToConvert]);
        // Passing this lets the decorator call back into GetDefaultValue, so an override in a
        // subclass applies to every enum the factory handles.
        return (JsonConverter?)Activator.CreateInstance(type, this, converter);
    }
}

/// <summary>
/// One instance wraps the inner converter for a single enum type T, and it is built by reflection
/// in CreateConverter.
/// </summary>
internal sealed class EnumConverterDecorator<T> : JsonConverter<T> where T : struct, Enum
{
    private readonly DefaultFallbackJsonStringEnumConverter _parent;
    private readonly JsonConverter<T> _inner;

    public EnumConverterDecorator(DefaultFallbackJsonStringEnumConverter parent, JsonConverter inner)
    {
        if (parent is null)
            throw new ArgumentException(nameof(parent) + " cannot be null");
        // The inner converter must be typed for exactly T. A null inner also fails this pattern
        // and is reported here.
        if (inner is not JsonConverter<T> typedInner)
            throw new ArgumentException(nameof(inner) + $" could not be converted to {typeof(JsonConverter<T>)}.");

        _parent = parent;
        _inner = typedInner;
    }

    /// <inheritdoc />
    public override bool CanConvert(System.Type typeToConvert) => _inner.CanConvert(typeToConvert);

    /// <inheritdoc />
    public override T Read(ref Utf8JsonReader reader, System.Type typeToConvert, JsonSerializerOptions options)
    {
        try
        {
            return _inner.Read(ref reader, typeToConvert, options);
        }
        catch (JsonException)
        {
            // A failed read, such as an unknown name like "Purple", becomes the parent's fallback,
            // which is default(T), the enum's zero value, unless overridden; exceptions other than
            // JsonException still propagate.
            return _parent.GetDefaultValue<T>();
        }
    }

    /// <inheritdoc />
    public override void Write(Utf8JsonWriter writer, T value, JsonSerializerOptions options) =>
        _inner.Write(writer, value, options);

    /// <inheritdoc />
    public override T ReadAsPropertyName(ref Utf8JsonReader reader, System.Type typeToConvert, JsonSerializerOptions options) => 
        _inner.ReadAsPropertyName(ref reader, typeToConvert, options);

    /// <inheritdoc />
    public override void WriteAsPropertyName(Utf8JsonWriter writer, T value, JsonSerializerOptions options) =>
        _inner.WriteAsPropertyName(writer, value, options);
}
