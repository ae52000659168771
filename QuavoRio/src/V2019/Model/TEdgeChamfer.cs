/*
 * Wraps a Tekla EdgeChamfer, a TBoolean defined by two end points, behind IEdgeChamfer. Properties
 * forward to the wrapped object in obj and fall back to null, 0, an empty string or STRAIGHT when
 * it is null. The nested chamfer, the points and the end-type enums are converted on every read
 * and write. Build one from two points, start empty, or adopt an existing Tekla object; then
 * Insert, Modify, Select and Delete call the same method on it and return its result.
 */
using QuavoRio.Api;
using QuavoRio.Api.Geometry3d;
using QuavoRio.Api.Model;
using System;

namespace QuavoRio.V2019.Model
{
    [Serializable]
    public class TEdgeChamfer : TBoolean, IEdgeChamfer
    {
        virtual public IChamfer Chamfer
        {
            get
            {
                if (obj == null)
                    return null;
                // Each read wraps the Tekla Chamfer in a new TChamfer. The setter casts value.Obj
                // back to a Tekla Chamfer, so a null value throws NullReferenceException.
                return new TChamfer(((global::Tekla.Structures.Model.EdgeChamfer)obj).Chamfer);
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.EdgeChamfer)obj).Chamfer = (global::Tekla.Structures.Model.Chamfer)value.Obj;
            }
        }

        virtual public double FirstBevelDimension
        {
            get
            {
                if (obj == null)
                    return 0d;
                return ((global::Tekla.Structures.Model.EdgeChamfer)obj).FirstBevelDimension;
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.EdgeChamfer)obj).FirstBevelDimension = value;
            }
        }

        /// <summary>
        /// The enum is fully qualified because, inside this class, the bare name TEdgeChamfer means
        /// this class and not the API type that nests ChamferEndTypeEnum.
        /// </summary>
        virtual public QuavoRio.Api.Model.TEdgeChamfer.ChamferEndTypeEnum FirstChamferEndType
        {
            get
            {
                if (obj == null)
                    return QuavoRio.Api.Model.TEdgeChamfer.ChamferEndTypeEnum.STRAIGHT;
                // Maps by member name: the Tekla value's name, such as STRAIGHT, is looked up in
                // the API enum. Both enums therefore need matching member names, or Parse throws
                // ArgumentException.
                return (QuavoRio.Api.Model.TEdgeChamfer.ChamferEndTypeEnum)Enum.Parse(typeof(QuavoRio.Api.Model.TEdgeChamfer.ChamferEndTypeEnum), Enum.GetName(typeof(QuavoRio.Api.Model.TEdgeChamfer.ChamferEndTypeEnum), ((global::Tekla.Structures.Model.EdgeChamfer)obj).FirstChamferEndType));
            }
            set
            {
                // The write maps the other way, from API name to Tekla member. An unnamed numeric
                // value makes GetName return null, so Parse throws ArgumentNullException.
                if (obj != null)
                    ((global::Tekla.Structures.Model.EdgeChamfer)obj).FirstChamferEndType = (global::Tekla.Structures.Model.EdgeChamfer.ChamferEndTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.EdgeChamfer.ChamferEndTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.EdgeChamfer.ChamferEndTypeEnum), value));
            }
        }

        virtual public IPoint FirstEnd
        {
            get
            {
                if (obj == null)
                    return null;
                // Each read wraps the Tekla point in a new TPoint. The setter assigns value.Obj
                // cast to a Tekla Point, so a null value throws.
                return new TPoint(((global::Tekla.Structures.Model.EdgeChamfer)obj).FirstEnd);
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.EdgeChamfer)obj).FirstEnd = (global::Tekla.Structures.Geometry3d.Point)value.Obj;
            }
        }

        virtual public string Name
        {
            get
            {
                if (obj == null)
                    return string.Empty;
                return ((global::Tekla.Structures.Model.EdgeChamfer)obj).Name;
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.EdgeChamfer)obj).Name = value;
            }
        }

        virtual public double SecondBevelDimension
        {
            get
            {
                if (obj == null)
                    return 0d;
                return ((global::Tekla.Structures.Model.EdgeChamfer)obj).SecondBevelDimension;
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.EdgeChamfer)obj).SecondBevelDimension = value;
            }
        }

        virtual public QuavoRio.Api.Model.TEdgeChamfer.ChamferEndTypeEnum SecondChamferEndType
        {
            get
            {
                if (obj == null)
                    return QuavoRio.Api.Model.TEdgeChamfer.ChamferEndTypeEnum.STRAIGHT;
                return (QuavoRio.Api.Model.TEdgeChamfer.ChamferEndTypeEnum)Enum.Parse(typeof(QuavoRio.Api.Model.TEdgeChamfer.ChamferEndTypeEnum), Enum.GetName(typeof(QuavoRio.Api.Model.TEdgeChamfer.ChamferEndTypeEnum), ((global::Tekla.Structures.Model.EdgeChamfer)obj).SecondChamferEndType));
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.EdgeChamfer)obj).SecondChamferEndType = (global::Tekla.Structures.Model.EdgeChamfer.ChamferEndTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.EdgeChamfer.ChamferEndTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.EdgeChamfer.ChamferEndTypeEnum), value));
            }
        }

        virtual public IPoint SecondEnd
        {
            get
            {
                if (obj == null)
                    return null;
                return new TPoint(((global::Tekla.Structures.Model.EdgeChamfer)obj).SecondEnd);
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.EdgeChamfer)obj).SecondEnd = (global::Tekla.Structures.Geometry3d.Point)value.Obj;
            }
        }

        public TEdgeChamfer() :
          base()
        {
            // Starts from an empty Tekla EdgeChamfer, so the properties forward from the first
            // call.
            this.obj = new global::Tekla.Structures.Model.EdgeChamfer();
        }

        public TEdgeChamfer(IPoint FirstEnd, IPoint SecondEnd) :
          base()
        {
            // base() runs first with no object, then obj is set here from the two unwrapped Tekla
            // points. A null point throws NullReferenceException before any EdgeChamfer is
            // created.
            this.obj = new global::Tekla.Structures.Model.EdgeChamfer((global::Tekla.Structures.Geometry3d.Point)FirstEnd.Obj, (global::Tekla.Structures.Geometry3d.Point)SecondEnd.Obj);
        }

        public TEdgeChamfer(object obj) :
          base(obj)
        { }

        /// <summary>
        /// The model operations cast obj without a null test, so with no wrapped object they throw
        /// NullReferenceException instead of returning false.
        /// </summary>
        public override bool Delete()
        {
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
