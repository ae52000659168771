/*
 * Wraps a Tekla Beam for the IBeam interface. It forwards the end points, their offsets and the
 * beam type to the object in the inherited obj field, converting between API and Tekla types along
 * the way. Three constructors create a new Tekla Beam, and the fourth adopts an existing object
 * through the TPart base. Point and offset reads return a new wrapper on each call, and writes
 * store the inner object of the wrapper given.
 */
namespace QuavoRio.V2020.Model
{
    using System;

    [Serializable]
    public class TBeam : TPart, QuavoRio.Api.Model.IBeam, QuavoRio.Api.Model.IPart, QuavoRio.Api.Model.IModelObject, QuavoRio.Api.Model.IObject, QuavoRio.Api.ITekla, QuavoRio.Api.Model.IIAssemblable
    {
        public QuavoRio.Api.Geometry3d.IPoint EndPoint
        {
            get
            {
                if ((this.obj == null))
                {
                    return null;
                }
                else
                {
                    // A new TPoint is built around the beam's EndPoint on each read, so two reads
                    // give different wrapper references. The getter returns null only while no
                    // beam is attached.
                    return new QuavoRio.V2020.Geometry3d.TPoint(((global::Tekla.Structures.Model.Beam)(this.obj)).EndPoint);
                }
            }
            set
            {
                // The value must be a non-null wrapper whose Obj is a Tekla Point. Only that inner
                // point is assigned to the beam.
                if ((this.obj != null))
                {
                    ((global::Tekla.Structures.Model.Beam)(this.obj)).EndPoint = ((global::Tekla.Structures.Geometry3d.Point)(value.Obj));
                }
            }
        }

        public QuavoRio.Api.Model.IOffset EndPointOffset
        {
            get
            {
                if ((this.obj == null))
                {
                    return null;
                }
                else
                {
                    // Each read wraps the beam's offset in a new TOffset. The setter, like the
                    // point setters, needs a wrapper around a Tekla Offset.
                    return new TOffset(((global::Tekla.Structures.Model.Beam)(this.obj)).EndPointOffset);
                }
            }
            set
            {
                if ((this.obj != null))
                {
                    ((global::Tekla.Structures.Model.Beam)(this.obj)).EndPointOffset = ((global::Tekla.Structures.Model.Offset)(value.Obj));
                }
            }
        }

        public QuavoRio.Api.Geometry3d.IPoint StartPoint
        {
            get
            {
                if ((this.obj == null))
                {
                    return null;
                }
                else
                {
                    return new QuavoRio.V2020.Geometry3d.TPoint(((global::Tekla.Structures.Model.Beam)(this.obj)).StartPoint);
                }
            }
            set
            {
                if ((this.obj != null))
                {
                    ((global::Tekla.Structures.Model.Beam)(this.obj)).StartPoint = ((global::Tekla.Structures.Geometry3d.Point)(value.Obj));
                }
            }
        }

        public QuavoRio.Api.Model.IOffset StartPointOffset
        {
            get
            {
                if ((this.obj == null))
                {
                    return null;
                }
                else
                {
                    return new TOffset(((global::Tekla.Structures.Model.Beam)(this.obj)).StartPointOffset);
                }
            }
            set
            {
                if ((this.obj != null))
                {
                    ((global::Tekla.Structures.Model.Beam)(this.obj)).StartPointOffset = ((global::Tekla.Structures.Model.Offset)(value.Obj));
                }
            }
        }

        /// <summary>
        /// The type is read-only here, so it can only be chosen through the BeamTypeEnum
        /// constructor. It is converted by underlying number, and BEAM is returned while
        /// unattached.
        /// </summary>
        public QuavoRio.Api.Model.TBeam.BeamTypeEnum Type
        {
            get
            {
                if ((this.obj == null))
                {
                    return QuavoRio.Api.Model.TBeam.BeamTypeEnum.BEAM;
                }
                else
                {
                    return ((QuavoRio.Api.Model.TBeam.BeamTypeEnum)(Enum.Parse(typeof(QuavoRio.Api.Model.TBeam.BeamTypeEnum), Enum.GetName(typeof(QuavoRio.Api.Model.TBeam.BeamTypeEnum), ((global::Tekla.Structures.Model.Beam)(this.obj)).Type))));
                }
            }
        }

        public TBeam()
        {
            // A fresh Tekla Beam is always created, so a wrapper built this way is attached from
            // the start and its getters reach a real beam.
            this.obj = new global::Tekla.Structures.Model.Beam();
        }

        public TBeam(QuavoRio.Api.Model.TBeam.BeamTypeEnum BeamType)
        {
            // The requested type is converted by underlying number into the Tekla enum before the
            // beam is built. A value with no Tekla counterpart makes the constructor throw.
            this.obj = new global::Tekla.Structures.Model.Beam(((global::Tekla.Structures.Model.Beam.BeamTypeEnum)(Enum.Parse(typeof(global::Tekla.Structures.Model.Beam.BeamTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.Beam.BeamTypeEnum), BeamType)))));
        }

        public TBeam(QuavoRio.Api.Geometry3d.IPoint StartPoint, QuavoRio.Api.Geometry3d.IPoint EndPoint)
        {
            // Both arguments must be non-null wrappers around Tekla points, because their Obj
            // values are cast and passed straight to the Beam constructor.
            this.obj = new global::Tekla.Structures.Model.Beam(((global::Tekla.Structures.Geometry3d.Point)(StartPoint.Obj)), ((global::Tekla.Structures.Geometry3d.Point)(EndPoint.Obj)));
        }

        public TBeam(object obj) : 
                base(obj)
        {
        }

        /// <summary>
        /// Delete, Insert, Modify and Select cast obj to Beam with no null check and return the
        /// Tekla call's result. A wrapper built from a non-Beam object throws InvalidCastException
        /// here.
        /// </summary>
        public override bool Delete()
        {
            return ((global::Tekla.Structures.Model.Beam)(this.obj)).Delete();
        }

        public override bool Insert()
        {
            return ((global::Tekla.Structures.Model.Beam)(this.obj)).Insert();
        }

        public override bool Modify()
        {
            return ((global::Tekla.Structures.Model.Beam)(this.obj)).Modify();
        }

        public override bool Select()
        {
            return ((global::Tekla.Structures.Model.Beam)(this.obj)).Select();
        }
    }
}
