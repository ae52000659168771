/*
 * Wraps a host Tekla.Structures ModelObjectSelector to read the current selection as a
 * TModelObjectEnumerator and to select a list of wrapped model objects.
 */
namespace QuavoRio.V2019i.Model.UI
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
            this.obj = new global::Tekla.Structures.Model.UI.ModelObjectSelector();
        }

        public TModelObjectSelector(object obj) : base(obj)
        {
        }

        /// <summary>
        /// Reads the host's selection at call time and wraps the result.
        /// </summary>
        public override IModelObjectEnumerator GetSelectedObjects()
        {
            return new TModelObjectEnumerator(((global::Tekla.Structures.Model.UI.ModelObjectSelector) this.obj).GetSelectedObjects());
        }

        /// <summary>
        /// Converts the wrappers to host ModelObjects in order and passes them to the host Select.
        /// A non-TModelObject element throws InvalidCastException, and a null element throws
        /// NullReferenceException, before anything is selected.
        /// </summary>
        public override bool Select(ArrayList ModelObjects)
        {
            ArrayList selectables = new ArrayList();
            IEnumerator enumerator = ModelObjects.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    TModelObject current = (TModelObject) enumerator.Current;
                    selectables.Add((global::Tekla.Structures.Model.ModelObject) current.Obj);
                }
            }
            finally
            {
                IDisposable disposable = enumerator as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }
            return ((global::Tekla.Structures.Model.UI.ModelObjectSelector) this.obj).Select(selectables);
        }
    }
}
