/*
 * Wraps a Tekla Structures Boolean model object, exposing its Father link through IBoolean.
 */
using QuavoRio.Api.Model;
using System;

namespace QuavoRio.V2022.Model
{
    [Serializable]
    public class TBoolean
        :TModelObject, IBoolean
    {
        public TBoolean() { }
        public TBoolean(object obj):base(obj){}
        /// <summary>
        /// Reads a new base TModelObject; a written value's Obj must be a Tekla ModelObject.
        /// </summary>
        public virtual IModelObject Father { get { return (this.obj == null ? null : new TModelObject(((global::Tekla.Structures.Model.Boolean)this.obj).Father)); } set { if (this.obj != null) { ((global::Tekla.Structures.Model.Boolean)this.obj).Father = (global::Tekla.Structures.Model.ModelObject)value.Obj; }; } }
    }
}
