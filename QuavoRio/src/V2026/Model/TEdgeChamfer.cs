/*
 * Wraps a Tekla EdgeChamfer, a boolean operation that bevels a part edge between two end points,
 * as a QuavoRio IEdgeChamfer on top of TBoolean. The members cover the chamfer shape, the two end
 * points, a bevel dimension and end type at each end, and a name. Reads return null, 0, an empty
 * string or STRAIGHT when nothing is wrapped, and writes are then ignored. Point and chamfer
 * values are unwrapped on write and rewrapped on read, so each read yields a new wrapper. The
 * second constructor sets both end points at creation. Delete, Insert, Modify and Select need a
 * wrapped EdgeChamfer.
 */
using System;
using Tekla.Structures.Model;

namespace QuavoRio.V2026.Model
{
    [Serializable]
    public class TEdgeChamfer : TBoolean, QuavoRio.Api.Model.IEdgeChamfer
    {
        public virtual QuavoRio.Api.Model.IChamfer Chamfer
        {
            get
            {
                // A new TChamfer wraps the Tekla chamfer on every read.
                return this.Obj == null ? null : (QuavoRio.Api.Model.IChamfer)new TChamfer(((EdgeChamfer)this.Obj).Chamfer);
            }
            set
            {
                // value must be non-null and wrap a Tekla Chamfer whenever an edge chamfer is
                // wrapped.
                if (this.Obj != null)
                    ((EdgeChamfer)this.Obj).Chamfer = (global::Tekla.Structures.Model.Chamfer)value.Obj;
            }
        }

        public virtual double FirstBevelDimension
        {
            get
            {
                // 0 when nothing is wrapped, the same as a real zero bevel.
                return this.Obj == null ? 0 : ((EdgeChamfer)this.Obj).FirstBevelDimension;
            }
            set
            {
                if (this.Obj != null)
                    ((EdgeChamfer)this.Obj).FirstBevelDimension = value;
            }
        }

        public virtual Api.Model.TEdgeChamfer.ChamferEndTypeEnum FirstChamferEndType
        {
            get
            {
                // STRAIGHT is the fallback when nothing is wrapped.
                return this.Obj == null ? Api.Model.TEdgeChamfer.ChamferEndTypeEnum.STRAIGHT : (Api.Model.TEdgeChamfer.ChamferEndTypeEnum)Enum.Parse(typeof(Api.Model.TEdgeChamfer.ChamferEndTypeEnum), Enum.GetName(typeof(Api.Model.TEdgeChamfer.ChamferEndTypeEnum), ((EdgeChamfer)this.Obj).FirstChamferEndType));
            }
            set
            {
                if (this.Obj != null)
                    ((EdgeChamfer)this.Obj).FirstChamferEndType = (EdgeChamfer.ChamferEndTypeEnum)Enum.Parse(typeof(EdgeChamfer.ChamferEndTypeEnum), Enum.GetName(typeof(EdgeChamfer.ChamferEndTypeEnum), value));
            }
        }

        public virtual QuavoRio.Api.Geometry3d.IPoint FirstEnd
        {
            get
            {
                // Reads wrap the first end in a new point wrapper each time; null when nothing is
                // wrapped.
                return this.Obj == null ? null : (QuavoRio.Api.Geometry3d.IPoint)new QuavoRio.Api.Geometry3d.TPoint(((EdgeChamfer)this.Obj).FirstEnd);
            }
            set
            {
                // The cast requires value to wrap a Tekla Point.
                if (this.Obj != null)
                    ((EdgeChamfer)this.Obj).FirstEnd = (global::Tekla.Structures.Geometry3d.Point)value.Obj;
            }
        }

        public virtual string Name
        {
            get
            {
                // Empty string rather than null when nothing is wrapped.
                return this.Obj == null ? string.Empty : ((EdgeChamfer)this.Obj).Name;
            }
            set
            {
                if (this.Obj != null)
                    ((EdgeChamfer)this.Obj).Name = value;
            }
        }

        public virtual double SecondBevelDimension
        {
            get
            {
                // Same zero fallback as the first bevel dimension.
                return this.Obj == null ? 0 : ((EdgeChamfer)this.Obj).SecondBevelDimension;
            }
            set
            {
                if (this.Obj != null)
                    ((EdgeChamfer)this.Obj).SecondBevelDimension = value;
            }
        }

        public virtual Api.Model.TEdgeChamfer.ChamferEndTypeEnum SecondChamferEndType
        {
            get
            {
                // STRAIGHT again when nothing is wrapped.
                return this.Obj == null ? Api.Model.TEdgeChamfer.ChamferEndTypeEnum.STRAIGHT : (Api.Model.TEdgeChamfer.ChamferEndTypeEnum)Enum.Parse(typeof(Api.Model.TEdgeChamfer.ChamferEndTypeEnum), Enum.GetName(typeof(Api.Model.TEdgeChamfer.ChamferEndTypeEnum), ((EdgeChamfer)this.Obj).SecondChamferEndType));
            }
            set
            {
                if (this.Obj != null)
                    ((EdgeChamfer)this.Obj).SecondChamferEndType = (EdgeChamfer.ChamferEndTypeEnum)Enum.Parse(typeof(EdgeChamfer.ChamferEndTypeEnum), Enum.GetName(typeof(EdgeChamfer.ChamferEndTypeEnum), value));
            }
        }

        public virtual QuavoRio.Api.Geometry3d.IPoint SecondEnd
        {
            get
            {
                // A fresh point wrapper on each read of the second end.
                return this.Obj == null ? null : (QuavoRio.Api.Geometry3d.IPoint)new QuavoRio.Api.Geometry3d.TPoint(((EdgeChamfer)this.Obj).SecondEnd);
            }
            set
            {
                if (this.Obj != null)
                    ((EdgeChamfer)this.Obj).SecondEnd = (global::Tekla.Structures.Geometry3d.Point)value.Obj;
            }
        }

        public TEdgeChamfer()
        {
            // A new edge chamfer whose end points still have to be set.
            this.obj = new EdgeChamfer();
        }

        public TEdgeChamfer(QuavoRio.Api.Geometry3d.IPoint FirstEnd, QuavoRio.Api.Geometry3d.IPoint SecondEnd)
        {
            // Both points are unwrapped at once, so neither may be null.
            this.obj = new EdgeChamfer((global::Tekla.Structures.Geometry3d.Point)FirstEnd.Obj, (global::Tekla.Structures.Geometry3d.Point)SecondEnd.Obj);
        }

        public TEdgeChamfer(object obj)
            : base(obj)
        {
        }

        /// <summary>
        /// These four forwards skip the null check and return Tekla's success flag.
        /// </summary>
        public override bool Delete()
        {
            return ((EdgeChamfer)this.Obj).Delete();
        }

        public override bool Insert()
        {
            return ((EdgeChamfer)this.Obj).Insert();
        }

        public override bool Modify()
        {
            return ((EdgeChamfer)this.Obj).Modify();
        }

        public override bool Select()
        {
            return ((EdgeChamfer)this.Obj).Select();
        }
    }
}
