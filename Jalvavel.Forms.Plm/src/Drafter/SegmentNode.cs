/*
 * Wraps a Segment3D as a drafter curve node with an Equals that always compares Item and CurveId
 * and adds Plane or Tooling depending on which context both nodes share.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry3D;

namespace Jalvavel.Forms.Plm.Drafter
{
	public class SegmentNode : CurveNode<Segment3D>
	{
		public override NodeType Type => NodeType.Segment;

		public SegmentNode(Segment3D segment, int index, ToolingType tooling, ICam3DNode parentNode) : base(segment, index, tooling, parentNode)
		{
		}

		public override bool Equals(CurveNode<Segment3D> other)
		{
			// A null or non-segment argument fails this pattern check and yields false.
			if (other is SegmentNode)
			{
				if (FaceNode != null && (other as SegmentNode).FaceNode != null && ToolingsNode != null && (other as SegmentNode).ToolingsNode != null)
				{
					return Item == (other as SegmentNode).Item && Tooling == (other as SegmentNode).Tooling && Plane == (other as SegmentNode).Plane && CurveId == (other as SegmentNode).CurveId;
				}
				// If both nodes have FaceNode, Plane is compared and Tooling is skipped, even when
				// one node also has ToolingsNode.
				if (FaceNode != null)
				{
					if ((other as SegmentNode).FaceNode != null)
					{
						return Item == (other as SegmentNode).Item && Plane == (other as SegmentNode).Plane && CurveId == (other as SegmentNode).CurveId;
					}
				}
				// Control reaches here when this node has FaceNode but the other lacks it, so a
				// shared ToolingsNode can still bring Tooling in.
				if (ToolingsNode != null)
				{
					if ((other as SegmentNode).ToolingsNode != null)
					{
						return Item == (other as SegmentNode).Item && Tooling == (other as SegmentNode).Tooling && CurveId == (other as SegmentNode).CurveId;
					}
				}
				return Item == (other as SegmentNode).Item && CurveId == (other as SegmentNode).CurveId;
			}
			return false;
		}
	}
}
