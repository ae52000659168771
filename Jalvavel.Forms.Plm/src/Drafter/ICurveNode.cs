/*
 * Drafter node tied to a curve, exposing its id, tooling id and ICurve3D.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cn;
using ValvoNia.UI.Cad;

namespace Jalvavel.Forms.Plm.Drafter
{
	public interface ICurveNode : IDrafterNode
	{
		int CurveId { get; }
		int GetToolingId();
		ICurve3D GetCurveItem();
	}
}
