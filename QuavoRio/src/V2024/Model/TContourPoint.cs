/*
 * Wraps a Tekla ContourPoint, a point that carries a chamfer, on top of the TPoint wrapper. Its
 * chamfer is read back as a new TChamfer and set from any IChamfer whose Obj is a Tekla Chamfer.
 */
using System;
using QuavoRio.V2024.Geometry3d;
using QuavoRio.Api.Model;

namespace QuavoRio.V2024.Model
{
	[Serializable]
	public class TContourPoint : TPoint, IContourPoint
	{
		#region Implements IContourPoint

		public virtual IChamfer Chamfer
		{
			get
			{
				IChamfer C;
				if(obj==null) 
					C = null;
				else
					C = new TChamfer(((global::Tekla.Structures.Model.ContourPoint)obj).Chamfer);

				return C;

			}
			set
			{
				if(obj!=null) ((global::Tekla.Structures.Model.ContourPoint)obj).Chamfer = (global::Tekla.Structures.Model.Chamfer)value.Obj;
			}
		}

		#endregion

		#region Implements IPoint

		public virtual void SetPoint(Api.Geometry3d.IPoint P){ ((global::Tekla.Structures.Model.ContourPoint)obj).SetPoint((global::Tekla.Structures.Geometry3d.Point)P.Obj); }

		#endregion

		public TContourPoint() : 	base() 
		{
			
			// The base constructor runs first, and then obj is replaced by a Tekla ContourPoint so
			// that every cast in this class holds.
			obj = new global::Tekla.Structures.Model.ContourPoint();
		}
		

		public TContourPoint(Api.Geometry3d.IPoint P, IChamfer C) :  base()
		{
			
			// P and C must both be non-null and wrap a Tekla Point and a Tekla Chamfer, or the
			// unwrapping throws.
			obj = new global::Tekla.Structures.Model.ContourPoint((global::Tekla.Structures.Geometry3d.Point)P.Obj, (global::Tekla.Structures.Model.Chamfer)C.Obj);
		}

		public TContourPoint(object obj) : base(obj) {}
	}
}
