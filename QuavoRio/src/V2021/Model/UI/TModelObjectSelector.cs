/*
 * Wraps a Tekla ModelObjectSelector. The current selection is read back through a
 * TModelObjectEnumerator, and objects are selected by unwrapping a list of TModelObject wrappers
 * into Tekla ModelObjects.
 */
using System;
using System.Collections;

namespace QuavoRio.V2021.Model.UI
{
    /// <summary>
    /// ModelObjectSelector is use to selected modelObjects
    /// </summary>
    [Serializable]
    public class TModelObjectSelector : Api.Model.UI.TModelObjectSelector
    {
        public TModelObjectSelector()
        {
            obj = new global::Tekla.Structures.Model.UI.ModelObjectSelector();
        }
        public TModelObjectSelector(object obj) : base(obj)
        {
        }

        public override Api.Model.IModelObjectEnumerator GetSelectedObjects()
        {
            // Tekla's enumerator is wrapped, and TModelObjectEnumerator converts its items.
            return new TModelObjectEnumerator (((global::Tekla.Structures.Model.UI.ModelObjectSelector)obj).GetSelectedObjects());
        }

        public override bool Select(ArrayList ModelObjects)
        {
            // A new list is built so the caller's list of wrappers stays unchanged.
            ArrayList cloneObjects = new ArrayList();
            // Every element must be a TModelObject, or the foreach cast throws
            // InvalidCastException.
            foreach (TModelObject i in ModelObjects)
            {
                cloneObjects.Add(((global::Tekla.Structures.Model.ModelObject)i.Obj));
            }
            return ((global::Tekla.Structures.Model.UI.ModelObjectSelector)obj).Select(cloneObjects);
        }
    }
}
