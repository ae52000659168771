/*
 * Wraps a Tekla ControlPlane and exposes its magnetic flag, name and plane. The plane is wrapped
 * or unwrapped on each access, and a plane can be given at construction together with the magnetic
 * flag. With no held object, reads return false, an empty string or null, and writes are dropped.
 */
using System;
using QuavoRio.Api.Model;

namespace QuavoRio.V2023.Model
{
	using Geometry3d = global::Tekla.Structures.Geometry3d;
	using Model = global::Tekla.Structures.Model;
	using Catalogs = global::Tekla.Structures.Catalogs;

	[Serializable]
	public class TControlPlane : TModelObject,IControlPlane {
		
		public virtual bool IsMagnetic{
			get{
                if(this.obj == null) return false;return ((Model.ControlPlane)this.obj).IsMagnetic;
			}
			set{
                if(this.obj != null) ((Model.ControlPlane)this.obj).IsMagnetic = (System.Boolean)value;
			}
		}
		
		public virtual string Name{
			get{
                if(this.obj == null) return string.Empty;return ((Model.ControlPlane)this.obj).Name;
			}
			set{
                if(this.obj != null) ((Model.ControlPlane)this.obj).Name = (System.String)value;
			}
		}
		
		public virtual IPlane Plane{
			get{
                // Each read returns a new TPlane around the Tekla plane; changes made to it must
                // be assigned back or saved with Modify.
                if(this.obj == null) return null;return new QuavoRio.V2023.Model.TPlane(((Model.ControlPlane)this.obj).Plane);
			}
			set{
                if(this.obj != null) ((Model.ControlPlane)this.obj).Plane = (Model.Plane)value.Obj;
			}
		}
		
		public TControlPlane():base(){
            this.obj = new Model.ControlPlane();
		}
		
		/// <summary>
		/// P's Obj must be a Tekla Model.Plane; IsMagnetic is passed through as given.
		/// </summary>
		public TControlPlane (IPlane P, bool IsMagnetic):base(){
            this.obj = new Model.ControlPlane((Model.Plane)P.Obj, (System.Boolean)IsMagnetic);
		}

		public TControlPlane(object obj) : base(obj){
		}
		
		public override bool Delete(){
            return ((Model.ControlPlane)this.obj).Delete();
		}
		public override bool Insert(){
            return ((Model.ControlPlane)this.obj).Insert();
		}
		public override bool Modify(){
            return ((Model.ControlPlane)this.obj).Modify();
		}
		public override bool Select(){
            return ((Model.ControlPlane)this.obj).Select();
		}
		
	}
}
