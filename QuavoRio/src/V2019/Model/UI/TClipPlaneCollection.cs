/*
 * Exposes a native Tekla ClipPlaneCollection through the QuavoRio collection type. Count, the
 * synchronization members, copying and enumeration are all forwarded to it.
 */
namespace QuavoRio.V2019.Model.UI
{
    using System;
    using System.Collections;

    [Serializable]
    public class TClipPlaneCollection : QuavoRio.Api.Model.UI.TClipPlaneCollection
    {
        public override int Count
        {
            get
            {
                // Count, IsSynchronized and SyncRoot return 0, false and null respectively when
                // nothing is wrapped.
                if (base.obj == null)
                {
                    return 0;
                }
                return ((global::Tekla.Structures.Model.UI.ClipPlaneCollection)base.obj).Count;
            }
        }

        public override bool IsSynchronized
        {
            get
            {
                if (base.obj == null)
                {
                    return false;
                }
                return ((global::Tekla.Structures.Model.UI.ClipPlaneCollection)base.obj).IsSynchronized;
            }
        }

        public override object SyncRoot
        {
            get
            {
                if (base.obj == null)
                {
                    return null;
                }
                return ((global::Tekla.Structures.Model.UI.ClipPlaneCollection)base.obj).SyncRoot;
            }
        }

        /// <summary>
        /// Sets base.obj to null after the base constructor runs, so an instance made this way can
        /// answer only the guarded properties, and CopyTo and GetEnumerator would throw.
        /// </summary>
        protected TClipPlaneCollection()
        {
            base.obj = null;
        }

        public TClipPlaneCollection(object obj) : base(obj)
        {
        }

        /// <summary>
        /// Array and index are passed on unchanged; no checks are made here.
        /// </summary>
        public override void CopyTo(Array array, int index)
        {
            ((global::Tekla.Structures.Model.UI.ClipPlaneCollection)base.obj).CopyTo(array, index);
        }

        public override IEnumerator GetEnumerator()
        {
            // Returns the native enumerator itself, so items come back as the native collection
            // holds them, not wrapped in QuavoRio types.
            return ((global::Tekla.Structures.Model.UI.ClipPlaneCollection)base.obj).GetEnumerator();
        }
    }
}
