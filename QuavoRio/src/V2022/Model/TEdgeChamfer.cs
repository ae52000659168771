/*
 * Adapts a Tekla EdgeChamfer to the IEdgeChamfer interface by keeping the Tekla object in obj and
 * forwarding to it. Property getters fall back to 0, an empty string, null or STRAIGHT when obj is
 * null, and setters then do nothing. The two chamfer end types are converted between the API's and
 * Tekla's nested ChamferEndTypeEnum by member name. Geometry and chamfer values are unwrapped
 * through their Obj on the way in and rewrapped on the way out. Insert, Modify, Delete and Select
 * hand the object to Tekla and return its result.
 */
using QuavoRio.Api.Geometry3d;
using QuavoRio.Api.Model;
using System;
using System.Linq;

namespace QuavoRio.V2022.Model
{
    [System.Serializable]
    public class TEdgeChamfer : TBoolean, IEdgeChamfer
    {
        /// <summary>
        /// Each read returns a new TChamfer around Tekla's chamfer. The setter casts value.Obj to a
        /// Tekla Chamfer, so a null value or a wrapper around something else throws.
        /// </summary>
        public virtual QuavoRio.Api.Model.IChamfer Chamfer
        {
            get { return (this.obj == null ? null : new TChamfer(((global::Tekla.Structures.Model.EdgeChamfer)this.obj).Chamfer)); }
            set { if (this.obj != null) ((global::Tekla.Structures.Model.EdgeChamfer)this.obj).Chamfer = (global::Tekla.Structures.Model.Chamfer)value.Obj; }
        }
        public virtual System.Double FirstBevelDimension
        {
            get { return (this.obj == null ? 0 : ((global::Tekla.Structures.Model.EdgeChamfer)this.obj).FirstBevelDimension); }
            set { if (this.obj != null) ((global::Tekla.Structures.Model.EdgeChamfer)this.obj).FirstBevelDimension = value; }
        }
        /// <summary>
        /// The end type is mapped by name between the two nested enums: a Tekla value named
        /// STRAIGHT comes back as the API's STRAIGHT. A value without a name, or a name the other
        /// enum lacks, makes Enum.Parse throw.
        /// </summary>
        public virtual QuavoRio.Api.Model.TEdgeChamfer.ChamferEndTypeEnum FirstChamferEndType
        {
            get { return (this.obj == null ? QuavoRio.Api.Model.TEdgeChamfer.ChamferEndTypeEnum.STRAIGHT : (QuavoRio.Api.Model.TEdgeChamfer.ChamferEndTypeEnum)Enum.Parse(typeof (QuavoRio.Api.Model.TEdgeChamfer.ChamferEndTypeEnum), Enum.GetName(typeof (QuavoRio.Api.Model.TEdgeChamfer.ChamferEndTypeEnum), ((global::Tekla.Structures.Model.EdgeChamfer)this.obj).FirstChamferEndType))); }
            set { if (this.obj != null) ((global::Tekla.Structures.Model.EdgeChamfer)this.obj).FirstChamferEndType = (global::Tekla.Structures.Model.EdgeChamfer.ChamferEndTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.EdgeChamfer.ChamferEndTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.EdgeChamfer.ChamferEndTypeEnum), value)); }
        }
        /// <summary>
        /// The getter wraps Tekla's point in a new TPoint on every read. The setter needs a
        /// non-null value whose Obj is a Tekla Point.
        /// </summary>
        public virtual QuavoRio.Api.Geometry3d.IPoint FirstEnd
        {
            get { return (this.obj == null ? null : new TPoint(((global::Tekla.Structures.Model.EdgeChamfer)this.obj).FirstEnd)); }
            set { if (this.obj != null) ((global::Tekla.Structures.Model.EdgeChamfer)this.obj).FirstEnd = (global::Tekla.Structures.Geometry3d.Point)value.Obj; }
        }
        public virtual System.String Name
        {
            get { return (this.obj == null ? string.Empty : ((global::Tekla.Structures.Model.EdgeChamfer)this.obj).Name); }
            set { if (this.obj != null) ((global::Tekla.Structures.Model.EdgeChamfer)this.obj).Name = value; }
        }
        public virtual System.Double SecondBevelDimension
        {
            get { return (this.obj == null ? 0 : ((global::Tekla.Structures.Model.EdgeChamfer)this.obj).SecondBevelDimension); }
            set { if (this.obj != null) ((global::Tekla.Structures.Model.EdgeChamfer)this.obj).SecondBevelDimension = value; }
        }
        /// <summary>
        /// This follows the same name-based mapping and STRAIGHT default as FirstChamferEndType,
        /// but on the second end.
        /// </summary>
        public virtual QuavoRio.Api.Model.TEdgeChamfer.ChamferEndTypeEnum SecondChamferEndType
        {
            get { return (this.obj == null ? QuavoRio.Api.Model.TEdgeChamfer.ChamferEndTypeEnum.STRAIGHT : (QuavoRio.Api.Model.TEdgeChamfer.ChamferEndTypeEnum)Enum.Parse(typeof (QuavoRio.Api.Model.TEdgeChamfer.ChamferEndTypeEnum), Enum.GetName(typeof (QuavoRio.Api.Model.TEdgeChamfer.ChamferEndTypeEnum), ((global::Tekla.Structures.Model.EdgeChamfer)this.obj).SecondChamferEndType))); }
            set { if (this.obj != null) ((global::Tekla.Structures.Model.EdgeChamfer)this.obj).SecondChamferEndType = (global::Tekla.Structures.Model.EdgeChamfer.ChamferEndTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.EdgeChamfer.ChamferEndTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.EdgeChamfer.ChamferEndTypeEnum), value)); }
        }
        public virtual QuavoRio.Api.Geometry3d.IPoint SecondEnd
        {
            get { return (this.obj == null ? null : new TPoint(((global::Tekla.Structures.Model.EdgeChamfer)this.obj).SecondEnd)); }
            set { if (this.obj != null) ((global::Tekla.Structures.Model.EdgeChamfer)this.obj).SecondEnd = (global::Tekla.Structures.Geometry3d.Point)value.Obj; }
        }
        public TEdgeChamfer() : base()
        {
            this.obj = new global::Tekla.Structures.Model.EdgeChamfer();
        }
        /// <summary>
        /// Both points are unwrapped before the Tekla constructor runs, so a null argument throws
        /// NullReferenceException and a non-Point Obj throws InvalidCastException. The chamfer is
        /// not in the model until Insert.
        /// </summary>
        public TEdgeChamfer(IPoint FirstEnd, IPoint SecondEnd) : base()
        {
            this.obj = new global::Tekla.Structures.Model.EdgeChamfer((global::Tekla.Structures.Geometry3d.Point)FirstEnd.Obj, (global::Tekla.Structures.Geometry3d.Point)SecondEnd.Obj);
        }
        /// <summary>
        /// This constructor makes no check of its own that obj is an EdgeChamfer. Later casts throw
        /// InvalidCastException if it is not one.
        /// </summary>
        public TEdgeChamfer(object obj) : base(obj)
        {
        }
        /// <summary>
        /// This method and the ones after it cast obj without a null check, so they throw on a
        /// wrapper with no object. The property getters return defaults in that case instead.
        /// </summary>
        public override System.Boolean Delete()
        {
            return ((global::Tekla.Structures.Model.EdgeChamfer)this.obj).Delete();
        }
        public override System.Boolean Insert()
        {
            return ((global::Tekla.Structures.Model.EdgeChamfer)this.obj).Insert();
        }
        public override System.Boolean Modify()
        {
            return ((global::Tekla.Structures.Model.EdgeChamfer)this.obj).Modify();
        }
        public override System.Boolean Select()
        {
            return ((global::Tekla.Structures.Model.EdgeChamfer)this.obj).Select();
        }
    }
}
