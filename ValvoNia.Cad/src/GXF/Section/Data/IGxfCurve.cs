/*
 * Internal curve contract filled either from an ICurve3D or from an Eyeshot ICurve.
 */
using devDept.Eyeshot.Entities;
using ValvoNia.Cad.Geometry.Geometry3D;

namespace ValvoNia.Cad.GXF.Section.Data
{
	internal interface IGxfCurve
	{
		void FromICurve3D(ICurve3D curve);
		void FromEyeshot(ICurve curve);
	}
}
