/*
 * Wraps an Arc3D as a drafter curve node and decides equality between arc nodes, comparing more
 * fields the more parent context both nodes share.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry3D;

namespace Jalvavel.Forms.Plm.Drafter
{
	public class ArcNode : CurveNode<Arc3D>
	{
		public override NodeType Type => NodeType.Arc;

		public ArcNode(Arc3D arc, int index, ToolingType tooling, ICam3DNode parentNode) : base(arc, index, tooling, parentNode)
		{
		}

		public override bool Equals(CurveNode<Arc3D> other)
		{
			// A null or non-arc argument fails this type test, so the method returns false.
			if (other is ArcNode)
			{
				// FaceNode is checked before ToolingsNode, so if both have FaceNode but only one
				// has ToolingsNode, Plane is compared and Tooling ignored.
				if (FaceNode != null && (other as ArcNode).FaceNode != null && ToolingsNode != null && (other as ArcNode).ToolingsNode != null)
				{
					return Item == (other as ArcNode).Item && Tooling == (other as ArcNode).Tooling && Plane == (other as ArcNode).Plane && CurveId == (other as ArcNode).CurveId;
				}
				if (FaceNode != null)
				{
					if ((other as ArcNode).FaceNode != null)
					{
						return Item == (other as ArcNode).Item && Plane == (other as ArcNode).Plane && CurveId == (other as ArcNode).CurveId;
					}
				}
				if (ToolingsNode != null)
				{
					if ((other as ArcNode).ToolingsNode != null)
					{
						return Item == (other as ArcNode).Item && Tooling == (other as ArcNode).Tooling && CurveId == (other as ArcNode).CurveId;
					}
				}
				return Item == (other as ArcNode).Item && CurveId == (other as ArcNode).CurveId;
			}
			return false;
		}
	}
}
