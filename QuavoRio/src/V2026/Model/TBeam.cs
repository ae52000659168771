using System;
using QuavoRio.Api;
using QuavoRio.Api.Model;
using QuavoRio.Api.Geometry3d;
using QuavoRio.V2026.Geometry3d;
using static QuavoRio.Api.Model.TBeam;
using TPoint = QuavoRio.V2026.Geometry3d.TPoint;

namespace QuavoRio.V2026.Model
{
	/// <summary>
	/// TBeam is the profile object in Tekla Structures model.
	/// </summary>
	[Serializable]
	public partial class TBeam : TPart, IBeam
	{
		/// <summary>
		///  The start point of TBeam.
		///  The start point is used with the StartPointOffset.
		///  It is recommended to set the start and end points clockwise from the field side.
		///  The start point and the end point, along with the cut plane, define the local coordinate system of a TBeam.
		///   - zeroedge of the beam is along the line from the start to the end point.
		///   - yedge of the beam is perpendicular to the end point and the middle point of the profile and cut plane.
		/// </summary>
		public QuavoRio.Api.Geometry3d.IPoint StartPoint {
			get { return obj != null ? new TPoint(((global::Tekla.Structures.Model.Beam)obj).StartPoint) : null; }
			set { if (obj != null) { ((global::Tekla.Structures.Model.Beam)obj).StartPoint = (global::Tekla.Structures.Geometry3d.Point)value.Obj; } }
		}

		/// <summary>
		///  The end point of TBeam.
		///  The EndPoint is used with the EndPointOffset.
		///  It is recommended to set the start and end points clockwise from the field side.
		///  The start point and the end point, along with the cut plane, define
		///  the local coordinate system of a TBeam.
		///   - zeroedge of the beam is along the line from the start to the end point.
		///   - yedge of the beam is perpendicular to the end point and the
		///  middle point of the profile and cut plane.
		/// </summary>
		public QuavoRio.Api.Geometry3d.IPoint EndPoint {
			get { return obj != null ? new TPoint(((global::Tekla.Structures.Model.Beam)obj).EndPoint) : null; }
			set { if (obj != null) { ((global::Tekla.Structures.Model.Beam)obj).EndPoint = (global::Tekla.Structures.Geometry3d.Point)value.Obj; } }
		}

		/// <summary>
		///  The start point offset for TBeam.
		///  The start point offset moves the beam to the direction of the
		///  positive x-axis with the amount defined
		///  in the x direction and the subsequent direction until the
		///  whole offset is used.
		///  For example, if the offset direction of enum is IBeam.BeamOffsetStart.OFFSET_X, the offset from
		///  start point is
		///  - dx towards the positive x-axis
		///  - and then dy in the direction of the y-axis
		///  - and then dz in the direction of the z-axis.
		/// 
		///  The StartPointOffset is used with the StartPoint.
		/// </summary>
		public QuavoRio.Api.Model.IOffset StartPointOffset {
			get { return obj != null ? new TOffset(((global::Tekla.Structures.Model.Beam)obj).StartPointOffset) : null; }
			set { if (obj != null) { ((global::Tekla.Structures.Model.Beam)obj).StartPointOffset = (global::Tekla.Structures.Model.Offset)value.Obj; } }
		}

		/// <summary>
		///  The end offset for TBeam.
		///  The end offset moves the beam to the direction of the
		///  positive x-axis with the amount defined in the x direction and
		///  the subsequent direction until the whole offset is used.
		///  For example, if the offset direction of enum is IBeam.BeamOffsetEnd.OFFSET_Z, the offset from end
		///  point is
		///  - dz towards the positive z-axis
		///  - and then dy towards the positive y-axis
		///  - and then dx towards the positive x-axis.
		/// 
		///  The EndPointOffset is used with the EndPoint.
		/// </summary>
		public QuavoRio.Api.Model.IOffset EndPointOffset {
			get { return obj != null ? new TOffset(((global::Tekla.Structures.Model.Beam)obj).EndPointOffset) : null; }
			set { if (obj != null) { ((global::Tekla.Structures.Model.Beam)obj).EndPointOffset = (global::Tekla.Structures.Model.Offset)value.Obj; } }
		}

		/// <summary>
		///  Gets the type of TBeam.
		/// </summary>
		public QuavoRio.Api.Model.TBeam.BeamTypeEnum Type {
			get { return obj != null ? (BeamTypeEnum)Enum.Parse(typeof(BeamTypeEnum), Enum.GetName(typeof(BeamTypeEnum), ((global::Tekla.Structures.Model.Beam)obj).Type)) : BeamTypeEnum.BEAM; }
		}

		/// <summary>
		///  Creates a TBeam object of the BEAM type.
		///  The object will have dummy values where applicable. Set appropriate
		///  values and use TBeam.Insert() method to actually insert this into
		///  the model.
		/// </summary>
		public TBeam() { obj = new global::Tekla.Structures.Model.Beam(); }

		/// <summary>
		///  Creates a TBeam object of the specified type. See BeamTypeEnum for available types.
		///  The object will have dummy values where applicable. Set appropriate
		///  values and use TBeam.Insert() method to actually insert this into
		///  the model.
		/// </summary>
		/// <param name="BeamType">Type of the beam to be created. </param>
		public TBeam(BeamTypeEnum BeamType) { obj = new global::Tekla.Structures.Model.Beam((global::Tekla.Structures.Model.Beam.BeamTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.Beam.BeamTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.Beam.BeamTypeEnum), BeamType))); }

		/// <summary>
		///  Creates a TBeam object based on the StartPoint and the EndPoint.
		///  The type of the created object is BeamTypeEnum.BEAM. Set other appropriate
		///  values and use TBeam.Insert() method to actually insert this into
		///  the model.
		/// </summary>
		/// <param name="StartPoint">Start point of the beam </param>
		/// <param name="EndPoint">End point of the beam </param>
		public TBeam(QuavoRio.Api.Geometry3d.IPoint StartPoint, QuavoRio.Api.Geometry3d.IPoint EndPoint) { obj = new global::Tekla.Structures.Model.Beam((global::Tekla.Structures.Geometry3d.Point)StartPoint.Obj, (global::Tekla.Structures.Geometry3d.Point)EndPoint.Obj); }

		/// <summary>
		///  Internal constructor.
		///  @warning The constructor is for internal use only - do not use directly in
		///  plug-ins.
		/// </summary>
		public TBeam(object obj) : base(obj) {; }

		/// <summary>
		///  Deletes this TBeam object from the model.
		/// </summary>
		/// <returns>Did the function succeed? False if anything went wrong.</returns>
		public override bool Delete() { return ((global::Tekla.Structures.Model.Beam)obj).Delete(); }

		/// <summary>
		///  Inserts this TBeam object into the model.
		/// </summary>
		/// <returns>Did the function succeed? False if anything went wrong.</returns>
		public override bool Insert() { return ((global::Tekla.Structures.Model.Beam)obj).Insert(); }

		/// <summary>
		///  Modifies this TBeam object that has already been inserted into the model.
		/// </summary>
		/// <returns>Did the function succeed? False if anything went wrong.</returns>
		public override bool Modify() { return ((global::Tekla.Structures.Model.Beam)obj).Modify(); }

		/// <summary>
		///  Selects this TBeam object in the model.
		/// </summary>
		/// <returns>True if the selection succeeds, false otherwise.</returns>
		public override bool Select() { return ((global::Tekla.Structures.Model.Beam)obj).Select(); }
	}
}
