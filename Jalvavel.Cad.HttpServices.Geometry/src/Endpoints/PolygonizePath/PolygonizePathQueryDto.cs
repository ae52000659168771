using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using GarteVia.Core.Messaging;
using Jalvavel.Cad.HttpServices.Geometry.Dto;

namespace Jalvavel.Cad.HttpServices.Geometry.Endpoints.PolygonizePath;

/// <summary>
/// Polygonizes path query
/// </summary>
/// <param name="Path">Path to polygonize</param>
/// <param name="ChordalError">Chordal error</param>
/// <param name="Precision">Precision</param>
public sealed record PolygonizePathQueryDto
(
	[property: Description("Path to polygonize")]
	[property: Required]
	PathDto Path,

	[property: Description("Chordal error")]
	[property: Required]
	double ChordalError,

	[property: Description("Precision")]
	[property: Required]
	double Precision
)
	: IQuery<PolygonizePathResponseDto>;

/// <summary>
/// Polygonizes path response
/// </summary>
/// <param name="Path">Polygonized Path</param>
public sealed record PolygonizePathResponseDto
(
	[property: Description("Polygonized Path")]
	PathDto Path
)
{
	/// <summary>
	/// Default constructor
	/// </summary>
	public PolygonizePathResponseDto() : this(new PathDto())
	{
	}
}
