/*
 * Exposes a Tekla ClipPlaneCollection through the ICollection-style members of the Api base class.
 * The three properties fall back to 0, false and null when no collection is wrapped. CopyTo and
 * GetEnumerator cast obj with no such check.
 */
using System;
using System.Collections;

namespace QuavoRio.V2021.Model.UI
{
    /// <summary>
    /// Collection of Type ClipPlaneCollection
    /// </summary>
    [Serializable]
    public class TClipPlaneCollection : Api.Model.UI.TClipPlaneCollection
    {
        public override int Count
        {
            get
            {
                return obj is null ? 0 : ((global::Tekla.Structures.Model.UI.ClipPlaneCollection)obj).Count;
            }
        }

        public override bool IsSynchronized
        {
            get
            {
                return obj is null ? false : ((global::Tekla.Structures.Model.UI.ClipPlaneCollection)obj).IsSynchronized;
            }
        }

        public override object SyncRoot
        {
            get
            {
                // Returns the Tekla collection's SyncRoot, so any lock on it is shared with that
                // collection.
                return obj is null ? null : ((global::Tekla.Structures.Model.UI.ClipPlaneCollection)obj).SyncRoot;
            }
        }

        protected TClipPlaneCollection()
        {
            // Leaves the wrapper empty, so the properties return their defaults.
            obj = null;
        }
        public TClipPlaneCollection(object obj) : base(obj)
        {
        }

        public override void CopyTo(Array array, int index)
        {
             ((global::Tekla.Structures.Model.UI.ClipPlaneCollection)obj).CopyTo(array, index);
        }

        public override IEnumerator GetEnumerator()
        {
            // Items come straight from Tekla's enumerator and are not wrapped here.
            return ((global::Tekla.Structures.Model.UI.ClipPlaneCollection)obj).GetEnumerator();
        }
    }
}
