/*
 * Wraps another factory and forwards both CanConvert and CreateConverter to it, so a subclass can
 * override one step and still reuse the inner behaviour.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace GarteVia.Core.Converters;

public abstract class JsonConverterFactoryDecorator : JsonConverterFactory
{
    private readonly JsonConverterFactory _inner;

    public JsonConverterFactoryDecorator(JsonConverterFactory inner)
    {
        // Every call forwards to the inner factory, so a null inner factory is rejected up front.
        ArgumentNullException.ThrowIfNull(inner);
        _inner = inner;
    }

    public override bool CanConvert(System.Type typeToConvert) => _inner.CanConvert(typeToConvert);

    public override JsonConverter? CreateConverter(System.Type typeToConvert, JsonSerializerOptions options) =>
        _inner.CreateConverter(typeToConvert, options);
}
