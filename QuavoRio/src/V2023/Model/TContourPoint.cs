/*
 * Wraps a Tekla ContourPoint, a point that may carry a chamfer, as a TPoint subclass so it can
 * stand in wherever a point is expected.
 */
using System;
using QuavoRio.Api.Model;

namespace QuavoRio.V2023.Model
{
	using Geometry3d = global::Tekla.Structures.Geometry3d;
	using Model = global::Tekla.Structures.Model;
	using Catalogs = global::Tekla.Structures.Catalogs;

	[Serializable]
	public class TContourPoint : QuavoRio.V2023.Geometry3d.TPoint,IContourPoint {
		
		public virtual Api.Model.IChamfer Chamfer{
			get{
                // A new TChamfer is built around the Tekla chamfer on each read; a null obj yields
                // null.
                if(this.obj == null) return null;return new QuavoRio.V2023.Model.TChamfer(((Model.ContourPoint)this.obj).Chamfer);
			}
			set{
                if(this.obj != null) ((Model.ContourPoint)this.obj).Chamfer = (Model.Chamfer)value.Obj;
			}
		}
		
		public TContourPoint():base(){
            this.obj = new Model.ContourPoint();
		}
		
		/// <summary>
		/// Both P and C must be non-null, since their Obj values are unwrapped to build the Tekla
		/// point.
		/// </summary>
		public TContourPoint(QuavoRio.Api.Geometry3d.IPoint P, QuavoRio.Api.Model.IChamfer C):base(){
            this.obj = new Model.ContourPoint((Geometry3d.Point)P.Obj, (Model.Chamfer)C.Obj);
		}

		public TContourPoint(object obj) : base(obj){
		}
		
		/// <summary>
		/// Only the coordinates are replaced through the Tekla call, and P must hold a Tekla
		/// Geometry3d.Point.
		/// </summary>
		public virtual void SetPoint(QuavoRio.Api.Geometry3d.IPoint P){
            ((Model.ContourPoint)this.obj).SetPoint((Geometry3d.Point)P.Obj);
		}
		
	}
}
