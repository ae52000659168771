/*
 * Builds the OpenAPI request examples for the point-by-matrix endpoint, handing the endpoint to
 * the generic base and then adding five example objects.
 */
namespace Jalvavel.Cad.Application.Geometry.Endpoints.TransformPoint3DByMatrix;

using Jalvavel.Cad.HttpServices.Geometry.Endpoints.TransformPoint3DByMatrix;
using GarteVia.Core.Endpoints;
using Microsoft.OpenApi.Models;

public partial class TransformPoint3DByMatrixExamples : EndpointExamples<TransformPoint3DByMatrixEndpoint>
{
    public TransformPoint3DByMatrixExamples(TransformPoint3DByMatrixEndpoint endpoint) : base(endpoint)
    {
        // The examples are added in this order: one valid transformation, then the empty-point,
        // empty-matrix and two invalid-matrix cases.
        this.AddRange(new List<OpenApiExample>()
        {
            new TransformPoint3DByMatrixQueryDtoExample_ValidTransformation(),
            new TransformPoint3DByMatrixQueryDtoExample_EmptyPoint(),
            new TransformPoint3DByMatrixQueryDtoExample_EmptyMatrix(),
            new TransformPoint3DByMatrixQueryDtoExample_InvalidMatrixDimension(),
            new TransformPoint3DByMatrixQueryDtoExample_InvalidMatrixArray()
        });
    }
}
