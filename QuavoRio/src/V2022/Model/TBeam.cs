/*
 * Wraps a Tekla.Structures.Model.Beam behind the IBeam interface, on top of TPart. Point and
 * offset properties wrap Tekla values in new TPoint or TOffset objects on read and unwrap Obj on
 * write; a null obj gives null reads and ignored writes. The constructors create the Tekla Beam
 * themselves, and the four model operations forward to it unguarded and return its result.
 */
using QuavoRio.Api.Geometry3d;
using QuavoRio.Api.Model;
using QuavoRio.V2022.Geometry3d;
using TPoint = QuavoRio.V2022.Geometry3d.TPoint;
using System;

namespace QuavoRio.V2022.Model
{
    [Serializable]
    public class TBeam : TPart, IBeam
    {
        public IPoint EndPoint { 
            
            get 
            {
                // A new TPoint is built on every read, so assign a point through the setter to
                // change the beam's end.
                if (obj == null) return null;
                return new TPoint(((global::Tekla.Structures.Model.Beam)obj).EndPoint);
            }
            set
            {
                // The value must be non-null and carry a Tekla Point in Obj, or the access or the
                // cast throws.
                if (obj != null) ((global::Tekla.Structures.Model.Beam)obj).EndPoint = (global::Tekla.Structures.Geometry3d.Point)value.Obj;
            }
        }
        public IOffset EndPointOffset { 
        
            get 
            { 
                if (obj == null ) return null; 
                return new TOffset(((global::Tekla.Structures.Model.Beam)obj).EndPointOffset);
            }
            set 
            { 
               if ( obj != null ) ((global::Tekla.Structures.Model.Beam)obj).EndPointOffset = (global::Tekla.Structures.Model.Offset)value.Obj; 
            }
        }
        public IPoint StartPoint { 
        
            get 
            {
                if ( obj == null) return null;
                return new TPoint(((global::Tekla.Structures.Model.Beam)obj).StartPoint);
            }
            set
            {
                if (obj != null) ((global::Tekla.Structures.Model.Beam)obj).StartPoint = (global::Tekla.Structures.Geometry3d.Point)value.Obj;
            }
        }
        public IOffset StartPointOffset { 
        
            get 
            {
                if (obj == null) return null;
                return new TOffset(((global::Tekla.Structures.Model.Beam)obj).StartPointOffset);
            }
            set 
            { 
                if (obj != null) ((global::Tekla.Structures.Model.Beam)obj).StartPointOffset = (global::Tekla.Structures.Model.Offset)value.Obj; 
            }
        }
        public QuavoRio.Api.Model.TBeam.BeamTypeEnum Type { 
            
            get 
            { 
                // This property is read-only. BEAM is the unwrapped fallback, and a wrapped type
                // converts through the numeric Enum.GetName and Enum.Parse lookup.
                if (obj == null ) return QuavoRio.Api.Model.TBeam.BeamTypeEnum.BEAM; 
                return (QuavoRio.Api.Model.TBeam.BeamTypeEnum)Enum.Parse(typeof(QuavoRio.Api.Model.TBeam.BeamTypeEnum), Enum.GetName(typeof(QuavoRio.Api.Model.TBeam.BeamTypeEnum), ((global::Tekla.Structures.Model.Beam)obj).Type)); 
            }
        }

        public TBeam() {
            // The implicit base() runs first, and obj is then replaced with a fresh Beam; nothing
            // reaches the model until Insert is called.
            this.obj = new global::Tekla.Structures.Model.Beam();
        }
        
        public TBeam(QuavoRio.Api.Model.TBeam.BeamTypeEnum BeamType)
        {
            // The requested type is mapped onto the Tekla BeamTypeEnum by underlying number, so a
            // number the Tekla enum lacks makes Enum.Parse throw.
            this.obj = new global::Tekla.Structures.Model.Beam((global::Tekla.Structures.Model.Beam.BeamTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.Beam.BeamTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.Beam.BeamTypeEnum), BeamType)));
        }

        public TBeam(IPoint StartPoint, IPoint EndPoint)
        {
            // Both points are required, because a null argument throws NullReferenceException on
            // the Obj access.
            this.obj = new global::Tekla.Structures.Model.Beam((global::Tekla.Structures.Geometry3d.Point)StartPoint.Obj, (global::Tekla.Structures.Geometry3d.Point)EndPoint.Obj);
        }
        public TBeam(object obj) : base(obj)
        {
        }

        /// <summary>
        /// These operations skip the null check and need obj to hold a Beam. Each one returns the
        /// wrapped beam's success flag unchanged.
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
