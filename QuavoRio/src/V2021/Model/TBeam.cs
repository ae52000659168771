/*
 * Wraps a Tekla Structures Beam and exposes its end points, end offsets and beam type through
 * IBeam, passing the model operations on to the Tekla object. The first three constructors each
 * create a new Tekla Beam, while the object constructor wraps an existing one through TPart. Point
 * and offset getters build a new wrapper on every read, and setters store the wrapped Tekla value.
 * Setters change only the in-memory Beam, which Insert or Modify write to the model.
 */
using System;
using QuavoRio.Api;
using QuavoRio.Api.Model;

namespace QuavoRio.V2021.Model
{
    [Serializable]
    public class TBeam : TPart, IBeam
    {
        public QuavoRio.Api.Geometry3d.IPoint EndPoint
        {
            get
            {
                // A new TPoint wraps the Tekla point on every read; the result is null only when
                // obj is null.
                return obj == null ? null : new QuavoRio.V2021.Geometry3d.TPoint(((global::Tekla.Structures.Model.Beam)obj).EndPoint);
            }
            set
            {
                // value must be non-null and its Obj must be a Tekla Point; otherwise
                // NullReferenceException or InvalidCastException is thrown.
                if (obj != null)
                    ((global::Tekla.Structures.Model.Beam)obj).EndPoint = (global::Tekla.Structures.Geometry3d.Point)value.Obj;
            }
        }

        public IOffset EndPointOffset
        {
            get
            {
                return obj == null ? null : new TOffset(((global::Tekla.Structures.Model.Beam)obj).EndPointOffset);
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.Beam)obj).EndPointOffset = (global::Tekla.Structures.Model.Offset)value.Obj;
            }
        }

        public QuavoRio.Api.Geometry3d.IPoint StartPoint
        {
            get
            {
                return obj == null ? null : new QuavoRio.V2021.Geometry3d.TPoint(((global::Tekla.Structures.Model.Beam)obj).StartPoint);
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.Beam)obj).StartPoint = (global::Tekla.Structures.Geometry3d.Point)value.Obj;
            }
        }

        public IOffset StartPointOffset
        {
            get
            {
                return obj == null ? null : new TOffset(((global::Tekla.Structures.Model.Beam)obj).StartPointOffset);
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.Beam)obj).StartPointOffset = (global::Tekla.Structures.Model.Offset)value.Obj;
            }
        }

        public QuavoRio.Api.Model.TBeam.BeamTypeEnum Type
        {
            get
            {
                // There is no setter, and BEAM is the default when obj is null. The Tekla type is
                // converted by underlying number: GetName finds the QuavoRio member with the same
                // number and Parse returns it.
                return obj == null ? QuavoRio.Api.Model.TBeam.BeamTypeEnum.BEAM : (QuavoRio.Api.Model.TBeam.BeamTypeEnum)Enum.Parse(typeof(QuavoRio.Api.Model.TBeam.BeamTypeEnum), Enum.GetName(typeof(QuavoRio.Api.Model.TBeam.BeamTypeEnum), ((global::Tekla.Structures.Model.Beam)obj).Type));
            }
        }

        public TBeam()
        {
            this.obj = new global::Tekla.Structures.Model.Beam();
        }

        public TBeam(QuavoRio.Api.Model.TBeam.BeamTypeEnum BeamType)
        {
            // Converts BeamType to the Tekla enum by underlying number before construction; a
            // number with no Tekla member makes Enum.Parse throw, so no beam is created.
            this.obj = new global::Tekla.Structures.Model.Beam((global::Tekla.Structures.Model.Beam.BeamTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.Beam.BeamTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.Beam.BeamTypeEnum), BeamType)));
        }

        public TBeam(QuavoRio.Api.Geometry3d.IPoint StartPoint, QuavoRio.Api.Geometry3d.IPoint EndPoint)
        {
            // Both points must be non-null wrappers of Tekla Points, since their Obj is read and
            // cast directly.
            this.obj = new global::Tekla.Structures.Model.Beam((global::Tekla.Structures.Geometry3d.Point)StartPoint.Obj, (global::Tekla.Structures.Geometry3d.Point)EndPoint.Obj);
        }

        public TBeam(Object obj) : base(obj)
        {
        }

        public override bool Delete()
        {
            // The model operations act on obj with no null check, so a null obj throws
            // NullReferenceException; each returns Tekla's success flag unchanged.
            return ((global::Tekla.Structures.Model.Beam)obj).Delete();
        }

        public override bool Insert()
        {
            return ((global::Tekla.Structures.Model.Beam)obj).Insert();
        }

        public override bool Modify()
        {
            return ((global::Tekla.Structures.Model.Beam)obj).Modify();
        }

        public override bool Select()
        {
            return ((global::Tekla.Structures.Model.Beam)obj).Select();
        }
    }
}
