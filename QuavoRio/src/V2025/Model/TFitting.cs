/*
 * Wraps a Tekla Fitting, exposing its cutting plane and forwarding the model operations Delete,
 * Insert, Modify and Select to it, each returning the API's own result.
 */
using System;
using QuavoRio.Api.Model;

namespace QuavoRio.V2025.Model
{
    [Serializable()]
    public class TFitting : TBoolean, IFitting
    {
        #region Properties
        public virtual IPlane Plane
        {
            get
            {
                if (obj == null)
                    return null;

                // Each read builds a new TPlane wrapper around the plane the Tekla object returns.
                return new TPlane(((global::Tekla.Structures.Model.Fitting)obj).Plane);
            }
            set
            {
                // The value is unwrapped through its Obj, which must hold a Tekla Plane, so a null
                // value throws NullReferenceException.
                if (obj != null)
                    ((global::Tekla.Structures.Model.Fitting)obj).Plane = (global::Tekla.Structures.Model.Plane)value.Obj;
            }
        }
        #endregion

        #region Constructor

        public TFitting()
        {
            obj = new global::Tekla.Structures.Model.Fitting();
        }

        public TFitting(object obj) : base(obj)
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Unlike Plane, these calls have no null check, so obj must be set.
        /// </summary>
        public override bool Delete()
        {
            return ((global::Tekla.Structures.Model.Fitting)obj).Delete();
        }

        public override bool Insert()
        {
            return ((global::Tekla.Structures.Model.Fitting)obj).Insert();
        }

        public override bool Modify()
        {
            return ((global::Tekla.Structures.Model.Fitting)obj).Modify();
        }

        public override bool Select()
        {
            return ((global::Tekla.Structures.Model.Fitting)obj).Select();
        }

        #endregion
    }
}
