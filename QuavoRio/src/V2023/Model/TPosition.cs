/*
 * Adapts a Tekla Structures Model Position, stored in the inherited obj field, to the API's
 * TPosition base class. Every property first asks TInstance.Type.IsValid about obj. If it rejects
 * obj, reads return a fixed default and writes are dropped without error. The three enum
 * properties convert between the wrapper's and Tekla's enum types through Enum.GetName and
 * Enum.Parse, while the three offsets are plain doubles passed straight through. Either
 * constructor must leave a Tekla Position in obj, since every accessor casts obj to that type.
 */
using System;
using Jalvavel.Base.Tekla.Common;
using QuavoRio.Api.Model;

namespace QuavoRio.V2023.Model
{
	/// <summary>
	/// Tekla position object.
	/// </summary>
	[Serializable]
	public class TPosition : QuavoRio.Api.Model.TPosition
	{
		/// <summary>
		/// Depth value.
		/// </summary>
		public override QuavoRio.Api.Model.TPosition.DepthEnum Depth
		{
			get
			{
				// A rejected object reads as BEHIND; otherwise the Tekla Depth value is turned
				// into a name with Enum.GetName and that name is parsed into the wrapper's
				// DepthEnum.
				return ( TInstance.Type.IsValid( obj ) == false ) ? TPosition.DepthEnum.BEHIND :
					(DepthEnum) Enum.Parse( typeof( DepthEnum ), Enum.GetName( typeof( QuavoRio.Api.Model.TPosition.DepthEnum ), ( (global::Tekla.Structures.Model.Position) this.obj ).Depth ) );
			}
			set
			{
				// Mirror of the getter: the wrapper value goes through Enum.GetName and Enum.Parse
				// into Tekla's DepthEnum before being stored; nothing is written when obj is
				// rejected.
				if ( TInstance.Type.IsValid( obj ) == true ) ( (global::Tekla.Structures.Model.Position) this.obj ).Depth = (global::Tekla.Structures.Model.Position.DepthEnum)
					Enum.Parse( typeof( global::Tekla.Structures.Model.Position.DepthEnum ), Enum.GetName( typeof( global::Tekla.Structures.Model.Position.DepthEnum ), value ) );
			}
		}

		/// <summary>
		/// Depth offset.
		/// </summary>
		public override double DepthOffset
		{
			get
			{
				return ( TInstance.Type.IsValid( obj ) == false ) ? 0 : ( (global::Tekla.Structures.Model.Position) this.obj ).DepthOffset;
			}
			set
			{
				if ( TInstance.Type.IsValid( obj ) == true ) ( (global::Tekla.Structures.Model.Position) this.obj ).DepthOffset = value;
			}
		}

		/// <summary>
		/// Plane value.
		/// </summary>
		public override QuavoRio.Api.Model.TPosition.PlaneEnum Plane
		{
			get
			{
				// Same conversion as Depth; a rejected object reads as LEFT.
				return ( TInstance.Type.IsValid( obj ) == false ) ? TPosition.PlaneEnum.LEFT :
					(PlaneEnum) Enum.Parse( typeof( PlaneEnum ), Enum.GetName( typeof( QuavoRio.Api.Model.TPosition.PlaneEnum ), ( (global::Tekla.Structures.Model.Position) this.obj ).Plane ) );
			}
			set
			{
				if ( TInstance.Type.IsValid( obj ) == true ) ( (global::Tekla.Structures.Model.Position) this.obj ).Plane = (global::Tekla.Structures.Model.Position.PlaneEnum)
					Enum.Parse( typeof( global::Tekla.Structures.Model.Position.PlaneEnum ), Enum.GetName( typeof( global::Tekla.Structures.Model.Position.PlaneEnum ), value ) );
			}
		}

		/// <summary>
		/// Plane offset.
		/// </summary>
		public override double PlaneOffset
		{
			get
			{
				return ( TInstance.Type.IsValid( obj ) == false ) ? 0 : ( (global::Tekla.Structures.Model.Position) this.obj ).PlaneOffset;
			}
			set
			{
				if ( TInstance.Type.IsValid( obj ) == true ) ( (global::Tekla.Structures.Model.Position) this.obj ).PlaneOffset = value;
			}
		}

		/// <summary>
		/// Rotation value.
		/// </summary>
		public override QuavoRio.Api.Model.TPosition.RotationEnum Rotation
		{

			get
			{
				// Same conversion as Depth; a rejected object reads as BACK.
				return ( TInstance.Type.IsValid( obj ) == false ) ? TPosition.RotationEnum.BACK :
					(RotationEnum) Enum.Parse( typeof( RotationEnum ), Enum.GetName( typeof( QuavoRio.Api.Model.TPosition.RotationEnum ), ( (global::Tekla.Structures.Model.Position) this.obj ).Rotation ) );
			}
			set
			{
				if ( TInstance.Type.IsValid( obj ) == true ) ( (global::Tekla.Structures.Model.Position) this.obj ).Rotation = (global::Tekla.Structures.Model.Position.RotationEnum)
					Enum.Parse( typeof( global::Tekla.Structures.Model.Position.RotationEnum ), Enum.GetName( typeof( global::Tekla.Structures.Model.Position.RotationEnum ), value ) );
			}
		}

		/// <summary>
		/// Rotation offset.
		/// </summary>
		public override double RotationOffset
		{
			get
			{
				return ( TInstance.Type.IsValid( obj ) == false ) ? 0 : ( (global::Tekla.Structures.Model.Position) this.obj ).RotationOffset;
			}
			set
			{
				if ( TInstance.Type.IsValid( obj ) == true ) ( (global::Tekla.Structures.Model.Position) this.obj ).RotationOffset = value;
			}
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public TPosition()
		{
			// Assigns obj directly instead of chaining to base(obj), so the base class's
			// parameterless constructor runs before this assignment.
			this.obj = new global::Tekla.Structures.Model.Position();
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="obj">Tekla object.</param>
		public TPosition( object obj ) : base( obj ) {}
	}
}
