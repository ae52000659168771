/*
 * Wraps a native Polygon and passes its Points list through.
 */
using System;
using System.Collections;
using QuavoRio.Api.Model;

namespace QuavoRio.V2025.Model
{
	[Serializable]
	public class TPolygon : Api.Model.TPolygon
	{
		public override ArrayList Points
		{
			get
			{
				if (obj != null)
				{
					// Unlike TPart.GetCenterLine, no copy is made; the caller gets the list the
					// native property returns.
					return ((global::Tekla.Structures.Model.Polygon)obj).Points;
				}
				return null;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.Polygon)obj).Points = value;
				}
			}
		}

		public TPolygon()
		{
			obj = new global::Tekla.Structures.Model.Polygon();
		}

		public TPolygon(object obj)
			: base(obj)
		{
		}
	}
}
