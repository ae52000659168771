using System.Text.Json;
using Jalvavel.Cad.HttpServices.Geometry.Dto;

namespace Jalvavel.Cad.HttpServices.Geometry.Converters;

public partial class PathDtoJsonConverter
{
    /// <summary>
    /// Writes the path as the object that Read expects: a "paths" array holding each curve as its
    /// concrete DTO, which carries its own "type".
    /// </summary>
    public override void Write(Utf8JsonWriter writer, PathDto value, JsonSerializerOptions options)
    {
        writer.WriteStartObject();
        writer.WritePropertyName("paths");
        writer.WriteStartArray();
        foreach (var curve in value.Curves)
        {
            JsonSerializer.Serialize(writer, curve, curve.GetType(), options);
        }
        writer.WriteEndArray();
        writer.WriteEndObject();
    }
}
