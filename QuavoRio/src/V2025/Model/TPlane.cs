/*
 * Wraps a native Plane defined by an origin point and X and Y axis vectors. Each getter wraps the
 * native value in a new TPoint or TVector, which the using aliases pin to the V2025 geometry
 * types, and returns null while obj is null. Each setter unwraps value.Obj into the native Point
 * or Vector.
 */
using System;
using QuavoRio.Api.Geometry3d;
using QuavoRio.Api.Model;
using QuavoRio.V2025.Geometry3d;
using TPoint = QuavoRio.V2025.Geometry3d.TPoint;
using TVector = QuavoRio.V2025.Geometry3d.TVector;

namespace QuavoRio.V2025.Model
{
	[Serializable]
	public class TPlane : Api.Model.TPlane
	{
		public override IVector AxisX
		{
			get
			{
				if (obj != null)
				{
					return new TVector(((global::Tekla.Structures.Model.Plane)obj).AxisX);
				}
				return null;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.Plane)obj).AxisX = (global::Tekla.Structures.Geometry3d.Vector)value.Obj;
				}
			}
		}

		public override IVector AxisY
		{
			get
			{
				if (obj != null)
				{
					return new TVector(((global::Tekla.Structures.Model.Plane)obj).AxisY);
				}
				return null;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.Plane)obj).AxisY = (global::Tekla.Structures.Geometry3d.Vector)value.Obj;
				}
			}
		}

		public override IPoint Origin
		{
			get
			{
				if (obj != null)
				{
					return new TPoint(((global::Tekla.Structures.Model.Plane)obj).Origin);
				}
				return null;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.Plane)obj).Origin = (global::Tekla.Structures.Geometry3d.Point)value.Obj;
				}
			}
		}

		/// <summary>
		/// Starts from a new native Plane, so the properties work before any value is assigned.
		/// </summary>
		public TPlane()
		{
			obj = new global::Tekla.Structures.Model.Plane();
		}

		public TPlane(object obj)
			: base(obj)
		{
		}
	}
}
