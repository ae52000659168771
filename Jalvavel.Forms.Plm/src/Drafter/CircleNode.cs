/*
 * Wraps a Circle3D as a drafter curve node, and circle nodes compare equal on Item and CurveId
 * plus Plane or Tooling when both nodes carry the matching context.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry3D;

namespace Jalvavel.Forms.Plm.Drafter
{
	public class CircleNode : CurveNode<Circle3D>
	{
		public override NodeType Type => NodeType.Circle;

		public CircleNode(Circle3D arc, int index, ToolingType tooling, ICam3DNode parentNode) : base(arc, index, tooling, parentNode)
		{
		}

		public override bool Equals(CurveNode<Circle3D> other)
		{
			if (other is CircleNode)
			{
				// Every field (Item, Tooling, Plane and CurveId) is compared only when both nodes
				// have both a FaceNode and a ToolingsNode.
				if (FaceNode != null && (other as CircleNode).FaceNode != null && ToolingsNode != null && (other as CircleNode).ToolingsNode != null)
				{
					return Item == (other as CircleNode).Item && Tooling == (other as CircleNode).Tooling && Plane == (other as CircleNode).Plane && CurveId == (other as CircleNode).CurveId;
				}
				if (FaceNode != null)
				{
					if ((other as CircleNode).FaceNode != null)
					{
						return Item == (other as CircleNode).Item && Plane == (other as CircleNode).Plane && CurveId == (other as CircleNode).CurveId;
					}
				}
				if (ToolingsNode != null)
				{
					if ((other as CircleNode).ToolingsNode != null)
					{
						return Item == (other as CircleNode).Item && Tooling == (other as CircleNode).Tooling && CurveId == (other as CircleNode).CurveId;
					}
				}
				// This fallback compares only Item and CurveId, for example when one node has only
				// FaceNode and the other only ToolingsNode.
				return Item == (other as CircleNode).Item && CurveId == (other as CircleNode).CurveId;
			}
			return false;
		}
	}
}
