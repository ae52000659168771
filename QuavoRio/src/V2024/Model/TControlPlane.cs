using System;
using QuavoRio.Api.Model;

namespace QuavoRio.V2024.Model
{
    /// <summary>
    /// Wraps a Tekla ControlPlane. Property getters fall back to false, empty string or null when
    /// the wrapped object is not a ControlPlane, and setters then do nothing, so a mismatched
    /// wrapper never throws on property access.
    /// </summary>
    [Serializable]
    public class TControlPlane : TModelObject, IControlPlane
    {

        #region Properties

        /// <summary>
        /// With this property you can inquire whether or not the ControlPlane inherits the properties (felicity) of the object at which it is located.
        /// </summary>
        public virtual bool IsMagnetic { get => obj is global::Tekla.Structures.Model.ControlPlane controlPlane && controlPlane.IsMagnetic; set { if (obj is global::Tekla.Structures.Model.ControlPlane controlPlane) controlPlane.IsMagnetic = value; } }
        /// <summary>
        /// Each control plane can be named. The user can use this name to identify the control plane.
        /// </summary>
        public virtual string Name { get => obj is global::Tekla.Structures.Model.ControlPlane controlPlane ? controlPlane.Name : string.Empty; set { if (obj is global::Tekla.Structures.Model.ControlPlane controlPlane) controlPlane.Name = value; } }
        /// <summary>
        /// The plane in global coordinate system.
        /// </summary>
        public virtual IPlane Plane { get => obj is global::Tekla.Structures.Model.ControlPlane controlPlane ? new TPlane(controlPlane.Plane) : null; set { if (obj is global::Tekla.Structures.Model.ControlPlane controlPlane) controlPlane.Plane = (global::Tekla.Structures.Model.Plane)value.Obj; } }
        #endregion

        /// <summary>
        /// Creates a fresh, uninserted ControlPlane; Insert must be called before it exists in the
        /// model.
        /// </summary>
        public TControlPlane() : base() => obj = new global::Tekla.Structures.Model.ControlPlane();

        /// <param name="P">The new plane for the ControlPlane</param>
        /// <param name="IsMagnetic">If true the ControlPlane will be magnetized. See more information from method: SetMagnetic</param>
        public TControlPlane(IPlane P, bool IsMagnetic) : base() => obj = new global::Tekla.Structures.Model.ControlPlane((global::Tekla.Structures.Model.Plane)P.Obj, IsMagnetic);

        /// <summary>
        /// Wraps an existing object as given; the casts in Delete, Insert, Modify and Select throw
        /// InvalidCastException if it is not a ControlPlane.
        /// </summary>
        public TControlPlane(object obj) : base(obj) { }


        /// <summary>
        /// Unlike the properties, these calls cast directly and fail loudly on a wrong wrapped
        /// type.
        /// </summary>
        public override bool Delete() => ((global::Tekla.Structures.Model.ControlPlane)obj).Delete();

        public override bool Insert() => ((global::Tekla.Structures.Model.ControlPlane)obj).Insert();

        public override bool Modify() => ((global::Tekla.Structures.Model.ControlPlane)obj).Modify();

        public override bool Select() => ((global::Tekla.Structures.Model.ControlPlane)obj).Select();
    }
}
