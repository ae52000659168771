using QuavoRio.Api;
using QuavoRio.Api.Geometry3d;
using QuavoRio.Api.Model;
using System;
using System.Linq;

namespace QuavoRio.V2022.Model
{
    /// <summary>
    /// Wraps a Tekla Fitting. The parameterless constructor creates a new Fitting, like the other
    /// adapters.
    /// </summary>
    [System.Serializable]
    public class TFitting : TBoolean , IFitting
    {
        public virtual QuavoRio.Api.Model.IPlane Plane
        {
            get { return (this.obj == null ? null : new TPlane(((global::Tekla.Structures.Model.Fitting)this.obj).Plane)); }
            set { if (this.obj != null) ((global::Tekla.Structures.Model.Fitting)this.obj).Plane = (global::Tekla.Structures.Model.Plane)value.Obj; }
        }
        public TFitting() : base()
        {
            this.obj = new global::Tekla.Structures.Model.Fitting();
        }
        public TFitting(object obj) : base(obj)
        {
        }
        /// <summary>
        /// These methods cast obj without a null check, so they throw on a wrapper made around null.
        /// </summary>
        public override System.Boolean Delete()
        {
            return ((global::Tekla.Structures.Model.Fitting)this.obj).Delete();
        }
        public override System.Boolean Insert()
        {
            return ((global::Tekla.Structures.Model.Fitting)this.obj).Insert();
        }
        public override System.Boolean Modify()
        {
            return ((global::Tekla.Structures.Model.Fitting)this.obj).Modify();
        }
        public override System.Boolean Select()
        {
            return ((global::Tekla.Structures.Model.Fitting)this.obj).Select();
        }
    }
}
