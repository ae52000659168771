/*
 * Adapts a Tekla Structures Model ReferenceModel, held in the obj field inherited from
 * TModelObject, to the IReferenceModel API. Filename, Position, Scale and Visibility guard every
 * access with TInstance.Type.IsValid, returning a default on read and ignoring writes when obj is
 * rejected. Delete, Insert, Modify and Select hand straight to the Tekla object without that
 * guard. Position values cross the boundary by unwrapping value.Obj on write and wrapping the
 * Tekla point in a V2023 TPoint on read.
 */
using System;
using QuavoRio.Api.Geometry3d;
using Jalvavel.Base.Tekla.Common;
using QuavoRio.Api.Model;

namespace QuavoRio.V2023.Model
{
	/// <summary>
	/// Tekla reference model object.
	/// </summary>
	[Serializable]
	public class TReferenceModel : TModelObject, QuavoRio.Api.Model.IReferenceModel
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public TReferenceModel() {
			obj = new global::Tekla.Structures.Model.ReferenceModel();
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="Filename">File name.</param>
		/// <param name="Position">Position.</param>
		/// <param name="Scale">Scale.</param>
		public TReferenceModel( string Filename, QuavoRio.Api.Geometry3d.IPoint Position, double Scale ) {
			// Position must be non-null and wrap a Tekla Geometry3d Point in its Obj; otherwise
			// the member access or the cast throws before any Tekla object is built.
			obj = new global::Tekla.Structures.Model.ReferenceModel( Filename, (global::Tekla.Structures.Geometry3d.Point) Position.Obj, Scale );
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="obj">Tekla object.</param>
		public TReferenceModel( object obj ) : base( obj ) {}

		/// <summary>
		/// File name.
		/// </summary>
		public virtual string Filename
		{
			get
			{
				return ( TInstance.Type.IsValid( obj ) == false ) ? string.Empty : ( (global::Tekla.Structures.Model.ReferenceModel) this.obj ).Filename;
			}
			set
			{
				if ( TInstance.Type.IsValid( obj ) == true ) ( (global::Tekla.Structures.Model.ReferenceModel) this.obj ).Filename = value;
			}
		}

		/// <summary>
		/// Guid.
		/// </summary>
		public virtual Guid ModelGUID
		{
			get
			{
				return Guid.Empty;
			}
			set
			{
			}
		}

		/// <summary>
		/// Position.
		/// </summary>
		public virtual QuavoRio.Api.Geometry3d.IPoint Position
		{
			get
			{
				// Returns null for a rejected object, so callers must check before use; otherwise
				// each read builds a new TPoint wrapper around the Tekla Position.
				return ( TInstance.Type.IsValid( obj ) == false ) ? null : new QuavoRio.V2023.Geometry3d.TPoint( ( (global::Tekla.Structures.Model.ReferenceModel) this.obj ).Position );
			}
			set
			{
				// value.Obj must be a Tekla Point, or the cast throws InvalidCastException.
				if ( TInstance.Type.IsValid( obj ) == true ) ( (global::Tekla.Structures.Model.ReferenceModel) this.obj ).Position = (global::Tekla.Structures.Geometry3d.Point) value.Obj;
			}
		}

		/// <summary>
		/// Guid.
		/// </summary>
		public virtual Guid ProjectGUID
		{
			get
			{
				return Guid.Empty;
			}
			set
			{

			}
		}

		/// <summary>
		/// Scale.
		/// </summary>
		public virtual double Scale
		{
			get
			{
				// A rejected object reads as a scale of 0.
				return ( TInstance.Type.IsValid( obj ) == false ) ? 0 : ( (global::Tekla.Structures.Model.ReferenceModel) this.obj ).Scale;
			}
			set
			{
				if ( TInstance.Type.IsValid( obj ) == true ) ( (global::Tekla.Structures.Model.ReferenceModel) this.obj ).Scale = value;
			}
		}

		/// <summary>
		/// Guid.
		/// </summary>
		public virtual Guid VersionGUID
		{
			get
			{
				return Guid.Empty;
			}
			set
			{
			}
		}

		/// <summary>
		/// Visibility type.
		/// </summary>
		public virtual QuavoRio.Api.Model.TReferenceModel.VisibilityEnum Visibility
		{
			get
			{
				// A rejected object reads as HIDDEN; otherwise Tekla's Visibility is converted
				// through Enum.GetName and Enum.Parse into the wrapper's VisibilityEnum.
				return ( TInstance.Type.IsValid( obj ) == false ) ? QuavoRio.Api.Model.TReferenceModel.VisibilityEnum.HIDDEN : 
					(QuavoRio.Api.Model.TReferenceModel.VisibilityEnum) Enum.Parse( typeof( QuavoRio.Api.Model.TReferenceModel.VisibilityEnum ), Enum.GetName( typeof( QuavoRio.Api.Model.TReferenceModel.VisibilityEnum ), ( (global::Tekla.Structures.Model.ReferenceModel) this.obj ).Visibility ) );
			}
			set
			{
				// The reverse conversion into Tekla's VisibilityEnum happens only when obj passes
				// the validity check.
				if ( TInstance.Type.IsValid( obj ) == true ) ( (global::Tekla.Structures.Model.ReferenceModel) this.obj ).Visibility = (global::Tekla.Structures.Model.ReferenceModel.VisibilityEnum)
					Enum.Parse( typeof( global::Tekla.Structures.Model.ReferenceModel.VisibilityEnum ), Enum.GetName( typeof( global::Tekla.Structures.Model.ReferenceModel.VisibilityEnum ), value ) );
			}
		}

		/// <summary>
		/// Delete.
		/// </summary>
		/// <returns>Indicates success or not.</returns>
		public override bool Delete()
		{
			// Unlike the properties, this casts obj without the validity check, so obj must hold a
			// Tekla ReferenceModel or the cast throws; Insert, Modify and Select behave the same
			// way.
			return ( (global::Tekla.Structures.Model.ReferenceModel) this.obj ).Delete();
		}

		/// <summary>
		/// Insert.
		/// </summary>
		/// <returns>Indicates success or not.</returns>
		public override bool Insert()
		{
			return ( (global::Tekla.Structures.Model.ReferenceModel) this.obj ).Insert();
		}

		/// <summary>
		/// Modify.
		/// </summary>
		/// <returns>Indicates success or not.</returns>
		public override bool Modify()
		{
			return ( (global::Tekla.Structures.Model.ReferenceModel) this.obj ).Modify();
		}

		/// <summary>
		/// Select.
		/// </summary>
		/// <returns>Indicates success or not.</returns>
		public override bool Select()
		{
			return ( (global::Tekla.Structures.Model.ReferenceModel) this.obj ).Select();
		}
	}
}
