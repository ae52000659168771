/*
 * Lets a type or member opt into MatrixDtoJsonConverter with one attribute.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Jalvavel.Cad.HttpServices.Geometry.Converters;

public class MatrixDtoJsonConverterAttribute : JsonConverterAttribute
{
    public MatrixDtoJsonConverterAttribute() : base(typeof(MatrixDtoJsonConverter))
    {
    }
}
