/*
 * Presents a Tekla detail component through Api.Model.IDetail, keeping the Tekla object in the
 * inherited obj field. Enum properties convert between the wrapper enums and the Tekla enums by
 * value name in each direction. Vectors, points and the primary object are wrapped in new wrapper
 * instances on each call. Property accessors guard against a null obj, but the methods do not, and
 * Delete, Insert, Modify and Select return the Tekla result unchanged.
 */
using System;
using System.Linq;

namespace QuavoRio.V2025.Model
{
    [Serializable]
    public class TDetail : TBaseComponent, Api.Model.IDetail
    {
        public virtual Api.AutoDirectionTypeEnum AutoDirectionType
        {   
            get
            {
                // Without an object this reports AUTODIR_BASIC. Otherwise the Tekla value's name
                // in the wrapper enum is parsed, and Enum.Parse throws ArgumentNullException if
                // the wrapper enum has no name for that value.
                if (obj == null) return Api.AutoDirectionTypeEnum.AUTODIR_BASIC; else return (Api.AutoDirectionTypeEnum)Enum.Parse(typeof(Api.AutoDirectionTypeEnum), Enum.GetName(typeof(Api.AutoDirectionTypeEnum), ((global::Tekla.Structures.Model.Detail)obj).AutoDirectionType));
            }
            set
            {
                // This is the reverse mapping: the wrapper value is named through the Tekla
                // AutoDirectionTypeEnum and parsed into it. That enum must have a name for the
                // value, or the assignment throws.
                if (obj != null) ((global::Tekla.Structures.Model.Detail)obj).AutoDirectionType = (global::Tekla.Structures.AutoDirectionTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.AutoDirectionTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.AutoDirectionTypeEnum), value));
            }
        }

        public virtual int Class
        {   
            get
            {
                if (obj == null) return 0; else return ((global::Tekla.Structures.Model.Detail)obj).Class;
            }
            set
            {
                if (obj != null) ((global::Tekla.Structures.Model.Detail)obj).Class = value;
            }
        }

        public virtual string Code
        {   
            get
            {
                if (obj == null) return string.Empty; else return ((global::Tekla.Structures.Model.Detail)obj).Code;
            }
            set
            {
                if (obj != null) ((global::Tekla.Structures.Model.Detail)obj).Code = value;
            }
        }

        public virtual Api.PositionTypeEnum PositionType
        {   
            get
            {
                // Defaults to MIDDLE_PLANE without an object. The conversion follows the same
                // name-lookup rule as AutoDirectionType, in both the getter and the setter.
                if (obj == null) return Api.PositionTypeEnum.MIDDLE_PLANE; else return (Api.PositionTypeEnum)Enum.Parse(typeof(Api.PositionTypeEnum), Enum.GetName(typeof(Api.PositionTypeEnum), ((global::Tekla.Structures.Model.Detail)obj).PositionType));
            }
            set
            {
                if (obj != null) ((global::Tekla.Structures.Model.Detail)obj).PositionType = (global::Tekla.Structures.PositionTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.PositionTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.PositionTypeEnum), value));
            }
        }

        public virtual Api.ConnectionStatusEnum Status
        {   
            get
            {
                // Read-only. The status comes from the Tekla detail, and STATUS_UNKNOWN is
                // returned when obj is null.
                if (obj == null) return Api.ConnectionStatusEnum.STATUS_UNKNOWN; else return (Api.ConnectionStatusEnum)Enum.Parse(typeof(Api.ConnectionStatusEnum), Enum.GetName(typeof(Api.ConnectionStatusEnum), ((global::Tekla.Structures.Model.Detail)obj).Status));
            }
        }

        public virtual Api.Geometry3d.IVector UpVector
        {   
            get
            {
                // Each read wraps the Tekla up vector in a new TVector.
                if (obj == null) return null; else return new QuavoRio.V2025.Geometry3d.TVector(((global::Tekla.Structures.Model.Detail)obj).UpVector);
            }
            set
            {
                if (obj != null) ((global::Tekla.Structures.Model.Detail)obj).UpVector = (global::Tekla.Structures.Geometry3d.Vector)value.Obj;
            }
        }

        public TDetail() : base()
        {
            obj = new global::Tekla.Structures.Model.Detail();
        }
        
        public TDetail(object obj) : base(obj) {}

        
        public override bool Delete()
        {
            return ((global::Tekla.Structures.Model.Detail)obj).Delete();
        }        

        public virtual Api.Model.IModelObject GetPrimaryObject()
        {
            // The result is always the base TModelObject wrapper, whatever concrete Tekla type the
            // primary object has. A null obj throws here.
            return new TModelObject(((global::Tekla.Structures.Model.Detail)obj).GetPrimaryObject());
        }        

        public virtual Api.Geometry3d.IPoint GetReferencePoint()
        {
            return new QuavoRio.V2025.Geometry3d.TPoint(((global::Tekla.Structures.Model.Detail)obj).GetReferencePoint());
        }        

        public override bool Insert()
        {
            return ((global::Tekla.Structures.Model.Detail)obj).Insert();
        }        

        public override bool Modify()
        {
            return ((global::Tekla.Structures.Model.Detail)obj).Modify();
        }        

        public override bool Select()
        {
            return ((global::Tekla.Structures.Model.Detail)obj).Select();
        }        

        public virtual bool SetPrimaryObject( Api.Model.IModelObject M)
        {
            // M must be non-null, and its Obj is cast to a Tekla ModelObject. The Tekla return
            // value is passed back unchanged.
            return ((global::Tekla.Structures.Model.Detail)obj).SetPrimaryObject((global::Tekla.Structures.Model.ModelObject)M.Obj);
        }        

        public virtual bool SetReferencePoint( Api.Geometry3d.IPoint ReferencePoint)
        {
            // ReferencePoint must be non-null and must wrap a Tekla Point.
            return ((global::Tekla.Structures.Model.Detail)obj).SetReferencePoint((global::Tekla.Structures.Geometry3d.Point)ReferencePoint.Obj);
        }        
    }
}
