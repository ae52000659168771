using System;
using System.Collections;
using System.Collections.Generic;
using Jalvavel.Base.Tekla.Common;
using QuavoRio.Api.Model;
using QuavoRio.Api.Geometry3d;
using QuavoRio.V2023.Geometry3d;
using QuavoRio.Api.Solid;

namespace QuavoRio.V2023.Model
{
	/// <summary>
	/// Tekla solid object.
	/// </summary>
	[Serializable]
	public class TSolid : QuavoRio.Api.Model.TSolid
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="obj">Tekla object.</param>
		public TSolid( object obj ) : base( obj ) {}

		/// <summary>
		/// Get maximum point.
		/// </summary>
		public override QuavoRio.Api.Geometry3d.IPoint MaximumPoint
		{
			get
			{
				// Null when nothing is wrapped. Each read builds a new TPoint around the Tekla
				// bounding point.
				return ( TInstance.Type.IsValid( obj ) == false ) ? null : new
					QuavoRio.V2023.Geometry3d.TPoint( ( (global::Tekla.Structures.Model.Solid) this.obj ).MaximumPoint );
			}
		}
		/// <summary>
		/// Get minimum point.
		/// </summary>
		public override QuavoRio.Api.Geometry3d.IPoint MinimumPoint
		{
			get
			{
				return ( TInstance.Type.IsValid( obj ) == false ) ? null : new
					QuavoRio.V2023.Geometry3d.TPoint( ( (global::Tekla.Structures.Model.Solid) this.obj ).MinimumPoint );
			}
		}

		/// <summary>
		/// Get face enumerator.
		/// </summary>
		/// <returns>Face enumerator.</returns>
		public override QuavoRio.Api.Solid.IFaceEnumerator GetFaceEnumerator()
		{
			// There is no validity check here or in the methods below; an unwrapped solid throws
			// at the cast.
			return new QuavoRio.V2023.Solid.TFaceEnumerator( ( (global::Tekla.Structures.Model.Solid) this.obj ).GetFaceEnumerator() );
		}

		/// <summary>
		/// Get solid edge enumerator.
		/// </summary>
		/// <returns>Edge enumerator.</returns>
		public override QuavoRio.Api.Solid.IEdgeEnumerator GetEdgeEnumerator()
		{
			return new QuavoRio.V2023.Solid.TEdgeEnumerator( ( (global::Tekla.Structures.Model.Solid) this.obj ).GetEdgeEnumerator() );
		}

		/// <summary>
		/// Intersect.
		/// </summary>
		/// <param name="Line">Line.</param>
		/// <returns>List of Lines.</returns>
		public override System.Collections.ArrayList Intersect( QuavoRio.Api.Geometry3d.ILineSegment Line )
		{
			// Returns the Tekla ArrayList as is, so its items are Tekla geometry objects and not
			// API wrappers.
			return ( (global::Tekla.Structures.Model.Solid) this.obj ).Intersect( (global::Tekla.Structures.Geometry3d.LineSegment) Line.Obj );
		}

		/// <summary>
		/// Intersect.
		/// </summary>
		/// <param name="Point1">Point1.</param>
		/// <param name="Point2">Point2.</param>
		/// <returns>List of Lines.</returns>
		public override System.Collections.ArrayList Intersect( QuavoRio.Api.Geometry3d.IPoint Point1, QuavoRio.Api.Geometry3d.IPoint Point2 )
		{
			return ( (global::Tekla.Structures.Model.Solid) this.obj ).Intersect( (global::Tekla.Structures.Geometry3d.Point) Point1.Obj, (global::Tekla.Structures.Geometry3d.Point) Point2.Obj );
		}

		/// <summary>
		/// Intersect.
		/// </summary>
		/// <param name="Point1">Point1.</param>
		/// <param name="Point2">Point2.</param>
		/// <param name="Point3">Point3.</param>
		/// <returns>List of Lines.</returns>
		public override System.Collections.ArrayList Intersect( QuavoRio.Api.Geometry3d.IPoint Point1, QuavoRio.Api.Geometry3d.IPoint Point2, QuavoRio.Api.Geometry3d.IPoint Point3 )
		{
			// The three points define the plane that is passed to Tekla; every point must wrap a
			// Tekla Point.
			return ( (global::Tekla.Structures.Model.Solid) this.obj ).Intersect( (global::Tekla.Structures.Geometry3d.Point) Point1.Obj, (global::Tekla.Structures.Geometry3d.Point) Point2.Obj, (global::Tekla.Structures.Geometry3d.Point) Point3.Obj );
		}

		/// <summary>
		/// Intersect all faces.
		/// </summary>
		/// <param name="Point1">Point1.</param>
		/// <param name="Point2">Point2.</param>
		/// <param name="Point3">Point3.</param>
		/// <returns>Enumerator.</returns>
		public override IEnumerator IntersectAllFaces( QuavoRio.Api.Geometry3d.IPoint Point1, QuavoRio.Api.Geometry3d.IPoint Point2, QuavoRio.Api.Geometry3d.IPoint Point3 )
		{
			// The enumerator comes straight from Tekla, so its items are not wrapped either.
			return ( (global::Tekla.Structures.Model.Solid) this.obj ).IntersectAllFaces( (global::Tekla.Structures.Geometry3d.Point) Point1.Obj, (global::Tekla.Structures.Geometry3d.Point) Point2.Obj, (global::Tekla.Structures.Geometry3d.Point) Point3.Obj );
		}
	}
}
