/*
 * Exposes a Tekla Fitting through IFitting. Plane converts between a TPlane and the Tekla Plane,
 * and Insert, Modify, Select and Delete call the same method on the wrapped object and return its
 * result.
 */
using QuavoRio.Api.Model;
using System;

namespace QuavoRio.V2019.Model
{
    /// <summary>
    /// Wraps a Tekla Fitting. The default constructor creates a new Fitting.
    /// </summary>
    [Serializable]
    public class TFitting : TBoolean, IFitting
    {
        virtual public IPlane Plane
        {
            get
            {
                if (obj == null)
                    return null;
                // Each read wraps the Tekla plane in a new TPlane. With no wrapped Fitting, a read
                // returns null and a write is dropped.
                return new TPlane(((global::Tekla.Structures.Model.Fitting)obj).Plane);
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.Fitting)obj).Plane = (global::Tekla.Structures.Model.Plane)value.Obj;
            }
        }

        public TFitting() :
          base()
        {
            obj = new global::Tekla.Structures.Model.Fitting();
        }

        public TFitting(object obj) :
          base(obj)
        { }

        /// <summary>
        /// There is no null test here, so a null obj throws NullReferenceException.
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
    }
}
