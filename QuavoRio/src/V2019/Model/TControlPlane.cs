/*
 * Wraps a Tekla Structures ControlPlane held in obj and derives from this version's TModelObject.
 * It can be created empty, from an IPlane and a magnetic flag, or around an existing object.
 * Properties read and write through to Tekla, falling back to false, an empty string or null while
 * obj is null, and Insert, Modify, Select and Delete forward to Tekla.
 */
using System;
using QuavoRio.Api.Model;
using Tekla.Structures;
using Tekla.Structures.Model;

namespace  QuavoRio.V2019.Model
{
	[System.SerializableAttribute]
	public class TControlPlane : QuavoRio.V2019.Model.TModelObject , QuavoRio.Api.Model.IControlPlane
	{

		public TControlPlane()
        {
			this.obj= new global::Tekla.Structures.Model.ControlPlane();
        }
        public TControlPlane(IPlane P, bool IsMagnetic)
        {
            // P.Obj must be a Tekla Model Plane; the flag is passed straight to Tekla.
            this.obj = new global::Tekla.Structures.Model.ControlPlane((global::Tekla.Structures.Model.Plane)P.Obj, IsMagnetic);
        }

		public TControlPlane( object obj ):base(obj)
		{
		}
		public virtual bool IsMagnetic
		{
			 get 
			 {
				 if (obj == null)
				 return false; else

  				return  ((global::Tekla.Structures.Model.ControlPlane)obj).IsMagnetic; 
			 } 
			set 
			{
				 if (obj != null)
				((global::Tekla.Structures.Model.ControlPlane)obj).IsMagnetic=value;	 
			}
		}
		public virtual string Name
		{
			 get 
			 {
				 // Without a backing object, Name reads as an empty string rather than null.
				 if (obj == null)
				 return string.Empty; else

  				return  ((global::Tekla.Structures.Model.ControlPlane)obj).Name; 
			 } 
			set 
			{
				 if (obj != null)
				((global::Tekla.Structures.Model.ControlPlane)obj).Name=value;	 
			}
		}
		public virtual QuavoRio.Api.Model.IPlane Plane
		{
			 get 
			 {
				 // Each read wraps the Tekla Plane in a new TPlane.
				 if (obj == null)
				 return null; else

  				return new TPlane((global::Tekla.Structures.Model.Plane)((global::Tekla.Structures.Model.ControlPlane)obj).Plane); 
			 } 
			set 
			{
				 if (obj != null)
                     ((global::Tekla.Structures.Model.ControlPlane)obj).Plane = (global::Tekla.Structures.Model.Plane)value.Obj;
            }
		}
		/// <summary>
		/// None of these forwarding calls checks obj for null.
		/// </summary>
		public override bool Delete()
        {
			return ((global::Tekla.Structures.Model.ControlPlane)obj).Delete();
        }
		public override bool Insert()
        {
			return ((global::Tekla.Structures.Model.ControlPlane)obj).Insert();

        }
		public override bool Modify()
        {
			return ((global::Tekla.Structures.Model.ControlPlane)obj).Modify();
        }

		public override bool Select()
        {
			return ((global::Tekla.Structures.Model.ControlPlane)obj).Select();
        }
	}
}
