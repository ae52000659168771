/*
 * Adapts the model library's Detail to the IDetail interface by holding it in the inherited obj
 * field and forwarding each property and method to it. Property getters return a fixed default
 * when obj is null, and the setters then do nothing. The methods cast obj directly, so they need a
 * wrapped Detail to be present. Enum values cross between the wrapper's enum types and the
 * library's through Enum.GetName and Enum.Parse. Geometry and model objects cross as wrapper types
 * built on read and are unwrapped through their Obj property on write.
 */
using System;
using System.Windows.Forms;

using System.Linq;
using System.Linq.Expressions;
using System.Data;





using QuavoRio.Api;
using QuavoRio.Api.Model;
using QuavoRio.Api.Geometry3d;

using Exception = System.Exception;








namespace QuavoRio.V2019i.Model
{
    [System.Serializable]
    public class TDetail : TBaseComponent, IDetail
    {
        public virtual AutoDirectionTypeEnum AutoDirectionType
        {
            // With no wrapped Detail this reads AUTODIR_BASIC; otherwise the library value is
            // named against the wrapper enum type, and that name is parsed back in the same type.
            get => obj == null ? AutoDirectionTypeEnum.AUTODIR_BASIC : (AutoDirectionTypeEnum)Enum.Parse(typeof(AutoDirectionTypeEnum), Enum.GetName(typeof(AutoDirectionTypeEnum), ((global::Tekla.Structures.Model.Detail)this.obj).AutoDirectionType));
            set { if (obj is not null) { ((global::Tekla.Structures.Model.Detail)this.obj).AutoDirectionType = (global::Tekla.Structures.AutoDirectionTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.AutoDirectionTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.AutoDirectionTypeEnum), value)); } }
        }
        public virtual int Class
        {
            get => obj == null ? 0 : ((global::Tekla.Structures.Model.Detail)this.obj).Class;
            set { if (obj is not null) { ((global::Tekla.Structures.Model.Detail)this.obj).Class = value; } }
        }
        public virtual string Code
        {
            get => obj == null ? string.Empty : ((global::Tekla.Structures.Model.Detail)this.obj).Code;
            set { if (obj is not null) { ((global::Tekla.Structures.Model.Detail)this.obj).Code = value; } }
        }
        public virtual PositionTypeEnum PositionType
        {
            get => obj == null ? PositionTypeEnum.MIDDLE_PLANE : (PositionTypeEnum)Enum.Parse(typeof(PositionTypeEnum), Enum.GetName(typeof(PositionTypeEnum), ((global::Tekla.Structures.Model.Detail)this.obj).PositionType));
            set { if (obj is not null) { ((global::Tekla.Structures.Model.Detail)this.obj).PositionType = (global::Tekla.Structures.PositionTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.PositionTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.PositionTypeEnum), value)); } }
        }
        /// <summary>
        /// Read-only: there is no setter, and a missing Detail reports STATUS_UNKNOWN.
        /// </summary>
        public virtual ConnectionStatusEnum Status =>
            obj == null ? ConnectionStatusEnum.STATUS_UNKNOWN : (ConnectionStatusEnum)Enum.Parse(typeof(ConnectionStatusEnum), Enum.GetName(typeof(ConnectionStatusEnum), ((global::Tekla.Structures.Model.Detail)this.obj).Status));

        public virtual IVector UpVector
        {
            // Each read builds a new TVector around the library vector, so two reads never return
            // the same instance.
            get => obj == null ? null : new global::QuavoRio.V2019i.Geometry3d.TVector(((global::Tekla.Structures.Model.Detail)this.obj).UpVector);
            // Writing null throws, since value.Obj is read with no check; the guard covers only
            // obj.
            set { if (obj is not null) { ((global::Tekla.Structures.Model.Detail)this.obj).UpVector = (global::Tekla.Structures.Geometry3d.Vector)value.Obj; } }
        }

        /// <summary>
        /// Creates a fresh library Detail so that the getters return its values instead of the null
        /// defaults.
        /// </summary>
        public TDetail() : base() => obj = new global::Tekla.Structures.Model.Detail();
        public TDetail(object obj) : base(obj) { }
        /// <summary>
        /// Casting through Detail means obj must really be a Detail or an InvalidCastException is
        /// thrown; with obj null the call throws instead of returning false.
        /// </summary>
        public override bool Delete() => ((global::Tekla.Structures.Model.ModelObject)(global::Tekla.Structures.Model.Detail)this.obj).Delete();
        /// <summary>
        /// The primary object comes back in the general TModelObject wrapper, not a type-specific
        /// one.
        /// </summary>
        public virtual IModelObject GetPrimaryObject() => new TModelObject(((global::Tekla.Structures.Model.Detail)this.obj).GetPrimaryObject());
        public virtual IPoint GetReferencePoint() => new global::QuavoRio.V2019i.Geometry3d.TPoint(((global::Tekla.Structures.Model.Detail)this.obj).GetReferencePoint());
        public override bool Insert() => ((global::Tekla.Structures.Model.ModelObject)(global::Tekla.Structures.Model.Detail)this.obj).Insert();
        public override bool Modify() => ((global::Tekla.Structures.Model.ModelObject)(global::Tekla.Structures.Model.Detail)this.obj).Modify();
        public override bool Select() => ((global::Tekla.Structures.Model.ModelObject)(global::Tekla.Structures.Model.Detail)this.obj).Select();
        public virtual bool SetPrimaryObject(IModelObject M) => ((global::Tekla.Structures.Model.Detail)this.obj).SetPrimaryObject((global::Tekla.Structures.Model.ModelObject)M.Obj);
        public virtual bool SetReferencePoint(IPoint ReferencePoint) => ((global::Tekla.Structures.Model.Detail)this.obj).SetReferencePoint((global::Tekla.Structures.Geometry3d.Point)ReferencePoint.Obj);
    }
}
