using System;
using System.Linq;
using System.Text.Json;
using FluentValidation;
using GarteVia.Cad.API;
using Jalvavel.Cad.HttpServices.Geometry.Dto;
using Jalvavel.Cad.HttpServices.Geometry.Endpoints.TransformPoint3DByMatrix;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace Jalvavel.Cad.Application.Tests
{
    /// <summary>
    /// The geometry request bodies as the web host reads them and the validators that the CAD program registers.
    /// </summary>
    public class GeometryRequestValidationTests
    {
        private static readonly JsonSerializerOptions Web = new(JsonSerializerDefaults.Web);

        private static IValidator<T> Validator<T>()
        {
            var services = new ServiceCollection();
            services.AddLogging();
            ModuleCad.Add(services);
            return services.BuildServiceProvider().CreateScope().ServiceProvider.GetRequiredService<IValidator<T>>();
        }

        [Fact]
        public void A_matrix_row_longer_than_the_first_is_a_json_error()
        {
            Assert.ThrowsAny<JsonException>(() => JsonSerializer.Deserialize<TransformPoint3DByMatrixQueryDto>(
                """{"point3D":{"x":1,"y":2,"z":3},"matrix":[[1,0,0,0],[0,1,0,0,0],[0,0,1,0],[0,0,0,1]]}""", Web));
        }

        [Fact]
        public void A_path_without_curves_is_refused()
        {
            var result = Validator<PathDto>().Validate(new PathDto([]));

            Assert.Equal("The path must contain at least one curve.", Assert.Single(result.Errors).ErrorMessage);
        }
    }
}
