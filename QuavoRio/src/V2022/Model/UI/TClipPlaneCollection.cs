/*
 * Exposes a Tekla clip plane collection through the QuavoRio ICollection-style members by casting
 * obj on each access.
 */
using System;
using System.Collections.Generic;

namespace QuavoRio.V2022.Model.UI
{
    using Api.Model.UI;
    using System.Collections;
    using Tekla = global::Tekla;

    [Serializable]
    public class TClipPlaneCollection : QuavoRio.Api.Model.UI.TClipPlaneCollection
    {
        /// <summary>
        /// With obj null, Count reads 0, IsSynchronized reads false and SyncRoot reads null.
        /// </summary>
        protected TClipPlaneCollection()
        {
            obj = null;
        }
        public TClipPlaneCollection(object obj) : base(obj) { }

        public override int Count
        {
            get
            {
                return (obj != null) ? ((Tekla.Structures.Model.UI.ClipPlaneCollection)obj).Count : 0;
            }
        }

        public override bool IsSynchronized
        {
            get
            {
                return (obj != null) ? ((Tekla.Structures.Model.UI.ClipPlaneCollection)obj).IsSynchronized : false;
            }
        }

        public override object SyncRoot
        {
            get
            {
                return (obj != null) ? ((Tekla.Structures.Model.UI.ClipPlaneCollection)obj).SyncRoot : default(object);
            }
        }

        /// <summary>
        /// CopyTo and GetEnumerator have no null guard, so they need a wrapped collection.
        /// </summary>
        public override void CopyTo(Array array, int index)
        {
            ((Tekla.Structures.Model.UI.ClipPlaneCollection)obj).CopyTo(array, index);
        }

        public override IEnumerator GetEnumerator()
        {
            // Returns the Tekla enumerator itself, so its items are not wrapped in QuavoRio types.
            return ((Tekla.Structures.Model.UI.ClipPlaneCollection)obj).GetEnumerator();
        }
    }
}
