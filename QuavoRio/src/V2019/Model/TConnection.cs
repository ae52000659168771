/*
 * Wraps a Tekla Structures Connection held in obj, deriving from this version's TBaseComponent and
 * implementing IConnection. Properties read and write through to the Tekla object and return fixed
 * defaults while obj is null. Enum properties convert between the Api and Tekla enum types through
 * Enum.GetName and Enum.Parse. Primary and secondary objects come in as wrappers whose Obj is
 * unwrapped, and Insert, Modify, Select and Delete forward straight to the Tekla connection.
 */
using System;
using QuavoRio.Api;
using QuavoRio.Api.Geometry3d;
using QuavoRio.Api.Model;
using Tekla.Structures;
using Tekla.Structures.Model;

namespace QuavoRio.V2019.Model
{
    [System.SerializableAttribute()]
    public class TConnection : QuavoRio.V2019.Model.TBaseComponent, QuavoRio.Api.Model.IConnection
    {
        public virtual QuavoRio.Api.AutoDirectionTypeEnum AutoDirectionType
        {
            get
            {
                if (obj == null)
                    return QuavoRio.Api.AutoDirectionTypeEnum.AUTODIR_BASIC;
                // The Tekla value is named within the Api enum and parsed back into it. A Tekla
                // value with no Api member gives a null name, and Enum.Parse then throws.
                return (QuavoRio.Api.AutoDirectionTypeEnum)System.Enum.Parse(typeof(QuavoRio.Api.AutoDirectionTypeEnum), Enum.GetName(typeof(QuavoRio.Api.AutoDirectionTypeEnum), ((global::Tekla.Structures.Model.Connection)obj).AutoDirectionType));
            }
            set
            {
                // The setter converts the other way, into Tekla.Structures.AutoDirectionTypeEnum,
                // and throws in the same way when no Tekla member matches.
                if (obj != null)
                    ((global::Tekla.Structures.Model.Connection)obj).AutoDirectionType = (global::Tekla.Structures.AutoDirectionTypeEnum)System.Enum.Parse(typeof(global::Tekla.Structures.AutoDirectionTypeEnum), System.Enum.GetName(typeof(global::Tekla.Structures.AutoDirectionTypeEnum), value));
            }
        }
        public virtual int Class
        {
            get
            {
                if (obj == null)
                    return 0;
                return ((global::Tekla.Structures.Model.Connection)obj).Class;
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.Connection)obj).Class = value;
            }
        }
        public virtual string Code
        {
            get
            {
                // Code reads as an empty string, not null, when obj is null.
                if (obj == null)
                    return string.Empty;
                return ((global::Tekla.Structures.Model.Connection)obj).Code;
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.Connection)obj).Code = value;
            }
        }
        public virtual QuavoRio.Api.PositionTypeEnum PositionType
        {
            get
            {
                // MIDDLE_PLANE is the position type reported by a wrapper with no backing object.
                if (obj == null)
                    return QuavoRio.Api.PositionTypeEnum.MIDDLE_PLANE;
                return (QuavoRio.Api.PositionTypeEnum)System.Enum.Parse(typeof(QuavoRio.Api.PositionTypeEnum), Enum.GetName(typeof(QuavoRio.Api.PositionTypeEnum), ((global::Tekla.Structures.Model.Connection)obj).PositionType));
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.Connection)obj).PositionType = (global::Tekla.Structures.PositionTypeEnum)System.Enum.Parse(typeof(global::Tekla.Structures.PositionTypeEnum), System.Enum.GetName(typeof(global::Tekla.Structures.PositionTypeEnum), value));
            }
        }
        public virtual QuavoRio.Api.ConnectionStatusEnum Status
        {
            get
            {
                // Read-only: the status comes from the Tekla connection, or STATUS_UNKNOWN when
                // there is none.
                if (obj == null)
                    return QuavoRio.Api.ConnectionStatusEnum.STATUS_UNKNOWN;
                return (QuavoRio.Api.ConnectionStatusEnum)System.Enum.Parse(typeof(QuavoRio.Api.ConnectionStatusEnum), Enum.GetName(typeof(QuavoRio.Api.ConnectionStatusEnum), ((global::Tekla.Structures.Model.Connection)obj).Status));
            }
        }

        public virtual IVector UpVector
        {
            get
            {
                if (obj == null)
                    return null;
                // Each read wraps the Tekla UpVector in a new TVector.
                return new QuavoRio.V2019.Geometry3d.TVector(((global::Tekla.Structures.Model.Connection)obj).UpVector);
            }
            set
            {
                // When obj is set, value must be non-null and have a Tekla Vector as its Obj;
                // otherwise the access or the cast throws.
                if (obj != null)
                    ((global::Tekla.Structures.Model.Connection)obj).UpVector = (global::Tekla.Structures.Geometry3d.Vector)(value.Obj);
            }
        }

        public TConnection()
        {
            this.obj = new global::Tekla.Structures.Model.Connection();
        }
        public TConnection(object obj) : base(obj)
        {
        }
        /// <summary>
        /// The forwarding methods below have no null check, so they need a backing Connection.
        /// </summary>
        public override bool Delete()
        {
            return ((global::Tekla.Structures.Model.Connection)obj).Delete();
        }
        public virtual IModelObject GetPrimaryObject()
        {
            // Each call returns a new TModelObject wrapper around whatever Tekla gives as the
            // primary object.
            return new TModelObject(((global::Tekla.Structures.Model.Connection)obj).GetPrimaryObject());
        }
        public virtual System.Collections.ArrayList GetSecondaryObjects()
        {
            // The Tekla list is returned as it is, with its items unwrapped. SetSecondaryObjects
            // expects TModelObject items, so wrap them before passing this list back.
            return ((global::Tekla.Structures.Model.Connection)obj).GetSecondaryObjects();
        }
        public override bool Insert()
        {
            return ((global::Tekla.Structures.Model.Connection)obj).Insert();
        }
        public override bool Modify()
        {
            return ((global::Tekla.Structures.Model.Connection)obj).Modify();
        }
        public override bool Select()
        {
            return ((global::Tekla.Structures.Model.Connection)obj).Select();
        }
        public virtual bool SetPrimaryObject(IModelObject M)
        {
            return ((global::Tekla.Structures.Model.Connection)obj).SetPrimaryObject((global::Tekla.Structures.Model.ModelObject)M.Obj);
        }
        public virtual bool SetSecondaryObject(IModelObject M)
        {
            return ((global::Tekla.Structures.Model.Connection)obj).SetSecondaryObject((global::Tekla.Structures.Model.ModelObject)M.Obj);
        }
        public virtual bool SetSecondaryObjects(System.Collections.ArrayList Secondaries)
        {
            // Each element of Secondaries must be a TModelObject, or the foreach cast throws
            // InvalidCastException. The Tekla objects are gathered into a new list for the Tekla
            // call.
            System.Collections.ArrayList L = new System.Collections.ArrayList();

            foreach (TModelObject M in Secondaries)
            {
                L.Add((global::Tekla.Structures.Model.ModelObject)M.Obj);
            }

            return ((global::Tekla.Structures.Model.Connection)obj).SetSecondaryObjects(L);
        }
    }
}
