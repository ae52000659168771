/*
 * Presents a Tekla.Structures.Model.PhaseCollection through the ICollection-style members of the
 * API base class. Count, IsSynchronized and SyncRoot give 0, false and null when nothing is
 * wrapped. CopyTo and GetEnumerator forward to the Tekla collection without a null check.
 */
using System;
using System.Collections;
using QuavoRio.Api.Forming;

namespace QuavoRio.V2024.Model
{
    [Serializable]
    public class TPhaseCollection : QuavoRio.Api.Model.TPhaseCollection
    {
        public override int Count
        {
            get
            {
                if (obj == null) return 0;
                return ((global::Tekla.Structures.Model.PhaseCollection)obj).Count;
            }
        }
        public override bool IsSynchronized
        {
            get
            {
                if (obj == null) return false;
                return ((global::Tekla.Structures.Model.PhaseCollection)obj).IsSynchronized;
            }
        }
        public override object SyncRoot
        {
            get
            {
                if (obj == null) return null;
                return ((global::Tekla.Structures.Model.PhaseCollection)obj).SyncRoot;
            }
        }
        public TPhaseCollection(object obj) : base(obj) { }
        public override void CopyTo(Array array, int index)
        { ((global::Tekla.Structures.Model.PhaseCollection)obj).CopyTo(array, index); }
        /// <summary>
        /// The Tekla enumerator is returned as it is, so items come out as the Tekla collection
        /// yields them, without being wrapped in TPhase.
        /// </summary>
        public override IEnumerator GetEnumerator()
        { return ((global::Tekla.Structures.Model.PhaseCollection)obj).GetEnumerator(); }
    }
}
