using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;
using Jalvavel.Cad.HttpServices.Geometry.Dto;

namespace Jalvavel.Cad.HttpServices.Geometry.Converters;

/// <summary>
/// Custom JSON converter that knows how to map a plain Array of objects
/// onto the <see cref="PathDto"/> wrapper type.
///
/// The outer object holds a single property named "paths".
/// Each element of that array is a concrete CurveDto, selected by its "type" property.
/// Elements of an unknown type are skipped.
/// </summary>
public partial class PathDtoJsonConverter : JsonConverter<PathDto>
{
    public override PathDto Read(
        ref Utf8JsonReader reader,
        System.Type typeToConvert,
        JsonSerializerOptions options)
    {
        // Parse the current token into a JsonElement (gives us .GetProperty, .EnumerateArray …)
        using var jsonDoc = JsonDocument.ParseValue(ref reader);
        var root = jsonDoc.RootElement;

        // The wrapper object must contain a "paths" array
        if (!root.TryGetProperty("paths", out var pathsElement))
        {
            throw new JsonException("Expected a \"paths\" array property.");
        }

        // Collect the items here
        var items = new List<ICurveDto>();

        // Enumerate each element in the array
        foreach (var element in pathsElement.EnumerateArray())
        {
            // The element itself must be an object that contains the discriminator ("type")
            if (!element.TryGetProperty("type", out var typeElement))
            {
                throw new JsonException(
                    $"Each element of \"paths\" must contain a \"type\" property to determine its concrete class.");
            }

            // Read the type name
            var typeName = typeElement.GetString();

            // Deserialize into the appropriate concrete DTO.
            switch (typeName)
            {
                case "Circle":
                    var circle = JsonSerializer.Deserialize<CircleDto>(element.GetRawText(), options);
                    if (circle != null) items.Add(circle);
                    break;

                case "Arc":
                    var arc = JsonSerializer.Deserialize<ArcDto>(element.GetRawText(), options);
                    if (arc != null) items.Add(arc);
                    break;

                case "Segment":
                    var seg = JsonSerializer.Deserialize<SegmentDto>(element.GetRawText(), options);
                    if (seg != null) items.Add(seg);
                    break;

                case "Ellipsis":
                    var ell = JsonSerializer.Deserialize<EllipseDto>(element.GetRawText(), options);
                    if (ell != null) items.Add(ell);
                    break;

                case "EllipticalArc":
                    var earc = JsonSerializer.Deserialize<EllipticalArcDto>(element.GetRawText(), options);
                    if (earc != null) items.Add(earc);
                    break;

                case "Spline":
                    var spline = JsonSerializer.Deserialize<SplineDto>(element.GetRawText(), options);
                    if (spline != null) items.Add(spline);
                    break;

                default:
                    break;
            }
        }

        // Finally construct the wrapper that the rest of the code expects.
        return new PathDto(items);
    }
}
