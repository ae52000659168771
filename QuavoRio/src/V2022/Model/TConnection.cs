using System;
using System.Collections;
using QuavoRio.Api;
using QuavoRio.Api.Model;
using QuavoRio.V2022.Geometry3d;

namespace QuavoRio.V2022.Model
{
    /// <summary>
    /// Adapter over the Tekla Connection; all members cast obj to Connection.
    /// </summary>
    [Serializable]
    public class TConnection : TBaseComponent, QuavoRio.Api.Model.IConnection
    {
    
        #region Constructors

        /// <summary>
        /// Default constructor
        /// </summary>
        public TConnection()
        {
            // The default constructor always creates a new Tekla Connection.
            this.obj = new global::Tekla.Structures.Model.Connection();
        }

        /// <summary>
        /// Constructor, from global object
        /// </summary>
        /// <param name="obj">Global object</param>
        public TConnection(object obj):base(obj)
        {            
        }
        
        #endregion Constructors
        
        #region IConnection Members

        /// <summary>
        /// Gets or sets automatic Up direction type of the Connection.
        /// </summary>
        public virtual AutoDirectionTypeEnum AutoDirectionType
        {
            get
            {
                // With no wrapped object the getter reports AUTODIR_BASIC.
                if (this.obj == null) return AutoDirectionTypeEnum.AUTODIR_BASIC;
                // Maps the Tekla enum into the product enum by member name; Enum.Parse throws on a
                // name the product enum lacks.
                return (AutoDirectionTypeEnum)Enum.Parse(typeof(AutoDirectionTypeEnum), Enum.GetName(typeof(AutoDirectionTypeEnum), ((global::Tekla.Structures.Model.Connection) this.obj).AutoDirectionType));
            }
            set
            {
                // The reverse mapping goes by name into the Tekla AutoDirectionTypeEnum.
                if (this.obj != null) ((global::Tekla.Structures.Model.Connection)this.obj).AutoDirectionType = (global::Tekla.Structures.AutoDirectionTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.AutoDirectionTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.AutoDirectionTypeEnum), value));
            }
        }

        /// <summary>
        /// Gets or sets the class. This is used for the fabricator.
        /// &lt;br /&gt;Valid values are from 0 to 14, and 20 to 999.
        /// </summary>
        public virtual int Class
        {
            get
            {
                if (this.obj == null) return 0;
                return ((global::Tekla.Structures.Model.Connection)this.obj).Class;
            }
            set
            {
                // Passed through unchanged; this wrapper does not check the value range.
                if (this.obj != null) ((global::Tekla.Structures.Model.Connection)this.obj).Class = value;
            }
        }

        /// <summary>
        /// Gets or sets the connection code.
        /// </summary>
        public virtual string Code
        {
            get
            {
                // With no wrapped object the code reads as empty and not as null.
                if (this.obj == null) return string.Empty;
                return ((global::Tekla.Structures.Model.Connection) this.obj).Code;
            }
            set
            {
                if (this.obj != null) ((global::Tekla.Structures.Model.Connection)this.obj).Code = value;
            }
        }

        /// <summary>
        /// Gets or sets the Position type of the Connection.
        /// </summary>
        public virtual PositionTypeEnum PositionType
        {
            get
            {
                // With no wrapped object the getter reports MIDDLE_PLANE.
                if (this.obj == null) return PositionTypeEnum.MIDDLE_PLANE;
                return (PositionTypeEnum)Enum.Parse(typeof(PositionTypeEnum), Enum.GetName(typeof(PositionTypeEnum), ((global::Tekla.Structures.Model.Connection)this.obj).PositionType));
            }
            set
            {
                if (this.obj != null) ((global::Tekla.Structures.Model.Connection)this.obj).PositionType = (global::Tekla.Structures.PositionTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.PositionTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.PositionTypeEnum), value));
            }
        }

        /// <summary>
        /// Gets the connection's status with regard to its primary and secondary objectsC.
        /// </summary>
        public virtual ConnectionStatusEnum Status
        {
            get
            {
                // A read-only status, mapped by name; with no wrapped object it reads as
                // STATUS_UNKNOWN.
                if (this.obj == null) return ConnectionStatusEnum.STATUS_UNKNOWN;
                return (ConnectionStatusEnum)Enum.Parse(typeof(ConnectionStatusEnum), Enum.GetName(typeof(ConnectionStatusEnum), ((global::Tekla.Structures.Model.Connection)this.obj).Status));
            }
        }

        /// <summary>
        /// Gets or sets the up direction.
        /// </summary>
        public virtual QuavoRio.Api.Geometry3d.IVector UpVector
        {
            get
            {
                if (this.obj == null) return null;
                // Each read wraps the Tekla vector in a new TVector.
                return new TVector(((global::Tekla.Structures.Model.Connection)this.obj).UpVector);
            }
            set
            {
                // value.Obj must be a Tekla Vector; a null value throws.
                if (this.obj != null) ((global::Tekla.Structures.Model.Connection)this.obj).UpVector = (global::Tekla.Structures.Geometry3d.Vector)value.Obj;
            }
        }


        #region Overrides

        /// <summary>
        /// Deletes the Connection object. &lt;br /&gt;All references to the connection by other objects are invalidated as well.
        /// </summary>
        public override bool Delete()
        {
            return ((global::Tekla.Structures.Model.Connection)this.obj).Delete();
        }
        
        
        /// <summary>
        /// Gets the primary object of the Connection.
        /// </summary>
        public virtual IModelObject GetPrimaryObject()
        {
            // Always wraps the result in a new TModelObject, even if Tekla returns null.
            return new TModelObject(((global::Tekla.Structures.Model.Connection)this.obj).GetPrimaryObject());
        }


        /// <summary>
        /// Gets the secondary objects of the Connection.
        /// </summary>
        public virtual ArrayList GetSecondaryObjects()
        {
            // Returns Tekla's list as it is, so its elements are Tekla objects and not wrappers,
            // unlike the input to SetSecondaryObjects.
            return ((global::Tekla.Structures.Model.Connection)this.obj).GetSecondaryObjects();
        }

        /// <summary>
        /// Inserts the Connection object to the model.
        /// </summary>
        public override bool Insert()
        {
            return ((global::Tekla.Structures.Model.Connection)this.obj).Insert();
        }

        /// <summary>
        /// Modifies the Connection object in the model.
        /// </summary>
        public override bool Modify()
        {
            return ((global::Tekla.Structures.Model.Connection)this.obj).Modify();
        }

        /// <summary>
        /// Select the modelobject in the active model.
        /// </summary>

        public override bool Select()
        {
            return ((global::Tekla.Structures.Model.Connection)this.obj).Select();
        }

        /// <summary>
        /// Sets the primary object of the Connection.
        /// </summary>
        /// <param name="M">, Model.Part</param>
        public virtual bool SetPrimaryObject(IModelObject M)
        {
            // M.Obj must be a Tekla ModelObject; a null M throws.
            return ((global::Tekla.Structures.Model.Connection)this.obj).SetPrimaryObject((global::Tekla.Structures.Model.ModelObject)M.Obj);
        }


        /// <summary>
        /// Sets the secondary object of the Connection.
        /// </summary>

        public virtual bool SetSecondaryObject(IModelObject M)
        {
            return ((global::Tekla.Structures.Model.Connection)this.obj).SetSecondaryObject((global::Tekla.Structures.Model.ModelObject)M.Obj);
        }

        /// <summary>
        /// Sets the secondary objects of the Connection.
        /// </summary>

        public virtual bool SetSecondaryObjects(ArrayList Secondaries)
        {
            // Unwraps each wrapper into a new list in input order, because Tekla needs its own
            // ModelObjects.
            ArrayList L = new ArrayList();


            // Every element must be a TModelObject; any other type throws InvalidCastException.
            foreach (TModelObject M in Secondaries)
            {
                L.Add((global::Tekla.Structures.Model.ModelObject)M.Obj);
            }
            return ((global::Tekla.Structures.Model.Connection)this.obj).SetSecondaryObjects(L);
        }

        #endregion
        
        #endregion
    }
}
