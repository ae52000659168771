/*
 * Wraps a Tekla Structures Beam held in the inherited obj field and exposes it through IBeam. The
 * constructors either create a new Tekla Beam or adopt an existing object. Point and offset
 * properties return new QuavoRio wrappers on each read and unwrap the caller's wrapper through Obj
 * on each write. Delete, Insert, Modify and Select pass straight to the Tekla beam and return its
 * result.
 */
using System;

namespace QuavoRio.V2019.Model
{
    [Serializable]
    public class TBeam : TPart, QuavoRio.Api.Model.IBeam
    {
        #region Properties
        /// <summary>
        /// Each read builds a new TPoint, so two reads give different wrapper instances. An empty
        /// wrapper returns null, and a write to an empty wrapper is ignored.
        /// </summary>
        public QuavoRio.Api.Geometry3d.IPoint EndPoint
        {
            get { return obj == null ? null : new QuavoRio.V2019.Geometry3d.TPoint(((global::Tekla.Structures.Model.Beam)obj).EndPoint); }
            set { if (obj != null) ((global::Tekla.Structures.Model.Beam)obj).EndPoint = (global::Tekla.Structures.Geometry3d.Point)value.Obj; }
        }
        /// <summary>
        /// The setter casts value.Obj to a Tekla Offset, so value must wrap one or the cast throws.
        /// </summary>
        public QuavoRio.Api.Model.IOffset EndPointOffset
        {
            get { return obj == null ? null : new TOffset(((global::Tekla.Structures.Model.Beam)obj).EndPointOffset); }
            set { if (obj != null) ((global::Tekla.Structures.Model.Beam)obj).EndPointOffset = (global::Tekla.Structures.Model.Offset)value.Obj; }
        }
        public QuavoRio.Api.Geometry3d.IPoint StartPoint
        {
            get { return obj == null ? null : new QuavoRio.V2019.Geometry3d.TPoint(((global::Tekla.Structures.Model.Beam)obj).StartPoint); }
            set { if (obj != null) ((global::Tekla.Structures.Model.Beam)obj).StartPoint = (global::Tekla.Structures.Geometry3d.Point)value.Obj; }
        }
        public QuavoRio.Api.Model.IOffset StartPointOffset
        {
            get { return obj == null ? null : new TOffset(((global::Tekla.Structures.Model.Beam)obj).StartPointOffset); }
            set { if (obj != null) ((global::Tekla.Structures.Model.Beam)obj).StartPointOffset = (global::Tekla.Structures.Model.Offset)value.Obj; }
        }
        /// <summary>
        /// Read-only. Maps Tekla's beam type to the API enum by underlying value, and defaults to
        /// BEAM for an empty wrapper.
        /// </summary>
        public QuavoRio.Api.Model.TBeam.BeamTypeEnum Type
        {
            get { return obj == null ? QuavoRio.Api.Model.TBeam.BeamTypeEnum.BEAM : 
                (QuavoRio.Api.Model.TBeam.BeamTypeEnum)Enum.Parse(typeof(QuavoRio.Api.Model.TBeam.BeamTypeEnum), Enum.GetName(typeof(QuavoRio.Api.Model.TBeam.BeamTypeEnum),
                    ((global::Tekla.Structures.Model.Beam)obj).Type)); }
        }
        #endregion

        public TBeam() : base()
        {
            obj = new global::Tekla.Structures.Model.Beam();
        }
        /// <summary>
        /// Converts the API beam type to Tekla's by integer; a value that Tekla's enum does not
        /// define makes Enum.Parse throw.
        /// </summary>
        public TBeam(QuavoRio.Api.Model.TBeam.BeamTypeEnum BeamType) : base()
        {
            obj = new global::Tekla.Structures.Model.Beam((global::Tekla.Structures.Model.Beam.BeamTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.Beam.BeamTypeEnum), Enum.GetName(
                typeof(global::Tekla.Structures.Model.Beam.BeamTypeEnum), BeamType)));
        }
        /// <summary>
        /// Both arguments must be non-null wrappers around Tekla Points, because their Obj values
        /// are cast and passed to Tekla.
        /// </summary>
        public TBeam(QuavoRio.Api.Geometry3d.IPoint StartPoint, QuavoRio.Api.Geometry3d.IPoint EndPoint) : base()
        {
            obj = new global::Tekla.Structures.Model.Beam((global::Tekla.Structures.Geometry3d.Point)StartPoint.Obj, (global::Tekla.Structures.Geometry3d.Point)EndPoint.Obj);
        }
        /// <summary>
        /// The adopted object must be a Tekla Beam, since every method and property casts it.
        /// </summary>
        public TBeam(object obj) : base (obj) { }

        #region Methods

        public override bool Delete()
        {
            return ((global::Tekla.Structures.Model.Beam)obj).Delete();
        }
        public override bool Insert()
        {
            return ((global::Tekla.Structures.Model.Beam)obj).Insert();
        }
        /// <summary>
        /// Database record is updated with new object properties.
        /// </summary>
        /// <returns>True if update operation was successful.</returns>
        public override bool Modify()
        {
            return ((global::Tekla.Structures.Model.Beam)obj).Modify();
        }
        public override bool Select()
        {
            return ((global::Tekla.Structures.Model.Beam)obj).Select();
        }
        #endregion
    }
}
