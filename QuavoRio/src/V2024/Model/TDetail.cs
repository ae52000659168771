/*
 * Wraps a Tekla Detail kept in obj, exposing its settings as properties and forwarding database,
 * primary-object and reference-point calls to it. The properties check the type of obj and fall
 * back to defaults or ignore writes when it is not a Detail, while the methods cast obj directly.
 * Enum settings move between the QuavoRio and Tekla enum types through Enum.GetName and Enum.Parse
 * rather than a numeric cast.
 */
using System;
using QuavoRio.Api;
using QuavoRio.Api.Model;

namespace QuavoRio.V2024.Model
{
    [Serializable]
    public class TDetail : TBaseComponent, IDetail
    {
        #region Properties
        /// <summary>
        /// Reads fall back to AUTODIR_BASIC when obj is not a Detail, and writes then have no
        /// effect.
        /// </summary>
        public virtual AutoDirectionTypeEnum AutoDirectionType { get => obj is global::Tekla.Structures.Model.Detail detail ? (AutoDirectionTypeEnum)Enum.Parse(typeof(AutoDirectionTypeEnum), Enum.GetName(typeof(AutoDirectionTypeEnum), detail.AutoDirectionType)) : AutoDirectionTypeEnum.AUTODIR_BASIC; set { if (obj is global::Tekla.Structures.Model.Detail detail) detail.AutoDirectionType = (global::Tekla.Structures.AutoDirectionTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.AutoDirectionTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.AutoDirectionTypeEnum), value)); } }
        public virtual int Class { get => obj is global::Tekla.Structures.Model.Detail detail ? detail.Class : 0; set { if (obj is global::Tekla.Structures.Model.Detail detail) detail.Class = value; } }
        public virtual string Code { get => obj is global::Tekla.Structures.Model.Detail detail ? detail.Code : string.Empty; set { if (obj is global::Tekla.Structures.Model.Detail detail) detail.Code = value; } }
        /// <summary>
        /// Reads fall back to MIDDLE_PLANE when obj is not a Detail, and writes then have no
        /// effect.
        /// </summary>
        public virtual PositionTypeEnum PositionType { get => obj is global::Tekla.Structures.Model.Detail detail ? (PositionTypeEnum)Enum.Parse(typeof(PositionTypeEnum), Enum.GetName(typeof(PositionTypeEnum), detail.PositionType)) : PositionTypeEnum.MIDDLE_PLANE; set { if (obj is global::Tekla.Structures.Model.Detail detail) detail.PositionType = (global::Tekla.Structures.PositionTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.PositionTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.PositionTypeEnum), value)); } }
        /// <summary>
        /// Read-only, because the status is reported by the model; it is STATUS_UNKNOWN when obj is
        /// not a Detail.
        /// </summary>
        public virtual ConnectionStatusEnum Status => obj is global::Tekla.Structures.Model.Detail detail ? (ConnectionStatusEnum)Enum.Parse(typeof(ConnectionStatusEnum), Enum.GetName(typeof(ConnectionStatusEnum), detail.Status)) : ConnectionStatusEnum.STATUS_UNKNOWN;
        /// <summary>
        /// Each read wraps the Detail's vector in a new TVector; a write stores the Tekla vector
        /// held in the assigned value's Obj.
        /// </summary>
        public virtual Api.Geometry3d.IVector UpVector { get => obj is global::Tekla.Structures.Model.Detail detail ? new Geometry3d.TVector(detail.UpVector) : null; set { if (obj is global::Tekla.Structures.Model.Detail detail) detail.UpVector = (global::Tekla.Structures.Geometry3d.Vector)value.Obj; } }
        #endregion

        public TDetail() : base() => obj = new global::Tekla.Structures.Model.Detail();

        public TDetail(object obj) : base(obj) { }


        /// <summary>
        /// Unlike the properties, these methods cast obj without checking, so they throw
        /// InvalidCastException when obj is not a Detail.
        /// </summary>
        public override bool Delete() => ((global::Tekla.Structures.Model.Detail)obj).Delete();

        /// <summary>
        /// The primary object comes back in a plain TModelObject wrapper, not a more specific
        /// wrapper class.
        /// </summary>
        public virtual IModelObject GetPrimaryObject() => new TModelObject(((global::Tekla.Structures.Model.Detail)obj).GetPrimaryObject());

        public virtual Api.Geometry3d.IPoint GetReferencePoint() => new Geometry3d.TPoint(((global::Tekla.Structures.Model.Detail)obj).GetReferencePoint());

        public override bool Insert() => ((global::Tekla.Structures.Model.Detail)obj).Insert();

        public override bool Modify() => ((global::Tekla.Structures.Model.Detail)obj).Modify();

        public override bool Select() => ((global::Tekla.Structures.Model.Detail)obj).Select();

        /// <summary>
        /// Both setters pass the Tekla object held in the argument's Obj and return the result of
        /// the Tekla call.
        /// </summary>
        public virtual bool SetPrimaryObject(IModelObject M) => ((global::Tekla.Structures.Model.Detail)obj).SetPrimaryObject((global::Tekla.Structures.Model.ModelObject)M.Obj);

        public virtual bool SetReferencePoint(Api.Geometry3d.IPoint ReferencePoint) => ((global::Tekla.Structures.Model.Detail)obj).SetReferencePoint((global::Tekla.Structures.Geometry3d.Point)ReferencePoint.Obj);
    }
}
