/*
 * Wraps a Tekla Detail, a component tied to one primary model object at a reference point, for the
 * QuavoRio API through TBaseComponent. Scalar and enum properties return fixed defaults on read
 * and drop writes when nothing is wrapped. UpVector and the get/set methods unwrap and rewrap
 * Tekla objects on each call. The primary object and reference point are set with SetPrimaryObject
 * and SetReferencePoint, and Insert then adds the detail to the model. Every method except the
 * properties needs a wrapped Detail.
 */
using System;
using Tek = Tekla.Structures.Model;

namespace QuavoRio.V2026.Model
{
    [Serializable]
    public class TDetail : TBaseComponent, QuavoRio.Api.Model.IDetail
    {
        public virtual Api.AutoDirectionTypeEnum AutoDirectionType
        {
            get
            {
                // Falls back to AUTODIR_BASIC when nothing is wrapped.
                return this.Obj == null ? Api.AutoDirectionTypeEnum.AUTODIR_BASIC : (Api.AutoDirectionTypeEnum)Enum.Parse(typeof(Api.AutoDirectionTypeEnum), Enum.GetName(typeof(Api.AutoDirectionTypeEnum), ((Tek.Detail)this.Obj).AutoDirectionType));
            }
            set
            {
                if (this.Obj != null)
                    ((Tek.Detail)this.Obj).AutoDirectionType = (global::Tekla.Structures.AutoDirectionTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.AutoDirectionTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.AutoDirectionTypeEnum), value));
            }
        }

        public virtual int Class
        {
            get
            {
                // 0 is returned when nothing is wrapped.
                return this.Obj == null ? 0 : ((Tek.Detail)this.Obj).Class;
            }
            set
            {
                if (this.Obj != null)
                    ((Tek.Detail)this.Obj).Class = value;
            }
        }

        public virtual string Code
        {
            get
            {
                return this.Obj == null ? string.Empty : ((Tek.Detail)this.Obj).Code;
            }
            set
            {
                if (this.Obj != null)
                    ((Tek.Detail)this.Obj).Code = value;
            }
        }

        public virtual Api.PositionTypeEnum PositionType
        {
            get
            {
                // Falls back to MIDDLE_PLANE when nothing is wrapped.
                return this.Obj == null ? Api.PositionTypeEnum.MIDDLE_PLANE : (Api.PositionTypeEnum)Enum.Parse(typeof(Api.PositionTypeEnum), Enum.GetName(typeof(Api.PositionTypeEnum), ((Tek.Detail)this.Obj).PositionType));
            }
            set
            {
                if (this.Obj != null)
                    ((Tek.Detail)this.Obj).PositionType = (global::Tekla.Structures.PositionTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.PositionTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.PositionTypeEnum), value));
            }
        }

        /// <summary>
        /// Read-only: the status comes from Tekla, and STATUS_UNKNOWN is returned when nothing is
        /// wrapped.
        /// </summary>
        public virtual Api.ConnectionStatusEnum Status
        {
            get
            {
                return this.Obj == null ? Api.ConnectionStatusEnum.STATUS_UNKNOWN : (Api.ConnectionStatusEnum)Enum.Parse(typeof(Api.ConnectionStatusEnum), Enum.GetName(typeof(Api.ConnectionStatusEnum), ((Tek.Detail)this.Obj).Status));
            }
        }

        public virtual QuavoRio.Api.Geometry3d.IVector UpVector
        {
            get
            {
                // Each read builds a new TVector wrapper; null when nothing is wrapped.
                return this.Obj == null ? null : (QuavoRio.Api.Geometry3d.IVector)new Geometry3d.TVector(((Tek.Detail)this.Obj).UpVector);
            }
            set
            {
                // A null value throws when a detail is wrapped, because value.Obj is read.
                if (this.Obj != null)
                    ((Tek.Detail)this.Obj).UpVector = (global::Tekla.Structures.Geometry3d.Vector)value.Obj;
            }
        }

        public TDetail()
        {
            // A fresh detail with no primary object or reference point yet.
            this.obj = new Tek.Detail();
        }

        public TDetail(object obj)
            : base(obj)
        {
        }

        public override bool Delete()
        {
            return ((Tek.Detail)this.Obj).Delete();
        }

        public virtual Api.Model.IModelObject GetPrimaryObject()
        {
            // The result is always wrapped as a plain TModelObject, not a type-specific wrapper,
            // so only the base model-object interface is available on it.
            return new TModelObject(((Tek.Detail)this.Obj).GetPrimaryObject());
        }

        public virtual QuavoRio.Api.Geometry3d.IPoint GetReferencePoint()
        {
            // A new TPoint wraps the point Tekla returns.
            return new Geometry3d.TPoint(((Tek.Detail)this.Obj).GetReferencePoint());
        }

        public override bool Insert()
        {
            return ((Tek.Detail)this.Obj).Insert();
        }

        public override bool Modify()
        {
            return ((Tek.Detail)this.Obj).Modify();
        }

        public override bool Select()
        {
            return ((Tek.Detail)this.Obj).Select();
        }

        public virtual bool SetPrimaryObject(QuavoRio.Api.Model.IModelObject M)
        {
            // M must be non-null and wrap a Tekla ModelObject; the Tekla success flag is returned
            // unchanged.
            return ((Tek.Detail)this.Obj).SetPrimaryObject((Tek.ModelObject)M.Obj);
        }

        public virtual bool SetReferencePoint(QuavoRio.Api.Geometry3d.IPoint ReferencePoint)
        {
            // The argument is unwrapped with no null check.
            return ((Tek.Detail)this.Obj).SetReferencePoint((global::Tekla.Structures.Geometry3d.Point)ReferencePoint.Obj);
        }
    }
}
