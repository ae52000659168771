/*
 * Tooling contract where Label and Part are read-only and type, plane and 3D path are settable.
 */
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Geometry.Geometry3D;

namespace ValvoNia.Cad.Cam3D.Toolings
{
	public interface IPartTooling
	{
		string Label
		{
			get;
		}

		ToolingType ToolingType
		{
			get; set;
		}

		PartPlane Plane
		{
			get; set;
		}

		Path3D Path3D
		{
			get; set;
		}

		Part Part
		{
			get;
		}
	}
}
