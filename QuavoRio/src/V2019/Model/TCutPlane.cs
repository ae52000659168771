/*
 * Wraps a Tekla Structures CutPlane held in obj and derives from this version's TBoolean. Plane is
 * wrapped in a new TPlane on read and unwrapped to a Tekla Plane on write, and Insert, Modify,
 * Select and Delete forward to Tekla.
 */
using System;
using QuavoRio.Api;
using QuavoRio.Api.Model;
using Tekla.Structures;
using Tekla.Structures.Model;

namespace  QuavoRio.V2019.Model
{
	[System.SerializableAttribute]
	public class TCutPlane : QuavoRio.V2019.Model.TBoolean , QuavoRio.Api.Model.ICutPlane
    {
		public TCutPlane()
        {
			obj= new global::Tekla.Structures.Model.CutPlane();
        }
		public TCutPlane( object obj ):base(obj)
		{
		}
		public virtual QuavoRio.Api.Model.IPlane Plane
		{
			 get 
			 {
				if (obj == null)
					return null;
  				return new TPlane((global::Tekla.Structures.Model.Plane) ((global::Tekla.Structures.Model.CutPlane)obj).Plane); 
			 } 
			set 
			{
				// When obj is set, value must be non-null and have a Tekla Model Plane as its Obj.
				if (obj != null)
					((global::Tekla.Structures.Model.CutPlane)obj).Plane = (global::Tekla.Structures.Model.Plane)value.Obj;	 
			}
		}
		public override bool Delete()
        {
			return ((global::Tekla.Structures.Model.CutPlane)obj).Delete();
        }
		public override bool Insert()
        {
			return ((global::Tekla.Structures.Model.CutPlane)obj).Insert();
        }
		public override bool Modify()
        {
			return ((global::Tekla.Structures.Model.CutPlane)obj).Modify();
        }

		public override bool Select()
        {
			return ((global::Tekla.Structures.Model.CutPlane)obj).Select();
        }
	}
}
