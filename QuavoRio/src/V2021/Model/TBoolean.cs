/*
 * Wraps a Tekla Boolean and exposes its Father as a library model object; neither constructor
 * creates a Tekla Boolean of its own.
 */
using QuavoRio.Api;
using QuavoRio.Api.Geometry3d;
using QuavoRio.Api.Model;
using System;
using Tekla.Structures.Geometry3d;

namespace QuavoRio.V2021.Model
{
    [Serializable]
    public class TBoolean : TModelObject, IBoolean
    {
        #region Attribute
        public virtual IModelObject Father
        {
            get
            {
                // Each read builds a new plain TModelObject, whatever the father's concrete type;
                // a write needs value.Obj to be a Tekla ModelObject, otherwise the cast throws.
                if (this.obj == null) return null;
                return new TModelObject(((global::Tekla.Structures.Model.Boolean)this.obj).Father);
            }
            set
            {
                if (this.obj != null) ((global::Tekla.Structures.Model.Boolean)this.obj).Father = (global::Tekla.Structures.Model.ModelObject)(value.Obj);  
            }
        }
        #endregion
        #region Constructor
        public TBoolean()
            : base() { }
        public TBoolean(object obj)
            : base(obj) { }
        #endregion
        
    }
}
