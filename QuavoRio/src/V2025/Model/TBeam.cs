//Created using the SDKGen.
using System;
using System.Linq;

namespace QuavoRio.V2025.Model
{
	/// <summary>
	/// A class representing a Tekla Structures beam.
	/// </summary>
	[Serializable]
	public class TBeam : TPart, QuavoRio.Api.Model.IBeam
	{
		/// <summary>
		/// End point.
		/// </summary>
		public QuavoRio.Api.Geometry3d.IPoint EndPoint
		{
			// Each read wraps the beam's current end point in a new TPoint.
			get { if (obj == null) return null; return  new QuavoRio.V2025.Geometry3d.TPoint(((global::Tekla.Structures.Model.Beam)(obj)).EndPoint);}
			// The value must be non-null, and its Obj must be a Tekla Point, otherwise the cast
			// throws.
			set { if (obj != null) ((global::Tekla.Structures.Model.Beam)(obj)).EndPoint = (global::Tekla.Structures.Geometry3d.Point)value.Obj;}
		}

		/// <summary>
		/// Offset from end point.
		/// </summary>
		public QuavoRio.Api.Model.IOffset EndPointOffset
		{
			get { if (obj == null) return null; return  new QuavoRio.V2025.Model.TOffset(((global::Tekla.Structures.Model.Beam)(obj)).EndPointOffset);}
			// The value's Obj must be a Tekla Offset. A null value throws.
			set { if (obj != null) ((global::Tekla.Structures.Model.Beam)(obj)).EndPointOffset = (global::Tekla.Structures.Model.Offset)value.Obj;}
		}

		/// <summary>
		/// Start point.
		/// </summary>
		public QuavoRio.Api.Geometry3d.IPoint StartPoint
		{
			get { if (obj == null) return null; return  new QuavoRio.V2025.Geometry3d.TPoint(((global::Tekla.Structures.Model.Beam)(obj)).StartPoint);}
			// The value must be non-null, and its Obj must be a Tekla Point.
			set { if (obj != null) ((global::Tekla.Structures.Model.Beam)(obj)).StartPoint = (global::Tekla.Structures.Geometry3d.Point)value.Obj;}
		}

		/// <summary>
		/// Offset from start point.
		/// </summary>
		public QuavoRio.Api.Model.IOffset StartPointOffset
		{
			get { if (obj == null) return null; return  new QuavoRio.V2025.Model.TOffset(((global::Tekla.Structures.Model.Beam)(obj)).StartPointOffset);}
			// The value's Obj must be a Tekla Offset. A null value throws.
			set { if (obj != null) ((global::Tekla.Structures.Model.Beam)(obj)).StartPointOffset = (global::Tekla.Structures.Model.Offset)value.Obj;}
		}

		/// <summary>
		/// Type of the beam.
		/// </summary>
		/// 
		/// <remarks>
		/// Default value `BeamTypeEnum.BEAM`.
		/// </remarks>
		public QuavoRio.Api.Model.TBeam.BeamTypeEnum Type
		{
			// Read-only. The beam type can only be chosen through the BeamType constructor, and it
			// is mapped by member name.
			get { if (obj == null) return QuavoRio.Api.Model.TBeam.BeamTypeEnum.BEAM; return (QuavoRio.Api.Model.TBeam.BeamTypeEnum)Enum.Parse(typeof (QuavoRio.Api.Model.TBeam.BeamTypeEnum), Enum.GetName(typeof(QuavoRio.Api.Model.TBeam.BeamTypeEnum), ((global::Tekla.Structures.Model.Beam)(obj)).Type));}
		}

		/// <summary>
		/// Creates an instance of the Object class.
		/// </summary>
		public TBeam() {obj = new global::Tekla.Structures.Model.Beam();}

	
		/// <summary>
		/// Creates an instance of the Object class from BeamType.
		/// </summary>
		/// <param name="BeamType">Type of the Beam.</param>
		public TBeam(QuavoRio.Api.Model.TBeam.BeamTypeEnum BeamType) {obj = new global::Tekla.Structures.Model.Beam((global::Tekla.Structures.Model.Beam.BeamTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.Beam.BeamTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.Beam.BeamTypeEnum), BeamType)));}

	
		/// <summary>
		/// Creates an instance of the Object class from Object.
		/// </summary>
		/// <param name="StartPoint">Start point.</param>
		/// <param name="EndPoint">End point.</param>
		public TBeam(QuavoRio.Api.Geometry3d.IPoint StartPoint, QuavoRio.Api.Geometry3d.IPoint EndPoint) {obj = new global::Tekla.Structures.Model.Beam((global::Tekla.Structures.Geometry3d.Point)StartPoint.Obj, (global::Tekla.Structures.Geometry3d.Point)EndPoint.Obj);}

	
		/// <summary>
		/// Creates an instance of the Object class from an object.
		/// </summary>
		/// <param name="obj">Object.</param>
		public TBeam(object obj) : base(obj) {}
 

		/// <summary>
		/// There is no null-object guard here. The underlying object must be a Tekla Beam, or the
		/// cast throws before Delete is called.
		/// </summary>
		public override bool Delete()
		{
			return ((global::Tekla.Structures.Model.ModelObject)(global::Tekla.Structures.Model.Beam)obj).Delete();
		}

		/// <summary>
		/// The underlying object must be a Tekla Beam. The result is the Tekla Insert result,
		/// returned unchanged.
		/// </summary>
		public override bool Insert()
		{
			return ((global::Tekla.Structures.Model.ModelObject)(global::Tekla.Structures.Model.Beam)obj).Insert();
		}

		/// <summary>
		/// The underlying object must be a Tekla Beam. Property writes reach the model only after
		/// Modify succeeds.
		/// </summary>
		public override bool Modify()
		{
			return ((global::Tekla.Structures.Model.ModelObject)(global::Tekla.Structures.Model.Beam)obj).Modify();
		}

		/// <summary>
		/// The underlying object must be a Tekla Beam. Select reloads the wrapped beam's values
		/// from the model.
		/// </summary>
		public override bool Select()
		{
			return ((global::Tekla.Structures.Model.ModelObject)(global::Tekla.Structures.Model.Beam)obj).Select();
		}

	}
}
