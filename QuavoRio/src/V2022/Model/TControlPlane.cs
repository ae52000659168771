using System;
using QuavoRio.Api;

namespace QuavoRio.V2022.Model
{
    /// <summary>
    /// C# example:
    /// &lt;code&gt;
    /// ControlPlane  MyCP = new ControlPlane(MyPlane, true);
    /// bool success1 = MyCP.Insert(); 
    /// &lt;/code&gt;
    /// </summary>
    [Serializable]
    public class TControlPlane : TModelObject, QuavoRio.Api.Model.IControlPlane
    {
        #region Constructors
        /// <summary>
        /// Adapter over the Tekla ControlPlane; the default constructor always creates one.
        /// </summary>
        public TControlPlane()
        {
            this.obj = new global::Tekla.Structures.Model.ControlPlane();
        }

        public TControlPlane(QuavoRio.Api.Model.IPlane P, Boolean IsMagnetic)
        {
            // P.Obj must be a Tekla Plane; a null P throws.
            this.obj = new global::Tekla.Structures.Model.ControlPlane((global::Tekla.Structures.Model.Plane)P.Obj, IsMagnetic);
        }

        public TControlPlane(object obj)
            : base(obj)
        {
        }
        #endregion

        
        /// <summary>
        /// Gets or sets whether the point in the control plane is magnetic.
        /// </summary>
        public virtual Boolean IsMagnetic
        {
            get
            {
                // With no wrapped object the plane reads as not magnetic.
                if (this.obj == null) return false;
                return ((global::Tekla.Structures.Model.ControlPlane)this.obj).IsMagnetic;
            }
            set
            {
                if (this.obj != null) ((global::Tekla.Structures.Model.ControlPlane)this.obj).IsMagnetic = value;
            }
        }



        /// <summary>
        /// Gets or sets the name of the control plane.
        /// </summary>
        public virtual string Name
        {
           get
            {
                // With no wrapped object the name reads as empty and not as null.
                if (this.obj == null) return string.Empty;
                return ((global::Tekla.Structures.Model.ControlPlane)this.obj).Name;
            }
            set
            {
                if (this.obj != null) ((global::Tekla.Structures.Model.ControlPlane)this.obj).Name = value;
            }
        }



        /// <summary>
        /// Gets or sets the plane of the control plane.
        /// </summary>
        public virtual QuavoRio.Api.Model.IPlane Plane
        {
          get
            {
                if (this.obj == null) return null;
                // Each read wraps the Tekla plane in a new TPlane.
                return new TPlane(((global::Tekla.Structures.Model.ControlPlane)this.obj).Plane);
            }
            set
            {
                // value.Obj must be a Tekla Plane; a null value throws.
                if (this.obj != null) ((global::Tekla.Structures.Model.ControlPlane)this.obj).Plane = (global::Tekla.Structures.Model.Plane) value.Obj;
            }
        }
    

        #region Overrides

        /// <summary>
        /// Deletes the ControlPlane object from the model.
        /// </summary>
        public override bool Delete()
        {
            // Forwarding calls have no null check on obj.
            return ((global::Tekla.Structures.Model.ControlPlane)this.obj).Delete();
        }

        /// <summary>
        /// Inserts the ControlPlane object into the model.
        /// </summary>
        public override bool Insert()
        {
            return ((global::Tekla.Structures.Model.ControlPlane)this.obj).Insert();
        }

        /// <summary>
        /// Modifies the ControlPlane object in the model.
        /// </summary>
        public override bool Modify()
        {
            return ((global::Tekla.Structures.Model.ControlPlane)this.obj).Modify();
        }

        /// <summary>
        /// Selects the ModelItem in the current model.
        /// </summary>
        public override bool Select()
        {
            return ((global::Tekla.Structures.Model.ControlPlane)this.obj).Select();
        }
        #endregion
    }
}
