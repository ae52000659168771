/*
 * Wraps a Tekla solid edge held in obj, returning its end points as new TPoint wrappers and its
 * type as the API edge enum; each getter returns a default when nothing is wrapped.
 */
using System;

namespace QuavoRio.V2019.Solid
{
	[Serializable]
	public class TEdge : Api.Solid.TEdge
	{
		public override Api.Geometry3d.IPoint EndPoint
		{
			get
			{
				if (obj == null) { return null; }
				return new Geometry3d.TPoint(((global::Tekla.Structures.Solid.Edge)obj).EndPoint);
			}
		}

		public override Api.Geometry3d.IPoint StartPoint
		{
			get
			{
				if (obj == null) { return null; }
				return new Geometry3d.TPoint(((global::Tekla.Structures.Solid.Edge)obj).StartPoint);
			}
		}

		public override Api.Solid.TEdge.EdgeTypeEnum Type
		{
			get
			{
				// With no wrapped edge the type defaults to EDGE_TYPE_NORMAL.
				if (obj == null) { return Api.Solid.TEdge.EdgeTypeEnum.EDGE_TYPE_NORMAL; }
				return (Api.Solid.TEdge.EdgeTypeEnum)Enum.Parse(typeof(Api.Solid.TEdge.EdgeTypeEnum), Enum.GetName(typeof(Api.Solid.TEdge.EdgeTypeEnum), ((global::Tekla.Structures.Solid.Edge)obj).Type));
			}
		}

		public TEdge(object obj)
			: base(obj)
		{
		}
		
		#region Methods
		public override object Clone()
		{
			// Returns the Tekla edge's own clone, not a new TEdge wrapper.
			return ((global::Tekla.Structures.Solid.Edge)obj).Clone();
		}

		#endregion
	}
}
