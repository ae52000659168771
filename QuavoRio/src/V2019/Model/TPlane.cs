/*
 * Wraps a Tekla.Structures.Model.Plane and exposes its two axes and its origin as V2019 geometry
 * wrappers. The parameterless constructor creates a new Plane, and the other wraps a given one.
 */
using System;
using QuavoRio.Api.Geometry3d;
using QuavoRio.Api.Model;
using ValvoNia.Base;

namespace QuavoRio.V2019.Model
{
	[ Serializable ]
	public class TPlane : QuavoRio.Api.Model.TPlane
	{
		public override QuavoRio.Api.Geometry3d.IVector AxisX {
			get {
				if (((this.obj == null) ? 0 : 1) == 0)
				{
					return null;
				}
				// Each read wraps the Plane's current vector in a new
				// QuavoRio.V2019.Geometry3d.TVector. AxisY does the same with TVector, and Origin
				// with TPoint.
				return new QuavoRio.V2019.Geometry3d.TVector (((global::Tekla.Structures.Model.Plane)this.obj).AxisX);
			}
			set {
				int num;
				if (this.obj != null)
				{
					num = 0;
				}
				else
				{
					num = 1;
				}
				// The setter needs a non-null value whose Obj is a Tekla Vector, or a Point for
				// Origin, since Obj is read and cast. While obj is null, nothing is assigned.
				if (num == 0)
				{
					((global::Tekla.Structures.Model.Plane)this.obj).AxisX = (global::Tekla.Structures.Geometry3d.Vector)value.Obj;
				}
			}
		}

		public override QuavoRio.Api.Geometry3d.IVector AxisY {
			get {
				if (((this.obj == null) ? 0 : 1) == 0)
				{
					return null;
				}
				return new QuavoRio.V2019.Geometry3d.TVector (((global::Tekla.Structures.Model.Plane)this.obj).AxisY);
			}
			set {
				int num;
				if (this.obj != null)
				{
					num = 0;
				}
				else
				{
					num = 1;
				}
				if (num == 0)
				{
					((global::Tekla.Structures.Model.Plane)this.obj).AxisY = (global::Tekla.Structures.Geometry3d.Vector)value.Obj;
				}
			}
		}

		public override QuavoRio.Api.Geometry3d.IPoint Origin {
			get {
				if (((this.obj == null) ? 0 : 1) == 0)
				{
					return null;
				}
				return new QuavoRio.V2019.Geometry3d.TPoint (((global::Tekla.Structures.Model.Plane)this.obj).Origin);
			}
			set {
				int num;
				if (this.obj != null)
				{
					num = 0;
				}
				else
				{
					num = 1;
				}
				if (num == 0)
				{
					((global::Tekla.Structures.Model.Plane)this.obj).Origin = (global::Tekla.Structures.Geometry3d.Point)value.Obj;
				}
			}
		}

		public
		TPlane ()
		{
			this.obj = new global::Tekla.Structures.Model.Plane ();
		}

		public
		TPlane (System.Object obj)
		: base (obj)
		{
			return;
		}
	}
}
