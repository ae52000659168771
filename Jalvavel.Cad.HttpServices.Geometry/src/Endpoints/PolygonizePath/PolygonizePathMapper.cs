/*
 * AutoMapper profile for the polygonize path endpoint; its constructor registers no mappings.
 */
using AutoMapper;
using Jalvavel.Cad.Geometry;
using Jalvavel.Cad.HttpServices.Geometry.Dto;

namespace Jalvavel.Cad.HttpServices.Geometry.Endpoints.PolygonizePath;

public class PolygonizePathMapper : Profile
{
	public PolygonizePathMapper()
	{
	}
}
