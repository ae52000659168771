/*
 * Wraps the library Fitting as a TBoolean subclass. Its only own property, Plane, is read as a new
 * TPlane and written by unwrapping an IPlane, and Insert, Modify, Select and Delete forward to the
 * library object.
 */
using System;
using System.Windows.Forms;

using System.Linq;
using System.Linq.Expressions;
using System.Data;





using QuavoRio.Api.Model;
using QuavoRio.Api.Geometry3d;

using Exception = System.Exception;








namespace QuavoRio.V2019i.Model
{
    [System.Serializable]
    public class TFitting : TBoolean, IFitting
    {
        public virtual IPlane Plane
        {
            get => obj == null ? null : new TPlane(((global::Tekla.Structures.Model.Fitting)this.obj).Plane);
            // value must be non-null and wrap a library Plane, as its Obj is cast without a check.
            set { if (obj is not null) { ((global::Tekla.Structures.Model.Fitting)this.obj).Plane = (global::Tekla.Structures.Model.Plane)value.Obj; } }
        }

        /// <summary>
        /// Like the other wrappers, this constructor creates a new Tekla Fitting, on which
        /// the Plane getter and Insert depend.
        /// </summary>
        public TFitting() : this(new global::Tekla.Structures.Model.Fitting()) { }
        /// <summary>
        /// Both constructors end here, so base always receives the object this wrapper forwards to.
        /// </summary>
        public TFitting(object obj) : base(obj) { }
        public override bool Delete() => ((global::Tekla.Structures.Model.ModelObject)(global::Tekla.Structures.Model.Fitting)this.obj).Delete();
        public override bool Insert() => ((global::Tekla.Structures.Model.ModelObject)(global::Tekla.Structures.Model.Fitting)this.obj).Insert();
        public override bool Modify() => ((global::Tekla.Structures.Model.ModelObject)(global::Tekla.Structures.Model.Fitting)this.obj).Modify();
        public override bool Select() => ((global::Tekla.Structures.Model.ModelObject)(global::Tekla.Structures.Model.Fitting)this.obj).Select();
    }
}
