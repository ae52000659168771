using System;
using QuavoRio.Api.Model;

namespace QuavoRio.V2024.Model
{
    /// <summary>
    /// Wraps a Tekla EdgeChamfer. Enum end types are mapped by member name between the two enum
    /// types, so names must stay in step.
    /// </summary>
    [Serializable]
    public class TEdgeChamfer : TBoolean, IEdgeChamfer
    {
        /// <summary>
        /// Returns a new wrapper on each read; edits to it reach the model only if Chamfer is set
        /// back.
        /// </summary>
        public virtual IChamfer Chamfer { get => obj is global::Tekla.Structures.Model.EdgeChamfer edgeChamfer ? new TChamfer(edgeChamfer.Chamfer) : null; set { if (obj is global::Tekla.Structures.Model.EdgeChamfer edgeChamfer) edgeChamfer.Chamfer = (global::Tekla.Structures.Model.Chamfer)value.Obj; } }

        /// <summary>
        /// The Size of the first bevel. Size is given as an angle in degrees (0-90). Default values is 45 degrees.
        /// </summary>
        public virtual double FirstBevelDimension { get => obj is global::Tekla.Structures.Model.EdgeChamfer edgeChamfer ? edgeChamfer.FirstBevelDimension : 0; set { if (obj is global::Tekla.Structures.Model.EdgeChamfer edgeChamfer) edgeChamfer.FirstBevelDimension = value; } }
        /// <summary>
        /// This property defines the chamfer end.
        /// </summary>
        public virtual Api.Model.TEdgeChamfer.ChamferEndTypeEnum FirstChamferEndType { get => obj is global::Tekla.Structures.Model.EdgeChamfer edgeChamfer ? (Api.Model.TEdgeChamfer.ChamferEndTypeEnum)Enum.Parse(typeof(Api.Model.TEdgeChamfer.ChamferEndTypeEnum), Enum.GetName(typeof(Api.Model.TEdgeChamfer.ChamferEndTypeEnum), edgeChamfer.FirstChamferEndType)) : Api.Model.TEdgeChamfer.ChamferEndTypeEnum.STRAIGHT; set { if (obj is global::Tekla.Structures.Model.EdgeChamfer edgeChamfer) edgeChamfer.FirstChamferEndType = (global::Tekla.Structures.Model.EdgeChamfer.ChamferEndTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.EdgeChamfer.ChamferEndTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.EdgeChamfer.ChamferEndTypeEnum), value)); } }
        /// <summary>
        /// The location of the first chamfer end point.
        ///<para> If FirstChamferEndType is NONE or STRAIGHT, the location is aligned with the face of the part.</para>
        ///<para> If FirstChamferEndType is FANNED, the location is the same as SecondEnd.</para>
        /// </summary>
        public virtual Api.Geometry3d.IPoint FirstEnd { get => obj is global::Tekla.Structures.Model.EdgeChamfer edgeChamfer ? new Api.Geometry3d.TPoint(edgeChamfer.FirstEnd) : null; set { if (obj is global::Tekla.Structures.Model.EdgeChamfer edgeChamfer) edgeChamfer.FirstEnd = (global::Tekla.Structures.Geometry3d.Point)value.Obj; } }
        /// <summary>
        /// If you use predefined chamfers (from a corner of the part), this will be the name of the chamfer.
        /// </summary>
        public virtual string Name { get => obj is global::Tekla.Structures.Model.EdgeChamfer edgeChamfer ? edgeChamfer.Name : string.Empty; set { if (obj is global::Tekla.Structures.Model.EdgeChamfer edgeChamfer) edgeChamfer.Name = value; } }

        #region SecondBevel
        /// <summary>
        /// The Size of the second bevel. Size is given as an angle in degrees (0-90). Default values is 45 degrees.
        /// </summary>
        public virtual double SecondBevelDimension { get => obj is global::Tekla.Structures.Model.EdgeChamfer edgeChamfer ? edgeChamfer.SecondBevelDimension : 0; set { if (obj is global::Tekla.Structures.Model.EdgeChamfer edgeChamfer) edgeChamfer.SecondBevelDimension = value; } }
        /// <summary>
        /// This property defines the chamfer end.
        /// </summary>
        public virtual Api.Model.TEdgeChamfer.ChamferEndTypeEnum SecondChamferEndType { get => obj is global::Tekla.Structures.Model.EdgeChamfer edgeChamfer ? (Api.Model.TEdgeChamfer.ChamferEndTypeEnum)Enum.Parse(typeof(Api.Model.TEdgeChamfer.ChamferEndTypeEnum), Enum.GetName(typeof(Api.Model.TEdgeChamfer.ChamferEndTypeEnum), edgeChamfer.SecondChamferEndType)) : Api.Model.TEdgeChamfer.ChamferEndTypeEnum.STRAIGHT; set { if (obj is global::Tekla.Structures.Model.EdgeChamfer edgeChamfer) edgeChamfer.SecondChamferEndType = (global::Tekla.Structures.Model.EdgeChamfer.ChamferEndTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.EdgeChamfer.ChamferEndTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.EdgeChamfer.ChamferEndTypeEnum), value)); } }
        /// <summary>
        /// The location of the second chamfer end point. If SecondChamferEndType is NONE or STRAIGHT, the location is aligned with the face of the part.
        /// If SecondChamferEndType is FANNED, the location is the same as FirstEnd.
        /// </summary>
        public virtual Api.Geometry3d.IPoint SecondEnd { get => obj is global::Tekla.Structures.Model.EdgeChamfer edgeChamfer ? new Api.Geometry3d.TPoint(edgeChamfer.SecondEnd) : null; set { if (obj is global::Tekla.Structures.Model.EdgeChamfer edgeChamfer) edgeChamfer.SecondEnd = (global::Tekla.Structures.Geometry3d.Point)value.Obj; } }
        #endregion

        public TEdgeChamfer() : base() => obj = new global::Tekla.Structures.Model.EdgeChamfer();

        /// <summary>
        /// Both points must be non-null and carry a Tekla Point in Obj; the end types and bevel
        /// sizes keep their defaults.
        /// </summary>
        public TEdgeChamfer(QuavoRio.Api.Geometry3d.IPoint FirstEnd, QuavoRio.Api.Geometry3d.IPoint SecondEnd) : base() => obj = new global::Tekla.Structures.Model.EdgeChamfer((global::Tekla.Structures.Geometry3d.Point)FirstEnd.Obj, (global::Tekla.Structures.Geometry3d.Point)SecondEnd.Obj);

        /// <summary>
        /// The object is stored unchecked; the database calls below throw if it is not an
        /// EdgeChamfer.
        /// </summary>
        public TEdgeChamfer(object obj) : base(obj)
        {
        }

        /// <summary>
        /// Deletes the EdgeChamfer from the database.
        /// </summary>
        public override bool Delete() => ((global::Tekla.Structures.Model.EdgeChamfer)obj).Delete();

        public override bool Insert() => ((global::Tekla.Structures.Model.EdgeChamfer)obj).Insert();

        public override bool Modify() => ((global::Tekla.Structures.Model.EdgeChamfer)obj).Modify();

        public override bool Select() => ((global::Tekla.Structures.Model.EdgeChamfer)obj).Select();
    }
}
