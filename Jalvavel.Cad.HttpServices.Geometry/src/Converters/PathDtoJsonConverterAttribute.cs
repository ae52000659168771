/*
 * Attribute form of PathDtoJsonConverter, so System.Text.Json uses that converter wherever the
 * attribute is applied.
 */
using System.Text.Json.Serialization;
using Jalvavel.Cad.HttpServices.Geometry.Dto;

namespace Jalvavel.Cad.HttpServices.Geometry.Converters;

public class PathDtoJsonConverterAttribute : JsonConverterAttribute
{
    public PathDtoJsonConverterAttribute():base( typeof(PathDtoJsonConverter))
    {
    }
}
