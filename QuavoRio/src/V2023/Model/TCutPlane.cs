/*
 * Wraps a Tekla CutPlane, a boolean cut defined by a plane. It inherits Father from TBoolean and
 * forwards the lifecycle calls. The parameterless constructor creates a new Tekla CutPlane, so
 * Plane and Father can be set before Insert.
 */
using System;
using QuavoRio.Api.Model;

namespace QuavoRio.V2023.Model
{
	using Geometry3d = global::Tekla.Structures.Geometry3d;
	using Model = global::Tekla.Structures.Model;
	using Catalogs = global::Tekla.Structures.Catalogs;

	[Serializable]
	public class TCutPlane : TBoolean,ICutPlane {
		
		public virtual IPlane Plane{
			get{
                // Each read wraps the Tekla plane in a new TPlane, and an assigned value must be
                // non-null and hold a Tekla Model.Plane.
                if(this.obj == null) return null;return new QuavoRio.V2023.Model.TPlane(((Model.CutPlane)this.obj).Plane);
			}
			set{
                if(this.obj != null) ((Model.CutPlane)this.obj).Plane = (Model.Plane)value.Obj;
			}
		}
		
		public TCutPlane():base(){
            this.obj = new Model.CutPlane();
		}

		public TCutPlane(object obj) : base(obj){
		}
		
		public override bool Delete(){
            return ((Model.CutPlane)this.obj).Delete();
		}
		public override bool Insert(){
            return ((Model.CutPlane)this.obj).Insert();
		}
		public override bool Modify(){
            return ((Model.CutPlane)this.obj).Modify();
		}
		public override bool Select(){
            return ((Model.CutPlane)this.obj).Select();
		}
		
	}
}
