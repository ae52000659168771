/*
 * Wraps a library Beam behind IBeam: each constructor except the object one puts a new library
 * Beam in obj, properties forward points, offsets and the beam type to it, and Delete, Insert,
 * Modify and Select call the Beam's own methods and return their result.
 */
using QuavoRio.Api.Model;
using System;
using System.Linq;

namespace QuavoRio.V2023.Model
{
    [Serializable]
    public class TBeam : TPart, IBeam
    {
        /// <summary>
        /// Each read wraps the library point in a new TPoint, and each write assigns the library
        /// Point taken from value.Obj, so value must be non-null and wrap a library Point.
        /// </summary>
        public Api.Geometry3d.IPoint EndPoint
        {   
            get
            {
                if (null == obj)
                    return null;
                return new Geometry3d.TPoint(((global::Tekla.Structures.Model.Beam)obj).EndPoint);
            }
            set
            {
                if (null != obj)
                    ((global::Tekla.Structures.Model.Beam)obj).EndPoint = (global::Tekla.Structures.Geometry3d.Point)value.Obj;
            }
        }

        /// <summary>
        /// Offsets follow the same pattern, through TOffset and a library Offset.
        /// </summary>
        public IOffset EndPointOffset
        {
            get
            {
                if (null == obj)
                    return null;
                return new TOffset(((global::Tekla.Structures.Model.Beam)obj).EndPointOffset);
            }
            set
            {
                if (null != obj)
                    ((global::Tekla.Structures.Model.Beam)obj).EndPointOffset = (global::Tekla.Structures.Model.Offset)value.Obj;
            }
        }

        public Api.Geometry3d.IPoint StartPoint
        {
            get
            {
                if (null == obj)
                    return null;
                return new Geometry3d.TPoint(((global::Tekla.Structures.Model.Beam)obj).StartPoint);
            }
            set
            {
                if (null != obj)
                    ((global::Tekla.Structures.Model.Beam)obj).StartPoint = (global::Tekla.Structures.Geometry3d.Point)value.Obj;
            }
        }

        public IOffset StartPointOffset
        {
            get
            {
                if (null == obj)
                    return null;
                return new TOffset(((global::Tekla.Structures.Model.Beam)obj).StartPointOffset);
            }
            set
            {
                if (null != obj)
                    ((global::Tekla.Structures.Model.Beam)obj).StartPointOffset = (global::Tekla.Structures.Model.Offset)value.Obj;
            }
        }

        /// <summary>
        /// Read-only; BEAM when unbound, otherwise the library type mapped by underlying number,
        /// and Enum.Parse throws if the Api enum lacks that number.
        /// </summary>
        public Api.Model.TBeam.BeamTypeEnum Type
        {
            get
            {
                if (null == obj)
                    return Api.Model.TBeam.BeamTypeEnum.BEAM;
                return (Api.Model.TBeam.BeamTypeEnum)Enum.Parse(typeof(Api.Model.TBeam.BeamTypeEnum), Enum.GetName(typeof(Api.Model.TBeam.BeamTypeEnum), ((global::Tekla.Structures.Model.Beam)obj).Type));
            }
        }

        public TBeam()
            : base()
        {
            // Replacing whatever base() left in obj with a fresh library Beam means a wrapper
            // built this way starts bound, so the null defaults do not apply to it.
            obj = new global::Tekla.Structures.Model.Beam();
        }

        public TBeam(Api.Model.TBeam.BeamTypeEnum BeamType)
            : base()
        {
            // The Api beam type is translated by number into the library enum; a number missing
            // there makes Enum.Parse throw.
            obj = new global::Tekla.Structures.Model.Beam((global::Tekla.Structures.Model.Beam.BeamTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.Beam.BeamTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.Beam.BeamTypeEnum), BeamType)));
        }

        public TBeam(Api.Geometry3d.IPoint StartPoint, Api.Geometry3d.IPoint EndPoint)
            : base()
        {
            // Both points must be non-null and wrap library Points, because their Obj values are
            // handed to the library Beam constructor.
            obj = new global::Tekla.Structures.Model.Beam((global::Tekla.Structures.Geometry3d.Point)StartPoint.Obj, (global::Tekla.Structures.Geometry3d.Point)EndPoint.Obj);
        }

        public TBeam(object obj)
            : base(obj) { }

        /// <summary>
        /// The four overrides cast obj to Beam with no null guard, so they need a bound Beam; a
        /// wrapper built from an object that is not a Beam throws InvalidCastException here.
        /// </summary>
        public override bool Delete()
        {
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
