/*
 * Wraps a Tekla Connection and forwards its settings and model calls through obj. Enum properties
 * cross between QuavoRio's and Tekla's enums by number: the number is looked up as a name in the
 * target enum, and that name is parsed. With a null obj, getters give fixed defaults and setters
 * do nothing, while the methods throw. Primary and secondary objects go in as wrappers and are
 * unwrapped, but GetSecondaryObjects hands back Tekla's own list.
 */
using System;
using QuavoRio.Api;
using QuavoRio.Api.Geometry3d;
using QuavoRio.Api.Model;
using QuavoRio.V2026.Geometry3d;
using TS = global::Tekla;
using TVector = QuavoRio.V2026.Geometry3d.TVector;

namespace QuavoRio.V2026.Model
{
    /// <summary>
    /// Class to access Tekla properties related to Connection.
    /// </summary>
    [Serializable]
    public class TConnection : TBaseComponent, IConnection
    {
        public TConnection()
        {
            obj = new global::Tekla.Structures.Model.Connection();
        }

        public TConnection(Object obj) : base(obj) { }

        public virtual Api.AutoDirectionTypeEnum AutoDirectionType
        {
            get
            {
                // AUTODIR_BASIC is returned only when obj is null; a Tekla number with no API
                // member gives a null name, and Enum.Parse throws.
                if (obj == null) return Api.AutoDirectionTypeEnum.AUTODIR_BASIC;
                return (Api.AutoDirectionTypeEnum)Enum.Parse(
                typeof(Api.AutoDirectionTypeEnum),
                Enum.GetName(typeof(Api.AutoDirectionTypeEnum),
                ((global::Tekla.Structures.Model.Connection)obj).AutoDirectionType));
            }
            set
            {
                // The setter runs the same route toward TS.Structures.AutoDirectionTypeEnum: for
                // example, an API value with number n becomes the Tekla member numbered n.
                if (obj != null) ((global::Tekla.Structures.Model.Connection)obj).AutoDirectionType =
                    (TS.Structures.AutoDirectionTypeEnum)Enum.Parse(
                        typeof(TS.Structures.AutoDirectionTypeEnum),
                        Enum.GetName(typeof(TS.Structures.AutoDirectionTypeEnum),
                    value));
            }
        }

        public virtual int Class
        {
            get { if (obj == null) return 0; return ((global::Tekla.Structures.Model.Connection)obj).Class; }
            set { if (obj != null) ((global::Tekla.Structures.Model.Connection)obj).Class = value; }
        }

        public virtual string Code
        {
            // Returns an empty string, not null, when obj is null; a null Code from Tekla is
            // passed on as is.
            get { if (obj == null) return string.Empty; return ((global::Tekla.Structures.Model.Connection)obj).Code; }
            set { if (obj != null) ((global::Tekla.Structures.Model.Connection)obj).Code = value; }
        }

        public override bool Delete()
        {
            return ((global::Tekla.Structures.Model.Connection)obj).Delete();
        }

        /// <summary>
        /// Wraps the primary object as a plain TModelObject, not as a typed wrapper such as TBeam.
        /// </summary>
        public virtual IModelObject GetPrimaryObject()
        {
            return new TModelObject(((global::Tekla.Structures.Model.Connection)obj).GetPrimaryObject());
        }

        /// <summary>
        /// Returns Tekla's list unchanged, so its items are Tekla ModelObjects, not the
        /// TModelObject wrappers that SetSecondaryObjects takes.
        /// </summary>
        public virtual System.Collections.ArrayList GetSecondaryObjects()
        {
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

        public virtual Api.PositionTypeEnum PositionType
        {
            get
            {
                // MIDDLE_PLANE is the null-obj default; otherwise the same by-number mapping as
                // AutoDirectionType applies.
                if (obj == null) return Api.PositionTypeEnum.MIDDLE_PLANE;
                return (Api.PositionTypeEnum)Enum.Parse(
                typeof(Api.PositionTypeEnum),
                Enum.GetName(typeof(Api.PositionTypeEnum),
                ((global::Tekla.Structures.Model.Connection)obj).PositionType));
            }
            set
            {
                if (obj != null) ((global::Tekla.Structures.Model.Connection)obj).PositionType =
     (TS.Structures.PositionTypeEnum)Enum.Parse(
         typeof(TS.Structures.PositionTypeEnum),
         Enum.GetName(typeof(TS.Structures.PositionTypeEnum),
     value));
            }
        }

        public override bool Select()
        {
            return ((global::Tekla.Structures.Model.Connection)obj).Select();
        }

        /// <summary>
        /// M.Obj is cast to a Tekla ModelObject, so a null M throws NullReferenceException.
        /// </summary>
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
            // Each entry must be a TModelObject or a subclass of it, since the foreach casts it;
            // the Tekla objects are gathered into a new list in the same order.
            System.Collections.ArrayList L = new System.Collections.ArrayList();
            {
                foreach (TModelObject M in Secondaries) L.Add((global::Tekla.Structures.Model.ModelObject)M.Obj);
            }
            return ((global::Tekla.Structures.Model.Connection)obj).SetSecondaryObjects(L);
        }

        public virtual Api.ConnectionStatusEnum Status
        {
            get
            {
                // Status is read-only and reports what Tekla holds, with STATUS_UNKNOWN when obj
                // is null.
                if (obj == null) return Api.ConnectionStatusEnum.STATUS_UNKNOWN;
                return (Api.ConnectionStatusEnum)Enum.Parse(
                typeof(Api.ConnectionStatusEnum),
                Enum.GetName(typeof(Api.ConnectionStatusEnum),
                ((global::Tekla.Structures.Model.Connection)obj).Status));
            }
        }

        public virtual IVector UpVector
        {
            get
            {
                // Returns null without obj; otherwise each read builds a new TVector around
                // Tekla's vector. The setter unwraps value.Obj, so a null value throws.
                if (obj == null) return null;
                return new TVector(((global::Tekla.Structures.Model.Connection)obj).UpVector);
            }
            set
            {
                if (obj != null) ((global::Tekla.Structures.Model.Connection)obj).UpVector = (global::Tekla.Structures.Geometry3d.Vector)value.Obj;
            }
        }
    }
}
