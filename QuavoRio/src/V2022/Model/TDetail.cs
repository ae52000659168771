/*
 * Adapts a Tekla Detail to the IDetail interface by holding the Tekla object in obj and forwarding
 * every member to it. When obj is null, the property getters return fixed defaults and the setters
 * do nothing. Enum values cross between the two libraries by member name. Points, vectors and
 * model objects go in by unwrapping their Obj and come out in fresh wrappers. Values set through
 * properties change only the wrapped Tekla object; Insert or Modify is what passes that object to
 * the model, and each returns Tekla's boolean result.
 */
using QuavoRio.Api;
using QuavoRio.Api.Geometry3d;
using QuavoRio.Api.Model;
using System;
using System.Linq;

namespace QuavoRio.V2022.Model
{
    [System.Serializable]
    public class TDetail : TBaseComponent, IDetail
    {
        /// <summary>
        /// The enum conversion goes by name, not by number: a Tekla value named AUTODIR_BASIC
        /// becomes the API value of the same name. If the source value has no name, Enum.GetName
        /// returns null and Enum.Parse throws. Enum.Parse also throws if the name is missing from
        /// the target enum. With no wrapped object the getter returns AUTODIR_BASIC.
        /// </summary>
        public virtual AutoDirectionTypeEnum AutoDirectionType
        {
            get { return (this.obj == null ? AutoDirectionTypeEnum.AUTODIR_BASIC : (AutoDirectionTypeEnum)Enum.Parse(typeof (AutoDirectionTypeEnum), Enum.GetName(typeof (AutoDirectionTypeEnum), ((global::Tekla.Structures.Model.Detail)this.obj).AutoDirectionType))); }
            set { if (this.obj != null) ((global::Tekla.Structures.Model.Detail)this.obj).AutoDirectionType = (global::Tekla.Structures.AutoDirectionTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.AutoDirectionTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.AutoDirectionTypeEnum), value)); }
        }
        public virtual System.Int32 Class
        {
            get { return (this.obj == null ? 0 : ((global::Tekla.Structures.Model.Detail)this.obj).Class); }
            set { if (this.obj != null) ((global::Tekla.Structures.Model.Detail)this.obj).Class = value; }
        }
        public virtual System.String Code
        {
            get { return (this.obj == null ? string.Empty : ((global::Tekla.Structures.Model.Detail)this.obj).Code); }
            set { if (this.obj != null) ((global::Tekla.Structures.Model.Detail)this.obj).Code = value; }
        }
        /// <summary>
        /// This uses the same name-based conversion as AutoDirectionType, with the same exceptions.
        /// The default when nothing is wrapped is MIDDLE_PLANE.
        /// </summary>
        public virtual PositionTypeEnum PositionType
        {
            get { return (this.obj == null ? PositionTypeEnum.MIDDLE_PLANE : (PositionTypeEnum)Enum.Parse(typeof (PositionTypeEnum), Enum.GetName(typeof (PositionTypeEnum), ((global::Tekla.Structures.Model.Detail)this.obj).PositionType))); }
            set { if (this.obj != null) ((global::Tekla.Structures.Model.Detail)this.obj).PositionType = (global::Tekla.Structures.PositionTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.PositionTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.PositionTypeEnum), value)); }
        }
        /// <summary>
        /// This property is read-only. It uses the name-based mapping and returns STATUS_UNKNOWN
        /// when no object is wrapped.
        /// </summary>
        public virtual ConnectionStatusEnum Status
        {
            get { return (this.obj == null ? ConnectionStatusEnum.STATUS_UNKNOWN : (ConnectionStatusEnum)Enum.Parse(typeof (ConnectionStatusEnum), Enum.GetName(typeof (ConnectionStatusEnum), ((global::Tekla.Structures.Model.Detail)this.obj).Status))); }
        }
        /// <summary>
        /// Each read builds a new TVector. The setter casts value.Obj to a Tekla Vector, so a null
        /// value throws NullReferenceException and an Obj of another type throws
        /// InvalidCastException.
        /// </summary>
        public virtual QuavoRio.Api.Geometry3d.IVector UpVector
        {
            get { return (this.obj == null ? null : new QuavoRio.V2022.Geometry3d.TVector(((global::Tekla.Structures.Model.Detail)this.obj).UpVector)); }
            set { if (this.obj != null) ((global::Tekla.Structures.Model.Detail)this.obj).UpVector = (global::Tekla.Structures.Geometry3d.Vector)value.Obj; }
        }
        /// <summary>
        /// The new Tekla Detail exists only in memory until Insert is called on it.
        /// </summary>
        public TDetail() : base()
        {
            this.obj = new global::Tekla.Structures.Model.Detail();
        }
        /// <summary>
        /// This constructor does no type check of its own. The casts to Detail in the members below
        /// throw InvalidCastException if the stored object is not a Detail.
        /// </summary>
        public TDetail(object obj) : base(obj)
        {
        }
        /// <summary>
        /// Unlike the property getters, this method and the other forwarding methods below cast obj
        /// without a null check. They throw when no object is wrapped.
        /// </summary>
        public override System.Boolean Delete()
        {
            return ((global::Tekla.Structures.Model.Detail)this.obj).Delete();
        }
        /// <summary>
        /// The result is wrapped in a general TModelObject rather than a wrapper for its concrete
        /// type, and each call makes a new wrapper.
        /// </summary>
        public virtual IModelObject GetPrimaryObject()
        {
            return new TModelObject(((global::Tekla.Structures.Model.Detail)this.obj).GetPrimaryObject());
        }

        public virtual QuavoRio.Api.Geometry3d.IPoint GetReferencePoint()
        {
            return new QuavoRio.V2022.Geometry3d.TPoint(((global::Tekla.Structures.Model.Detail)this.obj).GetReferencePoint());
        }
        public override System.Boolean Insert()
        {
            return ((global::Tekla.Structures.Model.Detail)this.obj).Insert();
        }
        public override System.Boolean Modify()
        {
            return ((global::Tekla.Structures.Model.Detail)this.obj).Modify();
        }
        public override System.Boolean Select()
        {
            return ((global::Tekla.Structures.Model.Detail)this.obj).Select();
        }
        /// <summary>
        /// A null M throws NullReferenceException, and an M whose Obj is not a Tekla ModelObject
        /// throws InvalidCastException. Otherwise the method returns Tekla's own success flag.
        /// </summary>
        public virtual System.Boolean SetPrimaryObject(IModelObject M)
        {
            return ((global::Tekla.Structures.Model.Detail)this.obj).SetPrimaryObject((global::Tekla.Structures.Model.ModelObject)M.Obj);
        }

        /// <summary>
        /// The point is unwrapped by casting ReferencePoint.Obj to a Tekla Point, so a null
        /// argument or a non-Point Obj throws before Tekla is called.
        /// </summary>
        public virtual System.Boolean SetReferencePoint(QuavoRio.Api.Geometry3d.IPoint ReferencePoint)
        {
            return ((global::Tekla.Structures.Model.Detail)this.obj).SetReferencePoint((global::Tekla.Structures.Geometry3d.Point)ReferencePoint.Obj);
        }

    }
}
