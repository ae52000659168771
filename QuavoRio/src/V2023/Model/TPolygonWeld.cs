using System;
using Jalvavel.Base.Tekla.Common;
using QuavoRio.Api.Model;

namespace QuavoRio.V2023.Model
{
	/// <summary>
	/// Tekla Polygon weld.
	/// </summary>
	[Serializable]
	public class TPolygonWeld : TBaseWeld, QuavoRio.Api.Model.IPolygonWeld
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public TPolygonWeld() : base( new global::Tekla.Structures.Model.PolygonWeld() ) {}
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="obj">Tekla object.</param>
		public TPolygonWeld( object obj ) : base( obj ) {}

		/// <summary>
		/// Weld polygon.
		/// </summary>
		public virtual QuavoRio.Api.Model.IPolygon Polygon
		{
			get
			{
				// Returns null when no weld is wrapped; otherwise each read wraps the current
				// polygon in a new TPolygon.
				return ( TInstance.Type.IsValid( obj ) == false ) ? null : new TPolygon( ( (global::Tekla.Structures.Model.PolygonWeld) this.obj ).Polygon );
			}
			set
			{
				// The value must wrap a Tekla Polygon, or the cast throws; a null value throws
				// before the cast.
				if ( TInstance.Type.IsValid( obj ) == true ) ( (global::Tekla.Structures.Model.PolygonWeld) this.obj ).Polygon = (global::Tekla.Structures.Model.Polygon)value.Obj;
			}
		}

		/// <summary>
		/// Delete polygon weld.
		/// </summary>
		/// <returns>Indicates success or not.</returns>
		public override bool Delete()
		{
			// Unlike the property accessors, there is no validity check, so calling this with no
			// wrapped weld fails at the cast or call.
			return ( (global::Tekla.Structures.Model.PolygonWeld) this.obj ).Delete();
		}

		/// <summary>
		/// Get logical weld.
		/// </summary>
		/// <param name="LogicalWeld">Logical weld.</param>
		/// <returns>Indicates success or not.</returns>
		public virtual bool GetLogicalWeld( ref QuavoRio.Api.Model.ILogicalWeld LogicalWeld )
		{
			// The caller's logical weld must already wrap a Tekla LogicalWeld; a null argument
			// throws here.
			global::Tekla.Structures.Model.LogicalWeld LogicalWeldTekla = (global::Tekla.Structures.Model.LogicalWeld) LogicalWeld.Obj;
			// The local copy is passed by ref; the object the API leaves there is wrapped back
			// into the caller's LogicalWeld.
			bool result = ( (global::Tekla.Structures.Model.PolygonWeld) this.obj ).GetLogicalWeld( ref LogicalWeldTekla );
			LogicalWeld = ( LogicalWeldTekla == null ) ? null : new TLogicalWeld( (object) LogicalWeldTekla );
			return result;
		}

		/// <summary>
		/// Insert polygon weld.
		/// </summary>
		/// <returns>Indicates success or not.</returns>
		public override bool Insert()
		{
			return ( (global::Tekla.Structures.Model.PolygonWeld) this.obj ).Insert();
		}

		/// <summary>
		/// Modify polygon weld.
		/// </summary>
		/// <returns>Indicates success or not.</returns>
		public override bool Modify()
		{
			return ( (global::Tekla.Structures.Model.PolygonWeld) this.obj ).Modify();
		}

		/// <summary>
		/// Select polygon weld.
		/// </summary>
		/// <returns>Indicates success or not.</returns>
		public override bool Select()
		{
			return ( (global::Tekla.Structures.Model.PolygonWeld) this.obj ).Select();
		}
	}
}
