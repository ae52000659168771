/*
 * Wraps a library CutPlane as a TBoolean, forwarding the model operations to it and exposing its
 * Plane through the Api plane wrapper.
 */
using System;

namespace QuavoRio.V2021.Model
{
	[Serializable]
	public class TCutPlane : TBoolean, Api.Model.ICutPlane
	{
		public TCutPlane() { obj = new global::Tekla.Structures.Model.CutPlane(); }
		public TCutPlane(object obj) : base(obj) { }
		/// <summary>
		/// Delete casts obj directly, so it requires a wrapped cut plane.
		/// </summary>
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
		/// <summary>
		/// Defines the plane location and direction
		/// </summary>
		public virtual Api.Model.IPlane Plane
		{
			get
			{
				// Each read wraps the cut's plane in a new TPlane. Setting it requires a value
				// whose Obj is a library Plane.
				return ((obj == null) ? null : new TPlane(((global::Tekla.Structures.Model.CutPlane)obj).Plane));
			}
			set
			{
				if (obj != null) ((global::Tekla.Structures.Model.CutPlane)obj).Plane = (global::Tekla.Structures.Model.Plane)value.Obj;
			}
		}
	}
}
