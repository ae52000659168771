using System;
using System.Linq;

namespace QuavoRio.V2021.Model
{
    /// <summary>
    /// Wraps a Tekla Detail behind the version-neutral IDetail interface; getters return fixed
    /// defaults and setters do nothing while the wrapped object is null.
    /// </summary>
    [System.Serializable]
    public class TDetail : TBaseComponent, Api.Model.IDetail, Api.ITekla
    {
        #region Constructor
        /// <summary>
        /// constructor s.
        /// </summary>
        ///
        /// <remarks>
        /// <seealso cref="M:QuavoRio.V2021.Model.TBaseComponent.#ctor()"/>
        /// </remarks>

        public TDetail()
            : base()
        {
            // The parameterless constructor always creates a fresh Detail, so a new wrapper is
            // never empty until obj is replaced.
            this.obj = new global::Tekla.Structures.Model.Detail();
        }

        /// <summary>
        /// constructor s for an object.
        /// </summary>
        ///
        /// <remarks>
        /// <seealso cref="M:QuavoRio.V2021.Model.TBaseComponent.#ctor(object)"/>
        /// </remarks>
        ///
        /// <param name="obj"> The obj. </param>

        public TDetail(object obj)
            : base(obj)
        {
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the AutoDirectionType.
        /// </summary>
        ///
        /// <remarks>
        /// <value>
        /// The AutoDirectionType.
        /// </value>
        /// </remarks>

        public virtual Api.AutoDirectionTypeEnum AutoDirectionType
        {
            get
            {
                // Enums are mapped by member name, not by numeric value, so the Api and Tekla
                // enums must share names; Enum.Parse throws if a name is missing on this side.
                return this.obj == null ? Api.AutoDirectionTypeEnum.AUTODIR_BASIC :
                    (Api.AutoDirectionTypeEnum)
                    Enum.Parse(typeof(Api.AutoDirectionTypeEnum),
                        Enum.GetName(typeof(Api.AutoDirectionTypeEnum), ((global::Tekla.Structures.Model.Detail)this.obj).AutoDirectionType));
            }
            // Same name-based mapping in reverse: an Api value with no Tekla member of the same
            // name makes Enum.Parse throw.
            set
            {
                if (this.obj != null)
                    ((global::Tekla.Structures.Model.Detail)this.obj).AutoDirectionType =
                        (global::Tekla.Structures.AutoDirectionTypeEnum)
                        Enum.Parse(typeof(global::Tekla.Structures.AutoDirectionTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.AutoDirectionTypeEnum), value));
            }
        }

        /// <summary>
        /// Gets or sets the Class.
        /// </summary>
        ///
        /// <remarks>
        /// <value>
        /// The class.
        /// </value>
        /// </remarks>

        public virtual int Class
        {
            get
            {
                return this.obj == null ? 0 : ((global::Tekla.Structures.Model.Detail)this.obj).Class;
            }
            set
            {
                if (this.obj != null)
                    ((global::Tekla.Structures.Model.Detail)this.obj).Class = value;
            }
        }

        /// <summary>
        /// Gets or sets the Code.
        /// </summary>
        ///
        /// <remarks>
        /// <value>
        /// The code.
        /// </value>
        /// </remarks>

        public virtual string Code
        {
            get { return this.obj == null ? string.Empty : ((global::Tekla.Structures.Model.Detail)this.obj).Code; }
            set
            {
                if (this.obj != null)
                    ((global::Tekla.Structures.Model.Detail)this.obj).Code = value;
            }
        }

        /// <summary>
        /// Gets or sets the PositionType.
        /// </summary>
        ///
        /// <remarks>
        /// <value>
        /// The PositionType.
        /// </value>
        /// </remarks>

        public virtual Api.PositionTypeEnum PositionType
        {
            get
            {
                return this.obj == null ? Api.PositionTypeEnum.MIDDLE_PLANE :
                    (Api.PositionTypeEnum)
                    Enum.Parse(typeof(Api.PositionTypeEnum),
                        Enum.GetName(typeof(Api.PositionTypeEnum), ((global::Tekla.Structures.Model.Detail)this.obj).PositionType));
            }
            set
            {
                if (this.obj != null)
                    ((global::Tekla.Structures.Model.Detail)this.obj).PositionType =
                        (global::Tekla.Structures.PositionTypeEnum)
                        Enum.Parse(typeof(global::Tekla.Structures.PositionTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.PositionTypeEnum), value));
            }
        }

        /// <summary>
        /// Gets the Status.
        /// </summary>
        ///
        /// <remarks>
        /// <value>
        /// The Status.
        /// </value>
        /// </remarks>

        public virtual Api.ConnectionStatusEnum Status
        {
            get
            {
                // Status is read-only here; a null object reports STATUS_UNKNOWN rather than
                // throwing.
                return this.obj == null ? Api.ConnectionStatusEnum.STATUS_UNKNOWN :
                    (Api.ConnectionStatusEnum)
                    Enum.Parse(typeof(Api.ConnectionStatusEnum),
                        Enum.GetName(typeof(Api.ConnectionStatusEnum), ((global::Tekla.Structures.Model.Detail)this.obj).Status));
            }
        }

        /// <summary>
        /// Gets or sets the UpVector.
        /// </summary>
        ///
        /// <remarks>
        /// <value>
        /// The UpVector.
        /// </value>
        /// </remarks>

        public virtual Api.Geometry3d.IVector UpVector
        {
            get
            {
                // Each read builds a new TVector wrapper, so changes to the returned vector only
                // reach the detail when it is assigned back through the setter.
                return this.obj == null ? null : new Geometry3d.TVector(((global::Tekla.Structures.Model.Detail)this.obj).UpVector);
            }
            // A null value throws here even when obj is set, because value.Obj is read without a
            // check.
            set
            {
                if (this.obj != null)
                    ((global::Tekla.Structures.Model.Detail)this.obj).UpVector = (global::Tekla.Structures.Geometry3d.Vector)value.Obj;
            }
        }
        #endregion

        #region Method
        /// <summary>
        /// Deletes this Detail instance.
        /// </summary>
        ///
        /// <remarks>
        /// <seealso cref="M:QuavoRio.V2021.Model.TBaseComponent.Delete()"/>
        /// </remarks>
        ///
        /// <returns>
        /// true if it succeeds, false if it fails.
        /// </returns>

        public override bool Delete()
        {
            // The lifecycle methods cast obj without a null check, unlike the properties, so a
            // wrapper with no object throws instead of returning false.
            return ((global::Tekla.Structures.Model.Detail)this.obj).Delete();
        }

        /// <summary>
        /// Gets primary object.
        /// </summary>
        ///
        /// <remarks>
        /// <returns>
        /// The primary object.
        /// </returns>
        /// </remarks>

        public virtual Api.Model.IModelObject GetPrimaryObject()
        {
            // The result is always a TModelObject wrapper, never a more specific type, whatever
            // kind of object the detail is attached to.
            return new TModelObject(((global::Tekla.Structures.Model.Detail)this.obj).GetPrimaryObject());
        }

        /// <summary>
        /// Gets reference point.
        /// </summary>
        ///
        /// <remarks>
        /// <returns>
        /// The reference point.
        /// </returns>
        /// </remarks>

        public virtual Api.Geometry3d.IPoint GetReferencePoint()
        {
            return new Geometry3d.TPoint(((global::Tekla.Structures.Model.Detail)this.obj).GetReferencePoint());
        }

        /// <summary>
        /// Inserts this Detail instance.
        /// </summary>
        ///
        /// <remarks>
        /// <seealso cref="M:QuavoRio.V2021.Model.TBaseComponent.Insert()"/>
        /// </remarks>
        ///
        /// <returns>
        /// true if it succeeds, false if it fails.
        /// </returns>

        public override bool Insert()
        {
            return ((global::Tekla.Structures.Model.Detail)this.obj).Insert();
        }

        /// <summary>
        /// Modifies this Detail instance.
        /// </summary>
        ///
        /// <remarks>
        /// <seealso cref="M:QuavoRio.V2021.Model.TBaseComponent.Modify()"/>
        /// </remarks>
        ///
        /// <returns>
        /// true if it succeeds, false if it fails.
        /// </returns>

        public override bool Modify()
        {
            return ((global::Tekla.Structures.Model.Detail)this.obj).Modify();
        }

        /// <summary>
        /// Selects this Detail instance.
        /// </summary>
        ///
        /// <remarks>
        /// <seealso cref="M:QuavoRio.V2021.Model.TBaseComponent.Select()"/>
        /// </remarks>
        ///
        /// <returns>
        /// true if it succeeds, false if it fails.
        /// </returns>

        public override bool Select()
        {
            return ((global::Tekla.Structures.Model.Detail)this.obj).Select();
        }

        /// <summary>
        /// Sets primary object.
        /// </summary>
        ///
        /// <remarks>
        /// <param name="M"> The IModelObject to process. </param>
        ///
        /// <returns>
        /// true if it succeeds, false if it fails.
        /// </returns>
        /// </remarks>

        public virtual bool SetPrimaryObject(Api.Model.IModelObject M)
        {
            // M must wrap a Tekla ModelObject; any other Obj type throws on the cast.
            return ((global::Tekla.Structures.Model.Detail)this.obj).SetPrimaryObject((global::Tekla.Structures.Model.ModelObject)M.Obj);
        }

        /// <summary>
        /// Sets a reference point.
        /// </summary>
        ///
        /// <remarks>
        /// <param name="ReferencePoint"> The ReferencePoint to set. </param>
        ///
        /// <returns>
        /// true if it succeeds, false if it fails.
        /// </returns>
        /// </remarks>

        public virtual bool SetReferencePoint(Api.Geometry3d.IPoint ReferencePoint)
        {
            // ReferencePoint.Obj must be a Tekla Point, or the cast throws.
            return ((global::Tekla.Structures.Model.Detail)this.obj).SetReferencePoint((global::Tekla.Structures.Geometry3d.Point)ReferencePoint.Obj);
        }
        #endregion
    }
}
