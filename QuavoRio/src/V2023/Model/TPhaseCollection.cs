/*
 * Wraps an existing Tekla PhaseCollection as a non-generic collection. Count, IsSynchronized and
 * SyncRoot return 0, false or null when obj is null, while CopyTo and GetEnumerator delegate
 * without that guard. Items come out as Tekla phase objects, since neither method wraps them in
 * TPhase.
 */
using System;
using System.Collections;
using System.Collections.Generic;

#region Extended



#endregion

namespace QuavoRio.V2023.Model
{
    [Serializable]
    public class TPhaseCollection : QuavoRio.Api.Model.TPhaseCollection
    {
        #region Constructors

        /// <summary>
        /// The only constructor, so an instance can only wrap a collection obtained elsewhere.
        /// </summary>
        public TPhaseCollection(Object obj) : base(obj)
        {
        }

        #endregion

        #region TPhaseCollection Members

        public override int Count
        {
            get
            {
                if (this.obj == null)
                {
                    return 0;
                }
                else
                {
                    return ((global::Tekla.Structures.Model.PhaseCollection)this.obj).Count;
                }
            }
        }

        public override bool IsSynchronized
        {
            get
            {
                if (this.obj == null)
                {
                    return false;
                }
                else
                {
                    return ((global::Tekla.Structures.Model.PhaseCollection)this.obj).IsSynchronized;
                }
            }
        }

        /// <summary>
        /// A null SyncRoot for a missing collection makes a lock statement on it throw
        /// ArgumentNullException.
        /// </summary>
        public override object SyncRoot
        {
            get
            {
                if (this.obj == null)
                {
                    return null;
                }
                else
                {
                    return ((global::Tekla.Structures.Model.PhaseCollection)this.obj).SyncRoot;
                }
            }
        }

        /// <summary>
        /// Bounds and type checks on array and index are left to the Tekla collection.
        /// </summary>
        public override void CopyTo(Array array, int index)
        {
            ((global::Tekla.Structures.Model.PhaseCollection)this.obj).CopyTo(array, index);
        }

        /// <summary>
        /// Returns the Tekla enumerator unwrapped, so its items are not TPhase wrappers.
        /// </summary>
        public override IEnumerator GetEnumerator()
        {
            return ((global::Tekla.Structures.Model.PhaseCollection)this.obj).GetEnumerator();
        }

        #endregion
    }
}
