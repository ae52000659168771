using System;
using QuavoRio.Api.Model;

namespace QuavoRio.V2024.Model
{
    /// <summary>
    /// Wraps a Tekla Fitting. Plane reads return null and writes are ignored while the wrapped
    /// object is not a Fitting.
    /// </summary>
    [Serializable]
    public class TFitting : TBoolean, IFitting
    {

        /// <summary>
        /// Specifies the fitting plane the plane can be flipped by using SetFlipped(Boolean IsFlipped)
        /// </summary>
        public virtual IPlane Plane { get => obj is global::Tekla.Structures.Model.Fitting fitting ? new TPlane(fitting.Plane) : null; set { if (obj is global::Tekla.Structures.Model.Fitting fitting) fitting.Plane = (global::Tekla.Structures.Model.Plane)value.Obj; } }

        /// <summary>
        /// Like the other wrappers, a new Fitting is created here for the database calls.
        /// </summary>
        public TFitting() : base()
        {
            obj = new global::Tekla.Structures.Model.Fitting();
        }

        /// <summary>
        /// Wraps an existing object; Delete, Insert, Modify and Select throw if it is not a
        /// Fitting.
        /// </summary>
        public TFitting(object obj) : base(obj) { }

        /// <summary>
        /// Deletes the Fitting from the database.
        /// </summary>
        public override bool Delete() => ((global::Tekla.Structures.Model.Fitting)obj).Delete();

        /// <summary>
        /// Inserts the Fitting into the database.
        /// </summary>
        public override bool Insert() => ((global::Tekla.Structures.Model.Fitting)obj).Insert();

        /// <summary>
        /// Updates the Fitting in the database.
        /// </summary>
        public override bool Modify() => ((global::Tekla.Structures.Model.Fitting)obj).Modify();
        /// <summary>
        /// Selects the Fitting in the model.
        /// </summary>
        public override bool Select() => ((global::Tekla.Structures.Model.Fitting)obj).Select();
    }
}
