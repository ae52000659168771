using Jalvavel.Cad.HttpServices.Geometry.Dto;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Jalvavel.Cad.HttpServices.Geometry.Converters;

public class MatrixDtoJsonConverter : JsonConverter<MatrixDto>
{
    public override MatrixDto? Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
    {
        using JsonDocument doc = JsonDocument.ParseValue(ref reader);
        JsonElement root = doc.RootElement;

        // The root is expected to be a JSON array of arrays (e.g., "[[1, 2], [3, 4]]")
        int rows = root.GetArrayLength();
        int cols = 0;
        // On an empty root array this yields a default element, leaving cols at 0 and giving a 0
        // by 0 matrix.
        JsonElement firstRow = root.EnumerateArray().FirstOrDefault();
        if (firstRow.ValueKind != JsonValueKind.Undefined)
        {
            // The column count comes from the first row only; every later row must have at least
            // as many entries, and a longer row is rejected as invalid.
            cols = root.EnumerateArray().First().GetArrayLength();
        }

        MatrixDto matrix = new()
        {
            Values = new double[rows, cols]
        };

        int rowIndex = 0;
        foreach (JsonElement rowElement in root.EnumerateArray())
        {
            int colIndex = 0;
            if (rowElement.GetArrayLength() > cols)
            {
                throw new JsonException("Matrix row has more entries than the first row.");
            }

            foreach (JsonElement colElement in rowElement.EnumerateArray())
            {
                // GetDouble throws when an entry is not a number.
                matrix.Values[rowIndex, colIndex] = colElement.GetDouble();
                colIndex++;
            }

            rowIndex++;
        }

        return matrix;
    }

    public override void Write(Utf8JsonWriter writer, MatrixDto matrixDto, JsonSerializerOptions options)
    {
        // Written as Read expects it: an array of rows, each an array of numbers.
        writer.WriteStartArray();
        for (int row = 0; row < matrixDto.Values.GetLength(0); row++)
        {
            writer.WriteStartArray();
            for (int col = 0; col < matrixDto.Values.GetLength(1); col++)
                writer.WriteNumberValue(matrixDto.Values[row, col]);
            writer.WriteEndArray();
        }
        writer.WriteEndArray();
    }
}
