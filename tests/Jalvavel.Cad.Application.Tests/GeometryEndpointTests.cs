using System;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using GarteVia.Cad.API;
using GarteVia.Core.Messaging;
using Jalvavel.Cad.HttpServices.Geometry.Dto;
using Jalvavel.Cad.HttpServices.Geometry.Endpoints.PolygonizePath;
using Jalvavel.Cad.HttpServices.Geometry.Endpoints.TransformPoint3DByMatrix;
using MediatR;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace Jalvavel.Cad.Application.Tests
{
    /// <summary>
    /// The geometry jobs as the CAD program joins them: the request body read as the web host reads
    /// it, sent through MediatR with the validation behavior to the handler and its service.
    /// </summary>
    public class GeometryEndpointTests
    {
        private static readonly JsonSerializerOptions Web = new(JsonSerializerDefaults.Web);

        private static ISender Sender()
        {
            var services = new ServiceCollection();
            services.AddLogging();
            ModuleCad.Add(services);
            return services.BuildServiceProvider().CreateScope().ServiceProvider.GetRequiredService<ISender>();
        }

        [Fact]
        public async Task TransformPoint3DByMatrix_MovesThePointByTheMatrix()
        {
            var query = JsonSerializer.Deserialize<TransformPoint3DByMatrixQueryDto>(
                """{"point3D":{"x":1,"y":2,"z":3},"matrix":[[0,-1,0,10],[1,0,0,20],[0,0,1,30],[0,0,0,1]]}""", Web)!;

            var result = await Sender().Send(query);

            Assert.True(result.IsSuccess);
            // A quarter turn about Z, then the translation: (1, 2, 3) -> (-2, 1, 3) -> (8, 21, 33).
            Assert.Equal(8, result.Value.Point3D.X, 9);
            Assert.Equal(21, result.Value.Point3D.Y, 9);
            Assert.Equal(33, result.Value.Point3D.Z, 9);
        }

        [Fact]
        public async Task TransformPoint3DByMatrix_RefusesAMatrixThatIsNotFourByFour()
        {
            var query = JsonSerializer.Deserialize<TransformPoint3DByMatrixQueryDto>(
                """{"point3D":{"x":1,"y":2,"z":3},"matrix":[[1,0,0],[0,1,0],[0,0,1]]}""", Web)!;

            var result = await Sender().Send(query);

            Assert.True(result.IsFailure);
            Assert.IsAssignableFrom<IValidationResult>(result);
        }

        [Fact]
        public async Task PolygonizePath_TurnsACircleIntoSegmentsOnIt()
        {
            var query = JsonSerializer.Deserialize<PolygonizePathQueryDto>(
                """
                {"path":{"paths":[{"type":"Circle",
                  "plane":{"cs":{"origin":{"x":0,"y":0,"z":0},"axisX":{"x":1,"y":0,"z":0},"axisY":{"x":0,"y":1,"z":0},"axisZ":{"x":0,"y":0,"z":1}}},
                  "center":{"x":0,"y":0,"z":0},"radius":10}]},
                 "chordalError":0.1,"precision":1e-6}
                """, Web)!;

            var result = await Sender().Send(query);

            Assert.True(result.IsSuccess);
            var segments = result.Value.Path.Curves.Cast<SegmentDto>().ToList();
            Assert.True(segments.Count > 4);
            Assert.All(segments, s => Assert.Equal(10, Math.Sqrt(s.StartPoint.X * s.StartPoint.X + s.StartPoint.Y * s.StartPoint.Y), 6));
            // The polygon is closed: it ends where it starts.
            Assert.Equal(segments[0].StartPoint.X, segments[^1].EndPoint.X, 9);
            Assert.Equal(segments[0].StartPoint.Y, segments[^1].EndPoint.Y, 9);
        }

        [Fact]
        public async Task PolygonizePath_RefusesANonPositiveChordalError()
        {
            var query = new PolygonizePathQueryDto(new PathDto([new SegmentDto(new Point3DDto(0, 0, 0), new Point3DDto(1, 0, 0))]), 0, 1e-6);

            var result = await Sender().Send(query);

            Assert.True(result.IsFailure);
        }

        [Fact]
        public void PolygonizedPath_IsWrittenAsThePathsArrayItIsReadFrom()
        {
            var path = new PathDto([new SegmentDto(new Point3DDto(0, 0, 0), new Point3DDto(1, 2, 3))]);
            var options = new JsonSerializerOptions(JsonSerializerDefaults.Web) { Converters = { new System.Text.Json.Serialization.JsonStringEnumConverter() } };

            var read = JsonSerializer.Deserialize<PathDto>(JsonSerializer.Serialize(path, options), options)!;

            Assert.Equal(new Point3DDto(1, 2, 3), Assert.IsType<SegmentDto>(Assert.Single(read.Curves)).EndPoint);
        }
    }
}
