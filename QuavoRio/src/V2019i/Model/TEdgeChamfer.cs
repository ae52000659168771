/*
 * Wraps the library EdgeChamfer for the IEdgeChamfer interface, as a TBoolean subclass whose obj
 * field holds it. Its two end points, two bevel dimensions, two end types, Chamfer and Name are
 * forwarded property by property. When nothing is wrapped they fall back to null, 0.0, STRAIGHT or
 * an empty string. The point-pair constructor unwraps both IPoint arguments into library points
 * before building the chamfer, and Insert, Modify, Select and Delete pass straight to the library
 * object.
 */
using System;
using System.Windows.Forms;

using System.Linq;
using System.Linq.Expressions;
using System.Data;





using QuavoRio.Api.Model;
using QuavoRio.Api.Geometry3d;

using Exception = System.Exception;








namespace QuavoRio.V2019i.Model
{
    [System.Serializable]
    public class TEdgeChamfer : TBoolean, IEdgeChamfer
    {
        public virtual IChamfer Chamfer
        {
            // Reads return a new TChamfer around the library Chamfer; writes store value.Obj cast
            // to the library Chamfer, so value must wrap one and must not be null.
            get => obj == null ? null : new TChamfer(((global::Tekla.Structures.Model.EdgeChamfer)this.obj).Chamfer);
            set { if (obj is not null) { ((global::Tekla.Structures.Model.EdgeChamfer)this.obj).Chamfer = (global::Tekla.Structures.Model.Chamfer)value.Obj; } }
        }
        public virtual double FirstBevelDimension
        {
            get => obj == null ? 0.0 : ((global::Tekla.Structures.Model.EdgeChamfer)this.obj).FirstBevelDimension;
            set { if (obj is not null) { ((global::Tekla.Structures.Model.EdgeChamfer)this.obj).FirstBevelDimension = value; } }
        }
        /// <summary>
        /// The end-type enum used here is nested under QuavoRio.Api.Model.TEdgeChamfer, a different
        /// type from this class despite the shared name.
        /// </summary>
        public virtual global::QuavoRio.Api.Model.TEdgeChamfer.ChamferEndTypeEnum FirstChamferEndType
        {
            get => obj == null ? global::QuavoRio.Api.Model.TEdgeChamfer.ChamferEndTypeEnum.STRAIGHT : (global::QuavoRio.Api.Model.TEdgeChamfer.ChamferEndTypeEnum)Enum.Parse(typeof(global::QuavoRio.Api.Model.TEdgeChamfer.ChamferEndTypeEnum), Enum.GetName(typeof(global::QuavoRio.Api.Model.TEdgeChamfer.ChamferEndTypeEnum), ((global::Tekla.Structures.Model.EdgeChamfer)this.obj).FirstChamferEndType));
            // The setter runs the conversion the other way, naming value against the library's
            // nested ChamferEndTypeEnum before parsing it there.
            set { if (obj is not null) { ((global::Tekla.Structures.Model.EdgeChamfer)this.obj).FirstChamferEndType = (global::Tekla.Structures.Model.EdgeChamfer.ChamferEndTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.EdgeChamfer.ChamferEndTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.EdgeChamfer.ChamferEndTypeEnum), value)); } }
        }
        public virtual IPoint FirstEnd
        {
            // FirstEnd and SecondEnd each give a fresh TPoint per read; setting one forwards a
            // library Point unwrapped from value.
            get => obj == null ? null : new TPoint(((global::Tekla.Structures.Model.EdgeChamfer)this.obj).FirstEnd);
            set { if (obj is not null) { ((global::Tekla.Structures.Model.EdgeChamfer)this.obj).FirstEnd = (global::Tekla.Structures.Geometry3d.Point)value.Obj; } }
        }
        public virtual string Name
        {
            get => obj == null ? string.Empty : ((global::Tekla.Structures.Model.EdgeChamfer)this.obj).Name;
            set { if (obj is not null) { ((global::Tekla.Structures.Model.EdgeChamfer)this.obj).Name = value; } }
        }
        public virtual double SecondBevelDimension
        {
            get => obj == null ? 0.0 : ((global::Tekla.Structures.Model.EdgeChamfer)this.obj).SecondBevelDimension;
            set { if (obj is not null) { ((global::Tekla.Structures.Model.EdgeChamfer)this.obj).SecondBevelDimension = value; } }
        }
        public virtual global::QuavoRio.Api.Model.TEdgeChamfer.ChamferEndTypeEnum SecondChamferEndType
        {
            get => obj == null ? global::QuavoRio.Api.Model.TEdgeChamfer.ChamferEndTypeEnum.STRAIGHT : (global::QuavoRio.Api.Model.TEdgeChamfer.ChamferEndTypeEnum)Enum.Parse(typeof(global::QuavoRio.Api.Model.TEdgeChamfer.ChamferEndTypeEnum), Enum.GetName(typeof(global::QuavoRio.Api.Model.TEdgeChamfer.ChamferEndTypeEnum), ((global::Tekla.Structures.Model.EdgeChamfer)this.obj).SecondChamferEndType));
            set { if (obj is not null) { ((global::Tekla.Structures.Model.EdgeChamfer)this.obj).SecondChamferEndType = (global::Tekla.Structures.Model.EdgeChamfer.ChamferEndTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.EdgeChamfer.ChamferEndTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.EdgeChamfer.ChamferEndTypeEnum), value)); } }
        }
        public virtual IPoint SecondEnd
        {
            get => obj == null ? null : new TPoint(((global::Tekla.Structures.Model.EdgeChamfer)this.obj).SecondEnd);
            set { if (obj is not null) { ((global::Tekla.Structures.Model.EdgeChamfer)this.obj).SecondEnd = (global::Tekla.Structures.Geometry3d.Point)value.Obj; } }
        }

        public TEdgeChamfer() : base() => obj = new global::Tekla.Structures.Model.EdgeChamfer();
        /// <summary>
        /// Both arguments must be non-null and wrap library Points, since their Obj values are cast
        /// with no check before the EdgeChamfer is built.
        /// </summary>
        public TEdgeChamfer(IPoint FirstEnd, IPoint SecondEnd) : base() => obj = new global::Tekla.Structures.Model.EdgeChamfer((global::Tekla.Structures.Geometry3d.Point)FirstEnd.Obj, (global::Tekla.Structures.Geometry3d.Point)SecondEnd.Obj);
        /// <summary>
        /// Adopts an existing library object as it is; it is cast to EdgeChamfer only when a member
        /// is used.
        /// </summary>
        public TEdgeChamfer(object obj) : base(obj) { }
        public override bool Delete() => ((global::Tekla.Structures.Model.ModelObject)(global::Tekla.Structures.Model.EdgeChamfer)this.obj).Delete();
        /// <summary>
        /// Insert goes through ModelObject and returns the library call's bool unchanged.
        /// </summary>
        public override bool Insert() => ((global::Tekla.Structures.Model.ModelObject)(global::Tekla.Structures.Model.EdgeChamfer)this.obj).Insert();
        public override bool Modify() => ((global::Tekla.Structures.Model.ModelObject)(global::Tekla.Structures.Model.EdgeChamfer)this.obj).Modify();
        public override bool Select() => ((global::Tekla.Structures.Model.ModelObject)(global::Tekla.Structures.Model.EdgeChamfer)this.obj).Select();
    }
}
