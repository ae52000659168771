using Microsoft.OpenApi.Any;
using Microsoft.OpenApi.Models;

namespace Jalvavel.Cad.Application.Geometry.Endpoints.PolygonizePath;

public partial class PolygonizePathExamples
{
    private static OpenApiObject Xyz(double x, double y, double z) => new()
    {
        ["x"] = new OpenApiDouble(x),
        ["y"] = new OpenApiDouble(y),
        ["z"] = new OpenApiDouble(z)
    };

    public class PolygonizePathQueryDtoExample_Valid : OpenApiExample
    {
        public PolygonizePathQueryDtoExample_Valid()
        {
            Summary = "Valid path";
            Description = "A circle of radius 10 in the XY plane, polygonized within a chordal error of 0.1.";
            Value = new OpenApiObject
            {
                ["path"] = new OpenApiObject
                {
                    ["paths"] = new OpenApiArray
                    {
                        new OpenApiObject
                        {
                            ["type"] = new OpenApiString("Circle"),
                            ["plane"] = new OpenApiObject
                            {
                                ["cs"] = new OpenApiObject
                                {
                                    ["origin"] = Xyz(0, 0, 0),
                                    ["axisX"] = Xyz(1, 0, 0),
                                    ["axisY"] = Xyz(0, 1, 0),
                                    ["axisZ"] = Xyz(0, 0, 1)
                                }
                            },
                            ["center"] = Xyz(0, 0, 0),
                            ["radius"] = new OpenApiDouble(10)
                        }
                    }
                },
                ["chordalError"] = new OpenApiDouble(0.1),
                ["precision"] = new OpenApiDouble(1e-6)
            };
        }
    }
}
