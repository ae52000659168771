/*
 * Exposes a cloneable surface through its SurfaceType and a Normal vector.
 */
using System;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Geometry.Geometry3D
{
	public interface ISurface3D : ICloneable
	{
		#region Members
		SurfaceType SurfaceType
		{
			get;
		}
			
		Vector3D Normal
		{
			get;
		}
		#endregion
	}
}
