/*
 * Represents a Tekla edge chamfer, a boolean operation derived from TBoolean, through
 * Api.Model.IEdgeChamfer. Its state is a chamfer profile, a name, two end points and, for each
 * end, a bevel dimension and an end type. All of it is read from and written to the Tekla
 * EdgeChamfer held in the inherited obj field. End types cross between the wrapper enum and the
 * Tekla ChamferEndTypeEnum by value name in both directions. Construction either starts empty or
 * takes the two end points, and the model calls then forward to the Tekla object.
 */
using System;
using System.Linq;

namespace QuavoRio.V2025.Model
{
    [Serializable]
    public class TEdgeChamfer : TBoolean, Api.Model.IEdgeChamfer
    {
        public virtual Api.Model.IChamfer Chamfer
        {   
            get
            {
                // Each read wraps the Tekla chamfer in a new TChamfer. Null is returned only when
                // obj is null.
                if (obj == null) return null; else return new TChamfer(((global::Tekla.Structures.Model.EdgeChamfer)obj).Chamfer);
            }
            set
            {
                if (obj != null) ((global::Tekla.Structures.Model.EdgeChamfer)obj).Chamfer = (global::Tekla.Structures.Model.Chamfer)value.Obj;
            }
        }

        public virtual double FirstBevelDimension
        {   
            get
            {
                // A null obj reads as 0 for both bevel dimensions, and writes to them are then
                // dropped.
                if (obj == null) return 0; else return ((global::Tekla.Structures.Model.EdgeChamfer)obj).FirstBevelDimension;
            }
            set
            {
                if (obj != null) ((global::Tekla.Structures.Model.EdgeChamfer)obj).FirstBevelDimension = value;
            }
        }

        public virtual Api.Model.TEdgeChamfer.ChamferEndTypeEnum FirstChamferEndType
        {   
            get
            {
                // STRAIGHT is returned without an object. Otherwise the Tekla end type's value is
                // named in the wrapper enum and parsed, and a value with no name there makes
                // Enum.Parse throw ArgumentNullException.
                if (obj == null) return Api.Model.TEdgeChamfer.ChamferEndTypeEnum.STRAIGHT; else return (Api.Model.TEdgeChamfer.ChamferEndTypeEnum)Enum.Parse(typeof(Api.Model.TEdgeChamfer.ChamferEndTypeEnum), Enum.GetName(typeof(Api.Model.TEdgeChamfer.ChamferEndTypeEnum), ((global::Tekla.Structures.Model.EdgeChamfer)obj).FirstChamferEndType));
            }
            set
            {
                // Maps the opposite way through the Tekla nested ChamferEndTypeEnum. A wrapper
                // value that the Tekla enum has no name for throws instead of being stored.
                if (obj != null) ((global::Tekla.Structures.Model.EdgeChamfer)obj).FirstChamferEndType = (global::Tekla.Structures.Model.EdgeChamfer.ChamferEndTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.EdgeChamfer.ChamferEndTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.EdgeChamfer.ChamferEndTypeEnum), value));
            }
        }

        public virtual Api.Geometry3d.IPoint FirstEnd
        {   
            get
            {
                // The end point is wrapped in Api.Geometry3d.TPoint, with a new instance on each
                // read.
                if (obj == null) return null; else return new Api.Geometry3d.TPoint(((global::Tekla.Structures.Model.EdgeChamfer)obj).FirstEnd);
            }
            set
            {
                // value must be non-null, and its Obj must be a Tekla Point.
                if (obj != null) ((global::Tekla.Structures.Model.EdgeChamfer)obj).FirstEnd = (global::Tekla.Structures.Geometry3d.Point)value.Obj;
            }
        }

        public virtual string Name
        {   
            get
            {
                if (obj == null) return string.Empty; else return ((global::Tekla.Structures.Model.EdgeChamfer)obj).Name;
            }
            set
            {
                if (obj != null) ((global::Tekla.Structures.Model.EdgeChamfer)obj).Name = value;
            }
        }

        public virtual double SecondBevelDimension
        {   
            get
            {
                if (obj == null) return 0; else return ((global::Tekla.Structures.Model.EdgeChamfer)obj).SecondBevelDimension;
            }
            set
            {
                if (obj != null) ((global::Tekla.Structures.Model.EdgeChamfer)obj).SecondBevelDimension = value;
            }
        }

        public virtual Api.Model.TEdgeChamfer.ChamferEndTypeEnum SecondChamferEndType
        {   
            get
            {
                // Uses the same conversion and STRAIGHT default as FirstChamferEndType, applied to
                // the second end.
                if (obj == null) return Api.Model.TEdgeChamfer.ChamferEndTypeEnum.STRAIGHT; else return (Api.Model.TEdgeChamfer.ChamferEndTypeEnum)Enum.Parse(typeof(Api.Model.TEdgeChamfer.ChamferEndTypeEnum), Enum.GetName(typeof(Api.Model.TEdgeChamfer.ChamferEndTypeEnum), ((global::Tekla.Structures.Model.EdgeChamfer)obj).SecondChamferEndType));
            }
            set
            {
                // Uses the same reverse name mapping as the first end's setter, with the same
                // exception when no name matches.
                if (obj != null) ((global::Tekla.Structures.Model.EdgeChamfer)obj).SecondChamferEndType = (global::Tekla.Structures.Model.EdgeChamfer.ChamferEndTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.EdgeChamfer.ChamferEndTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.EdgeChamfer.ChamferEndTypeEnum), value));
            }
        }

        public virtual Api.Geometry3d.IPoint SecondEnd
        {   
            get
            {
                if (obj == null) return null; else return new Api.Geometry3d.TPoint(((global::Tekla.Structures.Model.EdgeChamfer)obj).SecondEnd);
            }
            set
            {
                if (obj != null) ((global::Tekla.Structures.Model.EdgeChamfer)obj).SecondEnd = (global::Tekla.Structures.Geometry3d.Point)value.Obj;
            }
        }

        public TEdgeChamfer() : base()
        {
            obj = new global::Tekla.Structures.Model.EdgeChamfer();
        }        
        
        public TEdgeChamfer(Api.Geometry3d.IPoint FirstEnd, Api.Geometry3d.IPoint SecondEnd) : base()
        {
            // Both end points must be non-null wrappers of Tekla Points. The chamfer, name and
            // bevel settings are left as the Tekla constructor sets them.
            obj = new global::Tekla.Structures.Model.EdgeChamfer((global::Tekla.Structures.Geometry3d.Point)FirstEnd.Obj, (global::Tekla.Structures.Geometry3d.Point)SecondEnd.Obj);
        }
        
        /// <summary>
        /// The given object must be a Tekla EdgeChamfer, because every member casts obj to that
        /// type.
        /// </summary>
        public TEdgeChamfer(object obj) : base(obj) {}

        
        public override bool Delete()
        {
            // Like the other three model calls, this casts without a null check, so a null obj
            // throws NullReferenceException.
            return ((global::Tekla.Structures.Model.EdgeChamfer)obj).Delete();
        }        

        public override bool Insert()
        {
            return ((global::Tekla.Structures.Model.EdgeChamfer)obj).Insert();
        }        

        public override bool Modify()
        {
            return ((global::Tekla.Structures.Model.EdgeChamfer)obj).Modify();
        }        

        public override bool Select()
        {
            return ((global::Tekla.Structures.Model.EdgeChamfer)obj).Select();
        }        
    }
}
