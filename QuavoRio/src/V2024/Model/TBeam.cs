/*
 * Wraps a Tekla Structures Beam behind the QuavoRio beam interface, forwarding geometry properties
 * and model operations to the Beam held in the inherited obj field. Points and offsets are wrapped
 * in new TPoint or TOffset objects on each read and unwrapped through Obj on write, and the beam
 * type is mapped by member name.
 */
using System;

namespace QuavoRio.V2024.Model
{
    [Serializable]
    public class TBeam : TPart, Api.Model.IBeam
    {
        /// <summary>
        /// Null-guarded like the weld properties: unbound reads give null and writes are dropped,
        /// but when bound the setter reads value.Obj unchecked, so null throws.
        /// </summary>
        public Api.Geometry3d.IPoint EndPoint { get { return (null == obj) ? null : new QuavoRio.V2024.Geometry3d.TPoint(((global::Tekla.Structures.Model.Beam)obj).EndPoint); } set { if (null != obj) { ((global::Tekla.Structures.Model.Beam)obj).EndPoint = (global::Tekla.Structures.Geometry3d.Point)value.Obj; } } }

        public Api.Model.IOffset EndPointOffset { get { return (null == obj) ? null : new TOffset(((global::Tekla.Structures.Model.Beam)obj).EndPointOffset); } set { if (null != obj) { ((global::Tekla.Structures.Model.Beam)obj).EndPointOffset = (global::Tekla.Structures.Model.Offset)value.Obj; } } }

        public Api.Geometry3d.IPoint StartPoint { get { return (null == obj) ? null : new QuavoRio.V2024.Geometry3d.TPoint(((global::Tekla.Structures.Model.Beam)obj).StartPoint); } set { if (null != obj) { ((global::Tekla.Structures.Model.Beam)obj).StartPoint = (global::Tekla.Structures.Geometry3d.Point)value.Obj; } } }

        public Api.Model.IOffset StartPointOffset { get { return (null == obj) ? null : new TOffset(((global::Tekla.Structures.Model.Beam)obj).StartPointOffset); } set { if (null != obj) { ((global::Tekla.Structures.Model.Beam)obj).StartPointOffset = (global::Tekla.Structures.Model.Offset)value.Obj; } } }

        /// <summary>
        /// Read-only, mapped from Tekla's enum by name; an unbound wrapper reports BEAM.
        /// </summary>
        public Api.Model.TBeam.BeamTypeEnum Type { get { if (null == obj) return QuavoRio.Api.Model.TBeam.BeamTypeEnum.BEAM; else return (Api.Model.TBeam.BeamTypeEnum)Enum.Parse(typeof(Api.Model.TBeam.BeamTypeEnum), Enum.GetName(typeof(Api.Model.TBeam.BeamTypeEnum), ((global::Tekla.Structures.Model.Beam)obj).Type)); } }
        /// <summary>
        /// Base construction runs first, then a new Tekla Beam replaces obj, so this wrapper starts
        /// bound and its properties forward at once.
        /// </summary>
        public TBeam() : base() { this.obj = new global::Tekla.Structures.Model.Beam(); }
        public TBeam(Api.Model.TBeam.BeamTypeEnum BeamType) : base() { this.obj = new global::Tekla.Structures.Model.Beam((global::Tekla.Structures.Model.Beam.BeamTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.Beam.BeamTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.Beam.BeamTypeEnum), BeamType))); }
        /// <summary>
        /// Both points must be non-null QuavoRio points whose Obj is a Tekla Point; they are
        /// unwrapped before the Beam is built.
        /// </summary>
        public TBeam(Api.Geometry3d.IPoint StartPoint, Api.Geometry3d.IPoint EndPoint) : base() { this.obj = new global::Tekla.Structures.Model.Beam((global::Tekla.Structures.Geometry3d.Point)StartPoint.Obj, (global::Tekla.Structures.Geometry3d.Point)EndPoint.Obj); }
        public TBeam(object obj) : base(obj) { }

        /// <summary>
        /// These four overrides cast obj with no null check, so an unbound wrapper throws
        /// NullReferenceException; each returns Tekla's own success flag.
        /// </summary>
        public override bool Delete() { return ((global::Tekla.Structures.Model.Beam)this.obj).Delete(); }
        public override bool Insert() { return ((global::Tekla.Structures.Model.Beam)this.obj).Insert(); }
        public override bool Modify() { return ((global::Tekla.Structures.Model.Beam)this.obj).Modify(); }
        public override bool Select() { return ((global::Tekla.Structures.Model.Beam)this.obj).Select(); }
    }
}
