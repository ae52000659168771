/*
 * Read-only wrapper over a Tekla PhaseCollection, built only from a collection passed to the
 * object constructor. For a null obj, Count, IsSynchronized and SyncRoot return 0, false and null.
 * GetEnumerator returns Tekla's own enumerator, so items come out as Tekla objects, not as TPhase
 * wrappers.
 */
using System;
using System.Collections;
using TS = Tekla.Structures;
using TSM = Tekla.Structures.Model;

namespace QuavoRio.V2020.Model
{
    [System.Serializable]
    public class TPhaseCollection : Api.Model.TPhaseCollection
    {
        public override int Count
        {
            get
            {
                if (obj is null) { return 0; }
                return (obj as TSM.PhaseCollection).Count;
            }
        }
        public override bool IsSynchronized
        {
            get
            {
                if (obj is null) { return false; }
                return (obj as TSM.PhaseCollection).IsSynchronized;
            }
        }
        public override object SyncRoot
        {
            get
            {
                if (obj is null) { return null; }
                return (obj as TSM.PhaseCollection).SyncRoot;
            }
        }
        public TPhaseCollection(object obj) : base(obj)
        {

        }
        /// <summary>
        /// This method has no null guard: array and index go straight to Tekla.
        /// </summary>
        public override void CopyTo(Array array, int index)
        {
            (obj as TSM.PhaseCollection).CopyTo(array, index);
        }
        public override IEnumerator GetEnumerator()
        {
            return (obj as TSM.PhaseCollection).GetEnumerator();
        }
    }
}
