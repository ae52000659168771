/*
 * Wraps a Tekla Connection behind the API IConnection interface. The properties read and write the
 * wrapped object. When nothing is wrapped, they return AUTODIR_BASIC, 0, an empty string,
 * MIDDLE_PLANE, STATUS_UNKNOWN or null, and writes are ignored. Primary and secondary objects
 * arrive as API wrappers and are unwrapped to Tekla ModelObjects before the Tekla setters run.
 * Insert, Modify, Select and Delete forward to the wrapped connection and return its result.
 */
using System;
using System.Linq;

namespace QuavoRio.V2020.Model
{
    [Serializable]
    public class TConnection : TBaseComponent, Api.Model.IConnection
    {
        /// <summary>
        /// Each enum property converts its value by asking Enum.GetName for a member name on the
        /// target enum type and then parsing that name with Enum.Parse. If GetName finds no member,
        /// it returns null and Enum.Parse throws.
        /// </summary>
        public virtual Api.AutoDirectionTypeEnum AutoDirectionType { get => obj != null ? (Api.AutoDirectionTypeEnum)Enum.Parse(typeof(Api.AutoDirectionTypeEnum), Enum.GetName(typeof(Api.AutoDirectionTypeEnum), ((global::Tekla.Structures.Model.Connection)obj).AutoDirectionType)) : Api.AutoDirectionTypeEnum.AUTODIR_BASIC; set { if (obj != null) ((global::Tekla.Structures.Model.Connection)obj).AutoDirectionType = (global::Tekla.Structures.AutoDirectionTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.AutoDirectionTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.AutoDirectionTypeEnum), value)); } }
        public virtual int Class { get => obj != null ? ((global::Tekla.Structures.Model.Connection)obj).Class : 0; set { if (obj != null) ((global::Tekla.Structures.Model.Connection)obj).Class = value; } }
        public virtual string Code { get => obj != null ? ((global::Tekla.Structures.Model.Connection)obj).Code : string.Empty; set { if (obj != null) ((global::Tekla.Structures.Model.Connection)obj).Code = value; } }
        public virtual Api.PositionTypeEnum PositionType { get => obj != null ? (Api.PositionTypeEnum)Enum.Parse(typeof(Api.PositionTypeEnum), Enum.GetName(typeof(Api.PositionTypeEnum), ((global::Tekla.Structures.Model.Connection)obj).PositionType)) : Api.PositionTypeEnum.MIDDLE_PLANE; set { if (obj != null) ((global::Tekla.Structures.Model.Connection)obj).PositionType = (global::Tekla.Structures.PositionTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.PositionTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.PositionTypeEnum), value)); } }
        /// <summary>
        /// Status can only be read, and with no wrapped object it reports STATUS_UNKNOWN instead of
        /// querying Tekla.
        /// </summary>
        public virtual Api.ConnectionStatusEnum Status => obj != null ? (Api.ConnectionStatusEnum)Enum.Parse(typeof(Api.ConnectionStatusEnum), Enum.GetName(typeof(Api.ConnectionStatusEnum), ((global::Tekla.Structures.Model.Connection)obj).Status)) : Api.ConnectionStatusEnum.STATUS_UNKNOWN;
        /// <summary>
        /// The getter builds a new TVector around the Tekla vector on every read. The setter casts
        /// value.Obj to a Tekla Vector, so value must wrap one.
        /// </summary>
        public virtual Api.Geometry3d.IVector UpVector { get => obj != null ? new Geometry3d.TVector(((global::Tekla.Structures.Model.Connection)obj).UpVector) : default; set { if (obj != null) ((global::Tekla.Structures.Model.Connection)obj).UpVector = (global::Tekla.Structures.Geometry3d.Vector)value.Obj; } }

        public TConnection()
        {
            obj = new global::Tekla.Structures.Model.Connection();
        }

        public TConnection(object obj): base(obj)
        { }

        public override bool Delete()
        {
            return ((global::Tekla.Structures.Model.Connection)obj).Delete();
        }

        public virtual Api.Model.IModelObject GetPrimaryObject()
        {
            // The result is always wrapped as a plain TModelObject, whatever kind of Tekla object
            // the primary is.
            return new TModelObject(((global::Tekla.Structures.Model.Connection)obj).GetPrimaryObject());
        }

        public virtual System.Collections.ArrayList GetSecondaryObjects()
        {
            // The list comes back exactly as Tekla returns it, so its items are Tekla objects, not
            // TModelObject wrappers. For that reason it cannot be handed to SetSecondaryObjects
            // unchanged, because that method casts each item to TModelObject.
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

        public virtual bool SetPrimaryObject(Api.Model.IModelObject M)
        {
            return ((global::Tekla.Structures.Model.Connection)obj).SetPrimaryObject((global::Tekla.Structures.Model.ModelObject)M.Obj);
        }

        public virtual bool SetSecondaryObject(Api.Model.IModelObject M)
        {
            return ((global::Tekla.Structures.Model.Connection)obj).SetSecondaryObject((global::Tekla.Structures.Model.ModelObject)M.Obj);
        }

        public virtual bool SetSecondaryObjects(System.Collections.ArrayList Secondaries)
        {
            System.Collections.ArrayList Secondaries_;
            Secondaries_ = new System.Collections.ArrayList();
            // A new list of unwrapped Tekla ModelObjects is built. Each element of Secondaries
            // must be a TModelObject or the cast throws, and an empty list reaches Tekla as an
            // empty list.
            foreach (TModelObject M in Secondaries)
                Secondaries_.Add((global::Tekla.Structures.Model.ModelObject)M.Obj);

            return ((global::Tekla.Structures.Model.Connection)obj).SetSecondaryObjects(Secondaries_);
        }
    }

}
