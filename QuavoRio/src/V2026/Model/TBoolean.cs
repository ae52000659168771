/*
 * Wraps a Tekla Boolean and exposes its Father through obj.
 */
using QuavoRio.Api.Model;
using System;

namespace QuavoRio.V2026.Model
{
    [Serializable]
    public class TBoolean : TModelObject, IBoolean
    {
        public TBoolean()
        {
        }

        public TBoolean(Object obj) : base(obj)
        {
        }

        public virtual IModelObject Father
        {
            get
            {
                // Each read builds a new plain TModelObject, even for a null Father; the setter
                // unwraps value.Obj, so a null value throws.
                if (obj == null) return null;
                return new TModelObject(((global::Tekla.Structures.Model.Boolean)obj).Father);
            }
            set
            {
                if (obj != null) ((global::Tekla.Structures.Model.Boolean)obj).Father = (global::Tekla.Structures.Model.ModelObject)value.Obj;
            }
        }
    }
}
