/*
 * Extends the point wrapper, so a contour point takes its coordinates from TPoint and its chamfer
 * from the wrapped library ContourPoint.
 */
using System;

namespace QuavoRio.V2021.Model
{
	[Serializable]
	public class TContourPoint : Geometry3d.TPoint, Api.Model.IContourPoint
	{
		public TContourPoint() { obj = new global::Tekla.Structures.Model.ContourPoint(); }
		/// <summary>
		/// Both arguments are unwrapped through Obj, so P must wrap a library Point and C must wrap
		/// a library Chamfer.
		/// </summary>
		public TContourPoint(Api.Geometry3d.IPoint P, Api.Model.IChamfer C) { obj = new global::Tekla.Structures.Model.ContourPoint((global::Tekla.Structures.Geometry3d.Point)P.Obj, (global::Tekla.Structures.Model.Chamfer)C.Obj); }
		public TContourPoint(object obj) : base(obj) { }
		public virtual void SetPoint(Api.Geometry3d.IPoint P)
		{
			((global::Tekla.Structures.Model.ContourPoint)obj).SetPoint((global::Tekla.Structures.Geometry3d.Point)P.Obj);
		}
		/// <summary>
		/// Chamfer of the point
		/// </summary>
		public virtual Api.Model.IChamfer Chamfer
		{
			get
			{
				// Each read returns a new TChamfer built around the point's chamfer.
				return ((obj == null) ? null : new TChamfer(((global::Tekla.Structures.Model.ContourPoint)obj).Chamfer));
			}
			set
			{
				if (obj != null) ((global::Tekla.Structures.Model.ContourPoint)obj).Chamfer = (global::Tekla.Structures.Model.Chamfer)value.Obj;
			}
		}
	}
}
