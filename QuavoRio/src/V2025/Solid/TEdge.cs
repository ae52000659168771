/*
 * Wraps a Tekla solid Edge. It gives the edge's end points as new TPoint wrappers and its type as
 * the Api edge enum.
 */
using System;
using QuavoRio.V2025.Geometry3d;

namespace QuavoRio.V2025.Solid
{
	[Serializable]
	public class TEdge : Api.Solid.TEdge
	{
		public override Api.Geometry3d.IPoint EndPoint
		{
			get
			{
				if (obj != null)
				{
					TPoint TPoint = new TPoint(((global::Tekla.Structures.Solid.Edge)obj).EndPoint);
					return TPoint;
				}
				return null;
			}
		}

		public override Api.Geometry3d.IPoint StartPoint
		{
			get
			{
				if (obj != null)
				{
					TPoint TPoint = new TPoint(((global::Tekla.Structures.Solid.Edge)obj).StartPoint);
					return TPoint;
				}
				return null;
			}
		}

		public override Api.Solid.TEdge.EdgeTypeEnum Type
		{
			get
			{
				if (obj != null)
				{
					return (Api.Solid.TEdge.EdgeTypeEnum)Enum.Parse(typeof(Api.Solid.TEdge.EdgeTypeEnum), Enum.GetName(typeof(Api.Solid.TEdge.EdgeTypeEnum), ((global::Tekla.Structures.Solid.Edge)obj).Type));
				}
				// With no wrapped edge, the type reads as EDGE_TYPE_NORMAL, the same value a real
				// normal edge gives.
				return Api.Solid.TEdge.EdgeTypeEnum.EDGE_TYPE_NORMAL;
			}
		}

		public TEdge(object obj)
			: base(obj)
		{
		}

		public override object Clone()
		{
			// Returns the result of the Tekla edge's own Clone unwrapped, not a new TEdge.
			return ((global::Tekla.Structures.Solid.Edge)obj).Clone();
		}
	}
}
