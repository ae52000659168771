/*
 * Adapts a Tekla Structures Model SurfaceTreatment, held in the obj field inherited from
 * TModelObject, to the ISurfaceTreatment API. Each property checks obj with
 * TInstance.Type.IsValid. If obj is rejected, reads return an empty string, false, 0, null or a
 * fixed enum member, and writes are silently ignored. Object-valued properties wrap the Tekla
 * value in a fresh adapter on every read (TPart, TMaterial, TContour, TPosition or a point) and
 * unwrap the argument's Obj on write. Color and Type are read-only here, while the other
 * properties can be read and written.
 */
using System;
using Jalvavel.Base.Tekla.Common;
using QuavoRio.Api.Model;
using QuavoRio.Api.Geometry3d;
using QuavoRio.V2023.Geometry3d;

namespace QuavoRio.V2023.Model
{
	/// <summary>
	///  Tekla surface treatment object.
	/// </summary>
	[Serializable]
	public class TSurfaceTreatment : TModelObject, QuavoRio.Api.Model.ISurfaceTreatment
	{
		/// <summary>
		/// Class.
		/// </summary>
		public virtual string Class
		{
			get
			{
				return ( TInstance.Type.IsValid( obj ) == false ) ? string.Empty : ( (global::Tekla.Structures.Model.SurfaceTreatment) this.obj ).Class;
			}
			set
			{
				if ( TInstance.Type.IsValid( obj ) == true ) ( (global::Tekla.Structures.Model.SurfaceTreatment) this.obj ).Class = value;
			}
		}

		/// <summary>
		/// Color.
		/// </summary>
		public virtual QuavoRio.Api.Model.TSurfaceTreatment.SurfaceColorEnum Color
		{
			get
			{
				// A rejected object reads as WHITE; otherwise Tekla's Color is converted through
				// Enum.GetName and Enum.Parse into SurfaceColorEnum. No setter exists, so color
				// cannot be changed through this adapter.
				return ( TInstance.Type.IsValid( obj ) == false ) ? QuavoRio.Api.Model.TSurfaceTreatment.SurfaceColorEnum.WHITE :
					(QuavoRio.Api.Model.TSurfaceTreatment.SurfaceColorEnum) Enum.Parse( typeof( QuavoRio.Api.Model.TSurfaceTreatment.SurfaceColorEnum ), Enum.GetName( typeof( QuavoRio.Api.Model.TSurfaceTreatment.SurfaceColorEnum ), ( (global::Tekla.Structures.Model.SurfaceTreatment) this.obj ).Color ) );
			}
		}

		/// <summary>
		/// Cuts and fits also parts that cut this surface treatment.
		/// </summary>
		public virtual bool CutByFatherBooleans
		{
			get
			{
				return ( TInstance.Type.IsValid( obj ) == false ) ? false : ( (global::Tekla.Structures.Model.SurfaceTreatment) this.obj ).CutByFatherBooleans;
			}
			set
			{
				if ( TInstance.Type.IsValid( obj ) == true ) ( (global::Tekla.Structures.Model.SurfaceTreatment) this.obj ).CutByFatherBooleans = value;
			}
		}

		/// <summary>
		/// Boundary point.
		/// </summary>
		public virtual QuavoRio.Api.Geometry3d.IPoint EndPoint
		{
			get
			{
				// Wraps the point in the API-level QuavoRio.Api.Geometry3d.TPoint, not the V2023
				// one; a rejected object reads as null.
				return ( TInstance.Type.IsValid( obj ) == false ) ? null : new QuavoRio.Api.Geometry3d.TPoint( ( (global::Tekla.Structures.Model.SurfaceTreatment) this.obj ).EndPoint );
			}
			set
			{
				// The argument must be non-null and its Obj a Tekla Point, or the access or cast
				// throws; StartPoint follows the same rules.
				if ( TInstance.Type.IsValid( obj ) == true ) ( (global::Tekla.Structures.Model.SurfaceTreatment) this.obj ).EndPoint = (global::Tekla.Structures.Geometry3d.Point) value.Obj;
			}
		}

		/// <summary>
		/// Surface treatment's father.
		/// </summary>
		public virtual QuavoRio.Api.Model.IPart Father
		{
			get
			{
				// Each read wraps the Tekla Father in a new TPart; a rejected object gives null
				// rather than a wrapper.
				return ( TInstance.Type.IsValid( obj ) == false ) ? null : new TPart( ( (global::Tekla.Structures.Model.SurfaceTreatment) this.obj ).Father );
			}
			set
			{
				// value.Obj is cast to Tekla Part, so the assigned IPart must wrap a Tekla Part.
				if ( TInstance.Type.IsValid( obj ) == true ) ( (global::Tekla.Structures.Model.SurfaceTreatment) this.obj ).Father = (global::Tekla.Structures.Model.Part) value.Obj;
			}
		}

		/// <summary>
		/// Surface treatment's material.
		/// </summary>
		public virtual QuavoRio.Api.Model.IMaterial Material
		{
			get
			{
				// Each read wraps the Tekla Material in a new TMaterial; null for a rejected
				// object.
				return ( TInstance.Type.IsValid( obj ) == false ) ? null : new TMaterial( ( (global::Tekla.Structures.Model.SurfaceTreatment) this.obj ).Material );
			}
			set
			{
				if ( TInstance.Type.IsValid( obj ) == true ) ( (global::Tekla.Structures.Model.SurfaceTreatment) this.obj ).Material = (global::Tekla.Structures.Model.Material) value.Obj;
			}
		}

		/// <summary>
		/// Name.
		/// </summary>
		public virtual string Name
		{
			get
			{
				return ( TInstance.Type.IsValid( obj ) == false ) ? string.Empty : ( (global::Tekla.Structures.Model.SurfaceTreatment) this.obj ).Name;
			}
			set
			{
				if ( TInstance.Type.IsValid( obj ) == true ) ( (global::Tekla.Structures.Model.SurfaceTreatment) this.obj ).Name = value;
			}
		}

		/// <summary>
		/// Surface polygon.
		/// </summary>
		public virtual QuavoRio.Api.Model.IContour Polygon
		{
			get
			{
				// Returned as a TContour wrapper around Tekla's Contour; the setter likewise
				// expects value.Obj to be a Tekla Contour.
				return ( TInstance.Type.IsValid( obj ) == false ) ? null : new TContour( ( (global::Tekla.Structures.Model.SurfaceTreatment) this.obj ).Polygon );
			}
			set
			{
				if ( TInstance.Type.IsValid( obj ) == true ) ( (global::Tekla.Structures.Model.SurfaceTreatment) this.obj ).Polygon = (global::Tekla.Structures.Model.Contour) value.Obj;
			}
		}

		/// <summary>
		/// Position.
		/// </summary>
		public virtual QuavoRio.Api.Model.IPosition Position
		{
			get
			{
				// Uses the TPosition adapter from this namespace, whose own accessors then apply
				// the same validity check to the Tekla Position.
				return ( TInstance.Type.IsValid( obj ) == false ) ? null : new TPosition( ( (global::Tekla.Structures.Model.SurfaceTreatment) this.obj ).Position );
			}
			set
			{
				if ( TInstance.Type.IsValid( obj ) == true ) ( (global::Tekla.Structures.Model.SurfaceTreatment) this.obj ).Position = (global::Tekla.Structures.Model.Position) value.Obj;
			}
		}

		/// <summary>
		/// Boundary point.
		/// </summary>
		public virtual QuavoRio.Api.Geometry3d.IPoint StartPoint
		{
			get
			{
				return ( TInstance.Type.IsValid( obj ) == false ) ? null : new QuavoRio.Api.Geometry3d.TPoint( ( (global::Tekla.Structures.Model.SurfaceTreatment) this.obj ).StartPoint );
			}
			set
			{
				if ( TInstance.Type.IsValid( obj ) == true ) ( (global::Tekla.Structures.Model.SurfaceTreatment) this.obj ).StartPoint = (global::Tekla.Structures.Geometry3d.Point) value.Obj;
			}
		}

		/// <summary>
		/// Thickness.
		/// </summary>
		public virtual double Thickness
		{
			get
			{
				// A rejected object reads as a thickness of 0; otherwise the value is passed
				// through unchanged.
				return ( TInstance.Type.IsValid( obj ) == false ) ? 0 : ( (global::Tekla.Structures.Model.SurfaceTreatment) this.obj ).Thickness;
			}
			set
			{
				if ( TInstance.Type.IsValid( obj ) == true ) ( (global::Tekla.Structures.Model.SurfaceTreatment) this.obj ).Thickness = value;
			}
		}

		/// <summary>
		/// Type.
		/// </summary>
		public virtual QuavoRio.Api.Model.TSurfaceTreatment.SurfaceTypeEnum Type
		{
			get
			{
				// A rejected object reads as SPECIAL_MIX; otherwise Tekla's Type is converted
				// through Enum.GetName and Enum.Parse into SurfaceTypeEnum. Read-only, unlike
				// TypeName below, which is a separate string.
				return ( TInstance.Type.IsValid( obj ) == false ) ? QuavoRio.Api.Model.TSurfaceTreatment.SurfaceTypeEnum.SPECIAL_MIX : ( QuavoRio.Api.Model.TSurfaceTreatment.SurfaceTypeEnum )
					Enum.Parse( typeof( QuavoRio.Api.Model.TSurfaceTreatment.SurfaceTypeEnum ), Enum.GetName( typeof( QuavoRio.Api.Model.TSurfaceTreatment.SurfaceTypeEnum ), ( (global::Tekla.Structures.Model.SurfaceTreatment) this.obj ).Type ) );
			}
		}

		/// <summary>
		/// Type.
		/// </summary>
		public virtual string TypeName
		{
			get
			{
				// Returns string.Empty for a rejected object; Class and Name use the same default.
				return ( TInstance.Type.IsValid( obj ) == false ) ? string.Empty : ( (global::Tekla.Structures.Model.SurfaceTreatment) this.obj ).TypeName;
			}
			set
			{
				if ( TInstance.Type.IsValid( obj ) == true ) ( (global::Tekla.Structures.Model.SurfaceTreatment) this.obj ).TypeName = value;
			}
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		public TSurfaceTreatment() {
			// Wraps a new Tekla SurfaceTreatment, the type the property casts assume.
			this.obj = new global::Tekla.Structures.Model.SurfaceTreatment();
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="obj">Tekla object.</param>
		public TSurfaceTreatment( object obj ) : base( obj ) {}
	}
}
