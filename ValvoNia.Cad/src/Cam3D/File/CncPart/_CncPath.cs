/*
 * Ordered list of _CncCurve items forming one tool or scribing path.
 */
using System;


namespace ValvoNia.Cad.Cam3D.File.CncPart
{
	using ValvoNia.Cad.Cam3D.File.CncPart.Geometry;

	[Serializable]
	public class _CncPath : System.Collections.Generic.List<_CncCurve>
	{

	}
}
