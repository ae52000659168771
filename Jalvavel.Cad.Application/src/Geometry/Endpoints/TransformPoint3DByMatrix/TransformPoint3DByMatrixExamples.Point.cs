namespace Jalvavel.Cad.Application.Geometry.Endpoints.TransformPoint3DByMatrix;

using Microsoft.OpenApi.Any;
using Microsoft.OpenApi.Models;

public partial class TransformPoint3DByMatrixExamples
{
    private static OpenApiObject Point(double x, double y, double z) => new()
    {
        ["x"] = new OpenApiDouble(x),
        ["y"] = new OpenApiDouble(y),
        ["z"] = new OpenApiDouble(z)
    };

    private static OpenApiArray Matrix(params double[][] rows)
    {
        var matrix = new OpenApiArray();
        foreach (var row in rows)
        {
            var values = new OpenApiArray();
            values.AddRange(row.Select(v => (IOpenApiAny)new OpenApiDouble(v)));
            matrix.Add(values);
        }
        return matrix;
    }

    /// <summary>The point (1, 2, 3) moved by the translation (10, 20, 30).</summary>
    private static OpenApiArray Translation() => Matrix(
        [1, 0, 0, 10],
        [0, 1, 0, 20],
        [0, 0, 1, 30],
        [0, 0, 0, 1]);

    public class TransformPoint3DByMatrixQueryDtoExample_ValidTransformation : OpenApiExample
    {
        public TransformPoint3DByMatrixQueryDtoExample_ValidTransformation()
        {
            Summary = "Valid transformation";
            Description = "Moves the point (1, 2, 3) by (10, 20, 30) and answers (11, 22, 33).";
            Value = new OpenApiObject { ["point3D"] = Point(1, 2, 3), ["matrix"] = Translation() };
        }
    }

    public class TransformPoint3DByMatrixQueryDtoExample_EmptyPoint : OpenApiExample
    {
        public TransformPoint3DByMatrixQueryDtoExample_EmptyPoint()
        {
            Summary = "Empty point";
            Description = "Without a point the request is refused.";
            Value = new OpenApiObject { ["matrix"] = Translation() };
        }
    }

    public class TransformPoint3DByMatrixQueryDtoExample_EmptyMatrix : OpenApiExample
    {
        public TransformPoint3DByMatrixQueryDtoExample_EmptyMatrix()
        {
            Summary = "Empty matrix";
            Description = "Without a matrix the request is refused.";
            Value = new OpenApiObject { ["point3D"] = Point(1, 2, 3) };
        }
    }

    public class TransformPoint3DByMatrixQueryDtoExample_InvalidMatrixDimension : OpenApiExample
    {
        public TransformPoint3DByMatrixQueryDtoExample_InvalidMatrixDimension()
        {
            Summary = "Invalid matrix dimension";
            Description = "A 3 by 3 matrix is refused: the matrix must be 4 by 4.";
            Value = new OpenApiObject
            {
                ["point3D"] = Point(1, 2, 3),
                ["matrix"] = Matrix([1, 0, 0], [0, 1, 0], [0, 0, 1])
            };
        }
    }

    public class TransformPoint3DByMatrixQueryDtoExample_InvalidMatrixArray : OpenApiExample
    {
        public TransformPoint3DByMatrixQueryDtoExample_InvalidMatrixArray()
        {
            Summary = "Invalid matrix array";
            Description = "Rows of different lengths do not make a matrix.";
            Value = new OpenApiObject
            {
                ["point3D"] = Point(1, 2, 3),
                ["matrix"] = Matrix([1, 0, 0, 10], [0, 1, 0], [0, 0, 1, 30], [0, 0, 0, 1])
            };
        }
    }
}
