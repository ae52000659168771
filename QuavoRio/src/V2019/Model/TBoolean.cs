/*
 * Wraps a Tekla Boolean and exposes its Father; the default constructor creates no Tekla object
 * and leaves that to subclasses such as TBooleanPart.
 */
using System;

namespace QuavoRio.V2019.Model
{
    [Serializable()]
    public class TBoolean : TModelObject, QuavoRio.Api.Model.IBoolean
    {
        public TBoolean()
        {

        }

        public TBoolean(object obj) : base(obj)
        {

        }

        /// <summary>
        /// A read wraps the father as a plain TModelObject, whatever its Tekla type.
        /// </summary>
        public virtual QuavoRio.Api.Model.IModelObject Father { get { return this.obj == null ? null : new QuavoRio.V2019.Model.TModelObject(((global::Tekla.Structures.Model.Boolean)this.obj).Father); } set { if (this.obj != null) { ((global::Tekla.Structures.Model.Boolean)this.obj).Father = (global::Tekla.Structures.Model.ModelObject)value.Obj; } } }
    }
}
