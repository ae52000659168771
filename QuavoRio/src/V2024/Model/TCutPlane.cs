using System;
using QuavoRio.Api.Model;

namespace QuavoRio.V2024.Model
{
    /// <summary>
    /// Wraps a Tekla CutPlane. Plane reads return null and writes are ignored when the wrapped
    /// object is not a CutPlane.
    /// </summary>
    [Serializable]
    public class TCutPlane : TBoolean, ICutPlane
    {

        /// <summary>
        /// Plane cutting another part.
        /// </summary>
        public virtual IPlane Plane { get => obj is global::Tekla.Structures.Model.CutPlane plane ? new TPlane(plane.Plane) : null; set { if (obj is global::Tekla.Structures.Model.CutPlane plane) plane.Plane = (global::Tekla.Structures.Model.Plane)value.Obj; } }

        /// <summary>
        /// Starts with a new CutPlane that has no plane or part assigned yet.
        /// </summary>
        public TCutPlane() : base() => obj = new global::Tekla.Structures.Model.CutPlane();
        /// <summary>
        /// The wrapped object is kept unchecked; the database operations below cast it and throw if
        /// it is another type.
        /// </summary>
        public TCutPlane(object obj) : base(obj) { }

        /// <summary>
        /// Deletes the CutPlane from the database.
        /// </summary>
        public override bool Delete() => ((global::Tekla.Structures.Model.CutPlane)obj).Delete();

        /// <summary>
        /// Inserts the CutPlane into the database.
        /// </summary>
        public override bool Insert() => ((global::Tekla.Structures.Model.CutPlane)obj).Insert();

        /// <summary>
        /// Updates the CutPlane in the database.
        /// </summary>
        public override bool Modify() => ((global::Tekla.Structures.Model.CutPlane)obj).Modify();

        /// <summary>
        /// Selects the CutPlane in the model.
        /// </summary>
        public override bool Select() => ((global::Tekla.Structures.Model.CutPlane)obj).Select();
    }
}
