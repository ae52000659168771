/*
 * Drives the native Tekla ModelObjectSelector. It reads the current selection back as a wrapped
 * enumerator, and it selects a list of QuavoRio model objects after unwrapping each one.
 */
namespace QuavoRio.V2019.Model.UI
{
    using QuavoRio.Api.Model;
    using QuavoRio.Api.Model.UI;
    using System;
    using System.Collections;

    [Serializable]
    public class TModelObjectSelector : QuavoRio.Api.Model.UI.TModelObjectSelector
    {
        public TModelObjectSelector()
        {
            base.obj = new global::Tekla.Structures.Model.UI.ModelObjectSelector();
        }

        public TModelObjectSelector(object obj) : base(obj)
        {
        }

        public override IModelObjectEnumerator GetSelectedObjects()
        {
            return new TModelObjectEnumerator(((global::Tekla.Structures.Model.UI.ModelObjectSelector)base.obj).GetSelectedObjects());
        }

        /// <summary>
        /// Each element must be a TModelObject: other types throw InvalidCastException in the
        /// foreach, and null elements throw at obj2.Obj. A new list is built, so the caller's list
        /// stays as given and the native list keeps the same order.
        /// </summary>
        public override bool Select(ArrayList ModelObjects)
        {
            ArrayList list = new ArrayList();
            foreach (TModelObject obj2 in ModelObjects)
            {
                list.Add((global::Tekla.Structures.Model.ModelObject)obj2.Obj);
            }
            return ((global::Tekla.Structures.Model.UI.ModelObjectSelector)base.obj).Select(list);
        }
    }
}
