/*
 * Wraps a Tekla Model.Boolean and exposes its Father through the wrapper interfaces.
 */
using System;
using QuavoRio.Api.Model;

namespace QuavoRio.V2023.Model
{
	using Geometry3d = global::Tekla.Structures.Geometry3d;
	using Model = global::Tekla.Structures.Model;
	using Catalogs = global::Tekla.Structures.Catalogs;

	[Serializable]
	public class TBoolean : TModelObject,IBoolean {
		
		public virtual IModelObject Father{
			get{
                // Each read builds a new TModelObject around the Tekla father, so two reads never
                // return the same reference, and a null obj gives null.
                if(this.obj == null) return null;return new QuavoRio.V2023.Model.TModelObject(((Model.Boolean)this.obj).Father);
			}
			set{
                // The assigned value must be non-null, because its Obj is read before the cast.
                if(this.obj != null) ((Model.Boolean)this.obj).Father = (Model.ModelObject)value.Obj;
			}
		}
		
		public TBoolean():base(){
		}

		public TBoolean(object obj) : base(obj){
		}
	}
}
