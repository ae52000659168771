/*
 * Reads and sets the selection in the host UI through a wrapped ModelObjectSelector. Selected
 * objects come back in a TModelObjectEnumerator. Objects to select are unwrapped from TModelObject
 * wrappers into host objects first.
 */
using System;
using System.Collections;
using TS = Tekla.Structures.Model;

namespace QuavoRio.V2025.Model.UI
{
    [Serializable()]
    public class TModelObjectSelector : Api.Model.UI.TModelObjectSelector
    {
        #region constructors

        public TModelObjectSelector()
        {
            this.obj = new TS.UI.ModelObjectSelector();
        }

        public TModelObjectSelector(object obj) : base(obj)
        {

        }

        #endregion 
        
        #region public methods
        
        #region gets the selected objects from the user interface

        public override Api.Model.IModelObjectEnumerator GetSelectedObjects()
        {
            return new TModelObjectEnumerator(((TS.UI.ModelObjectSelector)this.obj).GetSelectedObjects());
        }

        #endregion

        #region selects the given objects in the user interface

        public override bool Select(ArrayList ModelObjects)
        {
            var bradavan = new ArrayList();
            // Every element must be a TModelObject; another type throws InvalidCastException
            // before the host is called, so the UI selection is left as it was.
            foreach (TModelObject o in ModelObjects) bradavan.Add(((TS.ModelObject)o.Obj));
            return ((TS.UI.ModelObjectSelector)this.obj).Select(bradavan);
        }
        #endregion
        #endregion
    }
}
