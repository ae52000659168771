/*
 * Wraps a Tekla Structures Detail so callers can work with it through IDetail without touching
 * Tekla types. Each property reads or writes the wrapped object in the inherited obj field. When
 * obj is null, a read returns a fixed default and a write is ignored. Enums cross between the two
 * libraries by member name, and points, vectors and model objects are wrapped on the way out and
 * unwrapped through their Obj on the way in. Insert, Modify, Select and Delete call the same
 * method on the wrapped Detail and return its result.
 */
using QuavoRio.Api;
using QuavoRio.Api.Geometry3d;
using QuavoRio.Api.Model;
using System;

namespace QuavoRio.V2019.Model
{
    [Serializable]
    public class TDetail : TBaseComponent, IDetail
    {
        virtual public AutoDirectionTypeEnum AutoDirectionType
        {
            get
            {
                if (obj == null)
                    return AutoDirectionTypeEnum.AUTODIR_BASIC;
                // Converts by member name, not by number: GetName reads the name of the Tekla
                // value and Parse finds the wrapper member with that name, so Tekla's
                // AUTODIR_BASIC becomes the wrapper's AUTODIR_BASIC whatever numbers the two enums
                // use. A name the wrapper enum lacks makes Parse throw ArgumentException, and an
                // unnamed numeric value makes GetName return null, so Parse throws
                // ArgumentNullException.
                return (AutoDirectionTypeEnum)Enum.Parse(typeof(AutoDirectionTypeEnum), Enum.GetName(typeof(AutoDirectionTypeEnum), ((global::Tekla.Structures.Model.Detail)obj).AutoDirectionType));
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.Detail)obj).AutoDirectionType = (global::Tekla.Structures.AutoDirectionTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.AutoDirectionTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.AutoDirectionTypeEnum), value));
            }
        }

        virtual public int Class
        {
            get
            {
                if (obj == null)
                    return 0;
                return ((global::Tekla.Structures.Model.Detail)obj).Class;
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.Detail)obj).Class = value;
            }
        }

        virtual public string Code
        {
            get
            {
                if (obj == null)
                    return string.Empty;
                return ((global::Tekla.Structures.Model.Detail)obj).Code;
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.Detail)obj).Code = value;
            }
        }

        virtual public PositionTypeEnum PositionType
        {
            get
            {
                if (obj == null)
                    return PositionTypeEnum.MIDDLE_PLANE;
                return (PositionTypeEnum)Enum.Parse(typeof(PositionTypeEnum), Enum.GetName(typeof(PositionTypeEnum), ((global::Tekla.Structures.Model.Detail)obj).PositionType));
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.Detail)obj).PositionType = (global::Tekla.Structures.PositionTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.PositionTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.PositionTypeEnum), value));
            }
        }

        virtual public ConnectionStatusEnum Status
        {
            get
            {
                // Read-only, so the status comes only from the wrapped Detail, or is
                // STATUS_UNKNOWN when there is none.
                if (obj == null)
                    return ConnectionStatusEnum.STATUS_UNKNOWN;
                return (ConnectionStatusEnum)Enum.Parse(typeof(ConnectionStatusEnum), Enum.GetName(typeof(ConnectionStatusEnum), ((global::Tekla.Structures.Model.Detail)obj).Status));
            }
        }

        virtual public IVector UpVector
        {
            get
            {
                if (obj == null)
                    return null;
                return new QuavoRio.V2019.Geometry3d.TVector(((global::Tekla.Structures.Model.Detail)obj).UpVector);
            }
            set
            {
                // value.Obj is read without a check, so assigning null throws
                // NullReferenceException while obj is set. A wrapper whose Obj is not a Tekla
                // Vector throws InvalidCastException.
                if (obj != null)
                    ((global::Tekla.Structures.Model.Detail)obj).UpVector = (global::Tekla.Structures.Geometry3d.Vector)value.Obj;
            }
        }

        public TDetail() :
          base()
        {
            this.obj = new global::Tekla.Structures.Model.Detail();
        }

        /// <summary>
        /// Takes an existing object as given and makes no type check of its own. The members below
        /// cast obj to Detail and throw InvalidCastException if it is another type.
        /// </summary>
        public TDetail(object obj) :
          base(obj)
        { }

        /// <summary>
        /// Unlike the properties, the model operations do not test obj for null, so with a null obj
        /// they throw NullReferenceException.
        /// </summary>
        public override bool Delete()
        {
            return ((global::Tekla.Structures.Model.Detail)obj).Delete();
        }

        virtual public IModelObject GetPrimaryObject()
        {
            // The primary object comes back as a plain TModelObject, not as a wrapper of its
            // concrete type.
            return new TModelObject(((global::Tekla.Structures.Model.Detail)obj).GetPrimaryObject());
        }

        virtual public IPoint GetReferencePoint()
        {
            return new QuavoRio.V2019.Geometry3d.TPoint(((global::Tekla.Structures.Model.Detail)obj).GetReferencePoint());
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

        virtual public bool SetPrimaryObject(IModelObject M)
        {
            // Both setters unwrap their argument's Obj and cast it to the Tekla type, so a null
            // argument throws NullReferenceException.
            return ((global::Tekla.Structures.Model.Detail)obj).SetPrimaryObject((global::Tekla.Structures.Model.ModelObject)M.Obj);
        }

        virtual public bool SetReferencePoint(IPoint ReferencePoint)
        {
            return ((global::Tekla.Structures.Model.Detail)obj).SetReferencePoint((global::Tekla.Structures.Geometry3d.Point)ReferencePoint.Obj);
        }
    }
}
