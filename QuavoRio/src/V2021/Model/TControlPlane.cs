/*
 * Wraps a library ControlPlane and forwards insert, modify, select and delete to it. IsMagnetic,
 * Name and Plane read through to the wrapped object and give false, an empty string or null when
 * none is wrapped; setters are ignored in that case.
 */
using System;

namespace QuavoRio.V2021.Model
{
	[Serializable]
	public class TControlPlane : TModelObject, Api.Model.IControlPlane
	{
		public TControlPlane() { obj = new global::Tekla.Structures.Model.ControlPlane(); }
		/// <summary>
		/// P must wrap a library Plane, and the magnetic flag is passed to the library constructor
		/// unchanged.
		/// </summary>
		public TControlPlane(Api.Model.IPlane P, bool IsMagnetic)
		{
			obj = new global::Tekla.Structures.Model.ControlPlane((global::Tekla.Structures.Model.Plane)P.Obj, IsMagnetic);
		}
		public TControlPlane(object obj) : base(obj) { }
		/// <summary>
		/// These methods cast obj without a null check, so they need a wrapped control plane.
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
		/// <summary>
		/// boolean value to indicate whether the point may be magnetically affected by the model entity lines
		/// </summary>
		public virtual bool IsMagnetic
		{
			get
			{
				return ((obj == null) ? false : ((global::Tekla.Structures.Model.ControlPlane)obj).IsMagnetic);
			}
			set
			{
				if (obj != null) ((global::Tekla.Structures.Model.ControlPlane)obj).IsMagnetic = value;
			}
		}
		/// <summary>
		/// Name of the control plane
		/// </summary>
		public virtual string Name
		{
			get
			{
				return ((obj == null) ? string.Empty : ((global::Tekla.Structures.Model.ControlPlane)obj).Name);
			}
			set
			{
				if (obj != null) ((global::Tekla.Structures.Model.ControlPlane)obj).Name = value;
			}
		}
		/// <summary>
		/// definition of the control plane
		/// </summary>
		public virtual Api.Model.IPlane Plane
		{
			get
			{
				// Each read builds a new TPlane around the control plane's plane. Assigning null
				// throws when a control plane is wrapped.
				return ((obj == null) ? null : new TPlane(((global::Tekla.Structures.Model.ControlPlane)obj).Plane));
			}
			set
			{
				if (obj != null) ((global::Tekla.Structures.Model.ControlPlane)obj).Plane = (global::Tekla.Structures.Model.Plane)value.Obj;
			}
		}
	}
}
