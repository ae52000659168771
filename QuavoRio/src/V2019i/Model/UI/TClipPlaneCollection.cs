/*
 * Wraps a host Tekla.Structures ClipPlaneCollection as an ICollection-style object, forwarding
 * counting, copying and enumeration to it.
 */
namespace QuavoRio.V2019i.Model.UI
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
                return ((this.obj != null) ? ((global::Tekla.Structures.Model.UI.ClipPlaneCollection) this.obj).Count : 0);
            }
        }

        public override bool IsSynchronized
        {
            get
            {
                return ((this.obj != null) && ((global::Tekla.Structures.Model.UI.ClipPlaneCollection) this.obj).IsSynchronized);
            }
        }

        public override object SyncRoot
        {
            get
            {
                return ((this.obj != null) ? ((global::Tekla.Structures.Model.UI.ClipPlaneCollection) this.obj).SyncRoot : null);
            }
        }

        /// <summary>
        /// Leaves obj null, so Count reads 0, IsSynchronized false and SyncRoot null until a host
        /// collection is assigned.
        /// </summary>
        protected TClipPlaneCollection()
        {
            this.obj = null;
        }

        public TClipPlaneCollection(object obj) : base(obj)
        {
        }

        /// <summary>
        /// Copies the host's items without wrapping them; array and index rules are the host
        /// collection's, and a null obj throws NullReferenceException.
        /// </summary>
        public override void CopyTo(Array array, int index)
        {
            ((global::Tekla.Structures.Model.UI.ClipPlaneCollection) this.obj).CopyTo(array, index);
        }

        public override IEnumerator GetEnumerator()
        {
            // Items come back as host objects, not wrappers.
            return ((global::Tekla.Structures.Model.UI.ClipPlaneCollection) this.obj).GetEnumerator();
        }
    }
}
