using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using GarteVia.Core.Messaging;
using Jalvavel.Cad.HttpServices.Geometry.Dto;

namespace Jalvavel.Cad.HttpServices.Geometry.Endpoints.TransformPoint3DByMatrix;

/// <summary>
/// Transforms 3D point by matrix
/// </summary>
/// <param name="Point3D">3D point to transform</param>
/// <param name="Matrix">Transformation matrix</param>
public sealed record TransformPoint3DByMatrixQueryDto
(
	[property: Description("3D point to transform")]
	[property: Required]
	Point3DDto Point3D,
	
	[property: Description("Transformation matrix")]
	[property: Required]
	MatrixDto Matrix
)
	: IQuery<TransformPoint3DByMatrixResponseDto>
{
	/// <summary>
	/// Default constructor
	/// </summary>
	public TransformPoint3DByMatrixQueryDto() : this(null!, null!)
	{
	}
}

/// <summary>
/// Response of transforming 3D point by matrix
/// </summary>
/// <param name="Point3D">3D point transformed by matrix</param>
public sealed record TransformPoint3DByMatrixResponseDto
(
	[property: Description("3D point transformed by matrix")] Point3DDto Point3D
)
{
	/// <summary>
	/// Default constructor
	/// </summary>
	public TransformPoint3DByMatrixResponseDto() : this(new Point3DDto())
	{
	}
}
